/*
 * Shows or hides a set of tentacle sprites by playing their "Appear" animation forward or in
 * reverse. isHiding makes repeated calls return false. The completion delegate hides a sprite only
 * when its animation ends while hiding, so reversed tentacles vanish only after retracting.
 */
using UnityEngine;
using System.Collections.Generic;

public class TentacleView : MonoBehaviour {
	public List<PackedSprite> tentacles;

	private static string kTentacleShow = "Appear";

	private bool isHiding = false;

	void Start () {
		foreach(PackedSprite sprite in tentacles) {
			sprite.SetAnimCompleteDelegate(AnimationDelegateDone);
			sprite.Hide(true);
			isHiding = true;
		}
	}

	public bool Show() {
		if(isHiding) {
			isHiding = false;
			foreach(PackedSprite sprite in tentacles) {
				sprite.Hide(false);
				sprite.PlayAnim(kTentacleShow);
			}
			return true;
		}
		return false;
	}

	public bool Hide() {
		if(!isHiding) {
			isHiding = true;
			foreach(PackedSprite sprite in tentacles) {
				sprite.PlayAnimInReverse(kTentacleShow);
			}
			return true;
		}
		return false;
	}


	protected void AnimationDelegateIconDone(EZAnimation anim) {
	}
	
	protected void AnimationDelegateDone(SpriteBase doneAnim) {
		if(isHiding) {
			doneAnim.Hide(true);
		}
	}
}
