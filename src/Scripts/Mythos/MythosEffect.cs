using UnityEngine;
using System.Collections.Generic;

public class MythosEffect
{
	// AtMidnight means the regular "okay let's resolve these mythos cards" phase.
	// Immediate means "this shit happened already. do the same thing to me right now."
	public enum EffectTiming
	{
		AtMidnight = 0,
		Immediate = 1
	}

	protected EffectTiming myTiming;
	List<GameNotification> notifications;

	public MythosEffect (EffectTiming newTiming, List<GameNotification> newEffects)
	{
		myTiming = newTiming;
		notifications = newEffects;
	}

	public EffectTiming Timing
	{
		get { return myTiming; }
	}

	public List<GameNotification> Effects
	{
		get { return new List<GameNotification>(notifications); }
	}

	/// <summary>
	/// Only Immediate effects post on appearance. AtMidnight effects post nothing here.
	/// </summary>
	public void MythosAppeared ()
	{
		if (myTiming == EffectTiming.Immediate)
		{
			foreach (GameNotification gn in notifications)
			{
				GameNotificationProcessor.Instance.PostNotification(gn, this);
			}
		}
	}

	public void MythosRemoved ()
	{
		// This is the same notification type MonsterLog listens for, though it only acts when the
		// Source is a Monster.
		GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.GlobalRemoveWithSource), this);
	}

	protected void FireNotifications (GameNotification note)
	{
		GameNotificationProcessor gnp = GameNotificationProcessor.Instance;

		foreach (GameNotification gn in notifications)
		{
			gnp.PostNotification(gn, this);
		}
	}
}
