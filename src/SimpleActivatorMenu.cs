using UnityEngine;

/// <summary>
/// Switches between the game's cameras.
/// </summary>
public class SimpleActivatorMenu : MonoBehaviour
{
	public static SimpleActivatorMenu mscript_cameraChange;

	public GameObject[] mg_cameras;		//!< the first is on at the start
	private int mi_current;

	void OnEnable()
	{
		if(mscript_cameraChange == null)
		{
			mscript_cameraChange = this;
		}
	}

	void OnDisable()
	{
		if(mscript_cameraChange != null)
		{
			mscript_cameraChange = null;
		}
	}

	/// <summary>
	/// Turns the next camera on and the others off.
	/// </summary>
	public void ChangeCamera()
	{
		mi_current = (mi_current + 1) % mg_cameras.Length;
		for(int i = 0; i < mg_cameras.Length; i++)
		{
			mg_cameras[i].SetActive(i == mi_current);
		}
	}
}
