/*
 * Spins the object one degree about x and y each frame, so its speed follows the frame rate.
 */
using UnityEngine;

[System.Serializable]
public class sphere : MonoBehaviour {
	public void Update () {
		transform.Rotate(1, 1, 0);
	}
}
