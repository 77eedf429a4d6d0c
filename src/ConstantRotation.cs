using UnityEngine;

/**
 * This script is used to keep an objects rotation the same as whatever it was
 * when it first appeared on screen. Try putting it on a playing card.
 */
public class ConstantRotation : MonoBehaviour {
	private Quaternion start;
	
	void Start() {
		//Store the rotation
		this.start = this.transform.rotation;
	}

	/// <summary>
	/// LateUpdate runs after the animations for the frame, so the stored rotation wins over them.
	/// </summary>
	void LateUpdate() {
		//Set the rotation every frame
		this.transform.rotation = this.start;
	}
}
