/*
 * Fills the results breakdown screen with localized labels, one text row per score entry from
 * ScoreKeeper, and the total. The end game score is calculated before GetAllScores is read, so the
 * total is in place by the time the rows are built.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class ResultsBreakdownView : MonoBehaviour
{
	public SpriteText textTitle;
	public SpriteText textScores;
	public SpriteText textTotalLabel;
	public SpriteText textTotal;
	public UIButton buttonBack;

	public void LoadModel()
	{
		textTitle.Text = Localization.GetString(Localization.StringKey.UI_ResultsBreakdown_Title);
		textTotalLabel.Text = Localization.GetString(Localization.StringKey.UI_ResultsBreakdown_TotalLabel);
		buttonBack.Text = Localization.GetString(Localization.StringKey.UI_ResultsBreakdown_BackButton);

		// Also fills in the end game parts of the breakdown (doom track, sealed, incapacitated).
		int total = ScoreKeeper.Instance.CalculateEndGameScore();

		// One row per part: name, quantity x points = subtotal
		StringBuilder rows = new StringBuilder();
		List<ScoreKeeper.ScoreKeeperPair> scores = ScoreKeeper.Instance.GetAllScores();
		foreach (ScoreKeeper.ScoreKeeperPair pair in scores)
		{
			// A newline goes before every row except the first, so the text has no trailing line
			// break.
			if (rows.Length > 0)
			{
				rows.Append('\n');
			}
			// The subtotal is computed here rather than read from the pair. For example, a pair
			// with Qty 3 and Multiplier 5 becomes "Name: 3 x 5 = 15".
			rows.Append(pair.Name).Append(": ").Append(pair.Qty).Append(" x ").Append(pair.Multiplier).Append(" = ").Append(pair.Qty * pair.Multiplier);
		}

		textScores.Text = rows.ToString();
		textTotal.Text = total.ToString();
	}
}
