// The start: a console program that plays the engine's part. It builds the scene in code, runs a
// frame after setting up and after each line of standard input, and destroys the scene at the
// end of input. Lines: "tap NAME [LAYER]", "tap", "call METHOD [true|false]", "show".
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Scene {
	readonly List<GameObject> objects = new List<GameObject>();
	readonly List<Component> components = new List<Component>();

	public Scene() {
		var mainCamera = Add<Camera>(Add("Main Camera"));
		mainCamera.gameObject.tag = "MainCamera";
		mainCamera.transform.position = new Vector3(0, 1, -10);
		mainCamera.cullingMask = ~(1 << 9 | 1 << 10);
		EasyTouch.AddCamera(mainCamera, false);
		var cam2 = Add<Camera>(Add("Camera2"));
		cam2.cullingMask = 1 << 9;
		var cam3 = Add<Camera>(Add("Camera3"));
		cam3.cullingMask = 1 << 10;

		foreach (var (name, layer) in new[] { ("Cube", 0), ("Cube", 8), ("Cube", 9), ("Cube", 10), ("Sphere", 0) })
			Add<Renderer>(Add(name, layer)).material.color = new Color(60f / 255, 143f / 255, 201f / 255);
		Add<Ball>(Add("Ball"));

		var ui = Add("UI");
		Add<CubeSelect>(ui);
		var cameraUI = Add<MultiCameraUI>(ui);
		cameraUI.cam2 = cam2;
		cameraUI.cam3 = cam3;
		Add<MultiLayerUI>(ui);

		var panel = Add("Shop");
		Add<TweenAlpha>(panel).PlayForward();
		var shop = Add<upgradeScript>(panel);
		shop.itemObjs = new[] { "Agility", "Health", "QuickEvade", "BombDropInterval", "SuperDash" }.Select(item => {
			var itemObj = Add(item);
			Add<UILabel>(Add("lbl" + item)).transform.SetParent(itemObj.transform);
			return itemObj;
		}).ToArray();
		shop.upGradeSound = new AudioClip { name = "upgrade" };
		Add<TweenScale>(Add("noPointsPop"));

		foreach (var label in new[] { "lblPoints", "totalScore", "lblCurrentScore", "lblHighScore" }.Concat(Enumerable.Range(1, 10).Select(i => "" + i))) {
			var labelObj = Add(label);
			Add<UILabel>(labelObj);
			Add<txtLabelUpdateScript>(labelObj);
		}
		MonoBehaviour.RunFrame();
	}

	GameObject Add(string name, int layer = 0) {
		var gameObject = new GameObject(name) { layer = layer };
		objects.Add(gameObject);
		return gameObject;
	}

	T Add<T>(GameObject gameObject) where T : Component, new() {
		var component = gameObject.AddComponent<T>();
		components.Add(component);
		return component;
	}

	/// <summary>The object of that name, on that layer where one is given.</summary>
	public GameObject Find(string name, int? layer = null) {
		return objects.FirstOrDefault(o => o.name == name && (layer == null || o.layer == layer));
	}

	/// <summary>Does what one line asks, then runs a frame.</summary>
	public void Run(string line) {
		var words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault()) {
		case "tap":
			EasyTouch.Tap(words.Length > 1 ? Find(words[1], words.Length > 2 ? int.Parse(words[2]) : null) : null);
			break;
		case "call":
			// What a button or a toggle does: the public method on the behaviour that has it.
			var target = components.FirstOrDefault(c => c.GetType().GetMethod(words[1]) != null);
			if (target == null)
				System.Console.WriteLine("No behaviour has " + words[1]);
			else
				target.GetType().GetMethod(words[1]).Invoke(target, words.Skip(2).Select(w => (object)bool.Parse(w)).ToArray());
			break;
		case "show":
			foreach (var label in components.OfType<UILabel>())
				System.Console.WriteLine(label.gameObject.name + ": " + label.text);
			foreach (var renderer in components.OfType<Renderer>()) {
				var color = renderer.material.color;
				System.Console.WriteLine($"{renderer.gameObject.name} on layer {renderer.gameObject.layer}: ({color.r * 255:0}, {color.g * 255:0}, {color.b * 255:0})");
			}
			foreach (var tween in components.OfType<Tweener>())
				System.Console.WriteLine(tween.gameObject.name + " " + tween.GetType().Name + ": " + tween.tweenFactor);
			break;
		}
		MonoBehaviour.RunFrame();
	}

	public void Destroy() {
		foreach (var gameObject in objects)
			Object.Destroy(gameObject);
	}

	static void Main() {
		var scene = new Scene();
		string line;
		while ((line = System.Console.ReadLine()) != null)
			scene.Run(line);
		scene.Destroy();
	}
}
