/*
 * Drives the pause overlay and the sound setting. Sound is stored in PlayerPrefs as
 * "audio_disabled", and a missing key reads 0, so sound starts enabled. Start shows whichever of
 * the two sound buttons matches the stored setting. Pausing activates the overlay, and IsPaused
 * reports whether it is active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PauseMenu : MonoBehaviour
{
    public Button soundOn;
    public Button soundOff;

    public Animator animator;

	public static bool IsSoundEnabled()
	{
		return PlayerPrefs.GetInt("audio_disabled") != 1;
	}

	void Start()
	{
		bool enabled = IsSoundEnabled();
		soundOn.gameObject.SetActive(enabled);
		soundOff.gameObject.SetActive(!enabled);
	}

    public void EnableSound()
    {
		// Saves the setting and applies it straight away through the global listener volume.
		PlayerPrefs.SetInt("audio_disabled", 0);
        AudioListener.volume = 1;
    }

    public void DisableSound()
    {
		PlayerPrefs.SetInt("audio_disabled", 1);
		AudioListener.volume = 0;
    }
    
    public void Pause(bool animated = true)
    {
        gameObject.SetActive(true);

        if (!animated)
            animator.SetTime(1.0);
    }

    public void Continue()
    {
        gameObject.SetActive(false);
    }

    public bool IsPaused()
    {
        return gameObject.activeInHierarchy;
    }

}
