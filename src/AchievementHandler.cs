using UnityEngine;

/// <summary>
/// Diamond achievements: earned by the saved score, kept in the prefs.
/// </summary>
public class AchievementHandler : MonoBehaviour
{
	public static AchievementHandler mscript_achievements;

	/// <summary>
	/// The saved diamond score each achievement needs.
	/// </summary>
	public float mf_noviceScore = 10000f, mf_mediocreScore = 50000f;

	void OnEnable()
	{
		if(mscript_achievements == null)
		{
			mscript_achievements = this;
		}
	}

	void OnDisable()
	{
		if(mscript_achievements != null)
		{
			mscript_achievements = null;
		}
	}

	void Start()
	{
		StaticVariables.sv_noviceTH = PlayerPrefs.GetInt(GameSaveData.prefs_novice) == 1;
		StaticVariables.sv_mediocreTH = PlayerPrefs.GetInt(GameSaveData.prefs_mediocre) == 1;
	}

	public void DaimondAchievements(float score)
	{
		if(score >= mf_noviceScore)
		{
			StaticVariables.sv_noviceTH = true;
		}
		if(score >= mf_mediocreScore)
		{
			StaticVariables.sv_mediocreTH = true;
		}
	}

	public void addToPrefs()
	{
		PlayerPrefs.SetInt(GameSaveData.prefs_novice, StaticVariables.sv_noviceTH ? 1 : 0);
		PlayerPrefs.SetInt(GameSaveData.prefs_mediocre, StaticVariables.sv_mediocreTH ? 1 : 0);
	}
}
