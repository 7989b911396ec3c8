/*
 * Crafts spells at a cauldron. While the player stands in its trigger, a space press checks the
 * shared flags in MainController.Instance.Inventary and swaps three held ingredients for one
 * spell. The trigger callbacks set pulsar, and Update only acts while pulsar is true.
 */
using UnityEngine;

public class Cauldron : MonoBehaviour {
    /// <summary>
    /// True only while a Player-tagged collider overlaps this trigger; the trigger callbacks below
    /// set and clear it.
    /// </summary>
    private bool pulsar;
    public AudioSource player_sound;

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (pulsar == true){
			if( Input.GetKeyDown("space") ){
                // Because this is an else-if chain, at most one spell is crafted per press, and
                // the first recipe that matches wins. For example, holding key, bone, stone,
                // mushroom, eye and rope with no spells, the first press yields i_spell_1 and the
                // second yields i_spell_2.
                if (MainController.Instance.Inventary["i_spell_1"] == false && MainController.Instance.Inventary["i_key"] && MainController.Instance.Inventary["i_bone"] && MainController.Instance.Inventary["i_stone"])
                {
                    // The spell flag is set and its three ingredients cleared together. The spell
                    // == false check keeps a spell from being crafted a second time.
                    MainController.Instance.Inventary["i_spell_1"] = true;
                    MainController.Instance.Inventary["i_key"] = false;
                    MainController.Instance.Inventary["i_bone"] = false;
                    MainController.Instance.Inventary["i_stone"] = false;
                }
                else if (MainController.Instance.Inventary["i_spell_2"] == false && MainController.Instance.Inventary["i_mushroom"] && MainController.Instance.Inventary["i_eye"] && MainController.Instance.Inventary["i_rope"])
                {
                    MainController.Instance.Inventary["i_spell_2"] = true;
                    MainController.Instance.Inventary["i_mushroom"] = false;
                    MainController.Instance.Inventary["i_eye"] = false;
                    MainController.Instance.Inventary["i_rope"] = false;
                }
                else if (MainController.Instance.Inventary["i_spell_3"] == false && MainController.Instance.Inventary["i_wood"] && MainController.Instance.Inventary["i_glove"] && MainController.Instance.Inventary["i_feather"])
                {
                    MainController.Instance.Inventary["i_spell_3"] = true;
                    MainController.Instance.Inventary["i_wood"] = false;
                    MainController.Instance.Inventary["i_glove"] = false;
                    MainController.Instance.Inventary["i_feather"] = false;
                }
                else if (MainController.Instance.Inventary["i_spell_4"] == false && MainController.Instance.Inventary["i_powder"] && MainController.Instance.Inventary["i_salt"] && MainController.Instance.Inventary["i_scissors"])
                {
                    MainController.Instance.Inventary["i_spell_4"] = true;
                    MainController.Instance.Inventary["i_powder"] = false;
                    MainController.Instance.Inventary["i_salt"] = false;
                    MainController.Instance.Inventary["i_scissors"] = false;

                }
            }
		}
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            pulsar = true;
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            // Leaving the trigger disarms crafting, so a space press elsewhere does nothing here.
            pulsar = false;
        }
    }
}
