/*
 * Routes each game notification to the delegates registered for its type. One lazily created
 * instance holds a dictionary from notification type to a listener list. PostNotification stamps
 * the source (and optionally the target) onto the notification, then asks
 * GameModel.Instance.ProcessNotificationPreDispatch whether to deliver it. ProcessPriorityEvent
 * delivers directly, without that check.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameNotificationProcessor
{
	public delegate void GameNotificationListener(GameNotification wasFired);
	
	protected Dictionary<GameNotification.GameNotificationType, List<GameNotificationListener>> listeners = 
		new Dictionary<GameNotification.GameNotificationType, List<GameNotificationListener>>();
	
	public static GameNotificationProcessor Instance
	{
		get{
			if( myInstance == null )
			{
				myInstance = new GameNotificationProcessor();				
			}			
			return myInstance;
		}	
	}

	/* handle firing off game notifications from an event
	 * the notification is only dispatched to the listeners if the current game model lets it proceed.
	 */
	public void PostNotification( GameNotification toAdd , object source )
	{
		toAdd.Source = source;
		
		// Source and target are set first so the model can inspect them; if the model returns
		// false, no listener is called.
		if( GameModel.Instance.ProcessNotificationPreDispatch( toAdd ) )
		{
			NotifyEventListeners( toAdd );	
		}		
		
	}
	
	public void PostNotification( GameNotification toAdd , object source , object target )
	{
		toAdd.Source = source;
		toAdd.Target = target;
		
		if( GameModel.Instance.ProcessNotificationPreDispatch( toAdd ) )
		{
			NotifyEventListeners( toAdd );	
		}		
		
	}

	public void AddEventListener( GameNotification.GameNotificationType type , 
								  GameNotificationListener eventListenerDelegate )
	{
		// The same delegate registered twice for one type is kept only once, since delegate
		// equality compares both target object and method.
		if (listeners.ContainsKey(type))
        {
			List<GameNotificationListener> preexistingListeners = listeners[type];
			foreach( GameNotificationListener fn in preexistingListeners)
			{
				if( fn == eventListenerDelegate )
				{		
					return;
				}					
			}
            preexistingListeners.Add( eventListenerDelegate);
        }
        else
        {
			List<GameNotificationListener> newListeners = new List<GameNotificationListener>();
			newListeners.Add(eventListenerDelegate);
			listeners.Add(type, newListeners);
        }
	}
	
	public void RemoveEventListener( GameNotification.GameNotificationType type , 
									 GameNotificationListener eventListenerDelegate )
	{
		if (listeners.ContainsKey(type))
        {
			List<GameNotificationListener> preexistingListeners = listeners[type];
			// Removing a delegate or type that was never registered does nothing.
			preexistingListeners.Remove(eventListenerDelegate);
        }
	}	
	
	public void RemoveAllEventListeners()
	{
		listeners.Clear();	
	}

	/// <summary>
	/// Bypasses the GameModel pre-dispatch check, so the notification always reaches its listeners.
	/// </summary>
	public void ProcessPriorityEvent(GameNotification toProcess)
	{
		NotifyEventListeners( toProcess );				
	}	
	
	protected void NotifyEventListeners(GameNotification toFire)
	{
		if( listeners.ContainsKey(toFire.ID) )
		{
			// Listeners are copied before the loop, so a listener may add or remove listeners
			// during dispatch without breaking the enumeration; such changes take effect from the
			// next notification.
			List<GameNotificationListener> toFireList = new List<GameNotificationListener>();
			toFireList.AddRange(listeners[toFire.ID]);
		
			foreach( GameNotificationListener fn in toFireList)
			{
				fn( toFire );
			}
		}
	}

	private static GameNotificationProcessor myInstance = null;

}
