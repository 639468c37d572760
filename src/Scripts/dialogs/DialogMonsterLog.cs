/*
 * Shows the player's monster history one entry at a time. Show reads the log from the game model
 * and then either switches to the empty-state view or picks a starting entry. NextMonster and
 * PrevMonster step curLogIndex, and UpdateArrowsForCurrentIndex clamps it and hides the arrows at
 * either end. LoadMonsterForLogEntry then fills the title, text, location icon and reward views
 * for that entry, and viewing a new entry clears its new flag. Textures are released only once the
 * hide animation finishes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DialogMonsterLog : DialogBase
{
	#region EDITOR VARIABLES
	public GameObject parentNoMonsters;
	public SpriteText textNoMonsters;
	public GameObject parentMonsters;
	public UIButton buttonNext;
	public UIButton buttonPrev;
	public TaskView taskMonster;
	public Material matLocation;
	public SpriteText textMonsterAppears;
	public SpriteText textMonsterFlavor;
	public List<HeaderNotificationView> rewardViews;
	
	/// <summary>
	/// Set on each Show from the model's monster history and indexed by curLogIndex, which must lie
	/// between 0 and Count - 1 whenever an entry is loaded.
	/// </summary>
	private List<MonsterLog.MonsterLogEntry> monsterLogEntries;
	private int curLogIndex;

	#endregion
	#region INTERNAL MEMBERS

	/// <summary>
	/// Ends of the row that the reward views are laid out across; the z of startRewardPos is reused
	/// for every view.
	/// </summary>
	private	Vector3 startRewardPos = new Vector3(-3.0f, -7.5f, 0.0f);
	private	Vector3 endRewardPos = new Vector3(3.0f, -7.5f, 0.0f);

	#endregion
	#region ACCESSORS
	#endregion
	#region INHERITED METHODS
	
	public override void Show()
	{
		base.Show();

		monsterLogEntries = GameModel.Instance.MonsterHistory.Log;

		if (monsterLogEntries.Count <= 0)
        {
			ShowNoMonsters();
		}
        else
        {
			LoadMonsters();
		}
	}
	
	#endregion
	#region PUBLIC METHODS

    public void NextMonster()
    {
        // The increment may run past the end; UpdateArrowsForCurrentIndex clamps it back before
        // the list is indexed, so the order of these calls matters.
        curLogIndex++;

        UpdateArrowsForCurrentIndex();

        LoadMonsterForLogEntry(monsterLogEntries[curLogIndex]);

        AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogMonsterLogNext);
    }

    public void PrevMonster()
    {
        curLogIndex--;

        UpdateArrowsForCurrentIndex();

        LoadMonsterForLogEntry(monsterLogEntries[curLogIndex]);

        AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogMonsterLogPrev);
    }

	#endregion
	#region INTERNAL METHODS

    protected	override	void	AnimationDelegateHideAnimationDone(EZAnimation anim)
    {
        base.AnimationDelegateHideAnimationDone(anim);
        
        // Texture requests are dropped only after the dialog has finished animating away.
        UnloadTextures();
    }

	protected	void	ShowNoMonsters()
	{
		parentMonsters.SetActive(false);
		parentNoMonsters.SetActive(true);
		
		textTitle.Text = Localization.GetString(Localization.StringKey.UI_MonsterLog_TitlePrefix);
		
		textNoMonsters.Text = Localization.GetString(Localization.StringKey.UI_MonsterLog_NoMonsters);
	}
	
	protected	void	LoadMonsters()
	{
		parentMonsters.SetActive(true);
		parentNoMonsters.SetActive(false);

        // Defaults to the newest entry, and the loop below replaces this with the earliest entry
        // still marked new. For example, with five entries where the third and fifth are new, the
        // index becomes 2 and the title reads (3/5).
        curLogIndex = monsterLogEntries.Count - 1;

        //first see if there are any new monsters and start at the first new one
        for ( int i = 0; i < monsterLogEntries.Count; ++i )
        {
            if (monsterLogEntries[i].isNew)
            {
                curLogIndex = i;
                break;
            }
        }

        UpdateArrowsForCurrentIndex();

        LoadMonsterForLogEntry(monsterLogEntries[curLogIndex]);
	}

    protected	void	LoadMonsterForLogEntry(MonsterLog.MonsterLogEntry toLoad)
    {
        // The title is the prefix followed by the 1-based position and the total, so index 0 of 4
        // gives the prefix plus "(1/4)".
        textTitle.Text = Localization.GetString(Localization.StringKey.UI_MonsterLog_TitlePrefix) + '(' + (curLogIndex + 1).ToString() + '/' + monsterLogEntries.Count.ToString() + ')';

        Monster model = ModelFactory.CreateMonster(toLoad.idMonster);
        Location location = ModelFactory.CreateLocation(toLoad.idLocation);

        // The Elder Thing gets the before-vowel lead-in string; every other monster gets the
        // normal one.
        if (model.MonsterTaskID == Monster.MonsterID.ELDER_THING)
        {
            textMonsterAppears.Text = Localization.GetString(Localization.StringKey.UI_MonsterAppears_Text_BeforeVowel);
        }
        else
        {
            textMonsterAppears.Text = Localization.GetString(Localization.StringKey.UI_MonsterAppears_Text_BeforeNormal);
        }
        textMonsterAppears.Text += model.Name + Localization.GetString(Localization.StringKey.UI_MonsterLog_Appears_Between) + '\"' + location.Name + '\"';

        textMonsterFlavor.Text = model.Flavor;

        taskMonster.LoadModel(model, -1);
        
        ResourceWrapper.Instance.SetMaterialTexture(ImageDatabase.ConvertLocationToResourceIconPath(toLoad.idLocation), matLocation);

        // All reward views are hidden first and then filled in order, with rewardCountActual
        // counting how many are used. There must be at least as many views as the trophy plus the
        // non-negative results.
        foreach (HeaderNotificationView view in rewardViews)
        {
            view.gameObject.SetActive(false);
        }
        int rewardCountActual = 0;
        int rewardTrophy = model.Trophy;

        if (rewardTrophy >= 0) //record any trophies earned
        {
            HeaderNotificationView view = rewardViews[rewardCountActual++];
            view.gameObject.SetActive(true);
            view.LoadNotificationWithForcedText(new GameNotification(GameNotification.GameNotificationType.TrophyCurrent, rewardTrophy));
        }

        List<GameNotification> rewards = (List<GameNotification>)model.Results;

        foreach (GameNotification reward in rewards)
        {
            // Skip Negative Order
            if (reward.IsNegativeEffect())
                continue;

            HeaderNotificationView view = rewardViews[rewardCountActual++];
            view.gameObject.SetActive(true);
            view.LoadNotification(reward);
        }


		Vector2	Grid2DStart = new Vector2(startRewardPos.x, startRewardPos.y);
		Vector2	Grid2DEnd = new Vector2(endRewardPos.x, endRewardPos.y);

		// Only the first rewardCountActual views are positioned, spread between the two row ends.
		List<Vector2>	trophyLayout = LayoutHelper.GridPyramid2DLayoutObjects(rewardCountActual, Grid2DStart, Grid2DEnd, 1, rewardViews.Count);

        for (int i = 0; i < rewardCountActual; ++i)
        {
			rewardViews[i].transform.localPosition = new Vector3(trophyLayout[i].x, trophyLayout[i].y, startRewardPos.z);
        }

        // Only the first viewing of a new entry posts MonsterLogUpdated, with this dialog as the
        // sender.
        if (toLoad.isNew)
        {//clear the new flag after they've seen it
            toLoad.isNew = false;

            //Update the button
            GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.MonsterLogUpdated), this);
        }
    }

    protected void UpdateArrowsForCurrentIndex()
    {
        // Clamps the index into range as well as toggling the arrows; with a single entry, both
        // arrows are hidden.
        if (curLogIndex <= 0)
        {
            curLogIndex = 0;
            buttonPrev.Hide(true);
        }
        else
        {
            buttonPrev.Hide(false);
        }

        if (monsterLogEntries != null && curLogIndex >= monsterLogEntries.Count - 1)
        {
            curLogIndex = monsterLogEntries.Count - 1;
            buttonNext.Hide(true);
        }
        else
        {
            buttonNext.Hide(false);
        }
	}

	protected	void	LoadTextures()
    {
        //nothing to do here (textures are loaded directly to the dynamic materials)
    }

	protected	void	UnloadTextures()
    {
		taskMonster.UnloadTextures();
        ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matLocation);
    }

    #endregion
    #region INTERNAL METHODS
    #endregion
}
