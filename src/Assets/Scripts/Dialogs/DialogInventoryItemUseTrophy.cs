/*
 * Confirms spending trophies on either an investigator's item ability or an ally ability. Each of
 * the two LoadModel overloads sets _isInventory, _trophyCost and the cost text. Show then branches
 * on _isInventory to fill the inventory layout or the ally layout, and ConfirmDialog reports the
 * matching kind of use to GameModel before running the base confirm. In the ally layout, the
 * confirm button is hidden when the active investigator lacks enough trophies or the ally cannot
 * use its ability.
 */
using UnityEngine;

/// <summary>
/// Dialog for the player to confirm using a trophy for a specific reward.
/// </summary>
public class DialogInventoryItemUseTrophy : DialogSpendTrophiesBase
{
    public SpriteText textDescription;
    public OriginDialogIconView dialogIconView;
    public SpriteText textTrophyCost;

    public PackedSprite imageInventoryEffect;
    public AllyAbilityView allyAbilityView;

    private InventoryItem _inventoryItemToUse;
    private Investigator _usingInvestigator;
    private Ally _allyBeingUsed;
    private HeaderViewController _hVC;
    private bool _isInventory;

    public void LoadModel(InventoryItem toLoad, Investigator originInvestigator)
    {
        _inventoryItemToUse = toLoad;
        _usingInvestigator = originInvestigator;
        _isInventory = true;

        // Load the correct trophy amount.
        switch (toLoad.ID)
        {
            case InventoryItem.InventoryID.Investigator_Actress:
            case InventoryItem.InventoryID.Investigator_Entertainer:
            case InventoryItem.InventoryID.Investigator_Dreamer:
                _trophyCost = Investigator.GetAbilityTrophyCost(toLoad.ID);
                break;
        }

        textTrophyCost.Text = _trophyCost.ToString();
    }

    public void LoadModel(Ally toLoad)
    {
        _allyBeingUsed = toLoad;
        _trophyCost = toLoad.Cost;
        _isInventory = false;

        textTrophyCost.Text = _trophyCost.ToString();
    }

    override public void ConfirmDialog()
    {
        // Here the player has decided to use the trophy:
        if (_isInventory == true)
        {
            GameModel.Instance.InventoryItemUsedByInvestigator(_inventoryItemToUse, _usingInvestigator);
        }
        else
        {
            GameModel.Instance.AllyAbilityUsed(_allyBeingUsed);
        }

        // Close the dialog.
        base.ConfirmDialog();
    }

    override public void Show()
    {
        base.Show();

        if (_isInventory == true)
        {
            ShowInventory();
        }
        else
        {
            ShowAlly();
        }
    }

    private void ShowInventory()
    {
        allyAbilityView.SetVisible(false);

        // In the inventory layout confirm is always shown, with no trophy check in this code.
        buttonConfirm.Hide(false);

        imageInventoryEffect.Hide(false);
        ImageDatabase.LoadEffectIconForInventory(_inventoryItemToUse, imageInventoryEffect);

        textTitle.Text = _inventoryItemToUse.Name;
        textDescription.Text = _inventoryItemToUse.GameText;
        dialogIconView.LoadInventoryItem(_inventoryItemToUse);
    }

    private void ShowAlly()
    {
        allyAbilityView.SetVisible(true);

        imageInventoryEffect.Hide(true);

        // For example, 2 trophies against an ally cost of 3 hides confirm, even if the ally could
        // otherwise use its ability.
        bool hide = GameModel.Instance.ActiveInvestigator.Trophies < _allyBeingUsed.Cost ||
            _allyBeingUsed.CanUseAbility() == false;

        buttonConfirm.Hide(hide);

        textTitle.Text = _allyBeingUsed.Name;
        allyAbilityView.LoadAllyAbility(_allyBeingUsed);

        dialogIconView.LoadAlly(_allyBeingUsed.Id);
    }
}
