using UnityEngine;

public class ThemeLevelControl : MonoBehaviour
{
	public static ThemeLevelControl staticscript_themelevel;				// Creating an instance of the ThemeLevelControl script

	public UnityEngine.UI.Image[] mImg_levels;								// Holds the references of the level pictures
	public Sprite[] msprite_theme1Levels;									// The level pictures of theme 1
	public Sprite[] msprite_theme2Levels;									// The level pictures of theme 2

	void OnEnable()
	{
		if(staticscript_themelevel == null)
		{
			staticscript_themelevel = this;									// Setting an instance of the ThemeLevelControl script
		}
	}

	void OnDisable()
	{
		if(staticscript_themelevel != null)
		{
			staticscript_themelevel = null;									// Setting an instance of the ThemeLevelControl script as null
		}
	}

	public void levelImageChange(int _theme)
	{
		Sprite[] sprites = _theme == 2 ? msprite_theme2Levels : msprite_theme1Levels;
		for(int i = 0; i < mImg_levels.Length; i++)
		{
			mImg_levels[i].sprite = sprites[i];
		}
	}
}
