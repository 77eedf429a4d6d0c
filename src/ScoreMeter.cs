using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level's points against its target. A queued score is shown and run on the next Hit.
/// </summary>
public class ScoreMeter : MonoBehaviour
{
	public delegate void RunHandler(MeterScore latest);
	public delegate void SettleHandler();

	public class MeterScore
	{
		public int Current;
		public int Target;

		public MeterScore(int current, int target)
		{
			Current = current;
			Target = target;
		}
	}

	public Text Text;
	public float RotateTime = 1f;
	public RunHandler OnRun;
	public SettleHandler OnSettle;

	private MeterScore latest;

	/// <summary>
	/// Keeps the score as the latest; with immediate, the text shows it now rather than on Hit.
	/// </summary>
	public void QueueScore(Score score, HandValue hand, bool immediate)
	{
		latest = new MeterScore(score.Current, score.Target);
		if (immediate)
			ShowLatest();
	}

	public void Hit()
	{
		ShowLatest();
		if (OnRun != null)
			OnRun(latest);
		Invoke("Settle", RotateTime);
	}

	void Settle()
	{
		if (OnSettle != null)
			OnSettle();
	}

	void ShowLatest()
	{
		if (latest != null)
			Text.text = string.Format("{0}/{1}", latest.Current, latest.Target);
	}

	public void Pulse(bool warning)
	{
		GetComponent<Animator>().Play(warning ? "Pulse Warning" : "Pulse");
	}

	public void Show()
	{
		gameObject.SetActive(true);
		ShowLatest();
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void ShowParticles()
	{
		GetComponent<Animator>().Play("Particles");
	}
}
