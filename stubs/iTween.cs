// Small replacement for the iTween tweening library, which no registry serves: Hash, ScaleTo and
// FadeTo, with a time, a delay, linear or easeOutSine easing and a ping-pong loop. The tween is a
// component on its target and runs in the target's Update.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeOutSine }
	public enum LoopType { none, pingPong }

	private Hashtable args;
	private string property;
	private float elapsed;
	private bool started;
	private Vector3 from;
	private Vector3 to;

	public static Hashtable Hash(params object[] args) {
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void ScaleTo(GameObject target, Hashtable args) {
		launch(target, args, "scale");
	}

	public static void FadeTo(GameObject target, Hashtable args) {
		launch(target, args, "alpha");
	}

	// A tween already running on the target with the same arguments is left to run, not started again.
	private static void launch(GameObject target, Hashtable args, string property) {
		if (target.GetComponents<iTween>().Any(running => running.property == property && running.args.Count == args.Count
		    && args.Keys.Cast<object>().All(key => Equals(args[key], running.args[key]))))
			return;
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.property = property;
	}

	private float number(string key, float defaultValue) {
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : defaultValue;
	}

	void Update() {
		elapsed += Time.deltaTime;
		float delay = number("delay", 0);
		if (elapsed < delay)
			return;
		Renderer renderer = GetComponent<Renderer>();
		if (!started) {
			started = true;
			if (property == "scale") {
				from = transform.localScale;
				to = (Vector3)args["scale"];
			} else {
				from = new Vector3(renderer == null ? 1 : renderer.alpha, 0, 0);
				to = new Vector3(number("alpha", 0), 0, 0);
			}
		}
		float t = (elapsed - delay) / number("time", 1);
		if (args["looptype"] is LoopType.pingPong) {
			t %= 2;
			if (t > 1)
				t = 2 - t;
		} else if (t >= 1) {
			t = 1;
			Destroy(this);
		}
		if (args["easetype"] is EaseType.easeOutSine)
			t = (float)Math.Sin(t * Math.PI / 2);
		Vector3 value = new Vector3(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, from.z + (to.z - from.z) * t);
		if (property == "scale")
			transform.localScale = value;
		else if (renderer != null)
			renderer.alpha = value.x;
	}
}
