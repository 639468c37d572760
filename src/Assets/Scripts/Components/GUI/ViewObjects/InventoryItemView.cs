/*
 * Shows one inventory item as an icon, an effect icon, an outline coloured by item type and a
 * quantity label, and raises Selected with the item when it is clicked while enabled. LoadModel
 * fills every part from the item and keeps it, so OnEnable can rebuild the view when the object is
 * reactivated. Darkening and enabling are kept apart: SetDarkeningColor only tints, while
 * SetItemEnabled also blocks clicks. The lingering-lock overlay is optional, and its remembered
 * state is applied again on each load.
 */
using UnityEngine;
using System;

/// <summary>
/// Inventory item view.
/// This class contains a display representation of an inventory item view.
/// It contains:
///		An inventory icon
///		An inventory effect icon overlaid on the main one
///		Text description or qty
///		An inventory type outline overlaid on top of the icon
/// </summary>
public class InventoryItemView : MonoBehaviour {
    public delegate void InventoryItemSelectedDelegate(InventoryItem selected);
    /// <summary>
    /// Starting with an empty delegate lets Clicked raise Selected with no null check, even when
    /// nothing has subscribed.
    /// </summary>
    public event InventoryItemSelectedDelegate Selected = delegate {};
    public PackedSprite imageInventoryIcon;
    public PackedSprite imageInventoryEffectIcon;
    public PackedSprite imageInventoryOutline;
    public SpriteText textQty;
    public HeaderNotificationView lingeringEffectLock;

    protected InventoryItem modelObject;

    public InventoryItem Model {
        get {
            return modelObject;
        }
    }
    private bool isEnabled = true;

    protected int tempNumUses;
    private static Color colorWhite = new Color(1f,1f,1f);
    /// <summary>
    /// Channel values are given as 0–255 and divided by 255 to reach Unity's 0–1 range, so 230/255f
    /// is about 0.902.
    /// </summary>
    private static Color colorClue = new Color(230/255f,225/255f,225/255f);
    private static Color colorCommon = new Color(236/255f,196/255f,66/255f);
    private static Color colorUnique = new Color(220/255f,45/255f,45/255f);
    private static Color colorSpell = new Color(111/255f,65/255f,242/255f);
    private static Color colorRelic = new Color(81/255f,216/255f,219/255f);
    private Color colorEnabled = new Color(1f,1f,1f);
    /// <summary>
    /// A grey at 0.4 of full brightness, used to dim the icons of disabled or unselected items.
    /// </summary>
    private Color colorDisabled = new Color(0.4f,0.4f,0.4f);
    /// <summary>
    /// Remembered so that LoadModel can restore the overlay's visibility after it reactivates the
    /// children.
    /// </summary>
    private bool isLingeringLocked = false;

    /// <summary>
    /// Each listed type gets its own outline colour, and any other type falls back to white.
    /// </summary>
    public static Color ColorForInventoryType(InventoryItem.InventoryType toConvert) {
        switch (toConvert) {
        case InventoryItem.InventoryType.Clue:
            return colorClue;
        case InventoryItem.InventoryType.CommonItem:
            return colorCommon;
        case InventoryItem.InventoryType.Relic:
            return colorRelic;
        case InventoryItem.InventoryType.Spell:
            return colorSpell;
        case InventoryItem.InventoryType.UniqueItem:
            return colorUnique;
        default:
            return colorWhite;
        }
    }

    /// <summary>
    /// Reactivates the children and reloads the stored model so the view is current again after
    /// being disabled. Before the first LoadModel only the children are reactivated.
    /// </summary>
    void OnEnable() {
        MyUnityHelpers.SetChildrenActive(gameObject, true);
        if (modelObject != null) {
            LoadModel(modelObject);
        }
    }

    public void LoadModel(InventoryItem toLoad) {
        MyUnityHelpers.SetChildrenActive(gameObject, true);
        modelObject = toLoad;

        imageInventoryIcon.Hide(false);
        ImageDatabase.LoadIcon(toLoad, imageInventoryIcon);
        ImageDatabase.LoadEffectIconForInventory(toLoad, imageInventoryEffectIcon);
        imageInventoryOutline.SetColor(ColorForInventoryType(toLoad.Type));
        // The count shows only when there is more than one use: 3 uses shows "3", while 1 or 0
        // leaves the label blank.
        if (toLoad.NumberUses > 1) {
            textQty.Text = toLoad.NumberUses.ToString();
        } else {
            textQty.Text = string.Empty;
        }
        tempNumUses = toLoad.NumberUses;

        // The lock notification is set up only in the Nyarlathotep campaign and only when an
        // overlay is assigned. It carries the item's type, converted to a lingering effect and
        // passed as an int.
        if (GameModel.Instance.Campaign.ID == CampaignBase.CampaignType.Nyarlathotep
            && lingeringEffectLock != null) {
            lingeringEffectLock.LoadNotification(new GameNotification(GameNotification.GameNotificationType.LingeringInventoryTypeLock,
                                                 (int) LingeringEffect.ConvertInventoryTypeToLingeringEffect(modelObject.Type)));
        }
        // SetChildrenActive(true) above may have switched the overlay on, so the remembered flag
        // is applied again to set its real visibility.
        SetItemLingeringLock(isLingeringLocked);
    }

    /// <summary>
    /// Clicks on disabled items are ignored, so Selected fires only while isEnabled is true.
    /// </summary>
    public void Clicked() {
        if (isEnabled) {
            Selected(modelObject);
        }
    }

    /// <summary>
    /// All four parts get the same clip rectangle, so they are cut off together.
    /// </summary>
    public void SetClippingRect(Rect3D clipRect) {
        imageInventoryIcon.Clipped = true;
        imageInventoryEffectIcon.Clipped = true;
        imageInventoryOutline.Clipped = true;
        textQty.Clipped = true;
        imageInventoryIcon.ClippingRect = clipRect;
        imageInventoryEffectIcon.ClippingRect = clipRect;
        imageInventoryOutline.ClippingRect = clipRect;
        textQty.ClippingRect = clipRect;
    }

    /// <summary>
    /// Turns clipping off but leaves the last ClippingRect assigned on each part.
    /// </summary>
    public void SetNoClipRect() {
        imageInventoryIcon.Clipped = false;
        imageInventoryEffectIcon.Clipped = false;
        imageInventoryOutline.Clipped = false;
        textQty.Clipped = false;
    }

    /// <summary>
    /// Tints only the icon and the effect icon; the outline, the text and clickability stay as they
    /// are.
    /// </summary>
    public void SetDarkeningColor(bool toBeEnabled) {
        if (toBeEnabled) {
            imageInventoryIcon.SetColor(colorEnabled);
            imageInventoryEffectIcon.SetColor(colorEnabled);
        } else {
            imageInventoryIcon.SetColor(colorDisabled);
            imageInventoryEffectIcon.SetColor(colorDisabled);
        }
    }

    public void SetItemEnabled(bool isEnabledNew) {
        isEnabled = isEnabledNew;
        SetDarkeningColor(isEnabledNew);
    }

    /// <summary>
    /// With no overlay assigned nothing happens, and the stored flag keeps its old value.
    /// </summary>
    public void SetItemLingeringLock(bool isItemLocked) {
        if (lingeringEffectLock != null) {
            MyUnityHelpers.SetChildrenActive(lingeringEffectLock.gameObject, isItemLocked);
            isLingeringLocked = isItemLocked;
        }
    }
}
