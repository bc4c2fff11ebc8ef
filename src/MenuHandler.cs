using UnityEngine;

/// <summary>
/// Menu screens: shows and hides them, the options panel and the store buttons' animations.
/// </summary>
public class MenuHandler : MonoBehaviour
{
	public static MenuHandler mscript_menu;

	/// <summary>
	/// The screens by number: 0 start, 1 settings, 2 game mode, 3 car selection, 4 store.
	/// </summary>
	public GameObject[] mg_screens;
	public GameObject mg_options;
	public GuiTextureAnimation mscript_removeAdsAnim, mscript_carUnlockAnim;

	void OnEnable()
	{
		if(mscript_menu == null)
		{
			mscript_menu = this;
		}
	}

	void OnDisable()
	{
		if(mscript_menu != null)
		{
			mscript_menu = null;
		}
	}

	public void RemoveUI(int screen)
	{
		mg_screens[screen].SetActive(false);
	}

	/// <summary>
	/// Shows the start screen once the intro car has stopped.
	/// </summary>
	public void IntroUI()
	{
		mg_screens[0].SetActive(true);
	}

	public void OptionIn()
	{
		mg_options.SetActive(true);
	}

	public void OptionOut()
	{
		mg_options.SetActive(false);
	}

	public void StopRemoveAdsAnimation()
	{
		mscript_removeAdsAnim.StopCoroutine("ChangeTexture");
	}

	public void StopCarUnlockAnimation()
	{
		mscript_carUnlockAnim.StopCoroutine("ChangeTexture");
	}

	/// <summary>
	/// Loads the chosen mode's scene through LoadingScene.
	/// </summary>
	public void StartGame()
	{
		StaticVariables.sv_LoadScene = StaticVariables.sv_gameModeSelected;
		Application.LoadLevel("LoadingScene");
	}
}
