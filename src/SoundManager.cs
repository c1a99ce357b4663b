/*
 * Sound player reached through the static Instance, which Awake sets, so callers need it to have
 * awoken first. PlaySE loads its clip from Resources on every call and plays it as a one-shot on
 * seSource. PlayBGM replaces bgmSource's clip, volume and loop setting, then restarts it.
 */
using UnityEngine;

/// <summary>
/// 効果音とBGMの再生
/// </summary>
public class SoundManager : MonoBehaviour {
	const string SE_DIR = "Sound/SE/";
	const string BGM_DIR = "Sound/BGM/";

	public static SoundManager Instance;

	public enum ENUM_SE {
		SELECT,
		ADV_ATTACK,
		SELECT_CARD,
		BUTTON,
		COIN,
	}
	public enum ENUM_BGM {
		MAIN,
		ENDING,
	}

	public AudioSource seSource;
	public AudioSource bgmSource;

	void Awake () {
		Instance = this;
	}

	public void PlaySE (ENUM_SE se, float volume = 1f) {
		// The path is built from the enum name in lower case, so ENUM_SE.BUTTON loads
		// Sound/SE/se_button.
		seSource.PlayOneShot (Resources.Load<AudioClip> (SE_DIR + "se_" + se.ToString ().ToLower ()), volume);
	}

	public void PlayBGM (ENUM_BGM bgm, float volume, bool loop) {
		// Every value other than ENDING plays the home BGM.
		string clip = bgm == ENUM_BGM.ENDING ? Constant.BGM_PRE_ENDING : Constant.BGM_HOME;
		bgmSource.clip = Resources.Load<AudioClip> (BGM_DIR + clip);
		bgmSource.volume = volume;
		bgmSource.loop = loop;
		bgmSource.Play ();
	}
}
