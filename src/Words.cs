using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Floating point texts; each copy of a prefab plays its clip, which ends in Destructible.CleanUp.
/// </summary>
public class Words : MonoBehaviour
{
	public GameObject PointsPrefab;
	public GameObject LevelPointsPrefab;

	public void ShowPoints(int points)
	{
		Spawn(PointsPrefab, points);
	}

	public void ShowLevelPoints(int points)
	{
		Spawn(LevelPointsPrefab, points);
	}

	void Spawn(GameObject prefab, int points)
	{
		var words = Instantiate(prefab, transform);
		words.GetComponent<Text>().text = (points < 0 ? string.Empty : "+") + points.ToString("n0");
		words.SetActive(true);
		words.GetComponent<Animator>().Play("Words");
	}
}
