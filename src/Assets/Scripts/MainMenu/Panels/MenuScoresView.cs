/*
 * Shows the leaderboard. Show reloads Leaderboard, localizes the labels and fills each prebuilt
 * row view with the entry at the same position. Resetting goes through the main menu dialog, and
 * confirming clears the leaderboard and calls Show again to redraw the rows.
 */
using UnityEngine;
using System.Collections.Generic;

public class MenuScoresView : MonoBehaviour {
	
	public GameObject normalView;
	public SpriteText textScoresTitle;
	
	public UIButton buttonResetScores;
	
	public List<MenuScoreItemView> scoreViews;
	
	// methods
	public void Show()
	{
		// load
		Leaderboard.Instance.Load();
		
		gameObject.SetActive(true);
	
		textScoresTitle.Text = Localization.GetString(Localization.StringKey.UI_MenuScoresPanelView_Title);
		buttonResetScores.Text = Localization.GetString(Localization.StringKey.UI_MenuScoresPanelView_Reset_Button);
		
		// load scores
		List<Leaderboard.LeaderboardEntry> entries = Leaderboard.Instance.GetEntries();
		// The loop runs over scoreViews.Count, not over the entries, so GetEntries must return at
		// least as many entries as there are rows. Ranks start at 1, so x = 0 shows "1)".
		for (int x=0; x<scoreViews.Count; x++)
		{
			scoreViews[x].LoadEntry(x + 1, entries[x]);
		}
		
	}
	
	public void Hide()
	{
		gameObject.SetActive(false);
	}
	
	public void ShowResetDialog()
	{	
		// The controller is looked up by tag on each call instead of being cached.
		MenuSystemViewController menuSystemViewController = GameObject.FindGameObjectWithTag(MenuSystemViewController.kTag).GetComponent<MenuSystemViewController>();
		menuSystemViewController.dialogMainMenu.ShowWithButtons(Localization.GetString(Localization.StringKey.UI_MenuScoresPanelView_ResetDialog_Description), Localization.GetString(Localization.StringKey.UI_MenuScoresPanelView_ResetDialog_Confirm ), ConfirmResetScores, Localization.GetString(Localization.StringKey.UI_MenuScoresPanelView_ResetDialog_Cancel), CancelResetScores);
		AudioManager.Instance.PlaySFx( AudioManager.Instance.optionsMenuResetScoresSelected );
	}
	
	public void ConfirmResetScores()
	{
		Leaderboard.Instance.ResetLeaderboard();
		// Show reloads the cleared leaderboard and rewrites every row.
		Show();
	}
	
	/// <summary>
	/// Empty handler given to the dialog as the cancel action, so cancelling changes nothing.
	/// </summary>
	public void CancelResetScores()
	{
	}
}
