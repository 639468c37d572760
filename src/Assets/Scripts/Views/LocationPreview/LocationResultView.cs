/*
 * Turns a list of inventory types or game notifications into a row of sprite icons. Each LoadModel
 * overload maps its entries to animation names and drops any entry that maps to an empty string.
 * It then passes the names to LoadForAnimations. That method hides every icon, then shows,
 * animates, scales, places and tints one icon per name. Layout comes from the alignment, xOffset
 * and maxNumIcons fields and the tint from isBlack, all read at load time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LocationResultView : MonoBehaviour 
{
    /// <summary>
    /// Direction in which icons run from the view's own position; only the sign of the step between
    /// icons changes.
    /// </summary>
    public enum Alignment
    {
        LtoR,
        RtoL,
    }
	/// <summary>
	/// When set, every shown icon gets the near-black tint instead of plain white.
	/// </summary>
	public bool isBlack;
    public Alignment currentAlignment;
    /// <summary>
    /// Pool of icon sprites, used in order from index 0; names beyond its length are not shown.
    /// </summary>
    public PackedSprite[] imageRewards;
    Color colorBlack = new Color(.1f,.1f,.1f,1);
    Color colorNormal = new Color(1,1,1,1);
    /// <summary>
    /// Distance between icon centres along x; currentAlignment overrides its sign, so only its size
    /// is kept.
    /// </summary>
    public float xOffset = 1.4f;
    /// <summary>
    /// Icon count above which icons shrink and pack closer, so the row keeps the width of this many
    /// icons.
    /// </summary>
    public int maxNumIcons = 4;


    private void Start()
    {
    }

    public void LoadModel(List<InventoryItem.InventoryType> itemTypes)
    {
        // This check only logs; LoadForAnimations later drops the surplus. It counts the input
        // entries, before untranslatable ones are removed, so it can warn even when every shown
        // name fits.
        if (itemTypes.Count > imageRewards.Length)
        {
            Debug.Log("LocationResultView - Number of InventoryTypes: " + itemTypes.Count + " greater than number of images: " + imageRewards.Length);
        }
        List<string> animations = new List<string>();
        string animationString = String.Empty;
        foreach (InventoryItem.InventoryType type in itemTypes)
        {
            animationString = GetSpriteAnimationForInventory(type);
            // Empty means the type has no matching animation, so it takes no icon slot and does
            // not count toward maxNumIcons scaling.
            if (animationString != String.Empty)
            {
                animations.Add(animationString);
            }
        }
        LoadForAnimations(animations);
    }
    /// <summary>
    /// Same flow as the inventory overload, but the mapping can also depend on each notification's
    /// Data.
    /// </summary>
    public void LoadModel(List<GameNotification> icons)
    {
        if (icons.Count > imageRewards.Length)
        {
            Debug.Log("LocationResultView - Number of Icons: " + icons.Count + " greater than number of images: " + imageRewards.Length);
        }
        List<string> animations = new List<string>();
        string animationString = String.Empty;
        foreach (GameNotification note in icons)
        {
            animationString = GetSpriteAnimationForNotification(note);
            if (animationString != String.Empty)
            {
                animations.Add(animationString);
            }
        }
        LoadForAnimations(animations);
    }
    /// <summary>
    /// Hides every icon so that icons left from an earlier, longer load do not stay on screen.
    /// </summary>
    void DisableAllRewardIcons()
    {
        foreach (PackedSprite image in imageRewards)
         {
             image.Hide(true);
         }    

    }
    void LoadForAnimations(List<string> animations)
    {
        // Done first so that an empty list leaves nothing visible.
        DisableAllRewardIcons();
        int index = 0;
        PackedSprite currentIcon = null;
        Vector3 startingPosition = transform.position;
        float xIconOffset = xOffset;
        // The step's sign follows the alignment: RtoL forces it negative and LtoR forces it
        // positive, so an xOffset of -1.4 with LtoR becomes 1.4.
        if (currentAlignment == Alignment.RtoL)
        {
            if (xOffset > 0)
            {
                xIconOffset = -xOffset;
            }
        }
        else if (currentAlignment == Alignment.LtoR && xOffset < 0)
        {
            xIconOffset = -xOffset;
        }
        float scale = 1f;
        // Shrinks icon size and spacing by maxNumIcons / count. With 4 allowed and 6 names, scale
        // is 0.667 and a 1.4 step becomes about 0.93, so six icons span the width of four.
        if(animations.Count > maxNumIcons)
        {
            scale = (float)maxNumIcons/(float)animations.Count;
            xIconOffset *= scale;
        }
        foreach (string animation in animations)
        {
            // Stops once the icon pool runs out; the remaining names are dropped.
            if (index >= imageRewards.Length)
            {
                break;
            }
            currentIcon = imageRewards[index];
            currentIcon.Hide(false);
            currentIcon.PlayAnim(animation);
            currentIcon.transform.localScale = new Vector3(scale,scale,scale);
            // Icons are placed in world space from the view's position, with icon n at n steps
            // along x and y and z kept.
            Vector3 newPosition = startingPosition;
            newPosition.x += xIconOffset * index;
            currentIcon.transform.position = newPosition;
            if (isBlack)
            {
                currentIcon.SetColor(colorBlack);
            }
            else 
            {
                currentIcon.SetColor(colorNormal);
            }
            index++;
        }
    }
    /// <summary>
    /// Returns an empty string and logs a warning for types with no icon; LoadModel skips those.
    /// </summary>
    string GetSpriteAnimationForInventory(InventoryItem.InventoryType item)
    {
        switch (item)
        {
            case InventoryItem.InventoryType.Ally:
                return "Ally";
            case InventoryItem.InventoryType.Clue:
                return "Clue";
            case InventoryItem.InventoryType.CommonItem:
                return "Common";
            case InventoryItem.InventoryType.Spell:
                return "Spell";
            case InventoryItem.InventoryType.UniqueItem:
                return "Unique";
            case InventoryItem.InventoryType.Relic:
                return "Relic";
            default:
                Debug.LogWarning("LocationResultView InventoryType: " + item + " unable to translate to animation");
                break;
        }
        return String.Empty;
    }
 
    string GetSpriteAnimationForNotification(GameNotification notification)
    {
        switch (notification.ID)
        {
            case GameNotification.GameNotificationType.ClueCurrent:
                return "Clue";
            case GameNotification.GameNotificationType.CommonItemCurrent:
                return "Common";
            case GameNotification.GameNotificationType.Doom:
                // Doom uses the sign of Data: a negative value shows the minus icon, and zero or
                // above shows the plain one.
                if (notification.Data < 0)
                    return "MinusDoom";
                else
                    return "Doom";
            case GameNotification.GameNotificationType.ElderSign:
                return "ElderSign";
            case GameNotification.GameNotificationType.GateOpens:
                return "Gate";
            case GameNotification.GameNotificationType.Monster:
                return "Monster";
            case GameNotification.GameNotificationType.SanityCurrent:
                return "Sanity";
            case GameNotification.GameNotificationType.SpellCurrent:
                return "Spell";
            case GameNotification.GameNotificationType.StaminaCurrent:
                return "Stamina";
            case GameNotification.GameNotificationType.UniqueItemCurrent:
                return "Unique";
            case GameNotification.GameNotificationType.Relic:
                return "Relic";
            case GameNotification.GameNotificationType.Supply:
                return "Supply";
            // Mapped to empty without logging, so this notification takes no icon slot.
            case GameNotification.GameNotificationType.AshlyDied:
                return string.Empty;
            case GameNotification.GameNotificationType.Ally:
                return "Ally";
            case GameNotification.GameNotificationType.Ally_Lost:

                return "MinusAlly";
            default:
                Debug.Log("LocationResultView: Notification: " + notification.ID  + " unable to translate to view animation");
                break;
        }
        
        return String.Empty;
    }
}
