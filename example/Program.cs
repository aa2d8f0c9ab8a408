/*
 * Runs one of three scenes as a text-driven session. Main builds the scene named by the first
 * argument, then passes each input line to Run, which turns a command into pointer or key input,
 * script messages or engine steps. An unknown command or a wrong word count makes Run return
 * false, so the usage line prints. A bad number or an unknown object name throws one of the caught
 * exception types; it is printed as an error and the loop goes on. The process returns 2 for a
 * missing or unknown scene and 0 when input ends.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the engine host's part: builds the scene its argument names and runs it on the commands
/// read from standard input, one a line, until the input ends.
/// </summary>
public static class Program
{
	const string Usage = "commands: click X Y | swipe up|down | escape | send NAME METHOD | hit NAME OTHER | show NAME | step [N] | look";

	public static int Main(string[] args)
	{
		// FirstOrDefault gives null when there is no argument, so that case falls to the usage
		// message like an unknown name.
		switch (args.FirstOrDefault())
		{
			case "garage": Scenes.Garage(); break;
			case "race1": Scenes.Race1(); break;
			case "race3": Scenes.Race3(); break;
			default:
				Console.WriteLine("usage: dotnet run --project example -- garage|race1|race3");
				return 2;
		}
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// RemoveEmptyEntries lets repeated spaces through, and a blank line yields no words
			// and is skipped without a usage message.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try
			{
				if (words.Length > 0 && !Run(words))
					Console.WriteLine(Usage);
			}
			catch (Exception e) when (e is FormatException || e is NullReferenceException || e is IndexOutOfRangeException)
			{
				Console.WriteLine("error: " + e.Message);
			}
		}
		return 0;
	}

	/// <summary>
	/// InvariantCulture makes the dot the decimal separator on any locale, so "2.5" parses as 2.5.
	/// </summary>
	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	static bool Run(string[] words)
	{
		switch (words[0])
		{
			case "click" when words.Length == 3: Scenes.Click(Number(words[1]), Number(words[2])); return true;
			case "swipe" when words.Length == 2 && (words[1] == "up" || words[1] == "down"): Scenes.Swipe(words[1] == "up"); return true;
			// The key release counts only for the one step run here, because Step clears it at the
			// end of each step.
			case "escape": Host.KeyUp(KeyCode.Escape); Host.Step(); return true;
			case "send" when words.Length == 3: Scenes.Find(words[1]).SendMessage(words[2]); return true;
			case "hit" when words.Length == 3:
				GameObject a = Scenes.Find(words[1]), b = Scenes.Find(words[2]);
				// Each side gets a Collision2D that names the other, so the scripts on both
				// objects react to the same contact.
				a.SendMessage("OnCollisionEnter2D", new Collision2D(b));
				b.SendMessage("OnCollisionEnter2D", new Collision2D(a));
				return true;
			case "show" when words.Length == 2: Scenes.Find(words[1]).SetActive(true); return true;
			// step has no word-count guard. A count that is not a whole number throws
			// FormatException, which Main catches, and extra words are ignored.
			case "step": Host.Step(words.Length > 1 ? int.Parse(words[1]) : 1); return true;
			case "look": Look(); return true;
			default: return false;
		}
	}

	/// <summary>Prints the active objects and what they show or play, the labels drawn, and a level loaded or quit.</summary>
	static void Look()
	{
		foreach (GameObject o in Host.objects.Where(o => o.activeInHierarchy))
		{
			string text = $"{o.name} at {o.transform.position}";
			SpriteRenderer picture = o.GetComponent<SpriteRenderer>();
			if (picture != null)
				text += $" sprite {picture.sprite?.name} order {picture.sortingOrder}";
			Animator animator = o.GetComponent<Animator>();
			if (animator != null)
				text += (animator.enabled ? "" : " animator off") + string.Concat(animator.bools.Select(p => $" {p.Key}={p.Value}"))
					+ string.Concat(animator.triggers.Select(t => $" trigger {t}"));
			if (o.audio != null && o.audio.isPlaying || o.GetComponent<ParticleSystem>()?.isPlaying == true)
				text += " playing";
			Rigidbody2D body = o.rigidbody2D;
			// Only a vertical force or a torque is reported. A force purely along x prints
			// nothing.
			if (body != null && (body.force.y != 0f || body.torque != 0f))
				text += $" force {body.force} torque {body.torque:0}";
			Console.WriteLine(text);
		}
		// drawn holds only the last step's labels and textures, because Step clears it just before
		// calling OnGUI.
		Host.drawn.ForEach(Console.WriteLine);
		if (Host.loadedLevel >= 0)
			Console.WriteLine("level loaded: " + Host.loadedLevel);
		if (Host.quitAsked)
			Console.WriteLine("quit asked");
	}
}
