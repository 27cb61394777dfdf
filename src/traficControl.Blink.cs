using UnityEngine;

public partial class traficControl : MonoBehaviour {
	/// <summary>
	/// Turns the car's renderers off from the hit and on and off every tenth of a second after, and
	/// leaves them on in the last frame of the 2 s.
	/// </summary>
	public void Blink () {
		if (totalBlinkCount == 0) {show = false; blinkCounter = 0;}
		blinkCounter += Time.deltaTime;
		if (blinkCounter >= 0.1f) {show = !show; blinkCounter = 0;}
		if (totalBlinkCount + Time.deltaTime >= 2) show = true;
		foreach (Renderer r in GetComponentsInChildren<Renderer>())
			r.enabled = show;
	}
}
