// Stand-in for EZ GUI (Above and Beyond Software): controls, list, drag-and-drop types and their tap behaviour (no rendering).
using System.Collections.Generic;
using UnityEngine;

public enum EZDragDropEvent
{
	Begin,
	DragEnter,
	DragExit,
	Dropped,
	Cancelled
}

public struct EZDragDropParams
{
	public EZDragDropEvent evt;
	public IUIObject dragObj;
	public GameObject dropTarget;

	public EZDragDropParams(EZDragDropEvent evt, IUIObject dragObj, GameObject dropTarget)
	{
		this.evt = evt;
		this.dragObj = dragObj;
		this.dropTarget = dropTarget;
	}
}

public delegate void EZDragDropDelegate(EZDragDropParams parms);

public delegate void EZValueChangedDelegate(IUIObject obj);

public interface IEZDragDrop
{
	object Data { get; set; }
	bool DropHandled { get; set; }
}

public interface IUIObject : IEZDragDrop
{
	bool controlIsEnabled { get; set; }
	GameObject gameObject { get; }
	Transform transform { get; }
}

public interface IUIListObject : IUIObject
{
	SpriteText TextObj { get; }
	string Text { get; set; }
	bool selected { get; set; }
}

public abstract class AutoSpriteControlBase : SpriteBase, IUIObject
{
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = "";
	public float delay;
	protected SpriteText m_spriteText;
	protected EZValueChangedDelegate changeDelegate;
	protected EZDragDropDelegate dragDropDelegate;

	GameObject IUIObject.gameObject
	{
		get { return gameObject; }
	}

	Transform IUIObject.transform
	{
		get { return transform; }
	}

	// The control's label, a child SpriteText.
	public SpriteText spriteText
	{
		get
		{
			if (m_spriteText == null)
			{
				CreateLabel();
			}
			return m_spriteText;
		}
		set { m_spriteText = value; }
	}

	public string Text
	{
		get { return m_spriteText != null ? m_spriteText.Text : ""; }
		set { spriteText.Text = value; }
	}

	public bool controlIsEnabled { get; set; } = true;

	public bool IsDraggable { get; set; }

	public bool DropHandled { get; set; }

	public object Data { get; set; }

	// Whether a tap would reach this control (input blocking by the UIManager aside).
	public virtual bool IsTappable
	{
		get { return this != null && controlIsEnabled && !IsHidden() && gameObject.activeInHierarchy; }
	}

	public void SetValueChangedDelegate(EZValueChangedDelegate del)
	{
		changeDelegate = del;
	}

	public void SetDragDropDelegate(EZDragDropDelegate del)
	{
		dragDropDelegate = del;
	}

	protected virtual void Awake()
	{
		if (m_spriteText == null)
		{
			CreateLabel();
		}
	}

	protected void CreateLabel()
	{
		GameObject child = new GameObject(name + "Text");
		child.transform.parent = transform;
		child.transform.localPosition = Vector3.zero;
		m_spriteText = child.AddComponent<SpriteText>();
		m_spriteText.Hide(m_hidden);
	}

	public override void Hide(bool tf)
	{
		base.Hide(tf);
		if (m_spriteText != null)
		{
			m_spriteText.Hide(tf);
		}
	}

	internal virtual void Tapped()
	{
		InvokeMethod();
		ValueChanged();
	}

	protected void InvokeMethod()
	{
		if (scriptWithMethodToInvoke != null && !string.IsNullOrEmpty(methodToInvoke))
		{
			scriptWithMethodToInvoke.Invoke(methodToInvoke, delay);
		}
	}

	protected void ValueChanged()
	{
		if (changeDelegate != null)
		{
			changeDelegate(this);
		}
	}

	// One drag-drop event: the control's own delegate, then the drop target, then the control's own object.
	internal void DragDropEvent(EZDragDropEvent evt, GameObject target)
	{
		EZDragDropParams parms = new EZDragDropParams(evt, this, target);
		if (dragDropDelegate != null)
		{
			dragDropDelegate(parms);
		}
		if (target != null)
		{
			target.SendMessage("OnEZDragDrop", parms, SendMessageOptions.DontRequireReceiver);
		}
		if (this != null && gameObject != target)
		{
			gameObject.SendMessage("OnEZDragDrop", parms, SendMessageOptions.DontRequireReceiver);
		}
	}
}

public class UIButton : AutoSpriteControlBase
{
}

public class UIRadioBtn : AutoSpriteControlBase
{
	static readonly List<UIRadioBtn> s_radios = new List<UIRadioBtn>();

	public int radioGroup;
	public bool useParentForGrouping = true;
	protected bool btnValue;

	// Setting true pops the other buttons of the group; the change delegate fires only on a change.
	public bool Value
	{
		get { return btnValue; }
		set
		{
			Register();
			bool prev = btnValue;
			btnValue = value;
			if (value)
			{
				foreach (UIRadioBtn other in s_radios.ToArray())
				{
					if (other != this && other.radioGroup == radioGroup && (useParentForGrouping ? other.transform.parent == transform.parent : !other.useParentForGrouping))
					{
						other.Value = false;
					}
				}
			}
			if (prev != btnValue)
			{
				ValueChanged();
			}
		}
	}

	protected override void Awake()
	{
		base.Awake();
		Register();
	}

	protected void Register()
	{
		s_radios.RemoveAll(r => r == null);
		if (!s_radios.Contains(this))
		{
			s_radios.Add(this);
		}
	}

	internal override void Tapped()
	{
		Value = true;
		InvokeMethod();
	}
}

public class UIStateToggleBtn : AutoSpriteControlBase
{
	public static class StateType
	{
		public const int state_on = 0;
		public const int state_off = 1;
	}

	public int stateCount = 2;
	protected int curStateIndex;

	public int StateNum
	{
		get { return curStateIndex; }
	}

	public void SetToggleState(int s)
	{
		// Only stores the index; unlike EZ GUI, whose SetToggleState also switches the button to
		// that state's appearance, nothing visible changes here.
		curStateIndex = s;
	}

	internal override void Tapped()
	{
		curStateIndex = stateCount > 0 ? (curStateIndex + 1) % stateCount : 0;
		base.Tapped();
	}
}

public class UITextField : AutoSpriteControlBase
{
	// Typed text replaces the field's text; the change delegate and the method to invoke follow as on a commit.
	internal void Typed(string text)
	{
		Text = text;
		ValueChanged();
		InvokeMethod();
	}

	internal override void Tapped()
	{
	}
}

public class UIListItem : UIButton, IUIListObject
{
	public UIScrollList List { get; set; }

	public SpriteText TextObj
	{
		get { return spriteText; }
	}

	public bool selected { get; set; }

	public override bool IsTappable
	{
		get { return base.IsTappable && (List == null || List.controlIsEnabled); }
	}

	internal override void Tapped()
	{
		if (List != null)
		{
			List.DidSelect(this);
		}
		base.Tapped();
	}
}

public class UIScrollList : MonoBehaviour
{
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvokeOnSelect = "";
	public float itemSpacing = 1f;
	protected bool m_controlIsEnabled = true;
	protected List<IUIListObject> items = new List<IUIListObject>();
	protected IUIListObject selectedItem;
	protected float scrollPosition;

	public int Count
	{
		get { return items.Count; }
	}

	public bool controlIsEnabled
	{
		get { return m_controlIsEnabled; }
		set
		{
			m_controlIsEnabled = value;
			foreach (IUIListObject item in items)
			{
				item.controlIsEnabled = value;
			}
		}
	}

	public IUIListObject SelectedItem
	{
		get { return selectedItem; }
		set
		{
			if (selectedItem != null)
			{
				selectedItem.selected = false;
			}
			selectedItem = value;
			if (value != null)
			{
				value.selected = true;
			}
		}
	}

	// Clones the prefab under the list and appends its list item.
	public UIListItem CreateItem(GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab);
		go.SetActive(true);
		UIListItem item = go.GetComponent<UIListItem>();
		go.transform.parent = transform;
		go.transform.localPosition = new Vector3(0f, -items.Count * itemSpacing, 0f);
		item.List = this;
		item.controlIsEnabled = m_controlIsEnabled;
		items.Add(item);
		return item;
	}

	public IUIListObject GetItem(int index)
	{
		return index >= 0 && index < items.Count ? items[index] : null;
	}

	public void ClearList(bool destroy)
	{
		SelectedItem = null;
		foreach (IUIListObject item in items)
		{
			if (item is UIListItem listItem && listItem != null)
			{
				listItem.List = null;
				if (destroy)
				{
					Object.Destroy(listItem.gameObject);
				}
				else
				{
					listItem.gameObject.SetActive(false);
					listItem.transform.parent = null;
				}
			}
		}
		items.Clear();
		scrollPosition = 0f;
	}

	/// <summary>
	/// Sets the position at once and ignores scrollTime; EZ GUI's ScrollToItem scrolls there over
	/// that many seconds.
	/// </summary>
	public void ScrollToItem(int index, float scrollTime)
	{
		scrollPosition = items.Count > 1 && index > 0 ? (index >= items.Count ? 1f : (float)index / (items.Count - 1)) : 0f;
	}

	/// <summary>
	/// Does nothing here; in EZ GUI, UpdateCamera recalculates the list's viewable area from its
	/// render camera.
	/// </summary>
	public void UpdateCamera()
	{
	}

	internal void DidSelect(UIListItem item)
	{
		SelectedItem = item;
		if (scriptWithMethodToInvoke != null && !string.IsNullOrEmpty(methodToInvokeOnSelect))
		{
			scriptWithMethodToInvoke.Invoke(methodToInvokeOnSelect, 0f);
		}
	}
}
