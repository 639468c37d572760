/*
 * Points the renderer's shared material at an icon texture. LoadInvestigator and LoadMonster turn
 * an ID into a resource name through ImageDatabase, then pass that name and the material to
 * ResourceWrapper. UnloadTexture removes the material from ResourceWrapper's pending texture
 * requests.
 */
using UnityEngine;

public class IconView : MonoBehaviour {
    /// <summary>
    /// The getter and setter read and write sharedMaterial, so any change reaches every renderer
    /// that uses the same material asset.
    /// </summary>
    public Material DynamicMaterial {
        get {
            return gameObject.GetComponent<Renderer>().sharedMaterial;
        }
        set {
            gameObject.GetComponent<Renderer>().sharedMaterial = value;
        }
    }

    public void LoadInvestigator(Investigator toLoad) {
        string fileName = ImageDatabase.ConvertInvestigatorToSquareIconName(toLoad.ID);
        ResourceWrapper.Instance.SetMaterialTexture(fileName, gameObject.GetComponent<Renderer>().sharedMaterial);
    }

    public void LoadMonster(Monster toLoad) {
        string fileName = ImageDatabase.ConvertMonsterToIconResource(toLoad.MonsterTaskID);
        ResourceWrapper.Instance.SetMaterialTexture(fileName, gameObject.GetComponent<Renderer>().sharedMaterial);
    }

    public void LoadNotification(GameNotification toLoad) {
    }

    public void UnloadTexture() {
        ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(gameObject.GetComponent<Renderer>().sharedMaterial);
    }
}
