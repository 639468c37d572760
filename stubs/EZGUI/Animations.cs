// Stand-in for EZ GUI's animation classes (Above and Beyond Software): transform, colour and shake animations driven by EZAnimator (no rendering).
using UnityEngine;

// The part every animation class shares: the object Do was given, which GetSubject returns.
public abstract class SubjectAnimation<T> : EZAnimation where T : class
{
	protected T subject;

	public override object GetSubject()
	{
		return subject;
	}
}

public class AnimatePosition : SubjectAnimation<GameObject>
{

	public static AnimatePosition Do(GameObject sub, ANIM_MODE mode, Vector3 dest, Interpolator interp, float dur, float delay = 0f, CompletionDelegate startDel = null, CompletionDelegate del = null)
	{
		AnimatePosition anim = new AnimatePosition { subject = sub };
		anim.Begin(mode, null, V(dest), interp, dur, delay, startDel, del);
		return anim;
	}

	public static AnimatePosition Do(GameObject sub, ANIM_MODE mode, Vector3 begin, Vector3 dest, Interpolator interp, float dur, float delay = 0f, CompletionDelegate startDel = null, CompletionDelegate del = null)
	{
		AnimatePosition anim = new AnimatePosition { subject = sub };
		anim.Begin(mode, V(begin), V(dest), interp, dur, delay, startDel, del);
		return anim;
	}

	protected override float[] Read()
	{
		return V(subject.transform.localPosition);
	}

	protected override void Write(float[] values)
	{
		subject.transform.localPosition = new Vector3(values[0], values[1], values[2]);
	}
}

public class AnimateScale : SubjectAnimation<GameObject>
{

	public static AnimateScale Do(GameObject sub, ANIM_MODE mode, Vector3 dest, Interpolator interp, float dur, float delay = 0f, CompletionDelegate startDel = null, CompletionDelegate del = null)
	{
		AnimateScale anim = new AnimateScale { subject = sub };
		anim.Begin(mode, null, V(dest), interp, dur, delay, startDel, del);
		return anim;
	}

	public static AnimateScale Do(GameObject sub, ANIM_MODE mode, Vector3 begin, Vector3 dest, Interpolator interp, float dur, float delay = 0f, CompletionDelegate startDel = null, CompletionDelegate del = null)
	{
		AnimateScale anim = new AnimateScale { subject = sub };
		anim.Begin(mode, V(begin), V(dest), interp, dur, delay, startDel, del);
		return anim;
	}

	protected override float[] Read()
	{
		return V(subject.transform.localScale);
	}

	protected override void Write(float[] values)
	{
		subject.transform.localScale = new Vector3(values[0], values[1], values[2]);
	}
}

public class AnimateRotation : SubjectAnimation<GameObject>
{

	public static AnimateRotation Do(GameObject sub, ANIM_MODE mode, Vector3 begin, Vector3 dest, Interpolator interp, float dur, float delay = 0f, CompletionDelegate startDel = null, CompletionDelegate del = null)
	{
		AnimateRotation anim = new AnimateRotation { subject = sub };
		anim.Begin(mode, V(begin), V(dest), interp, dur, delay, startDel, del);
		return anim;
	}

	protected override float[] Read()
	{
		return V(subject.transform.localEulerAngles);
	}

	protected override void Write(float[] values)
	{
		subject.transform.localEulerAngles = new Vector3(values[0], values[1], values[2]);
	}
}

public class FadeSprite : SubjectAnimation<SpriteRoot>
{

	public static FadeSprite Do(SpriteRoot sprt, ANIM_MODE mode, Color dest, Interpolator interp, float dur, float delay = 0f, CompletionDelegate startDel = null, CompletionDelegate del = null)
	{
		FadeSprite anim = new FadeSprite { subject = sprt };
		anim.Begin(mode, null, C(dest), interp, dur, delay, startDel, del);
		return anim;
	}

	public static FadeSprite Do(SpriteRoot sprt, ANIM_MODE mode, Color begin, Color dest, Interpolator interp, float dur, float delay = 0f, CompletionDelegate startDel = null, CompletionDelegate del = null)
	{
		FadeSprite anim = new FadeSprite { subject = sprt };
		anim.Begin(mode, C(begin), C(dest), interp, dur, delay, startDel, del);
		return anim;
	}

	protected override float[] Read()
	{
		return C(subject.Color);
	}

	protected override void Write(float[] values)
	{
		subject.SetColor(new Color(values[0], values[1], values[2], values[3]));
	}
}

public class FadeSpriteAlpha : SubjectAnimation<SpriteRoot>
{

	public static FadeSpriteAlpha Do(SpriteRoot sprt, ANIM_MODE mode, Color dest, Interpolator interp, float dur, float delay = 0f, CompletionDelegate startDel = null, CompletionDelegate del = null)
	{
		FadeSpriteAlpha anim = new FadeSpriteAlpha { subject = sprt };
		anim.Begin(mode, null, new float[] { dest.a }, interp, dur, delay, startDel, del);
		return anim;
	}

	public static FadeSpriteAlpha Do(SpriteRoot sprt, ANIM_MODE mode, Color begin, Color dest, Interpolator interp, float dur, float delay = 0f, CompletionDelegate startDel = null, CompletionDelegate del = null)
	{
		FadeSpriteAlpha anim = new FadeSpriteAlpha { subject = sprt };
		anim.Begin(mode, new float[] { begin.a }, new float[] { dest.a }, interp, dur, delay, startDel, del);
		return anim;
	}

	protected override float[] Read()
	{
		return new float[] { subject.Color.a };
	}

	protected override void Write(float[] values)
	{
		Color c = subject.Color;
		c.a = values[0];
		subject.SetColor(c);
	}
}

public class FadeText : SubjectAnimation<SpriteText>
{

	public static FadeText Do(SpriteText txt, ANIM_MODE mode, Color dest, Interpolator interp, float dur, float delay = 0f, CompletionDelegate startDel = null, CompletionDelegate del = null)
	{
		FadeText anim = new FadeText { subject = txt };
		anim.Begin(mode, null, C(dest), interp, dur, delay, startDel, del);
		return anim;
	}

	public static FadeText Do(SpriteText txt, ANIM_MODE mode, Color begin, Color dest, Interpolator interp, float dur, float delay = 0f, CompletionDelegate startDel = null, CompletionDelegate del = null)
	{
		FadeText anim = new FadeText { subject = txt };
		anim.Begin(mode, C(begin), C(dest), interp, dur, delay, startDel, del);
		return anim;
	}

	protected override float[] Read()
	{
		return C(subject.Color);
	}

	protected override void Write(float[] values)
	{
		subject.SetColor(new Color(values[0], values[1], values[2], values[3]));
	}
}

public class FadeTextAlpha : SubjectAnimation<SpriteText>
{

	public static FadeTextAlpha Do(SpriteText txt, ANIM_MODE mode, Color begin, Color dest, Interpolator interp, float dur, float delay = 0f, CompletionDelegate startDel = null, CompletionDelegate del = null)
	{
		FadeTextAlpha anim = new FadeTextAlpha { subject = txt };
		anim.Begin(mode, new float[] { begin.a }, new float[] { dest.a }, interp, dur, delay, startDel, del);
		return anim;
	}

	protected override float[] Read()
	{
		return new float[] { subject.Color.a };
	}

	protected override void Write(float[] values)
	{
		Color c = subject.Color;
		c.a = values[0];
		subject.SetColor(c);
	}
}

public class Crash : SubjectAnimation<GameObject>
{
	protected Vector3 magnitude;

	// Shakes the subject randomly around its start position with a fading magnitude; the position is restored at the end.
	public static Crash Do(GameObject sub, Vector3 mag, float dur, float delay = 0f, CompletionDelegate startDel = null, CompletionDelegate del = null)
	{
		Crash anim = new Crash { subject = sub, magnitude = mag };
		anim.Begin(ANIM_MODE.By, null, new float[3], null, dur, delay, startDel, del);
		return anim;
	}

	protected override bool PingPong
	{
		get { return false; }
	}

	protected override bool RestoreOnStop
	{
		get { return true; }
	}

	protected override void Apply(float time)
	{
		float fade = duration > 0f ? 1f - time / duration : 0f;
		Write(new float[] {
			start[0] + Random.Range(-magnitude.x, magnitude.x) * fade,
			start[1] + Random.Range(-magnitude.y, magnitude.y) * fade,
			start[2] + Random.Range(-magnitude.z, magnitude.z) * fade
		});
	}

	protected override float[] Read()
	{
		return V(subject.transform.localPosition);
	}

	protected override void Write(float[] values)
	{
		subject.transform.localPosition = new Vector3(values[0], values[1], values[2]);
	}
}
