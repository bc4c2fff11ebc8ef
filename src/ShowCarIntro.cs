using UnityEngine;

/// <summary>
/// On the menu camera: moves it to a screen's view and shows that screen.
/// </summary>
public class ShowCarIntro : MonoBehaviour
{
	public static ShowCarIntro mscript_camControl;

	/// <summary>
	/// The camera's views, numbered as MenuHandler's screens.
	/// </summary>
	public Transform[] mt_views;

	void OnEnable()
	{
		if(mscript_camControl == null)
		{
			mscript_camControl = this;
		}
	}

	void OnDisable()
	{
		if(mscript_camControl != null)
		{
			mscript_camControl = null;
		}
	}

	public void IntroCam()
	{
		ShowView(0);
	}

	public void SettingsCam()
	{
		ShowView(1);
	}

	public void GameModeCam()
	{
		ShowView(2);
	}

	public void CarSelection()
	{
		ShowView(3);
	}

	public void StoreCam()
	{
		ShowView(4);
	}

	private void ShowView(int view)
	{
		transform.position = mt_views[view].position;
		transform.rotation = mt_views[view].rotation;
		MenuHandler.mscript_menu.mg_screens[view].SetActive(true);
	}
}
