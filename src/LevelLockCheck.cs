using UnityEngine;

public class LevelLockCheck : MonoBehaviour
{
	public static LevelLockCheck staticscript_levelLock;					// Creating an instance of the LevelLockCheck script

	public GameObject[] mg_locks;											// Holds the references of the lock icons of the levels

	void OnEnable()
	{
		if(staticscript_levelLock == null)
		{
			staticscript_levelLock = this;									// Setting an instance of the LevelLockCheck script
		}
	}

	void OnDisable()
	{
		if(staticscript_levelLock != null)
		{
			staticscript_levelLock = null;									// Setting an instance of the LevelLockCheck script as null
		}
	}

	/// <summary>
	/// A level's lock shows when its number is above the unlocked count of the selected theme.
	/// </summary>
	public void SelectedTheme()
	{
		int unlocked = PlayerPrefs.GetInt(StaticVariables.sv_sthemeSelected == "Theme2" ? StaticVariables.sv_iprefsUnlockedLevels_theme2 : StaticVariables.sv_iprefsUnlockedLevels_theme1);
		for(int i = 0; i < mg_locks.Length; i++)
		{
			mg_locks[i].SetActive(i + 1 > unlocked);
		}
	}
}
