using UnityEngine;

public class StaticVariables
{
	// intro comes first: it is the state on a first start.
	public enum eMenuState { intro, title, menu, garage, themeSelection, levelUnlock, storeMoney, storeUnlock, settings, dailyBonus }
	public static eMenuState enum_menuState;								// The state of the menu, kept between scenes

	#region PREFS_KEYS
	public static string sv_iprefMoney = "Money";							// Key of the saved money
	public static string sv_iprefExperience = "Experience";					// Key of the saved experience
	public static string sv_iprefThemeunlocked = "ThemeUnlocked";			// Key of the unlocked themes
	public static string sv_iprefsUnlockedLevels_theme1 = "UnlockedLevels_Theme1";	// Key of the unlocked level count of theme 1
	public static string sv_iprefsUnlockedLevels_theme2 = "UnlockedLevels_Theme2";	// Key of the unlocked level count of theme 2
	public static string sv_sprefBusUnlocked = "BusUnlocked";				// Key of the unlocked buses, one '1' or '0' a bus
	#endregion

	#region SELECTION
	public static string sv_sthemeSelected = "Theme1";						// The selected theme
	public static int sv_ilevelSelected = -1;								// The selected level, -1 when there is none to restore
	public static int sv_ibusSelected = 0;									// The selected bus, one-based
	public static int sv_ibusBuyCount = 0;									// How many times the garage offered a bus
	public static string sv_sSceneToLoad;									// The scene the loading scene loads
	#endregion
}
