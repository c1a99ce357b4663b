// Stand-in for the nend ad plug-in's interstitial: loading does nothing visible, showing prints.
using UnityEngine;

namespace NendUnityPlugin.AD {
	public class NendAdInterstitial {
		public static readonly NendAdInterstitial Instance = new NendAdInterstitial();

		public void Load(string apiKey, string spotId) { }

		public void Show() { Host.Print("ad: nend interstitial"); }
	}
}
