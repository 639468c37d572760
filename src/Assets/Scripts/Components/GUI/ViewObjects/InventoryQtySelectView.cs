/*
 * A quantity picker with plus and minus buttons. Setting Qty updates the label without raising
 * ValueChanged, while the buttons change the value by one and do raise it. The minus button is
 * hidden whenever the quantity is zero or less; no upper limit is set here, and the plus button's
 * visibility is left to callers through ShowIncrement.
 */
using UnityEngine;
public class InventoryQtySelectView : MonoBehaviour {
    public delegate void QtySelectValueChanged(InventoryQtySelectView source);
    public event QtySelectValueChanged ValueChanged = delegate {};
    public PackedSprite imageIcon;
    public UIButton buttonPlus;
    public UIButton buttonMinus;
    public SpriteText textQty;
    protected int curQty;
    public int Qty {
        get {
            return curQty;
        }
        set {
            curQty = value;
            QtyUpdated();
        }
    }

    /// <summary>
    /// Makes this component the target the plus and minus buttons invoke when pressed.
    /// </summary>
    public void Start() {
        buttonPlus.scriptWithMethodToInvoke = this;
        buttonMinus.scriptWithMethodToInvoke = this;
    }

    public void DecrementQty() {
        curQty --;
        QtyUpdated();
        ValueChanged(this);
    }

    public void IncrementQty() {
        curQty ++;
        QtyUpdated();
        ValueChanged(this);
    }

    public void ShowIncrement(bool isVisible) {
        buttonPlus.Hide(!isVisible);
    }

    public void ShowDecrement(bool isVisible) {
        buttonMinus.Hide(!isVisible);
    }

    /// <summary>
    /// Redraws the label and sets the minus button's visibility: going from 1 to 0 hides it, and
    /// going from 0 to 1 shows it again.
    /// </summary>
    protected void QtyUpdated() {
        textQty.Text = curQty.ToString();
        if (curQty <= 0) {
            ShowDecrement(false);
        } else {
            ShowDecrement(true);
        }
    }
}
