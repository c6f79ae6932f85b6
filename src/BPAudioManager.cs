using UnityEngine;

public class BPAudioManager : MonoBehaviour
{
	public event BPAMSoundStateUpdate soundStateUpdate;
	public event BPAMMusicStateUpdate musicStateUpdate;

	public static BPAudioManager Instance
	{
		get { return null; }
	}

	public AudioSource SoundAudioSource;

	public void PlaySound(AudioClip clip) { }
	public void PlayMusic(string filename) { }
	public bool IsMusicPlaying() { return false; }
	public bool IsSoundEnabled() { return true; }
	public bool IsMusicEnabled() { return true; }
	public bool ToggleSound() { return true; }
	public bool ToggleMusic() { return true; }
	public void EnableSound() { }
	public void DisableSound() { }
	public void EnableMusic() { }
	public void DisableMusic() { }
}
