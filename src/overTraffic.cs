/*
 * Collects eight named traffic cars into trafic in a fixed order. GameObject.Find yields null for
 * any name that is absent or inactive.
 */
using UnityEngine;

[System.Serializable]
public class overTraffic : MonoBehaviour {
	public GameObject[] trafic;
	public void Start () {
	trafic = new GameObject[8];
	trafic[0] = GameObject.Find("GTR");
	trafic[1] = GameObject.Find("hummer");
	trafic[2] = GameObject.Find("hummerHX");
	trafic[3] = GameObject.Find("lambo");
	trafic[4] = GameObject.Find("mclaren");
	trafic[5] = GameObject.Find("ferrari");
	trafic[6] = GameObject.Find("bmw");
	trafic[7] = GameObject.Find("chevy");
	}
	
	public void Update () {
	
	}
}
