using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public static SoundManager staticscript_soundMgr;						// Creating an instance of the SoundManager script

	public AudioSource maudio_music;										// Holds the reference of the music source
	public AudioClip mclip_menuMusic;										// Holds the reference of the menu music

	void OnEnable()
	{
		if(staticscript_soundMgr == null)
		{
			staticscript_soundMgr = this;									// Setting an instance of the SoundManager script
		}
	}

	void OnDisable()
	{
		if(staticscript_soundMgr != null)
		{
			staticscript_soundMgr = null;									// Setting an instance of the SoundManager script as null
		}
	}

	public void MenuMusic()
	{
		maudio_music.clip = mclip_menuMusic;
		maudio_music.Play();
	}
}
