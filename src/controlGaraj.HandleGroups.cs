using UnityEngine;
using UnityEngine.UI;

public partial class controlGaraj : MonoBehaviour {
	/// <summary>
	/// Shows or hides a UI group: the Image and Text of the object with that name and of its children.
	/// </summary>
	public static void HandleGroups(string group, bool show) {
		HandleGroups(GameObject.Find(group).transform, show);
	}

	static void HandleGroups(Transform part, bool show) {
		if (part.GetComponent<Image>() != null)
			part.GetComponent<Image>().enabled = show;
		if (part.GetComponent<Text>() != null)
			part.GetComponent<Text>().enabled = show;
		for (int a = 0; a < part.childCount; a++)
			HandleGroups(part.GetChild(a), show);
	}
}
