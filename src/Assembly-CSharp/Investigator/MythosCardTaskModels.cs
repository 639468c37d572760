/*
 * Builds game model objects from enum IDs. CreateMythosCard maps each Mythos card type through one
 * switch to a localized description and an ordered list of GameNotification effects, then wraps
 * them in a MythosCard and marks the card as the Source of the notifications it exposes through
 * Immediate. Investigators, inventory items, locations and monsters are not built here; their
 * Create methods pass the ID straight to InventoryItemFactory, InvestigatorFactory,
 * LocationFactory or MonsterFactory, so this class is the single entry point for callers.
 */
using UnityEngine;
using System.Collections.Generic;

public class ModelFactory
{
    /// <summary>
    /// Create a Mythos Card based on the type passed in.
    /// </summary>
    public static MythosCard CreateMythosCard(MythosCard.MythosCardType toCreate)
    {
        // Stays null until after the switch, so every branch only fills description and newEffect
        // and the card itself is built in one place.
        MythosCard newCard = null;
        string description = string.Empty;
        // Starts empty, so a card type with no matching case, or a case that adds nothing, still
        // yields a card with an empty description and no effects.
        List<GameNotification> newEffect = new List<GameNotification>();

        // The order in which a case appends notifications is the order they sit in the list handed
        // to MythosCard, e.g. DoomMonster puts Doom before Monster.
        switch (toCreate)
        {
            case MythosCard.MythosCardType.NoEffect:
                description = Localization.GetString(Localization.StringKey.Mythos_NoEffect);
                break;

            case MythosCard.MythosCardType.Doom1:
                description = Localization.GetString(Localization.StringKey.Mythos_Doom1);
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.Doom, 1));
                break;

            case MythosCard.MythosCardType.Doom2:
                description = Localization.GetString(Localization.StringKey.Mythos_Doom2);
                // Multiples are expressed by repeating a value-1 notification rather than one
                // notification with a larger value: Doom2 yields two Doom/1 entries and Doom3
                // yields three.
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.Doom, 1));
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.Doom, 1));
                break;

            case MythosCard.MythosCardType.Doom3:
                description = Localization.GetString(Localization.StringKey.Mythos_Doom3);
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.Doom, 1));
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.Doom, 1));
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.Doom, 1));
                break;

            case MythosCard.MythosCardType.DoomMonster:
                description = Localization.GetString(Localization.StringKey.Mythos_Doom1Monster1);
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.Doom, 1));
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.Monster, 1));
                break;

            case MythosCard.MythosCardType.Monster1:
                description = Localization.GetString(Localization.StringKey.Mythos_Monster1);
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.Monster, 1));
                break;

            case MythosCard.MythosCardType.Monster2:
                description = Localization.GetString(Localization.StringKey.Mythos_Monster2);
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.Monster, 1));
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.Monster, 1));
                break;
            case MythosCard.MythosCardType.MonsterHighPriest:
                description = Localization.GetString(Localization.StringKey.Mythos_SpawnHighPriest);
                // MonsterSpecific carries the monster as its int enum value, so renumbering
                // Monster.MonsterID changes which monster this card names.
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.MonsterSpecific, (int)Monster.MonsterID.HIGH_PRIEST));
                break;
            case MythosCard.MythosCardType.MonsterRiot:
                description = Localization.GetString(Localization.StringKey.Mythos_SpawnRiotMonster);
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.MonsterSpecific, (int)Monster.MonsterID.RIOT_MONSTER));
                break;

            case MythosCard.MythosCardType.AllSanityLoss1:
                description = Localization.GetString(Localization.StringKey.LocationEffect_AllLoseSanity1);
                // Loss effects use a negative amount, here -1 sanity for the whole party; the same
                // -1 convention is used for stamina, random inventory and trophy losses below.
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.SanityAll, -1));
                break;

            case MythosCard.MythosCardType.AllStaminaLoss1:
                description = Localization.GetString(Localization.StringKey.LocationEffect_AllLoseStamina1);
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.StaminaAll, -1));
                break;

            case MythosCard.MythosCardType.RandomInventoryLoss:
                description = Localization.GetString(Localization.StringKey.Mythos_RandomInventoryLoss1);
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.RandomInventoryAll, -1));
                break;

            case MythosCard.MythosCardType.ClockDoom1:
                description = Localization.GetString(Localization.StringKey.Mythos_ClockDoom1);
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.Doom, 1));
                // Two separate effects: one doom followed by a clock advance of 1.
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.ClockAdvance, 1));
				break;

            case MythosCard.MythosCardType.StaminaForEachDeepOne:
                description = Localization.GetString(Localization.StringKey.Mythos_StaminaForDeepOne);
                // No amount is passed; the per-Deep-One quantity is not computed in this method.
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.DeepOneStamina));
				break;
            case MythosCard.MythosCardType.DoomForEachDeepOne:
                description = Localization.GetString(Localization.StringKey.Mythos_DoomForDeepOne);
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.DeepOneDoom));
                break;

            case MythosCard.MythosCardType.FormlessSpawn3:
                description = Localization.GetString(Localization.StringKey.Mythos_FormlessSpawnAppear3);
                // A single notification whose value is the count of Formless Spawn, 3, rather than
                // three repeated entries.
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.MonsterFormlessSpawn, 3));
                break;

            case MythosCard.MythosCardType.BecomeLunatic:
                description = Localization.GetString(Localization.StringKey.Mythos_BecomeLunatic);
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.BecomeLunatic));
				break;

            case MythosCard.MythosCardType.DoomFromSanity:
                description = Localization.GetString(Localization.StringKey.Mythos_DoomFromSanity);
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.DoomFromLowSanity));
                break;

            case MythosCard.MythosCardType.DoomFromYellowLock:
                description = Localization.GetString(Localization.StringKey.Mythos_DoomFromYellowLock);
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.DoomFromYellowLock));
                break;

            case MythosCard.MythosCardType.SanityFromPriestManiac:
                description = Localization.GetString(Localization.StringKey.Mythos_SanityFromPriestManiac);
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.SanityLossFromPriestManiac));
                break;

            case MythosCard.MythosCardType.ResetAdventures:
                description = Localization.GetString(Localization.StringKey.Mythos_ResetAdventures);
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.ResetAdventures));
                break;

            case MythosCard.MythosCardType.Clock:
                description = Localization.GetString(Localization.StringKey.Mythos_Clock);
                // Uses the one-argument GameNotification constructor, unlike ClockDoom1, which
                // passes an explicit advance of 1.
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.ClockAdvance));
                break;

            case MythosCard.MythosCardType.DoomMummies2:
                description = Localization.GetString(Localization.StringKey.Mythos_MummiesAppear2);
                // Doom is created here without an explicit amount, unlike the other Doom cases,
                // which pass 1.
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.Doom));
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.MummiesAppear, 2));
                break;

            case MythosCard.MythosCardType.NyarNight1:
                // NyarNight1 and NyarNight2 set only a description and leave newEffect empty, so
                // they carry no notifications.
                description = Localization.GetString(Localization.StringKey.Mythos_NyarNight1);
                break;

            case MythosCard.MythosCardType.NyarNight2:
                description = Localization.GetString(Localization.StringKey.Mythos_NyarNight2);
                break;

            case MythosCard.MythosCardType.AllTrophyLoss1:
                description = Localization.GetString(Localization.StringKey.Mythos_PartyTrophyLoss1);
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.TrophyAll, -1));
                break;

            case MythosCard.MythosCardType.Doom1SpawnAncientWorld:
                description = Localization.GetString(Localization.StringKey.Mythos_Doom1SpawnAncientEgypt);
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.Doom, 1));
                // Doom comes first, then the AncientEgyptAppears notification, which takes no
                // amount.
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.AncientEgyptAppears));
                break;

            case MythosCard.MythosCardType.DoomRandomInventoryLoss:
                description = Localization.GetString(Localization.StringKey.Mythos_DoomRandomInventoryLoss1);
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.Doom, 1));
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.RandomInventoryAll, -1));
                break;

            case MythosCard.MythosCardType.DoomAllStaminaLoss1:
                description = Localization.GetString(Localization.StringKey.Mythos_DoomPartyStaminaLoss1);
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.Doom, 1));
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.StaminaAll, -1));
                break;

            case MythosCard.MythosCardType.DoomResetAdventures:
                description = Localization.GetString(Localization.StringKey.Mythos_DoomResetAdventures);
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.Doom, 1));
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.ResetAdventures));
                break;

            case MythosCard.MythosCardType.DoomAllSanityLoss1:
                description = Localization.GetString(Localization.StringKey.Mythos_DoomPartySanityLoss1);
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.Doom, 1));
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.SanityAll, -1));
                break;

            case MythosCard.MythosCardType.DoomAllTrophyLoss1:
                description = Localization.GetString(Localization.StringKey.Mythos_DoomPartyTrophyLoss1);
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.Doom, 1));
                newEffect.Add(new GameNotification(GameNotification.GameNotificationType.TrophyAll, -1));
                break;

        }
        // Built after the switch so every card type, matched or not, returns a non-null card.
        newCard = new MythosCard(toCreate, description, newEffect);

        // Walks the card's Immediate collection rather than newEffect, so the Source is set on
        // whatever notifications the card exposes there.
        foreach (GameNotification notification in newCard.Immediate)
        {
            notification.Source = newCard;
        }


        return newCard;
    }

    /// <summary>
    /// Create an instance of an Investigator based on the type passed in.
    /// </summary>
    public static Investigator CreateInvestigator(Investigator.InvestigatorID toCreateID)
    {
        // Pure delegation; the result, including what happens for an unknown ID, is whatever
        // InvestigatorFactory.Create returns.
        return InvestigatorFactory.Create(toCreateID);
    }

    public static InventoryItem CreateInventoryItem(InventoryItem.InventoryID toCreateID)
    {
        // Delegates to InventoryItemFactory.Create with the ID unchanged.
        return InventoryItemFactory.Create(toCreateID);
    }

    public static Location CreateLocation(Location.LocationID toCreateID)
    {
        // Delegates to LocationFactory.Create with the ID unchanged.
        return LocationFactory.Create(toCreateID);
    }

    public static Monster CreateMonster(Monster.MonsterID toCreateID)
    {
        // Delegates to MonsterFactory.Create with the ID unchanged.
        return MonsterFactory.Create(toCreateID);
    }
}
