/*
 * Shows a queue of monster and destination pairs one at a time over a darkened screen. Show starts
 * CoroutineDialogStart, which blackens the shared shade, loads the background texture and fades
 * the background mesh up from black. CoroutineShowNextMonster then takes the first queued monster,
 * builds the title, scales in the destination and the monster, and enables confirm after 1.2 s.
 * ConfirmDialog removes that entry, tells the monster it became active and runs
 * CoroutineMoveMonsterToLocation, which shrinks the monster onto the destination and loops back
 * for the next one. When the queue is empty, CoroutineEndDialog fades the background out, unloads
 * textures, restores the shade and reports the dialog ended.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DialogMonsterAppears : DialogBase 
{
	private const string kDialogMainCoroutine = "DialogMain";

	/// <summary>
	/// The title shake currently running. Its completion callback clears it, so the move coroutine
	/// stops only an active shake.
	/// </summary>
	private Crash animScary;
	public TaskView monsterTask;
	public GameObject parentDestination;
	public PackedSprite imageDestinationBorder;
	public Material matLocation;	
	public SpriteText textDestination;
	public MeshFilter meshBG;
	/// <summary>
	/// Keyed by monster, so Dictionary.Add throws ArgumentException if the same monster is queued
	/// twice.
	/// </summary>
	protected Dictionary<Monster, Location> dataQueue = new Dictionary<Monster, Location>(); 
	protected Location destination;
	protected Monster monster;
	protected Vector3 v3MonsterStartPos = new Vector3(-5.8f,-2.5f,-0.4f);
	protected Vector3 v3MonsterStartScale = new Vector3(1.3f,1.3f,1.0f);
	
	private const string kMonsterBGResource = "Monsters/MonsterAppearsBG";
	/// <summary>
	/// Saved when the dialog opens and restored when it ends, so the shared shade returns to its
	/// earlier colour.
	/// </summary>
	protected Color originalShadeColor;

	// MODEL AND CONTROLLER DATA *********************************************************************************************************	

	public void LoadModel(Monster toAddMonster, Location toAddDestination)
	{
		allowDuplicatesInQueue = false;
		// Each call queues one more monster. Calls made while the dialog is showing are picked up
		// by the next CoroutineShowNextMonster.
		dataQueue.Add(toAddMonster, toAddDestination);
	}

	// DIALOG BASE OVERRIDES *********************************************************************************************************	
	public override void Show()
	{
		gameObject.SetActive(true);
		meshBG.gameObject.SetActive(false);
		OnEscapeKey = ConfirmDialog;	
		
		// Whether the confirm button is active is the state gate that ConfirmDialog checks.
		buttonConfirm.gameObject.SetActive(false);	
		StartCoroutine(CoroutineDialogStart());
	}

	public override void ConfirmDialog ()
	{
		// Ignores confirm until a monster has been fully presented, and while one is moving away.
		if(!buttonConfirm.gameObject.activeSelf)
		{
			return;
		}
		List<Monster> monstersToMoveThru = new List<Monster>(dataQueue.Keys);
		// Removes the first key, the same one CoroutineShowNextMonster picked by enumerating the
		// same dictionary.
		dataQueue.Remove(monstersToMoveThru[0]);
		monster.MonsterBecameActive();
		buttonConfirm.gameObject.SetActive(false);
		// StopCoroutine with a name stops only coroutines started with that name, which is why the
		// shake is started by string below.
		StopCoroutine("CoroutineShakeText");
		StartCoroutine(CoroutineMoveMonsterToLocation());
	}	

	public override void Removed()
	{
		// Drops any queued monsters when the dialog is removed.
		dataQueue.Clear();
	}

	// COROUTINES *********************************************************************************************************	

	protected IEnumerator CoroutineDialogStart()
	{
		monsterTask.gameObject.SetActive(false);
		parentDestination.SetActive(false);
		textTitle.Hide(true);
		
		PackedSprite shade =  DialogViewController.Instance.imageShadeAll;
		// The shade belongs to DialogViewController and is shared, so its colour is stored before
		// this dialog blackens it.
		originalShadeColor = shade.color;
		FadeSprite.Do(shade, EZAnimation.ANIM_MODE.To, new Color(0.0f,0.0f,0.0f,1.0f), EZAnimation.linear, 0.5f, 0.0f, null, null);
		
		// The shade takes 0.5 s to reach black. The texture is set after 0.6 s, and the mesh
		// appears after another 0.5 s.
		yield return new WaitForSeconds(0.6f);
		ResourceWrapper.Instance.SetMaterialTexture(kMonsterBGResource, meshBG.GetComponent<Renderer>().sharedMaterial);

		yield return new WaitForSeconds(0.5f);
		meshBG.gameObject.SetActive(true);

		Mesh meshImageBG = meshBG.mesh;
		// Vertex colours start black, so the mesh first shows dark and then brightens.
		Color[] newMeshColors = new Color[meshImageBG.vertices.Length];
		for(int i = 0;i < newMeshColors.Length;i++)
		{
			newMeshColors[i] = new Color(0.0f,0.0f,0.0f,1.0f);
		}
		meshImageBG.colors = newMeshColors;	

		float startTime = Time.time;
		float animDur = 0.5f;
		while(Time.time - startTime < animDur)
		{
			// The brightness grows from 0 toward 1 over 0.5 s; for example, after 0.25 s every
			// vertex is about 0.5 grey.
			float colorVal = EZAnimation.linear(Time.time - startTime,0.0f,1.0f,animDur);
			for(int i = 0;i < newMeshColors.Length;i++)
			{
				newMeshColors[i] = new Color(colorVal,colorVal,colorVal,1.0f);
			}
			meshImageBG.colors = newMeshColors;	
			yield return null;
		}		
		
		StartCoroutine(CoroutineShowNextMonster());			
	}


	protected IEnumerator CoroutineShowNextMonster()
	{		
		// The queue is empty, so the dialog closes. This is reached on the first pass or after the
		// last monster leaves.
		if(dataQueue.Count <= 0)
		{
			StartCoroutine(CoroutineEndDialog());
			yield break;
		}
		
		List<Monster> allKeys = new List<Monster>(dataQueue.Keys);
		if(allKeys.Count == 0)
		{
			gameObject.SetActive(false);
			DialogViewController.Instance.DialogEnded(this);
		}
		
		monster = allKeys[0];
		destination = dataQueue[monster];		
		monsterTask.LoadModel(monster, -1);		
		monsterTask.gameObject.transform.localPosition = v3MonsterStartPos;	
		monsterTask.gameObject.transform.localScale = new Vector3(0.0f,0.0f,1.0f);
		
		// ELDER_THING uses the before-vowel prefix text; every other monster uses the normal
		// prefix.
		if(monster.MonsterTaskID == Monster.MonsterID.ELDER_THING)
		{
			textTitle.Text = Localization.GetString(Localization.StringKey.UI_MonsterAppears_Text_BeforeVowel);
		}
		else
		{
			textTitle.Text = Localization.GetString(Localization.StringKey.UI_MonsterAppears_Text_BeforeNormal);
		}				
		// The title is prefix, then monster name, then suffix.
		textTitle.Text+=monster.Name;
		textTitle.Text+= Localization.GetString(Localization.StringKey.UI_MonsterAppears_Text_After);
		textTitle.Hide(false);

		animScary = Crash.Do(textTitle.gameObject, new Vector3(1.0f,1.0f,0.0f), 0.5f, 0.5f, null, AnimationDelegateAnimScaryDone);
		ResourceWrapper.Instance.SetMaterialTexture(ImageDatabase.ConvertLocationToResourceIconPath(destination.ID), matLocation);
		textDestination.Text = destination.Name;

		AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogMonsterAppears);		
		parentDestination.SetActive(true);
		AnimateScale.Do(parentDestination, 
			EZAnimation.ANIM_MODE.FromTo, 
			new Vector3(0.0f, 0.0f, 1.0f),
			new Vector3(1.0f, 1.0f, 1.0f), EZAnimation.cubicOut, 1.0f,0.0f, null, null);

		monsterTask.gameObject.SetActive(true);
		// Grows to 1.3, the same scale as v3MonsterStartScale.
		AnimateScale.Do(monsterTask.gameObject, EZAnimation.ANIM_MODE.FromTo, 
			new Vector3(0.0f,0.0f,1.0f), 
			new Vector3(1.3f, 1.3f, 1.0f), EZAnimation.cubicOut, 1.0f,0.0f, null, null);

		// Waits 1.2 s, longer than the 1.0 s scale animations, so confirm appears after they
		// finish.
		yield return new WaitForSeconds(1.2f);
		buttonConfirm.gameObject.SetActive(true);

		// Started by name so ConfirmDialog can stop it; if it is not stopped, it shakes the title
		// once more after 3 s.
		StartCoroutine("CoroutineShakeText");			
	}

	protected IEnumerator CoroutineShakeText()
	{
		yield return new WaitForSeconds(3.0f);
		animScary = Crash.Do(textTitle.gameObject, new Vector3(1.0f,1.0f,0.0f), 0.5f, 0.0f, null, AnimationDelegateAnimScaryDone);
		yield break;
	}

	protected IEnumerator CoroutineMoveMonsterToLocation()
	{
		// We can only move on the XY axis, Find the 2D position inside the parent space and move along the XY plane keeping the Z steady.
		Vector3 moveToPos = imageDestinationBorder.transform.position;
		// Converts the border's world position into the monster's parent space and keeps the start
		// z, so the monster moves only in XY.
		moveToPos = monsterTask.transform.parent.InverseTransformPoint(moveToPos);
		moveToPos.z = v3MonsterStartPos.z;						
		// The move takes 0.5 s, the shrink starts at 0.5 s and ends near 1.0 s, and the 1.1 s wait
		// covers both.
		AnimatePosition.Do(monsterTask.gameObject, EZAnimation.ANIM_MODE.FromTo, 
			v3MonsterStartPos, moveToPos, 
			EZAnimation.linear, 0.5f, 0.01f, null, null);
		AnimateScale.Do(monsterTask.gameObject, EZAnimation.ANIM_MODE.To, 
			new Vector3(0.0f, 0.0f, 1.0f),
			EZAnimation.cubicIn, 0.5f, 0.5f, null, null);		
		yield return new WaitForSeconds(1.1f);
		AnimateScale.Do(parentDestination, EZAnimation.ANIM_MODE.To, 
			new Vector3(0.0f, 0.0f, 1.0f),
			EZAnimation.cubicIn, 0.5f, 0.01f, null, null);				
		
		// Stops a shake that is still running; a finished shake has already cleared animScary.
		if(animScary != null)
		{			
			animScary.Stop();			
		}
		textTitle.Hide(true);
		              
		yield return new WaitForSeconds(0.55f);
		// The destination shrinks over 0.5 s with 0.55 s allowed, and then the next queued monster
		// (or the end) follows.
		StartCoroutine(CoroutineShowNextMonster());	
	}
	
	protected IEnumerator CoroutineEndDialog()
	{	
		Mesh meshImageBG = meshBG.mesh;
		// The opposite of the opening fade: vertex colours start white and fall toward 0 over 0.5
		// s.
		Color[] newMeshColors = new Color[meshImageBG.vertices.Length];
		for(int i = 0;i < newMeshColors.Length;i++)
		{
			newMeshColors[i] = new Color(1.0f,1.0f,1.0f,1.0f);
		}
		meshImageBG.colors = newMeshColors;	
		
		float startTime = Time.time;
		float animDur = 0.5f;
		while(Time.time - startTime < animDur)
		{
			float colorVal = EZAnimation.linear(Time.time - startTime,1.0f,-1.0f,animDur);
			for(int i = 0;i < newMeshColors.Length;i++)
			{
				newMeshColors[i] = new Color(colorVal,colorVal,colorVal,1.0f);
			}
			meshImageBG.colors = newMeshColors;	
			yield return null;
		}		

		meshBG.gameObject.SetActive(false);
		// Releases the textures only after the mesh is hidden.
		UnloadTextures();
		
		PackedSprite shade = DialogViewController.Instance.imageShadeAll;
		// Restores the shade colour saved at the start; its completion deactivates the dialog and
		// reports it ended.
		FadeSprite.Do(shade, EZAnimation.ANIM_MODE.To, originalShadeColor , EZAnimation.linear, 0.5f, 0.01f, null, AnimationDelegateEndShadeLighteningDone);		
	}
	
	protected void AnimationDelegateEndShadeLighteningDone(EZAnimation anim)
	{
		gameObject.SetActive(false);
		// Runs last, after the shade has returned to its saved colour.
		DialogViewController.Instance.DialogEnded(this);
	}

	// ANIMATION CALLBACK WRAPPERS *********************************************************************************************************	

	protected void AnimationDelegateAnimScaryDone(EZAnimation anim)
	{
 		// Cleared so CoroutineMoveMonsterToLocation does not call Stop on a shake that has already
 		// finished.
 		animScary = null;
		
	}

	// PROTECTED METHODS *********************************************************************************************************	
	
	protected void LoadTextures()
	{
		ResourceWrapper.Instance.SetMaterialTexture(kMonsterBGResource, meshBG.GetComponent<Renderer>().sharedMaterial);
		ResourceWrapper.Instance.SetMaterialTexture(ImageDatabase.ConvertLocationToResourceIconPath(destination.ID), matLocation);	
		monsterTask.ReloadModel();
	}

	protected void UnloadTextures()
	{
		// Releases the texture requests for both materials and the monster view. It is called once
		// the background fade-out finishes.
		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(meshBG.GetComponent<Renderer>().sharedMaterial);
		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matLocation);			
		monsterTask.UnloadTextures();	
	}

}
