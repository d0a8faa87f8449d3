using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
	/// <summary>
	/// Does Unity's part: starts in the menu, reads one command a line, runs the frames it asks for and
	/// prints the screen as text after each.
	/// </summary>
	public static class Program
	{
		const string commands = "commands: tap NAME, swipe left|right|up|down, back, wait SECONDS";

		/// <summary>Frames keep to the clock, 60 a second; tests run them unpaced.</summary>
		public static bool paced = true;

		public static void Main()
		{
			Start("Menu");
			Console.WriteLine(Screen());
			string line;
			while (!Application.quitRequested && (line = Console.ReadLine()) != null)
			{
				string answer = Run(line);
				if (!Application.quitRequested) Console.WriteLine(answer + Screen());
			}
		}

		public static void Start(string scene)
		{
			SceneManager.sceneBuilder = name =>
			{
				Scenes.Build(name);
				loaded = true;
			};
			Engine.Load(scene);
			Frames(0);
		}

		/// <summary>Carries out one command; what it has to say besides the screen, or "".</summary>
		public static string Run(string line)
		{
			string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
			string argument = words.Length > 1 ? words[1] : "";
			switch (words.FirstOrDefault())
			{
				case "tap":
					Button button = UnityEngine.Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.name == argument);
					if (button == null) return "no button named " + argument + "\n";
					if (button.interactable) button.onClick.Invoke();
					Frames(1);
					return "";
				case "swipe" when new[] { "left", "right", "up", "down" }.Contains(argument):
					Vector3 centre = new Vector3(400, 300, 0);
					Vector3 way = argument == "left" ? Vector3.right * -100 : argument == "right" ? Vector3.right * 100
						: argument == "up" ? Vector3.up * 100 : Vector3.up * -100;
					Input.mouseHeld = true;
					Input.mousePosition = centre;
					Frames(1);
					Input.mousePosition = centre + way;
					Frames(1);
					Input.mouseHeld = false;
					Frames(1);
					return "";
				case "back":
					Input.keysHeld.Add(KeyCode.Escape);
					Frames(1);
					Input.keysHeld.Remove(KeyCode.Escape);
					Frames(1);
					return "";
				case "wait" when float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) && seconds >= 0:
					Frames((int)Math.Round(seconds * 60));
					return "";
				default:
					return "unknown command: " + line + "\n" + commands + "\n";
			}
		}

		static bool loaded;

		/// <summary>Runs count frames, and one more after a scene is built, so that the screen shows it started.</summary>
		static void Frames(int count)
		{
			Stopwatch clock = Stopwatch.StartNew();
			for (int i = 1; (i <= count || loaded) && !Application.quitRequested; i++)
			{
				loaded = false;
				Engine.Frame();
				TimeSpan ahead = TimeSpan.FromSeconds(i / 60.0) - clock.Elapsed;
				if (paced && ahead > TimeSpan.Zero) Thread.Sleep(ahead);
			}
		}

		/// <summary>
		/// The scene, "paused" while the game is frozen, then each active object's text, image (locked
		/// where its button is not interactable), the clip that plays, and where each player is.
		/// </summary>
		public static string Screen()
		{
			StringBuilder screen = new StringBuilder(SceneManager.GetActiveScene().name + (Time.timeScale == 0 ? " (paused)" : "") + "\n");
			foreach (GameObject g in UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).Distinct())
			{
				if (g.GetComponent<Text>() is Text text) screen.AppendLine("  " + g.name + ": " + text.text);
				if (g.GetComponent<Image>() is Image image)
					screen.AppendLine("  [" + g.name + "]" + (image.sprite == null ? "" : " " + image.sprite.name) + (g.GetComponent<Button>()?.interactable == false ? " (locked)" : ""));
				if (g.GetComponent<AudioSource>() is AudioSource audio && audio.isPlaying) screen.AppendLine("  playing: " + audio.clip.name);
				if (g.tag == "Player") screen.AppendLine("  " + g.name + " at " + g.transform.position + ", rotation " + g.transform.eulerAngles);
			}
			return screen.ToString();
		}
	}
}
