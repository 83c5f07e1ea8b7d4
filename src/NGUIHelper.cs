using UnityEngine;

/// <summary>
/// Static wrappers that set up and restart NGUI tweens; an object without the matching tween
/// component is left unchanged.
/// </summary>
public class NGUIHelper : MonoBehaviour {

	//change color using tween color function
	public static void OnUITweenColor(GameObject uiWidget, float fadeTime, Color fromColor, Color toColor) {

		// uiWidget must not be null; GetComponent is called on it directly.
		TweenColor tw = uiWidget.GetComponent<TweenColor> ();
		
		if (tw != null) {
			tw.from = fromColor;
			tw.to = toColor;
			tw.duration = fadeTime;
			tw.Reset ();
			tw.Play (true);
		}
	}

	//change alpha using tween color functionattached to any gameobject
	public static void OnUITweenAlpha(GameObject uiWidget, float fadeTime, float fromAlpha, float toAlpha) {
		
		TweenColor tw = uiWidget.GetComponent<TweenColor> ();
		
		if (tw != null) {
			// Only alpha is changed; the RGB values of from and to keep whatever they were before.
			tw.from.a = fromAlpha;
			tw.to.a = toAlpha;
			tw.duration = fadeTime;
			tw.Reset ();
			tw.Play (true);
		}
	}

	//move gameobject using tween position function
	public static void OnUITweenPosition(GameObject uiWidget, float duration, 
	                                   Vector2 fromPos, Vector2 toPos) {

		// The default depth of -1 fixes the z of both endpoints at -1.
		OnUITweenPosition (uiWidget, duration, fromPos, toPos, -1);
	}

	//move gameobject using tween position function move using depth
	public static void OnUITweenPosition(GameObject uiWidget, float duration, 
	                                   Vector2 fromPos, Vector2 toPos, float depth) {

		TweenPosition tw = uiWidget.GetComponent<TweenPosition> ();

		if (tw != null) {
			tw.from = new Vector3 (fromPos.x, fromPos.y, depth);
			tw.to = new Vector3 (toPos.x, toPos.y, depth);
			tw.duration = duration;
			tw.Reset ();
			tw.Play (true);
		}
	}

	//scale gameobject using tween scale
	public static void OnUITweenScale(GameObject uiWidget, float duration, 
	                                   Vector2 fromScale, Vector2 toScale) {

		// The default depth of -1 makes the z scale of both endpoints -1.
		OnUITweenScale (uiWidget, duration, fromScale, toScale, -1);
	}

	//scale gameobject using tween scale function using depth
	public static void OnUITweenScale(GameObject uiWidget, float duration, 
	                                   Vector2 fromScale, Vector2 toScale, float depth) {
		
		TweenScale tw = uiWidget.GetComponent<TweenScale> ();
		
		if (tw != null) {
			// depth becomes the z component of both scales.
			tw.from = new Vector3 (fromScale.x, fromScale.y, depth);
			tw.to = new Vector3 (toScale.x, toScale.y, depth);
			tw.duration = duration;
			tw.Reset ();
			tw.Play (true);
		}
	}
	
	//assign text to uiLabel - ex: letter
	public static void OnUILabelSetText(GameObject uiLabel, string txt) {

		UILabel tw = uiLabel.GetComponent<UILabel> ();

		if (tw != null) {
			tw.text = txt;
		}
	}
}
