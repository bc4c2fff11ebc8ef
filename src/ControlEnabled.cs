using UnityEngine;

/// <summary>
/// On each control scheme's object, so the one registered is the active scheme.
/// </summary>
public class ControlEnabled : MonoBehaviour
{
	public static ControlEnabled mstatic_controls;

	public GUITexture[] mgui_buttons;

	void OnEnable()
	{
		if(mstatic_controls == null)
		{
			mstatic_controls = this;
		}
	}

	void OnDisable()
	{
		if(mstatic_controls != null)
		{
			mstatic_controls = null;
		}
	}

	/// <summary>
	/// Turns the scheme's buttons on.
	/// </summary>
	public void Controls()
	{
		foreach(GUITexture button in mgui_buttons)
		{
			button.enabled = true;
		}
	}
}
