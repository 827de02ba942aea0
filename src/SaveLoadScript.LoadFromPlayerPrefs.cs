/*
 * Restores one save slot from PreviewLabs.PlayerPrefs into the Gamedata component: first the
 * party-wide state, then up to six players. Every key is the slot prefix plus a field name. Scalar
 * fields are read directly, and list fields are reset to new lists before type-specific loaders
 * fill them. Keys that older saves may lack are guarded by HasKey and get defaults, or are padded
 * to match related lists, and slot-0 conversation topics have their map ids migrated. Read order
 * matters: currentmap before spawner map ids, mgrposx before the mgr flags, and
 * randommap_entered_before before the random maps.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System;



public partial class SaveLoadScript : XML_Parser {

	/// <summary>
	/// Fills theparty and the existing player_data entries for the slot in savegameslot. List
	/// fields are replaced with new lists before filling, so entries from an earlier load are never
	/// merged with the ones read here.
	/// </summary>
	private void loadallpartydata_from_playerprefs()
	{	

		// theparty is written through for the rest of the method, including the quickaction step
		// at the end. It comes from the Gamedata component on this same GameObject, so that
		// component must be present before this runs.
		theparty = GetComponent<Gamedata> ().party_data;

		// Every party key shares this prefix: for slot 2 the gold key becomes
		// "DoC_party2_partygold". The suffix spelled below is the only link to the stored value,
		// so a misspelt suffix reads as a missing key.
		string playerprefbasename = "DoC_party" + savegameslot + "_";
		string tryload = string.Empty;

		// Guarded reads fall back to an explicit default when the key is absent; this flag becomes
		// false.
		tryload = playerprefbasename + "god_singleplayerrun";
		if (PreviewLabs.PlayerPrefs.HasKey (tryload)) {
			theparty.god_singleplayerrun = PreviewLabs.PlayerPrefs.GetBool (tryload);
		} else {
			theparty.god_singleplayerrun = false;
		}

		tryload = playerprefbasename + "partygold";
		// Unguarded reads like this one take whatever PreviewLabs.PlayerPrefs returns for an
		// absent key; no default is set here.
		theparty.partygold = PreviewLabs.PlayerPrefs.GetInt (tryload);

		tryload = playerprefbasename + "currentmap";
		// currentmap is read early because the spawner map id list further down uses it as its
		// fill value.
		theparty.currentmap = PreviewLabs.PlayerPrefs.GetInt (tryload);
		tryload = playerprefbasename + "placename";
		theparty.placename= PreviewLabs.PlayerPrefs.GetString(tryload);

		tryload = playerprefbasename + "posx";
		// posx and posy are stored as two separate integer keys rather than one combined value.
		theparty.posx= PreviewLabs.PlayerPrefs.GetInt (tryload);
		tryload = playerprefbasename + "posy";
		theparty.posy = PreviewLabs.PlayerPrefs.GetInt (tryload);

		tryload = playerprefbasename + "smalltimecount";
		theparty.smalltimecount = PreviewLabs.PlayerPrefs.GetInt (tryload);
		tryload = playerprefbasename + "totalgametime";
		theparty.totalgametime = PreviewLabs.PlayerPrefs.GetInt (tryload);

		// Defaults to false when absent, like the other guarded flags above.
		tryload = playerprefbasename + "dungeon_run_active";
		if (PreviewLabs.PlayerPrefs.HasKey (tryload)) {
			theparty.dungeon_run_active= PreviewLabs.PlayerPrefs.GetBool (tryload);
		} else {
			theparty.dungeon_run_active= false;
		}

		tryload = playerprefbasename + "queststatus";
		// Each list field gets a new empty list first and is then passed to a loader as its
		// target, so the list must exist before the call.
		theparty.queststatus = new List<string> ();
		load_stringlist_from_array(tryload, theparty.queststatus);
		// The quest status strings and quest timestamps are stored under two separate keys and are
		// loaded by two different loaders, one for strings and one for ints.
		tryload = playerprefbasename + "questtimestamp";
		theparty.questtimestamp= new List<int> ();
		load_intlist_from_array(tryload, theparty.questtimestamp);

		tryload = playerprefbasename + "artefactsfound";
		theparty.artefactsfound = new List<string> ();
		load_stringlist_from_array(tryload, theparty.artefactsfound);

		// teleportpointset is loaded unguarded through the int list loader.
		tryload = playerprefbasename + "teleportpointset";
		theparty.teleportpointset = new List<int> ();
		load_intlist_from_array(tryload, theparty.teleportpointset);


		tryload = playerprefbasename + "just_take_items_after_fight";
		if (PreviewLabs.PlayerPrefs.HasKey (tryload)) {
			theparty.just_take_items_after_fight = PreviewLabs.PlayerPrefs.GetBool (tryload);
		} else {
			theparty.just_take_items_after_fight = false;
		}

		// last_used_rest_option_id falls back to 0 when absent.
		tryload = playerprefbasename + "last_used_rest_option_id";
		if (PreviewLabs.PlayerPrefs.HasKey (tryload)) {
			theparty.last_used_rest_option_id = PreviewLabs.PlayerPrefs.GetInt (tryload);
		} else {
			theparty.last_used_rest_option_id = 0;
		}
		
		

		// Duration and strength are read unguarded. Only the _initial value below has a -1
		// fallback.
		tryload = playerprefbasename + "lightspellduration";
		theparty.lightspellduration = PreviewLabs.PlayerPrefs.GetInt (tryload);
		tryload = playerprefbasename + "lightspellstrength";
		theparty.lightspellstrength = PreviewLabs.PlayerPrefs.GetInt (tryload);
		tryload = playerprefbasename + "lightspellduration_initial";
		if (PreviewLabs.PlayerPrefs.HasKey (tryload)) {
			theparty.lightspellduration_initial= PreviewLabs.PlayerPrefs.GetInt (tryload);
		} else {
			theparty.lightspellduration_initial= -1;
		}
		
		// Same pattern as the light spell: two unguarded reads, then a guarded _initial value with
		// -1 as fallback.
		tryload = playerprefbasename + "wizardeyespellduration";
		theparty.wizardeyespellduration = PreviewLabs.PlayerPrefs.GetInt (tryload);
		tryload = playerprefbasename + "wizardeyespellstrength";
		theparty.wizardeyespellstrength= PreviewLabs.PlayerPrefs.GetInt (tryload);
		tryload = playerprefbasename + "wizardeyespellduration_initial";
		if (PreviewLabs.PlayerPrefs.HasKey (tryload)) {
			theparty.wizardeyespellduration_initial= PreviewLabs.PlayerPrefs.GetInt (tryload);
		} else {
			theparty.wizardeyespellduration_initial= -1;
		}
		
		// All three invisibility values fall back to -1 when absent, unlike the light and wizard
		// eye spells, where only the _initial value has a fallback.
		tryload = playerprefbasename + "invisibilityspellduration";
		if (PreviewLabs.PlayerPrefs.HasKey (tryload)) {
			theparty.invisibilityspellduration= PreviewLabs.PlayerPrefs.GetInt (tryload);
		} else {
			theparty.invisibilityspellduration= -1;
		}
		tryload = playerprefbasename + "invisibilityspellstrength";
		if (PreviewLabs.PlayerPrefs.HasKey (tryload)) {
			theparty.invisibilityspellstrength= PreviewLabs.PlayerPrefs.GetInt (tryload);
		} else {
			theparty.invisibilityspellstrength= -1;
		}
		tryload = playerprefbasename + "invisibilityspellduration_initial";
		if (PreviewLabs.PlayerPrefs.HasKey (tryload)) {
			theparty.invisibilityspellduration_initial= PreviewLabs.PlayerPrefs.GetInt (tryload);
		} else {
			theparty.invisibilityspellduration_initial= -1;
		}


		// Inventory and stash are two separate Itemclass lists under separate keys, each filled by
		// the Itemclass list loader.
		tryload = playerprefbasename + "partyinvitems";
		theparty.partyinvitems = new List<Itemclass> ();
		load_Itemclasslist_from_array(tryload, theparty.partyinvitems);
		tryload = playerprefbasename + "partystashitems";
		theparty.partystashitems = new List<Itemclass> ();
		load_Itemclasslist_from_array(tryload, theparty.partystashitems);


		List<string> shop_keys = new List<string> ();
		tryload = playerprefbasename + "shopdatakeys";
		shop_keys = new List<string> ();
		// shopdatakeys holds the shop names. Each name then forms two more keys: a name "smith"
		// reads "shopitems_smith" and "shoplastvisited_smith" after the prefix.
		load_stringlist_from_array(tryload, shop_keys);
		// Both dictionaries are rebuilt from scratch, so after loading they hold only shops named
		// in shopdatakeys.
		theparty.shopitems= new Dictionary<string, List<Itemclass>> ();
		theparty.shop_lastvisited= new Dictionary<string, int> ();

		foreach (string shopkey in shop_keys) {
			// An empty name is skipped, so no key without a shop name is looked up and no
			// empty-string dictionary key is created.
			if (shopkey.Length == 0) {
				continue;
			}

			tryload = playerprefbasename + "shopitems_" + shopkey;
			// The entry is created before the loader runs because the loader fills the list it is
			// handed. A name listed twice simply overwrites its earlier entry.
			theparty.shopitems[shopkey] = new List<Itemclass>();
			load_Itemclasslist_from_array(tryload, theparty.shopitems[shopkey]);
			tryload = playerprefbasename + "shoplastvisited_" + shopkey;
			theparty.shop_lastvisited[shopkey]= PreviewLabs.PlayerPrefs.GetInt (tryload);
		}


		tryload = playerprefbasename + "invorstashshown";
		// Read as a plain string with no default.
		theparty.invorstashshown = PreviewLabs.PlayerPrefs.GetString (tryload);

		tryload = playerprefbasename + "purchasecount";
		if (PreviewLabs.PlayerPrefs.HasKey (tryload)) {
			// purchasecount falls back to 1 rather than 0 when the key is absent.
			theparty.purchasecount = PreviewLabs.PlayerPrefs.GetInt (tryload);
		} else {
			theparty.purchasecount = 1;
		}


		// The fight position x and y values are kept in two separate int lists.
		tryload = playerprefbasename + "fightpositionx";
		theparty.fightpositionx = new List<int> ();
		load_intlist_from_array(tryload, theparty.fightpositionx);
		tryload = playerprefbasename + "fightpositiony";
		theparty.fightpositiony = new List<int> ();
		load_intlist_from_array(tryload, theparty.fightpositiony);

		
		// The known-NPC data is loaded as three int lists under three separate keys.
		tryload = playerprefbasename + "knownnpcs_NPCid";
		theparty.knownnpcs_NPCid = new List<int> ();
		load_intlist_from_array(tryload, theparty.knownnpcs_NPCid);
		tryload = playerprefbasename + "knownnpcs_mapid";
		theparty.knownnpcs_mapid= new List<int> ();
		load_intlist_from_array(tryload, theparty.knownnpcs_mapid);
		tryload = playerprefbasename + "knownnpcs_lasttime_talked_to";
		theparty.knownnpcs_lasttime_talked_to = new List<int>();
		load_intlist_from_array(tryload, theparty.knownnpcs_lasttime_talked_to);
		
		tryload = playerprefbasename + "drawnmapsknown";
		theparty.drawnmapsknown = new List<int>();
		load_intlist_from_array(tryload, theparty.drawnmapsknown);

		tryload = playerprefbasename + "maps_visited";
		theparty.maps_visited = new List<bool> ();
		// Without the key, maps_visited stays the empty list created above rather than keeping
		// data from a previous load.
		if (PreviewLabs.PlayerPrefs.HasKey (tryload)) {
			load_boollist_from_array(tryload, theparty.maps_visited);
		}

		tryload = playerprefbasename + "mapknowledge";
		// This loader is given only the key; the structure it fills is chosen inside it, not
		// passed in from here.
		load_mapknowledge_a_3dim_boollist_from_array(tryload);


		tryload = playerprefbasename + "randommap_entered_before";
		theparty.randommap_entered_before = new List<bool> ();
		// randommap_entered_before decides which random maps are restored below, so it must be
		// loaded before that loop. Without the key it stays empty and no random map is restored.
		if (PreviewLabs.PlayerPrefs.HasKey (tryload)) {
			load_boollist_from_array(tryload, theparty.randommap_entered_before);		
		}

		// randommaps_saved is keyed by the same index i used in randommap_entered_before. An index
		// whose flag is false gets no entry at all.
		theparty.randommaps_saved = new Dictionary<int, created_rdm_mapClass> ();
		int veryold_rdmmapcounter = theparty.randommap_entered_before.Count;
		for (int i = 0; i < veryold_rdmmapcounter; i++) {
			if (theparty.randommap_entered_before[i]) { 
				
				// Each entered map has its own key: index 4 gives "randommaps_saved_map4" after
				// the prefix.
				tryload = playerprefbasename + "randommaps_saved_map" + i;
				
				if (PreviewLabs.PlayerPrefs.HasKey (tryload)) {
					// static_stringparts and static_2nd_stringparts are not declared in this
					// method; they are reused here as scratch storage. They hold the "@"-separated
					// parts of the stored map and then the "#"-separated fields of its first part.
					static_stringparts = PreviewLabs.PlayerPrefs.GetStringArray (tryload,"@");
					static_2nd_stringparts= static_stringparts [0].Split (new char[]{ '#' });
					int reiteranumtilesx= 250;
					int reiteranumtilesy= 250;
					int reiteraplaystyle_flags= 0;
					int reiteradun_diff= 0;
					// The first "@" part must carry at least four "#"-separated integers, read in
					// order into reiteranumtilesx, reiteranumtilesy, reiteraplaystyle_flags and
					// reiteradun_diff. The single & does not short-circuit, so all four TryParse
					// calls run even after one fails. A failure only logs, and loading carries on.
					if (int.TryParse(static_2nd_stringparts[0], out reiteranumtilesx) 
					    & int.TryParse(static_2nd_stringparts[1], out reiteranumtilesy) 
					    & int.TryParse(static_2nd_stringparts[2], out reiteraplaystyle_flags) 
					    & int.TryParse(static_2nd_stringparts[3], out reiteradun_diff) 
					    ) { 
					} else {
						Debug.LogError("loading rdm dgn data but entry 0 is not INT parse-able: " + static_stringparts[0]);
					}

					// The map object is constructed from the first two parsed numbers.
					// load_rdm_mapdata_from_stringarray then reads the same key again to fill in
					// the rest of its data.
					theparty.randommaps_saved[i]= new created_rdm_mapClass(reiteranumtilesx,reiteranumtilesy);

					load_rdm_mapdata_from_stringarray(tryload, theparty.randommaps_saved[i]);

				} else {
					// A true flag without a stored map only logs an error; that index stays absent
					// from randommaps_saved.
					Debug.LogError("critical error. cannot load rdm map " + i + ". randommap_entered_before says TRUE but refkey for the map does not exist in PlayerPrefs.");
				}

			}
		}


		tryload = playerprefbasename + "multientry_current_pos_x";
		// Each of the three multientry lists stays empty when its key is absent.
		theparty.multientry_current_pos_x = new List<int> ();
		if (PreviewLabs.PlayerPrefs.HasKey (tryload)) {
			load_intlist_from_array(tryload, theparty.multientry_current_pos_x);
		} 

		tryload = playerprefbasename + "multientry_current_pos_y";
		theparty.multientry_current_pos_y = new List<int> ();
		if (PreviewLabs.PlayerPrefs.HasKey (tryload)) {
			load_intlist_from_array(tryload, theparty.multientry_current_pos_y);
		} 

		tryload = playerprefbasename + "multientry_map_last_visited";
		theparty.multientry_map_last_visited = new List<int> ();
		if (PreviewLabs.PlayerPrefs.HasKey (tryload)) {
			load_intlist_from_array(tryload, theparty.multientry_map_last_visited);
		} 




		
		tryload = playerprefbasename + "conversationtopics0";
		// Elements 0 to 3 are assigned by index, so conversationtopics, conversationtopicwhenheard
		// and conversationtopiclastused must each already have at least four slots. Each slot has
		// its own numbered key, such as "conversationtopics2".
		theparty.conversationtopics[0] = new List<string>();
		load_stringlist_from_array(tryload, theparty.conversationtopics[0]);
		tryload = playerprefbasename + "conversationtopics1";
		theparty.conversationtopics[1]= new List<string>();
		load_stringlist_from_array(tryload, theparty.conversationtopics[1]);
		tryload = playerprefbasename + "conversationtopics2";
		theparty.conversationtopics[2] = new List<string>();
		load_stringlist_from_array(tryload, theparty.conversationtopics[2]);
		tryload = playerprefbasename + "conversationtopics3";
		theparty.conversationtopics[3] = new List<string>();
		load_stringlist_from_array(tryload, theparty.conversationtopics[3]);
		
		
		tryload = playerprefbasename + "conversationtopicwhenheard0";
		theparty.conversationtopicwhenheard[0] = new List<int>();
		load_intlist_from_array(tryload, theparty.conversationtopicwhenheard[0]);
		tryload = playerprefbasename + "conversationtopicwhenheard1";
		theparty.conversationtopicwhenheard[1]= new List<int>();
		load_intlist_from_array(tryload, theparty.conversationtopicwhenheard[1]);
		tryload = playerprefbasename + "conversationtopicwhenheard2";
		theparty.conversationtopicwhenheard[2] = new List<int>();
		load_intlist_from_array(tryload, theparty.conversationtopicwhenheard[2]);
		tryload = playerprefbasename + "conversationtopicwhenheard3";
		theparty.conversationtopicwhenheard[3] = new List<int>();
		load_intlist_from_array(tryload, theparty.conversationtopicwhenheard[3]);
		
		tryload = playerprefbasename + "conversationtopiclastused0";
		theparty.conversationtopiclastused[0] = new List<int>();
		load_intlist_from_array(tryload, theparty.conversationtopiclastused[0]);
		tryload = playerprefbasename + "conversationtopiclastused1";
		theparty.conversationtopiclastused[1]= new List<int>();
		load_intlist_from_array(tryload, theparty.conversationtopiclastused[1]);
		tryload = playerprefbasename + "conversationtopiclastused2";
		theparty.conversationtopiclastused[2] = new List<int>();
		load_intlist_from_array(tryload, theparty.conversationtopiclastused[2]);
		tryload = playerprefbasename + "conversationtopiclastused3";
		theparty.conversationtopiclastused[3] = new List<int>();
		load_intlist_from_array(tryload, theparty.conversationtopiclastused[3]);


		

		


		// Only the slot-0 topics are rewritten: a leading map id below 1000 becomes 1000 plus that
		// id, so "5_a_North" becomes "1005_a_North".
		bool conv_topic_changed_to_new_mapids = false;
		int convcount = theparty.conversationtopics[0].Count;
		// Counting down lets a rewritten topic be removed and re-added at the end without being
		// visited again, because the appended copy always sits above i. Converted topics therefore
		// move to the end: [5_a_North, 1002_b_East] becomes [1002_b_East, 1005_a_North].
		for (int i = convcount-1; i > -1; i--) {
			// Appending string.Empty turns a null entry into "", so Split does not fail on it. An
			// empty topic then fails TryParse and is only logged.
			string convtopic = theparty.conversationtopics[0][i] + string.Empty;
			static_stringparts = convtopic.Split('_'); //example: ""+dun.mapid+"_"+destination+"_"+relative_direction    11_somewhere_West
			int mapnr = -1;
			// Only the text before the first underscore is parsed. Topics whose first part is not
			// a number stay unchanged and are logged one by one.
			if (int.TryParse(static_stringparts[0], out mapnr)) {
				if (mapnr < 1000) { // Mapid key changed to 1000-2999
					theparty.conversationtopics[0].RemoveAt(i);
					// The rebuilt topic joins the new id with parts 1 and 2, separated by
					// underscores.
					theparty.conversationtopics[0].Add(""+(1000+mapnr)+"_"+static_stringparts[1]+"_"+static_stringparts[2]);
					conv_topic_changed_to_new_mapids = true;
				}
			} else {
				Debug.LogError("cannot fix conv_topic mapid fix, mapid is: " + static_stringparts[0]);
			}
		}
		// The warning is logged once per load, however many topics were rewritten.
		if (conv_topic_changed_to_new_mapids) {
			Debug.LogWarning("had to fix old mapid in conversation topics");
		}



		tryload = playerprefbasename + "monsterspawnerdata";
		// These nested lists are loaded by the two-level loaders, int or string depending on the
		// declared element type, each into a freshly created outer list.
		theparty.monsterspawnerdata = new List<List<int>>();
		load_2dim_intlist_from_array(tryload, theparty.monsterspawnerdata);
		tryload = playerprefbasename + "rdmfindscleared";
		theparty.rdmfindscleared= new List<List<string>>();
		load_2dim_stringlist_from_array(tryload, theparty.rdmfindscleared);
		
		tryload = playerprefbasename + "specialfindscleared";
		theparty.specialfindscleared= new List<List<int>>();
		load_2dim_intlist_from_array(tryload, theparty.specialfindscleared);
		tryload = playerprefbasename + "usabletilesvisited";
		theparty.usabletilesvisited= new List<List<string>>();
		load_2dim_stringlist_from_array(tryload, theparty.usabletilesvisited);
		
		
		// Door, chest, secret passage and training data follow the same pattern: the outer list is
		// made here and the loader fills both levels.
		tryload = playerprefbasename + "doorsunlocked";
		theparty.doorsunlocked= new List<List<string>>();
		load_2dim_stringlist_from_array(tryload, theparty.doorsunlocked);
		tryload = playerprefbasename + "doorkeys";
		theparty.doorkeys= new List<List<int>>();
		load_2dim_intlist_from_array(tryload, theparty.doorkeys);
		tryload = playerprefbasename + "chestslooted";
		theparty.chestslooted= new List<List<string>>();
		load_2dim_stringlist_from_array(tryload, theparty.chestslooted);
		tryload = playerprefbasename + "secretpassagesrevealed";
		theparty.secretpassagesrevealed= new List<List<string>>();
		load_2dim_stringlist_from_array(tryload, theparty.secretpassagesrevealed);
		tryload = playerprefbasename + "trainingsunlocked";
		theparty.trainingsunlocked= new List<List<string>>();
		load_2dim_stringlist_from_array(tryload, theparty.trainingsunlocked);
		

		// skillsknown and spellsknown are read unguarded as flat bool lists. spellbooks is a
		// two-level string list.
		tryload = playerprefbasename + "skillsknown";
		theparty.skillsknown = new List<bool>();
		load_boollist_from_array(tryload, theparty.skillsknown);
		tryload = playerprefbasename + "spellsknown";
		theparty.spellsknown = new List<bool>();
		load_boollist_from_array(tryload, theparty.spellsknown);
		tryload = playerprefbasename + "spellbooks";
		theparty.spellbooks= new List<List<string>>();
		load_2dim_stringlist_from_array(tryload, theparty.spellbooks);
		

		// The mgr lists are separate lists read under separate keys. mgrposx is read before the
		// spotted flags and spawner map ids because their missing-key fallbacks size themselves
		// from its count.
		tryload = playerprefbasename + "monskilled";
		theparty.monskilled= new List<int>();
		load_intlist_from_array(tryload, theparty.monskilled);
		tryload = playerprefbasename + "mgrTypename";
		theparty.mgrTypename= new List<string>();
		load_stringlist_from_array(tryload, theparty.mgrTypename);
		tryload = playerprefbasename + "mgrposx";
		theparty.mgrposx= new List<int>();
		load_intlist_from_array(tryload, theparty.mgrposx);
		tryload = playerprefbasename + "mgrposy";
		theparty.mgrposy= new List<int>();
		load_intlist_from_array(tryload, theparty.mgrposy);
		tryload = playerprefbasename + "mgrspottedparty";
		theparty.mgrspottedparty= new List<bool>();
		// Example of the fallback: 3 entries in mgrposx give mgrspottedparty = [false, false,
		// false].
		if (PreviewLabs.PlayerPrefs.HasKey (tryload)) {
			load_boollist_from_array(tryload, theparty.mgrspottedparty);
		} else { // handling for old maps, need to add a bool entry for each already in the map.
			int count = theparty.mgrposx.Count;
			for (int i = 0; i < count; i++) {
				theparty.mgrspottedparty.Add(false);
			}
		}
		tryload = playerprefbasename + "mgrspotted_by_party";
		theparty.mgrspotted_by_party= new List<bool>();
		// Same fallback as above: one false per mgrposx entry.
		if (PreviewLabs.PlayerPrefs.HasKey (tryload)) {
			load_boollist_from_array(tryload, theparty.mgrspotted_by_party);
		} else { // handling for old maps, need to add a bool entry for each already in the map.
			int count = theparty.mgrposx.Count;
			for (int i = 0; i < count; i++) {
				theparty.mgrspotted_by_party.Add(false);
			}
		}



		tryload = playerprefbasename + "mgrspawneroriginID";
		theparty.mgrspawneroriginID= new List<int>();
		// mgrspawneroriginID is read unguarded. Its length later sets the minimum length of
		// mgrspawnermapID.
		load_intlist_from_array(tryload, theparty.mgrspawneroriginID);

		tryload = playerprefbasename + "mgrspawnermapID";
		theparty.mgrspawnermapID= new List<int>();
		if (PreviewLabs.PlayerPrefs.HasKey (tryload)) {
			load_intlist_from_array(tryload, theparty.mgrspawnermapID);
		} else { // handling for old maps, need to add an entry for each already in the map.
			int count = theparty.mgrposx.Count;
			for (int i = 0; i < count; i++) {
				theparty.mgrspawnermapID.Add(theparty.currentmap);
			}
		}

		// The log only reports that padding follows. It prints the origin count, not how many
		// entries get added.
		if (theparty.mgrspawnermapID.Count < theparty.mgrspawneroriginID.Count) {
			Debug.Log("added new spawner map origin array as it was smaller than " + theparty.mgrspawneroriginID.Count);
		}
		// Pads with currentmap until the map id list is at least as long as the origin list. With
		// 3 map ids and 5 origin ids, two currentmap entries are added. A longer map id list is
		// left untouched.
		while (theparty.mgrspawnermapID.Count < theparty.mgrspawneroriginID.Count) {
			theparty.mgrspawnermapID.Add(theparty.currentmap);
		}




		// The suffix, prefix and condition knowledge values are three int lists under three
		// separate keys.
		tryload = playerprefbasename + "partyknowledgesuffix";
		theparty.partyknowledgesuffix= new List<int>();
		load_intlist_from_array(tryload, theparty.partyknowledgesuffix);
		tryload = playerprefbasename + "partyknowledgeprefix";
		theparty.partyknowledgeprefix= new List<int>();
		load_intlist_from_array(tryload, theparty.partyknowledgeprefix);
		tryload = playerprefbasename + "partyknowledgecond";
		theparty.partyknowledgecond= new List<int>();
		load_intlist_from_array(tryload, theparty.partyknowledgecond);





		// Six player slots are tried. Any slot index beyond the length of player_data is skipped
		// with a warning, so saved data for those slots is not read.
		for (int i = 0; i < 6; i++) {
			// This new Playerclass is replaced by the player_data entry when the slot exists. In
			// the skip branch it is never used.
			Playerclass thisplayer = new Playerclass();
			if (GetComponent<Gamedata>().player_data.Count < i+1) {
				Debug.LogWarning("error. trying to load player " + i + " but gamedata has no playerclass array that long !! not loading player...");
				continue;
			} else {
				thisplayer = GetComponent<Gamedata>().player_data[i];

			}

			// Player keys extend the party prefix: slot 2, player 3 gives "DoC_party2_pl3_plhp".
			string playerprefplayerbasename = playerprefbasename + "pl"+i+"_";
			
			// Defaults to false when absent.
			tryload = playerprefplayerbasename + "god_invisible";
			if (PreviewLabs.PlayerPrefs.HasKey (tryload)) {
				thisplayer.god_invisible = PreviewLabs.PlayerPrefs.GetBool (tryload);
			} else {
				thisplayer.god_invisible = false;
			}

			
			// Name, level, experience and class values are read unguarded.
			tryload = playerprefplayerbasename + "playername";
			thisplayer.playername = PreviewLabs.PlayerPrefs.GetString (tryload);
			tryload = playerprefplayerbasename + "pllevel";
			thisplayer.pllevel = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plclasslevel";
			thisplayer.plclasslevel = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "pllevelups";
			thisplayer.pllevelups = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plleveluppoints";
			thisplayer.plleveluppoints = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plexp";
			thisplayer.plexp = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plexpfornextlevel";
			thisplayer.plexpfornextlevel = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plclass";
			thisplayer.plclass = PreviewLabs.PlayerPrefs.GetInt (tryload);


			// Portrait index falls back to 0 and is_male to true when the key is absent.
			tryload = playerprefplayerbasename + "plpic_index";
			if (PreviewLabs.PlayerPrefs.HasKey (tryload)) {
				thisplayer.plpic_index= PreviewLabs.PlayerPrefs.GetInt (tryload);
			} else {
				thisplayer.plpic_index= 0;
			}
			tryload = playerprefplayerbasename + "is_male";
			if (PreviewLabs.PlayerPrefs.HasKey (tryload)) {
				thisplayer.is_male= PreviewLabs.PlayerPrefs.GetBool (tryload);
			} else {
				thisplayer.is_male= true;
			}

			
			// Feats are strings and guild gifts are ints, each loaded into a new list.
			tryload = playerprefplayerbasename + "playerfeats";
			thisplayer.playerfeats = new List<string>();
			load_stringlist_from_array(tryload, thisplayer.playerfeats);
			
			tryload = playerprefplayerbasename + "guildgifts";
			thisplayer.guildgifts = new List<int>();
			load_intlist_from_array(tryload, thisplayer.guildgifts);

			
			
			// Equipment items and the equipment tracker strings are loaded as two separate lists
			// under two keys.
			tryload = playerprefplayerbasename + "playerequipment";
			thisplayer.playerequipment = new List<Itemclass>();
			load_Itemclasslist_from_array(tryload, thisplayer.playerequipment);
			
			tryload = playerprefplayerbasename + "playerequipmenttracker";
			thisplayer.playerequipmenttracker = new List<string>();
			load_stringlist_from_array(tryload, thisplayer.playerequipmenttracker);
			
			tryload = playerprefplayerbasename + "plweaponhands";
			// plweaponhands is read unguarded.
			thisplayer.plweaponhands = PreviewLabs.PlayerPrefs.GetInt (tryload);
			
			// Each automatic-tactics setting has a current value and a plsaved copy, both with the
			// same fallback when absent: true for heal, cooldowns and sprint, 30 for the magic
			// cap, "attack" for the tactic strings, and false for the QA restriction.
			tryload = playerprefplayerbasename + "plautomatic_heal";
			if (PreviewLabs.PlayerPrefs.HasKey (tryload)) {
				thisplayer.plautomatic_heal = PreviewLabs.PlayerPrefs.GetBool (tryload);
			} else {
				thisplayer.plautomatic_heal = true;
			}

			tryload = playerprefplayerbasename + "plsavedautomatic_heal";
			if (PreviewLabs.PlayerPrefs.HasKey (tryload)) {
				thisplayer.plsavedautomatic_heal = PreviewLabs.PlayerPrefs.GetBool (tryload);
			} else {
				thisplayer.plsavedautomatic_heal = true;
			}
			
			
			tryload = playerprefplayerbasename + "plautomatic_magic_cap";
			if (PreviewLabs.PlayerPrefs.HasKey (tryload)) {
				thisplayer.plautomatic_magic_cap = PreviewLabs.PlayerPrefs.GetInt (tryload);
			} else {
				thisplayer.plautomatic_magic_cap = 30;
			}
			tryload = playerprefplayerbasename + "plsavedautomatic_magic_cap";
			if (PreviewLabs.PlayerPrefs.HasKey (tryload)) {
				thisplayer.plsavedautomatic_magic_cap = PreviewLabs.PlayerPrefs.GetInt (tryload);
			} else {
				thisplayer.plsavedautomatic_magic_cap = 30;
			}

			tryload = playerprefplayerbasename + "plautomatic_main_tactic";
			if (PreviewLabs.PlayerPrefs.HasKey (tryload)) {
				thisplayer.plautomatic_main_tactic = PreviewLabs.PlayerPrefs.GetString (tryload);
			} else {
				thisplayer.plautomatic_main_tactic= "attack";
			}
			tryload = playerprefplayerbasename + "plsavedautomatic_main_tactic";
			if (PreviewLabs.PlayerPrefs.HasKey (tryload)) {
				thisplayer.plsavedautomatic_main_tactic = PreviewLabs.PlayerPrefs.GetString (tryload);
			} else {
				thisplayer.plsavedautomatic_main_tactic= "attack";
			}
			
			tryload = playerprefplayerbasename + "plautomatic_use_cooldowns";
			if (PreviewLabs.PlayerPrefs.HasKey (tryload)) {
				thisplayer.plautomatic_use_cooldowns = PreviewLabs.PlayerPrefs.GetBool (tryload);
			} else {
				thisplayer.plautomatic_use_cooldowns = true;
			}
			tryload = playerprefplayerbasename + "plsavedautomatic_use_cooldowns";
			if (PreviewLabs.PlayerPrefs.HasKey (tryload)) {
				thisplayer.plsavedautomatic_use_cooldowns = PreviewLabs.PlayerPrefs.GetBool (tryload);
			} else {
				thisplayer.plsavedautomatic_use_cooldowns = true;
			}
			
			tryload = playerprefplayerbasename + "plautomatic_use_sprint";
			if (PreviewLabs.PlayerPrefs.HasKey (tryload)) {
				thisplayer.plautomatic_use_sprint = PreviewLabs.PlayerPrefs.GetBool (tryload);
			} else {
				thisplayer.plautomatic_use_sprint = true;
			}
			tryload = playerprefplayerbasename + "plsavedautomatic_use_sprint";
			if (PreviewLabs.PlayerPrefs.HasKey (tryload)) {
				thisplayer.plsavedautomatic_use_sprint = PreviewLabs.PlayerPrefs.GetBool (tryload);
			} else {
				thisplayer.plsavedautomatic_use_sprint = true;
			}
			
			tryload = playerprefplayerbasename + "plautomatic_QArestriction";
			if (PreviewLabs.PlayerPrefs.HasKey (tryload)) {
				thisplayer.plautomatic_QArestriction = PreviewLabs.PlayerPrefs.GetBool (tryload);
			} else {
				thisplayer.plautomatic_QArestriction = false;
			}
			
			
			tryload = playerprefplayerbasename + "plautomaticinterrupt";
			if (PreviewLabs.PlayerPrefs.HasKey (tryload)) {
				thisplayer.plautomaticinterrupt = PreviewLabs.PlayerPrefs.GetString (tryload);
			} else {
				thisplayer.plautomaticinterrupt= "attack";
			}
			tryload = playerprefplayerbasename + "plsavedautomaticinterrupt";
			if (PreviewLabs.PlayerPrefs.HasKey (tryload)) {
				thisplayer.plsavedautomaticinterrupt = PreviewLabs.PlayerPrefs.GetString (tryload);
			} else {
				thisplayer.plsavedautomaticinterrupt= "attack";
			}
			
			
			
			
			tryload = playerprefplayerbasename + "plautomaticinterrupt";
			thisplayer.plautomaticinterrupt = PreviewLabs.PlayerPrefs.GetString (tryload); 
			tryload = playerprefplayerbasename + "plsavedautomaticinterrupt";
			thisplayer.plsavedautomaticinterrupt = PreviewLabs.PlayerPrefs.GetString (tryload);


			tryload = playerprefplayerbasename + "plautoactivated";
			// plautoactivated is read unguarded.
			thisplayer.plautoactivated = PreviewLabs.PlayerPrefs.GetBool (tryload);

			
			// The relative fight start position is two unguarded integer keys.
			tryload = playerprefplayerbasename + "fightstartposition_relative_x";
			thisplayer.fightstartposition_relative_x = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "fightstartposition_relative_y";
			thisplayer.fightstartposition_relative_y = PreviewLabs.PlayerPrefs.GetInt (tryload);
			
			
			// Current, base maximum and maximum values for hp and sp are all stored and read
			// separately; none is recomputed here.
			tryload = playerprefplayerbasename + "plhp";
			thisplayer.plhp = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plbasehpmax";
			thisplayer.plbasehpmax = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plhpmax";
			thisplayer.plhpmax = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plsp";
			thisplayer.plsp = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plbasespmax";
			thisplayer.plbasespmax = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plspmax";
			thisplayer.plspmax = PreviewLabs.PlayerPrefs.GetInt (tryload);
			
			// The small counters and regen values are read unguarded as plain integers.
			tryload = playerprefplayerbasename + "plhpsmallcount";
			thisplayer.plhpsmallcount = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plspsmallcount";
			thisplayer.plspsmallcount = PreviewLabs.PlayerPrefs.GetInt (tryload);
			
			tryload = playerprefplayerbasename + "plhpregen";
			thisplayer.plhpregen = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plbasehpregen";
			thisplayer.plbasehpregen = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plspregen";
			thisplayer.plspregen = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plbasespregen";
			thisplayer.plbasespregen = PreviewLabs.PlayerPrefs.GetInt (tryload);
			
			
			// Speed and evade come as base and real pairs; both halves are read back as stored.
			tryload = playerprefplayerbasename + "plbasespeed";
			thisplayer.plbasespeed = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plrealspeed";
			thisplayer.plrealspeed = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plbaseevade";
			thisplayer.plbaseevade = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plrealevade";
			thisplayer.plrealevade = PreviewLabs.PlayerPrefs.GetInt (tryload);
			
			tryload = playerprefplayerbasename + "plattackspeed";
			thisplayer.plattackspeed = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plattackrange";
			thisplayer.plattackrange = PreviewLabs.PlayerPrefs.GetInt (tryload);
			
			// The to-hit values fall back to 100 when absent, while the surrounding combat numbers
			// are read unguarded.
			tryload = playerprefplayerbasename + "plbasetohit";
			if (PreviewLabs.PlayerPrefs.HasKey (tryload)) {
				thisplayer.plbasetohit= PreviewLabs.PlayerPrefs.GetInt (tryload);
			} else {
				thisplayer.plbasetohit= 100;
			}
			tryload = playerprefplayerbasename + "plrealtohit";
			if (PreviewLabs.PlayerPrefs.HasKey (tryload)) {
				thisplayer.plrealtohit= PreviewLabs.PlayerPrefs.GetInt (tryload);
			} else {
				thisplayer.plrealtohit= 100;
			}
			
			
			tryload = playerprefplayerbasename + "plhpperkill";
			thisplayer.plhpperkill = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plspperkill";
			thisplayer.plspperkill = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plspeedperkill";
			thisplayer.plspeedperkill = PreviewLabs.PlayerPrefs.GetInt (tryload);
			
			// Base and real values are read as separate keys; nothing here derives one from the
			// other.
			tryload = playerprefplayerbasename + "plbaseSTR";
			thisplayer.plbaseSTR = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plrealSTR";
			thisplayer.plrealSTR = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plbaseDEX";
			thisplayer.plbaseDEX = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plrealDEX";
			thisplayer.plrealDEX = PreviewLabs.PlayerPrefs.GetInt (tryload);
			
			// Each resistance has a base key and a real key, read in two separate runs.
			tryload = playerprefplayerbasename + "plbasereselec";
			thisplayer.plbasereselec = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plbaseresfire";
			thisplayer.plbaseresfire = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plbaserescold";
			thisplayer.plbaserescold = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plbaseresmagic";
			thisplayer.plbaseresmagic = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plbaserespoison";
			thisplayer.plbaserespoison = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plbaseresdrain";
			thisplayer.plbaseresdrain = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plbaseresstone";
			thisplayer.plbaseresstone = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plbaserescrit";
			thisplayer.plbaserescrit = PreviewLabs.PlayerPrefs.GetInt (tryload);
			
			tryload = playerprefplayerbasename + "plbaseressleep";
			thisplayer.plbaseressleep = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plbaseresparal";
			thisplayer.plbaseresparal = PreviewLabs.PlayerPrefs.GetInt (tryload);
			
			tryload = playerprefplayerbasename + "plrealreselec";
			thisplayer.plrealreselec = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plrealresfire";
			thisplayer.plrealresfire = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plrealrescold";
			thisplayer.plrealrescold = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plrealresmagic";
			thisplayer.plrealresmagic = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plrealrespoison";
			thisplayer.plrealrespoison = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plrealresdrain";
			thisplayer.plrealresdrain = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plrealresstone";
			thisplayer.plrealresstone = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plrealrescrit";
			thisplayer.plrealrescrit = PreviewLabs.PlayerPrefs.GetInt (tryload);
			
			tryload = playerprefplayerbasename + "plrealressleep";
			thisplayer.plrealressleep = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plrealresparal";
			thisplayer.plrealresparal = PreviewLabs.PlayerPrefs.GetInt (tryload);

			// The chance values, including both the base and real crit chance, are read unguarded.
			tryload = playerprefplayerbasename + "plchancecut";
			thisplayer.plchancecut = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plchancestun";
			thisplayer.plchancestun = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plchancecritbase";
			thisplayer.plchancecritbase = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plchancecritreal";
			thisplayer.plchancecritreal = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plchancestone";
			thisplayer.plchancestone = PreviewLabs.PlayerPrefs.GetInt (tryload);
			
			
			// Each damage type has its own min and max key, and the two are read independently.
			// The cold type also has a separate slow value.
			tryload = playerprefplayerbasename + "pldam_slice_min";
			thisplayer.pldam_slice_min = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "pldam_slice_max";
			thisplayer.pldam_slice_max = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "pldam_pierce_min";
			thisplayer.pldam_pierce_min = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "pldam_pierce_max";
			thisplayer.pldam_pierce_max = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "pldam_bludg_min";
			thisplayer.pldam_bludg_min = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "pldam_bludg_max";
			thisplayer.pldam_bludg_max = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "pldam_fire_min";
			thisplayer.pldam_fire_min = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "pldam_fire_max";
			thisplayer.pldam_fire_max = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "pldam_cold_min";
			thisplayer.pldam_cold_min = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "pldam_cold_max";
			thisplayer.pldam_cold_max = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "pldam_cold_slow";
			thisplayer.pldam_cold_slow = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "pldam_elec_min";
			thisplayer.pldam_elec_min = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "pldam_elec_max";
			thisplayer.pldam_elec_max = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "pldam_magic_min";
			thisplayer.pldam_magic_min = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "pldam_magic_max";
			thisplayer.pldam_magic_max = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "pldam_poison_min";
			thisplayer.pldam_poison_min = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "pldam_poison_max";
			thisplayer.pldam_poison_max = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "pldam_drain_min";
			thisplayer.pldam_drain_min = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "pldam_drain_max";
			thisplayer.pldam_drain_max = PreviewLabs.PlayerPrefs.GetInt (tryload);
			
			tryload = playerprefplayerbasename + "pllifesteal";
			thisplayer.pllifesteal= PreviewLabs.PlayerPrefs.GetInt (tryload);
			
			// Undead boost follows the same base and real pairing as the stats above.
			tryload = playerprefplayerbasename + "plbaseundead_boost";
			thisplayer.plbaseundead_boost = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plrealundead_boost";
			thisplayer.plrealundead_boost = PreviewLabs.PlayerPrefs.GetInt (tryload);
			
			// Base and current AC are read for each of the three physical damage types.
			tryload = playerprefplayerbasename + "plbaseAC_slice";
			thisplayer.plbaseAC_slice = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plbaseAC_pierce";
			thisplayer.plbaseAC_pierce = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plbaseAC_bludg";
			thisplayer.plbaseAC_bludg = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plAC_slice";
			thisplayer.plAC_slice = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plAC_pierce";
			thisplayer.plAC_pierce = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "plAC_bludg";
			thisplayer.plAC_bludg = PreviewLabs.PlayerPrefs.GetInt (tryload);
			
			// The pending action is stored as three separate keys: a name, a weapon id and an
			// action id.
			tryload = playerprefplayerbasename + "platwillaction_name";
			thisplayer.platwillaction_name = PreviewLabs.PlayerPrefs.GetString (tryload);
			tryload = playerprefplayerbasename + "platwillaction_weaponid";
			thisplayer.platwillaction_weaponid = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "platwillaction_actionid";
			thisplayer.platwillaction_actionid = PreviewLabs.PlayerPrefs.GetInt (tryload);
			

			tryload = playerprefplayerbasename + "plquickactions";
			thisplayer.plquickactions = new List<quickaction>();
			// The number of quickactions loaded here is checked against 9 further down.
			load_quickactionlist_from_array(tryload, thisplayer.plquickactions);
			
			tryload = playerprefplayerbasename + "plskilllevels";
			thisplayer.plskilllevels = new List<int>();
			// The plskilllevels length is the reference length the two skill lists below are
			// padded to.
			load_intlist_from_array(tryload, thisplayer.plskilllevels);
			tryload = playerprefplayerbasename + "plskillincrementallearnings";
			thisplayer.plskillincrementallearnings = new List<int>();
			load_intlist_from_array(tryload, thisplayer.plskillincrementallearnings);
			tryload = playerprefplayerbasename + "plskillcooldailytracker";
			thisplayer.plskillcooldailytracker = new List<int>();
			load_intlist_from_array(tryload, thisplayer.plskillcooldailytracker);
			
			tryload = playerprefplayerbasename + "plspelllevels";
			thisplayer.plspelllevels = new List<int>();
			load_intlist_from_array(tryload, thisplayer.plspelllevels);
			tryload = playerprefplayerbasename + "plspellincrementallearnings";
			thisplayer.plspellincrementallearnings = new List<int>();
			load_intlist_from_array(tryload, thisplayer.plspellincrementallearnings);
			
			
			tryload = playerprefplayerbasename + "facts_deaths";
			// Lifetime counters are read unguarded as plain integers.
			thisplayer.facts_deaths = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "facts_mobkills";
			thisplayer.facts_mobkills = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "facts_damage_taken";
			thisplayer.facts_damage_taken = PreviewLabs.PlayerPrefs.GetInt (tryload);
			tryload = playerprefplayerbasename + "facts_damage_dealt";
			thisplayer.facts_damage_dealt = PreviewLabs.PlayerPrefs.GetInt (tryload);



			// fix unset stuff:
			
			if (thisplayer.plskilllevels.Count > thisplayer.plskillcooldailytracker.Count) {
				Debug.LogWarning("fixing skilltracker being shorter than skill levels");
				// Shorter lists are padded with zeros up to the skill level count: 12 levels and
				// 10 tracker entries gain two 0 entries. A longer list is never trimmed.
				while (thisplayer.plskilllevels.Count > thisplayer.plskillcooldailytracker.Count) {
					thisplayer.plskillcooldailytracker.Add(0);
				}
			}
			
			if (thisplayer.plskilllevels.Count > thisplayer.plskillincrementallearnings.Count) {
				Debug.LogWarning("fixing skillincr_learnings being shorter than skill levels");
				// Same padding with zeros, here for the incremental skill learnings.
				while (thisplayer.plskilllevels.Count > thisplayer.plskillincrementallearnings.Count) {
					thisplayer.plskillincrementallearnings.Add(0);
				}
			}
			
			if (thisplayer.plspelllevels.Count > thisplayer.plspellincrementallearnings.Count) {
				Debug.LogWarning("fixing spellincr_learnings being shorter than spell levels");
				// Spell learnings are padded against the spell level count in the same way.
				while (thisplayer.plspelllevels.Count > thisplayer.plspellincrementallearnings.Count) {
					thisplayer.plspellincrementallearnings.Add(0);
				}
			}




			// Called only after every automatic-tactics value and its plsaved copy has been read,
			// so it works on the loaded values.
			thisplayer.sanitise_autotactics();





			// hadq becomes true as soon as any of the first nine quickactions has a name other
			// than "--free--".
			bool hadq = false;
			for (int steps = 0; steps < 9; steps++) {
				// Each missing position among the nine logs its own error: a player with 7
				// quickactions logs twice, at steps 7 and 8.
				if (thisplayer.plquickactions.Count > steps) {
					if (! thisplayer.plquickactions[steps].actionname.Equals("--free--")) {
						hadq = true;
					}
				} else {
					Debug.LogError("player loaded only has " + thisplayer.plquickactions.Count + " quickactions, not 9.");
				}
			}
			// When every present quickaction is "--free--", or there are none,
			// set_best_quickactions is called on the party with this player's index i.
			if (!hadq) {
				Debug.Log("filling empty player quickactions on LOAD");
				theparty.set_best_quickactions(i);
			}

		}
	}







}
