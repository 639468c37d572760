/*
 * Fills a square origin icon from either a person, meaning an investigator or ally, or an
 * inventory item. Person portraits are loaded as textures onto the mesh's shared material with the
 * sprite hidden; other items draw through the sprite with the mesh hidden. For items, a border and
 * a small type badge are picked from the item type. Persons always get the untyped border with no
 * badge.
 */
using UnityEngine;

public class OriginDialogIconView : MonoBehaviour
{
    public MeshFilter meshMainIcon;
    public PackedSprite imageMainIcon;
    public PackedSprite imageBorder;
    public PackedSprite imageType;    
    /// <summary>
    /// Animation names played on the border and type sprites; the typed border is used only
    /// together with a badge.
    /// </summary>
    private const string kGenericBorder = "NoType";
    private const string kTypedBorder = "Type";
    private const string kCommonIcon = "Common";
    private const string kSpellIcon = "Spell";
    private const string kUniqueIcon = "Unique";
    private const string kClueIcon = "Clue";

	public void LoadInvestigator( Investigator.InvestigatorID toLoadID )
	{
        LoadPerson(ImageDatabase.ConvertInvestigatorToSquareIconName(toLoadID));        
    }

	public void LoadAlly( Ally.AllyID toLoadId )
	{
        LoadPerson(ImageDatabase.ConvertAllyToSquareResourceName(toLoadId));        
    }

    /// <summary>
    /// Shared by both person loaders; only the resource name differs, taken from ImageDatabase for
    /// the investigator or ally ID.
    /// </summary>
    private void LoadPerson( string imagePath )
    {
        // don't show any special type
        imageBorder.PlayAnim(kGenericBorder);        
        imageType.Hide(true);
        
        // special handling for person icons, since we load them as resources and assign to materials
        meshMainIcon.gameObject.SetActive( true );
        imageMainIcon.Hide( true );
        // The texture goes on sharedMaterial, so every renderer using that material shows the same
        // image.
        ResourceWrapper.Instance.SetMaterialTexture( imagePath, meshMainIcon.GetComponent<Renderer>().sharedMaterial );
    }

	public void LoadInventoryItem( InventoryItem toLoad )
	{               
        // handle borders/type first (gets overwritten by below loading in rare case)
        imageType.Hide( false );
        // Common, unique, spell and clue items get the typed border plus a matching badge; any
        // other type gets the plain border and no badge.
        switch( toLoad.Type )
		{            
			case InventoryItem.InventoryType.CommonItem:
                imageBorder.PlayAnim( kTypedBorder );                
                imageType.PlayAnim( kCommonIcon );
                break;
			case InventoryItem.InventoryType.UniqueItem:
                imageBorder.PlayAnim( kTypedBorder );
                imageType.PlayAnim( kUniqueIcon );
                break;
			case InventoryItem.InventoryType.Spell:
                imageBorder.PlayAnim( kTypedBorder );
                imageType.PlayAnim( kSpellIcon );
                break;
			case InventoryItem.InventoryType.Clue:
                imageBorder.PlayAnim( kTypedBorder );
                imageType.PlayAnim( kClueIcon );
                break;
			default:
                imageBorder.PlayAnim( kGenericBorder );
                imageType.Hide( true );
				break;
		}
        
        // special handling for investigator/ally icons, since we load them as resources and assign to materials
        switch( toLoad.ID )
        {
            // Only these investigator and ally IDs take the material path and hide the sprite;
            // their border and badge still come from the type switch above.
            case InventoryItem.InventoryID.Investigator_Professor:
            case InventoryItem.InventoryID.Investigator_Gangster:
            case InventoryItem.InventoryID.Investigator_Photographer:
            case InventoryItem.InventoryID.Investigator_Researcher:
            case InventoryItem.InventoryID.Investigator_Dilettante:
            case InventoryItem.InventoryID.Investigator_Doctor:
            case InventoryItem.InventoryID.Investigator_PrivateEye:
            case InventoryItem.InventoryID.Investigator_Psychologist:
            case InventoryItem.InventoryID.Investigator_Handyman:
            case InventoryItem.InventoryID.Investigator_Drifter:
            case InventoryItem.InventoryID.Investigator_Entertainer:
            case InventoryItem.InventoryID.Investigator_Psychic:
            case InventoryItem.InventoryID.Investigator_Actress:
            case InventoryItem.InventoryID.Investigator_Urchin:
            case InventoryItem.InventoryID.Investigator_MartialArtist:
            case InventoryItem.InventoryID.Investigator_Dreamer:
            case InventoryItem.InventoryID.Ally_Researcher:
            case InventoryItem.InventoryID.Ally_MonsterHunter:
            case InventoryItem.InventoryID.Ally_FortuneTeller:
                meshMainIcon.gameObject.SetActive( true );
                imageMainIcon.Hide( true );
                ResourceWrapper.Instance.SetMaterialTexture( ImageDatabase.ConvertInventoryItemToResource( toLoad.ID ), 
                                                    meshMainIcon.GetComponent<Renderer>().sharedMaterial );
                break;
            // Every other ID switches back to the sprite and hides the mesh, so reloading a view
            // that showed a portrait with an ordinary item does not leave the old portrait
            // visible.
            default:
                meshMainIcon.gameObject.SetActive( false );
                imageMainIcon.Hide( false );
                ImageDatabase.LoadIcon( toLoad, imageMainIcon );
                break;
        }        
	}
}
