/*
 * On first launch this seeds cash to 10000 and remorca to 1, writing each key only when it is
 * absent, so saved values survive restarts.
 */
using UnityEngine;

[System.Serializable]
public class controlStart : MonoBehaviour {
	public void Awake() {
	if (!PlayerPrefs.HasKey("cash")) {
		PlayerPrefs.SetInt("cash",10000);
		PlayerPrefs.Save();}
		if (!PlayerPrefs.HasKey("remorca")) {
		PlayerPrefs.SetInt("remorca",1);
		PlayerPrefs.Save();}
	}
}
