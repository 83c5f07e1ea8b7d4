// Stand-in for NGUI, which can't be had here: the widgets, tweens and localization that the game
// calls, with those members only. Tweens run on real time, as NGUI's do, so they move while the game
// is paused.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
}

public class UIInput : MonoBehaviour {
	public string text = "";
}

public class UISlider : MonoBehaviour {
	public float sliderValue;
}

public class UIPopupList : MonoBehaviour {
	string mSelection;

	public List<string> items = new List<string>();
	public GameObject eventReceiver;
	public string functionName;

	/// <summary>A new selection is sent, as functionName, to eventReceiver.</summary>
	public string selection {
		get { return mSelection; }
		set {
			if (mSelection == value) { return; }
			mSelection = value;
			if (eventReceiver != null && !string.IsNullOrEmpty(functionName)) { eventReceiver.SendMessage(functionName, value); }
		}
	}
}

public class Localization : MonoBehaviour {
	public static Localization instance;

	string mLanguage;

	public TextAsset[] languages;

	/// <summary>Only a language that languages holds can be chosen.</summary>
	public string currentLanguage {
		get { return mLanguage; }
		set {
			foreach (TextAsset asset in languages) {
				if (asset != null && asset.name == value) { mLanguage = value; }
			}
		}
	}

	void Awake () { instance = this; }
}

/// <summary>Moves its value from `from` to `to` over duration seconds once played; 0 seconds: at once.</summary>
public abstract class UITweener : MonoBehaviour {
	float factor, amount;

	public float duration = 1f;

	public void Reset () { factor = amount < 0f ? 1f : 0f; }

	public void Play (bool forward) { amount = forward ? 1f : -1f; }

	void Update () {
		if (amount == 0f) { return; }
		factor = duration > 0f ? Math.Clamp(factor + amount * Time.unscaledDeltaTime / duration, 0f, 1f) : (amount > 0f ? 1f : 0f);
		Sample(factor);
		if (factor == (amount > 0f ? 1f : 0f)) { amount = 0f; }
	}

	protected abstract void Sample (float f);
}

/// <summary>Tweens the colour of the object's renderer.</summary>
public class TweenColor : UITweener {
	public Color from, to;

	protected override void Sample (float f) { if (renderer != null) { renderer.material.color = Color.Lerp(from, to, f); } }
}

public class TweenPosition : UITweener {
	public Vector3 from, to;

	protected override void Sample (float f) { transform.localPosition = Vector3.Lerp(from, to, f); }
}

public class TweenScale : UITweener {
	public Vector3 from, to;

	protected override void Sample (float f) { transform.localScale = Vector3.Lerp(from, to, f); }
}
