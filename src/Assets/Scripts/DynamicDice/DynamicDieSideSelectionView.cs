/*
 * Shows one die face as a radio button. LoadModel stores the face, takes the colour of a rolling
 * die of that type and hooks the button; after that, each value change replays the face frame,
 * coloured when on and grey when off.
 */
using UnityEngine;

public class DynamicDieSideSelectionView : MonoBehaviour
{
    //gui
    public PackedSprite imageIcon;
    public UIRadioBtn button;
    protected Color enabledColor;
	protected Color disabledColor = new Color(0.5f, 0.5f, 0.5f, 1f);
    
    //model stats
    protected Die.DieResult modelResult;
    protected Die.DieType modelType;
    
    public Die.DieResult ResultRepresented
    {
        get { return modelResult; }
    }

    public void LoadModel (Die.DieType newType, Die.DieResult newResult)
    {
        modelResult = newResult;
        modelType = newType;
        // This must run before any value change, or the icon is tinted with the default Color
        // value.
        enabledColor = DieView.GetColorForDieState(modelType, Die.DieState.Rolling);

        button.SetValueChangedDelegate(ButtonValueChanged);

    }
    
    public bool IsSelected()
    {
        return button.Value;
    }
    
    public void SetButtonEnabled(bool isEnabled)
    {
        button.controlIsEnabled = isEnabled;
        imageIcon.Hide(!button.controlIsEnabled);
    }
    
    public void SetButtonValue(bool isOn)
    {
        button.Value = isOn;
        // Calls the handler itself so the tint follows the new value within this call.
        ButtonValueChanged(button);
    }
    
    protected void SetImageEnabled (bool isEnabled)
    {
        string animToPlay = DieView.GetRollAnimFrameName(modelResult);
		if (isEnabled == false)
		{
			imageIcon.SetColor(disabledColor);
		}
		else
		{
			imageIcon.SetColor(enabledColor);
		}

        imageIcon.PlayAnim(animToPlay);

    }
    
    protected void ButtonValueChanged(IUIObject obj)
    {
        SetImageEnabled(button.Value);
    }
}
