/*
 * Shows an ally's game effects, effect text and trophy cost. LoadAllyAbility first hides both
 * effect views, then shows one or two of them, placed according to how many effects the ally has.
 */
using UnityEngine;

public class AllyAbilityView : MonoBehaviour
{

    public SpriteText textDescription;
    public HeaderNotificationView effect1;
    public HeaderNotificationView effect2;
    public SpriteText textTrophyCost;

    private const float kEffect1XOffset = 1.4f;
    private const float kEffect2XOffset = -0.118988f;

    public void LoadAllyAbility(Ally toLoad)
    {
        System.Collections.Generic.List <GameNotification> toDisplay = toLoad.GameEffects;

        SetVisible(false);

        // Exactly two effects sit side by side at x -1.4 and -0.118988. Any other count shows only
        // the first effect, centered at x 0, so the list needs at least one entry, and a third
        // effect is not displayed.
        if (toDisplay.Count == 2)
        {
            effect1.gameObject.SetActive(true);
            Vector3 effectPosition = effect1.transform.localPosition;
            effectPosition.x = -kEffect1XOffset;
            effect1.transform.localPosition = effectPosition;
            effect1.LoadNotification(toDisplay[0]);
            
            effect2.gameObject.SetActive(true);
            effectPosition = effect2.transform.localPosition;
            effectPosition.x = kEffect2XOffset;
            effect2.transform.localPosition = effectPosition;
            effect2.LoadNotification(toDisplay[1]);
        }
        else
        {
            effect1.gameObject.SetActive(true);
            Vector3 effectPosition = effect1.transform.localPosition;
            effectPosition.x = 0f;
            effect1.transform.localPosition = effectPosition;
            effect1.LoadNotification(toDisplay[0]);
        }

        if (textDescription != null)
        {
            textDescription.Text = toLoad.GameEffectText;
        }

        if (textTrophyCost != null)
        {
            // Turns on the parent object of the cost text; nothing in this class turns it off
            // again.
            textTrophyCost.transform.parent.gameObject.SetActive(true);
            textTrophyCost.Text = toLoad.Cost.ToString();
        }
    }

    public void SetVisible(bool isVisible)
    {
        effect1.gameObject.SetActive(isVisible);
        effect2.gameObject.SetActive(isVisible);
    }
}
