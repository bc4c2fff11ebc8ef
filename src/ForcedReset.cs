using UnityEngine;

/// <summary>
/// Rights the player's car.
/// </summary>
public class ForcedReset : MonoBehaviour
{
	public static ForcedReset mscript_reset;

	void OnEnable()
	{
		if(mscript_reset == null)
		{
			mscript_reset = this;
		}
	}

	void OnDisable()
	{
		if(mscript_reset != null)
		{
			mscript_reset = null;
		}
	}

	/// <summary>
	/// Sets the car upright where it stands, facing its way, and stops it.
	/// </summary>
	public void ResetVehicle()
	{
		Transform car = GameObject.FindGameObjectWithTag("Player").transform;
		car.rotation = Quaternion.Euler(0f, car.eulerAngles.y, 0f);
		car.rigidbody.velocity = Vector3.zero;
	}
}
