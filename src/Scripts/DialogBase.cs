using UnityEngine;

/// <summary>
/// Base for all dialogs. It slides in from kDefaultShowYOffset above its resting position and
/// answers Escape and Return while Showing is true.
/// </summary>
public class DialogBase : MonoBehaviour
{
    public enum DialogShadeType
    {
        All,
        Dice,
        Blinds,
        None
    }
	
	public enum DialogBGImage
    {
        None,
		Small,
		Large,
		Custom
    }
	
	// functions we need to interface with
    protected delegate void KeyboardInput();
	
	// defaults
	protected const float kDefaultShowYOffset = 23f;
	/// <summary>
	/// Show starts the dialog 23 units above its resting y and moves it down over 0.25 seconds. For
	/// example, a rest y of 10 starts at 33.
	/// </summary>
	protected const float kDefaultShowDuration = 0.25f;
	
	// coroutine names
	protected const string kCoroutineEnd = "CoroutineEndDialog";
	
	// type
	public DialogBase.DialogShadeType shadeType;
    public DialogBase.DialogBGImage bgType;

    // slide it in up from below
    protected Vector3 vDefaultPos;

    // Whether the dialog is in view
    protected bool isShowing;

    // real quick hack. just a simple esc/return key
    protected KeyboardInput OnEscapeKey, OnEnterKey;

    // UI challenge buttons
    public UIButton buttonCancel;
	public UIButton buttonConfirm;

    // title for prompt
    public SpriteText textTitle;
	
	// a new view will looks at all dialogs, and will close old vs new ones
	protected bool allowDuplicatesInQueue = true;

    protected void Update()
    {

        // Keys are ignored unless Showing is set. If both keys go down in the same frame, Escape
        // wins.
        if (isShowing)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // With no handler assigned, Escape falls back to CancelDialog and Return to
                // ConfirmDialog.
                if (OnEscapeKey == null)
                {
                    CancelDialog();
                }
                else
                {
                    OnEscapeKey();
                }
            }
            else if (Input.GetKeyDown(KeyCode.Return))
            {
                if (OnEnterKey == null)
                {
                    ConfirmDialog();
                }
                else
                {
                    OnEnterKey();
                }
            }
        }
    }
	
	public bool Showing
	{
		get
		{
			return isShowing;
		}
		set
		{
			isShowing = value;
		}
	}
	
	public bool AllowDuplicates
	{
		get
		{
			return allowDuplicatesInQueue;
		}
	}

    public virtual void Show()
    {
        // Pull up the dialog so it shows
        gameObject.SetActive(true);
        // The resting position is recorded on every Show. AnimateHide and the hide-done handler
        // both rely on it, so Show must run before a hide.
        vDefaultPos = gameObject.transform.localPosition;

        // Play the general sfx for the dialog box opening
        AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogGenericShow);

        // animation
        Vector3 vOut = vDefaultPos;
        vOut.y = vOut.y + kDefaultShowYOffset;
        AnimatePosition.Do(gameObject, EZAnimation.ANIM_MODE.FromTo, vOut, gameObject.transform.localPosition, EZAnimation.linear, kDefaultShowDuration, 0.0f, null, AnimationDelegateShowAnimationDone);
    }

    public virtual void ConfirmDialog()
    {
        AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogGenericConfirmButton);    // Play the sound for clicking the OK button
        AnimateHide();
    }

    public virtual void CancelDialog()
    {
        AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogGenericCloseButton);
        AnimateHide();
    }

    public virtual void Added()
    {

    }

    public virtual void Removed()
    {

    }

    public virtual string GetBGResourcePath()
    {
        return string.Empty;
    }

    // private
    protected virtual void AnimationDelegateShowAnimationDone(EZAnimation anim)
    {
    }

    /// <summary>
    /// Position is restored before DialogEnded and deactivation, so the next Show records the
    /// resting spot rather than the offset one.
    /// </summary>
    protected virtual void AnimationDelegateHideAnimationDone(EZAnimation anim)
    {
        // fix pos to original
        gameObject.transform.localPosition = vDefaultPos;

        // set done
        DialogViewController.Instance.DialogEnded(this);
        gameObject.SetActive(false);
    }

    protected virtual void AnimateHide()
    {
        // Hide the dialog box
        Vector3 vOut = vDefaultPos;
        vOut.y = vOut.y + kDefaultShowYOffset;
        // The hide-done delegate performs the cleanup. Subclasses that release resources override
        // it and call this base last.
        AnimatePosition.Do(gameObject, EZAnimation.ANIM_MODE.From, vOut, EZAnimation.linear, kDefaultShowDuration, 0.0f, null, AnimationDelegateHideAnimationDone);

        // Play the general sfx for the dialog closing
        AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogGenericHide);
    }
}
