/*
 * Shows one ally. LoadAlly sets the artwork, visibility and status; SetAllyViewStatus dims the
 * portrait and switches the status icon on or off; SetGlow and ActivatePassiveGlow animate the
 * ability glow between the same two grey tints.
 */
using UnityEngine;

public class AllyView : MonoBehaviour
{
    public delegate void TappedDelegate(AllyView view);
    /// <summary>
    /// The empty default handler lets Tapped(this) be raised without a null check.
    /// </summary>
    public event TappedDelegate Tapped = delegate { };

    public PackedSprite imageAlly;
    public PackedSprite imageStatus;
    public SimpleSprite imageAbilityGlow;
    
    public Ally.AllyID AllyId;
    private Ally.AllyState _currentState;
    private FadeSprite _glowAnimationLooping;
    private bool _isGlowing = false;
    
    private static readonly Color kEnabledColor  = new Color(0.8f, 0.8f, 0.8f, 1.0f);
    private static readonly Color kDisabledColor = new Color(0.4f, 0.4f, 0.4f, 1.0f);

    public Ally.AllyState CurrentState {get {return _currentState;}}
    
    // event functions
    void Start() 
    {
        // Loads the AllyId set in the inspector, in the NORMAL state and without hiding the
        // object, even when the id is NONE.
        LoadAlly(AllyId, false);
    }

    public void LoadAlly (Ally.AllyID id, bool hideOnEmpty, Ally.AllyState state)
    {
        // ally artwork
        ImageDatabase.LoadAlly (id, imageAlly);
        this.AllyId = id;

        // The object is deactivated only for NONE with hideOnEmpty set, and the artwork and status
        // below are still applied.
        if (id == Ally.AllyID.NONE && hideOnEmpty == true) {
            gameObject.SetActive (false);
        }

        // set status
        this.SetAllyViewStatus(state);

        // set glow
        imageAbilityGlow.Hide(true);
        _isGlowing = false;
    }
    
    public void LoadAlly (Ally.AllyID id, bool hideOnEmpty)
    {
        this.LoadAlly(id, hideOnEmpty, Ally.AllyState.NORMAL);
    }
    
    public void SetAllyViewStatus(Ally.AllyState newStatus)
    {
        // LOCKED dims the portrait but hides the status icon. DEAD and INSANE dim the portrait and
        // show the icon. Any other state shows the portrait in the brighter tint with no icon.
        switch (newStatus)
        {
        case Ally.AllyState.LOCKED:
            imageStatus.Hide(true);
            imageAlly.Color = kDisabledColor;
            break;
        case Ally.AllyState.DEAD:
            imageStatus.Hide(false);
            imageAlly.Color = kDisabledColor;
            break;
        case Ally.AllyState.INSANE:
            imageStatus.Hide(false);
            imageAlly.Color = kDisabledColor;
            break;
        default:
            imageStatus.Hide(true);
            imageAlly.Color = kEnabledColor;
            break;
        
        }
        
        // set state
        imageStatus.PlayAnim(Ally.GetStatusImageName(newStatus));
        _currentState = newStatus;
    }

    public void SetGlow(bool canUseAbility)
    {
        // state is the same
        if (_isGlowing == true && canUseAbility == true || 
            _isGlowing == false && canUseAbility == false)
        {
            return;
        }

        // stop previous glow
        if (_glowAnimationLooping != null)
        {
            // Any glow fade still running is stopped before a new one starts or the glow is
            // hidden.
            _glowAnimationLooping.Stop();
        }

        // change glow state
        if (canUseAbility == true)
        {
            imageAbilityGlow.Hide(false);
            imageAbilityGlow.Color = kEnabledColor;
            _glowAnimationLooping = FadeSprite.Do(imageAbilityGlow, EZAnimation.ANIM_MODE.By, kDisabledColor, kEnabledColor, EZAnimation.cubicInOut, -1f, 0f, null, GlowLoopFinished);
            _isGlowing = true;
        }
        else
        {
            imageAbilityGlow.Hide(true);
            imageAbilityGlow.Color = kDisabledColor;
            _isGlowing = false;
        }
    }
    
    void GlowLoopFinished(EZAnimation anim)
    {
        // Clears the handle so that SetGlow won't call Stop on an animation that has already
        // finished.
        _glowAnimationLooping = null;
    }
    
    private void ViewTapped ()
    {
        Tapped(this);
    }

    public void ActivatePassiveGlow () {
        // make the subview object blink to show it can be activated later
        StartCoroutine (CoroutinePassiveGlowCycle ());
    }
    
    /// <summary>
    /// Starts a dim-to-bright fade, waits 0.55 s, ends it and starts a bright-to-dim fade, waits
    /// another 0.55 s, then ends that fade and hides the image, about 1.1 s in all. It never
    /// changes _isGlowing.
    /// </summary>
    private System.Collections.IEnumerator CoroutinePassiveGlowCycle () {
        FadeSprite glowAnimationPassive = null;

        imageAbilityGlow.Hide(false);
        glowAnimationPassive = FadeSprite.Do(imageAbilityGlow, EZAnimation.ANIM_MODE.By, kDisabledColor, kEnabledColor, EZAnimation.cubicInOut, 0.5f, 0.01f, null, null);

        yield return new WaitForSeconds (0.55f);

        glowAnimationPassive.End ();
        glowAnimationPassive = FadeSprite.Do(imageAbilityGlow, EZAnimation.ANIM_MODE.By, kEnabledColor, kDisabledColor, EZAnimation.cubicInOut, 0.5f, 0.01f, null, null);
        
        yield return new WaitForSeconds (0.55f);

        glowAnimationPassive.End ();
        imageAbilityGlow.Hide(true);
    }
}
