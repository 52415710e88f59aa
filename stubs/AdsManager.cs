// Stand-in for the game's ads service, not rebuilt: no ad network is reached. It logs what the menu asks for,
// and no rewarded video plays, so nothing is granted.
using UnityEngine;

public enum ReachedPage { Menu }
public enum RewardType { Coins, Unlock }

public class AdsManager : MonoBehaviour
{
	public static AdsManager Instance;
	public bool isDiscountOn;										// The scene's value: whether the discount offer runs

	void Awake()
	{
		Instance = this;
	}

	public void SetStatus(ReachedPage _page, int _value)
	{
		Debug.Log("Ads: reached " + _page + " " + _value);
	}

	public void ShowRewardedVideo(RewardType _reward)
	{
		Debug.Log("Ads: no rewarded video can play here, so no " + _reward + " reward is granted");
	}
}
