// Stand-in for the iTween animation package: one iTween component on the target per tween,
// advancing with the player loop on scaled time. Callbacks are messages sent to the target.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutExpo, easeOutBack, linear }

	private enum Kind { Value, Move, Scale }

	private Kind kind;
	private Hashtable args;
	private float time;
	private float elapsed;
	private EaseType easeType;
	private bool isLocal;
	private bool tweenStarted;
	private float fromValue;
	private float toValue;
	private Vector3 fromVector;
	private Vector3 toVector;

	public static Hashtable Hash(params object[] args) { Hashtable h = new Hashtable(); for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1]; return h; }

	/// <summary>Moves a number from "from" to "to", sending it to the "onupdate" method each frame.</summary>
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Value); }

	/// <summary>Moves the object to "position" (local when "islocal" is true, else world).</summary>
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }

	/// <summary>Scales the object (local scale) to "scale".</summary>
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }

	/// <summary>Stops and removes every tween on the object at once.</summary>
	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
		{
			DestroyImmediate(tween);
		}
	}

	private static void Launch(GameObject target, Hashtable args, Kind kind)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		tween.elapsed = args.ContainsKey("delay") ? -Convert.ToSingle(args["delay"]) : 0f;
		tween.easeType = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.easeOutExpo;
		tween.isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < 0)
		{
			return;
		}
		if (!tweenStarted)
		{
			tweenStarted = true;
			TakeStartValues();
			Send("onstart", args["onstartparams"]);
			if (this == null)
			{
				return;
			}
		}
		float t = time > 0 ? Mathf.Clamp01(elapsed / time) : 1f;
		float eased = t >= 1 ? 1 : Ease(easeType, t);
		if (kind == Kind.Value)
		{
			Send("onupdate", fromValue + (toValue - fromValue) * eased);
		}
		else
		{
			Vector3 v = fromVector + (toVector - fromVector) * eased;
			if (kind == Kind.Scale)
			{
				transform.localScale = v;
			}
			else if (isLocal)
			{
				transform.localPosition = v;
			}
			else
			{
				transform.position = v;
			}
		}
		if (t >= 1 && this != null)
		{
			Send("oncomplete", args["oncompleteparams"]);
			Destroy(this);
		}
	}

	private void TakeStartValues()
	{
		switch (kind)
		{
			case Kind.Value:
				fromValue = Convert.ToSingle(args["from"]);
				toValue = Convert.ToSingle(args["to"]);
				break;
			case Kind.Move:
				fromVector = isLocal ? transform.localPosition : transform.position;
				toVector = (Vector3)args["position"];
				break;
			case Kind.Scale:
				fromVector = transform.localScale;
				toVector = (Vector3)args["scale"];
				break;
		}
	}

	private void Send(string key, object param)
	{
		string method = args[key] as string;
		if (!string.IsNullOrEmpty(method))
		{
			gameObject.SendMessage(method, param, SendMessageOptions.DontRequireReceiver);
		}
	}

	private static float Ease(EaseType type, float t)
	{
		switch (type)
		{
			case EaseType.easeOutExpo:
				return 1f - Mathf.Pow(2f, -10f * t);
			case EaseType.easeOutBack:
				t -= 1f;
				return t * t * (2.70158f * t + 1.70158f) + 1f;
			default:
				return t;
		}
	}
}
