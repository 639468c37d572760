/*
 * Presents investigators who have died or gone insane, one per Show. LoadModel queues an
 * investigator, and Show dequeues the next one, loads three textures, resets saturation and
 * position, and starts CoroutineDisplayStatus. That coroutine partly lowers the blinds, slides the
 * portrait in, fades its saturation to zero, stamps Dead or Insane, and then runs
 * CoroutineEndDialog. CoroutineEndDialog closes the blinds fully, restores saturation, releases
 * the texture requests and calls the base cancel. CancelDialog stops the status coroutine and goes
 * straight to the end coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DialogInvestigatorDeadController : DialogBase
{
    public Material matBG;
    public MeshFilter meshInvestigatorImage;
    public PackedSprite imageStatus;
    public PackedSprite imageStamp;
    public Material matDeath;
    private const string kMatDeathResource = "Atlases/InvestigatorDeath";
    /// <summary>
    /// Each Show dequeues one investigator, so every Show needs an earlier LoadModel; the
    /// modelLoading set in LoadModel is overwritten by Show.
    /// </summary>
    private Queue<Investigator> pendingDeaths = new Queue<Investigator>();
    private Investigator modelLoading;

    private Vector3 v3InvestigatorStartPos = new Vector3(25.0f, -1.5f, 0.0f);
    private Vector3 v3InvestigatorStopPos = new Vector3(0.0f, -1.5f, 0.0f);
    private float kInvestigatorPosDur = .5f;
    private const string kDeathString = "Dead";
    private const string kInsaneString = "Insane";
    private const float kDesaturationTime = .5f;
    private const float kStampDuration = .5f;
    /// <summary>
    /// Fraction of the full blind animation used while the status is shown; the end coroutine
    /// passes 1 to close them completely.
    /// </summary>
    private const float kShadesPercent = .4f;
    /// <summary>
    /// The stamp turns from 80 to -20 degrees about z and shrinks from double size to normal over
    /// kStampDuration.
    /// </summary>
    private Vector3 v3StampStartRotation = new Vector3(0.0f, 0.0f, 80.0f);
    private Vector3 v3StampEndRotation = new Vector3(0.0f, 0.0f, -20.0f);
    private Vector3 v3StampStartScale = new Vector3(2.0f, 2.0f, 1.0f);
    private Vector3 v3StampEndScale = new Vector3(1.0f, 1.0f, 1.0f);

    public void LoadModel(Investigator toLoad)
    {
        pendingDeaths.Enqueue(toLoad);
        modelLoading = toLoad;
    }

    override public void Show()
    {
        modelLoading = pendingDeaths.Dequeue();

        gameObject.SetActive(true);
        LoadTextures();

        // The background starts mid-grey and is darkened to 0.35 when the stamp appears.
        matBG.color = new Color(.5f, .5f, .5f, 1f);
        // Saturation is set on the shared material, so changes carry over between uses; that is
        // why both Show and CoroutineEndDialog reset it to 1.
        meshInvestigatorImage.GetComponent<MeshRenderer>().sharedMaterial.SetFloat("_Saturation", 1.0f);
        meshInvestigatorImage.gameObject.transform.localPosition = v3InvestigatorStartPos;
        textTitle.Text = modelLoading.Name;

        imageStamp.Hide(true);
        imageStatus.Hide(true);

        // coroutine to continue after kDefaultShowDuration
        StartCoroutine("CoroutineDisplayStatus");
    }

    override public void CancelDialog()
    {
        StopCoroutine("CoroutineDisplayStatus");
        StartCoroutine(CoroutineEndDialog());
    }

    protected void LoadTextures()
    {
        // Loads the three textures that UnloadTextures later releases: the death atlas, the
        // campaign's map-style background and the investigator's portrait.
        ResourceWrapper.Instance.SetMaterialTexture(kMatDeathResource, matDeath);
        string inScreenSource = ImageDatabase.ConvertMapStyleIntoTransitionBGResource(GameModel.Instance.Campaign);
        ResourceWrapper.Instance.SetMaterialTexture(inScreenSource, matBG);
        string resource = ImageDatabase.ConvertInvestigatorToHeroResourceName(modelLoading.ID);
        ResourceWrapper.Instance.SetMaterialTexture(resource, meshInvestigatorImage.GetComponent<MeshRenderer>().sharedMaterial);
    }

    protected void UnloadTextures()
    {
        ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(meshInvestigatorImage.GetComponent<MeshRenderer>().sharedMaterial);
        ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matBG);
        ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matDeath);
    }

    protected IEnumerator CoroutineEndDialog()
    {
        HeaderViewController hVC = (HeaderViewController)GameObject.FindGameObjectWithTag(HeaderViewController.kTag).GetComponent<HeaderViewController>();
        // The blind animation returns a duration, and the wait lasts that long before the textures
        // are released and the base cancel runs.
        yield return new WaitForSeconds(hVC.transitionBlinds.AnimateBlindsStandardSpeed(1f));
        meshInvestigatorImage.GetComponent<MeshRenderer>().sharedMaterial.SetFloat("_Saturation", 1.0f);
        UnloadTextures();
        base.CancelDialog();
    }

    protected IEnumerator CoroutineDisplayStatus()
    {
        yield return new WaitForSeconds(kDefaultShowDuration);

        HeaderViewController hVC = (HeaderViewController)GameObject.FindGameObjectWithTag(HeaderViewController.kTag).GetComponent<HeaderViewController>();
        yield return new WaitForSeconds(hVC.transitionBlinds.AnimateBlindsStandardSpeed(kShadesPercent));

        AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogInvestigatorLostEnterInvestigator);
        AnimatePosition.Do(meshInvestigatorImage.gameObject, EZAnimation.ANIM_MODE.FromTo, v3InvestigatorStartPos, v3InvestigatorStopPos, EZAnimation.cubicOut, kInvestigatorPosDur, 0, null, null);
        yield return new WaitForSeconds(kInvestigatorPosDur);
        AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogInvestigatorLostInvestigatorStop);

        // Linear fade: at 0.25 s of the 0.5 s period, per is 0.5 and saturation is 0.5.
        float startTime = Time.time;
        while (Time.time - startTime < kDesaturationTime)
        {
            float per = (Time.time - startTime) / kDesaturationTime;
            meshInvestigatorImage.GetComponent<MeshRenderer>().sharedMaterial.SetFloat("_Saturation", 1.0f - per);
            yield return null;
        }
        // Forces exactly zero, because the last loop frame can leave saturation slightly above 0.
        meshInvestigatorImage.GetComponent<MeshRenderer>().sharedMaterial.SetFloat("_Saturation", 0.0f);

        // Any status other than Deceased shows the Insane animations and sound.
        if (modelLoading.Status == Investigator.InvestigatorState.Deceased)
        {
            imageStatus.PlayAnim(kDeathString);
            imageStamp.PlayAnim(kDeathString);
            AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogInvestigatorLostDead);
        }
        else
        {
            imageStatus.PlayAnim(kInsaneString);
            imageStamp.PlayAnim(kInsaneString);
            AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogInvestigatorLostInsane);
        }

        imageStatus.Hide(false);
        matBG.color = new Color(.35f, .35f, .35f, 1f);
        imageStamp.Hide(false);
        AnimateRotation.Do(imageStamp.gameObject, EZAnimation.ANIM_MODE.FromTo, v3StampStartRotation, v3StampEndRotation, EZAnimation.linear, kStampDuration, 0, null, null);
        AnimateScale.Do(imageStamp.gameObject, EZAnimation.ANIM_MODE.FromTo, v3StampStartScale, v3StampEndScale, EZAnimation.linear, kStampDuration, 0, null, null);

        // The hit sound plays as the stamp animation ends, then the result holds for 2 s before
        // the dialog ends.
        yield return new WaitForSeconds(kStampDuration);
        AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogInvestigatorLostStampHit);
        yield return new WaitForSeconds(2.0f);

        StartCoroutine(CoroutineEndDialog());
    }
}
