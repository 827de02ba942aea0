/*
 * Holds the whole party's persistent game state and the methods that read and update it: gold,
 * position, quest statuses, map knowledge, doors, keys, chests, conversation topics, known skills
 * and spells, and item-knowledge counters. Many per-map records are jagged lists indexed by map
 * id, and many accessors pad them on demand with empty lists, false, 0, "NO", -1 or "unknown"
 * before indexing, so an id never seen before reads as a default. Several unrelated records share
 * the artefactsfound string list. Each of those records is told apart by its first '#'-separated
 * field and is found by a linear scan that splits every entry. Methods that use players,
 * spell_ref, skill_ref, quest_ref, map_ref, Popup_Mgr or DM need those references assigned first.
 * Quest progress is re-evaluated through check_common_questtrackers after monster kills, first NPC
 * contacts and map entries made with popups.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;
using SpriteTile;

[System.Serializable]
public class Partyclass : Runesclass {
	public bool god_singleplayerrun;
	/// <summary>
	/// Indexed by map id. was_random_map_ever_visited_and_then_flip_to_TRUE flips an entry to true
	/// and clear_any_map_knowledge_or_traces can reset it to false. An entry is expected to agree
	/// with whether randommaps_saved holds a key for that map.
	/// </summary>
	public List<bool> randommap_entered_before = new List<bool>();
	public Dictionary<int, created_rdm_mapClass> randommaps_saved = new Dictionary<int, created_rdm_mapClass>();
	/// <summary>
	/// Per-map value read by what_is_multientry_last_visit. Padding uses -1 for nothing recorded.
	/// The slot holds either a leave time or an expiry value set by
	/// record_multientry_specific_expiry.
	/// </summary>
	public List<int> multientry_map_last_visited = new List<int>();
	/// <summary>
	/// Parallel per-map x and y coordinates. set_new_multientry_map_pos and
	/// what_is_multientry_map_pos pad both lists with -1 together.
	/// </summary>
	public List<int> multientry_current_pos_x = new List<int>();
	public List<int> multientry_current_pos_y = new List<int>();
	public int partygold;
	/// <summary>
	/// Starts true, so the first map mood popup shown by record_a_map_entry is passed the delayed
	/// flag; that call then clears it.
	/// </summary>
	public bool delay_next_mapmood = true;
	
	//monster groups remembered on the map
	public List<string> mgrTypename = new List<string>();
	/// <summary>
	/// Parallel to mgrTypename, with one remembered monster group per index across all seven mgr
	/// lists. register_circumstances_of_partydeath replaces all seven with empty lists at once.
	/// </summary>
	public List<int> mgrposx = new List<int>();
	public List<int> mgrposy = new List<int>();
	public List<bool> mgrspottedparty = new List<bool>();
	public List<bool> mgrspotted_by_party = new List<bool>();
	public List<int> mgrspawneroriginID = new List<int>();
	public List<int> mgrspawnermapID = new List<int>();
	
	//place and directions
	public int currentmap;
	public string placename;
	public int posx;
	public int posy;
	public int smalltimecount;
	/// <summary>
	/// The clock stamped into quest timestamps, topic usage, NPC contacts, shop visits, usable-tile
	/// records and multientry leave times.
	/// </summary>
	public int totalgametime;
	public bool dungeon_run_active;
	
	//quests and items found
	public List<string> queststatus; //let's not care about enums in serialization for now, as this is mostly dev stage anyway
	/// <summary>
	/// Kept parallel to queststatus: every place that pads queststatus also appends -1 here.
	/// </summary>
	public List<int> questtimestamp;  //let's not care about DateTimes in serialization, so just store in-game time in minutes
	/// <summary>
	/// Shared by several record kinds, told apart by the first field: shop_held_item,
	/// party_fixed_settings, deathpenalty_record, bookstore_record, chaoschests_counter,
	/// itemstorage_next_free_counter, item_stored, arenachallenge and mapnote.
	/// </summary>
	public List<string> artefactsfound; //entries are '#'-separated strings
	
	//teleportation
	public List<int> teleportpointset; //map id, x and y of the teleport spot
	public bool just_take_items_after_fight;
	
	//gameplay mechanics in the party that should be remembered
	public int last_used_rest_option_id;
	
	//spell effects
	public int lightspellduration;
	public int lightspellduration_initial;
	public int lightspellstrength;
	public int wizardeyespellduration;
	public int wizardeyespellduration_initial;
	public int wizardeyespellstrength;
	public int invisibilityspellduration;
	public int invisibilityspellduration_initial;
	public int invisibilityspellstrength;
	
	//Shops and Inventory (this is party based not player based)
	public List<Itemclass> partyinvitems;
	public List<Itemclass> partystashitems;
	public string invorstashshown;               //shows either inventory "inv" or "stash"
	
	//Shops and Inventory (this is map random data)
	public Dictionary<string, List<Itemclass>> shopitems;  //the list of all the shops that have a list of items contained there
	public int purchasecount;

	//for combat
	public List<int> fightpositionx;
	public List<int> fightpositiony;

	//for memory of what traces the party left on the map itself
	public List<bool> maps_visited;      //has the party ever entered AT ALL into this map?
	
	//NPC tracking
	public List<int> knownnpcs_NPCid;
	/// <summary>
	/// The three known-NPC lists are parallel. index_of_NPC_known refuses to search when their
	/// counts differ, and forget_NPC removes the same index from all three.
	/// </summary>
	public List<int> knownnpcs_mapid;                 //identify NPC by map+NPCid
	public List<int> knownnpcs_lasttime_talked_to;   //store time rather than whether known or not
	
	// visual memory of the map itself
	public List<int> drawnmapsknown;                                          //list of all map drawings party knows
	/// <summary>
	/// Indexed as [map][x][y]. consider_new_maptiles grows it, and maptile_known reads it with
	/// bounds checks, treating anything outside as unseen.
	/// </summary>
	public List<List<List<bool>>> mapknowledge;                               //list of map coordinates the party HAS seen before

	// conversation and memory -> you know spellnames before you know who gave you the spell
	public List<List<string>> conversationtopics;                            //first list is the category, then each category has lists of topics unlocked
	/// <summary>
	/// Parallel to conversationtopics per category. Each added topic appends the current
	/// totalgametime to both timing lists.
	/// </summary>
	public List<List<int>> conversationtopicwhenheard;
	public List<List<int>> conversationtopiclastused;
	
	//monster bin for item finding
	public List<List<int>> monsterspawnerdata;                              //index is mapid, content is how many monster groups have been killed
	
	//Checkbools for one-time finds
	public List<List<string>> rdmfindscleared;    //checks which rdm items on each map have already been found
	public List<List<int>> specialfindscleared;      //checks which special unique find on each map have been found
	public List<List<string>> usabletilesvisited;     // keeps track of when party last visited a usable tile
	
	//Doors and Chests
	public List<List<string>> doorsunlocked;
	public List<List<int>> doorkeys;                    //key ids per map
	/// <summary>
	/// rdmfindscleared, doorsunlocked, chestslooted and secretpassagesrevealed hold per-map
	/// coordinate keys written as x + "x" + y. For example, a chest at 12,7 is stored as "12x7".
	/// </summary>
	public List<List<string>> chestslooted;
	public List<List<string>> secretpassagesrevealed;
	
	//Trainings
	public List<List<string>> trainingsunlocked;      //per map, stored as NPCid + "x" + skillid
	
	//Skills and Spells and Spellbooks
	public List<bool> skillsknown;               //recording whether you should be able to see a skill prof or spellprof in interface
	/// <summary>
	/// Both flag lists are indexed by id. Lookups pad them with false, so an id past the end reads
	/// as unknown.
	/// </summary>
	public List<bool> spellsknown;
	public List<List<string>> spellbooks;                   //which spell has which spellbooks you've found so far
	
	//about monsters and learning about monsters
	public List<int> monskilled;                            //account of which and how many monsters the party has killed
	public List<int> partyknowledgesuffix;                  //how often the party has seen or identified items. 0 is suffix "none"
	public List<int> partyknowledgeprefix;                  //how often the party has seen or identified items. 0 is no prefix (not even blank item)
	public List<int> partyknowledgecond;                    //how often the party has seen or identified items. 0 is no condition (not even blank item)
	
	//Bookkeeping!
	public Dictionary<string, int> shop_lastvisited;

	//due to save/load nature of these classes, no further references can be placed here (otherwise exception in loading savegames!)
	[HideInInspector] public SkillReferencer skill_ref;
	/// <summary>
	/// set_party_defaults does not assign skill_ref, spell_ref, map_ref, players, quest_ref,
	/// Popup_Mgr or DM. They must be set before calling the methods here that use them.
	/// </summary>
	[HideInInspector] public SpellReferencer spell_ref;
	public GameObject DM;
	[HideInInspector] public MapData map_ref;
	[HideInInspector] public List<Playerclass> players;
	[HideInInspector] public QuestReferencer quest_ref;
	[HideInInspector] public PopupManager Popup_Mgr;
	/// <summary>
	/// Reset and refilled by trigger_chaoschest_and_give_some_former_items with the counts it
	/// considered.
	/// </summary>
	public string debug_text = "";
	
    [Serializable]
	public class mapnote {
		public int mapid;
		public Int2 pos;
		public string notetype;
		public string note;
		
		public mapnote(int map_ID, int posx, int posy, string thetype, string thenote) {
			mapid = map_ID;
			pos = new Int2(posx, posy);
			notetype = thetype;
			note = thenote;
		}
	}
	
	/// <summary>
	/// qscount and acount hold the count for the loop in progress. Each scanning method overwrites
	/// them before reading, so they carry nothing between calls.
	/// </summary>
	private int qscount;
	/// <summary>
	/// Holds the last achievement text returned by check_after_skillincrease. An empty string means
	/// no popup.
	/// </summary>
	private string ach_check_skill = "";
	private int acount;
	
	#region faithstuff
	/// <summary>
	/// Returns the integer stored in the "shop_held_item#map#NPC#value" entry for this map and NPC.
	/// It returns -1 when no entry matches or the value does not parse. The loop stops at the first
	/// matching entry that parses.
	/// </summary>
	public int what_if_any_is_held_item(int mapid, int NPCid) {
		bool foundit = false;
		int entryfound = -1;
		int i = 0;
		acount = artefactsfound.Count;
		while(!foundit & i < acount) {
			string[] subparts = artefactsfound[i].Split('#');
			if(subparts.Length > 3) {
				if(subparts[0].Equals("shop_held_item") & subparts[1].Equals("" + mapid) & subparts[2].Equals("" + NPCid)) {
					if(int.TryParse(subparts[3], out entryfound)) {
						foundit = true;
					}
				}
			}
			// i only advances while nothing has matched, so after the loop it still points at the
			// match.
			if(!foundit) {i += 1;}
		}
		
		if(!foundit) {
			entryfound = -1;
		}
		return entryfound;
	}
	
	/// <summary>
	/// Finds the shop_held_item entry for this map and NPC, then overwrites its value in place or
	/// removes it when -1 is passed. When no entry exists it appends one, except that -1 only logs
	/// a warning. Example: (3, 7, 12) with no entry appends "shop_held_item#3#7#12".
	/// </summary>
	public void update_held_item(int mapid, int NPCid, int theindex_minusONE_to_delete) { //if -1 is given, will delete any item.
		bool foundit = false;
		int i = 0;
		acount = artefactsfound.Count;
		while(!foundit & i < acount) {
			string[] parts = artefactsfound[i].Split('#');
			if(parts.Length > 3) {
				if(parts[0].Equals("shop_held_item")) {
					//existing entry for this -> overwrite
					if(parts[1].Equals("" + mapid) & parts[2].Equals("" + NPCid)) {
						foundit = true;
					}
				}
			}
			// Freezing i at the match is what lets RemoveAt or the overwrite below hit the matched
			// entry.
			if(!foundit) {i += 1;}
		}
					
		if(foundit) {
			if(theindex_minusONE_to_delete == -1) {
				artefactsfound.RemoveAt(i);
			}
			else {
				artefactsfound[i] = "shop_held_item#" + mapid + "#" + NPCid + "#" + theindex_minusONE_to_delete;					
			}
		}
		else {		
			if(theindex_minusONE_to_delete == -1) {
				Debug.LogWarning("setting -1 for item_held means I should delete, but there was no entry ??");
			}
			else {	
				artefactsfound.Add("shop_held_item#" + mapid + "#" + NPCid + "#" + theindex_minusONE_to_delete);					
			}
		}
	}
	#endregion
	
	#region fixed_partysettings
	/// <summary>
	/// Only the tag is checked: any entry starting with party_fixed_settings and having at least
	/// one more field counts.
	/// </summary>
	public bool are_there_fixed_partysettings() {
		bool foundit = false;
		int i = 0;
		acount = artefactsfound.Count;
		while(!foundit & i < acount) {
			string[] subparts = artefactsfound[i].Split('#');
			if(subparts.Length > 1) {
				if(subparts[0].Equals("party_fixed_settings")) {
					foundit = true;
				}
			}
			if(!foundit) {i += 1;}
		}
		return foundit;			
	}
	
	/// <summary>
	/// Returns the raw settings entry for the error log, or a fixed message when none exists.
	/// </summary>
	private string what_is_fixed_partysetting_string() {
		bool foundit = false;
		int i = 0;
		acount = artefactsfound.Count;
		while(!foundit & i < acount) {
			string[] subparts = artefactsfound[i].Split('#');
			if(subparts.Length > 1) {
				if(subparts[0].Equals("party_fixed_settings")) {
					foundit = true;
				}
			}
			if(!foundit) {i += 1;}
		}
		
		if(foundit) {
			return artefactsfound[i];
		}
		else {
			return "NOT found partysettings that were expected to be there.";
		}
	}
	
	/// <summary>
	/// Stores difficulty, XP bonus cap and challenge name once, as
	/// "party_fixed_settings#difficulty#cap#name". A second call logs an error and leaves the first
	/// entry unchanged. Example: (2, 50, "x") stores "party_fixed_settings#2#50#x".
	/// </summary>
	public void set_fixed_party_settings(int difficulty, int ach_based_xp_bonus_cap, string challenge_name) {
		//artefactsfound
		if(are_there_fixed_partysettings()) {
			Debug.LogError("error. trying to set fixed_partysettings when it is already there: " + what_is_fixed_partysetting_string());
		}
		else {
			// Readers take only the fourth field, so a challenge name is read back only up to its
			// first '#'.
			artefactsfound.Add("party_fixed_settings#" + difficulty + "#" + ach_based_xp_bonus_cap + "#" + challenge_name);
		}
	}
	
	/// <summary>
	/// Returns the second field of the first settings entry that has at least four fields and whose
	/// second field parses. It returns -1 when there is no such entry.
	/// </summary>
	public int what_is_partysetting_for_difficulty() {
		bool foundit = false;
		int i = 0;
		int rf = 3;
		acount = artefactsfound.Count;
		while(!foundit & i < acount) {
			string[] subparts = artefactsfound[i].Split('#');
			if(subparts.Length > 3) {
				if(subparts[0].Equals("party_fixed_settings") && int.TryParse(subparts[1], out rf)) {
					foundit = true;
				}
			}
			if(!foundit) {i += 1;}
		}
		
		if(foundit) {
			return rf;
		}
		else {
			return -1;
		}
	}
	
	/// <summary>
	/// Same scan as the difficulty lookup, reading the third field as the XP cap. It returns -1
	/// when absent.
	/// </summary>
	public int what_is_partysetting_for_xpcap() {
		bool foundit = false;
		int i = 0;
		int rv = -1;
		acount = artefactsfound.Count;
		while(!foundit & i < acount) {
			string[] subparts = artefactsfound[i].Split('#');
			if(subparts.Length > 3) {
				if(subparts[0].Equals("party_fixed_settings") && int.TryParse(subparts[2], out rv)) {
					foundit = true;
				}
			}
			if(!foundit) {i += 1;}
		}
		
		if(foundit) {
			return rv;
		}
		else {
			return -1;
		}
	}
	
	/// <summary>
	/// Returns the fourth field of the first settings entry with at least four fields, or an empty
	/// string when there is none.
	/// </summary>
	public string what_is_partysetting_challengename() {
		bool foundit = false;
		int i = 0;
		string rs = "";
		acount = artefactsfound.Count;
		while(!foundit & i < acount) {
			string[] subparts = artefactsfound[i].Split('#');
			if(subparts.Length > 3) {
				if(subparts[0].Equals("party_fixed_settings")) {
					rs = subparts[3];
					foundit = true;
				}
			}
			if(!foundit) {i += 1;}
		}
		if(foundit) {
			return rs;
		}
		else {
			return "";
		}
	}
	#endregion
	
	#region AchievementsCheck
	
	/// <summary>
	/// Collects the ids of quests whose status is fulfilled or rewarded. Every index passed to
	/// what_is_queststatus already lies inside the list, so nothing is padded here.
	/// </summary>
	public List<int> give_list_of_completed_and_rewarded_quests() {
		List<int> re = new List<int>();
		qscount = queststatus.Count;
		for(int i=0; i < qscount; i++) {
			if(what_is_queststatus(i).Equals("fulfilled") | what_is_queststatus(i).Equals("rewarded")) {
				re.Add(i);
			}
		}
		return re;
	}
	
	#endregion
	
	#region deathpenalty
	
	/// <summary>
	/// Writes an empty penalty record for each player slot 0 to 5, creating any that are missing.
	/// </summary>
	public void clear_all_deathpenalties() {
		Debug.LogWarning("clearing ALL party deathpenalties");
		for(int i=0; i < 6; i++) {
			update_deathpenalties_for_player(i, new List<string>());
		}
	}
	
	public void clear_deathpenalties_for_player(int pl) {
		update_deathpenalties_for_player(pl, new List<string>());
	}
	
	/// <summary>
	/// Rebuilds the whole record as "deathpenalty_record#pl#pen1#pen2..." and replaces this
	/// player's entry or appends one. Example: player 2 with ["health", "mana"] gives
	/// "deathpenalty_record#2#health#mana"; an empty list gives "deathpenalty_record#2".
	/// </summary>
	public void update_deathpenalties_for_player(int pl, List<string> penalties) {
		bool foundit = false;
		int i = 0;
		acount = artefactsfound.Count;
		while(!foundit & i < acount) {
			string[] subparts = artefactsfound[i].Split('#');
			if(subparts.Length > 1) {
				if(subparts[0].Equals("deathpenalty_record") & subparts[1].Equals(pl + "")) {
					foundit = true;
				}
			}
			if(!foundit) {i += 1;}
		}
		
		StringBuilder penaltystring = new StringBuilder("deathpenalty_record#" + pl);
		foreach(string ap in penalties) {
			penaltystring.Append("#" + ap);
		}
			
		if(!foundit) {
			artefactsfound.Add(penaltystring.ToString());
		}
		else {
			artefactsfound[i] = penaltystring.ToString();
		}
	}
	
	/// <summary>
	/// Read-modify-write: fetches the current penalties, appends one, and writes the full list
	/// back.
	/// </summary>
	public void add_new_deathpenalty_for_player(int pl, string newone) {
		List<string> current = provide_deathpenalties_for_player(pl);
		current.Add(newone);
		update_deathpenalties_for_player(pl, current);
	}
	
	/// <summary>
	/// Returns the fields from index 2 onward of the player's penalty record. When no record exists
	/// it first appends an empty one. A following update then finds and overwrites that record
	/// instead of adding a second.
	/// </summary>
	public List<string> provide_deathpenalties_for_player(int pl) {
		bool foundit = false;
		int i = 0;
		acount = artefactsfound.Count;
		while(!foundit & i < acount) {
			string[] subparts = artefactsfound[i].Split('#');
			if(subparts.Length > 1) {
				if(subparts[0].Equals("deathpenalty_record") & subparts[1].Equals(pl + "")) {
					foundit = true;
				}
			}
			if(!foundit) {i += 1;}
		}
		
		if(!foundit) {
			artefactsfound.Add("deathpenalty_record#" + pl);
			return new List<string>();
		}
		else {
			List<string> rl = new List<string>();
			string[] splits = artefactsfound[i].Split('#');
			for(int b=2; b < splits.Length; b++) {
				rl.Add(splits[b]);
			}
			return rl;
		}
	}
	
	/// <summary>
	/// Gets a label from the player's what_extra_gained_on_levelup(true), maps it to a readable
	/// stat name, records that name as a penalty and returns it. The labels hp, sp, str and dex
	/// must match exactly; the others match by substring, so "acc +3" gives "accuracy". A label
	/// matching none is logged and recorded as "health".
	/// </summary>
	public string roll_and_record_new_deathpenalty_for_player(int pl) {
		string roll = players[pl].what_extra_gained_on_levelup(true);
		string result = roll + "";
		if(roll.Equals("hp")) {
			result = "health";
			add_new_deathpenalty_for_player(pl, result);
			return result;
		}
		else if(roll.Equals("sp")) {
			result = "mana";
			add_new_deathpenalty_for_player(pl, result);
			return result;
		}
		else if(roll.Equals("str")) {
			result = "strength";
			add_new_deathpenalty_for_player(pl, result);
			return result;
		}
		else if(roll.Equals("dex")) {
			result = "dexterity";
			add_new_deathpenalty_for_player(pl, result);
			return result;
		}
		else if(roll.Contains("acc +")) {
			result = "accuracy";
			add_new_deathpenalty_for_player(pl, result);
			return result;
		}
		else if(roll.Contains("evade +")) {
			result = "evasion";
			add_new_deathpenalty_for_player(pl, result);
			return result;
		}
		else if(roll.Contains("armor +")) {
			result = "armor class";
			add_new_deathpenalty_for_player(pl, result);
			return result;
		}
		else if(roll.Contains("resist elem +")) {
			result = "resistance";
			add_new_deathpenalty_for_player(pl, result);
			return result;
		}
		else if(roll.Contains("speed +")) {
			result = "speed";
			add_new_deathpenalty_for_player(pl, result);
			return result;
		}
		else if(roll.Contains("crit +")) {
			result = "crit hit chance";
			add_new_deathpenalty_for_player(pl, result);
			return result;
		}
		else if(roll.Contains("vs undead +")) {
			result = "health"; //no further differentiation in status list, which is there to memorize the death to access it
			add_new_deathpenalty_for_player(pl, result);
			return result;
		}
		else if(roll.Contains("tp +")) {
			result = "health"; //no further differentiation in status list, which is there to memorize the death to access it
			add_new_deathpenalty_for_player(pl, result);
			return result;
		}
		else {
			Debug.LogError("invalid penalty: " + roll);
			add_new_deathpenalty_for_player(pl, "health");
			return "health";
		}
	}
		
	#endregion

	#region bookstore(nearold)
	/// <summary>
	/// Counts the living players (plhp above 0) among the six slots whose playerfeats contains that
	/// feat string.
	/// </summary>
	public int how_many_players_are_alive_and_obsessed_dwarves() {
		int howmany = 0;
		for(int p=0; p < 6; p++) {
			if(players[p].plhp > 0 && players[p].playerfeats.Contains("OBSESSED DWARF")) {
				howmany += 1;
			}
		}
		return howmany;
	}
	
	/// <summary>
	/// Writes "bookstore_record#map#NPC#karma" followed by one "#x#y" pair per delivered book. It
	/// replaces the existing record for this map and NPC or appends one. Example: karma 4 with
	/// books (10,2) and (11,1) gives "bookstore_record#map#NPC#4#10#2#11#1".
	/// </summary>
	public void update_bookstore_record(int mapid, int NPCID, int karmabalance, List<Int2> books_delivered) {
		bool foundit = false;
		int i = 0;
		acount = artefactsfound.Count;
		while(!foundit & i < acount) {
			string[] parts = artefactsfound[i].Split('#');
			if(parts.Length > 3) {
				if(parts[0].Equals("bookstore_record")) {
					//existing entry for this -> overwrite
					if(parts[1].Equals("" + mapid) & parts[2].Equals("" + NPCID)) {
						foundit = true;
					}
				}
			}
			if(!foundit) {i += 1;}
		}
		
		string newstring = "bookstore_record#" + mapid + "#" + NPCID + "#" + karmabalance;
		foreach(Int2 sub in books_delivered) {
			newstring += "#" + sub.x + "#" + sub.y;
		}
					
		if(!foundit) {			
			artefactsfound.Add(newstring);					
		}
		else {
			artefactsfound[i] = newstring;
		}				
	}
	
	/// <summary>
	/// Returns the karma field of the first record matching map and NPC. It returns 0 when no
	/// record exists or the field does not parse, which is logged. A missing record is appended
	/// with karma 0 after the loop ends, so the list is not changed during the foreach.
	/// </summary>
	public int what_karma_balance_in_bookstore(int mapid, int NPCID) {
		int re = 0;
		
		bool foundit = false;
		foreach(string artie in artefactsfound) {
			if(!foundit) {
				string[] parts = artie.Split('#');
				if(parts.Length > 3) {
					if(parts[0].Equals("bookstore_record")) {
						if(parts[1].Equals("" + mapid) & parts[2].Equals("" + NPCID)) {
							foundit = true;
							if(int.TryParse(parts[3], out re)) {
								//all okay
							}
							else {
								Debug.LogError("found matching bookstore record, but this is not a karma INT: " + parts[3] + ". total entry: " + artie);
							}
						}
					}
				}
			}
		}
		if(!foundit) {
			artefactsfound.Add("bookstore_record#" + mapid + "#" + NPCID + "#0");
		}
		
		return re;
	}
	
	/// <summary>
	/// Parses the fields after karma as x,y pairs into Int2 values. A field that fails to parse is
	/// logged and skipped without flipping the pair state, and a trailing x with no y is dropped.
	/// Like the karma lookup, it appends a zero-karma record when none matches.
	/// </summary>
	public List<Int2> what_books_wanted_already_given(int mapid, int NPCID) {
		List<Int2> rl = new List<Int2>();
		
		bool foundit = false;
		foreach(string artie in artefactsfound) {
			if(!foundit) {
				string[] parts = artie.Split('#');
				if(parts.Length > 2) {
					if(parts[0].Equals("bookstore_record")) {
						if(parts[1].Equals("" + mapid) & parts[2].Equals("" + NPCID)) {
							foundit = true;
							Int2 newbook = new Int2(-1, -1);
							int ce;
							bool newone = true;
							// Starts at index 4 because fields 0 to 3 are tag, map, NPC and karma.
							// Example: "bookstore_record#1#2#0#10#2#11#1" yields (10,2) and
							// (11,1).
							for(int i=4; i < parts.Length; i++) {
								if(int.TryParse(parts[i], out ce)) {
									//all okay
									if(newone) {
										newbook.x = ce;
									}
									else {
										newbook.y = ce;
										rl.Add(new Int2(newbook.x, newbook.y));
									}
									newone = !newone;
								}
								else {
									Debug.LogError("found matching bookstore record, but this is not a book id/level bit: " + parts[i] + ". total entry: " + artie);
								}
							}
						}
					}
				}
			}
		}
		if(!foundit) {
			artefactsfound.Add("bookstore_record#" + mapid + "#" + NPCID + "#0");
		}
		
		return rl;
	}
	#endregion
	
	#region chaos chests
	/// <summary>
	/// Returns n from the entry "chaoschests_counter#n", which must have exactly two fields. It
	/// appends "chaoschests_counter#0" when the entry is absent.
	/// </summary>
	public int how_many_chaoschests_already_found() {
		int re = 0;
		
		bool foundit = false;
		int i = 0;
		acount = artefactsfound.Count;
		while(!foundit & i < acount) {
			string[] parts = artefactsfound[i].Split('#');
			if(parts.Length == 2) {
				if(parts[0].Equals("chaoschests_counter") && int.TryParse(parts[1], out re)) {
					foundit = true;
				}
			}
			i += 1;
		}
		if(!foundit) {
			artefactsfound.Add("chaoschests_counter#0");
			re = 0;
		}
		
		return re;
	}
	
	/// <summary>
	/// Replaces the counter entry with n+1, or appends "chaoschests_counter#1" when none exists.
	/// </summary>
	private void increment_chaoschests() {
		int r = 0;
		
		bool foundit = false;
		int i = 0;
		acount = artefactsfound.Count;
		while(!foundit & i < acount) {
			string[] parts = artefactsfound[i].Split('#');
			if(parts.Length == 2) {
				if(parts[0].Equals("chaoschests_counter") && int.TryParse(parts[1], out r)) {
					foundit = true;
				}
			}
			if(!foundit) {i += 1;}
		}
		if(!foundit) {
			artefactsfound.Add("chaoschests_counter#1");
		}
		else {
			artefactsfound[i] = "chaoschests_counter#" + (r+1);
		}
	}	
	
	/// <summary>
	/// Gathers every item_stored entry by kind, picks a random share of each kind and returns their
	/// item strings. When the flag is true it also bumps the chest counter and removes the picked
	/// entries. With the flag false it only previews: nothing is removed and the counter stays.
	/// </summary>
	public List<string> trigger_chaoschest_and_give_some_former_items(bool this_is_real_REMOVE_ITEMS_FROM_ARRAY) {
		List<string> equipstrings = new List<string>();
		List<string> invstrings = new List<string>();
		List<string> stashstrings = new List<string>();
		List<string> re = new List<string>();
		List<int> equipins = new List<int>();
		List<int> invins = new List<int>();
		List<int> stashins = new List<int>();
		int i = 0;
		acount = artefactsfound.Count;
		for(; i < acount; i++) {
			string[] parts = artefactsfound[i].Split('#');
			if(parts.Length > 2) {
				if(parts[0].Equals("item_stored")) {
					// The stored item text follows the first ';', as written by
					// store_itemstorage_string_and_increment_storagecounter, so parts2[1] is that
					// text.
					string[] parts2 = artefactsfound[i].Split(';');
					if(parts[2].Equals("equipment")) {
						if(parts2.Length > 0) {
							equipstrings.Add(parts2[1]);
							equipins.Add(i);
						}
					}
					else if(parts[2].Equals("inventory")) {
						if(parts2.Length > 0) {
							invstrings.Add(parts2[1]);
							invins.Add(i);
						}
					}
					else if(parts[2].Equals("stash")) {
						if(parts2.Length > 0) {
							stashstrings.Add(parts2[1]);
							stashins.Add(i);
						}
					}
					else {
						Debug.LogError("former equipment with unknown type: " + parts[2]);
					}
				}
			}
		}
		
		debug_text = "Chests found before: ";
		int randinx;
		// This call may append a counter entry at the end of the list. Appending leaves the
		// indices gathered above unchanged.
		int howmanychestsbefore = how_many_chaoschests_already_found();
		int dealcount;
		int safetycounter;
		
		Debug.Log("initiating item selection.  chests found before: " + howmanychestsbefore);
		debug_text += "" + howmanychestsbefore + ". ";
		
		// The counter is raised after it was read, so the shares below depend on the chests found
		// before this one.
		if(this_is_real_REMOVE_ITEMS_FROM_ARRAY) {
			increment_chaoschests();
		}
		
		int equipcount = equipstrings.Count;
		// Equipment share depends on chests found before, using integer division: 0–1 and 4–5 give
		// a quarter, 2–3 a fifth, 6 a third, 7 a half, and 8 or more give everything. Example: 10
		// items after 6 chests give 10/3 = 3 picks; 3 items after 0 chests give 3/4 = 0 picks.
		dealcount = equipcount/4;
		
		if((howmanychestsbefore > 1) & (howmanychestsbefore < 4)) {
			dealcount = equipcount/5;
		}
		else if((howmanychestsbefore > 3) & (howmanychestsbefore < 6)) {
			dealcount = equipcount/4;
		}
		else if(howmanychestsbefore == 6) {
			dealcount = equipcount/3;
		}
		else if(howmanychestsbefore == 7) {
			dealcount = equipcount/2;
		}
		else if(howmanychestsbefore > 7) {
			dealcount = equipcount;
		}
		
		if(dealcount > equipcount) {
			dealcount = equipcount;
		}
		safetycounter = 0;
		bool whywastrap = true;
		int rp = 0;
		// Draws random indices until enough distinct items are picked; a chosen slot is marked -1
		// so it is never taken twice, and the 10000-iteration cap bounds the loop. Picked entries
		// are overwritten with "*delete*" instead of removed. That keeps the stored indices valid
		// until the final sweep.
		while((dealcount > 0) & (safetycounter < 10000)) {
			safetycounter += 1;
			randinx = UnityEngine.Random.Range(0, equipcount);
			if(equipins[randinx] > -1) {
				 re.Add(equipstrings[randinx]);
				 if(this_is_real_REMOVE_ITEMS_FROM_ARRAY) {
				 	artefactsfound[equipins[randinx]] = "*delete*";
				 }
				 else {
				 	if(whywastrap) {
				 		Debug.LogWarning("actioning item retrieval WITHOUT removing them.");
				 		whywastrap = false;
				 	}
				 }
				 dealcount -= 1;
				 rp += 1;
				 equipins[randinx] = -1;
			}
		}
		Debug.Log("considering " + equipstrings.Count + " equipment items, my safety counter ran up to " + safetycounter + ". equip returned: " + rp);
		debug_text += "considering " + equipstrings.Count + " equipment items. returned: " + rp + ". ";
		
		int invcount = invstrings.Count;
		// Inventory share by chests found before: 4 gives a sixth, 5–6 a quarter, and any other
		// count a half. Each share is raised to at least 1 and capped at the item count. Example:
		// 5 items after 2 chests give min(5, max(1, 2)) = 2; 0 items give 0.
		dealcount = invcount/8;
		if((howmanychestsbefore > 3) & (howmanychestsbefore < 5)) {
			dealcount = Mathf.Min(invcount, Mathf.Max(1, invcount/6));
		}
		else if((howmanychestsbefore > 4) & (howmanychestsbefore < 7)) {
			dealcount = Mathf.Min(invcount, Mathf.Max(1, invcount/4));
		}
		else {
			dealcount = Mathf.Min(invcount, Mathf.Max(1, invcount/2));
		}
		
		safetycounter = 0;
		while((dealcount > 0) & (safetycounter < 10000)) {
			safetycounter += 1;
			randinx = UnityEngine.Random.Range(0, invcount);
			if(invins[randinx] > -1) {
				 re.Add(invstrings[randinx]);
				 if(this_is_real_REMOVE_ITEMS_FROM_ARRAY) {
				 	artefactsfound[invins[randinx]] = "*delete*";
				 }
				 dealcount -= 1;
				 invins[randinx] = -1;
			}
		}
		Debug.Log("considering " + invstrings.Count + " inventory items, my safety counter ran up to " + safetycounter);
		debug_text += "considering " + invstrings.Count + " inventory items. ";
			 
		int stashcount = stashstrings.Count;
		// Stash share follows the same rules as the inventory share.
		dealcount = stashcount/8;
		if((howmanychestsbefore > 3) & (howmanychestsbefore < 5)) {
			dealcount = Mathf.Min(stashcount, Mathf.Max(1, stashcount/6));
		}
		else if((howmanychestsbefore > 4) & (howmanychestsbefore < 7)) {
			dealcount = Mathf.Min(stashcount, Mathf.Max(1, stashcount/4));
		}
		else {
			dealcount = Mathf.Min(stashcount, Mathf.Max(1, stashcount/2));
		}
		
		safetycounter = 0;
		while((dealcount > 0) & (safetycounter < 10000)) {
			safetycounter += 1;
			randinx = UnityEngine.Random.Range(0, stashcount);
			if(stashins[randinx] > -1) {
				 re.Add(stashstrings[randinx]);
				 if(this_is_real_REMOVE_ITEMS_FROM_ARRAY) {
				 	artefactsfound[stashins[randinx]] = "*delete*";
				 }
				 dealcount -= 1;
				 stashins[randinx] = -1;
			}
		}
		Debug.Log("considering " + stashstrings.Count + " stash items, my safety counter ran up to " + safetycounter);
		debug_text += "considering " + stashstrings.Count + " stash items. ";

		// Sweeps backwards so each RemoveAt leaves the lower indices not yet visited where they
		// are.
		acount = artefactsfound.Count-1;
		for(int b=acount; b > -1; b--) {
			if(artefactsfound[b].Equals("*delete*")) {
				artefactsfound.RemoveAt(b);
			}
		}
		
		return re;
	}
	#endregion
	
	#region former_Items
	/// <summary>
	/// Returns an Int2 holding the next free stored-item id (x) and the index of the counter entry
	/// in artefactsfound (y). When the counter is missing it appends
	/// "itemstorage_next_free_counter#1" and returns (1, last index).
	/// </summary>
	public Int2 what_is_itemstorage_next_ID_and_artefactindex() {
		Int2 re = new Int2(1, 0); //item id (as counter increment) and artefacts index
		
		bool foundit = false;
		int i = 0;
		acount = artefactsfound.Count;
		while(!foundit & i < acount) {
			string[] parts = artefactsfound[i].Split('#');
			if(parts.Length == 2) {
				if(parts[0].Equals("itemstorage_next_free_counter") && int.TryParse(parts[1], out re.x)) {
					foundit = true;
				}
			}
			if(!foundit) {i += 1;}
		}
		if(!foundit) {
			artefactsfound.Add("itemstorage_next_free_counter#1");
			re = new Int2(1, artefactsfound.Count-1);
		}
		else {
			re.y = i;
		}
		
		return re;
	}
	
	/// <summary>
	/// Uses the index returned with the counter to overwrite that entry with value + 1.
	/// </summary>
	private void increment_itemstoragecounter() {
		Int2 parti = what_is_itemstorage_next_ID_and_artefactindex();
		artefactsfound[parti.y] = "itemstorage_next_free_counter#" + (parti.x+1);
	}	
	
	/// <summary>
	/// True when at least one item_stored entry has this kind in its third field, such as
	/// "equipment", "inventory" or "stash".
	/// </summary>
	public bool are_there_stored_items(string itemtype) {
		bool re = false;
		bool foundit = false;
		
		int i = 0;
		acount = artefactsfound.Count;
		while(!foundit & i < acount) {
			string[] parts = artefactsfound[i].Split('#');
			if(parts.Length > 2) {
				if(parts[0].Equals("item_stored")) {
					if(parts[2].Equals(itemtype)) {
						re = true;
						foundit = true;
					}
				}
			}
			if(!foundit) {i += 1;}
		}
		return re;
	}
	
	/// <summary>
	/// Appends "item_stored#id#kind#;itemstring", then advances the counter. The kind is equipment
	/// when is_equipment is set, else inventory when is_inventory is set, else stash. Example: id 4
	/// as equipment gives "item_stored#4#equipment#;" followed by the item text. The new entry goes
	/// to the end, so the counter entry found by the increment keeps its index.
	/// </summary>
	public void store_itemstorage_string_and_increment_storagecounter(string itemstring, bool is_equipment, bool is_inventory) {
		int itemdigit = what_is_itemstorage_next_ID_and_artefactindex().x;
		if(is_equipment) {
			artefactsfound.Add("item_stored#" + itemdigit + "#equipment#;" + itemstring);
		}
		else if(is_inventory) {
			artefactsfound.Add("item_stored#" + itemdigit + "#inventory#;" + itemstring);
		}
		else {
			artefactsfound.Add("item_stored#" + itemdigit + "#stash#;" + itemstring);
		}
		
		increment_itemstoragecounter();
	}
	
	#endregion
	
	#region arenachallenges
	/// <summary>
	/// Returns the wave count of the record "arenachallenge#map#NPC#challenge#waves", which must
	/// have exactly five fields. It returns -1 when no record matches or the count does not parse.
	/// </summary>
	public int how_many_waves_beat_in_arenachallenge(int mapid, int NPCID, int challengeID) {
		int r = -1;

		bool foundit = false;
		foreach(string artie in artefactsfound) {
			if(!foundit) {
				string[] parts = artie.Split('#');
				if(parts.Length == 5) {
					if(parts[0].Equals("arenachallenge")) {
						if(parts[1].Equals("" + mapid) & parts[2].Equals("" + NPCID) & parts[3].Equals("" + challengeID)) {
							if(int.TryParse(parts[4], out r)) {
								//all okay
								foundit = true;
							}
							else {
								Debug.LogError("found matching challenge record, but this is not a wave counter: " + parts[4]);
							}
						}
					}
				}
			}
		}

		return r;
	}
	
	/// <summary>
	/// Keeps only the best score per map, NPC and challenge. A new record is appended when none
	/// exists; an existing one is replaced only when the new wave count is strictly higher.
	/// Replacing removes the old entry and appends the new one, moving it to the end. Example:
	/// stored 3, new 5 replaces it; new 3 or 2 leaves it.
	/// </summary>
	public void record_arenachallenge_result(int mapid, int NPCID, int challengeID, int waves_beat) {
		string newrec = "arenachallenge#" + mapid + "#" + NPCID + "#" + challengeID + "#" + waves_beat;
		int i = -1;
		int old_score = -1;
		foreach(string artie in artefactsfound) {
			if(i == -1) {
				string[] parts = artie.Split('#');
				if(parts.Length == 5) {
					if(parts[0].Equals("arenachallenge")) {
						//existing entry for this -> overwrite
						if(parts[1].Equals("" + mapid) & parts[2].Equals("" + NPCID) & parts[3].Equals("" + challengeID)) {
							// Once i is set no later entry is examined, so this is the index of
							// the first entry equal to the matched string.
							i = artefactsfound.IndexOf(artie);
							if(int.TryParse(parts[4], out old_score)) {
								//all okay
							}
							else {
								Debug.LogError("found matching challenge record, but this is not a wave counter: " + parts[4]);
							}
						}
					}
				}
			}
		}

		if(i == -1) {
			artefactsfound.Add(newrec);
		}
		else if(old_score < waves_beat) {
			artefactsfound.RemoveAt(i);
			artefactsfound.Add(newrec);
		}
	}
	#endregion
	
	#region mapnotes
	/// <summary>
	/// Builds mapnote objects from entries "mapnote#map#x#y#type#note" with exactly six fields
	/// whose map field equals currentmap. Entries with non-numeric coordinates are skipped. A note
	/// text containing '#' produces more than six fields, so such an entry is not listed.
	/// </summary>
	public List<mapnote> what_mapnotes_are_in_this_map(int mapid) {
		List<mapnote> re = new List<mapnote>();
		
		mapnote nm = new mapnote(0,0,0,"undefined", "nothing here");
		foreach(string artie in artefactsfound) {
			string[] parts = artie.Split('#');
			if(parts.Length == 6) {
				nm = new mapnote(0,0,0,"undefined", "nothing here");
				if(parts[0].Equals("mapnote")) {
					if(parts[1].Equals("" + currentmap)) {
						if(int.TryParse(parts[2], out nm.pos.x)) {
							if(int.TryParse(parts[3], out nm.pos.y)) {
								nm.mapid = currentmap;
								nm.notetype = "" + parts[4];
								nm.note = "" + parts[5];
								re.Add(nm);
							}
						}
					}
				}
			}
		}
		
		return re;
	}
	
	/// <summary>
	/// Appends the note as a single string unless an identical string already exists, in which case
	/// it returns false. Example: (2, 10, 5, "info", "door") stores "mapnote#2#10#5#info#door".
	/// </summary>
	public bool add_mapnote_to_this_map(int mapid, int posx, int posy, string notetype, string note) {
		bool r = true;
		
		string thenewone = "mapnote#" + mapid + "#" + posx + "#" + posy + "#" + notetype + "#" + note;
		if(artefactsfound.Contains(thenewone)) {
			r = false;
		}
		else {
			artefactsfound.Add(thenewone);
		}
		return r;
	}
	
	/// <summary>
	/// Rebuilds the same string and removes the first entry equal to it. Every field must match
	/// exactly; otherwise the method returns false.
	/// </summary>
	public bool delete_mapnote(int mapid, int posx, int posy, string notetype, string note) {
		bool r = true;
		
		string thenewone = "mapnote#" + mapid + "#" + posx + "#" + posy + "#" + notetype + "#" + note;
		if(artefactsfound.Contains(thenewone)) {
			artefactsfound.RemoveAt(artefactsfound.IndexOf(thenewone));
		}
		else {
			r = false;
		}
		return r;
	}
	#endregion

	#region soloing
	/// <summary>
	/// True only when exactly one of the six players has more than 1 hp.
	/// </summary>
	public bool am_I_soloing() {
		int count = 0;
		for(int t=0; t < 6; t++) {
			if(players[t].plhp > 1) {
				count++;
			}
		}
		
		if(count == 1) {
			return true;
		}
		return false;
	}
	#endregion
	
	#region easy_quest_handover
	/// <summary>
	/// Returns the list itself, not a copy, so changes made by the caller alter the party state
	/// directly.
	/// </summary>
	public List<string> handover_complete_queststatus_array() {
		return queststatus;
	}
	/// <summary>
	/// Replaces the list reference and leaves questtimestamp as it is.
	/// </summary>
	public void overwrite_complete_queststatus(List<string> newdata) {
		queststatus = newdata;
	}	
	public int tell_me_queststatus_Count() {
		return queststatus.Count;
	}	
	#endregion
	
	#region quickactions
	/// <summary>
	/// Visits all nine quickaction slots of the player. Spell slots and cooldown or daily skill
	/// slots are refreshed to the player's current maximum level; free slots are skipped and other
	/// types are logged.
	/// </summary>
	public void check_all_quickactions__for_updates(int pl) {
		for(int i=0; i < 9; i++) {
			quickaction qa = players[pl].plquickactions[i];
			if(qa.actiontype.Equals("--free--")) {
				//no action
			}
			else if(qa.actiontype.Equals("spell")) {
				check_whether_spellquickaction_needs_new_level(pl, qa.skillspellnumber);
			}
			else if(qa.actiontype.Equals("cooldown") | qa.actiontype.Equals("daily")) {
				check_whether_skillquickaction_needs_new_level(pl, qa.skillspellnumber);
			}
			else {
				Debug.LogError("unsupported existing quickaction type in QA insignia update: " + qa.actiontype);
			}
		}
	}
	#endregion

	#region maptiles
	/// <summary>
	/// Bounds-checked read: any index past the stored lists counts as unseen, and nothing is grown.
	/// </summary>
	public bool maptile_known(int mapid, int tilex, int tiley) {
		bool re = false;

		if(mapknowledge.Count > mapid) {
			if(mapknowledge[mapid].Count > tilex) {
				if(mapknowledge[mapid][tilex].Count > tiley) {
					re = mapknowledge[mapid][tilex][tiley];
				}
			}
		}

		return re;
	}
	
	/// <summary>
	/// Pads with false up to mapid, so reading about an unseen map also extends the list.
	/// </summary>
	public bool did_I_visit_this_map(int mapid) {
		while(mapid >= maps_visited.Count) {
			maps_visited.Add(false);
		}
		return maps_visited[mapid];
	}
	
	/// <summary>
	/// Makes sure a slot exists and empties it only when it holds tiles. Visit flags and other
	/// per-map records are kept, unlike in the full clear.
	/// </summary>
	public void clear_just_visual_mapknowledge(int mapid) {
		while(mapid >= mapknowledge.Count) {
			mapknowledge.Add(new List<List<bool>>());
		}
		if(mapknowledge[mapid].Count > 0) {
			mapknowledge[mapid] = new List<List<bool>>();
		}
	}
	
	/// <summary>
	/// Wipes the party's per-map traces for mapid: seen tiles, spawner kill counts, random and
	/// special finds, usable tiles, doors, keys, chests, secret passages, the visited flag and map
	/// notes. With the flag set it also drops the saved random map and its entered-before flag, so
	/// the map is generated anew.
	/// </summary>
	public void clear_any_map_knowledge_or_traces(int mapid, bool also_clear_EVER_VISITED) {
		Partyclass pla = this;

		if(also_clear_EVER_VISITED) {
			if(randommaps_saved.ContainsKey(mapid)) {
				randommaps_saved.Remove(mapid);
			}
			if(randommap_entered_before.Count > mapid) {
				randommap_entered_before[mapid] = false;
			}
		}

		// When the teleport point leads to this map it is unset to -1 in all three fields.
		// Teleport points to this map are then also removed from each map that has a multispawn
		// entry pointing here.
		if(pla.teleportpointset[0] == mapid) {
			pla.teleportpointset[0] = -1;
			pla.teleportpointset[1] = -1;
			pla.teleportpointset[2] = -1;
			
			//check multispawn maps for potential TPs to this map
			int totalmaps = map_ref.map_data.Count;
			for (int mind=0; mind < totalmaps; mind++) {
				bool found_link = false;
				for(int mindi = 0; mindi < map_ref.map_data[mind].multispawn_info_sets.Count; mindi++) {
					if(map_ref.map_data[mind].multispawn_info_sets[mindi].destination_mapid == mapid) {
						found_link = true;
					}
				}
					
				if(found_link) {
					// Walks backwards so RemoveAt does not skip the entry after a removed one.
					for(int mindi = map_ref.map_data[mind].teleportpoints.Count -1; mindi > -1; mindi--) {
						if(map_ref.map_data[mind].teleportpoints[mindi].targetmap == mapid) {
							map_ref.map_data[mind].teleportpoints.RemoveAt(mindi);
							Debug.Log("removing TP to map " + mapid + " from map " + mind + " due to it matching multispawn targetmap, even though I may be somewhere else right now");
						}
					}
				}
			}
		}

		// Each per-map list is padded up to mapid before its slot is replaced with a fresh empty
		// list.
		while(mapid >= pla.mapknowledge.Count) {
			pla.mapknowledge.Add(new List<List<bool>>());
		}
		pla.mapknowledge[mapid] = new List<List<bool>>();

		while(mapid >= pla.monsterspawnerdata.Count) {
			pla.monsterspawnerdata.Add(new List<int>());
		}
		pla.monsterspawnerdata[mapid] = new List<int>();

		while(mapid >= pla.rdmfindscleared.Count) {
			pla.rdmfindscleared.Add(new List<string>());
		}
		pla.rdmfindscleared[mapid] = new List<string>();
		
		while(mapid >= pla.specialfindscleared.Count) {
			pla.specialfindscleared.Add(new List<int>());
		}
		pla.specialfindscleared[mapid] = new List<int>();
		
		while(mapid >= pla.usabletilesvisited.Count) {
			pla.usabletilesvisited.Add(new List<string>());
		}
		pla.usabletilesvisited[mapid] = new List<string>();
		
		while(mapid >= pla.doorsunlocked.Count) {
			pla.doorsunlocked.Add(new List<string>());
		}
		pla.doorsunlocked[mapid] = new List<string>();
			
		while(mapid >= pla.doorkeys.Count) {
			pla.doorkeys.Add(new List<int>());
		}
		pla.doorkeys[mapid] = new List<int>();
		
		while(mapid >= pla.chestslooted.Count) {
			pla.chestslooted.Add(new List<string>());
		}
		pla.chestslooted[mapid] = new List<string>();

		while(mapid >= pla.secretpassagesrevealed.Count) {
			pla.secretpassagesrevealed.Add(new List<string>());
		}
		pla.secretpassagesrevealed[mapid] = new List<string>();
		
		while(mapid >= pla.maps_visited.Count) {
			pla.maps_visited.Add(false);
		}
		pla.maps_visited[mapid] = false;
		
		int artcount = pla.artefactsfound.Count; //mapnotes
		for (int t = pla.artefactsfound.Count-1; t > -1; t--) {
			// The trailing '#' keeps the prefix exact: clearing map 1 matches "mapnote#1#..." but
			// not "mapnote#12#...". The loop runs backwards for the same reason as above.
			if(pla.artefactsfound[t].StartsWith("mapnote#" + mapid + "#")) {
				pla.artefactsfound.RemoveAt(t);
			}
		}
	}
	
	/// <summary>
	/// Drops the seen-tile data of every map at once.
	/// </summary>
	public void erase_mapknowledge() {
		Partyclass pla = this;
		pla.mapknowledge = new List<List<List<bool>>>();
	}

	/// <summary>
	/// Marks the map visited. On the first visit it shows the map mood popup, unless popups are
	/// hidden or this is a savegame restore rather than a live entry. While delay_next_mapmood is
	/// set, the popup is passed true and the flag is cleared. Live entries also re-run the quest
	/// trackers so map-entry quests can complete.
	/// </summary>
	public void record_a_map_entry(int mapid, int difficulty, bool with_popup_and_not_just_for_restore_savegame) {
		Partyclass pla = this;
		while(mapid >= pla.maps_visited.Count) {
			pla.maps_visited.Add(false);
		}
		
		if(pla.maps_visited[mapid] == false) {
			pla.maps_visited[mapid] = true;
			if(!DM.GetComponent<SaveLoadScript>().hide_all_popups) {
				if(with_popup_and_not_just_for_restore_savegame) {
					if(!delay_next_mapmood) {
						Popup_Mgr.popup_MapMood_by_mapid(mapid, false);
					}
					else {
						Popup_Mgr.popup_MapMood_by_mapid(mapid, true);
						delay_next_mapmood = false;				
					}
				}
			}
		}
		
		if(with_popup_and_not_just_for_restore_savegame) {
			check_common_questtrackers(difficulty);
		}
	}
	
	/// <summary>
	/// Returns whether the random map was entered before, then always sets the flag to true. A
	/// false flag wins even when a saved map exists. A true flag with no saved map is logged and
	/// reported as false, so the caller builds a new map. Missing slots are padded with false and
	/// read as never entered.
	/// </summary>
	public bool was_random_map_ever_visited_and_then_flip_to_TRUE(int mapid) {
		bool flip_to = true;
		bool re = false;

		if(randommap_entered_before.Count > mapid) {
			re = randommap_entered_before[mapid];
			if(randommap_entered_before[mapid] == false && randommaps_saved.ContainsKey(mapid)) {
				Debug.LogError("odd situation. 'rdm map entered before' says FALSE but party has a saved dgn for map " + mapid + ".  will trust the FALSE and create a new dgn.");
			}
			else if(randommap_entered_before[mapid] == flip_to && randommaps_saved.ContainsKey(mapid) == false) {
				Debug.LogError("critical error. 'rdm map entered before' says TRUE but party has NO saved dgn for map " + mapid + ". will now create a new dgn.");
				re = false;
			}
		}
		else {
			while(randommap_entered_before.Count <= mapid) {
				re = false; //either it has never been entered, or bools were not saved from older versions, so just assume NOT entered
				randommap_entered_before.Add(false);  //so randommaps get generated for sure again
			}
		}

		randommap_entered_before[mapid] = flip_to;
		return re;
	}
	
	#endregion
	
	#region Data_long_memory
	/// <summary>
	/// Entries are x + "x" + y + "x" + timestamp, such as "12x7x3400" for tile 12,7 used at time
	/// 3400. Returns the timestamp of the last matching entry, logging when several match, or -1
	/// when the tile was never used.
	/// </summary>
	public int when_was_usable_tile_used_before(int mapid, int x, int y) {
		int re = -1;
		bool founditalready = false;
		while(mapid >= usabletilesvisited.Count) {
			usabletilesvisited.Add(new List<string>());
		}
		
		int tilecount = usabletilesvisited[mapid].Count;
		for(int i=0; i < tilecount; i++) {
			string[] subparts = usabletilesvisited[mapid][i].Split('x');
			if(subparts[0].Equals("" + x) & subparts[1].Equals("" + y)) {
				if(founditalready) {
					Debug.LogWarning("found duplicate usabletilesvisited for same location " + x + " , " + y + ", in map " + mapid);
				}
				founditalready = true;
				if(!int.TryParse(subparts[2], out re)) {
					Debug.LogError("unparseable timestamp in usabletilesvisited: " + usabletilesvisited[mapid][i]);
				}
			}
		}
		
		return re;
	}
	
	/// <summary>
	/// Stores the tile with the current totalgametime, padding the per-map list first. It
	/// overwrites the last entry for the same tile or appends a new one.
	/// </summary>
	public void record_usable_tile_use(int mapid, int x, int y) {
		int tilenumber = -1;
		string tileinfostring = x + "x" + y + "x" + totalgametime;
		while(mapid >= usabletilesvisited.Count) {
			usabletilesvisited.Add(new List<string>());
		}
		
		int parti = usabletilesvisited[mapid].Count;
		for(int i=0; i < parti; i++) {
			string[] subparts = usabletilesvisited[mapid][i].Split('x');
			if(subparts[0].Equals("" + x) & subparts[1].Equals("" + y)) {
				//this tile was visited already -> replace old timestamp with new one
				tilenumber = i;
			}
		}
		if(tilenumber > -1) {
			usabletilesvisited[mapid][tilenumber] = tileinfostring;
		}
		else {
			usabletilesvisited[mapid].Add(tileinfostring);
		}
	}
		
	/// <summary>
	/// Marks each given tile true for currentmap. Columns are padded with empty lists and rows with
	/// false, so cells in between stay unseen.
	/// </summary>
	public void consider_new_maptiles(List<Int2> vis_tiles) {
		//these are the MAP tiles shown in the little map

		while(currentmap >= mapknowledge.Count) {
			mapknowledge.Add(new List<List<bool>>());
		}
		
		foreach(Int2 vt in vis_tiles) {
				while(vt.x >= mapknowledge[currentmap].Count) {
					mapknowledge[currentmap].Add(new List<bool>());
				}
				
				while(vt.y >= mapknowledge[currentmap][vt.x].Count) {
					mapknowledge[currentmap][vt.x].Add(false);
				}
				
				mapknowledge[currentmap][vt.x][vt.y] = true;
		}

	}
	#endregion
	#region skills and spells and quickactions

	/// <summary>
	/// Brings the player's quickaction for a fight-usable spell in line with the highest level the
	/// current proficiency allows. Returns "INCREASED" or "DECREASED" when an existing slot was
	/// relabelled, "ADDED" when the spell went into a free slot, and "FULL" when no slot was free.
	/// Returns "NO" when nothing changed or the spell is not usable in fight.
	/// </summary>
	public string check_whether_spellquickaction_needs_new_level(int pl, int spellID) {
		string rs = "NO";
		Partyclass pla = this;

		int prof = pla.players[pl].what_is_spell_prof(spellID, true);
		int maxlevel = pla.spell_ref.max_spelllevel_at_prof(spellID, prof);
		
		if(pla.spell_ref.spells_data[spellID].spell_usable_in_fight) {
			bool alreadyexists = false;
			int freequickslot = -1;
			// Scanning from slot 8 down to 0 leaves freequickslot at the lowest-numbered free
			// slot. Every slot holding this spell is updated, not only the first.
			for(int actions=8; actions > -1; actions--) {
				quickaction qa = players[pl].plquickactions[actions];
				if(qa.actiontype.Equals("--free--")) {
					freequickslot = actions;
				}
				else if(qa.actiontype.Equals("spell") && (spellID == qa.skillspellnumber)) {
					alreadyexists = true;
					bool change = false;
					if(qa.skillspelllevel < maxlevel) {
						rs = "INCREASED";
						change = true;
					}
					else if(qa.skillspelllevel > maxlevel) {
						rs = "DECREASED";
						change = true;
					}
					if(change) {
						SpellReferencer.SpellClass handsize = spell_ref.spells_data[spellID];
						// The label is the display name followed by the level as a roman numeral
						// from skill_ref.
						players[pl].plquickactions[actions].actionname = handsize.displayname_nobreak + " " + skill_ref.what_is_roman_number(maxlevel);
						players[pl].plquickactions[actions].actiontype = "spell";
						players[pl].plquickactions[actions].skillspellnumber = spellID;
						players[pl].plquickactions[actions].skillspelllevel = maxlevel;
					}
				}
				
			}
			if(!alreadyexists) {
				if(freequickslot > -1) {
					rs = "ADDED";
					SpellReferencer.SpellClass handsize = spell_ref.spells_data[spellID];
					players[pl].plquickactions[freequickslot].actionname = handsize.displayname_nobreak + " " + skill_ref.what_is_roman_number(maxlevel);
					players[pl].plquickactions[freequickslot].actiontype = "spell";
					players[pl].plquickactions[freequickslot].skillspellnumber = spellID;
					players[pl].plquickactions[freequickslot].skillspelllevel = maxlevel;
				}
				else {
					rs = "FULL";
				}
			}
		}
		
		return rs;
	}
	
	/// <summary>
	/// Skill counterpart for cooldown and daily skills, with the same return strings. A slot whose
	/// skill has dropped below level 1 is turned back into a free slot, and the result stays "NO".
	/// </summary>
	public string check_whether_skillquickaction_needs_new_level(int pl, int skillID) {
		string rs = "NO";
		Partyclass pla = this;
		
		int prof = pla.players[pl].what_is_skill_prof(skillID, true);
		int maxlevel = pla.skill_ref.max_skilllevel_at_prof(skillID, prof);
		if(pla.skill_ref.skills_data[skillID].skilltype.Equals("cooldown") | pla.skill_ref.skills_data[skillID].skilltype.Equals("daily")) {
			bool alreadyexists = false;
			int freequickslot = -1;
			for(int actions=8; actions > -1; actions--) {
				quickaction qa = players[pl].plquickactions[actions];
				if(qa.actiontype.Equals("--free--")) {
					freequickslot = actions;
				}
				else if((qa.actiontype.Equals("cooldown") | qa.actiontype.Equals("daily")) && (skillID == qa.skillspellnumber)) {
					bool change = false;
					alreadyexists = true;
					if(maxlevel < 1) {
						players[pl].plquickactions[actions].actionname = "--free--";
						players[pl].plquickactions[actions].actiontype = "--free--";
						players[pl].plquickactions[actions].skillspellnumber = -1;
						players[pl].plquickactions[actions].skillspelllevel = -1;
					}						
					else {
						if(qa.skillspelllevel < maxlevel) {
							rs = "INCREASED";
							change = true;
						}
						else if(qa.skillspelllevel > maxlevel) {
							rs = "DECREASED";
							change = true;
						}
						if(change) {
							SkillReferencer.SkillClass handsize = skill_ref.skills_data[skillID];
							players[pl].plquickactions[actions].actionname = handsize.displayname_nobreak + " " + skill_ref.what_is_roman_number(maxlevel);
							// Keeps the slot's own cooldown or daily type.
							players[pl].plquickactions[actions].actiontype = "" + qa.actiontype;
							players[pl].plquickactions[actions].skillspellnumber = skillID;
							players[pl].plquickactions[actions].skillspelllevel = maxlevel;
						}
					}
				}				
			}
			if(!alreadyexists) {
				if(freequickslot > -1) {
					rs = "ADDED";
					SkillReferencer.SkillClass handsize = skill_ref.skills_data[skillID];
					players[pl].plquickactions[freequickslot].actionname = handsize.displayname_nobreak + " " + skill_ref.what_is_roman_number(maxlevel);
					// A new slot takes its type from the skill data.
					players[pl].plquickactions[freequickslot].actiontype = handsize.skilltype + "";
					players[pl].plquickactions[freequickslot].skillspellnumber = skillID;
					players[pl].plquickactions[freequickslot].skillspelllevel = maxlevel;
				}
				else {
					rs = "FULL";
				}
			}
		}
		
		return rs;
	}

	/// <summary>
	/// Rebuilds every quickaction slot from scratch after set_empty_quickactions. Fight-usable
	/// spells and then cooldown or daily skills with proficiency above 0 go into three parallel
	/// lists, kept ascending by proficiency. The highest entries then fill slots 0 to 8.
	/// </summary>
	public void set_best_quickactions(int pl) {
		players[pl].set_empty_quickactions();
		int nextfreequickslot = 0;
		
		//note: this is for spells that are marked as "usable in fight" and for cooldown and daily skills
		List<int> availablespells = new List<int>();
		List<bool> israndomskill = new List<bool>();
		List<int> availableprofs = new List<int>();
		for(int sp=spell_ref.spells_data.Count, i=0; i < sp; i++) {
			SpellReferencer.SpellClass thespell = spell_ref.spells_data[i];
			if(thespell.spell_usable_in_fight) {
				int prof = players[pl].what_is_spell_prof(i, true);
				if(prof > 0) {
					// index_to_put_in_by_prof returns -1 to mean append, otherwise the position to
					// insert at. Equal proficiencies go after existing ones, so a skill tied with
					// a spell lands later in the list.
					int insertnumber = index_to_put_in_by_prof(availableprofs, prof);
					if(insertnumber == -1) {
						availableprofs.Add(prof);
						israndomskill.Add(false);
						availablespells.Add(i);
					}
					else {
						availableprofs.Insert(insertnumber, prof);
						israndomskill.Insert(insertnumber, false);
						availablespells.Insert(insertnumber, i);					
					}
				}				
			}
		}
		
		for(int si=skill_ref.skills_data.Count, i=0; i < si; i++) {
			SkillReferencer.SkillClass theskill = skill_ref.skills_data[i];
			if(theskill.skilltype.Equals("cooldown") | theskill.skilltype.Equals("daily")) {
				int prof = players[pl].what_is_skill_prof(i, true);
				if(prof > 0) {
					int insertnumber = index_to_put_in_by_prof(availableprofs, prof);
					if(insertnumber == -1) {
						availableprofs.Add(prof);
						israndomskill.Add(true);
						availablespells.Add(i);
					}
					else {
						availableprofs.Insert(insertnumber, prof);
						israndomskill.Insert(insertnumber, true);
						availablespells.Insert(insertnumber, i);					
					}
				}				
			}
		}

		// Walks the sorted list from its end, so the highest proficiency lands in slot 0, and
		// among ties the later-inserted entry comes first. Example: spell A at 20 and spell C at
		// 30, then skill B at 30, give [A, C, B], filling slot 0 with B, slot 1 with C and slot 2
		// with A. Stops after nine slots or when candidates run out.
		for(int i=availablespells.Count-1; nextfreequickslot < 9 && i > -1; nextfreequickslot++, i--) {
			if(israndomskill[i]) {
				int newprof = availableprofs[i];
				int givenskillID = availablespells[i];
				int maxlevel = skill_ref.max_skilllevel_at_prof(givenskillID, newprof);
				SkillReferencer.SkillClass skilldata = skill_ref.skills_data[givenskillID];
				players[pl].plquickactions[nextfreequickslot].actionname = skilldata.displayname_nobreak + " " + skill_ref.what_is_roman_number(maxlevel);
				players[pl].plquickactions[nextfreequickslot].actiontype = skilldata.skilltype + "";
				players[pl].plquickactions[nextfreequickslot].skillspellnumber = givenskillID;
				players[pl].plquickactions[nextfreequickslot].skillspelllevel = maxlevel;
			}
			else {
				int newprof = availableprofs[i];
				int givenspellID = availablespells[i];
				int maxlevel = spell_ref.max_spelllevel_at_prof(givenspellID, newprof);
				SpellReferencer.SpellClass spelldata = spell_ref.spells_data[givenspellID];
					players[pl].plquickactions[nextfreequickslot].actionname = spelldata.displayname_nobreak + " " + skill_ref.what_is_roman_number(maxlevel);
					players[pl].plquickactions[nextfreequickslot].actiontype = "spell";
					players[pl].plquickactions[nextfreequickslot].skillspellnumber = givenspellID;
					players[pl].plquickactions[nextfreequickslot].skillspelllevel = maxlevel;
			}
		}
	}

	/// <summary>
	/// Adds one killed group for spawnerID on currentmap, padding the map list and the per-spawner
	/// counts with 0 first.
	/// </summary>
	public void record_spawnergroupkill(int spawnerID) {
		while(currentmap >= monsterspawnerdata.Count) {
			monsterspawnerdata.Add(new List<int>());
		}
		while(spawnerID >= monsterspawnerdata[currentmap].Count) {
			monsterspawnerdata[currentmap].Add(0);
		}
				
		monsterspawnerdata[currentmap][spawnerID] += 1;		
	}
	
	/// <summary>
	/// Same padding, then sets the count outright.
	/// </summary>
	public void override_spawnergroupkill(int spawnerID, int newfigure) {
		while(currentmap >= monsterspawnerdata.Count) {
			monsterspawnerdata.Add(new List<int>());
		}
		while(spawnerID >= monsterspawnerdata[currentmap].Count) {
			monsterspawnerdata[currentmap].Add(0);
		}
				
		monsterspawnerdata[currentmap][spawnerID] = newfigure;		
	}
	
	#endregion
	#region skilluse

	/// <summary>
	/// Skills for which bardsong_skill_or_not is true never gain here and return false. Otherwise a
	/// sure success always gains. Anything else defers to the player's
	/// record_skilluse_without_the_gain with the skill's repeat count, the difficulty and the class
	/// level cap. On a gain the skill rises by one, its quickaction is refreshed, and achievement
	/// text from check_after_skillincrease is shown unless popups are hidden.
	/// </summary>
	public bool check_for_skillgain_and_record_gain_and_quickactionupdate(bool sure_success, int pl, int skillid, int difficulty) {
		
		//not for skills where sure thing
		if(!skill_ref.bardsong_skill_or_not(skillid)) {							
			bool real_change = false;
			
			if(sure_success) {
				real_change = true;
			}
			else {
				real_change = players[pl].record_skilluse_without_the_gain(skillid, skill_ref.skills_data[skillid].skillrepeatstoadvance, difficulty, skill_ref.skills_data[skillid].maxlevel_by_playerclass[players[pl].plclass]);
			}
			
			if(real_change) {
				players[pl].increase_skilllevel(skillid, 1);
				check_whether_skillquickaction_needs_new_level(pl, skillid);
				ach_check_skill = DM.GetComponent<SaveLoadScript>().check_after_skillincrease(skillid, players[pl].what_is_skill_prof(skillid, false));
				if(!ach_check_skill.Equals("") && !DM.GetComponent<SaveLoadScript>().hide_all_popups) {
					Popup_Mgr.popup_MapMood("ACHIEVEMENT MET:\n" + ach_check_skill, false, "gold");
				}
			}
			return real_change;
		}
		return false;
	}
	
	/// <summary>
	/// Picks one living player at random, weighted by proficiency in the skill, and runs the normal
	/// gain check for that player only.
	/// </summary>
	public void check_for_skillgain_in_combined_skilluse(int skillid, int difficulty) {
		//not for skills where sure thing
		if(!skill_ref.bardsong_skill_or_not(skillid)) {
			List<int> players = new List<int>();
			List<int> profs = new List<int>();
			int totalrating = 0;
			int i;
			for(i=0; i < 6; i++) {
				if(this.players[i].plhp > 0) {
					int currentprof = this.players[i].what_is_skill_prof(skillid, true);
					profs.Add(currentprof);
					players.Add(i);
					totalrating += currentprof;
				}
			}
			
			//roll a player - similar to what_is_pl_that_triggers_traps, but leveling-relevant
			int roll = UnityEngine.Random.Range(0, totalrating);
			int counter = 0;
			// Subtracts proficiencies until the roll fits. Example: profs 10, 0, 30 (total 40) and
			// roll 25. Since 10 < 25 the roll becomes 15 at the second player; since 0 < 15 it
			// moves on to the third, where 30 is not below 15, so the third living player is
			// chosen. Running past the end logs and rerolls from the start.
			while(profs[counter] < roll) {
				roll -= profs[counter];
				counter++;
				if(counter > (players.Count-1)) {
					Debug.LogError("problem: trying to find joint party skill use winner, but it left the array range. amount over: " + roll);
					roll = UnityEngine.Random.Range(0, totalrating);
					counter = 0;
				}
			}
			int potentiallyskilledplayer = players[counter];
			
			//use already existing skill use function for this
			check_for_skillgain_and_record_gain_and_quickactionupdate(false, potentiallyskilledplayer, skillid, difficulty);
		}
	}
	#endregion
	
	#region questmachine
	
	/// <summary>
	/// True when every required map id has been visited. Missing flags are padded with false, so an
	/// unseen map fails the condition.
	/// </summary>
	private bool is_quest_map_condition_met(QuestReferencer.questclass quest) {
		bool re = true;
		int len = quest.mapentries_needed.Count;
		for(int i=0; i < len; i++) {
			int needs = quest.mapentries_needed[i];
			while(needs >= maps_visited.Count) {
				maps_visited.Add(false);
			}
			if(maps_visited[needs] == false) {
				re = false;
			}
		}
		return re;
	}
	
	/// <summary>
	/// True when every required (map, NPC) pair is found in the known-NPC lists.
	/// </summary>
	private bool is_quest_NPC_condition_met(QuestReferencer.questclass quest) {
		bool re = true;
		for(int i=0; i < quest.NPCs_needed.Count; i++) {
			if(is_NPC_known(quest.NPCs_needed[i].x, quest.NPCs_needed[i].y) == false) {
				re = false;
			}
		}
		return re;
	}
	
	/// <summary>
	/// Each entry pairs a monster id (x) with a required kill count (y). Every count must be
	/// reached.
	/// </summary>
	private bool is_quest_kill_condition_met(QuestReferencer.questclass quest) {
		bool re = true;
		int len = quest.monsterkillcounts.Count;
		for(int i=0; i < len; i++) {
			int monster = how_many_monsterkills(quest.monsterkillcounts[i].x);
			if(monster < quest.monsterkillcounts[i].y) {
				re = false;
			}
		}
		return re;
	}
	
	/// <summary>
	/// The parameters are map, NPC, challenge id and waves needed. An unrecorded challenge reads as
	/// -1 waves, so it fails even a need of 0. A list that does not hold exactly four values is
	/// logged and the condition returns true.
	/// </summary>
	private bool is_quest_arenawave_condition_met(QuestReferencer.questclass quest) {
		bool re = true;
		if(quest.arenawave_parameters.Count == 4) {
			if(how_many_waves_beat_in_arenachallenge(quest.arenawave_parameters[0], quest.arenawave_parameters[1], quest.arenawave_parameters[2]) < quest.arenawave_parameters[3]) {
				re = false;
			}
		}
		else {
			Debug.LogError("quest " + quest.questname + " does not have 4 arena parameters to check, but " + quest.arenawave_parameters.Count);
		}
		return re;
	}	
	
	/// <summary>
	/// Counts the monster ids with at least one kill.
	/// </summary>
	public int how_many_species_defeated() {
		int re = 0;
		int len = monskilled.Count;
		for(int i=0; i < len; i++) {
			if(monskilled[i] > 0) {
				re += 1;
			}
		}
		return re;
	}
	
	/// <summary>
	/// Marks each open quest fulfilled when it has at least one condition flag and every flagged
	/// condition holds; quests with no flags are never fulfilled here. Three quests with fixed ids
	/// are then checked by their own rules.
	/// </summary>
	public void check_common_questtrackers(int difficulty) {
		bool t = true;
		for(int i=queststatus.Count, j=0; j < i; j++) {
			if(what_is_queststatus(j).Equals("open")) {
				QuestReferencer.questclass qc = quest_ref.quest_data[j];
				
				bool need_mapentry_done = true;
				bool need_NPC_done = true;
				bool need_killcount_done = true;
				bool need_arenawaves_done = true;
				if(qc.needs_mapentry_to_fulfil) {
					need_mapentry_done = is_quest_map_condition_met(qc);
				}
				if(qc.needs_monsterkillcount_to_fulfil) {
					need_killcount_done = is_quest_kill_condition_met(qc);
				}
				if(qc.needs_NPC_to_be_talkedto) {
					need_NPC_done = is_quest_NPC_condition_met(qc);
				}
				if(qc.needs_arenawaves_to_be_completed) {
					need_arenawaves_done = is_quest_arenawave_condition_met(qc);
				}
				if( (qc.needs_mapentry_to_fulfil == t | qc.needs_monsterkillcount_to_fulfil == t | qc.needs_NPC_to_be_talkedto == t | qc.needs_arenawaves_to_be_completed == t)
				    && (need_mapentry_done == t & need_NPC_done == t & need_killcount_done == t & need_arenawaves_done == t)
				) {
					update_quest_as_fulfilled(j, false);
				}
			}
		}

		//then a few specials to taste
		if(queststatus.Count > 39 && what_is_queststatus(39).Equals("open")) {//solo champions - test for more than 5 champions done
			// Counts fulfilled quests among ids 40 to 51 and fulfils quest 39 at six or more.
			// Rewarded quests are not counted.
			int count_champs = 0;
			for(int cs = 40; cs < 52; cs++) {
				if(queststatus.Count > cs && what_is_queststatus(cs).Equals("fulfilled")) {
					count_champs += 1;
				}
			}
			
			if(count_champs > 5) {
				update_quest_as_fulfilled(39, false);
			}
		}

		//then one based on species killed instead of merely the kill count
		if(queststatus.Count > 28 && what_is_queststatus(28).Equals("open") && how_many_species_defeated() > 59) { //foe expert - test for at least 60 species defeated
			update_quest_as_fulfilled(28, false);
		}

		//then one quest that has no status updater itself, but that needs checking whether others are complete
		if(queststatus.Count > 32 && what_is_queststatus(32).Equals("open")) {//challenge complete - test for 34,35,36
			// Quests 34, 35 and 36 must all be fulfilled or rewarded. Quest 32 is then rewarded
			// directly with 0 gold and 350 experience each, skipping the fulfilled state.
			int count_challenge = 0;
			if(queststatus.Count > 36) {
				if(what_is_queststatus(34).Equals("fulfilled") | what_is_queststatus(34).Equals("rewarded")) {
					count_challenge += 1;
				}
				if(what_is_queststatus(35).Equals("fulfilled") | what_is_queststatus(35).Equals("rewarded")) {
					count_challenge += 1;
				}
				if(what_is_queststatus(36).Equals("fulfilled") | what_is_queststatus(36).Equals("rewarded")) {
					count_challenge += 1;
				}
			}
			
			if(count_challenge > 2) {
				update_partyquest_as_rewarded(32, 0, 350, difficulty);
			}
		}
	}
	
	#endregion
	
	#region misc_quests
	/// <summary>
	/// Accepts quests that are fulfilled or still open. It sets them to rewarded, adds the gold,
	/// gives each of the six players the experience, shows the reward popup for quests shown in the
	/// party log, and checks achievements. Other statuses log a warning and return false. Quest 35
	/// also restores teleportpointset to the three values set_party_defaults uses.
	/// </summary>
	public bool update_partyquest_as_rewarded(int questid, int give_gold, int give_exp_each, int difficulty) {
		if(what_is_queststatus(questid).Equals("fulfilled") | what_is_queststatus(questid).Equals("open")) {
			
			if(questid == 35) { //iron tower quest -> make iron tower accessible so it can be found again
				teleportpointset = new List<int>();
				teleportpointset.Add(0);
				teleportpointset.Add(228);
				teleportpointset.Add(234);
			}
			queststatus[questid] = "rewarded";
			if(give_gold > 0) {
				partygold += give_gold;
			}
				
			if(give_exp_each > 0) {
				for(int p=0; p < 6; p++) {
					players[p].gain_exp(give_exp_each, difficulty, false);
				}
			}
			if(quest_ref.quest_data[questid].displayed_in_partylog && !DM.GetComponent<SaveLoadScript>().hide_all_popups) {
				Popup_Mgr.popup_quest_reward(quest_ref.quest_data[questid].questname.ToUpper(), give_gold, give_exp_each);
			}

			string traceachieved = DM.GetComponent<SaveLoadScript>().check_after_quests_done();
			if(!traceachieved.Equals("") && !DM.GetComponent<SaveLoadScript>().hide_all_popups) {
				Popup_Mgr.popup_MapMood("ACHIEVEMENT MET:\n" + traceachieved, false, "gold");
			}
			
			return true;
		}
		else {
			Debug.LogWarning("trying to update quest " + questid + " as rewarded but it was not in 'fulfilled' status, but in status: " + what_is_queststatus(questid));
			return false;
		}
	}
	
	/// <summary>
	/// Sets the quest fulfilled only from open, unless the override flag is true. It then shows the
	/// completion popup for logged quests and checks achievements; other cases log a warning and
	/// return false.
	/// </summary>
	public bool update_quest_as_fulfilled(int questid, bool override_whatever_status_previous) {
		if(what_is_queststatus(questid).Equals("open") | override_whatever_status_previous == true) {
			queststatus[questid] = "fulfilled";
			if(quest_ref.quest_data[questid].displayed_in_partylog && !DM.GetComponent<SaveLoadScript>().hide_all_popups) {
				Popup_Mgr.popup_quest_completed(quest_ref.quest_data[questid].questname.ToUpper());
			}

			string traceachieved = DM.GetComponent<SaveLoadScript>().check_after_quests_done();
			if(!traceachieved.Equals("") && !DM.GetComponent<SaveLoadScript>().hide_all_popups) {
				Popup_Mgr.popup_MapMood("ACHIEVEMENT MET:\n" + traceachieved, false, "gold");
			}
			
			return true;
		}
		else {
			Debug.LogWarning("trying to update quest " + questid + " as fulfilled but it was not in 'open' but in status " + what_is_queststatus(questid));
			return false;
		}
	}

	/// <summary>
	/// Pads both quest lists together so the index exists, then sets unknown with timestamp -1.
	/// That lets register_new_quest_and_timestamp hand the quest out again.
	/// </summary>
	public void reset_quest_status_to_unknown(int questid) { //introduced for use with challenge quests that can be completed multiple times
		Debug.Log("request to change quest " + questid + " to UNKNOWN. currently: " + what_is_queststatus(questid));
		while(questid >= queststatus.Count) {
			queststatus.Add("unknown");
			questtimestamp.Add(-1);
		}
		queststatus[questid] = "unknown";
		questtimestamp[questid] = -1;
	}
	
	/// <summary>
	/// Pads like the reset above and sets the status to open, leaving the timestamp as it is.
	/// </summary>
	public void reset_quest_status_to_open(int questid) { //introduced to force a quest open that would normally just ADD a quest, but is located BEFORE the quest that introduces it and so will not be reachable at normal game progress
		Debug.Log("request to change quest " + questid + " to OPEN. currently: " + what_is_queststatus(questid));
		while(questid >= queststatus.Count) {
			queststatus.Add("unknown");
			questtimestamp.Add(-1);
		}
		queststatus[questid] = "open";
	}	
	
	/// <summary>
	/// Forgets all remembered monster groups. Outside chapter 3 it pads the quest lists to at least
	/// 13 entries, sets quests 10, 11 and 12 to unknown and fulfils exactly one of them, stamped
	/// with totalgametime. That is 10 when neither rift flag is set, 11 when the temporary first
	/// rift flag is set whatever the other flag says, and otherwise 12.
	/// </summary>
	public void register_circumstances_of_partydeath(bool in_perm_chaos_rift, bool temporary_first_chaos_rift, bool chapter3) {
		mgrposx = new List<int>();
		mgrposy = new List<int>();
		mgrspottedparty = new List<bool>();
		mgrspotted_by_party = new List<bool>();
		mgrspawneroriginID = new List<int>();
		mgrspawnermapID = new List<int>();
		mgrTypename = new List<string>();
		
		if(!chapter3) {
			while(12 >= queststatus.Count) {
				queststatus.Add("unknown");
				questtimestamp.Add(-1);
			}
			
			queststatus[10] = "unknown";
			queststatus[11] = "unknown";
			queststatus[12] = "unknown";
			if(in_perm_chaos_rift == false & temporary_first_chaos_rift == false) {
				queststatus[10] = "fulfilled";
				questtimestamp[10] = totalgametime;
			}
			else if(temporary_first_chaos_rift) {
				queststatus[11] = "fulfilled";					
				questtimestamp[11] = totalgametime;
			}
			else {
				queststatus[12] = "fulfilled";
				questtimestamp[12] = totalgametime;
			}
		}
	}
	
	/// <summary>
	/// Only an unknown quest can be given: it becomes open, is stamped with totalgametime, and
	/// shows the received popup when logged. Each attached key string "mapxkey", such as "4x2", is
	/// recorded through record_a_key_being_given. The status lookup pads the lists first, so the
	/// direct index writes below stay in range.
	/// </summary>
	public bool register_new_quest_and_timestamp(int questid) {
		if(what_is_queststatus(questid).Equals("unknown")) {
			queststatus[questid] = "open";
			questtimestamp[questid] = totalgametime;
			if(quest_ref.quest_data[questid].displayed_in_partylog && !DM.GetComponent<SaveLoadScript>().hide_all_popups) {
				Popup_Mgr.popup_quest_received(quest_ref.quest_data[questid].questname.ToUpper());
			}
			
			//apply additional keys if the quest has them attached
			for(int c=0; c < quest_ref.quest_data[questid].keys_given.Count; c++) {
				string[] mapnc = (quest_ref.quest_data[questid].keys_given[c]).Split('x');
				int mnm = 0; int mnx = 0;
				if(int.TryParse(mapnc[0], out mnm) & int.TryParse(mapnc[1], out mnx)) {
					record_a_key_being_given(mnm, mnx);
				}
				else {
					Debug.LogError("un-parseable keydata in quest data: " + quest_ref.quest_data[questid].keys_given[c]);
				}
			}
			
			return true;
		}
		else {
			Debug.LogWarning("trying to give quest " + questid + " but it is already in status " + what_is_queststatus(questid));
			return false;
		}
	}
	
	/// <summary>
	/// Reading pads queststatus with unknown and questtimestamp with -1 up to questid. Asking about
	/// any non-negative id therefore grows both lists instead of going out of range.
	/// </summary>
	public string what_is_queststatus(int questid) {
		while(questid >= queststatus.Count) {
			queststatus.Add("unknown");
			questtimestamp.Add(-1);
		}
		return queststatus[questid];
	}

	#endregion
	#region misc_ratings
	
	/// <summary>
	/// Returns an Int2 of the living player with the highest proficiency (x) and a party rating
	/// (y). The best rating, floored at 2, is raised by every other living player adding (100 -
	/// rating) × proficiency × 0.5 / 100, truncated. Example: best 40 plus one at 20 gives 40 + 6 =
	/// 46; a third at 10 adds 2.7, truncated to 2, ending at 48. With nobody alive the result is
	/// player 0 and rating 2.
	/// </summary>
	public Int2 partyskill_highestpl_and_aggregate_rating(int skillid) {
		//skill doesn't improve from usage - it's a static thing
		//  find out which player is best at the skill
		//  then see how well the others perform at the same skill
		
		int currentrating = 0;
		int pl_selected = -1;
		int highestrating = -1;
		for(int i=0; i < 6; i++) {
			if(players[i].plhp > 0) {
				currentrating = players[i].what_is_skill_prof(skillid, true);
				if(currentrating > highestrating) {
					highestrating = currentrating;
					pl_selected = i;
				}
			}
		}
		
		if(pl_selected < 0) {
			pl_selected = 0;
		}
		if(pl_selected > 5) {
			pl_selected = 5;
		}
		
		highestrating = Mathf.Max(highestrating, 2);
		for(int i=0; i < 6; i++) {
			if(players[i].plhp > 0 & i != pl_selected) {
				currentrating = players[i].what_is_skill_prof(skillid, true);
				highestrating += (int)((100-highestrating)*currentrating * 0.5f/100f);
			}
		}
		
		return new Int2(pl_selected, highestrating);
	}	
	
	/// <summary>
	/// Decides whether an item is identified. Condition, prefix and suffix each get a factor from
	/// how often the party has seen them, and index 0 counts as fully known with factor 1. The
	/// product of the three plus a lore bonus becomes the chance. Each sighting is recorded, and a
	/// chance at a gain in skill 9 for one weighted party member may follow.
	/// </summary>
	public bool try_to_identify_itemfind(Itemclass theitem, int difficulty) { //here the item effects are basis of cond +data.prefix +data.suffix and each one has a certain chance to get determined
		bool re = true; //preliminary setting, actually this is rather about binary is still unknown or at least partially known
		bool isID = false;
		ItemCreator itemcreator = DM.GetComponent<ItemCreator>();
		int condindex = itemcreator.index_of_cond(theitem.condition);
		int preindex = itemcreator.index_of_pre(theitem.prefix);
		int sufindex = itemcreator.index_of_suf(theitem.suffix);
		float apredouble = 0.0001f;
		float bpredouble = 0.0001f;
		float cpredouble = 0.0001f;
		float combpredouble = 0.0001f;
		
		bool preliminary_achieved_bookknowledge = false;
		
		//---
		if(condindex == 0) { //this is the zero index - which tells the game that condition was not well defined in the first place, so no further calculation
			apredouble = 1;
		}
		else {
			int seen_this_before = how_often_have_I_seen_cond(condindex);
			// About five points per sighting, capped at 100, then square-rooted. Example: 10
			// sightings give about 50 and sqrt(50/100.01) ≈ 0.71; 20 sightings give about 1.0;
			// none gives almost 0.
			float skilleffect = Mathf.Min(100, (seen_this_before+0.0001f)/0.200001f);
			apredouble = Mathf.Pow( (skilleffect / 100.01f), 0.5f);
			
			// Fewer sightings make this likelier. With 1 to 5 sightings every roll passes, and
			// with 10 the roll is 0–49, so 25 of 50 values pass.
			if(UnityEngine.Random.Range(0, 5 * seen_this_before) < 25) {
				preliminary_achieved_bookknowledge = true;
			}
			// Recorded after the read, so this item's sighting only helps later ones. The stored
			// count is capped at 20.
			record_a_cond_being_seen(condindex);	
		}
			
		//----
		if(preindex == 0) {
			bpredouble = 1;
		}
		else {
			int seen_this_before = how_often_have_I_seen_prefix(preindex);
			float skilleffect = Mathf.Min(100, (seen_this_before+0.0001f)/0.200001f);
			bpredouble = Mathf.Pow( (skilleffect / 100.01f), 0.5f);

			if(UnityEngine.Random.Range(0, 5 * seen_this_before) < 25) {
				preliminary_achieved_bookknowledge = true;
			}
			record_a_prefix_being_seen(preindex);
			
		}

		//----
		if(sufindex == 0) {
			cpredouble = 1;
		}
		else {
			int seen_this_before = how_often_have_I_seen_suffix(sufindex);
			float skilleffect = Mathf.Min(100, (seen_this_before+0.0001f)/0.200001f);
			cpredouble = Mathf.Pow( (skilleffect / 100.01f), 0.5f);

			if(UnityEngine.Random.Range(0, 5 * seen_this_before) < 25) {
				preliminary_achieved_bookknowledge = true;
			}
			record_a_suffix_being_seen(sufindex);			
		}
		
		combpredouble = bpredouble * cpredouble * apredouble;
		
		//skilleffect of lore
		int highestlp = -1;
		int valuelp = 0;
		int chosenlp = -1;
		// Finds the best skill-9 proficiency among living players. Each other living player then
		// adds (100 - rating) × proficiency × 0.65 / 100, a larger share than in
		// partyskill_highestpl_and_aggregate_rating.
		for(int i74 = 0; i74 < 6; i74++) {
			if(players[i74].plhp > 0) {
				valuelp = players[i74].what_is_skill_prof(9, true);
				if(valuelp > highestlp) {
					highestlp = valuelp;
					chosenlp = i74;
				}
			}
		}
		// The lore rating adds rating / 200 to the chance, so a rating of 40 adds about 0.2, i.e.
		// 20 percentage points.
		int lorerating = highestlp;
		//somebody else in team also knows lore
		for(int i74 = 0; i74 < 6; i74++) {
			if(players[i74].plhp > 0 && i74 != chosenlp) {
				valuelp = players[i74].what_is_skill_prof(9, true);
				lorerating += (int)((100-lorerating)*valuelp * 0.65f/100f);
			}
		}

		//focus the effect of the results and core skill prof of lore
		combpredouble += (lorerating + 0.0001f) / 200.0001f;
		
		//chance to increase skill happened as addition to skillstreak relatedness check
		if(preliminary_achieved_bookknowledge == false && UnityEngine.Random.Range(0, 200 + difficulty*50) < 25) {
			// Fallback chance of 25 in 200 + 50 × difficulty, e.g. 25 in 300 at difficulty 2.
			preliminary_achieved_bookknowledge = true;
		}
		
		// Unity's integer Random.Range excludes its upper bound, so the roll is 1 to 99, and a
		// chance of 1.0 or more always identifies.
		if( (combpredouble*100) > UnityEngine.Random.Range(1, 100) ) {
			isID = true;
			
			if(preliminary_achieved_bookknowledge) {
				check_for_skillgain_in_combined_skilluse(9, difficulty);
			}
		}
		else {
			// After a failure, a gain is still tried when the book-knowledge flag is set and a
			// roll under 26 - difficulty passes, e.g. 24 in 100 at difficulty 2.
			isID = false;
			
			//identification not achieved
			if(preliminary_achieved_bookknowledge == re & UnityEngine.Random.Range(0, 100) < 26-difficulty) {
				check_for_skillgain_in_combined_skilluse(9, difficulty);
			}
			//yup those were the bad moments you didn't match something but you learned more about it anyway.
		}
		
		return isID;
	}
	
	/// <summary>
	/// Shops are keyed by (1000 + map id) + "_" + NPC id, e.g. map 5, NPC 3 gives "1005_3". A shop
	/// never visited is stored with -100000 on first ask, so time differences measured from it come
	/// out very large.
	/// </summary>
	public int when_shop_last_visited(int mapid, int npcid) {
		string shopstring = (1000 + mapid) + "_" + npcid;
		if(shop_lastvisited.ContainsKey(shopstring)) {
			//found match
		}
		else {
			shop_lastvisited[shopstring] = -100000; // - treated as too long to know
		}
		return shop_lastvisited[shopstring];
	}
	
	/// <summary>
	/// Stamps the shop with the current totalgametime under the same key format.
	/// </summary>
	public void update_shopvisited_time(int mapid, int npcid) {
		string shopstring = (1000 + mapid) + "_" + npcid;
		shop_lastvisited[shopstring] = totalgametime;
	}

	/// <summary>
	/// Refreshes the last-used time of a known topic; hello and hellonew are ignored. Category 0
	/// topics are stored per map and NPC as "(1000 + map)_npc_topic", e.g. "1005_3_ring". An
	/// unknown topic is logged and registered as new. It is passed as raw text, so the prefix is
	/// applied only once.
	/// </summary>
	public void register_use_of_topic(string rawquestion, int category, int cmap, int npcid) {
		Partyclass pla = this;
		if(!(rawquestion.Equals("hellonew") | rawquestion.Equals("hello"))) { //preexisting keywords will never be expanded by themselves
			string varpq = string.Empty + rawquestion;
			if(category == 0) {
				varpq = "" + (1000 + cmap) + "_" + npcid + "_" + varpq;
			}
			if(pla.conversationtopics[category].Contains(varpq)) {
				int i = pla.conversationtopics[category].IndexOf(varpq);
				pla.conversationtopiclastused[category][i] = pla.totalgametime; //old one gets updated with new timestamp 
			}
			else {
				Debug.LogWarning("trying to update topic used timing when in fact it was never used before: " + varpq);
				List<string> fakedtopic = new List<string>();
				fakedtopic.Add(rawquestion);
				List<int> fakedcat = new List<int>();
				fakedcat.Add(category);
				register_new_topics(fakedtopic, fakedcat, cmap, npcid);
			}
		}
	}
	
	/// <summary>
	/// Adds each topic under its category, applying the same category-0 prefix, and stamps both
	/// heard and last-used times. Topics already present are left alone. Returns true when anything
	/// was added. When the two lists differ in length nothing is added, an error is logged and
	/// false is returned.
	/// </summary>
	public bool register_new_topics(List<string> newones, List<int> categories, int cmap, int npcid) {
		bool re = false; //this variable is to check whether any change was init.d and the keydisplay needs to be updated
		Partyclass pla = this;
			if(newones.Count == categories.Count) {
				for(int i=0; i < newones.Count; i++) {
					
					string addon = newones[i];
					int curr_category = categories[i];
				
					string varaddon = string.Empty + addon;
					if(curr_category == 0) {
						varaddon = "" + (1000 + cmap) + "_" + npcid + "_" + varaddon;
					}
					if(!pla.conversationtopics[curr_category].Contains(varaddon)) {
						re = true;
						pla.conversationtopics[curr_category].Add(varaddon);
						pla.conversationtopicwhenheard[curr_category].Add(pla.totalgametime);
						pla.conversationtopiclastused[curr_category].Add(pla.totalgametime);
					}
				}
			}
			else {
				Debug.LogError("can't process followon topics and cats as they are not same count.  map: " + cmap + ", npc: " + npcid);
			}
		return re;
	}

	#endregion
	#region NPC_tracking
	
	public bool is_NPC_known(int cmap, int npcid) {
		int hit = index_of_NPC_known(cmap, npcid);
		if(hit == -1) {
			return false;
		}
		else {
			return true;
		}
	}
	
	/// <summary>
	/// First contact appends the NPC to all three lists and re-checks quests, since NPC contact can
	/// fulfil them. Later contacts only update the timestamp.
	/// </summary>
	public void update_npc_time_last_talked_to(int cmap, int npcid, int difficulty) {
		int i = index_of_NPC_known(cmap, npcid);
		if(i == -1) {
			knownnpcs_NPCid.Add(npcid);
			knownnpcs_mapid.Add(cmap);
			knownnpcs_lasttime_talked_to.Add(totalgametime);
			
			check_common_questtrackers(difficulty);
		}
		else {
			knownnpcs_lasttime_talked_to[i] = totalgametime;
		}		
	}
	
	/// <summary>
	/// Removes the same index from all three lists. An unknown NPC is ignored.
	/// </summary>
	public void forget_NPC(int mapid, int npcid) {
		int i = index_of_NPC_known(mapid, npcid);
		if(i > -1) {
			knownnpcs_mapid.RemoveAt(i);
			knownnpcs_NPCid.RemoveAt(i);
			knownnpcs_lasttime_talked_to.RemoveAt(i);
		}
	}
	
	/// <summary>
	/// Returns the index of the last entry matching both ids. It returns -1 for negative ids, no
	/// match, or lists of different lengths, the last case being logged.
	/// </summary>
	private int index_of_NPC_known(int cmap, int npcid) {
		int re = -1;
		
		if(cmap > -1 & npcid > -1) {
			int range = Mathf.Min( Mathf.Min(knownnpcs_NPCid.Count, knownnpcs_mapid.Count), knownnpcs_lasttime_talked_to.Count);
			if(knownnpcs_mapid.Count == knownnpcs_NPCid.Count & knownnpcs_mapid.Count == knownnpcs_lasttime_talked_to.Count) {
				for(int i=0; i < range; i++) {
					if(knownnpcs_mapid[i] == cmap & knownnpcs_NPCid[i] == npcid) {
						re = i;
					}
				}
			}
			else {
				Debug.LogWarning("mismatch in array count between knownnpcid (" + knownnpcs_NPCid.Count 
					+ "), knownnpcmap (" + knownnpcs_mapid.Count + ") and knownnpclasttalkedto (" + knownnpcs_lasttime_talked_to.Count + ")");
			}
		}
		
		return re;
	}
	#endregion
	#region skills_and_spells
	
	/// <summary>
	/// Ids past the list read as unknown and pad it with false. Negative ids return false without
	/// changes.
	/// </summary>
	public bool is_skill_known(int skillid) {
		bool re = false;
		
		if(skillid > -1) {
			if(skillsknown.Count > skillid) {
				re = skillsknown[skillid];
			}
			else {
				re = false;
				while(skillsknown.Count <= skillid) {
					skillsknown.Add(false);
				}
			}
		}
		
		return re;
	}
	
	/// <summary>
	/// Marks the spell known when any of the six players already has proficiency above 0 in it.
	/// </summary>
	public void check_for_spell_prof_although_unknown(int spellid) {
		if(!is_spell_known(spellid)) {
			for(int i=0; i < 6; i++) {
				if(players[i].what_is_spell_prof(spellid, true) > 0) {
					record_new_spell_discovered(spellid);
				}
			}
		}
	}
	
	public void check_for_skill_prof_although_unknown(int skillid) {
		if(!is_skill_known(skillid)) {
			for(int i=0; i < 6; i++) {
				if(players[i].what_is_skill_prof(skillid, true) > 0) {
					record_new_skill_discovered(skillid);
				}
			}
		}
	}
	
	/// <summary>
	/// Pads with false up to the id, then sets the flag. Negative ids are ignored.
	/// </summary>
	public void record_new_skill_discovered(int skillid) {
		if(skillid > -1) {
			if(skillsknown.Count > skillid) {
				skillsknown[skillid] = true;
			}
			else {
				while(skillsknown.Count <= skillid) {
					skillsknown.Add(false);
				}
				skillsknown[skillid] = true;
			}
		}
	}
	
	/// <summary>
	/// Ids past the list read as unknown and pad it. Negative ids return false.
	/// </summary>
	public bool is_spell_known(int spellid) {
		bool re = false;
		
		if(spellsknown.Count > spellid & spellid > -1) {
			re = spellsknown[spellid];
		}
		else {
			re = false;
			while(spellsknown.Count <= spellid) {
				spellsknown.Add(false);
			}
		}
		return re;
	}
	
	public void record_new_spell_discovered(int spellid) {
		if(spellid > -1) {
			if(spellsknown.Count > spellid) {
				spellsknown[spellid] = true;
			}
			else {
				while(spellsknown.Count <= spellid) {
					spellsknown.Add(false);
				}
				spellsknown[spellid] = true;
			}
		}
	}

	#endregion
	#region spellbooks
	
	/// <summary>
	/// Counts the "YES" entries for the spell. An unseen spell id pads the outer list and returns
	/// 0.
	/// </summary>
	public int how_many_spellbooksfound(int spellid) {
		int re = 0;
		
		if(spellid > -1) {
			if(spellbooks.Count > spellid) {
				for(int i=0; i < spellbooks[spellid].Count; i++) {
					if(spellbooks[spellid][i].Equals("YES")) {
						re += 1;
					}
				}
			}
			else {
				re = 0;
				while(spellbooks.Count <= spellid) {
					spellbooks.Add(new List<string>());
				}
			}
		}
		
		return re;
	}
	
	/// <summary>
	/// Keeps only the shop's offers (x spell id, y book index) that the party does not own yet.
	/// Each check also pads the spellbook lists.
	/// </summary>
	public List<Int2> what_spellbooks_of_these_I_still_need(List<Int2> what_shop_has) {
		List<Int2> rl = new List<Int2>();
		
		foreach(Int2 is2 in what_shop_has) {
				if(!is_spellbook_owned(is2.x, is2.y)) {
					rl.Add(new Int2(is2.x, is2.y));
				}
		}
		return rl;
	}
	
	/// <summary>
	/// Pads the spell's book list with "NO" up to the requested index, then compares the entry with
	/// "YES".
	/// </summary>
	public bool is_spellbook_owned(int spellid, int spellbook) {
		bool re = false;
		
		if(spellid > -1 & spellbook > -1) {
			//pre-fill if array does not exist
			while(spellbooks.Count <= spellid) {
				spellbooks.Add(new List<string>());
			}
			while(spellbooks[spellid].Count <= spellbook) {
				spellbooks[spellid].Add("NO");
			}
			
			re = spellbooks[spellid][spellbook].Equals("YES");
		}
		
		return re;
	}
	
	/// <summary>
	/// Sets the book to "YES" after the same padding, and marks the spell itself known.
	/// </summary>
	public void record_new_spellbook(int spellid, int spellbook) {
		if(spellid > -1 & spellbook > -1) {
			//pre-fill if array does not exist
			while(spellbooks.Count <= spellid) {
				spellbooks.Add(new List<string>());
			}
			while(spellbooks[spellid].Count <= spellbook) {
				spellbooks[spellid].Add("NO");
			}
			
			spellbooks[spellid][spellbook] = "YES";
			if(!is_spell_known(spellid)) {
				record_new_spell_discovered(spellid);
			}
		}
	}	
	#endregion
	#region mapstock
	
	//party has drawn maps tracked by just knowing which map entries are known as drawn maps
	public void give_drawn_map(int mapindex) {
		// A duplicate gift is only logged, so the list holds no repeats.
		if(drawnmapsknown.Contains(mapindex)) {
			Debug.Log("drawn map given as duplicate: " + mapindex);
		}
		else {
			drawnmapsknown.Add(mapindex);
		}
	}	
	public bool is_drawn_map_owned(int mapindex) {
		return drawnmapsknown.Contains(mapindex);
	}
	
	#endregion
	#region monsterkill
	/// <summary>
	/// Out-of-range or negative ids read as 0 kills, without padding.
	/// </summary>
	public int how_many_monsterkills(int mid) {
		int re = 0;
		
		if(monskilled.Count <= mid | mid < 0) {
			re = 0;
		}
		else {
			re = monskilled[mid];
		}
		
		return re;
	}
	
	/// <summary>
	/// Pads with 0, adds one kill, re-checks quests and returns the new total. Negative ids are
	/// logged and return 0.
	/// </summary>
	public int record_a_monsterkill(int mid, int difficulty) {
		if(mid > -1) {
			while(monskilled.Count <= mid) {
				monskilled.Add(0);
			}
			monskilled[mid] = monskilled[mid] + 1;
			
			check_common_questtrackers(difficulty);
			
			return monskilled[mid];
		}
		else {
			Debug.LogError("asked for killcount increase for mid: " + mid);
			return 0;
		}
	}
	#endregion
	#region knowledgeabouttreasuretraps
	
	#region suffix_knowledge
	
	/// <summary>
	/// Stored sightings plus 10 for each living player with the NERD feat. Unlike the stored count
	/// this sum can pass 20: 7 sightings with two such players give 27.
	/// </summary>
	public int how_often_have_I_seen_suffix(int suffixid) {
		int re = 0;
		if(partyknowledgesuffix.Count <= suffixid | suffixid < 0) {
			re = 0;
		}
		else {
			re = partyknowledgesuffix[suffixid];
		}
		
		for(int b=0; b < 6; b++) {
			if(players[b].plhp > 0) {
				if(players[b].playerfeats.Contains("NERD")) {
					re += 10;
				}
			}
		}
		
		return re;
	}
	
	/// <summary>
	/// Pads with 0 and increments, never past 20.
	/// </summary>
	public void record_a_suffix_being_seen(int suffixid) {
		if(suffixid > -1) {
			while(partyknowledgesuffix.Count <= suffixid) {
				partyknowledgesuffix.Add(0);
			}
			partyknowledgesuffix[suffixid] = Mathf.Min(20, partyknowledgesuffix[suffixid] + 1);
		}
	}

	#endregion
	#region prefix_knowledge
	
	/// <summary>
	/// Same rule as for suffixes: stored count plus 10 per living player with the NERD feat.
	/// </summary>
	public int how_often_have_I_seen_prefix(int prefixid) {
		int re = 0;
		if(partyknowledgeprefix.Count <= prefixid | prefixid < 0) {
			re = 0;
		}
		else {
			re = partyknowledgeprefix[prefixid];
		}
		
		for(int b=0; b < 6; b++) {
			if(players[b].plhp > 0) {
				if(players[b].playerfeats.Contains("NERD")) {
					re += 10;
				}
			}
		}
		
		return re;
	}
	
	/// <summary>
	/// Pads with 0 and increments, capped at 20 like the suffix counts.
	/// </summary>
	public void record_a_prefix_being_seen(int prefixid) {
		if(prefixid > -1) {
			while(partyknowledgeprefix.Count <= prefixid) {
				partyknowledgeprefix.Add(0);
			}
			partyknowledgeprefix[prefixid] = Mathf.Min(20, partyknowledgeprefix[prefixid] + 1);
		}		
	}

	#endregion
	#region cond_knowledge
	
	/// <summary>
	/// Same rule as for suffixes and prefixes, applied to conditions.
	/// </summary>
	public int how_often_have_I_seen_cond(int condid) {
		int re = 0;
		if(partyknowledgecond.Count <= condid | condid < 0) {
			re = 0;
		}
		else {
			re = partyknowledgecond[condid];
		}
		
		for(int b=0; b < 6; b++) {
			if(players[b].plhp > 0) {
				if(players[b].playerfeats.Contains("NERD")) {
					re += 10;
				}
			}
		}
		
		return re;
	}
	
	/// <summary>
	/// Pads with 0 and increments, capped at 20.
	/// </summary>
	public void record_a_cond_being_seen(int condid) {
		if(condid > -1) {
			while(partyknowledgecond.Count <= condid) {
				partyknowledgecond.Add(0);
			}
			partyknowledgecond[condid] = Mathf.Min(20, partyknowledgecond[condid] + 1);
		}
	}
	
	#endregion
	#endregion
	#region Doors and Chests
	
	/// <summary>
	/// Keys are stored per map without duplicates. Negative map or key ids are ignored.
	/// </summary>
	public void record_a_key_being_given(int mapid, int keyid) {
		if(mapid > -1 & keyid > -1) {
			while(doorkeys.Count <= mapid) {
				List<int> ll = new List<int>();
				doorkeys.Add(ll);
			}
			
			if(!doorkeys[mapid].Contains(keyid)) {
				doorkeys[mapid].Add(keyid);
			}
		}
	}
	
	/// <summary>
	/// Advancing by 1000000 drives every cooldown tracker to 0, since each is clamped at 0.
	/// </summary>
	public void reset_all_skillcooldowntimers_for_all_players() {
		for(int i = 0; i < 6; i++) {
			advance_all_skillcooldowntimers(i, 1000000);
		}
	}
	
	/// <summary>
	/// Lowers each cooldown-type tracker of the player by howmuch, never below 0; daily trackers
	/// are untouched. check_skill_completeness runs before the tracker is indexed by skill id.
	/// </summary>
	public void advance_all_skillcooldowntimers(int pl, int howmuch) {
		players[pl].check_skill_completeness();
		for(int i=skill_ref.skills_data.Count, j=0; j < i; j++) {
			SkillReferencer.SkillClass theskill = skill_ref.skills_data[j];
			if(theskill.skilltype.Equals("cooldown")) {
				players[pl].plskillcooldailytracker[j] = Mathf.Max(0, players[pl].plskillcooldailytracker[j] - howmuch);
			}
		}
	}
	
	/// <summary>
	/// Refills a daily skill's tracker to cooldailynumber_for_skillprof for the player's
	/// proficiency. Players without proficiency are left unchanged, and non-daily skills only log a
	/// warning.
	/// </summary>
	public void reset_one_daily_skill(int pl, int skillid) {
		players[pl].check_skill_completeness();
		SkillReferencer.SkillClass theskill = skill_ref.skills_data[skillid];
		if(theskill.skilltype.Equals("daily")) {
			int skillprof = players[pl].what_is_skill_prof(skillid, true);
			if(skillprof > 0) { //doesn't apply for incompetents
				players[pl].plskillcooldailytracker[skillid] = skill_ref.cooldailynumber_for_skillprof(skillid, skillprof);
			}
		}
		else {
			Debug.LogWarning("not a daily skill: " + skillid);
		}
	}
	
	/// <summary>
	/// Same refill for every daily skill and all six players.
	/// </summary>
	public void resetalldailyskills() {
		for(int i=skill_ref.skills_data.Count, j=0; j < i; j++) {
			SkillReferencer.SkillClass theskill = skill_ref.skills_data[j];
			if(theskill.skilltype.Equals("daily")) {
				for(int player=0; player < 6; player++) {
					players[player].check_skill_completeness();
					int skillprof = players[player].what_is_skill_prof(j, true);
					if(skillprof > 0) { //doesn't apply for incompetents
						players[player].plskillcooldailytracker[j] = skill_ref.cooldailynumber_for_skillprof(j, skillprof);
					}
				}
			}	
		}
	} //needed for quick sleep at resting fire
	
	/// <summary>
	/// True only when the map has a key list containing the key. The short-circuit avoids indexing
	/// a map with no list.
	/// </summary>
	public bool do_I_have_the_key(int mapid, int keyid) {
		bool re = false;
		
		if(doorkeys.Count > mapid && doorkeys[mapid].Contains(keyid)) {
			re = true;
		}
		
		return re;
	}
	
	/// <summary>
	/// The door is looked up by its coordinate key, e.g. "12x7".
	/// </summary>
	public bool have_I_unlocked_a_door_here(int mapid, int xcoord, int ycoord) {
		bool re = false;
		string artefact = xcoord + "x" + ycoord;
		
		if(doorsunlocked.Count > mapid && doorsunlocked[mapid].Contains(artefact)) {
			re = true;
		}
		
		return re;
	}
	
	/// <summary>
	/// Pads the outer list, then adds the coordinate key once.
	/// </summary>
	public void record_a_door_being_unlocked(int mapid, int xcoord, int ycoord) {
		string artefact = xcoord + "x" + ycoord;
		while(doorsunlocked.Count <= mapid) {
			List<string> ll = new List<string>();
			doorsunlocked.Add(ll);
		}
		
		if(!doorsunlocked[mapid].Contains(artefact)) {
			doorsunlocked[mapid].Add(artefact);
		}	
	}
	
	/// <summary>
	/// Removes the door's coordinate key so it counts as locked again. An absent key is ignored.
	/// </summary>
	public void record_a_door_being_RE_locked(int mapid, int xcoord, int ycoord) {
		string artefact = xcoord + "x" + ycoord;
		while(doorsunlocked.Count <= mapid) {
			List<string> ll = new List<string>();
			doorsunlocked.Add(ll);
		}
		
		if(doorsunlocked[mapid].Contains(artefact)) {
			int i = doorsunlocked[mapid].IndexOf(artefact);
			doorsunlocked[mapid].RemoveAt(i);
		}	
	}
	
	/// <summary>
	/// Reads the chest's coordinate key without padding.
	/// </summary>
	public bool have_I_looted_a_chest_here(int mapid, int xcoord, int ycoord) {
		bool re = false;
		string artefact = xcoord + "x" + ycoord;
		
		if(chestslooted.Count > mapid && chestslooted[mapid].Contains(artefact)) {
			re = true;
		}
		
		return re;
	}
	
	public void record_a_chest_being_looted(int mapid, int xcoord, int ycoord) {
		string artefact = xcoord + "x" + ycoord;
		while(chestslooted.Count <= mapid) {
			List<string> ll = new List<string>();
			chestslooted.Add(ll);
		}
		
		if(!chestslooted[mapid].Contains(artefact)) {
			chestslooted[mapid].Add(artefact);
		}	
	}
	
	/// <summary>
	/// Reads the random find's coordinate key without padding.
	/// </summary>
	public bool have_I_looted_a_rdmfind_here(int mapid, int xcoord, int ycoord) {
		bool re = false;
		string artefact = xcoord + "x" + ycoord;
		
		if(rdmfindscleared.Count > mapid && rdmfindscleared[mapid].Contains(artefact)) {
			re = true;
		}
		
		return re;
	}
	
	public void record_a_rdmfind_being_looted(int mapid, int xcoord, int ycoord) {
		string artefact = xcoord + "x" + ycoord;
		while(rdmfindscleared.Count <= mapid) {
			List<string> ll = new List<string>();
			rdmfindscleared.Add(ll);
		}
		
		if(!rdmfindscleared[mapid].Contains(artefact)) {
			rdmfindscleared[mapid].Add(artefact);
		}	
	}
	#endregion
	#region trainings_unlocked
	/// <summary>
	/// Trainings are keyed per map by NPC id + "x" + skill id, e.g. NPC 4 teaching skill 9 gives
	/// "4x9".
	/// </summary>
	public bool have_I_unlocked_a_skilltraining_here(int mapid, int npcid, int skillid) {
		bool re = false;
		string artefact = npcid + "x" + skillid;

		if(trainingsunlocked.Count > mapid && trainingsunlocked[mapid].Contains(artefact)) {
			re = true;
		}
		
		return re;
	}
	
	public void record_a_training_being_unlocked(int mapid, int npcid, int skillid) {
		string artefact = npcid + "x" + skillid;
		while(trainingsunlocked.Count <= mapid) {
			List<string> ll = new List<string>();
			trainingsunlocked.Add(ll);
		}
		
		if(!trainingsunlocked[mapid].Contains(artefact)) {
			trainingsunlocked[mapid].Add(artefact);
		}	
	}
	#endregion
	#region secret_passages

	/// <summary>
	/// Reads the secret passage's coordinate key without padding.
	/// </summary>
	public bool have_I_revealed_a_secret_here(int mapid, int xcoord, int ycoord) {
		bool re = false;
		string artefact = xcoord + "x" + ycoord;
		
		if(secretpassagesrevealed.Count > mapid && secretpassagesrevealed[mapid].Contains(artefact)) {
			re = true;
		}
		
		return re;
	}
	
	public void record_a_secret_being_revealed(int mapid, int xcoord, int ycoord) {
		string artefact = xcoord + "x" + ycoord;
		while(secretpassagesrevealed.Count <= mapid) {
			List<string> ll = new List<string>();
			secretpassagesrevealed.Add(ll);
		}
		
		if(!secretpassagesrevealed[mapid].Contains(artefact)) {
			secretpassagesrevealed[mapid].Add(artefact);
		}	
	}
	
	#endregion
	
	
	
	/// <summary>
	/// Resets the party to a new-game state: empty records, default teleport point, starting gold
	/// and position, and six fight offsets. It also sets up four topic categories with three preset
	/// topics and the starting known-skill and known-spell flags, then finishes with the rune
	/// setup.
	/// </summary>
	public void set_party_defaults() {
		god_singleplayerrun = false;
		delay_next_mapmood =  true;
		
		// The integer Random.Range excludes its maximum, so starting gold lies between 100000 and
		// 199999.
		partygold = (100000 + UnityEngine.Random.Range(0, 100000));
		
		//place and directions
		currentmap = 0;
		placename = "BRACYA";
		posx = 137; //Bracya
		posy = 73; //Bracya
		
		smalltimecount = 0; //current status: accrued time since last time trigger
		totalgametime = 0;
		dungeon_run_active = false;
		
		queststatus = new List<string>();
		questtimestamp = new List<int>();
		artefactsfound = new List<string>();
		teleportpointset = new List<int>();
		teleportpointset.Add(0);
		teleportpointset.Add(228);
		teleportpointset.Add(234);
		
		just_take_items_after_fight = false;
		last_used_rest_option_id = 0; //0 is Easy - 1 is Standard - 2 is For Free
		
		lightspellduration = -1;
		lightspellstrength = 0;
		lightspellduration_initial = -1;
		wizardeyespellduration = -1;
		wizardeyespellstrength = 0;
		wizardeyespellduration_initial = -1;
		invisibilityspellduration = -1;
		invisibilityspellstrength = 0;
		invisibilityspellduration_initial = -1;
		
		partyinvitems = new List<Itemclass>();
		partystashitems = new List<Itemclass>();
		invorstashshown = "inv";
		purchasecount = 0;
		
		// One (x, y) fight offset per player slot, six pairs in total.
		fightpositionx = new List<int>(); fightpositiony = new List<int>();
		fightpositionx.Add(0); fightpositiony.Add(0);
		fightpositionx.Add(-1); fightpositiony.Add(1);
		fightpositionx.Add(-1); fightpositiony.Add(-2);
		fightpositionx.Add(-2); fightpositiony.Add(2);
		fightpositionx.Add(-2); fightpositiony.Add(0);
		fightpositionx.Add(-2); fightpositiony.Add(-2);
		
		//NPC tracking
		knownnpcs_NPCid = new List<int>();
		knownnpcs_mapid = new List<int>();
		knownnpcs_lasttime_talked_to = new List<int>();
		
		// visual memory of the map itself
		drawnmapsknown = new List<int>();
		mapknowledge = new List<List<List<bool>>>();
		maps_visited = new List<bool>();
		//mapknowledge[currentmap][posx][posy] will be the reference call
		
		// conversation and memory -> you know spellnames before you know who gave you the spell
		conversationtopics = new List<List<string>>();
		conversationtopicwhenheard = new List<List<int>>(); //this stores full timeinfo rather than only what day it was
		conversationtopiclastused = new List<List<int>>();
		// Four topic categories; categories 2 and 3 then get preset entries stamped at time 1.
		for(int p = 0; p < 4; p++) {
			List<string> lls = new List<string>();
			conversationtopics.Add(lls);
			List<int> lli = new List<int>();
			conversationtopicwhenheard.Add(lli);
			List<int> lli2 = new List<int>();
			conversationtopiclastused.Add(lli2);
		}
		//keywords with cat0 add _map#_npc# after initial definition
		//these three topics are known by default as they do not need acknowledgement in any conversation
		conversationtopics[2].Add("evil forces");
		conversationtopicwhenheard[2].Add(1);
		conversationtopiclastused[2].Add(1);
		conversationtopics[3].Add("Lord Aldrich");
		conversationtopicwhenheard[3].Add(1);
		conversationtopiclastused[3].Add(1);
		conversationtopics[3].Add("Parnosz");
		conversationtopicwhenheard[3].Add(1);
		conversationtopiclastused[3].Add(1);
		
		//monster bin for item finding
		monsterspawnerdata = new List<List<int>>();              //index is mapid, content is how many monster groups have been killed
		
		//Checkbools for one-time finds
		rdmfindscleared = new List<List<string>>(); //checks which rdm items on each map have already been found
		specialfindscleared = new List<List<int>>();     //checks which special unique find on each map have been found
		usabletilesvisited = new List<List<string>>();     // keeps track of when party last visited a usable tile
		
		//Doors and Chests
		doorsunlocked = new List<List<string>>();
		doorkeys = new List<List<int>>();
		chestslooted = new List<List<string>>();
		secretpassagesrevealed = new List<List<string>>();
		
		//Trainings
		trainingsunlocked = new List<List<string>>();
		
		//Skills and Spells and Spellbooks - are not per player as they would be harder to handle when game is about the players' sharing
		skillsknown = new List<bool>();
		spellsknown = new List<bool>();
		// The index is the skill id. 42 flags are set here, and ids beyond them read as unknown
		// until recorded.
		skillsknown.Add(false);
		skillsknown.Add(true);
		skillsknown.Add(true);
		skillsknown.Add(true);
		skillsknown.Add(true);
		skillsknown.Add(true);
		skillsknown.Add(true);
		skillsknown.Add(true);
		skillsknown.Add(true);
		skillsknown.Add(true);
		skillsknown.Add(true);
		skillsknown.Add(true);
		skillsknown.Add(true);
		skillsknown.Add(true);
		skillsknown.Add(true);
		skillsknown.Add(true);
		skillsknown.Add(true);
		skillsknown.Add(true);
		skillsknown.Add(true);
		skillsknown.Add(true);
		skillsknown.Add(true);
		skillsknown.Add(true);
		skillsknown.Add(true);
		skillsknown.Add(true);
		skillsknown.Add(true);
		skillsknown.Add(true);
		skillsknown.Add(true);
		skillsknown.Add(true);
		skillsknown.Add(true);
		skillsknown.Add(true);
		skillsknown.Add(true);
		skillsknown.Add(true);
		skillsknown.Add(true);
		skillsknown.Add(false);
		skillsknown.Add(true);
		skillsknown.Add(false);
		skillsknown.Add(true);
		skillsknown.Add(false);
		skillsknown.Add(false);
		skillsknown.Add(true);
		skillsknown.Add(false);
		skillsknown.Add(true);
		
		// The index is the spell id; 21 flags are set here.
		spellsknown.Add(false);
		spellsknown.Add(true);
		spellsknown.Add(true);
		spellsknown.Add(true);
		spellsknown.Add(true);
		spellsknown.Add(true);
		spellsknown.Add(true);
		spellsknown.Add(true);
		spellsknown.Add(false);
		spellsknown.Add(true);
		spellsknown.Add(true);
		spellsknown.Add(true);
		spellsknown.Add(true);
		spellsknown.Add(true);
		spellsknown.Add(true);
		spellsknown.Add(true);
		spellsknown.Add(false);
		spellsknown.Add(true);
		spellsknown.Add(true);
		spellsknown.Add(false);
		spellsknown.Add(false);
		
		spellbooks = new List<List<string>>();   //which spell has which spellbooks you've found so far
		
		//about monsters - and learning about monsters
		monskilled = new List<int>();               //account of which and how many monsters the party has killed
		partyknowledgesuffix = new List<int>();     //how often the party has seen or identified items. 0 is suffix "none"
		partyknowledgeprefix = new List<int>();      //how often the party has seen or identified items. 0 is no prefix (not even blank item)
		partyknowledgecond = new List<int>();      //how often the party has seen or identified items. 0 is no condition (not even blank item)
		
		//Bookkeeping
		shopitems = new Dictionary<string, List<Itemclass>>();  //the list of all the shops that have a list of items contained there
		shop_lastvisited = new Dictionary<string, int>(); 
		
		randommap_entered_before = new List<bool>();
		randommaps_saved = new Dictionary<int, created_rdm_mapClass>();
		
		multientry_current_pos_x = new List<int>();
		multientry_current_pos_y = new List<int>();
		multientry_map_last_visited = new List<int>();
		
		//runes
		known_recipes = new List<int>();
		// known_recipes, have_runes_been_read and set_rune_seeds are not declared in this class
		// and come from the base Runesclass.
		have_runes_been_read = false;
		set_rune_seeds();
	}
	
	/// <summary>
	/// Stores the map's position, padding both coordinate lists with -1 so they keep the same
	/// length.
	/// </summary>
	public void set_new_multientry_map_pos(int mapid, Int2 pos) {
		while(mapid >= multientry_current_pos_x.Count) {
			multientry_current_pos_x.Add(-1);
		}
		while(mapid >= multientry_current_pos_y.Count) {
			multientry_current_pos_y.Add(-1);
		}
		
		multientry_current_pos_x[mapid] = pos.x;
		multientry_current_pos_y[mapid] = pos.y;		
	}
	
	/// <summary>
	/// Returns (-1, -1) for a map with no stored position, after padding.
	/// </summary>
	public Int2 what_is_multientry_map_pos(int mapid) {
		while(mapid >= multientry_current_pos_x.Count) {
			multientry_current_pos_x.Add(-1);
		}
		while(mapid >= multientry_current_pos_y.Count) {
			multientry_current_pos_y.Add(-1);
		}
		
		return new Int2(multientry_current_pos_x[mapid], multientry_current_pos_y[mapid]);
	}
	
	/// <summary>
	/// -1 means no visit or expiry has been recorded.
	/// </summary>
	public int what_is_multientry_last_visit(int mapid) {
		while(mapid >= multientry_map_last_visited.Count) {
			multientry_map_last_visited.Add(-1);
		}
		
		return multientry_map_last_visited[mapid];
	}
	
	/// <summary>
	/// Writes a caller-given value into the same slot that record_multientry_leaving_as_last_visit
	/// fills with the leave time.
	/// </summary>
	public void record_multientry_specific_expiry(int mapid, int expirytimer) {
		while(mapid >= multientry_map_last_visited.Count) {
			multientry_map_last_visited.Add(-1);
		}
		
		multientry_map_last_visited[mapid] = expirytimer;		
	}
		
	public void record_multientry_leaving_as_last_visit(int mapid) {
		while(mapid >= multientry_map_last_visited.Count) {
			multientry_map_last_visited.Add(-1);
		}
		
		multientry_map_last_visited[mapid] = totalgametime;
	}
	
	/// <summary>
	/// Sums what_is_bonus_to_lootvalue over the twelve equipment slots of living players whose
	/// tracker entry reads "filled".
	/// </summary>
	public int give_lootbonus() {
		int re = 0;
		
		for(int i=0; i < 6; i++) {
			if(players[i].plhp > 0) {
				for(int j=0; j < 12; j++) {
					if(players[i].playerequipmenttracker[j].Equals("filled")) {
						re += players[i].playerequipment[j].what_is_bonus_to_lootvalue(); //Might be 0 when not specified or negative to punish having heavy item on the body
					}
				}
			}
		}
		
		return re;		
	}
	
	/// <summary>
	/// Returns the first index whose proficiency is greater than newprof, which keeps the list
	/// ascending and places ties after existing equal values. Returns -1 when no entry is greater,
	/// meaning the caller should append. Example: [2, 5, 5, 9] with 5 gives 3; with 10 it gives -1;
	/// an empty list gives -1.
	/// </summary>
	private int index_to_put_in_by_prof(List<int> listsofar, int newprof) {
		int re = 0;
		bool gone = false;
		while(listsofar.Count > re & !gone) {
			if(listsofar[re] > newprof) {
				gone = true;
			}
			else {
				re++;
			}
		}
		if(listsofar.Count <= re) {
			re = -1;
		}
		
		return re;
	}
	
}
