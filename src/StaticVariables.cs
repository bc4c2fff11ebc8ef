/// <summary>
/// Values kept across scenes: the menu's choices and the state of the level being played.
/// </summary>
public static class StaticVariables
{
	public static string sv_LoadScene, sv_gameModeSelected, sv_carSelected, sv_levelName;
	public static int sv_carSelectedNumber;
	public static bool sv_aboutPressed, sv_tutorialSeen, sv_rateNow;
	public static bool sv_levelComplete, sv_levelFailed, sv_levelTypeStunt;
	public static bool sv_noviceTH, sv_mediocreTH;
	public static bool sv_tiltControl, sv_btnController;

	/// <summary>
	/// Nothing sets these two: the follow camera and the steering controls are on from the start.
	/// </summary>
	public static bool sv_cameraInPosi = true, sv_steeringControl = true;
}
