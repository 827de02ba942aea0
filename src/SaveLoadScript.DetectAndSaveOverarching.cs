/*
 * Works out whether save data exists for a slot, reads a backup's display name, and writes the
 * settings that apply across all saves. Slot checks try the current file path first, then the
 * older path, and only then the in-memory savegameslot_in_use flags or a PlayerPrefs key.
 * PlayerPrefs here is aliased to PreviewLabs.PlayerPrefs, so every Set, HasKey and Flush goes to
 * that library, not Unity's. save_overarching_data writes every value under a "DoC_" key, flushes
 * once, and can then sync achievements. tell_me_backup_slot_name depends on the shared XMLData and
 * static_stringparts fields being filled by the calls made just before it splits them.
 */
using UnityEngine;
using System;
using System.IO;
using System.Xml.Serialization;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public partial class SaveLoadScript : XML_Parser {

	#region DETECTORS




	/// <summary>
	/// True only when the slot's file sits at the older path; a file at the current path is
	/// ignored.
	/// </summary>
	public bool is_there_oldpath_xml_file_for_save_slot(int slot)
	{
		return System.IO.File.Exists(give_old_filepath_for_savegame(slot));
	}





	/// <summary>
	/// Looks only at the current path, so a slot saved only at the older location reports false.
	/// </summary>
	public bool debug_test_pure_newpath_xml_file_for_save_slot(int slot)
	{
		return System.IO.File.Exists(give_normal_filepath_for_savegame(slot));
	}





	/// <summary>
	/// True when either location has the file; the current path is checked first and the check
	/// stops there if it matches.
	/// </summary>
	public bool is_there_xml_file_for_save_slot(int slot)
	{
		return System.IO.File.Exists(give_normal_filepath_for_savegame(slot)) || System.IO.File.Exists(give_old_filepath_for_savegame(slot));
	}






	/// <summary>
	/// The key is built from the slot number, so slot 3 checks "DoC_party3_currentmap". Only this
	/// one key is tested, and its presence is taken to mean a PlayerPrefs save exists for the slot.
	/// </summary>
	public bool is_there_a_hidden_playerprefs_savefile(int sg_slot)
	{
		string nametag = "DoC_party"+sg_slot+"_";
		string path = string.Empty;

		path = nametag + "currentmap";
		return PlayerPrefs.HasKey (path);
	}





	/// <summary>
	/// Files on disk take priority over the flag list, so a slot with a file reports true even if
	/// its flag is false.
	/// </summary>
	public bool is_there_a_savegamefile(int slot)
	{
		if (File.Exists(give_normal_filepath_for_savegame(slot))) {
			return true;
		}
		if (File.Exists(give_old_filepath_for_savegame(slot))) {
			return true;
		}
		// The Count check keeps the index inside the list: with 15 flags, slot 15 logs an error
		// and returns false instead of throwing.
		if (savegameslot_in_use.Count > slot) {
			return savegameslot_in_use [slot];
		} else {
			Debug.LogError("no savegame array BOOL data, and no XML file for slot #"+slot);
			return false;
		}
		
	}




	
	/// <summary>
	/// Same two-location test as the savegame checks, applied to the backup paths.
	/// </summary>
	public bool is_there_a_backupfile(int slot)
	{
		if ( File.Exists(give_normal_filepath_for_backup(slot)) ) {
			return true;

		} else if ( File.Exists(give_old_filepath_for_backup(slot)) ) {
			return true;
		}
		return false;
	}





	public string tell_me_backup_slot_name(int slot)
	{

		// Any slot without a backup file gets the "--- EMPTY ---" placeholder and an error log,
		// never an exception.
		if ( is_there_a_backupfile(slot) ) {
			// These two calls must run before the split, because the split reads XMLData as these
			// calls leave it and stores the pieces in the shared static_stringparts field.
			read_backup_data(slot);
			toggle_mask_data();
			static_stringparts = XMLData.ToString().Split(new char[] { '^' });
			// The name is the second '^'-separated field, so "a^Knights^b" gives "Knights". Text
			// without any '^' splits into one element, so the length check prevents an index
			// error.
			if (static_stringparts.Length>1) {
				return static_stringparts[1];
			} else {
				Debug.LogError ("request for backup slot name but file has no length!!: "+slot);
				return "--- EMPTY ---";
			}
		} else {
			Debug.LogError ("request for backup slot name but file did not exist!!: "+slot);
			return "--- EMPTY ---";
		}

	}





	/// <summary>
	/// Each value overwrites the one stored under the same key. Renaming a key or changing its Set
	/// type means a value written earlier under the old key or type is no longer found.
	/// </summary>
	public void save_overarching_data (bool sync_steam_achievements)
	{
		string nametag = "DoC_";
		string thistag = string.Empty;

		thistag = nametag + "overarchingdata_Appversion";
		PlayerPrefs.SetString (thistag, DoC_version);

		thistag = nametag + "askedabouttutorial";
		PlayerPrefs.SetBool (thistag, asked_to_show_tutorial_before);

		thistag = nametag + "lastsavegameslotused";
		PlayerPrefs.SetInt (thistag, last_used_savegameslot);

		// Always writes exactly 15 keys, savegameslotinuse_0 to savegameslotinuse_14. Slots past
		// the end of the list are written as false, and list entries at index 15 or higher are not
		// saved.
		for (int i = 0; i < 15; i++) {
			thistag = nametag + "savegameslotinuse_" + i;
			if ( savegameslot_in_use.Count > i ) {
				PlayerPrefs.SetBool ( thistag, savegameslot_in_use[i] );
			} else {
				PlayerPrefs.SetBool ( thistag, false );
			}

		}

		thistag = nametag + "achievements";
		// Both achievement lists go through the same helper, each under its own key.
		save_stringlist_as_array (thistag, AchievementRef.achievements);

		thistag = nametag + "special_achievements";
		save_stringlist_as_array (thistag, AchievementRef.special_achievements);

		// The "god_" keys mix int, bool and string values, so each one must be written with the
		// type its reader expects.
		thistag = nametag + "god_xpfactor"; PlayerPrefs.SetInt(thistag,god_xpfactor);
		thistag = nametag + "god_lootfactor"; PlayerPrefs.SetInt(thistag,god_lootfactor);
		thistag = nametag + "god_freelvlups"; PlayerPrefs.SetBool(thistag,god_freelvlups);
		thistag = nametag + "god_revival"; PlayerPrefs.SetBool(thistag,god_revival);
		thistag = nametag + "god_summoning"; PlayerPrefs.SetBool(thistag,god_summoning);
		thistag = nametag + "god_restock"; PlayerPrefs.SetBool(thistag,god_restock);
		thistag = nametag + "god_gold"; PlayerPrefs.SetBool(thistag,god_gold);
		thistag = nametag + "god_teleport"; PlayerPrefs.SetBool(thistag,god_teleport);
		thistag = nametag + "god_allbirthfeats"; PlayerPrefs.SetBool(thistag,god_allbirthfeats);
		thistag = nametag + "god_twobirthfeats"; PlayerPrefs.SetBool(thistag,god_twobirthfeats);
		thistag = nametag + "god_noguildrestrictions"; PlayerPrefs.SetBool(thistag, god_noguildrestrictions);
		thistag = nametag + "god_noitemrestrictions"; PlayerPrefs.SetBool(thistag, god_noitemrestrictions);
		thistag = nametag + "god_unlimitedarenawavecount_normal"; PlayerPrefs.SetInt(thistag,god_unlimitedarenawavecount_normal);
		thistag = nametag + "god_unlimitedarenawavecount_bots"; PlayerPrefs.SetInt(thistag,god_unlimitedarenawavecount_bots);
		thistag = nametag + "god_unlimitedarenawavecount_terminators"; PlayerPrefs.SetInt(thistag,god_unlimitedarenawavecount_terminators);
		thistag = nametag + "god_doubleenhancements"; PlayerPrefs.SetBool(thistag,god_doubleenhancements);
		thistag = nametag + "god_monpowerfactor"; PlayerPrefs.SetInt(thistag,god_monpowerfactor);
		thistag = nametag + "god_elemfactor_fire"; PlayerPrefs.SetInt(thistag,god_elemfactor_fire);
		thistag = nametag + "god_elemfactor_cold"; PlayerPrefs.SetInt(thistag,god_elemfactor_cold);
		thistag = nametag + "god_elemfactor_elec"; PlayerPrefs.SetInt(thistag,god_elemfactor_elec);
		thistag = nametag + "god_elemfactor_magic"; PlayerPrefs.SetInt(thistag,god_elemfactor_magic);
		thistag = nametag + "god_elemfactor_poison"; PlayerPrefs.SetInt(thistag,god_elemfactor_poison);
		thistag = nametag + "god_noskillspellcaps"; PlayerPrefs.SetBool(thistag,god_noskillspellcaps);
		thistag = nametag + "god_fullmap"; PlayerPrefs.SetBool(thistag,god_fullmap);
		thistag = nametag + "god_nofightcaps"; PlayerPrefs.SetBool(thistag,god_nofightcaps);
		thistag = nametag + "god_noxpkillreduction"; PlayerPrefs.SetBool(thistag,god_noxpkillreduction);
		// This god setting is stored as a string, unlike the flag and factor settings above it.
		thistag = nametag + "god_invisibilityexpiryoption"; PlayerPrefs.SetString(thistag,god_invisibilityexpiryoption);

		// audio settings
		thistag = nametag + "musicvolume"; PlayerPrefs.SetInt(thistag,musicvolume);
		thistag = nametag + "fightmusicfactor"; PlayerPrefs.SetInt(thistag,fightmusicfactor);
		thistag = nametag + "soundvolume"; PlayerPrefs.SetInt(thistag,soundvolume);
		
		// movement speed setting
		thistag = nametag + "stepdelay"; PlayerPrefs.SetInt(thistag,stepdelay);

		thistag = nametag + "movestopvicinity"; PlayerPrefs.SetInt(thistag,movestopvicinity);
		
		// direction button size setting
		thistag = nametag + "dirbutton_size"; PlayerPrefs.SetInt(thistag,dirbutton_size);

		// combat speed setting
		thistag = nametag + "fightspeed"; PlayerPrefs.SetInt(thistag,fightspeed);

		// combat message type setting
		thistag = nametag + "fightmessages_wanted"; PlayerPrefs.SetString(thistag,fightmessages_wanted);

		thistag = nametag + "fightongoingdamage_wanted"; PlayerPrefs.SetString(thistag,fightongoingdamage_wanted);

		thistag = nametag + "fightmessage_fadetime"; PlayerPrefs.SetInt(thistag,fightmessage_fadetime);

		// difficulty level setting
		thistag = nametag + "difficulty"; PlayerPrefs.SetInt(thistag,difficulty);

		// do we alter illumination by time?
		thistag = nametag + "daynightcycle"; PlayerPrefs.SetString(thistag,daynightcycle);

		// where do items go when they change ownership?
		thistag = nametag + "whereto_itemsunequipped"; PlayerPrefs.SetString(thistag,whereto_itemsunequipped);

		thistag = nametag + "whereto_itemsbought"; PlayerPrefs.SetString(thistag,whereto_itemsbought);

		thistag = nametag + "whereto_loottakeall"; PlayerPrefs.SetString(thistag,whereto_loottakeall);

		// do we want to auto save after every map change?
		thistag = nametag + "autosave_eachmap"; PlayerPrefs.SetBool(thistag,autosave_eachmap);

		// do we want a notification about the daily skill boost?
		thistag = nametag + "show_dailyskillreset"; PlayerPrefs.SetBool(thistag,show_dailyskillreset);

		// do we want to always see hp bars over characters?
		thistag = nametag + "alwaysshowhpbars"; PlayerPrefs.SetBool(thistag,alwaysshowhpbars);

		// do we want the up/down/left/right buttons to work like auto-tapping a neigbouring cell?
		thistag = nametag + "dir_buttons_work_like_clicks"; PlayerPrefs.SetBool(thistag,dir_buttons_work_like_clicks);

		// The two walk-mode flags are kept separately for normal and hidden dungeons.
		thistag = nametag + "dungeon_run_walkmode"; PlayerPrefs.SetBool(thistag,dungeon_run_walkmode);

		thistag = nametag + "hiddendungeon_run_walkmode"; PlayerPrefs.SetBool(thistag,hiddendungeon_run_walkmode);

		// disable combat particles?
		thistag = nametag + "fightpatricles_surpressed"; PlayerPrefs.SetBool(thistag, fightpatricles_surpressed);

		thistag = nametag + "mapzoom_restricted"; PlayerPrefs.SetBool(thistag, mapzoom_restricted);

		thistag = nametag + "known_areas_shaded"; PlayerPrefs.SetBool(thistag, known_areas_shaded);

		thistag = nametag + "slow_saving"; PlayerPrefs.SetBool(thistag, slow_saving);

		// do we want the game to fake darkness or not?
		thistag = nametag + "displaylighting"; PlayerPrefs.SetString(thistag,displaylighting);
		
		// the type of icon in chests, quest hints, etc.
		thistag = nametag + "iconchoice"; PlayerPrefs.SetString(thistag,iconchoice);

		thistag = nametag + "chosen_rest_option"; PlayerPrefs.SetString(thistag,chosen_rest_option);


		// These three flags are kept here in the cross-save settings rather than in any one slot.
		thistag = nametag + "ever_finished_ch3_startcinematics"; PlayerPrefs.SetBool(thistag,ever_finished_ch3_startcinematics);
		thistag = nametag + "ever_finished_ch3_fleecinematics"; PlayerPrefs.SetBool(thistag,ever_finished_ch3_fleecinematics);
		thistag = nametag + "ever_finished_ch3_2ndnodecinematics"; PlayerPrefs.SetBool(thistag,ever_finished_ch3_2ndnodecinematics);

		// debug settings
		thistag = nametag + "force_memory_collection"; PlayerPrefs.SetBool(thistag,force_memory_collection);
		// The debug values are written with every other setting, so they persist the same way.
		thistag = nametag + "map_performance_tracker"; PlayerPrefs.SetInt(thistag,map_performance_tracker);
		thistag = nametag + "CPUusage"; PlayerPrefs.SetInt(thistag,CPUusage);

		thistag = nametag + "used_tab_before"; PlayerPrefs.SetBool(thistag,used_tab_before);

		thistag = nametag + "specialtag"; PlayerPrefs.SetString(thistag,specialtag);
		thistag = nametag + "dimtag"; PlayerPrefs.SetString(thistag,dimtag);

		thistag = nametag + "tone_down_dialogue_hmm"; PlayerPrefs.SetBool(thistag,tone_down_dialogue_hmm);
		thistag = nametag + "shrink_dialogue_text"; PlayerPrefs.SetBool(thistag,shrink_dialogue_text);
		thistag = nametag + "hide_all_popups"; PlayerPrefs.SetBool(thistag,hide_all_popups);
		thistag = nametag + "prevent_selling_named_items"; PlayerPrefs.SetBool(thistag,prevent_selling_named_items);
		thistag = nametag + "turn_off_all_hmm"; PlayerPrefs.SetBool(thistag,turn_off_all_hmm);
		thistag = nametag + "run_in_background"; PlayerPrefs.SetBool(thistag,run_in_background);

		// Flush runs once, after every key is set and before any Steam sync, so the whole batch is
		// committed together.
		PlayerPrefs.Flush ();

		// Achievements go to Steam only when the caller passes true, and only after the local
		// values have been flushed.
		if (sync_steam_achievements)
			sync_achievements_to_steam();

	}

	/// <summary>
	/// For each of the six party members (indexes 0 to 5), finds the experience needed for level
	/// pllevelups-1 at the current difficulty. If the stored requirement is more than 2000 above
	/// that, it is replaced. Example: a computed 5000 with a stored 7500 is reset to 5000, while a
	/// stored 7000 is left alone. A Gamedata component must be on the same GameObject.
	/// </summary>
	public void xp_glitch_check()
	{
		for (int i=0;i<6;i++) {
			int egal = GetComponent<Gamedata> ().player_data[i].what_exp_needed_for_next_level( GetComponent<Gamedata> ().player_data[i].pllevelups-1, difficulty );
			if ( GetComponent<Gamedata>().player_data[i].plexpfornextlevel > ( egal + 2000 ) ) {
				Debug.Log("changed to "+egal+" because requirement of "+GetComponent<Gamedata>().player_data[i].plexpfornextlevel+" was significantly higher than 2000+"+egal);
				GetComponent<Gamedata>().player_data[i].plexpfornextlevel = egal;
			}
		}

	}





	public void cheat_trigger_all_achievements ()
	{
	}





	/// <summary>
	/// Checks for the PlayerPrefs text file in Application.persistentDataPath.
	/// </summary>
	public bool is_there_playerprefs()
	{
		string documents_path = Application.persistentDataPath + "/PlayerPrefs.txt";
		return File.Exists (documents_path);
	}





	/// <summary>
	/// Same file name, looked up under GetInternalPath() instead of the persistent data path.
	/// </summary>
	public bool is_there_old_Android_playerprefs()
	{
		string android_path = GetInternalPath () + "/PlayerPrefs.txt";
		return File.Exists (android_path);
	}







	#endregion

}
