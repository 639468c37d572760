/// <summary>
/// Tabletop games list: clears Items and adds four fixed OtherProduct entries in this order through
/// LoadOtherProduct.
/// </summary>
public class MenuTabletopGamesView : StoreItemView
{
    protected override void PopulateList()
    {
        this.Items.ClearList(true);

        this.LoadOtherProduct(OtherProduct.ElderSignBoardGame);
        this.LoadOtherProduct(OtherProduct.ArkhamHorror);
        this.LoadOtherProduct(OtherProduct.CallOfCthulhu);
        this.LoadOtherProduct(OtherProduct.MansionsOfMadness);
    }
}
