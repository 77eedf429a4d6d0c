/*
 * CleanUp destroys this object; Start and Update do nothing.
 */
using UnityEngine;

public class Destructible : MonoBehaviour {
	void CleanUp() {
		Destroy(gameObject);
	}

	void Start () {
	
	}
	
	void Update () {
	
	}
}
