/*
 * Fills one leaderboard row, showing the rank as "N)" followed by the entry's name and score.
 */
using UnityEngine;

public class MenuScoreItemView : MonoBehaviour {
	
	public SpriteText textRank;
	public SpriteText textName;
	public SpriteText textPts;
	
	// methods
	public void LoadEntry(int rank, Leaderboard.LeaderboardEntry toLoad)
	{
		textRank.Text = rank.ToString() + ")";
		textName.Text = toLoad.name;
		textPts.Text = toLoad.score.ToString();
	}
}
