using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Ally lock manager is used to let the AllyManager know when allies are locked or unlocked.
/// </summary>
public class AllyLockManager {
	/// <summary>
	/// A counter rather than a flag, so overlapping locks each need their own unlock before allies
	/// are free.
	/// </summary>
	int _allyLocks;
	public AllyLockManager()
	{
		_allyLocks = 0;
        GameNotificationProcessor gnp = GameNotificationProcessor.Instance;
        gnp.AddEventListener(GameNotification.GameNotificationType.GlobalLockAllies, OnLockAllies);
		gnp.AddEventListener(GameNotification.GameNotificationType.GlobalUnlockAllies, OnUnlockAllies);
		gnp.AddEventListener(GameNotification.GameNotificationType.GlobalRemoveWithSource, OnGlobalRemoveWithSource);
	}

	public int AllyLocks { get { return _allyLocks; }}

	void OnLockAllies(GameNotification notification)
	{
		_allyLocks++;
	}

	void OnUnlockAllies(GameNotification notification)
	{
		_allyLocks--;
		// Clamped at zero so extra unlocks cannot drive the count negative and swallow a later
		// lock.
		_allyLocks = Mathf.Max(0, _allyLocks);
	}

	void OnGlobalRemoveWithSource(GameNotification notification)
	{
		//There should be no allies on the board if allies are locked.  This is because
		//removing an ally during an ally lock would cause an exception when the unlock occurs.
		if (_allyLocks == 0)
			return;

		List<LocationEffect> effects;
		if (notification.Source is Monster)
			effects = (notification.Source as Monster).Effects;
		else if (notification.Source is Location)
			effects = (notification.Source as Location).LocationEffects;
		else
			return;

		// Posts one unlock for each GlobalLockAllies found in the removed source's ActionRequired
		// effects, so locks from its effects are released.
		foreach (LocationEffect effect in effects)
		{
			if (effect.Timing == LocationEffect.EffectTiming.ActionRequired)
				foreach (GameNotification effectGN in effect.Effects)
					if (effectGN.ID == GameNotification.GameNotificationType.GlobalLockAllies)
						GameNotificationProcessor.Instance.PostNotification(new GameNotification
							(GameNotification.GameNotificationType.GlobalUnlockAllies), this);

		}
	}
}
