/*
 * One tappable icon in the location pick view, showing either a sprite for a notification type or
 * a textured mesh for a monster or investigator. Each Load method records what is shown as Model,
 * along with the tap callback. Start wires the button to IconTapped by method name, so renaming
 * that method stops taps from arriving.
 */
using UnityEngine;

public class LocationPickInfoIconView : MonoBehaviour
{
	public UIButton buttonInteract;
	public PackedSprite imageIcon;

	public MeshRenderer meshUnique;

	public static float Width = 2.5f;
	/// <summary>
	/// Holds a boxed GameNotificationType, a Monster or an Investigator, depending on which Load
	/// method ran last.
	/// </summary>
	protected object modelObject;
	public object Model { get { return modelObject; } }

	public delegate void LocationPickIconTappedDelegate(LocationPickInfoIconView tappedView);
	protected LocationPickIconTappedDelegate whenTapped;

	// Use this for initialization
	void Start () 
	{
		buttonInteract.scriptWithMethodToInvoke = this;
		buttonInteract.methodToInvoke = "IconTapped";
	}
	
	public void LoadNotification(GameNotification.GameNotificationType toLoad, LocationPickIconTappedDelegate toCallWhenTapped)
	{
		imageIcon.Hide(false);
		meshUnique.gameObject.SetActive(false);
		modelObject = toLoad;
		whenTapped = toCallWhenTapped;
		ImageDatabase.LoadIcon(toLoad, imageIcon);
	}
	
	public void LoadMonster(Monster toLoad, LocationPickIconTappedDelegate toCallWhenTapped, Material matToUse)
	{
		imageIcon.Hide(true);
		meshUnique.gameObject.SetActive(true);
		string textureForResource = ImageDatabase.ConvertMonsterToIconResource(toLoad.MonsterTaskID);
		// The texture goes onto the material passed in, which then becomes the shared material, so
		// other views using the same material show the same texture.
		ResourceWrapper.Instance.SetMaterialTexture(textureForResource, matToUse);
		meshUnique.GetComponent<Renderer>().sharedMaterial = matToUse;
		modelObject = toLoad;
		whenTapped = toCallWhenTapped;
	}
	
	public void LoadInvestigator(Investigator toLoad, LocationPickIconTappedDelegate toCallWhenTapped, Material matToUse)
	{
		imageIcon.Hide(true);
		meshUnique.gameObject.SetActive(true);
		string textureForResource = ImageDatabase.ConvertInvestigatorToSquareIconName(toLoad.ID);
		ResourceWrapper.Instance.SetMaterialTexture(textureForResource, matToUse);
		meshUnique.GetComponent<Renderer>().sharedMaterial = matToUse;
		modelObject = toLoad;
		whenTapped = toCallWhenTapped;
	}

	protected void IconTapped()
	{
		// With no callback stored, a tap is ignored.
		if (whenTapped != null)
		{
			whenTapped(this);
		}
	}
}
