/*
 * Routes GUI clicks, identified by the clicked element's name, to the scene's controller
 * singletons. Callers pass that name to CheckGUIClick, whose switch runs a fixed sequence for each
 * known name. Menu buttons remove a UI screen and move the intro camera. Game-mode and car buttons
 * write selections into StaticVariables for later scenes. In-game buttons pause, resume or retry
 * through GameManager or LevelManager, and store buttons start Google IAB purchases. Handlers
 * reach their targets through static fields such as MenuHandler.mscript_menu, so those objects
 * must exist in the active scene before the matching button is clicked.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClickEventManager : MonoBehaviour
{
    static  Dictionary<string, int> screenIDs = new Dictionary<string, int>()
    {
        {"Menu_Start", 0},
        {"Menu_Options", 1}  
    };

    static  Dictionary<string, int> buttonActionIDs = new Dictionary<string, int>()
    {        
        {"close_willRestartWhenDone", 0} 
    };

    /// <summary>
    /// Dispatches one click by name. A null name returns before logging, and any name without a
    /// case is logged and otherwise ignored. Matching is exact and case-sensitive.
    /// </summary>
    public static void CheckGUIClick(string clickedGUI)
    {
        if (clickedGUI == null)
            return;

        Debug.Log(clickedGUI);
        switch (clickedGUI)
        {
            // Btn_Start, Btn_Settings and Btn_Store each call RemoveUI(0) and then move the
            // camera, differing only in which camera method runs.
            case "Btn_Start":
                MenuHandler.mscript_menu.RemoveUI(0);
                ShowCarIntro.mscript_camControl.GameModeCam();
                break;
            case "Btn_slideUp":
                MenuHandler.mscript_menu.OptionIn();
                break;
            case "taptocont":
                Application.LoadLevel("MainMenu");
                break;
            case "Btn_slideDown":
                MenuHandler.mscript_menu.OptionOut();
                break;
            case "Btn_Settings":
                MenuHandler.mscript_menu.RemoveUI(0);
                ShowCarIntro.mscript_camControl.SettingsCam();
                break;
            case "Btn_HomeMenu":
                ShowCarIntro.mscript_camControl.IntroCam();
                MenuHandler.mscript_menu.RemoveUI(1);
                break;
            case "Btn_Store":
                MenuHandler.mscript_menu.RemoveUI(0);
                ShowCarIntro.mscript_camControl.StoreCam();
                break;
            // Reverses the game-mode buttons below: it hides the cars they showed, returns to the
            // game-mode camera and removes UI 3.
            case "Btn_BackCS":
                CarDisplay.mscript_carShow.HideCars();
                ShowCarIntro.mscript_camControl.GameModeCam();
                MenuHandler.mscript_menu.RemoveUI(3);
                break;
            case "Btn_BackGM":
                ShowCarIntro.mscript_camControl.IntroCam();
                MenuHandler.mscript_menu.RemoveUI(2);
                break;
            // Traffic, FreeRoam and CheckPoint share one sequence. Car 1 is put on display before
            // ShowCars, so selection opens on the first car, and only the stored mode string
            // differs. Btn_Retry later copies that string into sv_LoadScene.
            case "Btn_Traffic":
                CarDisplay.mscript_carShow.CarShow(1);
                CarDisplay.mscript_carShow.ShowCars();
                StaticVariables.sv_gameModeSelected = "Traffic";
                MenuHandler.mscript_menu.RemoveUI(2);
                ShowCarIntro.mscript_camControl.CarSelection();
                break;
            case "Btn_FreeMode":
                CarDisplay.mscript_carShow.CarShow(1);
                CarDisplay.mscript_carShow.ShowCars();
                StaticVariables.sv_gameModeSelected = "FreeRoam";
                MenuHandler.mscript_menu.RemoveUI(2);
                ShowCarIntro.mscript_camControl.CarSelection();
                break;
            case "Btn_CheckPoint":
                CarDisplay.mscript_carShow.CarShow(1);
                CarDisplay.mscript_carShow.ShowCars();
                StaticVariables.sv_gameModeSelected = "CheckPoint";
                MenuHandler.mscript_menu.RemoveUI(2);
                ShowCarIntro.mscript_camControl.CarSelection();
                break;
            case "Btn_Pause":
                // Achievement progress is written to prefs before the game pauses.
                AchievementHandler.mscript_achievements.addToPrefs();
                GameManager.mstatic_gameManager.PauseGame();
                break;
            case "Btn_Resume":
                GameManager.mstatic_gameManager.ResumeGame();
                break;
            case "Btn_Retry":
                // Time scale is reset to 1 before loading, since Time.timeScale is global and is
                // not reset by a scene load. The level then reloads through LoadingScene with
                // sv_LoadScene set to the current mode; for example, after Btn_Traffic it holds
                // "Traffic".
                Time.timeScale = 1f;
                StaticVariables.sv_LoadScene = StaticVariables.sv_gameModeSelected;
                Application.LoadLevel("LoadingScene");
                break;
            case "Btn_RetryTimer":
                // Time scale is restored, the GameManager retry runs, and only then is a GAME_PLAY
                // ad requested.
                Time.timeScale = 1f;
                GameManager.mstatic_gameManager.RetryTimer();
                PromiseAdsManager.Instance.ShowAd(GameState.GAME_PLAY);
                break;
            case "Btn_BackToGame":
                GameManager.mstatic_gameManager.BackToGame();
                break;
            case "Btn_Share":
                IntegerMoreGames.Share();
                break;
            case "Btn_RetryStunt":
                // Stunt levels use LevelManager instead of GameManager. Btn_RetryStunt calls
                // RetryStunt and Btn_RetryStuntStart calls RetryWholeLevel, and both are followed
                // by the same ad request.
                Time.timeScale = 1f;
                LevelManager.mscript_levelManager.RetryStunt();
                PromiseAdsManager.Instance.ShowAd(GameState.GAME_PLAY);
                break;
            case "Btn_RetryStuntStart":
                Time.timeScale = 1f;
                LevelManager.mscript_levelManager.RetryWholeLevel();
                PromiseAdsManager.Instance.ShowAd(GameState.GAME_PLAY);
                break;
            case "Btn_BackToGameStunt":
                Time.timeScale = 1f;
                LevelManager.mscript_levelManager.BackToGame();
                break;
            case "Btn_PauseStunt":
                LevelManager.mscript_levelManager.PauseGame();
                break;

            case "Btn_ResumeStunt":
                LevelManager.mscript_levelManager.ResumeGame();
                break;
            case "Btn_Drive":
                MenuHandler.mscript_menu.StartGame();
                break;
            case "Btn_Resetter":
                ForcedReset.mscript_reset.ResetVehicle();
                break;
            case "Btn_HomeLevel":
                // Returns to the main menu through LoadingScene, whereas taptocont loads MainMenu
                // directly.
                Time.timeScale = 1f;
                StaticVariables.sv_LoadScene = "MainMenu";
                Application.LoadLevel("LoadingScene");
                break;
            case "Btn_CameraSwitch":
                // The tutorial is dismissed on the first camera switch only. The flag is set
                // before RemoveTutorial, so later switches just change the camera.
                SimpleActivatorMenu.mscript_cameraChange.ChangeCamera();
                if(!StaticVariables.sv_tutorialSeen)
                {
                    StaticVariables.sv_tutorialSeen = true;
                    GameManager.mstatic_gameManager.RemoveTutorial();
                }
                break;
            case "Btn_About":
                // Credits open only while sv_aboutPressed is false, and this switch never sets
                // that flag.
                if (!StaticVariables.sv_aboutPressed)
                {
                    Credits.mscript_abt.ShowCredits();
                }
                break;
            case "Btn_Car01":
                // Each car button stores a name and a zero-based index, then passes the one-based
                // number to CarShow and TextChange. For example, Btn_Car04 stores "FastCar" and 3
                // and passes 4. The stored name matches the button name only for cars 1 to 3.
                StaticVariables.sv_carSelected = "Car01";
                StaticVariables.sv_carSelectedNumber = 0;
                CarDisplay.mscript_carShow.CarShow(1);
                UnlockText.mscript_lockText.TextChange(1);
                break;

            case "Btn_Car02":
                StaticVariables.sv_carSelected = "Car02";
                StaticVariables.sv_carSelectedNumber = 1;
                CarDisplay.mscript_carShow.CarShow(2);
                UnlockText.mscript_lockText.TextChange(2);
                break;
            case "Btn_Car03":
                StaticVariables.sv_carSelected = "Car03";
                StaticVariables.sv_carSelectedNumber = 2;
                CarDisplay.mscript_carShow.CarShow(3);
                UnlockText.mscript_lockText.TextChange(3);
                break;
            case "Btn_Car04":
                StaticVariables.sv_carSelected = "FastCar";
                StaticVariables.sv_carSelectedNumber = 3;
                CarDisplay.mscript_carShow.CarShow(4);
                UnlockText.mscript_lockText.TextChange(4);
                break;
            case "Btn_Car05":
                StaticVariables.sv_carSelected = "BlackSUV";
                StaticVariables.sv_carSelectedNumber = 4;
                CarDisplay.mscript_carShow.CarShow(5);
                UnlockText.mscript_lockText.TextChange(5);
                break;
            case "Btn_Car06":
                StaticVariables.sv_carSelected = "RedSUV";
                StaticVariables.sv_carSelectedNumber = 5;
                CarDisplay.mscript_carShow.CarShow(6);
                UnlockText.mscript_lockText.TextChange(6);
                break;
            case "Btn_Car07":
                StaticVariables.sv_carSelected = "GreenJeep";
                StaticVariables.sv_carSelectedNumber = 6;
                CarDisplay.mscript_carShow.CarShow(7);
                UnlockText.mscript_lockText.TextChange(7);
                break;
            case "Btn_Car08":
                StaticVariables.sv_carSelected = "RedJeep";
                StaticVariables.sv_carSelectedNumber = 7;
                CarDisplay.mscript_carShow.CarShow(8);
                UnlockText.mscript_lockText.TextChange(8);
                break;
            case "Btn_Car09":
                StaticVariables.sv_carSelected = "BlueJeep";
                StaticVariables.sv_carSelectedNumber = 8;
                CarDisplay.mscript_carShow.CarShow(9);
                UnlockText.mscript_lockText.TextChange(9);
                break;
            case "Btn_Car10":
                StaticVariables.sv_carSelected = "ArmyJeep";
                StaticVariables.sv_carSelectedNumber = 9;
                CarDisplay.mscript_carShow.CarShow(10);
                UnlockText.mscript_lockText.TextChange(10);
                break;
            case "Btn_SignIn":
                break;
            case "Btn_Leaderboard":
                break;
            case "Btn_Achievement":
                break;
            case "Btn_Ads":
                // Store buttons buy the SKU at a fixed allSkus position: Btn_Ads uses 0, Btn_Cars
                // uses 1 and Btn_Levels uses 2, so that array needs at least three entries.
                // Btn_Ads and Btn_Cars first stop their menu animation.
                MenuHandler.mscript_menu.StopRemoveAdsAnimation();
                GoogleIAB.purchaseProduct(IntegerInApps.Instance.allSkus[0]);
                break;
            case "Btn_Cars":
                MenuHandler.mscript_menu.StopCarUnlockAnimation();
                GoogleIAB.purchaseProduct(IntegerInApps.Instance.allSkus[1]);
                break;
            case "Btn_Levels":
                GoogleIAB.purchaseProduct(IntegerInApps.Instance.allSkus[2]);
                break;
            case "Btn_PromoCode":
                break;
            case "Btn_MoreGames":
                PromiseAdsManager.Instance.ShowMoreGamesNew();
                break;
        }

    }
    /// <summary>
    /// Same null check and logging as the one-argument overload. Only "Setting" has a case, and it
    /// just logs a message.
    /// </summary>
    public static void CheckGUIClick(string clickedGUI, GameObject _obj)
    {
        if (clickedGUI == null)
            return;

        Debug.Log(clickedGUI);
        switch (clickedGUI)
        {
            case "Setting":
                Debug.Log("setting clicked");
                break;
        }
    }

}
