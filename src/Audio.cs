using UnityEngine;

/// <summary>
/// The game's sounds, each played on Source only while sound is enabled in the pause menu.
/// </summary>
public class Audio : MonoBehaviour
{
	public AudioSource Source;
	public AudioClip LevelIntroClip, TapCardClip, GoalClip, LastChanceClip, MissedItClip,
		BigHandClip, PlayOnClip, BigPlayClip, PlayClip;

	public void LevelIntro() { Sound(LevelIntroClip); }
	public void TapCard() { Sound(TapCardClip); }
	public void Goal() { Sound(GoalClip); }
	public void LastChance() { Sound(LastChanceClip); }
	public void MissedIt() { Sound(MissedItClip); }
	public void BigHand() { Sound(BigHandClip); }
	public void PlayOn() { Sound(PlayOnClip); }
	public void BigPlay() { Sound(BigPlayClip); }
	public void Play() { Sound(PlayClip); }

	void Sound(AudioClip clip)
	{
		if (PauseMenu.IsSoundEnabled())
		{
			Source.clip = clip;
			Source.Play();
		}
	}
}
