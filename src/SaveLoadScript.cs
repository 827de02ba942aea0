/*
 * Holds player options, god-mode switches and difficulty, fronts the achievement checks, and
 * reads, writes and renames savegame and backup XML files. Reads fill the inherited XMLData buffer
 * from the persistentDataPath file first, falling back to the same name under GetInternalPath;
 * writes always go to persistentDataPath. Each achievement check passes what_is_specialtag(false)
 * to AchievementRef and calls save_overarching_data(true) when a non-empty message comes back. The
 * dimension shop edits a working item list beside a last-saved list, with a flag marking unsaved
 * changes. Update polls a one-shot timer that resumes a stepwise save.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.IO;
using System.Xml.Serialization;
using System.Text;
using System.Collections.Generic;

public partial class SaveLoadScript : XML_Parser
{
	public GameObject SceneMgr;
	public GameObject WorldMgr;
	public bool regular_save_from_options_menu;
	/// <summary>
	/// save_step and save_substep are handed to save_all_partydata_stepbystep_DONTUSE as its resume
	/// position when Update's timer fires.
	/// </summary>
	private int save_step;
	private int save_substep;
	/// <summary>
	/// waiting_on_timer, waiting_timertrigger (a Time.time value) and waiting_for_what form a
	/// one-shot timer polled by Update; only the tag "slow_safe" leads to an action.
	/// </summary>
	public bool waiting_on_timer;
	public float waiting_timertrigger;
	public string waiting_for_what;
	/// <summary>
	/// Start sets both savegameslot and backupslot to -1.
	/// </summary>
	private int savegameslot;
	private int backupslot;
	public bool deletions_allowed_in_options;
	public string DoC_version;
	private int last_used_savegameslot;
	/// <summary>
	/// Indexed by slot number; delete_savegame_through_rename writes to it by index, so an entry
	/// for save_no must already exist or the indexer throws ArgumentOutOfRangeException.
	/// </summary>
	private List<bool> savegameslot_in_use;
	public AchievementReferencer AchievementRef;
	private List<int> rdm_mapids_that_changed_since_loaded_state = new List<int>();
	public bool asked_to_show_tutorial_before;
	public int god_xpfactor;
	public int god_lootfactor;
	public bool god_freelvlups;
	public bool god_revival;
	public bool god_summoning;
	public bool god_restock;
	public bool god_gold;
	public bool god_teleport;
	public bool god_allbirthfeats;
	public bool god_twobirthfeats;
	public bool god_noguildrestrictions;
	public bool god_noitemrestrictions;
	public int god_unlimitedarenawavecount_normal;
	public int god_unlimitedarenawavecount_bots;
	public int god_unlimitedarenawavecount_terminators;
	public bool god_doubleenhancements;
	public int god_monpowerfactor;
	public int god_elemfactor_fire;
	public int god_elemfactor_cold;
	public int god_elemfactor_elec;
	public int god_elemfactor_magic;
	public int god_elemfactor_poison;
	public bool god_noskillspellcaps;
	public bool god_fullmap;
	public bool god_nofightcaps;
	public bool god_noxpkillreduction;
	public string god_invisibilityexpiryoption;
	public int musicvolume;
	public int fightmusicfactor;
	public int soundvolume;
	public int stepdelay;
	public int movestopvicinity;
	public int dirbutton_size;
	public string daynightcycle;
	public string whereto_itemsunequipped;
	public string whereto_itemsbought;
	public string whereto_loottakeall;
	public int fightspeed;
	public string fightmessages_wanted;
	public string fightongoingdamage_wanted;
	public int fightmessage_fadetime;
	/// <summary>
	/// The player's own choice, used by what_is_difficulty only when the party setting reports -1.
	/// </summary>
	private int difficulty;
	public bool autosave_eachmap;
	public bool show_dailyskillreset;
	public bool alwaysshowhpbars;
	public bool dir_buttons_work_like_clicks;
	public bool dungeon_run_walkmode;
	public bool hiddendungeon_run_walkmode;
	public bool fightpatricles_surpressed;
	public bool mapzoom_restricted;
	public bool known_areas_shaded;
	public bool slow_saving;
	public string displaylighting;
	public string iconchoice;
	public string chosen_rest_option;
	public bool ever_finished_ch3_startcinematics;
	public bool ever_finished_ch3_fleecinematics;
	public bool ever_finished_ch3_2ndnodecinematics;
	/// <summary>
	/// The stock as last saved; clear_dimitem_save_flag_and_reset_to_savedarray copies it back into
	/// temp_dimension_items.
	/// </summary>
	public List<Itemclass> lastsaved_dimension_items;
	/// <summary>
	/// Working copy that shop removals and additions change before the next dimension save.
	/// </summary>
	public List<Itemclass> temp_dimension_items;
	public bool force_memory_collection;
	public int map_performance_tracker;
	public string helperstring;
	string backup_description_string;
	public int CPUusage;
	public bool used_tab_before;
	string specialtag;
	string dimtag;

	/// <summary>
	/// Set true by each successful remove or take, set false only when the working list is reset to
	/// the saved one.
	/// </summary>
	bool do_I_have_dimension_items_to_save;
	public bool tone_down_dialogue_hmm;
	public bool shrink_dialogue_text;
	public bool hide_all_popups;
	public bool prevent_selling_named_items;
	public bool turn_off_all_hmm;
	public bool run_in_background;

	Partyclass theparty;
	int check_map;
	int check_spawner;
	int check_monid;
	quickaction qa_sqaaa;
	quickaction qa_lqafa;
	List<List<bool>> midlist_lmk;
	List<bool> sublist_lmk;
	string check_name = string.Empty;
	StringBuilder result_gsvoi = new StringBuilder();
	
	// Use this for initialization
	void Start ()
	{
		do_I_have_dimension_items_to_save = false;
		deletions_allowed_in_options = false;
		savegameslot = -1;
		backupslot = -1;
		// Starts empty, so no slot index is valid until entries are added.
		savegameslot_in_use = new List<bool>();
		AchievementRef = new AchievementReferencer();
		waiting_on_timer = false;
		// Default text kept until set_backup_description_string replaces it.
		backup_description_string = "lacks name";
		lastsaved_dimension_items = new List<Itemclass>();
		temp_dimension_items = new List<Itemclass>();

	}


	void Update()
	{
		// Clearing the flag before dispatch makes each arming fire once; a waiting_for_what other
		// than "slow_safe" is dropped with no action.
		if(waiting_on_timer && Time.time > waiting_timertrigger)
		{
			waiting_on_timer = false;
			if(waiting_for_what.Equals("slow_safe"))
			{
				save_all_partydata_stepbystep_DONTUSE(save_step,save_substep);
			}
		}
	}


    //xp cap
    public int what_is_xp_bonus_cap()
    {
        // The XP bonus cap comes straight from the party data setting.
        return GetComponent<Gamedata>().party_data.what_is_partysetting_for_xpcap();
    }

    //difficulty
    public bool is_difficulty_fixed()
    {
        // A party setting of -1 means the difficulty is not fixed by the party, so the player may
        // change it.
        if(GetComponent<Gamedata>().party_data.what_is_partysetting_for_difficulty() != -1)
        {
            return true;
        }
        return false;
    }
	public int what_is_difficulty()
	{
		int checker = GetComponent<Gamedata>().party_data.what_is_partysetting_for_difficulty();
		// Example: party setting -1 returns the difficulty field; 5 returns 5; 0 or 9 logs an
		// error and returns 3. The non-short-circuit & evaluates both comparisons, which gives the
		// same result for plain ints.
		if(checker == -1)
		{
			return difficulty;
		}
		else if(checker > 0 & checker <9)
		{
			return checker;
		}
		else
		{
            Debug.LogError("unexpected difficulty set by party: " + checker);
			return 3;
		}
	}
	public void change_difficulty_to(int newdiff)
	{
		// No range check here; the stored value is only returned while the party setting is -1.
		difficulty = newdiff;
	}

	//dimension shop
	public void clear_dimitem_save_flag_and_reset_to_savedarray()
	{
		// Dropping the flag and rebuilding the working list from lastsaved_dimension_items
		// discards every unsaved shop change.
		do_I_have_dimension_items_to_save = false;
		temp_dimension_items = new List<Itemclass>();
		foreach(Itemclass temp_I in lastsaved_dimension_items)
		{
			temp_dimension_items.Add(temp_I);
		}
	}
	public void remove_item_from_dimension_and_flag_for_next_dimsave_data(int theindex)
	{
		// Only an index below Count is removed; otherwise an error is logged and the flag stays as
		// it was.
		if(temp_dimension_items.Count > theindex)
		{
			temp_dimension_items.RemoveAt(theindex);
			do_I_have_dimension_items_to_save = true;
		}
		else
		{
			Debug.LogError("cannot remove shop(?) item "+theindex+" from dimension array because array count is "+temp_dimension_items.Count);
		}
	}
	public void take_item_to_dimension_and_flag_for_next_dimsave_data(Itemclass theitem)
	{
		temp_dimension_items.Add(theitem);
		do_I_have_dimension_items_to_save = true;
	}
	public List<Itemclass> give_dimensional_stock()
	{
		// A fresh list is returned, so callers adding to or removing from it do not alter
		// temp_dimension_items.
		List<Itemclass> returnlist = new List<Itemclass>();
		foreach(Itemclass temp_I in temp_dimension_items)
		{
			returnlist.Add(temp_I);
		}
		return returnlist;
	}
	public int how_many_dimtrader_items_currently()
	{
		return temp_dimension_items.Count;
	}

	// achievements
	public void trigger_collector_reward()
	{
		AchievementRef.trigger_collector_reward();
	}
	public bool is_collector_reward_triggered()
	{
		return AchievementRef.is_collector_reward_triggered();
	}
	public void trigger_kickstarter_reward1()
	{
		AchievementRef.trigger_kickstarter_reward1();
	}
	public bool is_kickstarter_reward1_triggered()
	{
		return AchievementRef.is_kickstarter_reward1_triggered();
	}

	// returns achievement trigger message if triggered
	// resaves achievements to file if triggered
	public string check_playerdeaths(int deathssofar)
	{
		// An empty string means nothing was triggered; any other value is the message to show and
		// triggers save_overarching_data(true). The check methods below follow the same pattern.
		string achievedstatus = AchievementRef.check_playerdeaths(deathssofar, what_is_specialtag(false));
		if(!achievedstatus.Equals(string.Empty))
		{
			save_overarching_data(true);
		}
		return achievedstatus;
	}
	// for endbosses
	public bool is_endboss_achievement_triggered(bool override_if_false)
	{
		bool tempvar = AchievementRef.is_endboss_achievement_triggered(override_if_false, what_is_specialtag(false));
		// Saving and the achievement sync run only when the caller asked to override and
		// AchievementRef returned false; that returned value is passed back unchanged.
		if(override_if_false == true && !tempvar)
		{
			save_overarching_data(true);
			sync_achievements_to_steam();
		}
		return tempvar;
	}
	// after shop purchase
	public string check_no_purchase_achievement()
	{
		string achievedstatus = AchievementRef.check_no_purchase_achievement(what_is_specialtag(false));
		if(!achievedstatus.Equals(string.Empty))
		{
			save_overarching_data(true);
		}
		return achievedstatus;
	}
	// after arena fights
	public string check_after_arena_wave_done(int mapID, int NPCID, int challengeID, bool just_check, int wave_count)
	{
		string achievedstatus = AchievementRef.check_after_arena_wave_done(mapID, NPCID, challengeID, just_check, wave_count, what_is_specialtag(false));
		if(!achievedstatus.Equals(string.Empty))
		{
			save_overarching_data(true);
		}
		return achievedstatus;
	}
	// after quests
	public string check_after_quests_done()
	{
		// The quest check is fed the party's list of quests that are both completed and rewarded.
		string achievedstatus = AchievementRef.check_if_achieved_quests_trigger_something(GetComponent<Gamedata>().party_data.give_list_of_completed_and_rewarded_quests(), what_is_specialtag(false));
		if(!achievedstatus.Equals(string.Empty))
		{
			save_overarching_data(true);
            Debug.Log("achievements saved because quests updated and achievement triggered");
		}
		return achievedstatus;
	}
	public string check_species_defeats(int species_count)
	{
		string achievedstatus = AchievementRef.check_species_defeats(species_count, what_is_specialtag(false));
		if(!achievedstatus.Equals(string.Empty))
		{
			save_overarching_data(true);
		}
		return achievedstatus;
	}
	// returns if triggered + only saves if triggered
	public string check_after_game_finished_with_partysetting(string fixedpartytag)
	{
		string achievedstatus = AchievementRef.check_after_game_finished_with_partysetting(fixedpartytag, what_is_specialtag(false));
		if(!achievedstatus.Equals(string.Empty))
		{
			save_overarching_data(true);
		}
		return achievedstatus;
	}
	// for chests
	public string check_after_chest_opened(int mapid, int posx, int posy)
	{
		string achievedstatus = AchievementRef.check_after_chest_opened(mapid, posx, posy, what_is_specialtag(false));
		if(!achievedstatus.Equals(string.Empty))
		{
			save_overarching_data(true);
		}
		return achievedstatus;
	}
	//randomly found treasure
	public string check_after_random_treasure_found(int mapid, int posx, int posy)
	{
		string achievedstatus = AchievementRef.check_after_random_treasure_found(mapid, posx, posy, what_is_specialtag(false));
		if(!achievedstatus.Equals(string.Empty))
		{
			save_overarching_data(true);
		}
		return achievedstatus;
	}
	// for music
	public string check_after_instrument_equip(int songpower)
	{
		string achievedstatus = AchievementRef.check_after_instrument_equip(songpower, what_is_specialtag(false));
		if(!achievedstatus.Equals(string.Empty))
		{
			save_overarching_data(true);
		}
		return achievedstatus;
	}
	// after proficiency increases
	public string check_after_skillincrease(int skillid, int proficiency)
	{
		string achievedstatus = AchievementRef.check_after_skill_increase(skillid, proficiency, what_is_specialtag(false));
		if(!achievedstatus.Equals(string.Empty))
		{
			save_overarching_data(true);
		}
		return achievedstatus;
	} 
	// after any monster dies
	public string check_after_monsterkill(int monid, bool just_check, int check_count)
	{
		string achievedstatus = AchievementRef.check_after_monster_kill(monid, just_check, check_count, what_is_specialtag(false));
		if(!achievedstatus.Equals(string.Empty))
		{
			save_overarching_data(true);
		}
		return achievedstatus;
	}

	public void set_backup_description_string(string newtext)
	{
		// Concatenating with string.Empty turns a null argument into an empty string, so the field
		// never becomes null here.
		backup_description_string = string.Empty+newtext;
	}
	public string debugpathfileinfo_nonAndroid()
	{
		return "regular persistentDataPath:\n"+Application.persistentDataPath;
	}
	public string debugpathfileinfo()
	{
		return "regular persistentDataPath:\n"+Application.persistentDataPath+"\ninternal path:\n"+GetInternalPath();
	}

	string GetInternalPath()
	{
		// Off Android the internal path equals persistentDataPath, so each old and normal file
		// path pair below names the same file.
		if(Application.platform != RuntimePlatform.Android)
		{
			return Application.persistentDataPath;
		}
		// On Android the current activity is asked through the Java bridge for its getFilesDir
		// path.
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		return jo.Call<AndroidJavaObject>("getFilesDir").Call<string>("getPath");	
	}

	// for persistent path change between Unity versions
	private string give_deleted_and_parked_normal_filepath_for_savegame(int save_no)
	{
		// Deleted savegames are parked under a DELETED prefix instead of being removed outright.
		return Application.persistentDataPath+"/DELETEDsavegame_slot_"+save_no+".xml";
	}
	private string give_deleted_and_parked_old_filepath_for_savegame(int save_no)
	{
		return GetInternalPath()+"/DELETEDsavegame_slot_"+save_no+".xml";
	}
	private string give_old_filepath_for_savegame(int save_no)
	{
		return GetInternalPath()+"/savegame_slot_"+save_no+".xml";
	}
	public string give_normal_filepath_for_savegame(int save_no)
	{
		return Application.persistentDataPath+"/savegame_slot_"+save_no+".xml";
	}
	private string give_old_filepath_for_backup(int backup_no)
	{
		return GetInternalPath()+"/backup_slot_"+backup_no+".xml";
	}
	private string give_normal_filepath_for_backup(int backup_no)
	{
		return Application.persistentDataPath+"/backup_slot_"+backup_no+".xml";
	}
	// for resolving backup file detection bug
	public string plain_read_backup_string(int backup_no)
	{
		// On success the loaded buffer goes through toggle_mask_data before its text is returned;
		// otherwise a fixed failure message is returned.
		if(read_backup_data(backup_no))
		{
			toggle_mask_data();
			return XMLData.ToString();
		}
		return "read failed, no backup file";
	}
	
	private bool read_backup_data(int backup_no)
	{
		// The persistentDataPath file wins when both exist; the found file replaces XMLData
		// entirely, and a false result leaves XMLData untouched.
		if(File.Exists(give_normal_filepath_for_backup(backup_no)))
		{
			XMLData = new StringBuilder(File.ReadAllText(give_normal_filepath_for_backup(backup_no)));
			return true;
		}
		else if(File.Exists(give_old_filepath_for_backup(backup_no)))
		{
			XMLData = new StringBuilder(File.ReadAllText(give_old_filepath_for_backup(backup_no)));
			return true;
		}
		return false;
	}
	
	private bool read_xml_savegame_data_from_file(int save_no)
	{
		// Same lookup order as read_backup_data: persistentDataPath first, then the internal path.
		if(File.Exists(give_normal_filepath_for_savegame(save_no)))
		{
			XMLData = new StringBuilder(File.ReadAllText(give_normal_filepath_for_savegame(save_no)));
			return true;
		}
		else if(File.Exists(give_old_filepath_for_savegame(save_no)))
		{
			XMLData = new StringBuilder(File.ReadAllText(give_old_filepath_for_savegame(save_no)));
			return true;
		}
		return false;
	}

	public bool delete_savegame_through_rename(int save_no)
	{
		if(File.Exists(give_normal_filepath_for_savegame(save_no)))
		{
			// File.Move throws IOException when the destination already exists, so an earlier
			// parked copy for this slot is deleted first.
			if(File.Exists(give_deleted_and_parked_normal_filepath_for_savegame(save_no)))
			{
				File.Delete(give_deleted_and_parked_normal_filepath_for_savegame(save_no));
			}

			File.Move(give_normal_filepath_for_savegame(save_no),give_deleted_and_parked_normal_filepath_for_savegame(save_no));
			savegameslot_in_use[save_no] = false;
			return true;
		}
		else if(File.Exists(give_old_filepath_for_savegame(save_no)))
		{
			if(File.Exists(give_deleted_and_parked_old_filepath_for_savegame(save_no)))
			{
				File.Delete(give_deleted_and_parked_old_filepath_for_savegame(save_no));
			}

			// A file found only at the internal path is parked beside it there, not moved to
			// persistentDataPath.
			File.Move(give_old_filepath_for_savegame(save_no),give_deleted_and_parked_old_filepath_for_savegame(save_no));
			savegameslot_in_use[save_no] = false;
			return true;
		}
		// The slot is marked unused even when no file was found; only the return value tells the
		// cases apart.
		savegameslot_in_use[save_no] = false;
		return false;
	}
	
	private bool write_xml_savegame_data_to_file(int save_no)
	{
		// Always writes to persistentDataPath, overwriting any existing file, even when the slot
		// was loaded from the internal path; File.WriteAllText throws on failure instead of
		// returning.
		File.WriteAllText(give_normal_filepath_for_savegame(save_no),XMLData.ToString());
			
		// The result is just an existence check after the write, so a file that was already there
		// also yields true.
		if(File.Exists(give_normal_filepath_for_savegame(save_no)))
		{
			return true;
		}
		return false;
	}
	
	private bool write_backup_data(int backup_no)
	{
		
		// Like savegame writes, backups always go to persistentDataPath and overwrite any existing
		// file of that number.
		File.WriteAllText(give_normal_filepath_for_backup(backup_no),XMLData.ToString());

        Debug.Log("file written, filename: " + give_normal_filepath_for_backup(backup_no));
			
		if(File.Exists(give_normal_filepath_for_backup(backup_no)))
		{
			return true;
		}
		return false;
	}
}
