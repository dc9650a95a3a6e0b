// Plain stand-in for the UI kit, written for this project: a label keeps its text and a tween
// keeps its factor; nothing is drawn or animated.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}

/// <summary>The base that TweenAlpha and TweenScale share.</summary>
public class Tweener : MonoBehaviour {
	/// <summary>0 at the start, 1 at the end.</summary>
	public float tweenFactor;

	/// <summary>Plays through to the end at once.</summary>
	public void PlayForward() {
		tweenFactor = 1;
	}

	public void ResetToBeginning() {
		tweenFactor = 0;
	}
}

public class TweenAlpha : Tweener { }

public class TweenScale : Tweener { }
