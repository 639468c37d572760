/*
 * Drives the game over score screen: it shows the final score, a victory or defeat footer, and the
 * leaderboard ranking that score would get. When the ranking is positive, a name field and a save
 * button appear and the field is prefilled. Pressing save or committing the field stores the
 * trimmed name in SaveGameName for other code to read. ResetSaveGameName clears that name, so the
 * next LoadModel falls back to the default name.
 */
using UnityEngine;

public class ResultsScoreView : MonoBehaviour
{
	public SpriteText textTitle;
	public SpriteText textScoreLabel;
	public SpriteText textScore;
	public SpriteText textFooter;
	public SpriteText textRanking;
	public UITextField textFieldName;
	public UIButton buttonSave;
	public UIButton buttonBreakdown;

	private string saveGameName = string.Empty;

	// The name the score goes under in the leaderboard; empty when none was saved.
	public string SaveGameName
	{
		get { return saveGameName; }
	}

	void Awake()
	{
		buttonSave.scriptWithMethodToInvoke = this;
		// The button invokes the method by its name string, so this string must match a method on
		// this script.
		buttonSave.methodToInvoke = "SaveButtonPressed";

		// Committing the keyboard saves the name too.
		textFieldName.scriptWithMethodToInvoke = this;
		textFieldName.methodToInvoke = "SaveButtonPressed";
	}

	public void LoadModel()
	{
		textTitle.Text = Localization.GetString(Localization.StringKey.UI_ResultsScoreView_GameOver);
		textScoreLabel.Text = Localization.GetString(Localization.StringKey.UI_ResultsScoreView_FinalScore);
		buttonSave.Text = Localization.GetString(Localization.StringKey.UI_ResultsScoreView_ButtonSave);
		buttonBreakdown.Text = Localization.GetString(Localization.StringKey.UI_ResultsScoreView_BreakdownButton);

		int score = ScoreKeeper.Instance.CalculateEndGameScore();
		textScore.Text = score.ToString();

		if (GameModel.Instance.EndReason == GameModel.GameOverReason.Victory)
		{
			textFooter.Text = Localization.GetString(Localization.StringKey.UI_ResultsScoreView_FooterTopVictory);
		}
		else
		{
			textFooter.Text = Localization.GetString(Localization.StringKey.UI_ResultsScoreView_FooterTopDefeat);
		}

		int ranking = Leaderboard.Instance.GetRankingForScore(score);
		// A ranking of zero or less means the score does not place. In that case the field and
		// button are hidden and the save button is disabled.
		bool canEnterName = ranking > 0;
		if (canEnterName)
		{
			textRanking.Text = Localization.GetString(Localization.StringKey.UI_ResultsScoreView_NewRanking) + " " + ranking.ToString();
			// A name already stored on this view takes priority over the default, so reloading the
			// model keeps it.
			textFieldName.Text = saveGameName != string.Empty ? saveGameName : DefaultName();
		}
		else
		{
			textRanking.Text = Localization.GetString(Localization.StringKey.UI_ResultsScoreView_FailRanking);
		}

		textFieldName.gameObject.SetActive(canEnterName);
		buttonSave.gameObject.SetActive(canEnterName);
		buttonSave.controlIsEnabled = canEnterName;
	}

	public void ResetSaveGameName()
	{
		saveGameName = string.Empty;
	}

	private void SaveButtonPressed()
	{
		// A null field text is treated as empty.
		string entered = textFieldName.Text != null ? textFieldName.Text.Trim() : string.Empty;

		// The field's prompt is not a name.
		if (entered == string.Empty || entered == Localization.GetString(Localization.StringKey.UI_ResultsScoreView_TextField_Default))
		{
			return;
		}

		saveGameName = entered;
		// The trimmed name is written back so the field shows exactly what was stored.
		textFieldName.Text = entered;
	}

	private string DefaultName()
	{
		// With no last name stored, this returns the localized prompt text, which
		// SaveButtonPressed then refuses to store.
		string lastName = GameOptions.Instance.LastHighScoreName;
		if (!string.IsNullOrEmpty(lastName))
		{
			return lastName;
		}

		return Localization.GetString(Localization.StringKey.UI_ResultsScoreView_TextField_Default);
	}
}
