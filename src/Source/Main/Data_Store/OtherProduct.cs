/// <summary>
/// Lists other products; None is first, so it is the enum's default value.
/// </summary>
public enum OtherProduct
{
	None,
	HTMF,
	StarWarsDice,
	ElderSignBoardGame,
	ArkhamHorror,
	MansionsOfMadness,
	CallOfCthulhu,
	BattleloreCommand
}
