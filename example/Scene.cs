// The Unity player's part: the main scene's root objects, made from the root prefabs in Resources/Scene.
using UnityEngine;

namespace Example {
	public static class Scene {
		/// <summary>The scene's root objects, in the order the scene holds them.</summary>
		public static readonly string[] Roots = {
			"GameData", "SoundManager", "EffectCamera", "Set_UI", "GameManager", "InfoBoardManager",
			"AdmobManager", "NendInterstitial", "ISManager", "SuruPass", "ADGManager",
			"GoogleAnalytics", "MovieReward", "AppCManager",
		};

		/// <summary>Clears the stand-in engine, creates the root objects and runs the first frame.</summary>
		public static void Load() {
			Host.Reset();
			foreach (string name in Roots) Host.Spawn(Resources.Load<GameObject>("Scene/" + name));
			Host.Frame();
		}
	}
}
