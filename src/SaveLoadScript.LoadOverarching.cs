/*
 * Loads the install-wide player settings from PreviewLabs.PlayerPrefs and keeps the two random
 * tags that these settings use to encode data. load_overarching_data first moves an Android
 * PlayerPrefs.txt from the old internal path to Application.persistentDataPath. It then reads
 * every "DoC_"-prefixed key into shared fields of the class, giving each a default first, and
 * returns a text report of the file checks. The dimtag must be loaded or created before the stored
 * dimension items are decoded with ex_morph_a_string, because in_morph_a_string and
 * ex_morph_a_string shift each character by the matching digit of dimtag. The specialtag is read
 * before the achievement list is loaded. If it is still empty then, what_is_specialtag and
 * perform_encoding_check make a new one and may re-encode and save the achievements.
 */
using UnityEngine;
using System.Collections.Generic; //for the lists
using UnityEngine.UI;
using System.Text; //stringbuilder

public partial class SaveLoadScript : XML_Parser
{

    //////////////////////////////////////////////////////////////////////////////////////////////// Load_OVERARCHING_DataBegin
    public string load_overarching_data()
    {
        string outputstring = "not android, no save location adjustments performed.";

        //v0.89 playerprefs now refuses to save on ANDROID anywhere but is internal persistentdatapath, so we need to check if the 
        outputstring = "PlayerPrefs check performed.";
        // The report records whether a PlayerPrefs file exists at each location before any
        // copying, so the returned text shows the state the move logic started from.
        outputstring += "\nPP in new path: "+is_there_playerprefs()+", in old: "+is_there_old_Android_playerprefs();
        // When the internal path and persistentDataPath are the same folder, no file is moved and
        // the report only records the match.
        if (GetInternalPath().Equals(Application.persistentDataPath))
        {
            outputstring += "\nFound to be same location! No action taken.";
            //save file is in the right location!
        }
        else
        {//save file is in the wrong location, because when it was made the location was wrong.  we either copy it, or replace it, if there's something in there already.
            // Nothing is moved unless a file exists at the old location. When no old file is
            // found, whatever is already at the new location is left alone.
            if (is_there_old_Android_playerprefs())
            {
                if (!is_there_playerprefs())
                {
                    // File.Copy without the overwrite flag throws if the destination exists, so
                    // this branch relies on the check above having found no file at the new
                    // location. The old file is kept here.
                    System.IO.File.Copy(GetInternalPath() + "/PlayerPrefs.txt", Application.persistentDataPath + "/PlayerPrefs.txt");
                    outputstring += "\nCopying old to new location!";
                }
                else if (System.IO.File.Exists(GetInternalPath() + "/PlayerPrefs.txt") & System.IO.File.Exists(Application.persistentDataPath + "/PlayerPrefs.txt"))
                {
                    // The overwrite flag is true, so the old internal file wins over whatever is
                    // already stored at the new path.
                    System.IO.File.Copy(GetInternalPath() + "/PlayerPrefs.txt", Application.persistentDataPath + "/PlayerPrefs.txt", true);
                    outputstring += "\nCopying old to new location, and overwriting new, and deleting old!";
                    // The old file is deleted only after the copy has finished, so both copies
                    // exist briefly. The old copy is then removed so a later start will not copy
                    // it again.
                    if (System.IO.File.Exists(GetInternalPath() + "/PlayerPrefs.txt"))
                    {//old file still there, so delete it
                        System.IO.File.Delete(GetInternalPath() + "/PlayerPrefs.txt");
                    }
                    else
                    { outputstring += "\nDELETE FAILED, COPIED FILE NO LONGER IN INTERNAL PATH!"; }
                }
                else
                { outputstring += "\nREPLACE FAILED. internal there: " + System.IO.File.Exists(GetInternalPath() + "/PlayerPrefs.txt") + ".  new location there: " + System.IO.File.Exists(Application.persistentDataPath + "/PlayerPrefs.txt"); }
            }
        }
        test_string_stuff();


        string keystart = "DoC_";//initiate a string used for keys so we don't forget these.
        string key = string.Empty;

        key = keystart + "askedabouttutorial";
        // Each setting follows the same pattern: set a default, then replace it only if the key
        // exists. Keys missing from older or fresh files therefore keep their defaults, for
        // example false here.
        asked_to_show_tutorial_before = false;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            asked_to_show_tutorial_before = PreviewLabs.PlayerPrefs.GetBool(key);
        }



        //save game variables  
        key = keystart + "lastsavegameslotused";
        // -1 stands for no recorded slot. Any stored value replaces it.
        last_used_savegameslot = -1;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            last_used_savegameslot = PreviewLabs.PlayerPrefs.GetInt(key);
        }
        // A new list is built on every load, so slot flags from an earlier call are dropped.
        savegameslot_in_use = new List<bool>();
        // Always 15 entries, for indices 0 to 14. A slot whose key is missing stays false. Count -
        // 1 inside the loop is always equal to i.
        for (int i = 0; i < 15; i++)
        {
            savegameslot_in_use.Add(false);
            key = keystart + "savegameslotinuse_" + i;
            if (PreviewLabs.PlayerPrefs.HasKey(key))
            {
                savegameslot_in_use[savegameslot_in_use.Count - 1] = PreviewLabs.PlayerPrefs.GetBool(key);

                //v0.8 if it's claiming to be empty in the playerprefs, but we find a hidden playerprefs file, then we need to go and browser it!
                    if (!savegameslot_in_use[savegameslot_in_use.Count - 1] & is_there_a_hidden_playerprefs_savefile(savegameslot_in_use.Count - 1))
                    {
                        Debug.Log("manually reset slot " + (savegameslot_in_use.Count - 1) + " to TRUE.");
                        savegameslot_in_use[savegameslot_in_use.Count - 1] = true;
                    }
            }
        }

        //v0.89 it's possible that the overrange isn't same, so I call this func
        //  in load_stringlist_from_array, alters bool prefs if needed or adds new flags
        key = keystart + "special_achievements";
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {//found the list!
            load_stringlist_from_array(key, AchievementRef.special_achievements);
        }
        else
        {
            // With no stored list, the special achievements start from the clean set, and no
            // per-entry flags are read.
            AchievementRef.establish_clean_special_achievements();
            Debug.Log("established a clean special_achievements set as none was found in playerprefs");
        }



        //GODMODE manual settings:
        key = keystart + "god_xpfactor";
        // The xp, loot and monster power factors default to 100. The elemental factors further
        // down default to 0.
        god_xpfactor = 100;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            god_xpfactor = PreviewLabs.PlayerPrefs.GetInt(key);
        }
        key = keystart + "god_lootfactor";
        god_lootfactor = 100;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            god_lootfactor = PreviewLabs.PlayerPrefs.GetInt(key);
        }

        key = keystart + "god_freelvlups";
        god_freelvlups = false; 
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            god_freelvlups = PreviewLabs.PlayerPrefs.GetBool(key);
        }
        key = keystart + "god_revival";
        god_revival = false;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            god_revival = PreviewLabs.PlayerPrefs.GetBool(key);
        }
        key = keystart + "god_summoning";
        god_summoning = false;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            god_summoning = PreviewLabs.PlayerPrefs.GetBool(key);
        }
        key = keystart + "god_restock";
        god_restock = false;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            god_restock = PreviewLabs.PlayerPrefs.GetBool(key);
        }
        key = keystart + "god_gold";
        god_gold = false;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            god_gold = PreviewLabs.PlayerPrefs.GetBool(key);
        }
        key = keystart + "god_teleport";
        god_teleport = false;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            god_teleport = PreviewLabs.PlayerPrefs.GetBool(key);
        }
        key = keystart + "god_allbirthfeats";
        god_allbirthfeats = false;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            god_allbirthfeats = PreviewLabs.PlayerPrefs.GetBool(key);
        }
        key = keystart + "god_twobirthfeats";
        god_twobirthfeats = false;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            god_twobirthfeats = PreviewLabs.PlayerPrefs.GetBool(key);
        }
        key = keystart + "god_noguildrestrictions";
        god_noguildrestrictions = false;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            god_noguildrestrictions = PreviewLabs.PlayerPrefs.GetBool(key);
        }
        key = keystart + "god_noitemrestrictions";
        god_noitemrestrictions = false;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            god_noitemrestrictions = PreviewLabs.PlayerPrefs.GetBool(key);
        }

        // The three arena wave counts are ints defaulting to 0 and are read just like the boolean
        // options.
        key = keystart + "god_unlimitedarenawavecount_normal";
        god_unlimitedarenawavecount_normal = 0;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            god_unlimitedarenawavecount_normal = PreviewLabs.PlayerPrefs.GetInt(key);
        }
        key = keystart + "god_unlimitedarenawavecount_bots";
        god_unlimitedarenawavecount_bots = 0;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            god_unlimitedarenawavecount_bots = PreviewLabs.PlayerPrefs.GetInt(key);
        }
        key = keystart + "god_unlimitedarenawavecount_terminators";
        god_unlimitedarenawavecount_terminators = 0;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            god_unlimitedarenawavecount_terminators = PreviewLabs.PlayerPrefs.GetInt(key);
        }
        key = keystart + "god_doubleenhancements";
        god_doubleenhancements = false;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            god_doubleenhancements = PreviewLabs.PlayerPrefs.GetBool(key);
        }

        key = keystart + "god_monpowerfactor";
        god_monpowerfactor = 100;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            god_monpowerfactor = PreviewLabs.PlayerPrefs.GetInt(key);
        }
        key = keystart + "god_elemfactor_fire";
        god_elemfactor_fire = 0;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            god_elemfactor_fire = PreviewLabs.PlayerPrefs.GetInt(key);
        }
        key = keystart + "god_elemfactor_cold";
        god_elemfactor_cold = 0;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            god_elemfactor_cold = PreviewLabs.PlayerPrefs.GetInt(key);
        }
        key = keystart + "god_elemfactor_elec";
        god_elemfactor_elec = 0;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            god_elemfactor_elec = PreviewLabs.PlayerPrefs.GetInt(key);
        }
        key = keystart + "god_elemfactor_magic";
        god_elemfactor_magic = 0;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            god_elemfactor_magic = PreviewLabs.PlayerPrefs.GetInt(key);
        }
        key = keystart + "god_elemfactor_poison";
        god_elemfactor_poison = 0;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            god_elemfactor_poison = PreviewLabs.PlayerPrefs.GetInt(key);
        }
        key = keystart + "god_noskillspellcaps";
        god_noskillspellcaps = false;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            god_noskillspellcaps = PreviewLabs.PlayerPrefs.GetBool(key);
        }

        key = keystart + "god_fullmap";
        god_fullmap = false;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            god_fullmap = PreviewLabs.PlayerPrefs.GetBool(key);
        }
        key = keystart + "god_nofightcaps";
        god_nofightcaps = false;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            god_nofightcaps = PreviewLabs.PlayerPrefs.GetBool(key);
        }
        key = keystart + "god_noxpkillreduction";
        god_noxpkillreduction = false;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            god_noxpkillreduction = PreviewLabs.PlayerPrefs.GetBool(key);
        }

            key = keystart + "god_invisibilityexpiryoption";
            // A string option: any stored text replaces "REVEAL" without being checked here.
            god_invisibilityexpiryoption = "REVEAL";
            if (PreviewLabs.PlayerPrefs.HasKey(key))
            {
                god_invisibilityexpiryoption = PreviewLabs.PlayerPrefs.GetString(key);
            }


        //playerfile settings and configurations:

        key = keystart + "musicvolume";
        // Audio defaults are 60 for music, 100 for the fight music factor and 80 for sound, read
        // as ints with no range check.
        musicvolume = 60;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            musicvolume = PreviewLabs.PlayerPrefs.GetInt(key);
        }
        key = keystart + "fightmusicfactor";
        fightmusicfactor = 100;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            fightmusicfactor = PreviewLabs.PlayerPrefs.GetInt(key);
        }
        key = keystart + "soundvolume";
        soundvolume = 80;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            soundvolume = PreviewLabs.PlayerPrefs.GetInt(key);
        }

        key = keystart + "stepdelay";
        // The movement and UI numbers below also keep any stored int as it is. Their defaults are
        // 6, 0, 4 and 5.
        stepdelay = 6;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            stepdelay = PreviewLabs.PlayerPrefs.GetInt(key);
        }

        key = keystart + "movestopvicinity";
        movestopvicinity = 0;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            movestopvicinity = PreviewLabs.PlayerPrefs.GetInt(key);
        }

        key = keystart + "dirbutton_size";
        dirbutton_size = 4;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            dirbutton_size = PreviewLabs.PlayerPrefs.GetInt(key);
        }

        key = keystart + "fightspeed";
        fightspeed = 5;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            fightspeed = PreviewLabs.PlayerPrefs.GetInt(key);
        }

        key = keystart + "fightmessages_wanted";
        // The YES/NO options are kept as strings, so whatever text was stored is carried over
        // unchanged.
        fightmessages_wanted = "YES";
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            fightmessages_wanted = PreviewLabs.PlayerPrefs.GetString(key);
        }
        key = keystart + "fightongoingdamage_wanted";
        fightongoingdamage_wanted = "NO";
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            fightongoingdamage_wanted = PreviewLabs.PlayerPrefs.GetString(key);
        }

        key = keystart + "fightmessage_fadetime";
        fightmessage_fadetime = 4; // it was 1.5 float, now is integer
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            fightmessage_fadetime = PreviewLabs.PlayerPrefs.GetInt(key);
        }

        key = keystart + "difficulty";
        // The difficulty default of 3 applies only when no value has been stored.
        difficulty = 3;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            difficulty = PreviewLabs.PlayerPrefs.GetInt(key);
        }

        key = keystart + "daynightcycle";
        daynightcycle = "normal";
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            daynightcycle = PreviewLabs.PlayerPrefs.GetString(key);
        }

        key = keystart + "whereto_itemsunequipped";
        // All three item destination options default to "INVENTORY" and are read separately, so
        // each can differ.
        whereto_itemsunequipped = "INVENTORY";
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            whereto_itemsunequipped =PreviewLabs.PlayerPrefs.GetString(key);
        }
        key = keystart + "whereto_itemsbought";
        whereto_itemsbought = "INVENTORY";
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            whereto_itemsbought = PreviewLabs.PlayerPrefs.GetString(key);
        }
        key = keystart + "whereto_loottakeall";
        whereto_loottakeall = "INVENTORY";
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            whereto_loottakeall = PreviewLabs.PlayerPrefs.GetString(key);
        }

        key = keystart + "autosave_eachmap";
        // Several display and help options default to true, so a missing key turns them on instead
        // of off.
        autosave_eachmap = true;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            autosave_eachmap = PreviewLabs.PlayerPrefs.GetBool(key);
        }

        key = keystart + "show_dailyskillreset";
        show_dailyskillreset = true;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            show_dailyskillreset = PreviewLabs.PlayerPrefs.GetBool(key);
        }


        key = keystart + "alwaysshowhpbars";
        alwaysshowhpbars = true;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            alwaysshowhpbars = PreviewLabs.PlayerPrefs.GetBool(key);
        }

        key = keystart + "dir_buttons_work_like_clicks";
        dir_buttons_work_like_clicks = true;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            dir_buttons_work_like_clicks = PreviewLabs.PlayerPrefs.GetBool(key);
        }

        key = keystart + "dungeon_run_walkmode";
        dungeon_run_walkmode = false;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            dungeon_run_walkmode = PreviewLabs.PlayerPrefs.GetBool(key);
        }

        key = keystart + "hiddendungeon_run_walkmode";
        hiddendungeon_run_walkmode = false;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            hiddendungeon_run_walkmode = PreviewLabs.PlayerPrefs.GetBool(key);
        }

        key = keystart + "fightpatricles_surpressed";
        fightpatricles_surpressed = false;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            fightpatricles_surpressed = PreviewLabs.PlayerPrefs.GetBool(key);
        }

        key = keystart + "mapzoom_restricted";
        mapzoom_restricted = false;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            mapzoom_restricted = PreviewLabs.PlayerPrefs.GetBool(key);
        }

        key = keystart + "known_areas_shaded";
        known_areas_shaded = true;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            known_areas_shaded = PreviewLabs.PlayerPrefs.GetBool(key);
        }
        key = keystart + "slow_saving";
        slow_saving = false;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            slow_saving = PreviewLabs.PlayerPrefs.GetBool(key);
        }


        key = keystart + "displaylighting";
        displaylighting = "FULL";
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            displaylighting = PreviewLabs.PlayerPrefs.GetString(key);
        }

        //v0.5 new stuff:
        key = keystart + "iconchoice";
        iconchoice= "knight";
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            iconchoice = PreviewLabs.PlayerPrefs.GetString(key);
        }

        key = keystart + "chosen_rest_option";
        chosen_rest_option = "previous";
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            chosen_rest_option = PreviewLabs.PlayerPrefs.GetString(key);
        }


        key = keystart + "ever_finished_ch3_startcinematics";
        // The three cinematic flags default to true, so a file without these keys is treated as
        // having finished them.
        ever_finished_ch3_startcinematics = true;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            ever_finished_ch3_startcinematics = PreviewLabs.PlayerPrefs.GetBool(key);
        }
        //v0.7 for later:
        key = keystart + "ever_finished_ch3_fleecinematics";
        ever_finished_ch3_fleecinematics = true;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            ever_finished_ch3_fleecinematics = PreviewLabs.PlayerPrefs.GetBool(key);
        }
        key = keystart + "ever_finished_ch3_2ndnodecinematics";
        ever_finished_ch3_2ndnodecinematics = true;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            ever_finished_ch3_2ndnodecinematics = PreviewLabs.PlayerPrefs.GetBool(key);
        }



        key = keystart + "force_memory_collection";
        force_memory_collection = false;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            force_memory_collection = PreviewLabs.PlayerPrefs.GetBool(key);
        }
        
        key = keystart + "map_performance_tracker";
        // The tracker defaults to -5 when no value is stored.
        map_performance_tracker = -5;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            map_performance_tracker = PreviewLabs.PlayerPrefs.GetInt(key);
        }
        // Whatever was stored always replaces the default assigned here.
        key = keystart + "CPUusage";
        CPUusage = 5;
        CPUusage = 4;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            CPUusage = PreviewLabs.PlayerPrefs.GetInt(key);
        }

        key = keystart + "used_tab_before";
        used_tab_before = false;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            used_tab_before = PreviewLabs.PlayerPrefs.GetBool(key);
        }

        key = keystart + "specialtag";
        // specialtag is read before the achievements near the end of this method. An empty value
        // there makes what_is_specialtag create one.
        specialtag = string.Empty;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            specialtag = PreviewLabs.PlayerPrefs.GetString(key);
        }

        //v0.87 we need a tag for morphing our encryption, so everyone ends up with different encoding forun high scores and such.
        key = keystart + "dimtag";
        // dimtag must be set before the dimension items below are decoded, since ex_morph_a_string
        // shifts characters by its digits.
        dimtag = string.Empty;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            dimtag = PreviewLabs.PlayerPrefs.GetString(key);
        }
        else
        { //this is a fresh start or the dimtag wasn't saved, so a new one is made and stored
            // set_dimtag writes and flushes the new tag at once, so later loads decode with the
            // same digits.
            set_dimtag();
        }


        key = keystart + "lastsaved_dimension_items";
        // Both lists are rebuilt on every load. If the key is missing, both end up empty rather
        // than null.
        lastsaved_dimension_items = new List<Itemclass>();
        temp_dimension_items = new List<Itemclass>();

        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            string str = PreviewLabs.PlayerPrefs.GetString(key);
            // The stored text is decoded with the current dimtag before splitting. With an empty
            // dimtag it would pass through unchanged.
            string newstring = ex_morph_a_string(str);
            string[] tempstr = newstring.Split('|');

            // The loop stops one short of the split length because each entry ends with '|'. For
            // example, "a|b|" splits into "a", "b" and "" and gives two items.
            for (int i = 0; i < tempstr.Length-1; i++)
            {
                // Each entry is parsed twice into separate new Itemclass objects, so the two lists
                // start equal but never share an item instance.
                lastsaved_dimension_items.Add(new Itemclass());
                temp_dimension_items.Add(new Itemclass());
                turn_string_to_itemdata(tempstr[i], lastsaved_dimension_items[lastsaved_dimension_items.Count - 1]);
                turn_string_to_itemdata(tempstr[i], temp_dimension_items[temp_dimension_items.Count - 1]);
            }
        }

        key = keystart + "tone_down_dialogue_hmm";
        tone_down_dialogue_hmm = false;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            tone_down_dialogue_hmm = PreviewLabs.PlayerPrefs.GetBool(key);
        }

        key = keystart + "shrink_dialogue_text";
        shrink_dialogue_text = false;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            shrink_dialogue_text = PreviewLabs.PlayerPrefs.GetBool(key);
        }
        key = keystart + "hide_all_popups";
        hide_all_popups = false;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            hide_all_popups = PreviewLabs.PlayerPrefs.GetBool(key);
        }
        key = keystart + "prevent_selling_named_items";
        prevent_selling_named_items = true;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            prevent_selling_named_items = PreviewLabs.PlayerPrefs.GetBool(key);
        }
        
        key = keystart + "turn_off_all_hmm";
        turn_off_all_hmm = false;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            turn_off_all_hmm = PreviewLabs.PlayerPrefs.GetBool(key);
        }
        
        key = keystart + "run_in_background";
        run_in_background = false;
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {
            run_in_background = PreviewLabs.PlayerPrefs.GetBool(key);
            // The engine flag is applied only when the key exists. Otherwise the field is false
            // but Application.runInBackground is left as it was.
            Application.runInBackground = run_in_background;
        }
        



        //this was stored in the global singleton AchievementReferencer when the game was started
        //  and is saved in the playerpref xml data.  It must be loaded before the maps are made 
        //  of course because it is slanging with the music list from there.
        key = keystart + "achievements";
        if (PreviewLabs.PlayerPrefs.HasKey(key))
        {//found the list!
            load_stringlist_from_array(key , AchievementRef.achievements);

            // Passing false lets what_is_specialtag, if the tag is still empty, create one,
            // re-encode the loaded achievements and save. The supplement call then gets the tag
            // with "6" appended.
            AchievementRef.supplement_all_achievements(what_is_specialtag(false)); //(false causes morph)
            Debug.Log("achievements ref with count " + AchievementRef.achievements.Count + " found in playerprefs");
        }
        else
        {
            // Passing true means a missing tag is created without re-encoding or saving, because
            // there are no earlier achievements to convert.
            AchievementRef.establish_clean_achievements(what_is_specialtag(true));
            Debug.Log("established a clean achievements set as none was found in playerprefs");
        }



        // Only the PlayerPrefs move report is returned. All loaded values are left in fields.
        return outputstring;
    }
    //////////////////////////////////////////////////////////////////////////////////////////////// Load_OVERARCHING_DataEnd



    public void sync_achievements_to_steam()
    {
        // Uses the same tag as loading. False allows a newly made tag to re-encode stored
        // achievements before they are synced.
        AchievementRef.sync_achievements_to_steam(what_is_specialtag(false)); //(false causes morph)
    }


    //not doing this anymore because if the application gets destroyed you won't even get to fix it
    //on start up, and if it crashes then with tons of alerts this only adds more headaches, which is
    //basically not worth the fix for such a simple thing.
    public void OnApplicationQuit()
    {
    }



    /// <summary>
    /// Returns the tag with "6" appended, creating the tag first if it is empty. For example,
    /// specialtag "48213" returns "482136".
    /// </summary>
    public string what_is_specialtag(bool no_morphing_required)
    {
        // A null tag is turned into an empty string, so the Equals call below and in
        // perform_encoding_check cannot meet null.
        if(specialtag==null)
        { specialtag=string.Empty; }
        if (specialtag.Equals(string.Empty))
        {
            perform_encoding_check(no_morphing_required);
        }
        return (specialtag + "6");
    }

    /// <summary>
    /// Emptying the tag means the next what_is_specialtag call creates a fresh one. The
    /// achievements are reset using an empty tag.
    /// </summary>
    public void clear_achievements_and_specialtag()
    {
        specialtag = string.Empty;
        AchievementRef.establish_clean_achievements(string.Empty);        
    }






    //this is just a failsafe if for some reason it didn't find it yet in load_overarching_data.
    public void perform_encoding_check(bool no_morphing_required)
    {
        // Runs only on an empty tag, so an existing tag is never replaced here.
        if (specialtag.Equals(string.Empty))
        {
            //this is where we choose it!
            string charrange = "0123456789";
            // The int form of Random.Range excludes its maximum, so the tag is 5, 6 or 7 digits
            // long.
            for (int i = UnityEngine.Random.Range(5, 8); i > 0; i--)
            {
                // Random.Range(0, 10) gives an index from 0 to 9, so each picked character is one
                // decimal digit.
                specialtag = specialtag + charrange[UnityEngine.Random.Range(0, charrange.Length)];
            }

            // When re-encoding is wanted, the earlier achievements are converted with the new tag
            // plus "6", which matches what_is_specialtag returns. save_overarching_data(false)
            // then stores the result.
            if (!no_morphing_required)
            {
                AchievementRef.morph_all_prior_achievements(specialtag+"6");
                save_overarching_data(false);
            }
        }
    }



    //v0.87 with the mystery score we need a way to morph encode our data based on a random generated number that is different for each computer.
    void set_dimtag()
    {
        string chars = "0123456789";
        // The int Random.Range excludes 11, so the length is always 10 digits.
        int length = UnityEngine.Random.Range(10, 11);
        dimtag = string.Empty;
        for (int i = 0; i < length; i++)
        {
            dimtag = dimtag + chars[UnityEngine.Random.Range(0, chars.Length)];
        }
        Debug.Log("dimtag set to " + dimtag);
        string keystart = "DoC_";//initiate a string used for keys so we don't forget these.
        string key = string.Empty;
        key = keystart + "dimtag";
        // Stored and flushed right away, so the tag is on disk even if no later save runs. The
        // load path reads it under the same "DoC_dimtag" key.
        PreviewLabs.PlayerPrefs.SetString(key, dimtag);//
        PreviewLabs.PlayerPrefs.Flush();//
    }
    //this morphs with the added number
    public string in_morph_a_string(string input)
    {
        // An empty dimtag is replaced with a new saved one before encoding, while
        // ex_morph_a_string just returns its input in that case.
        if(dimtag.Equals(string.Empty))
        {//should not even be calleds
            Debug.LogWarning("should not have been an emoty dimtag!! setting in morph check");
            set_dimtag();
        }
        StringBuilder str = new StringBuilder(string.Empty);
        for (int i = 0; i < input.Length; i++)
        {
            // Each character's low byte is raised by its dimtag digit's code minus 4, with byte
            // wraparound. For example, digit '7' (55) gives a shift of 51, so 'A' (65) becomes
            // 116. Characters above 255 lose their high bits.
            byte newbyte = (byte)((byte)input[i] + (byte)((byte)(dimtag[i % dimtag.Length]) - 4));
            str.Append((char)newbyte);
        }
        return str.ToString();
    }
    //and this gets back the normal version
    public string ex_morph_a_string(string input)
    {
        // With no dimtag there is no shift to undo, so the input is returned as it is.
        if (dimtag.Equals(string.Empty))
        { return input; }

        StringBuilder str = new StringBuilder(string.Empty);
        for (int i = 0; i < input.Length; i++)
        {
            // Subtracting the same shift at the same index undoes in_morph_a_string when dimtag
            // has not changed. For example, 116 minus 51 gives back 65 ('A').
            byte newbyte = (byte)((byte)input[i] - (byte)((byte)(dimtag[i % dimtag.Length]) - 4));
            str.Append((char)newbyte);
        }
        return str.ToString();
    }
}
