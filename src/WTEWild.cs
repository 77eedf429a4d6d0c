using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Offers an ad for a reward: a watched ad raises onSuccess, a refusal hides the offer and raises
/// onCancel.
/// </summary>
public class WTEWild : MonoBehaviour
{
	public delegate void Callback();

	public Callback onSuccess;
	public Callback onCancel;

	public void Watch()
	{
		var options = new ShowOptions();
		options.resultCallback = result => {
			if (result == ShowResult.Finished && onSuccess != null)
				onSuccess();
		};
		Advertisement.Show("rewardedVideo", options);
	}

	public void Cancel()
	{
		gameObject.SetActive(false);
		if (onCancel != null)
			onCancel();
	}
}
