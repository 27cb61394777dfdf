/*
 * Moves this road segment forward along z after the moto passes it, so a few segments can cover an
 * endless road.
 */
using UnityEngine;

[System.Serializable]
public class road : MonoBehaviour {
	public GameObject moto;
	public float moveDistance;
	public float pozitiaLaCareSeMuta;
	public float pozitiaCatSeMuta;

	public void Start () {
		moto = GameObject.Find("moto");
	}
	
	public void Update () {
		// Fires when the moto's z exceeds the segment's z plus pozitiaLaCareSeMuta. It then jumps
		// by moveDistance, or by pozitiaCatSeMuta when moveDistance is zero. With the segment at
		// 0, threshold 50 and moveDistance 300, a moto at 51 sends it to 300.
		if (moto.transform.position.z > transform.position.z + pozitiaLaCareSeMuta){
			if (moveDistance == 0)
				transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + pozitiaCatSeMuta);
			else
				transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + moveDistance);
		}
	}
}
