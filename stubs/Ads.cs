// Stand-in for the ad library (AdExtension, AdManager, AdInterstitial, AdUtility): it shows no ad; it keeps and prints which banner
// and rectangle slots are shown. AdUtility.IsAd is true: the player has not paid to remove ads.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AdUtility
{
	public static bool IsAd { get { return true; } }
}

public class AdManager : AdExtension.Singleton<AdManager>
{
	public readonly HashSet<string> shown = new HashSet<string>();

	public void Init() { Console.WriteLine("[ads] init"); }
	public void BannerShow(string[] slots) { foreach(string s in slots) Set(s, true); }
	public void BannerHide(string[] slots) { foreach(string s in slots) Set(s, false); }
	public void RectanShow(string slot) { Set(slot, true); }
	public void RectangleHide(string slot) { Set(slot, false); }

	void Set(string slot, bool show)
	{
		if(show ? shown.Add(slot) : shown.Remove(slot)) Console.WriteLine("[ads] " + slot + (show ? " shown" : " hidden"));
	}
}

public class AdInterstitial : AdExtension.Singleton<AdInterstitial>
{
	public int shown_count;

	public void Init() { }
	public void InterstitialShow() { shown_count++; Console.WriteLine("[ads] interstitial shown"); }
	public void StageSelectAdShow() { InterstitialShow(); }
}

namespace AdExtension
{
	public class Singleton<T> where T : class, new()
	{
		static T instance;
		public static T Instance { get { return instance ?? (instance = new T()); } }
	}

	public class AdEscapeBanner : MonoBehaviour
	{
		public void Init() { Console.WriteLine("[ads] escape banner init"); }
		public void Show() { Console.WriteLine("[ads] escape banner shown"); }
	}

	public static class AdDebug
	{
		public static void LogWarning(string message) { Debug.LogWarning(message); }
	}
}
