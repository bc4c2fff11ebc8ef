using UnityEngine;

/// <summary>
/// On the lock text: tells whether the chosen car is unlocked.
/// </summary>
public class UnlockText : MonoBehaviour
{
	public static UnlockText mscript_lockText;

	void OnEnable()
	{
		if(mscript_lockText == null)
		{
			mscript_lockText = this;
		}
	}

	void OnDisable()
	{
		if(mscript_lockText != null)
		{
			mscript_lockText = null;
		}
	}

	/// <summary>
	/// Car n (one-based) is unlocked when n is within the saved count of unlocked cars; car 1 always is.
	/// </summary>
	public void TextChange(int car)
	{
		bool unlocked = car == 1 || car <= PlayerPrefs.GetInt(GameSaveData.prefs_unlockedCars);
		guiText.text = unlocked ? "Unlocked" : "Locked";
	}
}
