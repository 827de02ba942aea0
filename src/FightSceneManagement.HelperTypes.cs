/*
 * Small list-building helpers that turn variable argument lists into lists, plus two plain data
 * holders the fight scene uses: one for the result of a player's attack on a monster, and one for
 * how a tile reacts to a click.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections.Generic;

using SpriteTile;

public partial class FightSceneManagement : ManagersThatResizeStuff {


    /// <summary>
    /// Pairs consecutive arguments into Int2 values, so (3, 5, 7, 1) gives [(3,5), (7,1)]. An odd
    /// trailing value is stored in first_crl but never added, so (3, 5, 7) gives only [(3,5)]. Each
    /// call builds a new list, while the working state sits in class fields.
    /// </summary>
    List<Int2> create_Int2list(params int[] intlist) {
        result_crl = new List<Int2>();
        first_crl = 0;
        doing_first_crl = true;
        foreach (int element in intlist) {
            if (doing_first_crl) {
                first_crl = element;
            } else {
                result_crl.Add(new Int2(first_crl, element));
            }
            doing_first_crl = !doing_first_crl;
        }          
        return result_crl;
    }
    List<int> create_intlist(params int[] intlist) {
        result_cil = new List<int>();
        foreach (int element in intlist) {
            result_cil.Add(element);
        }          
        return result_cil;
    }
    List<string> create_list(params string[] stringlist) {
        result_cl = new List<string>();
        foreach (string element in stringlist) {
            result_cl.Add(element);
        }          
        return result_cl;
    }

    public class outcome_playerattack_on_monster {
        public int damage;
        public bool crithit;
        public string stunhit;
        public bool coldhit;
        public bool poisonhit;
        public bool bleedhit;
        public int lifestealresult;
        public outcome_playerattack_on_monster() {
           damage = 0;
           crithit = false;
           // stunhit is a string rather than a flag, and "none" marks an attack that produced no
           // stun.
           stunhit = "none";
           coldhit = false;
           poisonhit = false;
           bleedhit = false;
           lifestealresult = 0;
        }            
    }
    public class TileClickReaction {
	    public bool active;
	    public string targettype;
	    public int targetid;
	    public string reaction;
	    public int factor;
	    public int tilelayer_I_am_visible_in;
	    /// <summary>
	    /// Only active is set here; the other fields keep their defaults, which are null strings
	    /// and zero ints.
	    /// </summary>
	    public TileClickReaction(bool isactive) {
    		active = isactive;
    	}
    }
}
