// The start of the game here: it does the host's part of the Unity player and no more. It builds
// each scene's objects (Scenes.cs), runs the frames and delivers the player's typed commands.
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Play {
	const string usage = "commands: click SCRIPT METHOD [ARG], frames N, key NAME, tilt X, hit A B, show [NAME...]";

	public static void Main() {
		Begin();
		for (string line; (line = Console.ReadLine()) != null;) {
			try {
				Command(line);
			} catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
				Console.WriteLine(usage);
			}
		}
	}

	/// <summary>
	/// Starts the player at the terms, with the PlayerPrefs that its file holds.
	/// </summary>
	public static void Begin() {
		Host.build = Scenes.Build;
		Host.Reset("terms");
	}

	public static void Command(string line) {
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (word.FirstOrDefault()) {
			case null:
				break;
			case "click":
				// What a button wired to the method of the loaded script does.
				MonoBehaviour script = Host.objects.SelectMany(g => g.GetComponents<MonoBehaviour>()).FirstOrDefault(s => s.GetType().Name == word[1]);
				if (script?.GetType().GetMethod(word[2]) == null)
					Console.WriteLine("no " + word[1] + "." + word[2] + " here");
				else
					Host.Send(script, word[2], word.Skip(3).ToArray<object>());
				Host.Settle();
				break;
			case "frames":
				for (int frame = int.Parse(word[1]); frame > 0; frame--)
					Host.Frame();
				break;
			case "key":
				Input.keyDown = Enum.Parse<KeyCode>(word[1]);
				break;
			case "tilt":
				Input.acceleration.x = float.Parse(word[1], CultureInfo.InvariantCulture);
				break;
			case "hit":
				GameObject a = GameObject.Find(word[1]), b = GameObject.Find(word[2]);
				if (a == null || b == null)
					Console.WriteLine("no " + word[1] + " or " + word[2] + " here");
				else
					Hit(a, b);
				break;
			case "show":
				Show(word.Skip(1).ToArray());
				break;
			default:
				Console.WriteLine(usage);
				break;
		}
	}

	/// <summary>
	/// The trigger messages that the physics engine sends both objects, each with the other's collider.
	/// </summary>
	static void Hit(GameObject a, GameObject b) {
		foreach ((GameObject self, GameObject other) in new[] { (a, b), (b, a) })
			foreach (MonoBehaviour script in self.GetComponents<MonoBehaviour>()) {
				Host.Send(script, "OnTriggerEnter", other.GetComponent<Collider>());
				Host.Send(script, "OnTriggerStay", other.GetComponent<Collider>());
			}
		Host.Settle();
	}

	static void Show(string[] names) {
		if (names.Length == 0)
			names = Host.objects.Where(g => g.active && g.GetComponent<Text>() != null && g.GetComponent<Text>().enabled).Select(g => g.name).ToArray();
		foreach (string name in names) {
			GameObject shown = GameObject.Find(name);
			if (shown == null) {
				Console.WriteLine(name + ": none active");
				continue;
			}
			Vector3 p = shown.transform.position;
			string line = $"{name} at ({p.x}, {p.y}, {p.z})";
			Text text = shown.GetComponent<Text>();
			Image image = shown.GetComponent<Image>();
			Renderer renderer = shown.GetComponent<Renderer>();
			if (text != null)
				line += $", text \"{text.text}\"" + (text.enabled ? "" : " hidden");
			if (image != null)
				line += $", image {image.sprite?.name}" + (image.sprite?.texture == null ? "" : $" {image.sprite.texture.width}x{image.sprite.texture.height}") + (image.enabled ? "" : " hidden") + $" alpha {image.color.a}";
			if (renderer != null)
				line += renderer.enabled ? ", shown" : ", hidden";
			Console.WriteLine(line);
		}
	}
}
