/*
 * Fills a location's info panel: the active effect texts with a single icon, flavor text, trophy
 * value, reward and failure lists, and a fail button. The button's label, or its replacement by
 * instructions, follows the current GameModel state. LoadModel does all of this in one pass, so
 * the panel reflects the game state at the time of the call.
 */
using UnityEngine;

public class LocationInfoView : MonoBehaviour
{
	public SpriteText locationFlavor;
	public SpriteText locationEffect;
	public SpriteText locationTrophy;
	public LocationResultView successes;
	public LocationResultView failures;
	public UIButton failButton;
	public SpriteText textFailInstructions;
	public PackedSprite imageEffectIcon;

	private bool _visible;
	public bool IsVisible { get { return _visible; } }

	// Use this for initialization
	private void Start () {
	}

	public void LoadModel(Location toShow)
	{
		// Set the Effect, if there is one
		System.Collections.Generic.List<LocationEffect> list = toShow.LocationEffects;
		// Cleared before the loop so that reloading does not add to the previous text.
		locationEffect.Text = string.Empty;
		imageEffectIcon.Hide(true);
		foreach (LocationEffect item in list)
		{
			// Inactive effects and empty descriptions are skipped; the remaining descriptions are
			// joined with newlines.
			if (item.IsActive && item.EffectDescriptionWithQualifier != string.Empty)
			{
				if (locationEffect.Text != string.Empty)
				{
					locationEffect.Text += "\n";
				}
				locationEffect.Text += item.EffectDescriptionWithQualifier;
				// All effects share one icon, so the last active effect in the list sets it; for
				// Immediate, the last notification in its Effects wins.
				switch (item.Timing)
				{
				case LocationEffect.EffectTiming.AtMidnight:
					imageEffectIcon.Hide(false);
					ImageDatabase.LoadIcon(GameNotification.GameNotificationType.Midnight, imageEffectIcon);
					break;
				case LocationEffect.EffectTiming.Terror:
					imageEffectIcon.Hide(false);
					ImageDatabase.LoadIcon(GameNotification.GameNotificationType.TerrorEffect, imageEffectIcon);
					break;
				case LocationEffect.EffectTiming.Entry:
					imageEffectIcon.Hide(false);
					ImageDatabase.LoadIcon(GameNotification.GameNotificationType.EntryEffect, imageEffectIcon);
					break;
				case LocationEffect.EffectTiming.StormEffect:
					imageEffectIcon.Hide(false);
					ImageDatabase.LoadIcon(GameNotification.GameNotificationType.StormEffect, imageEffectIcon);
					break;
				case LocationEffect.EffectTiming.Immediate:
					imageEffectIcon.Hide(false);
					foreach (GameNotification effect in item.Effects)
					{
						ImageDatabase.LoadIcon(effect.ID, imageEffectIcon);
					}
					break;
				// Uses the first Ally reward, casting its Data to an ally ID; without such a
				// reward the icon stays hidden.
				case LocationEffect.EffectTiming.GainAlly:
					foreach (GameNotification reward in toShow.Rewards)
					{
						if (reward.ID == GameNotification.GameNotificationType.Ally)
						{
							Ally ally = AllyFactory.Create((Ally.AllyID)reward.Data);
							imageEffectIcon.Hide(false);
							ImageDatabase.LoadAlly(ally.Id, imageEffectIcon);
							break;
						}
					}
					break;
				}
			}
		}
		// Falls back to a localized no-effect text when no active effect had a description.
		if (locationEffect.Text == string.Empty)
		{
			locationEffect.Text = Localization.GetString(Localization.StringKey.LocationEffect_NoEffect);
		}
		locationFlavor.Text = toShow.FlavorText;
		locationTrophy.Text = toShow.TrophyReward.ToString();
		failButton.Hide(false);
		textFailInstructions.Text = string.Empty;
		// Before the first roll, and if the investigator is not stuck, the button reads as repick.
		// In the pre-roll, student post-complete, or post-roll state with no terror effect about
		// to fire, it reads as fail. Otherwise it is hidden and instructions are shown.
		if (GameModel.Instance.State == GameModel.GameState.LocationResolve_PreFirstRoll && !GameModel.Instance.ActiveInvestigator.Stuck)
		{
			failButton.Text = Localization.GetString(Localization.StringKey.UI_LocationInfo_RepickButton);
		}
		else if (GameModel.Instance.State == GameModel.GameState.LocationResolve_StudentPostComplete || GameModel.Instance.State == GameModel.GameState.LocationResolve_PreRoll || (GameModel.Instance.State == GameModel.GameState.LocationResolve_PostRoll && !GameModel.Instance.WillTerrorEffectFire()))
		{
			failButton.Text = Localization.GetString(Localization.StringKey.UI_LocationInfo_FailButton);
		}
		else
		{
			failButton.Hide(true);
			textFailInstructions.Text = Localization.GetString(Localization.StringKey.UI_LocationInfo_FailInstructions);
		}
		System.Collections.Generic.List<GameNotification> rewards = toShow.Rewards;
		successes.LoadModel(rewards);
		System.Collections.Generic.List<GameNotification> failures = toShow.Failures;
		this.failures.LoadModel(failures);
	}
}
