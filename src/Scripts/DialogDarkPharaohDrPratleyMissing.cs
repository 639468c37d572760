/*
 * A dialog with a text field and an origin icon view; it adds no behaviour to DialogBase.
 */
using UnityEngine;

public class DialogDarkPharaohDrPratleyMissing : DialogBase
{
	public SpriteText DrPratleyInformation;
	public OriginDialogIconView DialogIconView;
}
