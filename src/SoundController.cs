using UnityEngine;

/// <summary>
/// Plays the game's sounds through its AudioSource while sound is on. The setting is kept in
/// PlayerPrefs under "Sound", so it survives reloads and restarts.
/// </summary>
public class SoundController : MonoBehaviour {
	public static SoundController Static;

	public AudioClip clickSound;
	public AudioClip scoreIncreaseSound;
	public AudioClip catchCoinSound;

	private AudioSource audioSource;
	private bool isSoundOn;

	void Awake() {
		Static = this;
		audioSource = GetComponent<AudioSource>();
		isSoundOn = PlayerPrefs.GetInt("Sound", 1) == 1;
	}

	public void PlayClickSound() {
		play(clickSound);
	}

	public void PlayScoreIncrease() {
		play(scoreIncreaseSound);
	}

	public void PlayCatchCoin() {
		play(catchCoinSound);
	}

	public void toggleSoundSetting() {
		isSoundOn = !isSoundOn;
		PlayerPrefs.SetInt("Sound", isSoundOn ? 1 : 0);
	}

	private void play(AudioClip clip) {
		if (isSoundOn)
			audioSource.PlayOneShot(clip);
	}
}
