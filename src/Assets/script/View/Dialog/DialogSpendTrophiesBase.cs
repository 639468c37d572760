/// <summary>
/// Base for dialogs that may cost trophies. Subclasses set _trophyCost before Show, and zero or
/// less means no cost.
/// </summary>
public class DialogSpendTrophiesBase : DialogBase 
{
	// If we need to, we'll override this to find out how many a dialog needs.
	protected int _trophyCost;
	
	public override void Show ()
	{
		// Display trophies in header if we're going to be spending some.
		if(CostsTrophies())
		{
			HeaderViewController.Instance.SetTrophyCountVisible(true);		
		}
		
		base.Show();
	}
	
	public override void ConfirmDialog ()
	{
		// If the player is spending trophies, actually take the trophies here in the Model.
		// We want it as a single transaction in case of network communication issues.
		if(CostsTrophies())
		{
			// Trophies are spent and the header hidden before the base dialog closes.
			SpendTrophies();
			HeaderViewController.Instance.SetTrophyCountVisible(false);		
		}

		base.ConfirmDialog();
	}
	
	public override void CancelDialog ()
	{
		// Hide the trophies in the header if they were displayed.
		if(CostsTrophies())
		{
			HeaderViewController.Instance.SetTrophyCountVisible(false);		
		}		
		
		base.CancelDialog();
	}

#region Implementation
	/// <summary>
	/// If the investigator's SpendTrophies returns false, no header change is shown.
	/// </summary>
	private void SpendTrophies()
	{
		// Only do this if we will actually pay the trophies.
		if(CostsTrophies() && GameModel.Instance.ActiveInvestigator.SpendTrophies(_trophyCost))
		{
			HeaderViewController.Instance.ShowTrophyChange(-_trophyCost, true);
		}
	}
	
#region Utility
	private bool CostsTrophies()
	{
		return _trophyCost > 0;
	}
#endregion
#endregion
}
