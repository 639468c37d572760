/*
 * Keeps a top-ten score table in memory and persists it through SaveLoadController as flat
 * key/value pairs. The table is reached through a lazily created Instance, whose constructor loads
 * it straight away. Entries stay sorted from highest to lowest score. New scores are inserted in
 * order and the last entry is dropped, so the count stays at ten. Nothing is written back until
 * Save is called.
 */
using System.Collections.Generic;

public class Leaderboard
{
	public class LeaderboardEntry
	{
		public int score;
		public string name;

		/// <summary>
		/// Each key is appended to a per-entry prefix. Entry 3's score is therefore stored under
		/// "ESLeaderboardEntry_3_ESLeaderboardScore".
		/// </summary>
		private const string kKeyScore	=	"_ESLeaderboardScore";
		private const string kKeyName	=	"_ESLeaderboardName";

		public LeaderboardEntry() { score = 0; name = "Default"; }
		public LeaderboardEntry(string newName, int newScore) { score = newScore; name = newName; }


		public void Save(string prefix)
		{
			SaveLoadController.Instance.SetInt(prefix + kKeyScore, score);
			SaveLoadController.Instance.SetString(prefix + kKeyName, name);
		}

		public void Load(string prefix)
		{
			score = SaveLoadController.Instance.GetInt(prefix + kKeyScore);
			name = SaveLoadController.Instance.GetString(prefix + kKeyName);
		}
	}

	private static Leaderboard myInstance = null;
	private List<LeaderboardEntry> entries = new List<LeaderboardEntry>();

	private const string	kPrefixEntry			=	"ESLeaderboardEntry_";
	private const string	kKeyScoreboardSaved		=	"ESLeaderboardSaved";
	private const int		kNumEntries				=	10;

	/// <summary>
	/// Every Leaderboard built this way reads storage at once. On first run it also writes the
	/// default table.
	/// </summary>
	public Leaderboard() { Load(); }

	public static Leaderboard Instance
	{
		get
		{
			if (myInstance == null)
			{
				myInstance = new Leaderboard();
			}

			return myInstance;
		}
	}

	public void Save()
	{
		int index = 0;
		foreach (LeaderboardEntry entry in entries)
		{
			entry.Save(kPrefixEntry + index.ToString());

			++index;
		}

		SaveLoadController.Instance.SetInt(kKeyScoreboardSaved, 1);
	}

	public void Load()
	{
		entries.Clear();

		// The -1 default means the saved flag was never written. Only in that case is the default
		// table created and saved, which also sets the flag to 1 for later loads.
		if (SaveLoadController.Instance.GetInt(kKeyScoreboardSaved, -1) < 0)
		{
			CreateDummyLeaderboard();
			Save();
			return;
		}

		// Always reads exactly kNumEntries slots, however many Save last wrote.
		for (int i = 0; i < kNumEntries; ++i)
		{
			LeaderboardEntry entry = new LeaderboardEntry();
			entry.Load(kPrefixEntry + i.ToString());
			entries.Add(entry);
		}
	}

	public void AddEntry(int newScore, string newName)
	{
		LeaderboardEntry newEntry = new LeaderboardEntry(newName, newScore);
		bool addedEntry = false;
		for (int i = 0; i < entries.Count; ++i)
		{
			// Inserts before the first entry whose score is less than or equal to the new one, so
			// a tie ranks above the existing entry. For example, scores 50, 30, 0 and a new 30
			// give 50, 30(new), 30, 0.
			if (newEntry.score >= entries[i].score)
			{
				entries.Insert(i, newEntry);

				addedEntry = true;
				break;
			}
		}

		if (addedEntry)
		{
			// Drops the lowest entry so the list keeps its size. A score below every entry is
			// discarded without change.
			entries.RemoveAt(entries.Count - 1);
		}
	}

	public int GetRankingForScore(int scoreVal)
	{
		for (int i = 0; i < entries.Count; ++i)
		{
			// Returns a 1-based position using the same >= rule as AddEntry. With scores 50, 30,
			// 0, a score of 30 gives 2. A score below all entries gives -1.
			if (scoreVal >= entries[i].score)
			{
				return i + 1;
			}
		}

		return -1;
	}

	/// <summary>
	/// The list is copied, but the entries themselves are the same objects, so editing one changes
	/// the table.
	/// </summary>
	public List<LeaderboardEntry> GetEntries() { return new List<LeaderboardEntry>(entries); }
	public void ResetLeaderboard() { CreateDummyLeaderboard(); Save(); }

	/// <summary>
	/// Fills the table with ten named entries, all with score 0. Any new score of 0 or more
	/// therefore ranks first against it.
	/// </summary>
	protected void CreateDummyLeaderboard()
	{
		entries.Clear();

		List<Investigator.InvestigatorID> investigators = new List<Investigator.InvestigatorID>();

		investigators.Clear();
		investigators.Add(Investigator.InvestigatorID.DRIFTER);
		investigators.Add(Investigator.InvestigatorID.DOCTOR);
		investigators.Add(Investigator.InvestigatorID.PSYCHOLOGIST);
		investigators.Add(Investigator.InvestigatorID.PRIVATE_EYE);
		entries.Add(new LeaderboardEntry("Joe Diamond", 0));

		investigators.Clear();
		investigators.Add(Investigator.InvestigatorID.RESEARCHER);
		investigators.Add(Investigator.InvestigatorID.SALESMAN);
		investigators.Add(Investigator.InvestigatorID.STUDENT);
		investigators.Add(Investigator.InvestigatorID.DILETTANTE);
		entries.Add(new LeaderboardEntry("Amanda Sharpe", 0));

		investigators.Clear();
		investigators.Add(Investigator.InvestigatorID.GANGSTER);
		investigators.Add(Investigator.InvestigatorID.ARCHAEOLOGIST);
		investigators.Add(Investigator.InvestigatorID.MAGICIAN);
		investigators.Add(Investigator.InvestigatorID.PHOTOGRAPHER);
		entries.Add(new LeaderboardEntry("Gloria Goldberg", 0));

		investigators.Clear();
		investigators.Add(Investigator.InvestigatorID.DRIFTER);
		investigators.Add(Investigator.InvestigatorID.NUN);
		investigators.Add(Investigator.InvestigatorID.MAGICIAN);
		investigators.Add(Investigator.InvestigatorID.DOCTOR);
		entries.Add(new LeaderboardEntry("Harvey Walters", 0));

		investigators.Clear();
		investigators.Add(Investigator.InvestigatorID.STUDENT);
		investigators.Add(Investigator.InvestigatorID.PROFESSOR);
		investigators.Add(Investigator.InvestigatorID.PSYCHOLOGIST);
		investigators.Add(Investigator.InvestigatorID.DOCTOR);
		entries.Add(new LeaderboardEntry("Monterey Jack", 0));

		investigators.Clear();
		investigators.Add(Investigator.InvestigatorID.STUDENT);
		investigators.Add(Investigator.InvestigatorID.PROFESSOR);
		investigators.Add(Investigator.InvestigatorID.PSYCHOLOGIST);
		investigators.Add(Investigator.InvestigatorID.DOCTOR);
		entries.Add(new LeaderboardEntry("Kate Winthrop", 0));

		investigators.Clear();
		investigators.Add(Investigator.InvestigatorID.STUDENT);
		investigators.Add(Investigator.InvestigatorID.PROFESSOR);
		investigators.Add(Investigator.InvestigatorID.PSYCHOLOGIST);
		investigators.Add(Investigator.InvestigatorID.DOCTOR);
		entries.Add(new LeaderboardEntry("Carolyn Fern", 0));

		investigators.Clear();
		investigators.Add(Investigator.InvestigatorID.STUDENT);
		investigators.Add(Investigator.InvestigatorID.PROFESSOR);
		investigators.Add(Investigator.InvestigatorID.PSYCHOLOGIST);
		investigators.Add(Investigator.InvestigatorID.DOCTOR);
		entries.Add(new LeaderboardEntry("Michael McGlen", 0));

		investigators.Clear();
		investigators.Add(Investigator.InvestigatorID.STUDENT);
		investigators.Add(Investigator.InvestigatorID.PROFESSOR);
		investigators.Add(Investigator.InvestigatorID.PSYCHOLOGIST);
		investigators.Add(Investigator.InvestigatorID.DOCTOR);
		entries.Add(new LeaderboardEntry("Dexter Drake", 0));

		investigators.Clear();
		investigators.Add(Investigator.InvestigatorID.STUDENT);
		investigators.Add(Investigator.InvestigatorID.PROFESSOR);
		investigators.Add(Investigator.InvestigatorID.PSYCHOLOGIST);
		investigators.Add(Investigator.InvestigatorID.DOCTOR);
		entries.Add(new LeaderboardEntry("Sister Mary", 0));
	}
}
