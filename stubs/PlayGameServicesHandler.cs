// Stand-in for the game's sign-in service, not rebuilt: no account is reached. Signing in and out only flips a
// flag and raises the event; the leaderboard and achievements cannot show here.
using System;
using UnityEngine;

public class PlayGameServicesHandler : MonoBehaviour
{
	public static PlayGameServicesHandler Instance;
	public static event Action<bool> PlayGamesSignInEvent;
	public bool isSignedIn = false;

	void Awake()
	{
		Instance = this;
	}

	public void PlayGamesButtonClick()
	{
		isSignedIn = !isSignedIn;
		PlayGamesSignInEvent?.Invoke(isSignedIn);
	}

	public void ShowLeaderBoard()
	{
		Debug.Log("Sign-in: no leaderboard can show here");
	}

	public void ShowAcheivements()
	{
		Debug.Log("Sign-in: no achievements can show here");
	}
}
