using UnityEngine;

/// <summary>
/// Drop zone that hands a die dropped on it to whoever set the delegate.
/// </summary>
public class DieDropHandler : MonoBehaviour 
{
	public EZDragDropDelegate dropDelegate;
	
	void OnEZDragDrop( EZDragDropParams dropParams )
	{
		if ( dropParams.evt == EZDragDropEvent.Dropped && dropDelegate != null )
		{
			dropDelegate( dropParams );
		}
	}
}
