/*
 * Drives the engine from text. Each non-blank line is echoed after '> ', turned by Command into
 * input state or a deferred action, and run as engine frames. A snapshot of the visible sprites,
 * labels and racing car follows each command. Lookups use FindObjectsOfType, so only active
 * objects count, in creation order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Plays the engine's part: starts the game at level 0, reads one command a line, runs the frames
/// it asks for and prints the screen after each.
/// </summary>
public static class Runner
{
	public static void Run(TextReader input, TextWriter output)
	{
		// With the invariant culture, floats print with a dot, as the screen lines and the tests'
		// parsing expect.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Start(Levels.Names, Levels.Builders, output);
		string line;
		while (!Engine.quit && (line = input.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0)
				continue;
			output.WriteLine("> " + line);
			Command(line, output);
			// After a quit the block ends with the quit line and no screen, and the loop reads no
			// further.
			if (!Engine.quit)
				PrintScreen(output);
		}
	}

	static readonly string[] NeedNumber = { "wait", "tilt", "rpm", "velocity" };
	static readonly string[] NeedCar = { "rpm", "velocity", "trigger", "hit" };

	/// <summary>Applies one command, then runs its frames; a button press comes after the last frame's Updates.</summary>
	static void Command(string line, TextWriter output)
	{
		string[] words = line.Split(' ', 2);
		string word = words[0];
		string arg = words.Length > 1 ? words[1].Trim() : "";
		float number;
		bool isNumber = float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
		GameObject car = ActiveCar();
		// A rejected command runs no frame, though Run still prints its screen.
		if (Array.IndexOf(NeedNumber, word) >= 0 && !isNumber)
		{
			output.WriteLine(word + " needs a number");
			return;
		}
		if (Array.IndexOf(NeedCar, word) >= 0 && car == null)
		{
			output.WriteLine(word + ": no car is racing here");
			return;
		}
		int frames = 1;
		Action press = null;
		switch (word)
		{
			case "wait":
				// Frames are unscaled: wait 2.1 gives 2.1 / 0.02 = 105 frames, and wait 0 or less
				// gives none. While timeScale is 0 these frames still run, but game time does not
				// advance.
				frames = (int)Math.Round(number / Engine.Step);
				break;
			case "hold":
				Input.held.Add(arg);
				break;
			case "release":
				Input.held.Remove(arg);
				break;
			case "tilt":
				Input.acceleration = new Vector3(number, 0, 0);
				break;
			case "rpm":
				foreach (WheelCollider wheel in Active<WheelCollider>())
					wheel.rpm = number;
				break;
			case "velocity":
				car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, number);
				break;
			case "trigger":
				// This is deferred like a button press, so the message lands after that frame's
				// Updates.
				press = () => Touch(arg, "OnTriggerEnter", car.GetComponent<BoxCollider>(), output);
				break;
			case "hit":
				press = () => Touch(arg, "OnCollisionEnter", new Collision(car), output);
				break;
			default:
				press = () => Press(word, output);
				break;
		}
		for (int i = 1; i < frames; i++)
			Engine.Frame(null);
		if (frames > 0)
			Engine.Frame(press);
	}

	/// <summary>A button press: as NGUI's message, it goes to every active object that has the method.</summary>
	static void Press(string word, TextWriter output)
	{
		bool answered = false;
		foreach (GameObject go in ActiveObjects())
			answered |= go.SendMessage(word);
		if (!answered)
			output.WriteLine(word + ": nothing here answers it");
	}

	static void Touch(string name, string message, object with, TextWriter output)
	{
		GameObject target = GameObject.Find(name);
		if (target == null)
			output.WriteLine(name + ": not here");
		else
			target.SendMessage(message, with);
	}

	static void PrintScreen(TextWriter output)
	{
		output.WriteLine("level " + Application.loadedLevel + " " + Levels.Names[Application.loadedLevel] + ", timeScale " + Time.timeScale);
		List<string> shown = new List<string>();
		// Each enabled sprite prints as its name, then '=spriteName' if one is set, then ' alpha
		// a' if alpha is below 1, for example 'SoundOn=SOUND'.
		foreach (UISprite sprite in Active<UISprite>())
			if (sprite.enabled)
				shown.Add(sprite.gameObject.name + (string.IsNullOrEmpty(sprite.spriteName) ? "" : "=" + sprite.spriteName) + (sprite.alpha < 1 ? " alpha " + sprite.alpha : ""));
		output.WriteLine("sprites: " + string.Join(", ", shown));
		shown.Clear();
		foreach (UILabel label in Active<UILabel>())
			if (label.enabled && !string.IsNullOrEmpty(label.text))
				shown.Add(label.text.Trim());
		output.WriteLine("labels: " + string.Join(" | ", shown));
		GameObject car = ActiveCar();
		if (car == null)
			return;
		List<WheelCollider> wheels = Active<WheelCollider>();
		Transform body = car.transform;
		// Creation order makes wheels[0] the front-left wheel and wheels[2] the rear-left wheel of
		// the first active car.
		output.WriteLine("car " + car.name + ": steer " + wheels[0].steerAngle + ", motor " + wheels[2].motorTorque
			+ ", brake front " + wheels[0].brakeTorque + " rear " + wheels[2].brakeTorque
			+ ", position " + Show(body.position) + ", rotation " + Show(body.rotation.eulerAngles)
			+ ", engine audio " + (car.GetComponent<AudioSource>().enabled ? "on" : "off"));
	}

	static string Show(Vector3 v)
	{
		return "(" + v.x + ", " + v.y + ", " + v.z + ")";
	}

	/// <summary>The components of that type on active objects, in scene order.</summary>
	static List<T> Active<T>() where T : Component
	{
		List<T> found = new List<T>();
		foreach (UnityEngine.Object component in UnityEngine.Object.FindObjectsOfType(typeof(T)))
			found.Add((T)component);
		return found;
	}

	static List<GameObject> ActiveObjects()
	{
		List<GameObject> found = new List<GameObject>();
		// Each object has a Transform, so every active one appears; Contains keeps only its first
		// appearance.
		foreach (Component component in Active<Component>())
			if (!found.Contains(component.gameObject))
				found.Add(component.gameObject);
		return found;
	}

	/// <summary>The racing car: the active object with a body.</summary>
	static GameObject ActiveCar()
	{
		// Only cars carry a Rigidbody here, so the menu and loading levels give null.
		List<Rigidbody> bodies = Active<Rigidbody>();
		return bodies.Count == 0 ? null : bodies[0].gameObject;
	}
}
