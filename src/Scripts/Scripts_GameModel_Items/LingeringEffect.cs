/*
 * Holds a current lingering-effect id and turns it into game notifications that restrict which
 * inventory types can be used. The abstract base owns the id, how it is randomized, and the order
 * of cancelling and posting through GameNotificationProcessor. Each subclass supplies the
 * notification payload and the description text. LingeringEffectLockInventory blocks one inventory
 * type. LingeringEffectExclusiveInventory allows only one. The static helpers translate between
 * effect ids, inventory types and the types to lock for a given notification type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class LingeringEffect
{
    /// <summary>
    /// The numeric values matter. NoEffect is 1 and Clue is 2, so CommonItem, UniqueItem and Spell
    /// are 3, 4 and 5. GetNextLingeringEffect does integer arithmetic on this range, and the
    /// subclasses send the value as an int payload.
    /// </summary>
    public enum LingeringEffectId
    {
        NoEffect = 1,
        Clue = 2,
        CommonItem,
        UniqueItem,
        Spell
    }

    protected LingeringEffectId _id;

    public LingeringEffectId Id { get { return _id; } }

    /// <summary>
    /// Posts the cancelling notification for the current id before the activating one. Whatever
    /// this effect last applied is undone first, so repeated posts do not stack restrictions.
    /// </summary>
    public void PostEffect(object source)
    {
        CancelEffect(source);

        GameNotification notification = GetNotification(true /* activating */);
        GameNotificationProcessor.Instance.PostNotification(notification, source);
    }

    /// <summary>
    /// Uses the current _id. If _id is changed before this is called, the undo notification carries
    /// the new id, not the one that was activated.
    /// </summary>
    public void CancelEffect(object source)
    {
        GameNotificationProcessor.Instance.PostNotification(GetNotification(false /* not activating */), source);
    }

    //// function: RandomizeEffect
    // select a new random effect, ensuring that it is different from the current effect.
    // returns: new random id
    public LingeringEffectId RandomizeEffect(bool includeNoEffect)
    {
        // With includeNoEffect false the range starts at Clue, so NoEffect can only be picked when
        // the caller allows it.
        LingeringEffectId lowerBound = includeNoEffect ? LingeringEffectId.NoEffect : LingeringEffectId.Clue;

        _id = GetNextLingeringEffect(lowerBound, LingeringEffectId.Spell, _id);
        return _id;
    }

	//// function: SetNewEffect
	// sets a new effect.
	public void SetNewEffect(LingeringEffectId newId)
	{
		_id = newId;
	}

    public abstract string GetEffectDescription();
    public abstract GameNotification GetNotification(bool activating);

    /// <summary>
    /// Returns an empty list for NoEffect and for any other notification type. In Lock mode the
    /// result holds just the matching type. In Only mode it holds every type except the matching
    /// one, for example Clue gives CommonItem, Spell and UniqueItem.
    /// </summary>
    public static List<InventoryItem.InventoryType> GetInventoryTypesToLock(GameNotification.GameNotificationType notificationType, LingeringEffectId itemType)
    {
        List<InventoryItem.InventoryType> lockedTypes = new List<InventoryItem.InventoryType>();

        if (notificationType == GameNotification.GameNotificationType.LingeringInventoryTypeLock)
        {
            switch (itemType)
            {
                case LingeringEffectId.Clue:
                    lockedTypes.Add(InventoryItem.InventoryType.Clue);
                    break;
                case LingeringEffectId.CommonItem:
                    lockedTypes.Add(InventoryItem.InventoryType.CommonItem);
                    break;
                case LingeringEffectId.Spell:
                    lockedTypes.Add(InventoryItem.InventoryType.Spell);
                    break;
                case LingeringEffectId.UniqueItem:
                    lockedTypes.Add(InventoryItem.InventoryType.UniqueItem);
                    break;
            }
        }
        else if (notificationType == GameNotification.GameNotificationType.LingeringInventoryTypeOnly)
        {
            // This is the inverse of the lock case. The three types other than the chosen one are
            // locked, leaving only that one usable.
            switch (itemType)
            {
                case LingeringEffectId.Clue:
                    lockedTypes.Add(InventoryItem.InventoryType.CommonItem);
                    lockedTypes.Add(InventoryItem.InventoryType.Spell);
                    lockedTypes.Add(InventoryItem.InventoryType.UniqueItem);
                    break;
                case LingeringEffectId.CommonItem:
                    lockedTypes.Add(InventoryItem.InventoryType.Clue);
                    lockedTypes.Add(InventoryItem.InventoryType.Spell);
                    lockedTypes.Add(InventoryItem.InventoryType.UniqueItem);
                    break;
                case LingeringEffectId.Spell:
                    lockedTypes.Add(InventoryItem.InventoryType.CommonItem);
                    lockedTypes.Add(InventoryItem.InventoryType.Clue);
                    lockedTypes.Add(InventoryItem.InventoryType.UniqueItem);
                    break;
                case LingeringEffectId.UniqueItem:
                    lockedTypes.Add(InventoryItem.InventoryType.CommonItem);
                    lockedTypes.Add(InventoryItem.InventoryType.Spell);
                    lockedTypes.Add(InventoryItem.InventoryType.Clue);
                    break;
            }
        }

        return lockedTypes;
    }

    protected static LingeringEffectId GetNextLingeringEffect( LingeringEffectId lowerBound, LingeringEffectId upperBound, LingeringEffectId oldId )
    {
        int lowerBoundInt = (int)lowerBound;
        int upperBoundInt = (int)upperBound;
        // Unity's integer Range excludes its maximum, so this picks from lowerBound+1 to
        // upperBound. With lowerBound Clue (2) and upperBound Spell (5), Range(3, 6) yields 3, 4
        // or 5.
        int random = UnityEngine.Random.Range(lowerBoundInt + 1, upperBoundInt + 1); // excludes max value

        LingeringEffectId result = (LingeringEffectId)random;
        if (result == oldId)
        {
            // On a repeat the lower bound is used instead. For example, if the old id is
            // UniqueItem and the roll is 4, the result is Clue. The lower bound is only reached
            // this way, and it still differs from oldId unless oldId equals the lower bound.
            result = lowerBound ; // loop back to first item in range (noEffect or clue)
        }
        return result;
    }

    /// <summary>
    /// Any inventory type other than the four listed maps to NoEffect.
    /// </summary>
    public static LingeringEffectId ConvertInventoryTypeToLingeringEffect(InventoryItem.InventoryType type)
    {
        switch ( type )
        {
            case InventoryItem.InventoryType.Clue:
                return LingeringEffectId.Clue;
            case InventoryItem.InventoryType.CommonItem:
                return LingeringEffectId.CommonItem;
            case InventoryItem.InventoryType.UniqueItem:
                return LingeringEffectId.UniqueItem;
            case InventoryItem.InventoryType.Spell:
                return LingeringEffectId.Spell;
            default:
                return LingeringEffectId.NoEffect;
        }
    }
}

public class LingeringEffectLockInventory : LingeringEffect
{
    public LingeringEffectLockInventory(LingeringEffectId id)
    {
        _id = id;
    }

    //// Function: GetNotification
    // Retrieves the notification for this lingering effect.
    // activating: true if activating, false if canceling
	public override GameNotification GetNotification(bool activating)
    {
        // Activation needs the current campaign to be a CampaignNyarlathotep. Otherwise null is
        // returned instead of a notification.
        if (activating)
        {
            CampaignNyarlathotep nyarCampaign = GameModel.Instance.Campaign as CampaignNyarlathotep;
            if ( nyarCampaign == null)
                return null;
            // During the first stage we lock the expedition leader, otherwise we lock the intended inventory type.
            int invType;

            // In Stage1 the payload is the ally id value rather than an inventory effect id.
            // Cancelling still sends _id.
            if (nyarCampaign.CurrentStage == CampaignNyarlathotep.Stage.Stage1)
                invType = (int)Ally.AllyID.EXPEDITION_LEADER;
            else
                invType = (int)_id;

            return new GameNotification(GameNotification.GameNotificationType.LingeringInventoryTypeLock, invType);
        }
        
        // The unlock notification is built regardless of the campaign type.
        return new GameNotification(GameNotification.GameNotificationType.LingeringInventoryTypeUnlock, (int)_id);
    }

	//// Function: GetEffectDescription
	// Gets description of the current lingering effect.
	public override string GetEffectDescription()
    {
        // Ids outside the five enum values give an empty string.
        switch (_id)
        {
            case LingeringEffectId.NoEffect:
                return Localization.GetString(Localization.StringKey.LingeringEffect_NoEffect);

            case LingeringEffectId.Spell:
                return Localization.GetString(Localization.StringKey.LingeringEffect_LockSpells);

            case LingeringEffectId.Clue:
                return Localization.GetString(Localization.StringKey.LingeringEffect_LockClues);

            case LingeringEffectId.CommonItem:
                return Localization.GetString(Localization.StringKey.LingeringEffect_LockCommonItems);

            case LingeringEffectId.UniqueItem:
                return Localization.GetString(Localization.StringKey.LingeringEffect_LockUniqueItems);

            default:
                return String.Empty;
        }
    }
}

public class LingeringEffectExclusiveInventory : LingeringEffect
{
	public LingeringEffectExclusiveInventory(LingeringEffectId id)
	{
		_id = id;
	}

	//// Function: GetNotification
	// Retrieves the notification for this lingering effect.
	// activating: true if activating, false if canceling
	public override GameNotification GetNotification(bool activating)
	{
		if (activating)
		{
			// The payload is the raw effect id. GetInventoryTypesToLock expands
			// LingeringInventoryTypeOnly into the three other types.
			return new GameNotification(GameNotification.GameNotificationType.LingeringInventoryTypeOnly, (int)_id);
		}

		// The undo notification carries the same id, so it must be posted before _id changes to
		// match the activation.
		return new GameNotification(GameNotification.GameNotificationType.LingeringInventoryTypeOnlyUndo, (int)_id);
	}

	//// Function: GetEffectDescription
	// Gets description of the current lingering effect.
	public override string GetEffectDescription()
	{
		switch (_id)
		{
			case LingeringEffectId.NoEffect:
				return Localization.GetString(Localization.StringKey.LingeringEffect_NoEffect);

			case LingeringEffectId.Spell:
				return Localization.GetString(Localization.StringKey.LingeringEffect_OnlySpells);

			case LingeringEffectId.Clue:
				return Localization.GetString(Localization.StringKey.LingeringEffect_OnlyClues);

			case LingeringEffectId.CommonItem:
				return Localization.GetString(Localization.StringKey.LingeringEffect_OnlyCommonItems);

			case LingeringEffectId.UniqueItem:
				return Localization.GetString(Localization.StringKey.LingeringEffect_OnlyUniqueItems);

			default:
				return String.Empty;
		}
	}
}
