/*
 * Keeps this component alive across scene loads once Main runs.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour {
	public virtual void Main(){
		DontDestroyOnLoad(this);
	}
}
