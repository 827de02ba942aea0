/*
 * Hands out sprites held in inspector-filled lists, picked by numeric index, to the rest of the
 * game. Most lookups return either the requested entry or a fallback: entry 0 for the
 * range-checked shop, enhancer, arena and guild-quest lists, or the questionmark sprite for the
 * other catalogues. Button sprites are picked by a screen-size level that is computed on first use
 * and then cached. Player-class portraits and their gender flags live in parallel nested lists
 * built by initiate_my_stuff, so that method must run before give_playerclass_pic or
 * confirm_playerclass_male.
 */
using UnityEngine;
using System.Collections.Generic;

public class ImageReferencer : MonoBehaviour {

    /// <summary>
    /// The twelve portrait lists are gathered in this order into playerclass_pics_array, so
    /// playerclass_pics_N is reached with picindex N.
    /// </summary>
    public List<Sprite> playerclass_pics_0;
    public List<Sprite> playerclass_pics_1;
    public List<Sprite> playerclass_pics_2;
    public List<Sprite> playerclass_pics_3;
    public List<Sprite> playerclass_pics_4;
    public List<Sprite> playerclass_pics_5;
    public List<Sprite> playerclass_pics_6;
    public List<Sprite> playerclass_pics_7;
    public List<Sprite> playerclass_pics_8;
    public List<Sprite> playerclass_pics_9;
    public List<Sprite> playerclass_pics_10;
    public List<Sprite> playerclass_pics_11;
    /// <summary>
    /// Built only by initiate_my_stuff; outer index is the portrait set, inner index the portrait
    /// within it.
    /// </summary>
    private List<List<Sprite>> playerclass_pics_array;
    /// <summary>
    /// Parallel to playerclass_pics_array: entry [i][j] is the flag for portrait j of set i, read
    /// by confirm_playerclass_male.
    /// </summary>
    private List<List<bool>> playerclass_pics_genders;

    public Sprite heropic_standard;
    public Sprite heropic_bunny;
    public Sprite Soulpic;

    public List<Sprite> fixedpartychallenges_pics;
    public List<Sprite> achievements_pics;
    public List<Sprite> runes_pics;
    public List<Sprite> items_pics;
    public List<Sprite> npcs_pics;
    public List<Sprite> triggers_pics;
    public List<Sprite> guildquests_pics;
    public List<Sprite> arenachallenges_pics;
    public List<Sprite> enhancers_pics;
    public List<Sprite> bookstore_pics;
    public List<Sprite> mood_pics;

    public List<Sprite> skill_pics;
    public List<Sprite> spell_pics;
    public List<Sprite> set2_pics;
    public List<Sprite> set4_pics;
    public List<Sprite> spellbooks_pics;
    public List<Sprite> spellgroup_pics;
    public List<Sprite> skillgroup_pics;
    public List<Sprite> mon_pics;
    public List<Sprite> healthbars_fight;

    public List<Sprite> medium_buttons;
    public List<Sprite> big_buttons;

    public List<Sprite> player_overlaypics;
    public Sprite empty_32x32;
    public Sprite questionmark;
    public Sprite forbidden;
    public Sprite cursed;
    public List<Sprite> roman_numbers;
    public List<Sprite> charges_overlays;
    public List<Sprite> rechargestate_overlays;

    /// <summary>
    /// Screen-size level from 1 to 4, valid only once is_button_size_calculated is true.
    /// </summary>
    private int button_size;
    private bool is_button_size_calculated;

    /// <summary>
    /// Maps the screen size to a level once and caches it, so later resolution changes are not
    /// picked up while the flag stays set. Each test uses | on width and height, so either
    /// dimension alone can raise the level. Example: 1920x1080 passes 1400 and 1800 on width but
    /// not 2400 or 1600, giving 3; 1280x720 passes nothing and stays 1.
    /// </summary>
    private void set_button_size () {
        if (!is_button_size_calculated) {
            float my_width = Screen.width;
            float my_height = Screen.height;
            button_size = 1;

            if (my_width > 1400 | my_height > 1000) {
                if (my_width > 1800 | my_height > 1250) {
                    if (my_width > 2400 | my_height > 1600) {
                        button_size = 4;
                    } else {
                        button_size = 3;
                    }
                } else {
                    button_size = 2;
                }
            }
            is_button_size_calculated = true;
        }
    }

    /// <summary>
    /// Uses the level directly as the index (1 to 4), one step above sized_medium_button. Indices
    /// past the end clamp to the last sprite, so the list needs at least one entry.
    /// </summary>
    public Sprite sized_medium_button_LARGE () {
        set_button_size();
        int ii = button_size;

        if (ii < 0) {
            return medium_buttons[0];
        }
        if (ii >= medium_buttons.Count) {
            return medium_buttons[medium_buttons.Count-1];
        }
        return medium_buttons[ii];
    }

    /// <summary>
    /// Level minus one gives indices 0 to 3; a level-1 screen gets the first sprite.
    /// </summary>
    public Sprite sized_medium_button () {
        set_button_size();
        int ii = button_size - 1;

        if (ii < 0) {
            return medium_buttons[0];
        }
        if (ii >= medium_buttons.Count) {
            return medium_buttons[medium_buttons.Count-1];
        }
        return medium_buttons[ii];
    }

    /// <summary>
    /// Level plus one gives indices 2 to 5, two steps above sized_big_button; with fewer than six
    /// sprites the top levels share the last one.
    /// </summary>
    public Sprite sized_big_button_doublebig () {
        set_button_size();
        int ii = button_size + 1;

        if (ii < 0) {
            return big_buttons[0];
        }
        if (ii >= big_buttons.Count) {
            return big_buttons[big_buttons.Count-1];
        }
        return big_buttons[ii];
    }

    /// <summary>
    /// Picks index level-1, or the level itself when a_bit_larger is set, clamped to the list
    /// bounds.
    /// </summary>
    public Sprite sized_big_button (bool a_bit_larger) {
        set_button_size();
        int ii = button_size - 1;
        if (a_bit_larger) {
            ii = button_size;
        }

        if (ii < 0) {
            return big_buttons[0];
        }
        if (ii >= big_buttons.Count) {
            return big_buttons[big_buttons.Count-1];
        }
        return big_buttons[ii];
    }

	/// <summary>
	/// Indices outside 0..Count-1 log an error and fall back to entry 0 rather than questionmark.
	/// Both comparisons use &amp;, so both are always evaluated.
	/// </summary>
	public Sprite give_bookstore_pic (int picid) {
        if (picid > -1 & picid < bookstore_pics.Count) {
            return bookstore_pics[picid];
        }

        Debug.LogError("out of bookstore_pics range: " + picid);
        return bookstore_pics[0];
    }

    /// <summary>
    /// Same range check and entry-0 fallback as give_bookstore_pic.
    /// </summary>
    public Sprite give_enhancer_pic (int picid) {
        if (picid > -1 & picid < enhancers_pics.Count) {
            return enhancers_pics[picid];
        }

        Debug.LogError("out of enhancers_pics range: " + picid);
        return enhancers_pics[0];
    }

    public Sprite give_arenachallenge_pic (int picid) {
        if (picid > -1 & picid < arenachallenges_pics.Count) {
            return arenachallenges_pics[picid];
        }

        Debug.LogError("out of arenachallenges_pics range: " + picid);
        return arenachallenges_pics[0];
    }
    
    public Sprite give_guildquest_pic (int picid) {
        if (picid > -1 & picid < guildquests_pics.Count) {
            return guildquests_pics[picid];
        }
        
        Debug.LogError("out of guildquestpic range: "+picid);
        return guildquests_pics[0];
    }

    /// <summary>
    /// The four overlay getters read fixed slots 0 to 3, so player_overlaypics must hold them in
    /// death, level-up, green, red order.
    /// </summary>
    public Sprite give_DEATH_overlaypic () {
        return player_overlaypics[0];
    }
    public Sprite give_LEVELUP_overlaypic () {
        return player_overlaypics[1];
    }
    public Sprite give_GREENHIGHLIGHT_overlaypic () {
        return player_overlaypics[2];
    }
    public Sprite give_REDHIGHLIGHT_overlaypic () {
        return player_overlaypics[3];
    }

    public Sprite give_EMPTY_overlaypic () {
        return empty_32x32;
    }

    /// <summary>
    /// Maps remaining recharge to an overlay, with the last sprite kept for currentrecharge below
    /// 1. The small offsets keep the division defined when fullrecharge is 0. Example with 11
    /// overlays: current 5 of 10 gives a ratio near 0.5, perc about 0.4999, index (int)4.999 = 4;
    /// current 1 of 10 gives perc about 0.9, index 8.
    /// </summary>
    public Sprite give_rechargestate_overlay (int currentrecharge, int fullrecharge) {
        if (currentrecharge < 1) {
            return rechargestate_overlays[rechargestate_overlays.Count-1];
        }

        // perc falls from almost 1 for a tiny remainder down to about 0 when currentrecharge
        // equals fullrecharge.
        float perc = 1 - (0.0001f + (float)(currentrecharge+0.0001f) / (float)(fullrecharge+0.0001f));
        // The int cast truncates toward zero, so a slightly negative perc, as at current equal to
        // full, still gives 0 without the warning.
        int ind = (int)(perc * ((float)rechargestate_overlays.Count - 1));
        // Current above full, e.g. 20 of 10, gives perc near -1 and a negative index, so it is
        // clamped to 0 with a warning.
        if (ind < 0) {
            Debug.LogWarning ("rechargestate index <0: "+ind);
            ind = 0;
        } else if (ind > rechargestate_overlays.Count-2) {
            Debug.LogWarning ("rechargestate index should not be this close to max pic: "+ind);
            ind = rechargestate_overlays.Count-2;
        }

        return rechargestate_overlays[ind];
    }

    /// <summary>
    /// Negative counts get entry 0, and counts of Count-1 or more all get the last entry. Example
    /// with 10 overlays: 9 and 50 both return entry 9.
    /// </summary>
    public Sprite give_charges_overlay (int number) {
        if (number < 0) {
            return charges_overlays[0];
        }
        if (number > charges_overlays.Count-2) {
            return charges_overlays[charges_overlays.Count-1];
        }
        return charges_overlays[number];
    }

    /// <summary>
    /// Levels are 1-based: level 1 and anything lower give entry 0, level 2 gives entry 1, and
    /// levels past the list share the last numeral.
    /// </summary>
    public Sprite give_romannumber_overlay (int level) {
        int ii = level-1;
        if (ii < 1) {
            return roman_numbers[0];
        }
        if (ii > roman_numbers.Count - 2) {
            return roman_numbers[roman_numbers.Count-1];
        }
        return roman_numbers[ii];
    }

    /// <summary>
    /// Only the null case is handled: an index outside the list makes the indexer throw before the
    /// check. Null slots are left empty in the inspector and answer with questionmark.
    /// </summary>
    public Sprite give_skill_pic (int picid) {
        if (skill_pics[picid] == null) {
            Debug.LogError("trying to access invalid skill pic #"+picid);
            return questionmark;
        }
        
        return skill_pics[picid];
    }
    
    public Sprite give_spell_pic (int picid) {
        if (spell_pics[picid] == null) {
            Debug.LogError("trying to access invalid spell pic #"+picid);
            return questionmark;
        }
        
        return spell_pics[picid];
    }

    public Sprite give_spellgroup_pic (int picid) {
        if (spellgroup_pics[picid] == null) {
            Debug.LogError("trying to access invalid spellgroup pic #"+picid);
            return questionmark;
        }
        
        return spellgroup_pics[picid];
    }
    
    /// <summary>
    /// Spellbook ids are 1-based, so the id is shifted down before indexing, and the logged number
    /// is the shifted value.
    /// </summary>
    public Sprite give_spellbook_pic (int picid) {
        picid--;
        if (spellbooks_pics.Count <= picid) {
            Debug.LogError("trying to access invalid spellbook pic #"+picid);
            return questionmark;
        }
        
        return spellbooks_pics[picid];
    }

    public Sprite give_skillgroup_pic (int picid) {
        if (skillgroup_pics[picid] == null) {
            Debug.LogError("trying to access invalid skillgroup pic #"+picid);
            return questionmark;
        }
        
        return skillgroup_pics[picid];
    }

    /// <summary>
    /// picindex chooses the portrait set and picid the portrait within it. Each of the three checks
    /// logs the same message and returns questionmark: set too high, portrait too high, or slot
    /// empty.
    /// </summary>
    public Sprite give_playerclass_pic (int picid, int picindex) {
        if (playerclass_pics_array.Count <= picindex) {
            Debug.LogError("trying to access invalid playerclass pic #"+picid
                           + " with choice #" + picindex);
            return questionmark;
        }
        if (playerclass_pics_array[picindex].Count <= picid) {
            Debug.LogError("trying to access invalid playerclass pic #"+picid
                           + " with choice #" + picindex);
            return questionmark;
        }
        if (playerclass_pics_array[picindex][picid] == null) {
            Debug.LogError("trying to access invalid playerclass pic #"+picid
                           + " with choice #" + picindex);
            return questionmark;
        }
        
        return playerclass_pics_array[picindex][picid];
    }
    
    /// <summary>
    /// Any out-of-range lookup logs an error and answers true instead of reading the table.
    /// </summary>
    public bool confirm_playerclass_male (int picid, int picindex) {
        if (playerclass_pics_genders.Count <= picindex) {
            Debug.LogError("trying to access invalid playerclass gender #"+picid
                           + " with choice #" + picindex);
            return true;
        }
        if (playerclass_pics_genders[picindex].Count <= picid) {
            Debug.LogError("trying to access invalid playerclass gender #"+picid
                           + " with choice #" + picindex);
            return true;
        }

        return playerclass_pics_genders[picindex][picid];
    }
    
    /// <summary>
    /// An id of -1 returns questionmark quietly, with no error logged; other ids are indexed
    /// directly.
    /// </summary>
    public Sprite give_trigger_pic (int picid) {
        if (picid == -1) {
            return questionmark;
        }
        if (triggers_pics[picid] == null) {
            Debug.LogError("trying to access invalid trigger pic #"+picid);
            return questionmark;
        }
        
        return triggers_pics[picid];
    }
    
    /// <summary>
    /// Random.Range with int bounds excludes the upper bound, so every index 0..Count-1 can be
    /// picked.
    /// </summary>
    public Sprite give_random_rune_pic () {
        return runes_pics[Random.Range(0,runes_pics.Count)];
    }

    /// <summary>
    /// Same -1 handling as give_trigger_pic.
    /// </summary>
    public Sprite give_runes_pic (int picid) {
        if (picid == -1) {
            return questionmark;
        }
        if (runes_pics[picid] == null) {
            Debug.LogError("trying to access invalid runes pic #"+picid);
            return questionmark;
        }
        
        return runes_pics[picid];
    }
    
    public Sprite give_npc_pic (int picid) {
        if (picid == -1) {
            return questionmark;
        }
        if (npcs_pics[picid] == null) {
            Debug.LogError("trying to access invalid npc pic #"+picid);
            return questionmark;
        }
        
        return npcs_pics[picid];
    }

    public Sprite give_mon_pic (int monid) {
        if (mon_pics[monid] == null) {
            Debug.LogError("trying to access invalid mon pic #"+monid);
            return questionmark;
        }
        
        return mon_pics[monid];
    }
    
    
    public Sprite give_item_pic (int picid) {
        if (items_pics[picid] == null) {
            Debug.LogError("trying to access invalid item pic #"+picid);
            return questionmark;
        }
        
        return items_pics[picid];
    }
    
    
    /// <summary>
    /// Unlike the skill and spell getters, this checks the upper bound first, so too high an id
    /// logs and returns questionmark instead of throwing.
    /// </summary>
    public Sprite give_fixedparty_pic (int partyid) {
        if (partyid >= fixedpartychallenges_pics.Count) {
            Debug.LogError("trying to access invalid fixedparty pic #"+partyid);
            return questionmark;
        }
        if (fixedpartychallenges_pics[partyid] == null) {
            Debug.LogError("trying to access invalid fixedparty pic #"+partyid);
            return questionmark;
        }
        
        return fixedpartychallenges_pics[partyid];
    }
    
    public Sprite give_achievement_pic (int picid) {
        if (picid >= achievements_pics.Count) {
            Debug.LogError("trying to access invalid achievement pic #"+picid);
            return questionmark;
        }
        if (achievements_pics[picid] == null) {
            Debug.LogError("trying to access invalid achievement pic #"+picid);
            return questionmark;
        }
        
        return achievements_pics[picid];
    }


    /// <summary>
    /// Must run before any player-class lookup; it replaces both nested lists on each call, so
    /// calling it again rebuilds them from the current inspector lists.
    /// </summary>
    public void initiate_my_stuff () {
        playerclass_pics_array = new List<List<Sprite>>();
        playerclass_pics_array.Add(playerclass_pics_0);
        playerclass_pics_array.Add(playerclass_pics_1);
        playerclass_pics_array.Add(playerclass_pics_2);
        playerclass_pics_array.Add(playerclass_pics_3);
        playerclass_pics_array.Add(playerclass_pics_4);
        playerclass_pics_array.Add(playerclass_pics_5);
        playerclass_pics_array.Add(playerclass_pics_6);
        playerclass_pics_array.Add(playerclass_pics_7);
        playerclass_pics_array.Add(playerclass_pics_8);
        playerclass_pics_array.Add(playerclass_pics_9);
        playerclass_pics_array.Add(playerclass_pics_10);
        playerclass_pics_array.Add(playerclass_pics_11);

        // Twelve flag tables, one per portrait set and in the same order, each with 22 entries. A
        // set holding more than 22 portraits gets the true fallback from confirm_playerclass_male
        // for the extra ones.
        playerclass_pics_genders = new List<List<bool>>();
        playerclass_pics_genders.Add(create_boollist(new bool[] {
            true, true, true, true, true, true,
            true, true, true, true, true, true,
            true, true, true, true, true, true,
            true, true, true, true
        }));
        playerclass_pics_genders.Add(create_boollist(new bool[] {
            true, true, true, true, true, true,
            true, true, true, true, true, true,
            true, true, true, true, true, true,
            true, true, true, true
        }));
        playerclass_pics_genders.Add(create_boollist(new bool[] {
            true, true, true, true, true, true,
            true, true, true, true, true, true,
            true, true, true, true, true, true,
            true, true, true, true
        }));
        playerclass_pics_genders.Add(create_boollist(new bool[] {
            true, true, true, true, true, true,
            false, true, true, true, true, true,
            true, false, true, true, true, true,
            true, true, true, true
        }));
        

        playerclass_pics_genders.Add(create_boollist(new bool[] {
            false, true, false, false, false, true,
            false, false, false, true, true, true,
            true, true, true, false, false, true,
            false, true, true, true
        }));
        playerclass_pics_genders.Add(create_boollist(new bool[] {
            true, true, true, true, true, true,
            false, false, true, true, true, true,
            true, true, true, false, true, false,
            true, true, true, true
        }));
        playerclass_pics_genders.Add(create_boollist(new bool[] {
            false, true, true, true, true, false,
            true, true, false, false, false, false,
            true, true, true, true, true, false,
            true, true, true, true
        }));
        playerclass_pics_genders.Add(create_boollist(new bool[] {
            false, false, false, false, false, false,
            false, true, false, false, false, false,
            false, false, false, false, false, false,
            true, true, true, true
        }));

        playerclass_pics_genders.Add(create_boollist(new bool[] {
            true, true, true, true, false, true,
            false, false, true, true, true, true,
            true, true, false, false, true, false,
            false, true, true, true
        }));    
        playerclass_pics_genders.Add(create_boollist(new bool[] {
            false, false, false, false, false, true,
            false, true, false, true, true, true,
            false, false, false, false, false, false,
            true, true, true, true
        }));
        playerclass_pics_genders.Add(create_boollist(new bool[] {
            true, false, true, true, false, true,
            false, true, false, true, true, false,
            true, true, false, false, false, false,
            true, true, true, true
        }));

        playerclass_pics_genders.Add(create_boollist(new bool[] {
            true, true, true, true, true, true,
            false, true, false, true, false, false,
            false, true, false, false, true, true,
            false, true, true, true
        }));
    }
    
    /// <summary>
    /// Clearing the flag here makes the first button request after Start recompute the screen-size
    /// level.
    /// </summary>
    void Start () {
        is_button_size_calculated = false;
    }

    void Update () {
    }

    /// <summary>
    /// Copies the flags into a new list so each table is separate from the array literal passed in.
    /// </summary>
    private List<bool> create_boollist (params bool[] boollist) {
        List<bool> my_list = new List<bool>();
        foreach (bool blah in boollist) {
            my_list.Add(blah);
        }
        return my_list;
    }
}
