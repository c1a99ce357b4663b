// Stand-in for the SocialConnector plug-in, which opens the phone's share sheet with a message,
// a URL and an image; here it prints what would be shared.
using UnityEngine;

public static class SocialConnector {
	public static void Share(string text, string url, string imagePath) {
		Host.Print("share: " + text + " " + url + " " + imagePath);
	}
}
