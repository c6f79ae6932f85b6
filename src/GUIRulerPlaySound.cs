using UnityEngine;

/// <summary>
/// This class manages the sounds of pulling rulers over the screen in
/// the completion animation panel.
/// </summary>
public class GUIRulerPlaySound : MonoBehaviour {
    /// <summary>
    /// Audio clips (with sliding sounds) that should be played one after
    /// another when rulers in completion animation panel start
    /// sliding over the screen.
    /// </summary>
    public AudioClip[]
        rulerMoveSounds;
    
    /// <summary>
    /// Index of the next clip to play; wraps to 0 after the last clip.
    /// </summary>
    private int
        soundIndex = 0;

    /// <summary>
    /// This method starts playing the sound on <see cref="BPAudioManager.SoundAudioSource"/>.
    /// </summary>
    public void PlaySound()
    {
        AudioClip clip = GetNextSound();
        // With an empty clip array nothing is played.
        if (clip != null)
        {
            BPAudioManager.Instance.PlaySound(clip);
        }
    }

    /// <summary>
    /// This mehod will get the next sound from <see cref="rulerMoveSounds"/> iterating through
    /// the collection.
    /// The sound collection pointer will loop at the end.
    /// </summary>
    private AudioClip GetNextSound()
    {
        var soundToPlay = (AudioClip)null;
        
        // we need to play sounds from rulerMoveSounds sounds array
        if (rulerMoveSounds.Length > 0)
        {
            // extract clip
            soundToPlay = rulerMoveSounds[soundIndex];
            
            // switch to the next clip index and 
            // make it loopable if needed
            soundIndex++;
            // Wraps to the first clip. For example, with 3 clips the order is 0, 1, 2, 0.
            if (soundIndex >= rulerMoveSounds.Length)
            {
                soundIndex = 0;
            }
        }

        return soundToPlay;
    }
}
