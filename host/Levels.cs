/*
 * Builds each level from plain objects named, tagged and wired as the scripts expect. Names and
 * Builders are parallel arrays, so Application.LoadLevel by name runs the builder at the same
 * index. The engine calls a builder with its building flag set, so nothing wakes until the build
 * ends, and then only active objects do.
 */
using System;
using UnityEngine;

/// <summary>
/// The game's three levels, built with the objects the scripts look for by name. The engine
/// builds them in place of Unity's scenes.
/// </summary>
public static class Levels
{
	public static readonly string[] Names = { "MainMenu", "loading", "Race" };
	public static readonly Action[] Builders = { BuildMainMenu, BuildLoading, BuildRace };

	static readonly string[] MenuSprites = { "Select", "btn", "acc", "Loading", "Quitt", "QuitPanell", "Yess", "Noo", "SelectCar", "c1", "c2", "c3", "c4", "Next", "Back", "Selection" };
	static readonly string[] CarSprites = { "Left", "Right", "PausePanel", "Pause", "Resume", "Restart", "Quit", "GameOverP", "RestartAgain", "CheckPoint" };
	static readonly string[] CarLabels = { "Speed", "Timer", "Distance", "TimeTaken", "DistanceMove", "Achieved" };
	static readonly string[] Wheels = { "FL", "FR", "RL", "RR" };

	static void BuildMainMenu()
	{
		GameObject sound = new GameObject("Sound");
		sound.AddComponent<AudioSource>();
		sound.AddComponent<SoundCont>();
		GameObject soundOn = new GameObject("SoundOn");
		soundOn.AddComponent<UISprite>().spriteName = "SOUND";
		soundOn.AddComponent<SoundManager>();
		new GameObject("MainMenu").AddComponent<MainMenu>();
		foreach (string name in MenuSprites)
			new GameObject(name).AddComponent<UISprite>();
	}

	static void BuildLoading()
	{
		new GameObject("Loading").AddComponent<loading>();
	}

	static void BuildRace()
	{
		SelectionBasis basis = new GameObject("SelectionBasis").AddComponent<SelectionBasis>();
		// repeat and tail keep each car's UI names apart: 'Left' stays 'Left' for Tsunami, becomes
		// 'Leftt' for Vulcan, 'Lefttt' for Bullet350 and 'Lefttt1' for ForceZ.
		basis.car1 = Car<CarMove>("Tsunami", "Car", 0, "");
		basis.car2 = Car<CarMove1>("Vulcan", "Car1", 1, "");
		basis.car3 = Car<CarMove2>("Bullet350", "Car2", 2, "");
		basis.car4 = Car<CarMove3>("ForceZ", "Car3", 2, "1");
		basis.u1 = new GameObject("PowerUp1");
		basis.u2 = new GameObject("PowerUp2");
		basis.u3 = new GameObject("PowerUp3");
		basis.u4 = new GameObject("PowerUp4");
		// Only car1 and u2 stay active; the others wake on their first SetActive(true), not during
		// this build.
		basis.car2.SetActive(false);
		basis.car3.SetActive(false);
		basis.car4.SetActive(false);
		basis.u1.SetActive(false);
		basis.u3.SetActive(false);
		basis.u4.SetActive(false);
		// The host's trigger and hit commands reach these through GameObject.Find, which returns
		// the first active object of the name.
		Trigger<Checkpoint>("Checkpoint");
		Trigger<Checkpoint1>("Checkpoint1");
		Trigger<Checkpoint2>("Checkpoint2");
		Trigger<Finish>("Finish");
		Trigger<OnCarHit>("Barrier");
	}

	/// <summary>
	/// A car with its wheels and its own UI as children. Each UI name repeats its last letter
	/// `repeat` times and ends with `tail`, as that car's script looks it up.
	/// </summary>
	static GameObject Car<T>(string name, string tag, int repeat, string tail) where T : MonoBehaviour, new()
	{
		GameObject car = new GameObject(name);
		car.tag = tag;
		car.AddComponent<Rigidbody>();
		car.AddComponent<AudioSource>();
		BoxCollider box = car.AddComponent<BoxCollider>();
		T script = car.AddComponent<T>();
		Wire(script, "c", box);
		// Wheels are made in FL, FR, RL, RR order, and the host relies on that order when it reads
		// the first and third wheel.
		foreach (string wheel in Wheels)
		{
			WheelCollider collider = Child(car, "Wheel" + wheel).AddComponent<WheelCollider>();
			collider.radius = 0.4f;
			Wire(script, "wheel" + wheel, collider);
			Wire(script, "wheel" + wheel + "Trans", Child(car, "Wheel" + wheel + "Model").transform);
		}
		foreach (string sprite in CarSprites)
			Child(car, sprite + new string(sprite[sprite.Length - 1], repeat) + tail).AddComponent<UISprite>();
		foreach (string label in CarLabels)
			Child(car, label + new string(label[label.Length - 1], repeat) + tail).AddComponent<UILabel>();
		return car;
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		// A parented child is inactive while the car is, and is destroyed with it.
		child.transform.parent = parent.transform;
		return child;
	}

	/// <summary>Sets a public field of a car script, as the Inspector does.</summary>
	static void Wire(MonoBehaviour script, string field, object value)
	{
		// Only public fields are found; a name the script lacks gives null, and SetValue then
		// throws.
		script.GetType().GetField(field).SetValue(script, value);
	}

	static void Trigger<T>(string name) where T : MonoBehaviour, new()
	{
		GameObject trigger = new GameObject(name);
		trigger.AddComponent<T>();
		trigger.AddComponent<BoxCollider>();
	}
}
