/*
 * Saves the party's game state as a quick save. The active branch first writes the party to an XML
 * file through save_active_party_into_xml_file. If the do_I_have_dimension_items_to_save flag is
 * set, it also joins temp_dimension_items into one pipe-separated string, passes that through
 * in_morph_a_string, and stores the result as a single PreviewLabs PlayerPrefs string before
 * flushing. The other path writes every party field and then every character field to PreviewLabs
 * PlayerPrefs under keys built from "DoC_party" plus the slot number, saving random maps only when
 * they changed or when forced, and flushes once at the end. The method relies on shared fields of
 * the class: savegameslot, savegameslot_in_use, theparty,
 * rdm_mapids_that_changed_since_loaded_state and the dimension-item lists.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text;
using UnityEngine.UI;

public partial class SaveLoadScript : XML_Parser
{
    /// <summary>
    /// Writes the quick save for the current slot. save_all_maps_regardless is read in only one
    /// place, the random-map loop of the per-key path, where true writes every entered and stored
    /// random map instead of only the changed ones; the XML branch does not read it.
    /// </summary>
    public void save_all_partydata_quick(bool save_all_maps_regardless)
    {
        // This local is set to true right here, so the XML branch below is taken and ends in a
        // return. The per-key PlayerPrefs path after it runs only when this value is false.
        Boolean delete_random_tags_and_save_in_one_file = true;

        // On this branch the XML party save always runs. The dimension-item block inside runs only
        // when its flag is set, and nothing after the closing brace of this branch executes.
        if (delete_random_tags_and_save_in_one_file)
        {
            // The XML write comes first and does not depend on the dimension flag, so the party is
            // saved even when there are no dimension items pending.
            save_active_party_into_xml_file();

            // Dimension items are written only on saves where this flag is true; on other saves
            // the stored entry keeps its earlier value.
            if (do_I_have_dimension_items_to_save)
            {
                // The flag is cleared before anything is written. Later quick saves therefore skip
                // this block until the flag is set to true again.
                do_I_have_dimension_items_to_save = false;
                Debug.Log("saving dimensional items!");
                // A new list is built, not the old one reused, so adding or removing entries in
                // temp_dimension_items afterwards does not change which items this record holds.
                lastsaved_dimension_items = new List<Itemclass>();
                foreach (Itemclass i in temp_dimension_items)
                {
                    lastsaved_dimension_items.Add(i);
                }

                // The builder collects every item's text form into one string, so all dimension
                // items end up under a single key.
                StringBuilder itemstring = new StringBuilder();

                // Each item is followed by a "|" separator, including the last one. For two items
                // A and B the string becomes "A|B|"; an empty temp_dimension_items yields an empty
                // string.
                for (int i = 0, l = temp_dimension_items.Count; i < l; i++)
                {
                    // The helper appends the item's text straight into the shared builder, so the
                    // items keep the list's order in the final string.
                    turn_itemdata_to_string_to_append(temp_dimension_items[i], itemstring, false);
                    itemstring.Append("|");
                }

                // The log shows the raw pipe-joined text. The stored value is the transformed one
                // built on the next lines.
                Debug.Log("items pre-tag saving look like: " + itemstring.ToString());

                string processed_itemstring;
                // The value written to PlayerPrefs is the output of in_morph_a_string, not the raw
                // text, so code reading this key gets the transformed form.
                processed_itemstring = in_morph_a_string(itemstring.ToString());

                // The same "DoC_" prefix starts every key this method writes.
                string pfx = "DoC_";
                string itemdescription = string.Empty;
                // The key is "DoC_lastsaved_dimension_items" and contains no slot number, so this
                // entry is the same for every save slot.
                itemdescription = pfx + "lastsaved_dimension_items";
                PreviewLabs.PlayerPrefs.SetString(itemdescription, processed_itemstring);
                // Flush commits the values set so far in the PreviewLabs PlayerPrefs store. This
                // branch returns right after, so this is its only flush.
                PreviewLabs.PlayerPrefs.Flush();

            }
            // Returning here ends the quick save after the XML write and the optional
            // dimension-item write.
            return; // ------------------------------------------------------------------------
        }

        string pfx_ = "DoC_";

        // The slot is marked as in use before any of its data is written.
        savegameslot_in_use[savegameslot] = true;

        // The overarching data is saved before any party or character key, with false passed as
        // its argument.
        save_overarching_data(false);

        // ------------------------- start with the party itself and the current location

        #region partydata

        theparty = GetComponent<Gamedata>().party_data; // retrieve the key data
       
        // Every party key shares this prefix. With savegameslot 2 it is "DoC_party2_", so gold is
        // stored under "DoC_party2_partygold".
        string partypfx = pfx_ + "party" + savegameslot.ToString() + "_";

        // One string variable is reassigned before each write, and each setter uses the value just
        // assigned to it.
        string combokey = string.Empty;

        // Scalar party values are each stored under their own key with the matching typed setter:
        // SetBool, SetInt or SetString.
        combokey = partypfx + "god_singleplayerrun";
        PreviewLabs.PlayerPrefs.SetBool(combokey, theparty.god_singleplayerrun);

        combokey = partypfx + "partygold";
        PreviewLabs.PlayerPrefs.SetInt(combokey, theparty.partygold);

        // The current map number and the place name are stored together with the party position
        // written next.
        combokey = partypfx + "currentmap";
        PreviewLabs.PlayerPrefs.SetInt(combokey, theparty.currentmap);

        combokey = partypfx + "placename";
        PreviewLabs.PlayerPrefs.SetString(combokey, theparty.placename);

        // The position is split into two integer keys, posx and posy.
        combokey = partypfx + "posx";
        PreviewLabs.PlayerPrefs.SetInt(combokey, theparty.posx);

        combokey = partypfx + "posy";
        PreviewLabs.PlayerPrefs.SetInt(combokey, theparty.posy);

        // The small time counter and the total game time are stored as plain integers.
        combokey = partypfx + "smalltimecount";
        PreviewLabs.PlayerPrefs.SetInt(combokey, theparty.smalltimecount);

        combokey = partypfx + "totalgametime";
        PreviewLabs.PlayerPrefs.SetInt(combokey, theparty.totalgametime);

        combokey = partypfx + "dungeon_run_active";
        PreviewLabs.PlayerPrefs.SetBool(combokey, theparty.dungeon_run_active);

        combokey = partypfx + "queststatus";
        // Quest status is taken from handover_complete_queststatus_array() rather than read
        // straight from a field, and is stored as a string list.
        save_stringlist_as_array(combokey, theparty.handover_complete_queststatus_array());

        combokey = partypfx + "questtimestamp";
        // Quest timestamps go in a separate integer list under their own key.
        save_intlist_as_array(combokey, theparty.questtimestamp);

        combokey = partypfx + "artefactsfound";
        // List-valued fields go through the save_*_as_array helpers, which store a whole list
        // under one key.
        save_stringlist_as_array(combokey, theparty.artefactsfound);

        combokey = partypfx + "teleportpointset";
        save_intlist_as_array(combokey, theparty.teleportpointset);

        combokey = partypfx + "just_take_items_after_fight";
        // This bool and the last used rest option id are plain party settings stored alongside the
        // rest.
        PreviewLabs.PlayerPrefs.SetBool(combokey, theparty.just_take_items_after_fight);

        combokey = partypfx + "last_used_rest_option_id";
        PreviewLabs.PlayerPrefs.SetInt(combokey, theparty.last_used_rest_option_id);

        // Each of the three timed spells stores three integers: its duration, its strength and its
        // initial duration. The light spell's three values start here.
        combokey = partypfx + "lightspellduration";
        PreviewLabs.PlayerPrefs.SetInt(combokey, theparty.lightspellduration);
        combokey = partypfx + "lightspellstrength";
        PreviewLabs.PlayerPrefs.SetInt(combokey, theparty.lightspellstrength);
        combokey = partypfx + "lightspellduration_initial";
        PreviewLabs.PlayerPrefs.SetInt(combokey, theparty.lightspellduration_initial);

        // The wizard-eye spell's duration, strength and initial duration follow the same three-key
        // pattern.
        combokey = partypfx + "wizardeyespellduration";
        PreviewLabs.PlayerPrefs.SetInt(combokey, theparty.wizardeyespellduration);
        combokey = partypfx + "wizardeyespellstrength";
        PreviewLabs.PlayerPrefs.SetInt(combokey, theparty.wizardeyespellstrength);
        combokey = partypfx + "wizardeyespellduration_initial";
        PreviewLabs.PlayerPrefs.SetInt(combokey, theparty.wizardeyespellduration_initial);

        // The invisibility spell's three values complete the set of timed spell keys.
        combokey = partypfx + "invisibilityspellduration";
        PreviewLabs.PlayerPrefs.SetInt(combokey, theparty.invisibilityspellduration);
        combokey = partypfx + "invisibilityspellstrength";
        PreviewLabs.PlayerPrefs.SetInt(combokey, theparty.invisibilityspellstrength);
        combokey = partypfx + "invisibilityspellduration_initial";
        PreviewLabs.PlayerPrefs.SetInt(combokey, theparty.invisibilityspellduration_initial);

        // ------------------------- items

        combokey = partypfx + "partyinvitems";
        // The party inventory and the stash are two separate item lists, each written by
        // save_Itemclasslist_as_array.
        save_Itemclasslist_as_array(combokey, theparty.partyinvitems);

        combokey = partypfx + "partystashitems";
        save_Itemclasslist_as_array(combokey, theparty.partystashitems);

        // Shop names become part of their keys, so they are collected here and saved under
        // "shopdatakeys". Code reading the save can use that list to rebuild keys such as
        // "DoC_party0_shopitems_smith".
        List<string> order_of_keys = new List<string>();
        // The shop names come out in the dictionary's enumeration order, and order_of_keys records
        // them in that same order.
        foreach (KeyValuePair<string, List<Itemclass>> p in theparty.shopitems)
        {
            string shopname = p.Key;
            order_of_keys.Add(shopname);

            // Each shop's item list is stored under its own key built from the shop name.
            combokey = partypfx + "shopitems_" + shopname;
            save_Itemclasslist_as_array(combokey, p.Value);
            // The last-visit key is built before the branch, so a value is written under it in
            // both cases.
            combokey = partypfx + "shoplastvisited_" + shopname;

            // The last-visit value is looked up by the same shop name used for the items key.
            if (theparty.shop_lastvisited.ContainsKey(shopname))
            {
                // When a last-visit entry exists, its recorded value is written.
                PreviewLabs.PlayerPrefs.SetInt(combokey, theparty.shop_lastvisited[shopname]);
            }
            else
            {
                // A shop with items but no last-visit entry is logged as a warning.
                Debug.LogWarning("shopitems saved but had no LASTVISIT entry. created empty: " + p.Key);
                // -100000 is written in its place, so every shop in shopdatakeys has a last-visit
                // key.
                PreviewLabs.PlayerPrefs.SetInt(combokey, -100000);
            }
        }
        combokey = partypfx + "shopdatakeys";
        // The name list is written after the loop, once it holds every shop that was saved.
        save_stringlist_as_array(combokey, order_of_keys);

        combokey = partypfx + "invorstashshown";
        // The inventory-or-stash setting is a string and the purchase count an integer; both are
        // stored directly.
        PreviewLabs.PlayerPrefs.SetString(combokey, theparty.invorstashshown);

        combokey = partypfx + "purchasecount";
        PreviewLabs.PlayerPrefs.SetInt(combokey, theparty.purchasecount);

        // ------------------------ fightpositions

        combokey = partypfx + "fightpositionx";
        // Fight positions are kept as two parallel integer lists, one for x and one for y.
        save_intlist_as_array(combokey, theparty.fightpositionx);

        combokey = partypfx + "fightpositiony";
        save_intlist_as_array(combokey, theparty.fightpositiony);

        // ------------------------ knownnpcs

        combokey = partypfx + "knownnpcs_NPCid";
        // Known NPCs use three parallel lists of NPC id, map id and last talk time, each saved
        // under its own key.
        save_intlist_as_array(combokey, theparty.knownnpcs_NPCid);

        combokey = partypfx + "knownnpcs_mapid";
        save_intlist_as_array(combokey, theparty.knownnpcs_mapid);

        combokey = partypfx + "knownnpcs_lasttime_talked_to";
        save_intlist_as_array(combokey, theparty.knownnpcs_lasttime_talked_to);

        // ------------------------ maps

        combokey = partypfx + "drawnmapsknown";
        // Map data is saved in three forms: the drawn maps as integers, the visited flags as
        // bools, and the map knowledge as a three-level bool structure.
        save_intlist_as_array(combokey, theparty.drawnmapsknown);

        combokey = partypfx + "maps_visited";
        save_boollist_as_array(combokey, theparty.maps_visited);

        combokey = partypfx + "mapknowledge";
        // Map knowledge goes through the three-level helper, not the flat bool list helper.
        save_3dim_boollist_as_array(combokey, theparty.mapknowledge);

        // ------------------------ rdm maps

        combokey = partypfx + "randommap_entered_before";
        // The entered-before flags are always saved in full, even though the map bodies below are
        // saved only selectively.
        save_boollist_as_array(combokey, theparty.randommap_entered_before);

        // Map index i is the same index used in the flag list, in the randommaps_saved dictionary
        // and in the key suffix.
        for (int i = 0, l = theparty.randommap_entered_before.Count; i < l; i++)
        {
            // Maps never entered are skipped with no warning.
            if (theparty.randommap_entered_before[i] == true)
            {
                // An entered map is written only if randommaps_saved holds data for its index.
                if (theparty.randommaps_saved.ContainsKey(i))
                {
                    // A map is written only if it changed since the last load or if
                    // save_all_maps_regardless is true. For example, with flags [false,true,true],
                    // only map 2 changed and the argument false, just "…randommaps_saved_map2" is
                    // written, and map 1's key keeps its earlier value.
                    if (rdm_mapids_that_changed_since_loaded_state.Contains(i) || save_all_maps_regardless == true)
                    {
                        combokey = partypfx + "randommaps_saved_map" + i;
                        // The map's stored data is written through save_rdm_mapdata_as_stringarray
                        // under a key ending in its index.
                        save_rdm_mapdata_as_stringarray(combokey, theparty.randommaps_saved[i]);
                    }
                }
                else
                {
                    // An entered map with no stored data gets a warning and no write, and the loop
                    // moves on to the next index.
                    Debug.LogWarning("cannot save rdm map " + i + ". randommap_entered_before says TRUE but randommaps_saved does not contain that Key (yet?).");
                }
            }
        }

        // ------------------------ multientry doors

        combokey = partypfx + "multientry_current_pos_x";
        // Multi-entry door state uses three parallel integer lists: the current x, the current y
        // and the map last visited.
        save_intlist_as_array(combokey, theparty.multientry_current_pos_x);
        combokey = partypfx + "multientry_current_pos_y";
        save_intlist_as_array(combokey, theparty.multientry_current_pos_y);
        combokey = partypfx + "multientry_map_last_visited";
        save_intlist_as_array(combokey, theparty.multientry_map_last_visited);

        // ------------------------ conversation topics

        combokey = partypfx + "conversationtopics0";
        // Indexes 0 through 3 are read directly here, so conversationtopics and the two related
        // collections below must each hold at least four entries or the indexing fails.
        save_stringlist_as_array(combokey, theparty.conversationtopics[0]);
        combokey = partypfx + "conversationtopics1";
        save_stringlist_as_array(combokey, theparty.conversationtopics[1]);
        combokey = partypfx + "conversationtopics2";
        save_stringlist_as_array(combokey, theparty.conversationtopics[2]);
        combokey = partypfx + "conversationtopics3";
        save_stringlist_as_array(combokey, theparty.conversationtopics[3]);

        combokey = partypfx + "conversationtopicwhenheard0";
        // The times each topic was heard are stored per index, matching the four topic lists
        // above.
        save_intlist_as_array(combokey, theparty.conversationtopicwhenheard[0]);
        combokey = partypfx + "conversationtopicwhenheard1";
        save_intlist_as_array(combokey, theparty.conversationtopicwhenheard[1]);
        combokey = partypfx + "conversationtopicwhenheard2";
        save_intlist_as_array(combokey, theparty.conversationtopicwhenheard[2]);
        combokey = partypfx + "conversationtopicwhenheard3";
        save_intlist_as_array(combokey, theparty.conversationtopicwhenheard[3]);

        combokey = partypfx + "conversationtopiclastused0";
        // The last-used times per topic are stored the same way, under keys ending in 0 to 3.
        save_intlist_as_array(combokey, theparty.conversationtopiclastused[0]);
        combokey = partypfx + "conversationtopiclastused1";
        save_intlist_as_array(combokey, theparty.conversationtopiclastused[1]);
        combokey = partypfx + "conversationtopiclastused2";
        save_intlist_as_array(combokey, theparty.conversationtopiclastused[2]);
        combokey = partypfx + "conversationtopiclastused3";
        save_intlist_as_array(combokey, theparty.conversationtopiclastused[3]);

        // ------------------------ any randomfights, trainings, mapspecialscenes etc. 

        combokey = partypfx + "monsterspawnerdata";
        // Two-level lists go through save_2dim_intlist_as_array or save_2dim_stringlist_as_array,
        // chosen by element type.
        save_2dim_intlist_as_array(combokey, theparty.monsterspawnerdata);

        combokey = partypfx + "rdmfindscleared";
        // Cleared random finds, usable tiles visited, unlocked doors, looted chests, revealed
        // secret passages, unlocked trainings and spellbooks are all two-level string lists.
        save_2dim_stringlist_as_array(combokey, theparty.rdmfindscleared);

        combokey = partypfx + "specialfindscleared";
        // Special finds cleared and door keys are two-level integer lists.
        save_2dim_intlist_as_array(combokey, theparty.specialfindscleared);

        combokey = partypfx + "usabletilesvisited";
        save_2dim_stringlist_as_array(combokey, theparty.usabletilesvisited);

        combokey = partypfx + "doorsunlocked";
        save_2dim_stringlist_as_array(combokey, theparty.doorsunlocked);

        combokey = partypfx + "doorkeys";
        save_2dim_intlist_as_array(combokey, theparty.doorkeys);

        combokey = partypfx + "chestslooted";
        save_2dim_stringlist_as_array(combokey, theparty.chestslooted);

        combokey = partypfx + "secretpassagesrevealed";
        save_2dim_stringlist_as_array(combokey, theparty.secretpassagesrevealed);

        combokey = partypfx + "trainingsunlocked";
        save_2dim_stringlist_as_array(combokey, theparty.trainingsunlocked);

        combokey = partypfx + "skillsknown";
        // Known skills and known spells are flat bool lists.
        save_boollist_as_array(combokey, theparty.skillsknown);

        combokey = partypfx + "spellsknown";
        save_boollist_as_array(combokey, theparty.spellsknown);

        combokey = partypfx + "spellbooks";
        save_2dim_stringlist_as_array(combokey, theparty.spellbooks);
        
        // ----------------------------------- great monsters

        combokey = partypfx + "monskilled";
        // The monster-kill list is an integer list stored just ahead of the great-monster data.
        save_intlist_as_array(combokey, theparty.monskilled);

        combokey = partypfx + "mgrTypename";
        // Great-monster data is kept in parallel lists for type name, position, the two spotted
        // flags, spawner origin id and spawner map id, each under its own key.
        save_stringlist_as_array(combokey, theparty.mgrTypename);

        combokey = partypfx + "mgrposx";
        save_intlist_as_array(combokey, theparty.mgrposx);

        combokey = partypfx + "mgrposy";
        save_intlist_as_array(combokey, theparty.mgrposy);

        combokey = partypfx + "mgrspottedparty";
        save_boollist_as_array(combokey, theparty.mgrspottedparty);

        combokey = partypfx + "mgrspotted_by_party";
        save_boollist_as_array(combokey, theparty.mgrspotted_by_party);

        combokey = partypfx + "mgrspawneroriginID";
        // The spawner origin and spawner map ids are stored as integer lists like the position
        // lists.
        save_intlist_as_array(combokey, theparty.mgrspawneroriginID);

        combokey = partypfx + "mgrspawnermapID";
        save_intlist_as_array(combokey, theparty.mgrspawnermapID);

        // -------------------------------------- party knowledge
        combokey = partypfx + "partyknowledgesuffix";
        // Party knowledge is stored as three integer lists for suffix, prefix and cond.
        save_intlist_as_array(combokey, theparty.partyknowledgesuffix);

        combokey = partypfx + "partyknowledgeprefix";
        save_intlist_as_array(combokey, theparty.partyknowledgeprefix);

        combokey = partypfx + "partyknowledgecond";
        save_intlist_as_array(combokey, theparty.partyknowledgecond);
        #endregion


        // ------------------------ 2.0 ------- next do the characters

        // ------------------------ save each character now

        #region playerdata

        for (int id = 0; id < 6; id++)
        {
            // A default Playerclass is created first. It is replaced by the stored character only
            // when player_data is long enough.
            Playerclass pl = new Playerclass();
            // The loop covers ids 0 to 5. If player_data holds only 4 entries, ids 4 and 5 log
            // this warning and are skipped, and any keys written for them earlier stay as they
            // were.
            if (GetComponent<Gamedata>().player_data.Count < id + 1)
            {
                Debug.LogWarning("error. trying to save player " + id + " but gamedata has no playerclass array that long !! not saving player...");
            }
            else
            {
                // The character object is read from Gamedata's player_data at this id.
                pl = GetComponent<Gamedata>().player_data[id];

                // Character keys nest under the party prefix. Slot 1 and id 3 give
                // "DoC_party1_pl3_", so hit points are stored under "DoC_party1_pl3_plhp".
                string fullchrpf = partypfx + "pl" + id + "_";

                // invisible
                combokey = fullchrpf + "god_invisible"; PreviewLabs.PlayerPrefs.SetBool(combokey, pl.god_invisible);

                // base traits
                combokey = fullchrpf + "playername"; PreviewLabs.PlayerPrefs.SetString(combokey, pl.playername);
                // Level, class level, level-ups, level-up points, experience and experience needed
                // for the next level are stored as integers.
                combokey = fullchrpf + "pllevel"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.pllevel);
                combokey = fullchrpf + "plclasslevel"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plclasslevel);
                combokey = fullchrpf + "pllevelups"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.pllevelups);
                combokey = fullchrpf + "plleveluppoints"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plleveluppoints);
                combokey = fullchrpf + "plexp"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plexp);
                combokey = fullchrpf + "plexpfornextlevel"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plexpfornextlevel);
                combokey = fullchrpf + "plclass"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plclass);
                combokey = fullchrpf + "plpic_index"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plpic_index);

                // The is_male flag is stored as a bool with the other base traits.
                combokey = fullchrpf + "is_male"; PreviewLabs.PlayerPrefs.SetBool(combokey, pl.is_male);

                // feats
                combokey = fullchrpf + "playerfeats"; save_stringlist_as_array(combokey, pl.playerfeats);

                // gifts
                combokey = fullchrpf + "guildgifts"; save_intlist_as_array(combokey, pl.guildgifts);

                // equipment
                combokey = fullchrpf + "playerequipment"; save_Itemclasslist_as_array(combokey, pl.playerequipment);
                // The equipment tracker is a string list stored apart from the equipped item list
                // above it.
                combokey = fullchrpf + "playerequipmenttracker"; save_stringlist_as_array(combokey, pl.playerequipmenttracker);
                // The weapon-hands value is stored as an integer with the equipment.
                combokey = fullchrpf + "plweaponhands"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plweaponhands);

                // tactics
                combokey = fullchrpf + "plautomatic_heal"; PreviewLabs.PlayerPrefs.SetBool(combokey, pl.plautomatic_heal);
                // Most tactic settings come in pairs: the live value and a "saved" copy under a
                // key with "saved" in it. Both are written.
                combokey = fullchrpf + "plsavedautomatic_heal"; PreviewLabs.PlayerPrefs.SetBool(combokey, pl.plsavedautomatic_heal);

                combokey = fullchrpf + "plautomatic_magic_cap"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plautomatic_magic_cap);
                // The magic cap pair is stored as integers.
                combokey = fullchrpf + "plsavedautomatic_magic_cap"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plsavedautomatic_magic_cap);

                combokey = fullchrpf + "plautomatic_main_tactic"; PreviewLabs.PlayerPrefs.SetString(combokey, pl.plautomatic_main_tactic);
                // The main tactic pair is stored as strings.
                combokey = fullchrpf + "plsavedautomatic_main_tactic"; PreviewLabs.PlayerPrefs.SetString(combokey, pl.plsavedautomatic_main_tactic);

                combokey = fullchrpf + "plautomatic_use_cooldowns"; PreviewLabs.PlayerPrefs.SetBool(combokey, pl.plautomatic_use_cooldowns);
                // The cooldown-use pair is stored as bools.
                combokey = fullchrpf + "plsavedautomatic_use_cooldowns"; PreviewLabs.PlayerPrefs.SetBool(combokey, pl.plsavedautomatic_use_cooldowns);

                combokey = fullchrpf + "plautomatic_use_sprint"; PreviewLabs.PlayerPrefs.SetBool(combokey, pl.plautomatic_use_sprint);
                // The sprint pair is stored as bools.
                combokey = fullchrpf + "plsavedautomatic_use_sprint"; PreviewLabs.PlayerPrefs.SetBool(combokey, pl.plsavedautomatic_use_sprint);

                // This flag has no saved copy, so only one key is written for it.
                combokey = fullchrpf + "plautomatic_QArestriction"; PreviewLabs.PlayerPrefs.SetBool(combokey, pl.plautomatic_QArestriction);

                combokey = fullchrpf + "plautomaticinterrupt"; PreviewLabs.PlayerPrefs.SetString(combokey, pl.plautomaticinterrupt);
                // The interrupt setting and its saved copy are strings.
                combokey = fullchrpf + "plsavedautomaticinterrupt"; PreviewLabs.PlayerPrefs.SetString(combokey, pl.plsavedautomaticinterrupt);

                // The auto-activated flag is a single bool with no saved copy.
                combokey = fullchrpf + "plautoactivated"; PreviewLabs.PlayerPrefs.SetBool(combokey, pl.plautoactivated);

                // The fight start position is stored as relative x and y integers.
                combokey = fullchrpf + "fightstartposition_relative_x"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.fightstartposition_relative_x);
                combokey = fullchrpf + "fightstartposition_relative_y"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.fightstartposition_relative_y);

                // attributes
                combokey = fullchrpf + "plhp"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plhp);
                // Hit points are stored as current, base maximum and maximum.
                combokey = fullchrpf + "plbasehpmax"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plbasehpmax);
                combokey = fullchrpf + "plhpmax"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plhpmax);

                // The same three values are stored for the sp pool.
                combokey = fullchrpf + "plsp"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plsp);
                combokey = fullchrpf + "plbasespmax"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plbasespmax);
                combokey = fullchrpf + "plspmax"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plspmax);

                // The small counters for hp and sp are stored next to the pools they belong to.
                combokey = fullchrpf + "plhpsmallcount"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plhpsmallcount);
                combokey = fullchrpf + "plspsmallcount"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plspsmallcount);

                // Regeneration rates are stored as a current and a base value for each pool.
                combokey = fullchrpf + "plhpregen"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plhpregen);
                combokey = fullchrpf + "plbasehpregen"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plbasehpregen);

                combokey = fullchrpf + "plspregen"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plspregen);
                combokey = fullchrpf + "plbasespregen"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plbasespregen);

                // Speed, evade and to-hit are each stored twice: once as the base value and once
                // as the real value.
                combokey = fullchrpf + "plbasespeed"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plbasespeed);
                combokey = fullchrpf + "plrealspeed"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plrealspeed);

                combokey = fullchrpf + "plbaseevade"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plbaseevade);
                combokey = fullchrpf + "plrealevade"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plrealevade);

                // Attack speed and attack range are single integers.
                combokey = fullchrpf + "plattackspeed"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plattackspeed);
                combokey = fullchrpf + "plattackrange"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plattackrange);

                combokey = fullchrpf + "plbasetohit"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plbasetohit);
                combokey = fullchrpf + "plrealtohit"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plrealtohit);

                // The per-kill gains for hp, sp and speed are stored as integers.
                combokey = fullchrpf + "plhpperkill"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plhpperkill);
                combokey = fullchrpf + "plspperkill"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plspperkill);
                combokey = fullchrpf + "plspeedperkill"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plspeedperkill);

                // Strength and dexterity are stored as base and real pairs.
                combokey = fullchrpf + "plbaseSTR"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plbaseSTR);
                combokey = fullchrpf + "plrealSTR"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plrealSTR);

                combokey = fullchrpf + "plbaseDEX"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plbaseDEX);
                combokey = fullchrpf + "plrealDEX"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plrealDEX);

                // Ten base resistances are written here, then the same ten as real values below,
                // in the same order.
                combokey = fullchrpf + "plbasereselec"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plbasereselec);
                combokey = fullchrpf + "plbaseresfire"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plbaseresfire);
                combokey = fullchrpf + "plbaserescold"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plbaserescold);
                combokey = fullchrpf + "plbaseresmagic"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plbaseresmagic);
                combokey = fullchrpf + "plbaserespoison"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plbaserespoison);
                combokey = fullchrpf + "plbaseresdrain"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plbaseresdrain);
                combokey = fullchrpf + "plbaseresstone"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plbaseresstone);
                combokey = fullchrpf + "plbaserescrit"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plbaserescrit);
                combokey = fullchrpf + "plbaseressleep"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plbaseressleep);
                combokey = fullchrpf + "plbaseresparal"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plbaseresparal);

                // The real resistances use the same ten names with "real" in place of "base".
                combokey = fullchrpf + "plrealreselec"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plrealreselec);
                combokey = fullchrpf + "plrealresfire"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plrealresfire);
                combokey = fullchrpf + "plrealrescold"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plrealrescold);
                combokey = fullchrpf + "plrealresmagic"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plrealresmagic);
                combokey = fullchrpf + "plrealrespoison"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plrealrespoison);
                combokey = fullchrpf + "plrealresdrain"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plrealresdrain);
                combokey = fullchrpf + "plrealresstone"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plrealresstone);
                combokey = fullchrpf + "plrealrescrit"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plrealrescrit);
                combokey = fullchrpf + "plrealressleep"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plrealressleep);
                combokey = fullchrpf + "plrealresparal"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plrealresparal);

                // The chances for cut, stun, stone and crit are stored, with crit kept as both a
                // base and a real value.
                combokey = fullchrpf + "plchancecut"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plchancecut);
                combokey = fullchrpf + "plchancestun"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plchancestun);
                combokey = fullchrpf + "plchancecritbase"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plchancecritbase);
                combokey = fullchrpf + "plchancecritreal"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plchancecritreal);
                combokey = fullchrpf + "plchancestone"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plchancestone);

                // Each damage type stores a min and a max. Cold also has an extra slow value.
                combokey = fullchrpf + "pldam_slice_min"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.pldam_slice_min);
                combokey = fullchrpf + "pldam_slice_max"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.pldam_slice_max);
                combokey = fullchrpf + "pldam_pierce_min"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.pldam_pierce_min);
                combokey = fullchrpf + "pldam_pierce_max"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.pldam_pierce_max);
                combokey = fullchrpf + "pldam_bludg_min"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.pldam_bludg_min);
                combokey = fullchrpf + "pldam_bludg_max"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.pldam_bludg_max);
                combokey = fullchrpf + "pldam_fire_min"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.pldam_fire_min);
                combokey = fullchrpf + "pldam_fire_max"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.pldam_fire_max);
                combokey = fullchrpf + "pldam_cold_min"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.pldam_cold_min);
                combokey = fullchrpf + "pldam_cold_max"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.pldam_cold_max);
                combokey = fullchrpf + "pldam_cold_slow"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.pldam_cold_slow);
                combokey = fullchrpf + "pldam_elec_min"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.pldam_elec_min);
                combokey = fullchrpf + "pldam_elec_max"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.pldam_elec_max);
                combokey = fullchrpf + "pldam_magic_min"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.pldam_magic_min);
                combokey = fullchrpf + "pldam_magic_max"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.pldam_magic_max);
                combokey = fullchrpf + "pldam_poison_min"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.pldam_poison_min);
                combokey = fullchrpf + "pldam_poison_max"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.pldam_poison_max);
                combokey = fullchrpf + "pldam_drain_min"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.pldam_drain_min);
                combokey = fullchrpf + "pldam_drain_max"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.pldam_drain_max);

                // Lifesteal is a single integer.
                combokey = fullchrpf + "pllifesteal"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.pllifesteal);

                // The undead boost is stored as a base and real pair.
                combokey = fullchrpf + "plbaseundead_boost"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plbaseundead_boost);
                combokey = fullchrpf + "plrealundead_boost"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plrealundead_boost);

                // Armor values for slice, pierce and bludgeon are stored as three base values
                // followed by three current values.
                combokey = fullchrpf + "plbaseAC_slice"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plbaseAC_slice);
                combokey = fullchrpf + "plbaseAC_pierce"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plbaseAC_pierce);
                combokey = fullchrpf + "plbaseAC_bludg"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plbaseAC_bludg);
                combokey = fullchrpf + "plAC_slice"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plAC_slice);
                combokey = fullchrpf + "plAC_pierce"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plAC_pierce);
                combokey = fullchrpf + "plAC_bludg"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.plAC_bludg);

                // The at-will action is stored as its name plus a weapon id and an action id.
                combokey = fullchrpf + "platwillaction_name"; PreviewLabs.PlayerPrefs.SetString(combokey, pl.platwillaction_name);
                combokey = fullchrpf + "platwillaction_weaponid"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.platwillaction_weaponid);
                combokey = fullchrpf + "platwillaction_actionid"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.platwillaction_actionid);

                // all the other things - quickactions, skills, spells
                combokey = fullchrpf + "plquickactions";
                // Quick actions use their own list helper.
                save_quickactionlist_as_array(combokey, pl.plquickactions);

                combokey = fullchrpf + "plskilllevels";
                // Skill levels, skill incremental learnings and the skill cooldown daily tracker
                // are parallel integer lists.
                save_intlist_as_array(combokey, pl.plskilllevels);

                combokey = fullchrpf + "plskillincrementallearnings";
                save_intlist_as_array(combokey, pl.plskillincrementallearnings);

                combokey = fullchrpf + "plskillcooldailytracker";
                save_intlist_as_array(combokey, pl.plskillcooldailytracker);

                combokey = fullchrpf + "plspelllevels";
                // Spell levels and spell incremental learnings follow the same pattern as the
                // skill lists.
                save_intlist_as_array(combokey, pl.plspelllevels);

                combokey = fullchrpf + "plspellincrementallearnings";
                save_intlist_as_array(combokey, pl.plspellincrementallearnings);

                // stats
                
                combokey = fullchrpf + "facts_deaths"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.facts_deaths);
                // The statistics for deaths, mob kills, damage taken and damage dealt are stored
                // as integers.
                combokey = fullchrpf + "facts_mobkills"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.facts_mobkills);
                combokey = fullchrpf + "facts_damage_taken"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.facts_damage_taken);
                combokey = fullchrpf + "facts_damage_dealt"; PreviewLabs.PlayerPrefs.SetInt(combokey, pl.facts_damage_dealt);

            }

        }

        // The per-key path flushes only here, after the party and all six character ids are
        // processed, so everything set above is committed in this one call.
        PreviewLabs.PlayerPrefs.Flush();
        #endregion

    }

}
