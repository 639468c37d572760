/*
 * Shows one notification in the header as an icon and a quantity. LoadNotification hides a
 * quantity of 1 and can show a cross-out image, while LoadNotificationWithForcedText always prints
 * the quantity.
 */
using UnityEngine;

public class HeaderNotificationView : MonoBehaviour
{
    #region members
    
    //displayed elements
    public PackedSprite imageIcon;
    public PackedSprite imageCrossOut;
    public SpriteText textQty;
    
    protected GameNotification model;
    
    #endregion
    
    #region properties
    public GameNotification ModelObject
    {
        get
        {
            return model;
        }
    }
    
    #endregion 
    
    #region public methods
    public void LoadNotification (GameNotification toLoad)
    {
        model = toLoad;
        
        // Inventory rewards take the item from Source and allies take their id from Data; other
        // types turn their type and Data into an animation.
        if (toLoad.ID == GameNotification.GameNotificationType.InventoryRewardCurrent)
        {
            ImageDatabase.LoadIcon(model.Source as InventoryItem, imageIcon);
        }
        else if (toLoad.ID == GameNotification.GameNotificationType.Ally)
        {
            ImageDatabase.LoadAlly((Ally.AllyID)toLoad.Data, imageIcon);
        }
        else
        {
            ImageDatabase.StartAnimForPackedSprite(ImageDatabase.ConvertNotificationToAnimation(model.ID, model.Data), imageIcon);
        }
        
        // AlwaysHideData wins. Otherwise Data is shown unless it is exactly 1 and AlwaysShowData
        // is false: 3 shows 3, 0 shows 0, and 1 shows nothing.
        if (toLoad.AlwaysHideData())
        {
            textQty.Text = string.Empty;
        }
        else if (toLoad.Data > 1 || toLoad.Data <= 0 || toLoad.AlwaysShowData())
        {
            textQty.Text = model.Data.ToString();
        }
        else
        {
            textQty.Text = string.Empty;
        }
        
        if (imageCrossOut != null)
            imageCrossOut.Hide(!toLoad.NeedsCrossOut());
    }
    
    public void LoadNotificationWithForcedText (GameNotification toLoad)
    {
        model = toLoad;
        
        // There is no ally branch, so an ally goes through the animation lookup, and the cross-out
        // image is not changed.
        if (toLoad.ID == GameNotification.GameNotificationType.InventoryRewardCurrent)
        {
            ImageDatabase.LoadIcon(model.Source as InventoryItem , imageIcon);
        }
        else
        {
            ImageDatabase.StartAnimForPackedSprite(ImageDatabase.ConvertNotificationToAnimation(model.ID, model.Data), imageIcon);
        }
        textQty.Text = model.Data.ToString();
    }
    
    #endregion
}
