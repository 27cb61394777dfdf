using UnityEngine;

public partial class ExitScript : MonoBehaviour {
	/// <summary>
	/// Shows or hides a part of the exit dialog, as the garage shows its groups.
	/// </summary>
	public virtual void HandleGroups(string part, bool show){
		controlGaraj.HandleGroups(part,show);
	}
}
