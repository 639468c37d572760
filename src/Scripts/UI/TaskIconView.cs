/*
 * Drives one task icon: a border chosen by monster or location, a central icon animation, an
 * optional quantity badge and a lightning effect that marks completion. Each LoadModel overload
 * first calls Visible(true), which unhides the badge, then maps the notification or roll type to
 * an icon animation and decides whether the badge stays shown. SetCompleted, SetEnabled and
 * SetScale then recolour or resize the same sprites, and SetCompleted and SetEnabled leave the
 * icon untinted when it has no current sprite.
 */
using UnityEngine;
using System.Collections.Generic;

public class TaskIconView : MonoBehaviour
{
	public PackedSprite imageNumberBorder;
	public SpriteText 	textCount;
	public SuperSprite 	superIcon;
	
	public PackedSprite imageBorder;
	public PackedSprite imageLightning;
	
	public GameNotification 	Model
	{
		get 	{ return modelObject; }
	}
	
	private GameNotification modelObject;
	
	private float kBorderSize = 2.0f;
	private float kIconSize = 1.8f;
	private float kQtyBorderSize = 1.2f;
	private float kQtyTextSize = 0.8f;
	
	private List<EZAnimation> curAnimations = new List<EZAnimation>();
	
	static private EZAnimation.Interpolator bgq;
	static private EZAnimation.Interpolator bgr;
	
	/// <summary>
	/// Green tint that SetCompleted applies to the icon when it is marked done.
	/// </summary>
	static private Color kCompleteColor = new Color(0.0f, 0.75f, 0.0f, 1.0f);
	
	
	public void LoadModel(bool isMonster, GameNotification toLoad)
	{
		Visible(true);
		LoadBorder(isMonster);
		
		// Sanity and stamina set this so their badge always shows, even for a value of 0 or 1.
		bool IsResource = false;
		switch (toLoad.ID)
		{
		case GameNotification.GameNotificationType.ClockAdvance:
			superIcon.PlayAnim("AdvanceClock");
			break;
		case GameNotification.GameNotificationType.SanityCurrent:
			superIcon.PlayAnim("Sanity");
			IsResource = true;
			break;
		case GameNotification.GameNotificationType.StaminaCurrent:
			superIcon.PlayAnim("Stamina");
			IsResource = true;
			break;
		case GameNotification.GameNotificationType.UniqueItemCurrent:
			superIcon.PlayAnim("UniqueItem");
			break;
		
		// enables / locks
		case GameNotification.GameNotificationType.DieRed:
			superIcon.PlayAnim("LockRed");
			break;
		case GameNotification.GameNotificationType.DieYellow:
			superIcon.PlayAnim("LockYellow");
			break;
		case GameNotification.GameNotificationType.DieGreen:	
			superIcon.PlayAnim("LockGreen");
			break;
		case GameNotification.GameNotificationType.ClueCurrent:
			superIcon.PlayAnim("Clue");
			break;
		case GameNotification.GameNotificationType.Midnight:	
			superIcon.PlayAnim("Midnight");
			break;
		case GameNotification.GameNotificationType.Doom:	
			superIcon.PlayAnim("Doom");
			break;
		case GameNotification.GameNotificationType.GlobalLockAllies:
			superIcon.PlayAnim("LockAllies");
			break;
		default:
			Debug.LogWarning("TaskIconView - Unable to find conversion of task result: " + toLoad.ID + " to icon");
			break;
		}
		
		modelObject = toLoad;
		
		// Puts the badge one unit from the origin in the direction of the parent's local position,
		// then sets its depth to the parent's z plus this object's z. A parent at (3, 4, 0) gives
		// x 0.6 and y 0.8.
		Vector3 anchor = transform.parent.localPosition;
		anchor.Normalize();
		anchor.z = transform.parent.localPosition.z + transform.localPosition.z;
		imageNumberBorder.gameObject.transform.localPosition = anchor;
		imageLightning.Hide(true);
		
		// Other notifications show a badge only when Data is larger than 1 in size: Data 1 or -1
		// hides it, while -2 shows "-2".
		if (IsResource || Mathf.Abs(toLoad.Data) > 1)
		{		
			imageNumberBorder.Hide(false);
			textCount.Text = toLoad.Data.ToString();
		}
		else
		{
			imageNumberBorder.Hide(true);
			textCount.Text = string.Empty;
		}
	}
	
	public void SetScale(float scalePer, bool isAnimated, float animDuration)
	{
		// The animated branch only stops and forgets tracked animations and does not resize. The
		// plain branch scales each base size, so scalePer 0.5 gives border 1.0, icon 0.9, badge
		// 0.6 and text 0.4.
		if (isAnimated)
		{
			while (curAnimations.Count > 0)
			{
				List<EZAnimation> tmp = new List<EZAnimation>(curAnimations);
				foreach (var anim in tmp)
				{
					anim.Stop();
				}
				tmp.Clear();
			}
				
			curAnimations.Clear();
		}
		else
		{
			imageBorder.SetSize(kBorderSize * scalePer, kBorderSize * scalePer);
			superIcon.CurrentSprite.SetSize(kIconSize * scalePer, kIconSize * scalePer);
			imageNumberBorder.SetSize(kQtyBorderSize * scalePer, kQtyBorderSize * scalePer);
			textCount.SetCharacterSize(kQtyTextSize * scalePer);
		}
	}
	
	public void LoadModel(bool isMonster, RollRequirement toLoad)
	{
		Visible(true);
		LoadBorder(isMonster);
		
		switch (toLoad.roll)
		{
		case RollRequirement.RollType.Investigation:
			superIcon.PlayAnim("Investigation");
			break;
		case RollRequirement.RollType.Lore:
			superIcon.PlayAnim("Lore");
			break;
		case RollRequirement.RollType.Peril:
			superIcon.PlayAnim("Peril");
			break;
		case RollRequirement.RollType.Terror:
			superIcon.PlayAnim("Terror");
			break;
		case RollRequirement.RollType.AmuletObsidian:
			superIcon.PlayAnim("CthulhuAmulet1");
			break;
		case RollRequirement.RollType.AmuletHydra:
			superIcon.PlayAnim("CthulhuAmulet2");
			break;
		case RollRequirement.RollType.AmuletDagon:
			superIcon.PlayAnim("CthulhuAmulet3");
			break;
		
		default:
			Debug.LogWarning("TaskView.ConvertRollRequirementToIcon - Unable to find conversion of roll requirement " + toLoad.roll + " to icon animation state");
			break;
		}

		// only hide if there is 1 requirement
		if (toLoad.qty < 0)
		{
			imageNumberBorder.Hide(false);
			textCount.Text = "X";
		}
		else if (toLoad.qty == 1 && toLoad.roll != RollRequirement.RollType.Investigation)
		{
			imageNumberBorder.Hide(true);
			textCount.Text = string.Empty;
		}
		else
		{
			imageNumberBorder.Hide(false);
			textCount.Text = toLoad.qty.ToString();
		}
			
		// The lightning is hidden and the badge re-anchored only when the badge is shown, so a
		// hidden badge leaves the lightning as it was.
		if (!imageNumberBorder.IsHidden())
		{
			
			imageLightning.Hide(true);
			
			Vector3 anchor = transform.parent.localPosition;
			anchor.Normalize();
			anchor.z = transform.parent.localPosition.z + transform.localPosition.z;
			imageNumberBorder.gameObject.transform.localPosition = anchor;
		}
			
	}

	public void Visible(bool isVisible)
	{
		// Showing does not touch the lightning, which only SetCompleted turns on, while hiding
		// hides it as well.
		if (isVisible)
		{
			superIcon.Hide(false);
			textCount.Hide(false);
			imageBorder.Hide(false);
			imageNumberBorder.Hide(false);
		}
		else
		{
			superIcon.Hide(true);
			textCount.Hide(true);
			imageBorder.Hide(true);
			imageNumberBorder.Hide(true);
			imageLightning.Hide(true);
		}
	}
	
	public void SetCompleted(bool isCompleted, bool withAnimation)
	{
		if (superIcon.CurrentSprite != null)
		{
			if (withAnimation)
			{
				if (isCompleted)
				{
					// Fades linearly to the colour over 0.2 seconds with no delay.
					FadeSprite.Do(superIcon.CurrentSprite, EZAnimation.ANIM_MODE.To, TaskIconView.kCompleteColor, EZAnimation.linear, 0.2f, 0f, null, null);
					// A completed icon drops its count text, while going back to not completed
					// leaves the text as it was.
					textCount.Text = string.Empty;
				}
				else
				{
					FadeSprite.Do(superIcon.CurrentSprite, EZAnimation.ANIM_MODE.To, GameController.kEnabledColor, EZAnimation.linear, 0.2f, 0f, null, null);
				}
			}
			else
			{
				if (isCompleted)
				{
					superIcon.CurrentSprite.SetColor(TaskIconView.kCompleteColor);
					textCount.Text = string.Empty;
				}
				else
				{ 
					superIcon.CurrentSprite.SetColor(GameController.kEnabledColor);
				}
			}
		}
		
		// The lightning follows the completed flag even when the icon has no sprite to tint.
		if (isCompleted)
		{
			imageLightning.Hide(false);
			imageLightning.PlayAnim(0);
		}
		else
		{
			imageLightning.StopAnim();
			imageLightning.Hide(true);
		}
	}
	
	public void SetEnabled(bool isEnabled)
	{
		// an empty sprite that was not populated totally fails at this let it go
		if (isEnabled)
		{
			// With no current sprite, only the frame, badge and text are tinted.
			if (superIcon.CurrentSprite != null)
			{
				superIcon.CurrentSprite.SetColor(GameController.kEnabledColor);
			}
			imageBorder.SetColor(GameController.kEnabledColor);
			imageNumberBorder.SetColor(GameController.kEnabledColor);
			textCount.SetColor(GameController.kEnabledColor);
		}
		else
		{
			if (superIcon.CurrentSprite != null)
			{
				superIcon.CurrentSprite.SetColor(GameController.kDisableColor);
			}
			
			imageBorder.SetColor(GameController.kDisableColor);
			imageNumberBorder.SetColor(GameController.kDisableColor);
			textCount.SetColor(GameController.kDisableColor);
		}
	}
	
	// ================
	// PRIVATE METHODS
	
	protected void LoadBorder(bool isMonster)
	{
		// Monster tasks play the Monster frame animation, and every other task plays the Location
		// one.
		if (isMonster)
		{
			imageBorder.PlayAnim("Monster");
		}
		else
		{
			imageBorder.PlayAnim("Location");
		}
	}
	
}
