/*
 * Confirmation dialog for using an inventory item. LoadModel stores the item and the investigator,
 * and must be called before Show. Show fills the effect icon, name, game text and origin icon.
 * Confirm reports the use to GameModel before running the base confirm, while cancel only defers
 * to the base.
 */
using UnityEngine;

public class DialogInventoryItemUseBasic : DialogBase
{
    public SpriteText textDescription;
    public OriginDialogIconView dialogIconView;
    public PackedSprite imageEffect;

    private InventoryItem inventoryItemToUse;
    private Investigator usingInvestigator;

    public void LoadModel(InventoryItem toLoad, Investigator originInvestigator)
    {
        inventoryItemToUse = toLoad;
        usingInvestigator = originInvestigator;
    }

    override public void ConfirmDialog()
    {
        // Reported before base.ConfirmDialog so the game model is updated before the dialog
        // closes.
        GameModel.Instance.InventoryItemUsedByInvestigator(inventoryItemToUse, usingInvestigator);
        base.ConfirmDialog();
    }

    override public void CancelDialog()
    {
        base.CancelDialog();
    }

    override public void Show()
    {
        base.Show();

        ImageDatabase.LoadEffectIconForInventory(inventoryItemToUse, imageEffect);
        textTitle.Text = inventoryItemToUse.Name;
        textDescription.Text = inventoryItemToUse.GameText;
        dialogIconView.LoadInventoryItem(inventoryItemToUse);
    }
}
