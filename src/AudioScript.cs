/*
 * Keeps this object's AudioSource mute flag equal to the opposite of SoundManager's soundEnabled,
 * setting it in Start and checking again every frame so toggles take effect immediately.
 */
using UnityEngine;

public class AudioScript : MonoBehaviour
{
    private AudioSource audioSource;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();

        if (!SoundManager.Instance.soundEnabled &&!audioSource.mute)
        {
            audioSource.mute = true;

        }
        if (audioSource.mute && SoundManager.Instance.soundEnabled)
        {
            audioSource.mute = false;
        }

    }

    private void Update()
    {
        // Mute is written only when it disagrees with the setting.
        if (!SoundManager.Instance.soundEnabled && !audioSource.mute)
        {
            audioSource.mute = true;

        }

        if (audioSource.mute && SoundManager.Instance.soundEnabled)
        {
            audioSource.mute = false;
        }

    }
}
