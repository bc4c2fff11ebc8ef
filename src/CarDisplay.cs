using UnityEngine;

/// <summary>
/// The car models shown on the car selection screen.
/// </summary>
public class CarDisplay : MonoBehaviour
{
	public static CarDisplay mscript_carShow;

	/// <summary>
	/// The display that holds the models, and the models, car 1 first.
	/// </summary>
	public GameObject mg_display;
	public GameObject[] mg_cars;

	void OnEnable()
	{
		if(mscript_carShow == null)
		{
			mscript_carShow = this;
		}
	}

	void OnDisable()
	{
		if(mscript_carShow != null)
		{
			mscript_carShow = null;
		}
	}

	/// <summary>
	/// Shows car n (one-based) only.
	/// </summary>
	public void CarShow(int car)
	{
		for(int i = 0; i < mg_cars.Length; i++)
		{
			mg_cars[i].SetActive(i == car - 1);
		}
	}

	public void ShowCars()
	{
		mg_display.SetActive(true);
	}

	public void HideCars()
	{
		mg_display.SetActive(false);
	}
}
