/*
 * Hides its own GameObject as soon as it wakes.
 */
using UnityEngine;

public class IPX : MonoBehaviour {

	// intialize
	void Awake () {
		gameObject.SetActive (false);
	}
}
