// Stand-in for the Google Analytics plug-in: the scene's GoogleAnalytics object, reached through
// GoogleAnalytics.instance, prints the screens and events it would report.
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour {
	public static GoogleAnalytics instance;

	void Awake() { instance = this; }

	public void LogScreen(string title) { Host.Print("analytics: screen " + title); }

	public void LogEvent(string category, string action) { Host.Print("analytics: event " + category + " " + action); }
}
