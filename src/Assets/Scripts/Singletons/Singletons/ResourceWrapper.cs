using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Loads textures from the Resources into materials on request and unloads them when no material requests them any more.
/// </summary>
public class ResourceWrapper {
	private static ResourceWrapper myInstance;

	protected Dictionary<Material, string> materialRequests = new Dictionary<Material, string>();	// material -> resource path of its texture
	protected Dictionary<string, Texture> loadedTextures = new Dictionary<string, Texture>();		// resource path -> loaded texture

	public static ResourceWrapper Instance
	{
		get
		{
			if (myInstance == null)
			{
				myInstance = new ResourceWrapper();
			}
			return myInstance;
		}
	}

	/**
	 * Load the texture at the resource path into the material now, and track the request
	 */
	public void SetMaterialTexture(string resourcePath, Material target) {
		if (target == null) {
			return;
		}

		Texture texture;
		if (!loadedTextures.TryGetValue(resourcePath, out texture) || texture == null) {
			texture = Resources.Load(resourcePath, typeof(Texture2D)) as Texture;
			if (texture != null) {
				loadedTextures[resourcePath] = texture;
			}
		}
		target.mainTexture = texture;

		string previousPath;
		bool replaced = materialRequests.TryGetValue(target, out previousPath) && previousPath != resourcePath;
		materialRequests[target] = resourcePath;
		if (replaced) {
			UnloadIfNotRequested(previousPath);
		}
	}

	public void RemoveMaterialFromTextureRequests(Material target) {
		if (target == null) {
			return;
		}

		string path;
		if (materialRequests.TryGetValue(target, out path)) {
			materialRequests.Remove(target);
			UnloadIfNotRequested(path);
		}
	}

	public void ClearAllTextures() {
		materialRequests.Clear();
		foreach (Texture texture in loadedTextures.Values) {
			Resources.UnloadAsset(texture);
		}
		loadedTextures.Clear();
	}

	protected void UnloadIfNotRequested(string resourcePath) {
		if (materialRequests.ContainsValue(resourcePath)) {
			return;
		}

		Texture texture;
		if (loadedTextures.TryGetValue(resourcePath, out texture)) {
			loadedTextures.Remove(resourcePath);
			Resources.UnloadAsset(texture);
		}
	}
}
