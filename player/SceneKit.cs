// Puts the real components of a scene together in code, as the editor's scene files would.
using UnityEngine;

public static class SceneKit
{
	static GameObject prefabHolder;

	public static GameObject Root(string name, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (tag != null)
			go.tag = tag;
		return go;
	}

	public static T Root<T>(string name, string tag = null) where T : Component
	{
		return Root(name, tag).AddComponent<T>();
	}

	public static GameObject Child(GameObject parent, string name, string tag = null)
	{
		GameObject go = Root(name, tag);
		go.transform.parent = parent.transform;
		return go;
	}

	public static T Add<T>(GameObject parent, string name, string tag = null) where T : Component
	{
		return Child(parent, name, tag).AddComponent<T>();
	}

	public static T Add<T>(Component parent, string name, string tag = null) where T : Component
	{
		return Add<T>(parent.gameObject, name, tag);
	}

	// A prefab lives under an inactive holder: it never runs, and Instantiate gives an active clone at the root.
	public static GameObject Prefab(string name)
	{
		if (prefabHolder == null)
		{
			prefabHolder = Root("Prefabs");
			prefabHolder.SetActive(false);
		}
		return Child(prefabHolder, name);
	}

	public static T Prefab<T>(string name) where T : Component
	{
		return Prefab(name).AddComponent<T>();
	}

	// A prefab that several parts of one scene clone is built once for that scene; a new load destroys it with the holder.
	public static GameObject SharedPrefab<T>(ref GameObject cache, string name) where T : Component
	{
		if (cache == null)
			cache = Prefab<T>(name).gameObject;
		return cache;
	}

	// The main camera sits under a rig, as the game moves the rig and reads Camera.main.transform.parent.
	public static Camera MainCamera(string rigName = "CameraRig")
	{
		GameObject rig = Root(rigName);
		return Add<Camera>(rig, "Main Camera", "MainCamera");
	}

	// A control the editor wired to a handler: a tap runs target.Invoke(method).
	public static T Control<T>(GameObject parent, string name, MonoBehaviour target, string method) where T : AutoSpriteControlBase
	{
		T control = SceneKit.Add<T>(parent, name);
		control.scriptWithMethodToInvoke = target;
		control.methodToInvoke = method;
		return control;
	}

	public static T Control<T>(Component parent, string name, MonoBehaviour target, string method) where T : AutoSpriteControlBase
	{
		return Control<T>(parent.gameObject, name, target, method);
	}

	public static UIButton Button(GameObject parent, string name, MonoBehaviour target, string method)
	{
		return Control<UIButton>(parent, name, target, method);
	}

	public static UIButton Button(Component parent, string name, MonoBehaviour target, string method)
	{
		return Control<UIButton>(parent.gameObject, name, target, method);
	}

	public static UIRadioBtn Radio(GameObject parent, string name, MonoBehaviour target, string method, int group)
	{
		UIRadioBtn radio = Control<UIRadioBtn>(parent, name, target, method);
		radio.radioGroup = group;
		return radio;
	}

	public static UIRadioBtn Radio(Component parent, string name, MonoBehaviour target, string method, int group)
	{
		return Radio(parent.gameObject, name, target, method, group);
	}

	public static UIStateToggleBtn Toggle(Component parent, string name, MonoBehaviour target, string method)
	{
		return Control<UIStateToggleBtn>(parent.gameObject, name, target, method);
	}

	// A textured quad: the code reads its MeshFilter's mesh and the Renderer's material beside it.
	public static MeshFilter Mesh(GameObject parent, string name)
	{
		MeshFilter mesh = SceneKit.Add<MeshFilter>(parent, name);
		mesh.gameObject.AddComponent<MeshRenderer>().sharedMaterial = new Material();
		return mesh;
	}

	public static MeshFilter Mesh(Component parent, string name)
	{
		return Mesh(parent.gameObject, name);
	}
}
