using UnityEngine;

/// <summary>
/// Plays the music and the sounds on a persistent object made on first access. The enabled states
/// start on; PlayerDataManager applies the saved ones and listens to the state events, which are
/// raised only on a change.
/// </summary>
public class BPAudioManager : MonoBehaviour
{
	public event BPAMSoundStateUpdate soundStateUpdate;
	public event BPAMMusicStateUpdate musicStateUpdate;

	public AudioSource SoundAudioSource;

	private AudioSource musicAudioSource;
	private bool soundEnabled = true;
	private bool musicEnabled = true;

	private static BPAudioManager instance;

	public static BPAudioManager Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject audioObject = new GameObject("BPAudioManager");
				DontDestroyOnLoad(audioObject);
				instance = audioObject.AddComponent<BPAudioManager>();
				instance.musicAudioSource = audioObject.AddComponent<AudioSource>();
				instance.SoundAudioSource = audioObject.AddComponent<AudioSource>();
			}
			return instance;
		}
	}

	public void PlaySound(AudioClip clip)
	{
		if (soundEnabled && clip != null)
		{
			SoundAudioSource.PlayOneShot(clip);
		}
	}

	/// <summary>
	/// The track becomes the current one even while music is disabled; it plays, looped, once
	/// music is enabled.
	/// </summary>
	public void PlayMusic(string filename)
	{
		AudioClip clip = Resources.Load(filename, typeof(AudioClip)) as AudioClip;
		if (clip == null)
		{
			Debug.LogWarning("Music not found: " + filename);
			return;
		}
		musicAudioSource.clip = clip;
		musicAudioSource.loop = true;
		if (musicEnabled)
		{
			musicAudioSource.Play();
		}
	}

	public bool IsMusicPlaying()
	{
		return musicAudioSource.isPlaying;
	}

	public bool IsSoundEnabled()
	{
		return soundEnabled;
	}

	public bool IsMusicEnabled()
	{
		return musicEnabled;
	}

	public bool ToggleSound()
	{
		if (soundEnabled)
		{
			DisableSound();
		}
		else
		{
			EnableSound();
		}
		return soundEnabled;
	}

	public bool ToggleMusic()
	{
		if (musicEnabled)
		{
			DisableMusic();
		}
		else
		{
			EnableMusic();
		}
		return musicEnabled;
	}

	public void EnableSound()
	{
		SetSoundState(true);
	}

	public void DisableSound()
	{
		SetSoundState(false);
	}

	public void EnableMusic()
	{
		if (!musicEnabled && musicAudioSource.clip != null)
		{
			musicAudioSource.Play();
		}
		SetMusicState(true);
	}

	public void DisableMusic()
	{
		musicAudioSource.Stop();
		SetMusicState(false);
	}

	private void SetSoundState(bool state)
	{
		if (soundEnabled != state)
		{
			soundEnabled = state;
			if (soundStateUpdate != null)
			{
				soundStateUpdate(state);
			}
		}
	}

	private void SetMusicState(bool state)
	{
		if (musicEnabled != state)
		{
			musicEnabled = state;
			if (musicStateUpdate != null)
			{
				musicStateUpdate(state);
			}
		}
	}
}
