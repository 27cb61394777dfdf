/*
 * Unlocks level buttons by deactivating the first min(levels, 6) lockers, so a saved levels of 3
 * frees entries 0 to 2. OnLevel saves currentLevel and loads "game"+num.
 */
using UnityEngine;

[System.Serializable]
public class controlLevels : MonoBehaviour {
	public GameObject[] lockers;
	public void Awake() {
		if(!PlayerPrefs.HasKey("levels")) PlayerPrefs.SetInt("levels",1);
	}
	
	public void Start () {
	int value = PlayerPrefs.GetInt("levels");
	value = Mathf.Min(value, 6);
	for(int i=0; i<value; i++)
		lockers[i].active = false;
	}
	public void OnLevel(int num) {PlayerPrefs.SetInt("currentLevel",num);PlayerPrefs.Save();Application.LoadLevel("game"+num);}
}
