// Replaces the iTween plug-in (tweens of position, rotation, scale, alpha and plain values, driven by a hash
// of arguments). Own code, written from the game's calls: each tween is an iTweenRunner component on its
// target that advances by Time.deltaTime, so it follows Time.timeScale and ends with its object.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class iTween
{
	public enum EaseType { linear, easeInExpo, easeOutExpo, easeInOutQuad, easeInOutSine, easeOutBounce, easeOutElastic, easeInOutElastic, easeOutBack }
	public enum LoopType { none, loop, pingPong }

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, iTweenRunner.Kind.Move, false, false); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, iTweenRunner.Kind.Move, true, false); }
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, iTweenRunner.Kind.Move, false, true); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, iTweenRunner.Kind.Rotate, false, false); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, iTweenRunner.Kind.Scale, false, false); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, iTweenRunner.Kind.Scale, true, false); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, iTweenRunner.Kind.Fade, false, false); }
	public static void FadeFrom(GameObject target, Hashtable args) { Launch(target, args, iTweenRunner.Kind.Fade, true, false); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, iTweenRunner.Kind.Value, false, false); }

	// Ends every tween of the object (not of its children).
	public static void Stop(GameObject target)
	{
		foreach (iTweenRunner r in target.GetComponents<iTweenRunner>())
			r.End();
	}

	static void Launch(GameObject target, Hashtable args, iTweenRunner.Kind kind, bool from, bool by)
	{
		Dictionary<string, object> a = new Dictionary<string, object>();
		foreach (DictionaryEntry e in args)
		{
			string key = e.Key.ToString().ToLowerInvariant();
			a[key == "a" ? "alpha" : key] = e.Value;
		}
		target.AddComponent<iTweenRunner>().Setup(kind, from, by, a);
	}

	internal static float Ease(EaseType e, float t)
	{
		switch (e)
		{
			case EaseType.linear: return t;
			case EaseType.easeInExpo: return t <= 0 ? 0 : (float)Math.Pow(2, 10 * (t - 1));
			case EaseType.easeOutExpo: return t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
			case EaseType.easeInOutQuad: return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
			case EaseType.easeInOutSine: return (float)(0.5 - 0.5 * Math.Cos(Math.PI * t));
			case EaseType.easeOutBack: { float u = t - 1; return u * u * (2.70158f * u + 1.70158f) + 1; }
			case EaseType.easeOutBounce: return Bounce(t);
			case EaseType.easeOutElastic:
				if (t <= 0 || t >= 1) return t <= 0 ? 0 : 1;
				return (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075) * 2 * Math.PI / 0.3) + 1);
			default:
				if (t <= 0 || t >= 1) return t <= 0 ? 0 : 1;
				double v = 2 * t - 1, s = Math.Sin((v - 0.1125) * 2 * Math.PI / 0.45);
				return (float)(v < 0 ? -0.5 * Math.Pow(2, 10 * v) * s : 0.5 * Math.Pow(2, -10 * v) * s + 1);
		}
	}

	static float Bounce(float t)
	{
		const float k = 7.5625f, d = 2.75f;
		if (t < 1 / d) return k * t * t;
		if (t < 2 / d) { t -= 1.5f / d; return k * t * t + 0.75f; }
		if (t < 2.5f / d) { t -= 2.25f / d; return k * t * t + 0.9375f; }
		t -= 2.625f / d; return k * t * t + 0.984375f;
	}
}

// One tween on its target object; added by iTween, removed when it ends.
public class iTweenRunner : MonoBehaviour
{
	public enum Kind { Move, Rotate, Scale, Fade, Value }

	Kind kind;
	bool from, by, local, running, ended, ints, forward = true;
	Dictionary<string, object> args;
	float time, delay, elapsed;
	iTween.EaseType ease = iTween.EaseType.easeOutExpo;
	iTween.LoopType loop = iTween.LoopType.none;
	Vector3 start, end;
	List<Func<Color>> getColour = new List<Func<Color>>();
	List<Action<Color>> setColour = new List<Action<Color>>();
	List<float> fadeStart = new List<float>(), fadeEnd = new List<float>();

	internal void Setup(Kind k, bool isFrom, bool isBy, Dictionary<string, object> a)
	{
		kind = k; from = isFrom; by = isBy; args = a;
		time = Num("time", 1f);
		delay = Num("delay", 0f);
		local = a.ContainsKey("islocal") && Convert.ToBoolean(a["islocal"]);
		object e;
		if (a.TryGetValue("easetype", out e))
			ease = e is iTween.EaseType ? (iTween.EaseType)e : (iTween.EaseType)Enum.Parse(typeof(iTween.EaseType), e.ToString(), true);
		if (a.TryGetValue("looptype", out e))
			loop = e is iTween.LoopType ? (iTween.LoopType)e : (iTween.LoopType)Enum.Parse(typeof(iTween.LoopType), e.ToString(), true);
		if (from)
		{
			// A From tween jumps to the given value now and later tweens back to where the object was.
			if (kind == Kind.Fade)
				Collect(transform);
			else
			{
				end = Read();
				start = Target(end);
			}
			Apply(0);
		}
		if (delay <= 0)
			Begin();
	}

	bool Same(iTweenRunner o)
	{
		if (from != o.from || by != o.by || args.Count != o.args.Count)
			return false;
		foreach (KeyValuePair<string, object> p in args)
			if (!o.args.ContainsKey(p.Key) || !Equals(p.Value, o.args[p.Key]))
				return false;
		return true;
	}

	float Num(string key, float def)
	{
		object v;
		return args.TryGetValue(key, out v) ? Convert.ToSingle(v) : def;
	}

	// A tween that starts ends the running one of its kind on the object, unless that one was asked
	// with the same arguments: then the new one is dropped.
	void Begin()
	{
		running = true;
		foreach (iTweenRunner other in GetComponents<iTweenRunner>())
			if (other != this && other.running && !other.ended && other.kind == kind)
			{
				if (other.Same(this))
				{
					End();
					return;
				}
				other.End();
			}
		if (!from)
		{
			if (kind == Kind.Fade)
				Collect(transform);
			else if (kind == Kind.Value)
			{
				ints = args["from"] is int && args["to"] is int;
				start = new Vector3(Num("from", 0f), 0, 0);
				end = new Vector3(Num("to", 0f), 0, 0);
			}
			else
			{
				start = Read();
				end = Target(start);
			}
		}
		if (time <= 0)
			Complete();
	}

	void Update()
	{
		if (ended)
			return;
		float dt = Time.deltaTime;
		if (!running)
		{
			delay -= dt;
			if (delay > 0)
				return;
			dt = -delay;
			Begin();
			if (ended)
				return;
		}
		elapsed += dt;
		if (elapsed >= time)
		{
			if (loop == iTween.LoopType.none)
			{
				Complete();
				return;
			}
			elapsed %= time;
			if (loop == iTween.LoopType.pingPong)
				forward = !forward;
		}
		Apply(elapsed / time);
	}

	void Complete()
	{
		Apply(1);
		End();
		object name;
		if (args.TryGetValue("oncomplete", out name))
			gameObject.SendMessage(name.ToString(), null, SendMessageOptions.DontRequireReceiver);
	}

	internal void End()
	{
		ended = true;
		enabled = false;
		Destroy(this);
	}

	// The value now: position, Euler angles (degrees) or scale.
	Vector3 Read()
	{
		if (kind == Kind.Move)
			return local ? transform.localPosition : transform.position;
		if (kind == Kind.Rotate)
			return local ? transform.localEulerAngles : transform.eulerAngles;
		return transform.localScale;
	}

	// The value asked for: a whole vector ("position", "rotation", "scale"), then any lone axis; MoveBy adds.
	Vector3 Target(Vector3 now)
	{
		Vector3 v = now;
		object whole;
		if (args.TryGetValue(kind == Kind.Move ? "position" : kind == Kind.Rotate ? "rotation" : "scale", out whole) && whole is Vector3)
			v = (Vector3)whole;
		v = new Vector3(Axis("x", v.x, now.x), Axis("y", v.y, now.y), Axis("z", v.z, now.z));
		if (kind == Kind.Rotate)
			v = new Vector3(now.x + Turn(now.x, v.x), now.y + Turn(now.y, v.y), now.z + Turn(now.z, v.z));
		return v;
	}

	float Axis(string key, float v, float now)
	{
		if (!args.ContainsKey(key))
			return v;
		return by ? now + Num(key, 0f) : Num(key, 0f);
	}

	// The shorter way round from one angle to another, in degrees.
	static float Turn(float a, float b)
	{
		float d = (b - a) % 360f;
		if (d > 180f) d -= 360f;
		if (d < -180f) d += 360f;
		return d;
	}

	void Apply(float t)
	{
		float e = iTween.Ease(ease, forward ? t : 1 - t);
		if (kind == Kind.Fade)
		{
			for (int i = 0; i < setColour.Count; i++)
				SetAlpha(i, fadeStart[i] + (fadeEnd[i] - fadeStart[i]) * e);
			return;
		}
		Vector3 v = new Vector3(start.x + (end.x - start.x) * e, start.y + (end.y - start.y) * e, start.z + (end.z - start.z) * e);
		if (kind == Kind.Move)
		{
			if (local) transform.localPosition = v; else transform.position = v;
		}
		else if (kind == Kind.Rotate)
		{
			if (local) transform.localEulerAngles = v; else transform.eulerAngles = v;
		}
		else if (kind == Kind.Scale)
			transform.localScale = v;
		else
		{
			object name;
			if (args.TryGetValue("onupdate", out name))
			{
				if (ints)
					gameObject.SendMessage(name.ToString(), (int)Math.Round(v.x), SendMessageOptions.DontRequireReceiver);
				else
					gameObject.SendMessage(name.ToString(), v.x, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	// Every colour that a fade changes, on the object and its children; a sprite's colour and its
	// material's colour count as two.
	void Collect(Transform t)
	{
		Renderer r = t.GetComponent<Renderer>();
		SpriteRenderer s = r as SpriteRenderer;
		GUITexture g = t.GetComponent<GUITexture>();
		GUIText x = t.GetComponent<GUIText>();
		TextMesh m = t.GetComponent<TextMesh>();
		Graphic u = t.GetComponent<Graphic>();
		if (r != null) Fader(() => r.material.color, c => r.material.color = c);
		if (s != null) Fader(() => s.color, c => s.color = c);
		if (g != null) Fader(() => g.color, c => g.color = c);
		if (x != null) Fader(() => x.color, c => x.color = c);
		if (m != null) Fader(() => m.color, c => m.color = c);
		if (u != null) Fader(() => u.color, c => u.color = c);
		foreach (Transform child in t)
			Collect(child);
	}

	// A colour to fade: the given alpha is where it starts (From) or ends (To).
	void Fader(Func<Color> get, Action<Color> set)
	{
		getColour.Add(get);
		setColour.Add(set);
		fadeStart.Add(from ? Num("alpha", 0f) : get().a);
		fadeEnd.Add(from ? get().a : Num("alpha", 0f));
	}

	void SetAlpha(int i, float a)
	{
		Color c = getColour[i]();
		c.a = a;
		setColour[i](c);
	}
}
