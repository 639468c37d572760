/// <summary>
/// Lets a dialog reach the dice view of the object that owns it.
/// </summary>
public interface IDialogDieParent
{
	DiceView Dice {get;}
}
