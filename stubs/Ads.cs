// Stand-in for the game's ad SDK (namespace SelteMex) and Google Mobile Ads' AdSize and AdRequest.
// Ad services are not rebuilt: there is no ad server here, so a config request fails, no video ad is ever
// available, and ad requests print "ad KIND PLACE [ZONE]".
using System;
using UnityEngine;

namespace SelteMex
{
	public abstract class PELDERIXNetworkHandlerDelegate : MonoBehaviour
	{
		public abstract void NetworkCallFailure(String errorMsg);
		public abstract void NetworkCallSuccess(String data);
	}

	public class NetworkHandler
	{
		readonly PELDERIXNetworkHandlerDelegate handler;
		public NetworkHandler(PELDERIXNetworkHandlerDelegate handler) { this.handler = handler; }
		internal void Request(string package) => handler.NetworkCallFailure("no ad server for " + package);
	}

	public static class AdNetworkID_Android
	{
		public static string PACKAGE_NAME;
	}

	public static class MelrovikAds
	{
		public static bool melrovikAdsSdk_initialized;

		public static void setConfig(bool testMode, string package, string appName, string version, NetworkHandler handler)
		{
			AdNetworkID_Android.PACKAGE_NAME = package;
			Console.WriteLine("ad config " + package);
			handler.Request(package);
		}

		public static void init(string data)
		{
			melrovikAdsSdk_initialized = true;
			Console.WriteLine("ad init");
		}

		public static bool isUnityAdAvailable() => false;
		public static void showVideoAd() => Console.WriteLine("ad video");
		public static void getInterestitial(string place, string zone) => Console.WriteLine("ad interstitial " + place + " " + zone);
		public static void getExitAd(string place) => Console.WriteLine("ad exit " + place);
	}
}

namespace GoogleMobileAds.Api
{
	public class AdSize { }
	public class AdRequest { }
}
