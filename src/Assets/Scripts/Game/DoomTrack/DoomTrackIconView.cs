/*
 * Draws one doom track spot. LoadModel shows a Monster or Doom frame for the spot's type and a
 * glow only when the spot is filled, hiding both for a null spot; Hide toggles all three images,
 * skipping unassigned ones.
 */
using UnityEngine;

public class DoomTrackIconView : MonoBehaviour
{
	//logic members
	#region members
	
	//displayed elements
	public PackedSprite imageBorder;
	public PackedSprite imageMain;
	public PackedSprite imageGlow;
	
	
	//image state names
	private const string kDoomIcon = "Doom";
	private const string kDoomMonster = "Monster";
	
	#endregion
	
	/// <summary>
	/// imageBorder is left as it is here; only Hide changes it.
	/// </summary>
	public void LoadModel(DoomTrack.DoomTrackSpot spot)
	{
		if (imageMain != null)
		{
			if (spot == null)
			{
				imageMain.Hide(true);
			}
			else
			{
				imageMain.Hide(false);
			
	            // A type other than these two keeps whatever frame was playing before.
	            switch (spot.Type)
	            {
	                case DoomTrack.DoomTrackSpot.DoomType.Monster:
	                    imageMain.PlayAnim(kDoomMonster);
	                    break;
	                case DoomTrack.DoomTrackSpot.DoomType.Doom:
	                    imageMain.PlayAnim(kDoomIcon);
	                    break;
	            }
			}
		}
		
		if (imageGlow != null)
		{
			if (spot == null)
			{
				imageGlow.Hide(true);
			}
			else
			{
				imageGlow.Hide(false);
				
		        if (spot.Filled)
		        {
		            imageGlow.Hide(false);
		        }
		        else
		        {
		            imageGlow.Hide(true);
		        }
			}
		}
	}
	
	public void Hide(bool isHidden)
	{
		if (imageBorder != null)
		{
			imageBorder.Hide(isHidden);
		}
		
		if (imageMain != null)
		{
			imageMain.Hide(isHidden);
		}
		
		if (imageGlow != null)
		{
			imageGlow.Hide(isHidden);
		}
	}
}
