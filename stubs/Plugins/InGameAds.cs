// Stand-in for the ad service that ParkingGame reaches through the object named InGameAds: it shows
// no ad, and prints one line saying which was asked for.
using System;
using UnityEngine;

public class InGameAds : MonoBehaviour
{
	public void ShowCB()
	{
		Console.WriteLine("ad service: ShowCB");
	}

	public void ShowFreeGames()
	{
		Console.WriteLine("ad service: ShowFreeGames");
	}
}
