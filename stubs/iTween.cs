// Replacement for the iTween tweening library, written from the menu's calls: MoveTo, ScaleTo and ValueTo with
// "time", "delay", "looptype", "name", "OnComplete" and "OnUpdate". Every ease type is accepted, but the tweens
// here move linearly. Each tween is an iTween component on its object, stepped by the player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutSine, easeOutBounce, easeInOutElastic }
	public enum LoopType { none, pingPong }

	static readonly List<iTween> running = new List<iTween>();

	string type;
	Hashtable args;
	float time, delay, elapsed;
	bool moving;
	Vector3 from;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for(int i = 0; i + 1 < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, "move", args);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, "scale", args);
	}

	public static void ValueTo(GameObject target, Hashtable args)
	{
		Launch(target, "value", args);
	}

	public static void StopByName(string name)
	{
		running.RemoveAll(tween => name.Equals(tween.args["name"]));
	}

	static void Launch(GameObject target, string type, Hashtable args)
	{
		// A new move or scale replaces the one of the same kind still running on the object.
		running.RemoveAll(tween => type != "value" && tween.gameObject == target && tween.type == type);
		iTween tween = target.AddComponent<iTween>();
		tween.type = type;
		tween.args = args;
		tween.time = tween.Arg("time", 1);
		tween.delay = tween.Arg("delay", 0);
		running.Add(tween);
		if(tween.time == 0 && tween.delay == 0)
		{
			tween.Step(0);
		}
	}

	float Arg(string key, float current)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : current;
	}

	void Update()
	{
		if(running.Contains(this))
		{
			Step(Time.deltaTime);
		}
	}

	void Step(float deltaTime)
	{
		elapsed += deltaTime;
		if(elapsed < delay)
		{
			return;
		}
		if(!moving)
		{
			moving = true;
			from = type == "move" ? transform.localPosition : transform.localScale;
		}
		float t = time > 0 ? (elapsed - delay) / time : 1;
		bool pingPong = args["looptype"] is LoopType.pingPong;
		t = pingPong ? 1 - Math.Abs(t % 2 - 1) : Math.Min(t, 1);

		if(type == "value")
		{
			float value = Arg("from", 0) + (Arg("to", 0) - Arg("from", 0)) * t;
			((args["onupdatetarget"] as GameObject) ?? gameObject).SendMessage((string)args["onupdate"], value);
		}
		else
		{
			Vector3 current = type == "move" ? transform.localPosition : transform.localScale;
			current.x = from.x + (Arg("x", from.x) - from.x) * t;
			current.y = from.y + (Arg("y", from.y) - from.y) * t;
			if(type == "move")
			{
				transform.localPosition = current;
			}
			else
			{
				transform.localScale = current;
			}
		}

		if(t >= 1 && !pingPong)
		{
			running.Remove(this);
			if(args["oncomplete"] is string method)
			{
				((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage(method, null);
			}
		}
	}
}
