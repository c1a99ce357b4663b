/*
 * Holds which tutorial story step is current; callers set it directly or advance it by one.
 */
using UnityEngine;

/// <summary>
/// チュートリアル(TutorialSet): ストーリーの何番目かを持つ
/// </summary>
public class TutorialManager : MonoBehaviour {
	public int storyCount;

	public void SetTutorialStoryCount (int count) {
		storyCount = count;
	}

	public void NextTutorial () {
		storyCount++;
	}
}
