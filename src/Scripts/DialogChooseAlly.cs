/*
 * Lets the player build a two-member party from the two current allies (nyarVC.Model1 and Model2)
 * and a pending newcomer built from nyarVC.PendingAllyId, shown in slots 1 to 3. Taps route
 * through SelectAllyModel, which keeps the chosen ids in a first-in-first-out queue of at most
 * two. It colours the chosen slots, greys the rest and loads each pick into one of nyarVC's ally
 * views. The confirm button appears only with two picks, and confirming hands them to nyarVC and
 * releases the three portrait textures. Show aligns nyarVC's depth to the dialog, and the hide
 * callback restores it.
 */
using UnityEngine;
using System.Collections.Generic;

public class DialogChooseAlly : DialogBase
{
    private static readonly Color kSparkleColor = new Color(255f / 255f, 139f / 255f, 0f / 255f, 255f / 255f);

    private const float kEnabledSaturation = 1f;
    private const float kDisabledSaturation = 0f;
    private const int kAllyCount = 2;

    private Ally _model3;
    private Ally _selectedAlly;
    /// <summary>
    /// Chosen ally ids in pick order; the head is the oldest pick and is the one evicted when a
    /// third ally is chosen.
    /// </summary>
    private Queue<Ally.AllyID> _allies;
    private const float kSparkleZOffset = 0.5f;

    public NyarlathotepViewController nyarVC;

    public SpriteText textInstructions;
    public SpriteText textDescription;
    public UIRadioBtn buttonAlly1;
    public UIRadioBtn buttonAlly2;
    public UIRadioBtn buttonAlly3;
    public AllyAbilityView allyAbilityView;
    public Material matAlly1;
    public Material matAlly2;
    public Material matAlly3;
    public PackedSprite imageDecline1;
    public PackedSprite imageDecline2;
    public PackedSprite imageDecline3;
    public GameObject prefabSparkleBlast;
    public SpriteText textTrophyCost;

    public override void Show()
    {
        base.Show();

        InitializeDialog();

        // nyarVC.OnShowChooseAllyDialog support
        LayoutHelper.SetZDepth(nyarVC.transform, transform.position.z);
        nyarVC.OnShowChooseAllyDialog();
    }

    public override void ConfirmDialog()
    {
        OnClose();
        base.ConfirmDialog();
    }

    #region Private Methods

    private void InitializeDialog()
    {
        _model3 = AllyFactory.Create(nyarVC.PendingAllyId);
        // A fresh queue is made on each showing, so picks from an earlier showing do not carry
        // over.
        _allies = new Queue<Ally.AllyID>(kAllyCount);

        ResourceWrapper.Instance.SetMaterialTexture(ImageDatabase.ConvertAllyToSquareResourceName(nyarVC.Model1.Id), matAlly1);
        ResourceWrapper.Instance.SetMaterialTexture(ImageDatabase.ConvertAllyToSquareResourceName(nyarVC.Model2.Id), matAlly2);
        ResourceWrapper.Instance.SetMaterialTexture(ImageDatabase.ConvertAllyToSquareResourceName(nyarVC.PendingAllyId), matAlly3);

        // Every slot starts desaturated and unselected with its decline overlay hidden; an overlay
        // only appears later, when SetAllyStatus marks that slot as out of the party.
        SetAllyStatus(1, false);
        SetAllyStatus(2, false);
        SetAllyStatus(3, false);
        buttonAlly1.Value = false;
        buttonAlly2.Value = false;
        buttonAlly3.Value = false;
        imageDecline1.Hide(true);
        imageDecline2.Hide(true);
        imageDecline3.Hide(true);

        allyAbilityView.SetVisible(false);
        textTrophyCost.transform.parent.gameObject.SetActive(false);
        textDescription.Text = Localization.GetString(Localization.StringKey.UI_DialogChooseAllyDefaultDescription);
        textInstructions.Text = Localization.GetString(Localization.StringKey.UI_DialogChooseAllyInstructions);
        buttonConfirm.gameObject.SetActive(false);
    }

    #endregion

    #region View Event Handlers

    private void Ally1Tapped()
    {
        SelectAllyModel(1);
        buttonAlly1.Value = true;
    }

    private void Ally2Tapped()
    {
        SelectAllyModel(2);
        buttonAlly2.Value = true;
    }

    private void Ally3Tapped()
    {
        SelectAllyModel(3);
        buttonAlly3.Value = true;
    }

    #endregion

    #region Model Event Handlers

    private void OnClose()
    {
        // Expects exactly two queued ids, matching the two picks that make the confirm button
        // visible.
        Ally.AllyID ally1 = _allies.Dequeue();
        Ally.AllyID ally2 = _allies.Dequeue();

        nyarVC.OnCloseChooseAllyDialog(ally1, ally2);

        _allies.Clear();
        _model3 = null;
        ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matAlly1);
        ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matAlly2);
        ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matAlly3);
    }

    private void OnAllySelectionChanged()
    {
        UpdateDescription();
        allyAbilityView.LoadAllyAbility(_selectedAlly);
    }

    #endregion

    #region Helper Methods

    private void UpdateDescription()
    {
        if (_selectedAlly == null)
        {
            return;
        }

        textDescription.Text = _selectedAlly.GameEffectText;
        textTrophyCost.Text = _selectedAlly.Cost.ToString();
    }

    private void SelectAllyModel(int allySlot)
    {
        Ally allyModel = GetAlly(allySlot);

        // The user is just selecting the current Ally
        if (_selectedAlly == allyModel)
        {
            return;
        }

        AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogGenericSelectionMade);

        _selectedAlly = allyModel;
        OnAllySelectionChanged();

        // Re-tapping an ally that is already queued only changes the description; the queue, slot
        // colours and views stay as they are.
        if (_allies.Contains(_selectedAlly.Id))
        {
            return;
        }
        else
        {
            AllyView allyView = null;
            // A new pick goes into the first ally view that is still empty, unless the eviction
            // below reassigns it.
            if (nyarVC.AllyView1.AllyId == Ally.AllyID.NONE)
            {
                allyView = nyarVC.AllyView1;
            }
            else if (nyarVC.AllyView2.AllyId == Ally.AllyID.NONE)
            {
                allyView = nyarVC.AllyView2;
            }

            // With one ally queued, the slot that is neither the queued ally nor the new pick is
            // greyed as the one left out; for example, with queue [A], tapping C greys B.
            if (_allies.Count == 1)
            {
                Ally.AllyID firstAlly = _allies.Peek();

                if (_model3 != _selectedAlly && _model3.Id != firstAlly)
                {
                    SetAllyStatus(GetSlotNumber(_model3.Id), false);
                }
                else if (nyarVC.Model1 != _selectedAlly && nyarVC.Model1.Id != firstAlly)
                {
                    SetAllyStatus(GetSlotNumber(nyarVC.Model1.Id), false);
                }
                else if (nyarVC.Model2 != _selectedAlly && nyarVC.Model2.Id != firstAlly)
                {
                    SetAllyStatus(GetSlotNumber(nyarVC.Model2.Id), false);
                }
            }

            // With two queued, the oldest pick is dropped, its slot is greyed, and the view that
            // showed it is reused for the new pick; for example, with queue [A, C], tapping B
            // gives [C, B] with B in A's former view.
            if (_allies.Count >= kAllyCount)
            {
                Ally.AllyID allyID = _allies.Dequeue();
                int i = GetSlotNumber(allyID);
                SetAllyStatus(i, false);

                if (nyarVC.AllyView1.AllyId == allyID)
                {
                    allyView = nyarVC.AllyView1;
                }
                else if (nyarVC.AllyView2.AllyId == allyID)
                {
                    allyView = nyarVC.AllyView2;
                }
            }

            _allies.Enqueue(_selectedAlly.Id);
            SetAllyStatus(allySlot, true);
            allyView.LoadAlly(_selectedAlly.Id, false);

            Vector3 vTrophyPos = allyView.transform.position;
            // Places the sparkle 0.5 units lower in z than the ally view it celebrates.
            vTrophyPos.z -= kSparkleZOffset;
            SparkleBlastView.CreateSparkleBlast(prefabSparkleBlast, kSparkleColor, vTrophyPos);
        }

        // Confirm is offered only once exactly two allies are queued.
        buttonConfirm.gameObject.SetActive(_allies.Count == kAllyCount);
    }

    /// <summary>
    /// Slots 1 and 2 are the current allies and slot 3 is the pending one; any other number yields
    /// null.
    /// </summary>
    private Ally GetAlly(int slotNumber)
    {
        switch (slotNumber)
        {
            case 1:
                return nyarVC.Model1;
            case 2:
                return nyarVC.Model2;
            case 3:
                return _model3;
            default:
                return null;
        }
    }

    private int GetSlotNumber(Ally.AllyID id)
    {
        if (nyarVC.Model1.Id == id)
        {
            return 1;
        }
        else if (nyarVC.Model2.Id == id)
        {
            return 2;
        }
        else if (_model3.Id == id)
        {
            return 3;
        }

        // A result of -1 makes SetAllyStatus change nothing, since it ignores slots outside 1 to
        // 3.
        return -1;    // Should never hit this
    }

    private void SetAllyStatus(int slotNumber, bool isInParty)
    {
        Material mat;
        PackedSprite decline;

        switch (slotNumber)
        {
            case 1:
                mat = matAlly1;
                decline = imageDecline1;
                break;
            case 2:
                mat = matAlly2;
                decline = imageDecline2;
                break;
            case 3:
                mat = matAlly3;
                decline = imageDecline3;
                break;
            default:
                return;
        }

        // Party members get saturation 1 and their decline overlay hidden; the others get 0 with
        // the overlay shown.
        mat.SetFloat("_Saturation", isInParty ? kEnabledSaturation : kDisabledSaturation);
        decline.Hide(isInParty);
    }

    protected override void AnimationDelegateHideAnimationDone(EZAnimation anim)
    {
        // Restores the depth that Show changed with SetZDepth, before the base class deactivates
        // the dialog.
        nyarVC.RevertZDepth();
        base.AnimationDelegateHideAnimationDone(anim);
    }

    #endregion
}
