/*
 * Lazily created singleton that holds game state across scenes: a string-to-bool inventory plus
 * the origin and destination scene names set by Change_scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainController : MonoBehaviour {
	public MainController()
	{
	}
	private static MainController mainController;
	public static MainController Instance
	{
		get
		{
			// On first access, creates a GameObject carrying this component and marks it
			// DontDestroyOnLoad, so every scene shares one instance. Unity's overloaded null check
			// also recreates it if that object was destroyed.
			if (!mainController)
			{
				mainController = new GameObject("MainController").AddComponent <MainController>();
				DontDestroyOnLoad(mainController.gameObject);    
			}
			return mainController;
		}
	}
	[HideInInspector]
	public AudioSource Music;
	[HideInInspector]
	public Dictionary<string, bool> Inventary = new Dictionary<string, bool>();
    [HideInInspector]
	public string origin = "";
    [HideInInspector]
	public string destiny = "";

	/// <summary>
	/// Unity runs Awake inside AddComponent, so all keys exist before Instance first returns. Other
	/// scripts index Inventary directly, so any key they use must be added here.
	/// </summary>
	void Awake() {
        //recipe
		Inventary.Add("recipe_1",false);
		Inventary.Add("recipe_2",false);
		Inventary.Add("recipe_3",false);
		Inventary.Add("recipe_4",false);
        //spell
		Inventary.Add("spell_1",false);
		Inventary.Add("spell_2",false);
		Inventary.Add("spell_3",false);
		Inventary.Add("spell_4",false);
        //floor
        Inventary.Add("key", true);
        Inventary.Add("stone", true);
        Inventary.Add("bone", true);
        Inventary.Add("eye", true);
        Inventary.Add("mushroom", true);
        Inventary.Add("rope", true);
        Inventary.Add("wood", true);
        Inventary.Add("glove", true);
        Inventary.Add("feather", true);
        Inventary.Add("powder", true);
        Inventary.Add("scissors", true);
		Inventary.Add("salt",true);
        //inventary items
        Inventary.Add("i_key", false);
        Inventary.Add("i_stone", false);
        Inventary.Add("i_bone", false);
        Inventary.Add("i_eye", false);
        Inventary.Add("i_mushroom", false);
        Inventary.Add("i_rope", false);
        Inventary.Add("i_wood", false);
        Inventary.Add("i_glove", false);
        Inventary.Add("i_feather", false);
        Inventary.Add("i_powder", false);
        Inventary.Add("i_scissors", false);
		Inventary.Add("i_salt",false);

        //inventary spell
        Inventary.Add("i_spell_1", false);
        Inventary.Add("i_spell_2", false);
        Inventary.Add("i_spell_3", false);
        Inventary.Add("i_spell_4", false);
    }
}
