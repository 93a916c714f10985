using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The first-play opening scene, as Unity would load it: the objects that openingStarter,
/// OpeningBase and the back keys look up, the scripts that the opening's U_00 and U_01 prefabs
/// carry and the closing cube's collider (the placeholder prefabs are blank).
/// </summary>
public static class OpeningScene
{
	/// <summary>
	/// Makes the scene's objects with the opening script on "Opening" (openingStarter, or opening or
	/// openingEng run alone) and returns the caption text.
	/// </summary>
	public static Text Build(string opening = "openingStarter")
	{
		// The units that OpeningBase spawns: U_rotate_2 / U_rotate_blue_2 start disabled until the
		// opening turns them on, and a renderer that it hides at the end.
		Equip<U_rotate_2>("Prefab/opening/U_00");
		Equip<U_rotate_blue_2>("Prefab/opening/U_01");
		((GameObject)Resources.Load("Prefab/opening/opening_Lust_CUBE")).AddComponent<BoxCollider>();

		GameObject canvas = new GameObject("Canvas 1");
		GameObject explanation = new GameObject("explanation");
		explanation.transform.parent = canvas.transform;
		explanation.AddComponent<RectTransform>();
		Text caption = explanation.AddComponent<Text>();
		GameObject mark = Child("TV_select_mark", canvas);
		mark.AddComponent<Animator>();
		mark.AddComponent<Image>().enabled = false;

		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<OpeningCamera>();
		Child("U_00_Point", camera);
		Child("U_01_Point", camera);
		Frame("aka_waku", camera).AddComponent<akawaku_anime>();
		Frame("ao_waku", camera).AddComponent<aowaku_anime>();
		Frame("giji_fade", camera).AddComponent<giji_fade>();

		GameObject player = new GameObject("Player");
		player.tag = "Player";
		player.AddComponent<opening_power_output_red>().enabled = false;
		player.AddComponent<opening_power_output>().enabled = false;

		GameObject dialog = new GameObject("TitleBackDialog");
		dialog.tag = "TitleBackDialog";
		Child("DialogFrameImage", dialog).AddComponent<Animator>();
		Child("DialogText", dialog).AddComponent<Text>();
		dialog.AddComponent<TitleBackDialog>();

		GameObject backButton = new GameObject("BackButton");
		backButton.SetActive(false);
		backButton.AddComponent<BackButtonController>().sceneType = "opening";
		backButton.SetActive(true);
		backButton.AddComponent<GamePadInputOpening>();

		new GameObject("Opening").AddComponent(opening);
		return caption;
	}

	static GameObject Child(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>A red or blue frame on the camera, transparent until it blinks.</summary>
	static GameObject Frame(string name, GameObject parent)
	{
		GameObject go = Child(name, parent);
		go.AddComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0f);
		return go;
	}

	static void Equip<T>(string prefab) where T : MonoBehaviour
	{
		GameObject asset = (GameObject)Resources.Load(prefab);
		if (asset.GetComponent<T>() == null) {
			asset.AddComponent<MeshRenderer>();
			asset.AddComponent<T>().enabled = false;
		}
	}
}
