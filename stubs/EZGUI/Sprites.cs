// Stand-in for Sprite Manager 2 / EZ GUI (Above and Beyond Software): sprites, sprite clips and SpriteText as stored state (no rendering).
using System.Collections.Generic;
using UnityEngine;

public struct Rect3D
{
}

public class UVAnimation
{
	public string name = "";
	public int frameCount = 1;
	public float framerate = 15f;
	public int loopCycles;

	// Seconds one play of the clip lasts; -1 when it loops forever.
	public float GetDuration()
	{
		if (loopCycles < 0)
		{
			return -1f;
		}
		return frameCount / framerate * (loopCycles + 1);
	}
}

public class SpriteRoot : MonoBehaviour
{
	public float width = 1f;
	public float height = 1f;
	public Color color = Color.white;
	protected bool m_hidden;

	public Color Color
	{
		get { return color; }
		set { SetColor(value); }
	}

	public bool Clipped { get; set; }

	public Rect3D ClippingRect { get; set; }

	public virtual void Hide(bool tf)
	{
		m_hidden = tf;
	}

	public bool IsHidden()
	{
		return m_hidden;
	}

	public virtual void SetColor(Color c)
	{
		color = c;
	}

	public void SetSize(float w, float h)
	{
		width = w;
		height = h;
	}
}

public class SpriteBase : SpriteRoot
{
	public delegate void AnimCompleteDelegate(SpriteBase sprite);

	public UVAnimation[] animations = new UVAnimation[0];
	protected UVAnimation curAnim;
	protected bool animating;
	protected float animTimeLeft;
	protected AnimCompleteDelegate animCompleteDelegate;

	public void SetAnimCompleteDelegate(AnimCompleteDelegate del)
	{
		animCompleteDelegate = del;
	}

	public bool IsAnimating()
	{
		return animating;
	}

	public UVAnimation GetCurAnim()
	{
		return curAnim;
	}

	public void PlayAnim(int index)
	{
		Play(animations != null && index >= 0 && index < animations.Length ? animations[index] : null);
	}

	public void PlayAnim(string name)
	{
		Play(FindAnim(name) ?? BlankAnim(name));
	}

	public void PlayAnimInReverse(string name)
	{
		// The clip runs forward with the same timing as PlayAnim(name), unlike EZ GUI, which plays
		// it from the last frame back to the first.
		Play(FindAnim(name) ?? BlankAnim(name));
	}

	// The art is not shipped: a clip the sprite does not have is a blank one of that name, with no frames.
	protected static UVAnimation BlankAnim(string name)
	{
		return new UVAnimation { name = name, frameCount = 0 };
	}

	public void StopAnim()
	{
		animating = false;
		EZAnimator.instance.playingSprites.Remove(this);
	}

	protected UVAnimation FindAnim(string name)
	{
		if (animations == null)
		{
			return null;
		}
		foreach (UVAnimation anim in animations)
		{
			if (anim != null && anim.name == name)
			{
				return anim;
			}
		}
		return null;
	}

	// A clip without frames completes at once; a looping clip plays until stopped.
	protected void Play(UVAnimation anim)
	{
		StopAnim();
		curAnim = anim;
		if (anim == null || anim.GetDuration() == 0f)
		{
			AnimFinished();
			return;
		}
		animating = true;
		// Only the time left is kept here, and StepAnim counts it down; no frame of the clip is
		// ever shown. EZ GUI steps the sprite's UVs through the frames instead.
		animTimeLeft = anim.GetDuration();
		EZAnimator.instance.playingSprites.Add(this);
	}

	internal void StepAnim(float deltaTime)
	{
		if (animTimeLeft < 0f)
		{
			return;
		}
		animTimeLeft -= deltaTime;
		if (animTimeLeft <= 0f)
		{
			StopAnim();
			AnimFinished();
		}
	}

	protected void AnimFinished()
	{
		if (animCompleteDelegate != null)
		{
			animCompleteDelegate(this);
		}
	}
}

public class PackedSprite : SpriteBase
{
}

public class SimpleSprite : SpriteRoot
{
}

public class SuperSprite : MonoBehaviour
{
	public SpriteBase[] sprites = new SpriteBase[0];
	protected SpriteBase current;
	protected bool m_hidden;

	public SpriteBase CurrentSprite
	{
		get { return current; }
	}

	// Plays the clip on the sprite that has it and hides the others.
	public void PlayAnim(string anim)
	{
		SpriteBase chosen = null;
		foreach (SpriteBase sprite in sprites)
		{
			if (sprite != null && chosen == null && HasAnim(sprite, anim))
			{
				chosen = sprite;
			}
		}
		if (chosen == null)
		{
			chosen = current != null ? current : (sprites.Length > 0 && sprites[0] != null ? sprites[0] : CreateSprite());
		}
		foreach (SpriteBase sprite in sprites)
		{
			if (sprite != null && sprite != chosen)
			{
				sprite.Hide(true);
			}
		}
		current = chosen;
		current.Hide(m_hidden);
		current.PlayAnim(anim);
	}

	public void Hide(bool tf)
	{
		m_hidden = tf;
		if (current != null)
		{
			current.Hide(tf);
		}
	}

	protected static bool HasAnim(SpriteBase sprite, string anim)
	{
		foreach (UVAnimation clip in sprite.animations)
		{
			if (clip != null && clip.name == anim)
			{
				return true;
			}
		}
		return false;
	}

	protected SpriteBase CreateSprite()
	{
		GameObject child = new GameObject(name + "Sprite");
		child.transform.parent = transform;
		child.transform.localPosition = Vector3.zero;
		PackedSprite sprite = child.AddComponent<PackedSprite>();
		List<SpriteBase> all = new List<SpriteBase>(sprites);
		all.Add(sprite);
		sprites = all.ToArray();
		return sprite;
	}
}

public class SpriteText : MonoBehaviour
{
	protected string text = "";
	public Color color = Color.white;
	public float characterSize = 1f;
	public TextAsset font;
	public Material fontMaterial;
	protected bool m_hidden;

	public string Text
	{
		get { return text; }
		set { text = value ?? ""; }
	}

	public Color Color
	{
		get { return color; }
		set { SetColor(value); }
	}

	public bool Clipped { get; set; }

	public Rect3D ClippingRect { get; set; }

	public void Hide(bool tf)
	{
		m_hidden = tf;
	}

	public void SetColor(Color c)
	{
		color = c;
	}

	public void SetCharacterSize(float size)
	{
		characterSize = size;
	}

	public void SetFont(TextAsset fontDef, Material fontMat)
	{
		font = fontDef;
		fontMaterial = fontMat;
	}
}
