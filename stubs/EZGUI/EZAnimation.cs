// Stand-in for EZ GUI's animation engine (Above and Beyond Software): EZAnimator and EZAnimation on the engine's shared clock (no rendering).
using System;
using System.Collections.Generic;
using UnityEngine;

public class EZAnimator
{
	static EZAnimator s_instance;

	protected List<EZAnimation> animations = new List<EZAnimation>();
	internal List<SpriteBase> playingSprites = new List<SpriteBase>();

	/// <summary>
	/// The animator here is a plain object, created on first use and stepped by EngineHost.Tick,
	/// with no GameObject behind it. In EZ GUI, by contrast, EZAnimator is a MonoBehaviour
	/// singleton that advances animations from its own update loop.
	/// </summary>
	public static EZAnimator instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = new EZAnimator();
				EngineHost.Tick += s_instance.Pump;
			}
			return s_instance;
		}
	}

	// Stops every running animation; each fires its completion delegate.
	public void StopAll()
	{
		foreach (EZAnimation anim in animations.ToArray())
		{
			anim.Stop();
		}
	}

	internal void Add(EZAnimation anim)
	{
		animations.Add(anim);
	}

	internal void Remove(EZAnimation anim)
	{
		animations.Remove(anim);
	}

	protected void Pump(float deltaTime)
	{
		foreach (EZAnimation anim in animations.ToArray())
		{
			if (anim.running)
			{
				anim.Step(deltaTime);
			}
		}
		foreach (SpriteBase sprite in playingSprites.ToArray())
		{
			if (sprite == null)
			{
				playingSprites.Remove(sprite);
			}
			else if (playingSprites.Contains(sprite))
			{
				sprite.StepAnim(deltaTime);
			}
		}
	}
}

public abstract class EZAnimation
{
	public enum ANIM_MODE
	{
		By,
		To,
		FromTo,
		From
	}

	public delegate void CompletionDelegate(EZAnimation anim);

	public delegate float Interpolator(float time, float start, float delta, float duration);

	protected ANIM_MODE mode;
	protected Interpolator interpolator;
	protected float duration;
	protected float wait;
	protected float elapsed;
	protected bool waiting;
	protected bool loop;
	protected bool reverse;
	protected float[] start;
	protected float[] end;
	protected float[] dest;
	protected CompletionDelegate startDelegate;
	protected CompletionDelegate completedDelegate;

	public bool running { get; protected set; }

	public float Duration
	{
		get { return duration; }
	}

	public abstract object GetSubject();

	protected abstract float[] Read();

	protected abstract void Write(float[] values);

	// A looping animation reverses direction each cycle unless it restarts instead.
	protected virtual bool PingPong
	{
		get { return true; }
	}

	// Whether Stop puts the end value back, as a shake does with its start position.
	protected virtual bool RestoreOnStop
	{
		get { return false; }
	}

	protected bool SubjectGone
	{
		get { return (GetSubject() as UnityEngine.Object) == null; }
	}

	// begin is null when the caller gave no begin value; ANIM_MODE.From then acts as To.
	protected void Begin(ANIM_MODE mode, float[] begin, float[] dest, Interpolator interp, float dur, float delay, CompletionDelegate startDel, CompletionDelegate del)
	{
		this.mode = mode;
		this.dest = dest;
		interpolator = interp;
		loop = dur < 0f;
		duration = Math.Abs(dur);
		wait = delay;
		startDelegate = startDel;
		completedDelegate = del;
		if (begin != null && mode != ANIM_MODE.To)
		{
			start = begin;
			end = mode == ANIM_MODE.By ? Sum(begin, dest) : dest;
			if (!SubjectGone)
			{
				Write(begin);
			}
		}
		running = true;
		waiting = true;
		EZAnimator.instance.Add(this);
		if (delay <= 0f)
		{
			StartNow();
		}
	}

	protected void StartNow()
	{
		waiting = false;
		if (start == null)
		{
			start = SubjectGone ? dest : Read();
			end = mode == ANIM_MODE.By ? Sum(start, dest) : dest;
		}
		if (startDelegate != null)
		{
			startDelegate(this);
		}
	}

	internal void Step(float deltaTime)
	{
		if (SubjectGone)
		{
			running = false;
			EZAnimator.instance.Remove(this);
			return;
		}
		if (waiting)
		{
			wait -= deltaTime;
			if (wait > 0f)
			{
				return;
			}
			deltaTime = -wait;
			StartNow();
			if (!running || SubjectGone)
			{
				return;
			}
		}
		elapsed += deltaTime;
		if (elapsed >= duration)
		{
			if (!loop)
			{
				Finish(true);
				return;
			}
			elapsed = duration > 0f ? elapsed % duration : 0f;
			if (PingPong)
			{
				reverse = !reverse;
			}
		}
		if (duration > 0f)
		{
			Apply(reverse ? duration - elapsed : elapsed);
		}
	}

	protected virtual void Apply(float time)
	{
		float[] values = new float[start.Length];
		for (int i = 0; i < values.Length; i++)
		{
			values[i] = interpolator(time, start[i], end[i] - start[i], duration);
		}
		Write(values);
	}

	// Stops where it is and fires the completion delegate.
	public void Stop()
	{
		if (running)
		{
			Finish(RestoreOnStop);
		}
	}

	// Jumps to the end value and fires the completion delegate.
	public void End()
	{
		if (running)
		{
			if (waiting && !SubjectGone)
			{
				StartNow();
			}
			if (running)
			{
				Finish(true);
			}
		}
	}

	protected void Finish(bool setEnd)
	{
		running = false;
		EZAnimator.instance.Remove(this);
		if (setEnd && end != null && !SubjectGone)
		{
			Write(end);
		}
		if (completedDelegate != null)
		{
			completedDelegate(this);
		}
	}

	protected static float[] Sum(float[] a, float[] b)
	{
		float[] sum = new float[a.Length];
		for (int i = 0; i < a.Length; i++)
		{
			sum[i] = a[i] + b[i];
		}
		return sum;
	}

	protected static float[] V(Vector3 v)
	{
		return new float[] { v.x, v.y, v.z };
	}

	protected static float[] C(Color c)
	{
		return new float[] { c.r, c.g, c.b, c.a };
	}

	public static float linear(float time, float start, float delta, float duration)
	{
		return delta * time / duration + start;
	}

	public static float cubicIn(float t, float s, float d, float u)
	{
		t /= u;
		return d * t * t * t + s;
	}

	public static float cubicOut(float t, float s, float d, float u)
	{
		t = t / u - 1f;
		return d * (t * t * t + 1f) + s;
	}

	public static float cubicInOut(float t, float s, float d, float u)
	{
		t /= u / 2f;
		if (t < 1f)
		{
			return d / 2f * t * t * t + s;
		}
		t -= 2f;
		return d / 2f * (t * t * t + 2f) + s;
	}

	public static float bounceOut(float t, float s, float d, float u)
	{
		t /= u;
		if (t < 1f / 2.75f)
		{
			return d * (7.5625f * t * t) + s;
		}
		if (t < 2f / 2.75f)
		{
			t -= 1.5f / 2.75f;
			return d * (7.5625f * t * t + 0.75f) + s;
		}
		if (t < 2.5f / 2.75f)
		{
			t -= 2.25f / 2.75f;
			return d * (7.5625f * t * t + 0.9375f) + s;
		}
		t -= 2.625f / 2.75f;
		return d * (7.5625f * t * t + 0.984375f) + s;
	}

	public static float elasticIn(float t, float s, float d, float u)
	{
		if (t <= 0f)
		{
			return s;
		}
		if ((t /= u) >= 1f)
		{
			return s + d;
		}
		float p = u * 0.3f;
		t -= 1f;
		return -(d * (float)Math.Pow(2, 10 * t) * (float)Math.Sin((t * u - p / 4f) * (2 * Math.PI) / p)) + s;
	}

	public static float elasticOut(float t, float s, float d, float u)
	{
		if (t <= 0f)
		{
			return s;
		}
		if ((t /= u) >= 1f)
		{
			return s + d;
		}
		float p = u * 0.3f;
		return d * (float)Math.Pow(2, -10 * t) * (float)Math.Sin((t * u - p / 4f) * (2 * Math.PI) / p) + d + s;
	}
}
