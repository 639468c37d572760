// Stand-in for EZ GUI's UIManager (Above and Beyond Software): input settings plus the tap, drag and typing entry points the player and tests drive (no rendering).
using System.Collections.Generic;
using UnityEngine;

public class UIManager : MonoBehaviour
{
	static readonly List<UIManager> s_managers = new List<UIManager>();

	public bool blockInput;
	public float dragThreshold = 8f;
	public float defaultDragOffset = 1f;

	public static UIManager instance
	{
		get
		{
			s_managers.RemoveAll(m => m == null);
			return s_managers.Count > 0 ? s_managers[0] : null;
		}
	}

	protected virtual void Awake()
	{
		if (!s_managers.Contains(this))
		{
			s_managers.Add(this);
		}
	}

	protected virtual void OnDestroy()
	{
		s_managers.Remove(this);
	}

	// Input is blocked while any live manager blocks it.
	protected static bool InputBlocked
	{
		get
		{
			s_managers.RemoveAll(m => m == null);
			return s_managers.Exists(m => m.blockInput);
		}
	}

	// A tap on the control; false when it was ignored.
	public static bool Tap(IUIObject control)
	{
		AutoSpriteControlBase c = control as AutoSpriteControlBase;
		if (c == null || InputBlocked || !c.IsTappable)
		{
			return false;
		}
		c.Tapped();
		return true;
	}

	// Drags the control onto the target (null: dropped on nothing); returns whether the drop was handled.
	public static bool Drag(IUIObject control, GameObject target)
	{
		AutoSpriteControlBase c = control as AutoSpriteControlBase;
		if (c == null || InputBlocked || !c.IsDraggable || !c.IsTappable)
		{
			return false;
		}
		Vector3 home = c.transform.localPosition;
		c.DropHandled = false;
		c.DragDropEvent(EZDragDropEvent.Begin, null);
		if (target != null && c != null)
		{
			Vector3 pos = c.transform.position;
			Vector3 over = target.transform.position;
			c.transform.position = new Vector3(over.x, over.y, pos.z);
			c.DragDropEvent(EZDragDropEvent.DragEnter, target);
			if (c != null)
			{
				c.DragDropEvent(EZDragDropEvent.Dropped, target);
			}
		}
		if (c == null)
		{
			return false;
		}
		if (!c.DropHandled)
		{
			c.DragDropEvent(EZDragDropEvent.Cancelled, target);
			if (c != null)
			{
				c.transform.localPosition = home;
			}
			return false;
		}
		return true;
	}

	// Types the text into the field as if entered on the keyboard; false when the field ignores input.
	public static bool TypeText(UITextField field, string text)
	{
		if (field == null || InputBlocked || !field.IsTappable)
		{
			return false;
		}
		field.Typed(text);
		return true;
	}
}
