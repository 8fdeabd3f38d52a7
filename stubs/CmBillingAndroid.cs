// Stand-in for the carrier billing SDK's Unity wrapper (CmBillingAndroid).
using UnityEngine;

public class CmBillingAndroid
{
	public static CmBillingAndroid Instance { get; } = new CmBillingAndroid();

	// the player's choice on the carrier's start screen
	public bool music_enabled = true;

	public bool IsMusicEnabled() => music_enabled;
	public void ShowMoreGames() => Debug.Log("carrier: the more-games page opens");
}
