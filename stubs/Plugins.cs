// Stand-ins for the game's plug-ins: CnControls' on-screen stick, and the AdMob and IAS ad services,
// which keep and print what was asked and show no ad.
using System.Collections.Generic;
using UnityEngine;

namespace CnControls {
	public static class CnInputManager {
		// The stick's axes are the engine's Input axes that the host sets.
		public static float GetAxis(string axisName) { return Input.GetAxis(axisName); }
	}
}

public class AdMob_Manager {
	public static AdMob_Manager Instance = new AdMob_Manager();
	public bool bannerShown;
	public int interstitials;

	public void ShowBanner() {
		bannerShown = true;
		Engine.Say("AdMob ShowBanner");
	}
	public void HideBanner(bool destroy) {
		bannerShown = false;
		Engine.Say("AdMob HideBanner");
	}
	public void ShowInterstitial() {
		interstitials++;
		Engine.Say("AdMob ShowInterstitial");
	}
}

public class IAS_Manager {
	public static IAS_Manager Instance = new IAS_Manager();
	public int resets;

	public void ResetBackscreenBanners() {
		resets++;
		Engine.Say("IAS ResetBackscreenBanners");
	}
}
