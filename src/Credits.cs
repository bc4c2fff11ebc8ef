/*
 * Shows the credits page and sets StaticVariables.sv_aboutPressed, then after mf_showTime seconds
 * of scaled time clears both through a delayed call.
 */
using UnityEngine;

/// <summary>
/// Shows the credits for a while.
/// </summary>
public class Credits : MonoBehaviour
{
	public static Credits mscript_abt;

	public GameObject mg_credits;
	public float mf_showTime = 5f;		//!< seconds the credits stay

	void OnEnable()
	{
		if(mscript_abt == null)
		{
			mscript_abt = this;
		}
	}

	void OnDisable()
	{
		if(mscript_abt != null)
		{
			mscript_abt = null;
		}
	}

	public void ShowCredits()
	{
		StaticVariables.sv_aboutPressed = true;
		mg_credits.SetActive(true);
		// The delayed call finds HideCredits by name, so renaming it leaves the credits shown.
		Invoke("HideCredits", mf_showTime);
	}

	private void HideCredits()
	{
		mg_credits.SetActive(false);
		StaticVariables.sv_aboutPressed = false;
	}
}
