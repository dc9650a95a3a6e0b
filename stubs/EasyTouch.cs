// Plain stand-in for the EasyTouch touch-input plug-in, written for this project. There is no
// touch screen or physics here: a tap is handed in by the stand-in-only call Tap.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Gesture {
	public GameObject pickedObject;
}

public static class EasyTouch {
	public static event Action<Gesture> On_SimpleTap;

	static readonly List<Camera> cameras = new List<Camera>();
	static bool autoSelect = true;
	static LayerMask pickableLayer = 1;

	public static void AddCamera(Camera cam, bool guiCam) {
		if (!cameras.Contains(cam))
			cameras.Add(cam);
	}

	public static void RemoveCamera(Camera cam) {
		cameras.Remove(cam);
	}

	public static void SetEnableAutoSelect(bool enable) {
		autoSelect = enable;
	}

	/// <summary>A tap is over within one frame here, so this changes no tap.</summary>
	public static void SetAutoUpdatePickedObject(bool value) { }

	public static LayerMask Get3DPickableLayer() {
		return pickableLayer;
	}

	public static void Set3DPickableLayer(LayerMask mask) {
		pickableLayer = mask;
	}

	/// <summary>
	/// Stand-in only: a finger taps obj, or empty space when obj is null. The object is picked
	/// when auto-select is on, its layer is pickable and a registered camera sees that layer.
	/// </summary>
	public static void Tap(GameObject obj) {
		var gesture = new Gesture();
		if (obj != null && autoSelect && (pickableLayer & 1 << obj.layer) != 0
			&& cameras.Exists(c => (c.cullingMask & 1 << obj.layer) != 0))
			gesture.pickedObject = obj;
		On_SimpleTap?.Invoke(gesture);
	}
}
