// A working replacement for the parts of the NGUI kit that the menu uses: widgets that hold what
// they show, buttons, toggles with groups, sliders and popup lists that run their callbacks, and
// localization from Resources/Localization.txt.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class EventDelegate {
	public delegate void Callback();

	private Callback callback;

	/// <summary>Leaves the callback alone in the list.</summary>
	public static void Set(List<EventDelegate> list, Callback callback) {
		list.Clear();
		Add(list, callback);
	}

	public static void Add(List<EventDelegate> list, Callback callback) {
		list.Add(new EventDelegate { callback = callback });
	}

	public static void Execute(List<EventDelegate> list) {
		foreach (EventDelegate eventDelegate in list.ToArray()) {
			eventDelegate.callback();
		}
	}
}

public class UIWidget : MonoBehaviour {
	public int depth;
}

public class UISprite : UIWidget {
	public string spriteName;
}

public class UI2DSprite : UIWidget {
	public Sprite sprite2D;
}

public class UILabel : UIWidget {
	public string text;
}

public class UIButton : MonoBehaviour {
	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnClick() {
		EventDelegate.Execute(onClick);
	}
}

public class UIButtonScale : MonoBehaviour {
}

public class UIToggledObjects : MonoBehaviour {
}

public class UIToggle : MonoBehaviour {
	public static UIToggle current;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	/// <summary>Toggles of the same non-zero group are exclusive.</summary>
	public int group;
	private bool state;

	public bool value {
		get { return state; }
		set {
			if (state == value) {
				return;
			}
			if (value && group != 0) {
				foreach (GameObject go in GameObject.scene) {
					UIToggle other = go.GetComponent<UIToggle>();
					if (other != null && other != this && other.group == group) {
						other.value = false;
					}
				}
			}
			state = value;
			current = this;
			EventDelegate.Execute(onChange);
		}
	}

	void OnClick() {
		value = group != 0 || !value;
	}
}

public class UIProgressBar : MonoBehaviour {
	public static UIProgressBar current;
	public int numberOfSteps;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	private float position;

	/// <summary>
	/// The value is not snapped to numberOfSteps in this stub, unlike NGUI, whose value reads back
	/// rounded to the nearest step.
	/// </summary>
	public float value {
		get { return position; }
		set {
			float clamped = Math.Clamp(value, 0f, 1f);
			if (position != clamped) {
				position = clamped;
				current = this;
				EventDelegate.Execute(onChange);
			}
		}
	}
}

public class UIPopupList : MonoBehaviour {
	public static UIPopupList current;
	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	private string selection;

	public string value {
		get { return selection; }
		set {
			if (selection != value) {
				selection = value;
				current = this;
				EventDelegate.Execute(onChange);
			}
		}
	}
}

public class UIEventListener : MonoBehaviour {
	public delegate void FloatDelegate(GameObject go, float delta);

	public FloatDelegate onScroll;

	public static UIEventListener Get(GameObject go) {
		return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
	}

	void OnScroll(float delta) {
		if (onScroll != null) {
			onScroll(gameObject, delta);
		}
	}
}

public class TweenPosition : Behaviour {
	public float tweenFactor;

	/// <summary>
	/// This stub only sets enabled, unlike NGUI, where PlayForward also runs the tween toward its
	/// end.
	/// </summary>
	public void PlayForward() {
		enabled = true;
	}
}

public static class NGUITools {
	public static void SetActive(GameObject go, bool state) {
		go.SetActive(state);
	}

	public static void SetActiveSelf(GameObject go, bool state) {
		go.SetActive(state);
	}
}

/// <summary>Texts of Resources/Localization.txt: a header line, then one "key,text" line each.</summary>
public static class Localization {
	private static Dictionary<string, string> texts;

	public static string Get(string key) {
		if (texts == null) {
			texts = new Dictionary<string, string>();
			string path = Path.Combine(AppContext.BaseDirectory, "Resources", "Localization.txt");
			foreach (string line in File.ReadAllLines(path)[1..]) {
				int comma = line.IndexOf(',');
				if (comma > 0) {
					texts[line.Substring(0, comma)] = line.Substring(comma + 1);
				}
			}
		}
		string text;
		return texts.TryGetValue(key, out text) ? text : key;
	}
}
