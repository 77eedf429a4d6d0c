/*
 * Continue hides this panel by deactivating its game object.
 */
using UnityEngine;

public class ComingSoon : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
	}

	public void Continue() {
		this.gameObject.SetActive(false);
	}
}
