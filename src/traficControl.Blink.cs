using UnityEngine;

public partial class traficControl : MonoBehaviour {
	/// <summary>
	/// Turns the car's renderers off and on every tenth of a second, and leaves them on in the last
	/// frame of the 2 s.
	/// </summary>
	public void Blink () {
		blinkCounter += Time.deltaTime;
		if (blinkCounter >= 0.1f) {show = !show; blinkCounter = 0;}
		if (totalBlinkCount + Time.deltaTime >= 2) show = true;
		foreach (Renderer r in GetComponentsInChildren<Renderer>())
			r.enabled = show;
	}
}
