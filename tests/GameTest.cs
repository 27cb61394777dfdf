using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is global, as in Unity: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the player afresh, with its own PlayerPrefs file, and reads what it printed.
/// </summary>
public abstract class GameTest : IDisposable {
	protected readonly StringWriter output = new StringWriter();

	protected GameTest() {
		PlayerPrefs.path = Path.GetTempFileName();
		Screen.width = 1280;
		Screen.height = 720;
		Console.SetOut(output);
	}

	public void Dispose() => File.Delete(PlayerPrefs.path);

	protected static void Start(params string[] commands) {
		Play.Begin();
		Do(commands);
	}

	protected static void Do(params string[] commands) {
		foreach (string command in commands)
			Play.Command(command);
	}

	protected static void Race() => Start("click controlTerms OnAgree", "click Buttons OnPlay", "click controlLevels OnLevel 1");
	protected static GameObject Find(string name) => GameObject.Find(name);
	protected static Text Text(string name) => Find(name).GetComponent<Text>();
	protected static Image Image(string name) => Find(name).GetComponent<Image>();
	protected static T Script<T>(string name) where T : Component => Find(name).GetComponent<T>();
}
