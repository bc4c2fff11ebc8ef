using UnityEngine;

/// <summary>
/// The locks over the levels' entrances.
/// </summary>
public class LevelLockManager : MonoBehaviour
{
	public GameObject[] mg_locks;		//!< level 1's lock first

	void Start()
	{
		SetLocks();
	}

	/// <summary>
	/// Shows the lock of every level above the unlocked count; level 1 is always open.
	/// </summary>
	public void SetLocks()
	{
		int unlocked = PlayerPrefs.GetInt(GameSaveData.prefs_unlockedLevels);
		for(int i = 0; i < mg_locks.Length; i++)
		{
			mg_locks[i].SetActive(i > 0 && i + 1 > unlocked);
		}
	}
}
