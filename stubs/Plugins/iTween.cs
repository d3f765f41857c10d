// Replaces iTween: one component per running tween, moving, scaling, turning, tinting or shaking its object over time.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear, easeInSine, easeOutExpo, easeInOutExpo, easeInOutQuad, easeInOutQuart, easeInOutSine, easeInOutCirc, easeOutCirc,
		easeInBack, easeOutBack, easeOutElastic
	}

	enum Kind
	{
		Move, MoveBy, Scale, Rotate, Color, Shake
	}

	Kind mKind;
	Hashtable mArgs;
	EaseType mEase;
	float mTime;
	float mWait;
	float mElapsed;
	bool mRunning;
	bool mLocal;
	Vector3 mFrom;
	Vector3 mTo;
	Component[] mTargets;
	Color[] mColors;
	Color mColor;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, Kind.Move, args);
	}

	// Moves by "position" from where the object is.
	public static void MoveBy(GameObject target, Hashtable args)
	{
		Launch(target, Kind.MoveBy, args);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, Kind.Scale, args);
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Launch(target, Kind.Rotate, args);
	}

	// Tints the widgets and panels of the object, and of its children unless "includechildren" is false.
	public static void ColorTo(GameObject target, Hashtable args)
	{
		Launch(target, Kind.Color, args);
	}

	public static void ShakePosition(GameObject target, Vector3 amount, float time)
	{
		ShakePosition(target, amount, time, 0f);
	}

	public static void ShakePosition(GameObject target, Vector3 amount, float time, float delay)
	{
		Launch(target, Kind.Shake, Hash("amount", amount, "time", time, "delay", delay));
	}

	// Keys are read in lower case; a new tween replaces one of the same kind on the object.
	static void Launch(GameObject target, Kind kind, Hashtable args)
	{
		foreach (iTween old in target.transform.GetComponents<iTween>())
			if (old.mKind == kind)
			{
				old.enabled = false;
				Destroy(old);
			}
		iTween t = target.AddComponent<iTween>();
		t.mKind = kind;
		t.mArgs = new Hashtable();
		foreach (DictionaryEntry e in args)
			t.mArgs[e.Key.ToString().ToLowerInvariant()] = e.Value;
		// Only an EaseType value counts; an ease named by a string falls back to easeOutExpo,
		// whereas iTween parses the name.
		t.mEase = t.mArgs["easetype"] is EaseType ease ? ease : EaseType.easeOutExpo;
		t.mTime = Number(t.mArgs["time"], 1f);
		t.mWait = Number(t.mArgs["delay"], 0f);
		t.mLocal = t.mArgs["islocal"] is bool local && local;
	}

	static float Number(object value, float otherwise)
	{
		return value is float || value is int || value is double ? System.Convert.ToSingle(value) : otherwise;
	}

	void Update()
	{
		// Always scaled frame time: the "ignoretimescale" key is not read, whereas iTween steps in
		// real time when it is true.
		float delta = Time.deltaTime;
		if (!mRunning)
		{
			mWait -= delta;
			if (mWait > 0f)
				return;
			mRunning = true;
			Begin();
			Callback("onstart");
		}
		mElapsed += delta;
		float f = mTime > 0f ? Mathf.Clamp(mElapsed / mTime, 0f, 1f) : 1f;
		Apply(f);
		if (f < 1f)
			return;
		// The tween always ends after one run: the "looptype" key is not read, whereas iTween
		// loops or ping-pongs when it is set.
		enabled = false;
		Destroy(this);
		Callback("oncomplete");
	}

	// Takes the start values when the delay is over.
	void Begin()
	{
		Transform t = transform;
		switch (mKind)
		{
			case Kind.Move:
			case Kind.MoveBy:
				if (mArgs["from"] is Vector3 from)
					Place(from);
				mFrom = mLocal ? t.localPosition : t.position;
				// Only a Vector3 under "position" is read; iTween also takes a Transform there and
				// "x", "y" and "z" keys, which here leave the target at its start.
				mTo = mArgs["position"] is Vector3 to ? (mKind == Kind.MoveBy ? mFrom + to : to) : mFrom;
				float speed = Number(mArgs["speed"], 0f);
				if (speed > 0f)
					mTime = Vector3.Distance(mFrom, mTo) / speed;
				break;
			case Kind.Scale:
				mFrom = t.localScale;
				mTo = mArgs["scale"] is Vector3 scale ? scale : mFrom;
				break;
			case Kind.Rotate:
				mFrom = (mLocal ? t.localRotation : t.rotation).eulerAngles;
				mTo = mArgs["rotation"] is Vector3 rotation ? rotation : mFrom;
				mTo = new Vector3(mFrom.x + Turn(mFrom.x, mTo.x), mFrom.y + Turn(mFrom.y, mTo.y), mFrom.z + Turn(mFrom.z, mTo.z));
				break;
			case Kind.Color:
				bool children = !(mArgs["includechildren"] is bool all) || all;
				mTargets = children ? GetComponentsInChildren<Component>() : GetComponents<Component>();
				// iTween's ColorTo tints renderers' materials, lights and GUI textures and text
				// instead; here only NGUI widgets and panels are tinted.
				mTargets = System.Array.FindAll(mTargets, c => c is UIWidget || c is UIPanel);
				mColors = System.Array.ConvertAll(mTargets, c => c is UIWidget w ? w.color : ((UIPanel)c).color);
				mColor = mArgs["color"] is Color color ? color : Color.white;
				break;
			case Kind.Shake:
				mFrom = t.position;
				mTo = (Vector3)mArgs["amount"];
				break;
		}
	}

	void Apply(float f)
	{
		Transform t = transform;
		float e = Ease(mEase, f);
		switch (mKind)
		{
			case Kind.Move:
			case Kind.MoveBy:
				Place(mFrom + (mTo - mFrom) * e);
				break;
			case Kind.Scale:
				t.localScale = mFrom + (mTo - mFrom) * e;
				break;
			case Kind.Rotate:
				Quaternion r = Quaternion.Euler(mFrom + (mTo - mFrom) * e);
				if (mLocal)
					t.localRotation = r;
				else
					t.rotation = r;
				break;
			case Kind.Color:
				for (int i = 0; i < mTargets.Length; i++)
				{
					Color c = NGUIMath.Lerp(mColors[i], mColor, e);
					if (mTargets[i] is UIWidget w)
						w.color = c;
					else
						((UIPanel)mTargets[i]).color = c;
				}
				break;
			case Kind.Shake:
				float k = 1f - f;
				t.position = f < 1f ? mFrom + new Vector3(Random.Range(-mTo.x, mTo.x) * k, Random.Range(-mTo.y, mTo.y) * k, Random.Range(-mTo.z, mTo.z) * k) : mFrom;
				break;
		}
	}

	void Place(Vector3 p)
	{
		if (mLocal)
			transform.localPosition = p;
		else
			transform.position = p;
	}

	// The shortest turn, in degrees, from one angle to another.
	static float Turn(float from, float to)
	{
		float d = (to - from) % 360f;
		return d > 180f ? d - 360f : d < -180f ? d + 360f : d;
	}

	// Sends the message named by key to key + "target" (this object when unset), with key + "params".
	void Callback(string key)
	{
		if (!(mArgs[key] is string name))
			return;
		GameObject target = mArgs[key + "target"] as GameObject ?? gameObject;
		object value = mArgs[key + "params"];
		if (value != null)
			target.transform.SendMessage(name, value, SendMessageOptions.DontRequireReceiver);
		else
			target.transform.SendMessage(name, SendMessageOptions.DontRequireReceiver);
	}

	static float Ease(EaseType type, float t)
	{
		const double pi = System.Math.PI;
		const double back = 1.70158;
		double x = t;
		switch (type)
		{
			case EaseType.easeInSine:
				return (float)(1 - System.Math.Cos(x * pi / 2));
			case EaseType.easeOutExpo:
				return t >= 1f ? 1f : (float)(1 - System.Math.Pow(2, -10 * x));
			case EaseType.easeInOutExpo:
				if (t <= 0f || t >= 1f)
					return t;
				return (float)(x < 0.5 ? System.Math.Pow(2, 20 * x - 10) / 2 : (2 - System.Math.Pow(2, 10 - 20 * x)) / 2);
			case EaseType.easeInOutQuad:
				return (float)(x < 0.5 ? 2 * x * x : 1 - System.Math.Pow(2 - 2 * x, 2) / 2);
			case EaseType.easeInOutQuart:
				return (float)(x < 0.5 ? 8 * System.Math.Pow(x, 4) : 1 - System.Math.Pow(2 - 2 * x, 4) / 2);
			case EaseType.easeInOutSine:
				return (float)((1 - System.Math.Cos(pi * x)) / 2);
			case EaseType.easeInOutCirc:
				return (float)(x < 0.5 ? (1 - System.Math.Sqrt(1 - 4 * x * x)) / 2 : (1 + System.Math.Sqrt(1 - System.Math.Pow(2 - 2 * x, 2))) / 2);
			case EaseType.easeOutCirc:
				return (float)System.Math.Sqrt(1 - (x - 1) * (x - 1));
			case EaseType.easeInBack:
				return (float)((back + 1) * x * x * x - back * x * x);
			case EaseType.easeOutBack:
				return (float)(1 + (back + 1) * System.Math.Pow(x - 1, 3) + back * (x - 1) * (x - 1));
			case EaseType.easeOutElastic:
				if (t <= 0f || t >= 1f)
					return t;
				return (float)(System.Math.Pow(2, -10 * x) * System.Math.Sin((10 * x - 0.75) * 2 * pi / 3) + 1);
		}
		return t;
	}
}
