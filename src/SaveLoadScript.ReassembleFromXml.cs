/*
 * Rebuilds the party's whole saved state from the text held in XMLData, which is split on '^' into
 * parts that the tag reader helpers consume in order from a cursor reset to zero. The party-wide
 * values are read first, then six player records. After reading, fixed corrections are applied:
 * some boss spawner counters are reset, skills and spells are topped up according to player class,
 * and a rune seed is created when the save lacks one. The party data is then saved back to the
 * current slot only when the caller asks for an overwrite and no error was flagged. The return
 * value reports whether any error was flagged.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using System.Xml.Serialization;

public partial class SaveLoadScript : XML_Parser
{
	/// <summary>
	/// Writes everything into the live party object, so reads must stay in exactly the order the
	/// tags appear in the text. When overwrite_as_opposed_to_just_instate_partydata is false, the
	/// data is only put in place and nothing is saved. Returns false when any_error was set during
	/// the run, including the case where the save slot is out of range.
	/// </summary>
	bool reassemble_and_maybe_overwrite_savegameslot_from_xmldata(bool overwrite_as_opposed_to_just_instate_partydata)
	{
		// Never changes. Its only use is the comparison at the end, where it makes the save step
		// depend on the overwrite flag being true.
		bool works_as_expected=true;
				
		// Cleared here so that the final save decision and the return value only reflect errors
		// flagged during this load.
		any_error=false;
		
		// Party values are assigned in place on the party_data of the Gamedata component on this
		// same GameObject. No separate copy is built first.
		theparty = GetComponent<Gamedata>().party_data;
				
		// The text is split on '^' into the shared parts array that all check_tag helpers read
		// from. Resetting file_tag_counter to 0 makes reading start at the first part, and it must
		// happen before any read below.
		static_stringparts=XMLData.ToString().Split('^');
		file_tag_counter = 0;
		
		// The backup description is kept on this script, not on the party, and is the first tag
		// expected in the stream.
		backup_description_string = check_tag_and_return_string("backup_description_string");
		theparty.god_singleplayerrun = check_tag_and_read_bool("god_singleplayerrun");
		// Gold read here is checked later against the "checker" tag and may be capped.
		theparty.partygold = check_tag_and_read_int("partygold");
		// currentmap is also the fill value for spawner map ids that are padded further down.
		theparty.currentmap = check_tag_and_read_int("currentmap");
		theparty.placename = check_tag_and_return_string("placename");
		theparty.posx = check_tag_and_read_int("posx");
		theparty.posy = check_tag_and_read_int("posy");
		theparty.smalltimecount = check_tag_and_read_int("smalltimecount");
		theparty.totalgametime  = check_tag_and_read_int ("totalgametime");
		
		// backwards compatibility to rid myself of this silly split
		if (theparty.currentmap==58 && theparty.posy > 150)
		{	theparty.posy = 107;	theparty.posx = 140;	}
		
		// Read right after the position values, which may already have been moved by the map 58
		// correction above.
		theparty.dungeon_run_active = 	check_tag_and_read_bool ("dungeon_run_active");
		
		// Quest status strings and their timestamps are read as two separate lists, in this order.
		theparty.queststatus = 	check_tag_and_read_stringlist("queststatus"); 
		theparty.questtimestamp =	check_tag_and_read_intlist("questtimestamp");
		theparty.artefactsfound = 	check_tag_and_read_stringlist("artefactsfound");
		
		theparty.teleportpointset = 	check_tag_and_read_intlist("teleportpointset");
		
		theparty.just_take_items_after_fight =	check_tag_and_read_bool("just_take_items_after_fight"); 
		theparty.last_used_rest_option_id = 	check_tag_and_read_int("last_used_rest_option_id"); 
		
		theparty.lightspellduration =	check_tag_and_read_int("lightspellduration"); 
		theparty.lightspellstrength =	check_tag_and_read_int("lightspellstrength"); 
		theparty.lightspellduration_initial =	check_tag_and_read_int("lightspellduration_initial"); 
		theparty.wizardeyespellduration	 = check_tag_and_read_int("wizardeyespellduration"); 
		theparty.wizardeyespellstrength =	check_tag_and_read_int("wizardeyespellstrength"); 
		theparty.wizardeyespellduration_initial =	check_tag_and_read_int("wizardeyespellduration_initial"); 
		theparty.invisibilityspellduration 	= check_tag_and_read_int("invisibilityspellduration"); 
		theparty.invisibilityspellstrength 	= check_tag_and_read_int("invisibilityspellstrength"); 
		theparty.invisibilityspellduration_initial 	= check_tag_and_read_int("invisibilityspellduration_initial"); 
		
		// Inventory and stash are both read as item lists, with inventory first.
		theparty.partyinvitems =	check_tag_and_read_itemclasslist("partyinvitems"); 
		theparty.partystashitems =	check_tag_and_read_itemclasslist("partystashitems"); 
		
		// Reads the shop data. shop_lastvisited is then filled by copying every entry of
		// helper_shoplastvisit into a new dictionary, so the party holds its own dictionary
		// object. Because the copy assigns through the indexer, a repeated key keeps its last
		// value.
		theparty.shopitems =	check_tag_and_read_shopdata("shopdata_keys");
		theparty.shop_lastvisited = new Dictionary<string,int>();
		foreach (var item in helper_shoplastvisit) 
		{	theparty.shop_lastvisited[item.Key] = item.Value;	}
		
		theparty.invorstashshown =	check_tag_and_return_string("invorstashshown"); 
		// purchasecount is an optional tag. When the next tag is not purchasecount, the count is
		// set to 1 instead of being read.
		if (is_next_tag_as_expected("purchasecount"))
			theparty.purchasecount =	check_tag_and_read_int("purchasecount"); 
		else  
			theparty.purchasecount = 1;
		
			
		
		theparty.fightpositionx =	check_tag_and_read_intlist("fightpositionx"); 
		theparty.fightpositiony =	check_tag_and_read_intlist("fightpositiony"); 
		
		// Known NPCs are stored as three lists, holding ids, map ids and last-talk times, and are
		// read in that order.
		theparty.knownnpcs_NPCid = check_tag_and_read_intlist ("knownnpcs_NPCid");
		theparty.knownnpcs_mapid = check_tag_and_read_intlist ("knownnpcs_mapid");
		theparty.knownnpcs_lasttime_talked_to = check_tag_and_read_intlist ("knownnpcs_lasttime_talked_to");
		
		theparty.drawnmapsknown =	check_tag_and_read_intlist("drawnmapsknown"); 
		theparty.maps_visited =	check_tag_and_read_boollist("maps_visited"); 
		// Map knowledge is a three-dimensional bool list. It is the block checked by the tag
		// search that follows.
		theparty.mapknowledge =	check_tag_and_read_3dim_boollist("mapknowledge"); 
		
		
		// Searches forward for the randommaps_saved_map tag so the random map read below starts
		// there. A true result from the search leads to the error log and a popup, which tells the
		// player that knowledge for this and later maps was reset.
		bool everything_good = skip_tags_until_you_find("randommaps_saved_map");
		if (everything_good)
		{
			Debug.LogError("loading failed, after mapknowledge the right start for 'randommaps_saved_map' could not be found");
			// points out the currently present backup-troubles which lead to losing map knowledge entirely
			SceneMgr.GetComponent <PopupManager>().popup_MapMood("Your savegame contained corrupt data in the 'mapknowledge' array. The respective map knowledge of that and any later map was reset to try to keep the savegame intact.  Please tell the developer about the last things you did before this occured.", false, string.Empty);
		}

		// randommap_entered_before is rebuilt from the keys of randommaps_saved. For each key the
		// list is padded with false until that index exists, and then set to true. For keys 2 and
		// 5 the list becomes [false,false,true,false,false,true]. A negative key would skip the
		// padding and then fail on the index.
		theparty.randommap_entered_before = new List<bool>();
		theparty.randommaps_saved = check_tag_and_read_randommaps("randommaps_saved_map");
		foreach (var item in theparty.randommaps_saved)
		{	while (theparty.randommap_entered_before.Count <= item.Key)
			{	theparty.randommap_entered_before.Add(false);	}
			theparty.randommap_entered_before[item.Key] = true;	
		}
		
		// The three multi-entry lists hold the current x, the current y and the last visit time,
		// read in that order.
		theparty.multientry_current_pos_x =	check_tag_and_read_intlist("multientry_current_pos_x"); 
		theparty.multientry_current_pos_y =	check_tag_and_read_intlist("multientry_current_pos_y"); 
		theparty.multientry_map_last_visited =	check_tag_and_read_intlist("multientry_map_last_visited"); 
		
		// conversationtopics, conversationtopicwhenheard and conversationtopiclastused are indexed
		// 0 to 3 here. Each must already have at least four slots, because only the slots are
		// assigned and the arrays are not created.
		theparty.conversationtopics[0] 			= 	check_tag_and_read_stringlist("conversationtopics0"); 
		theparty.conversationtopics[1] 			= 	check_tag_and_read_stringlist("conversationtopics1"); 
		theparty.conversationtopics[2] 			= 	check_tag_and_read_stringlist("conversationtopics2");
		theparty.conversationtopics[3] 			= 	check_tag_and_read_stringlist("conversationtopics3");
		theparty.conversationtopicwhenheard[0] 	= 	check_tag_and_read_intlist("conversationtopicwhenheard0"); 
		theparty.conversationtopicwhenheard[1] 	= 	check_tag_and_read_intlist("conversationtopicwhenheard1"); 
		theparty.conversationtopicwhenheard[2] 	= 	check_tag_and_read_intlist("conversationtopicwhenheard2"); 
		theparty.conversationtopicwhenheard[3] 	= 	check_tag_and_read_intlist("conversationtopicwhenheard3");  
		theparty.conversationtopiclastused[0] 	= 	check_tag_and_read_intlist("conversationtopiclastused0"); 
		theparty.conversationtopiclastused[1] 	= 	check_tag_and_read_intlist("conversationtopiclastused1"); 
		theparty.conversationtopiclastused[2] 	= 	check_tag_and_read_intlist("conversationtopiclastused2"); 
		theparty.conversationtopiclastused[3] 	= 	check_tag_and_read_intlist("conversationtopiclastused3"); 
		
		// monsterspawnerdata is indexed as [map][spawner]. The spawner corrections below read and
		// reset entries in it.
		theparty.monsterspawnerdata =	check_tag_and_read_2dim_intlist("monsterspawnerdata"); 
		
		// These per-map lists are read as two-dimensional lists, as strings or ints depending on
		// the tag.
		theparty.rdmfindscleared =	check_tag_and_read_2dim_stringlist("rdmfindscleared"); 
		theparty.specialfindscleared =	check_tag_and_read_2dim_intlist("specialfindscleared"); 
		theparty.usabletilesvisited =	check_tag_and_read_2dim_stringlist("usabletilesvisited"); 
		theparty.doorsunlocked =	check_tag_and_read_2dim_stringlist("doorsunlocked"); 
		theparty.doorkeys =	check_tag_and_read_2dim_intlist("doorkeys"); 
		theparty.chestslooted =	check_tag_and_read_2dim_stringlist("chestslooted"); 
		theparty.secretpassagesrevealed =	check_tag_and_read_2dim_stringlist("secretpassagesrevealed"); 
		theparty.trainingsunlocked =	check_tag_and_read_2dim_stringlist("trainingsunlocked"); 
		
		// Known skills and spells are bool lists. The spellbooks are a two-dimensional string
		// list.
		theparty.skillsknown =	check_tag_and_read_boollist("skillsknown"); 
		theparty.spellsknown =	check_tag_and_read_boollist("spellsknown"); 
		theparty.spellbooks =	check_tag_and_read_2dim_stringlist("spellbooks"); 
		
		
		theparty.monskilled =	check_tag_and_read_intlist("monskilled"); 
		
		// The mgr lists are read one after another. mgrspawnermapID is padded afterwards so it is
		// at least as long as mgrspawneroriginID.
		theparty.mgrTypename =	check_tag_and_read_stringlist("mgrTypename"); 
		theparty.mgrposx =	check_tag_and_read_intlist("mgrposx"); 
		theparty.mgrposy =	check_tag_and_read_intlist("mgrposy"); 
		theparty.mgrspottedparty =	check_tag_and_read_boollist("mgrspottedparty"); 
		theparty.mgrspotted_by_party =	check_tag_and_read_boollist("mgrspotted_by_party"); 
		theparty.mgrspawneroriginID =	check_tag_and_read_intlist("mgrspawneroriginID"); 
		theparty.mgrspawnermapID =	check_tag_and_read_intlist("mgrspawnermapID");
		
		// If mgrspawnermapID is shorter than mgrspawneroriginID, it is padded with the current map
		// id. For example, 5 origins and 3 map ids give two appended copies of currentmap. A
		// longer map id list is left unchanged.
		if (theparty.mgrspawnermapID.Count<theparty.mgrspawneroriginID.Count)
			Debug.Log("added new spawner map origin array as it was smaller than "+theparty.mgrspawneroriginID.Count);
		while (theparty.mgrspawnermapID.Count<theparty.mgrspawneroriginID.Count)
		{	theparty.mgrspawnermapID.Add(theparty.currentmap);	}
		
		
		theparty.partyknowledgesuffix =	check_tag_and_read_intlist("partyknowledgesuffix"); 
		theparty.partyknowledgeprefix =	check_tag_and_read_intlist("partyknowledgeprefix"); 
		theparty.partyknowledgecond =	check_tag_and_read_intlist("partyknowledgecond"); 
		
		// The checker must equal three times the gold. On a mismatch, gold is limited to at most
		// 666 with Mathf.Min, so 1000 becomes 666 and 500 stays 500.
		int checker = check_tag_and_read_int("checker");
		if (checker!=(theparty.partygold*3))
		{	theparty.partygold = Mathf.Min(666, theparty.partygold);	}
		
		// fixes inconsistenties
		check_map = 38;	check_spawner = 0; 	check_monid=57; check_name="Deluon"; 
		// Each spawner correction sets the shared check_map, check_spawner and check_monid fields.
		// It runs only if monsterspawnerdata has that map and spawner index. If that monster has
		// zero kills but its spawner value is above 0, the value is logged and reset to 0. The
		// non-short-circuit & evaluates both sides, which is fine because the outer bounds check
		// has already passed.
		if (theparty.monsterspawnerdata.Count>check_map && theparty.monsterspawnerdata[check_map].Count>check_spawner)
		if (theparty.how_many_monsterkills( check_monid)==0 & theparty.monsterspawnerdata[ check_map][ check_spawner]>0)
		{	Debug.LogError("needed to reset "+check_name+" spawner to 0 because it was "+theparty.monsterspawnerdata[ check_map][ check_spawner]+" despite there being zero "+check_name+" kills.");
			theparty.monsterspawnerdata[ check_map][ check_spawner]= 0;
		}
		// Same correction, applied to spawner 0 of map 15.
		check_map = 15;	check_spawner = 0; 	check_monid=23; check_name="lich"; 
		if (theparty.monsterspawnerdata.Count>check_map && theparty.monsterspawnerdata[check_map].Count>check_spawner)
		if (theparty.how_many_monsterkills( check_monid)==0 & theparty.monsterspawnerdata[ check_map][ check_spawner]>0)
		{	Debug.LogError("needed to reset "+check_name+" spawner to 0 because it was "+theparty.monsterspawnerdata[ check_map][ check_spawner]+" despite there being zero "+check_name+" kills.");
			theparty.monsterspawnerdata[ check_map][ check_spawner]= 0;
		}
		// Same correction, applied to spawner 0 of map 0.
		check_map = 0;	check_spawner = 0; 	check_monid=15; check_name="angry tree"; 
		if (theparty.monsterspawnerdata.Count>check_map && theparty.monsterspawnerdata[check_map].Count>check_spawner)
		if (theparty.how_many_monsterkills( check_monid)==0 & theparty.monsterspawnerdata[ check_map][ check_spawner]>0)
		{	Debug.LogError("needed to reset "+check_name+" spawner to 0 because it was "+theparty.monsterspawnerdata[ check_map][ check_spawner]+" despite there being zero "+check_name+" kills.");
			theparty.monsterspawnerdata[ check_map][ check_spawner]= 0;
		}
		// Same correction, applied to spawner 0 of map 43.
		check_map = 43;	check_spawner = 0; 	check_monid=54; check_name="Ryld"; 
		if (theparty.monsterspawnerdata.Count>check_map && theparty.monsterspawnerdata[check_map].Count>check_spawner)
		if (theparty.how_many_monsterkills( check_monid)==0 & theparty.monsterspawnerdata[ check_map][ check_spawner]>0)
		{	Debug.LogError("needed to reset "+check_name+" spawner to 0 because it was "+theparty.monsterspawnerdata[ check_map][ check_spawner]+" despite there being zero "+check_name+" kills.");
			theparty.monsterspawnerdata[ check_map][ check_spawner]= 0;
		}
		// Same correction, applied to spawner 0 of map 59.
		check_map = 59;	check_spawner = 0; 	check_monid=71; check_name="Kratos"; 
		if (theparty.monsterspawnerdata.Count>check_map && theparty.monsterspawnerdata[check_map].Count>check_spawner)
		if (theparty.how_many_monsterkills( check_monid)==0 & theparty.monsterspawnerdata[ check_map][ check_spawner]>0)
		{	Debug.LogError("needed to reset "+check_name+" spawner to 0 because it was "+theparty.monsterspawnerdata[ check_map][ check_spawner]+" despite there being zero "+check_name+" kills.");
			theparty.monsterspawnerdata[ check_map][ check_spawner]= 0;
		}
		check_map = 18;	check_spawner = 1; 	check_monid=24; check_name="young dragon"; // 0 is normal, 1 is young_  (not needed) old_  (needed) and ancient_ (needed)
		// Here spawner index 1 is checked instead of 0.
		if (theparty.monsterspawnerdata.Count>check_map && theparty.monsterspawnerdata[check_map].Count>check_spawner)
		if (theparty.how_many_monsterkills( check_monid)==0 & theparty.monsterspawnerdata[ check_map][ check_spawner]>0)
		{	Debug.LogError("needed to reset "+check_name+" spawner to 0 because it was "+theparty.monsterspawnerdata[ check_map][ check_spawner]+" despite there being zero "+check_name+" kills.");
			theparty.monsterspawnerdata[ check_map][ check_spawner]= 0;
		}
		
		
		
		
		// Exactly six player records are read, into players 0 to 5. The party's players collection
		// must already hold six entries.
		for (int pl=0; pl<6; pl++)
		{
			string check_pl="";
			// Each player record starts with a "player" tag whose value should be the index, such
			// as "3" for pl 3. A mismatch is only logged as a warning, and reading continues with
			// the tags that follow.
			check_pl = check_tag_and_return_string("player");
			if (!check_pl.Equals(string.Empty+pl))
			{	Debug.LogWarning("was expecting player data for pl "+pl+" but instead reads: "+check_pl);	}
	
			theparty.players[pl].god_invisible  = check_tag_and_read_bool("god_invisible");
			theparty.players[pl].playername = check_tag_and_return_string("playername");
			theparty.players[pl].pllevel = check_tag_and_read_int("pllevel");
			theparty.players[pl].plclasslevel = check_tag_and_read_int("plclasslevel");
			theparty.players[pl].pllevelups = check_tag_and_read_int("pllevelups");
			theparty.players[pl].plleveluppoints = check_tag_and_read_int("plleveluppoints");
			theparty.players[pl].plexp = check_tag_and_read_int("plexp");
			theparty.players[pl].plexpfornextlevel = check_tag_and_read_int("plexpfornextlevel");
			theparty.players[pl].plclass = check_tag_and_read_int("plclass");
			theparty.players[pl].plpic_index = check_tag_and_read_int("plpic_index");
			theparty.players[pl].is_male = check_tag_and_read_bool("is_male");
			theparty.players[pl].playerfeats = check_tag_and_read_stringlist("playerfeats");
			theparty.players[pl].guildgifts = check_tag_and_read_intlist("guildgifts");
			// Equipment is read as an item list, followed by a string list that tracks it.
			theparty.players[pl].playerequipment = check_tag_and_read_itemclasslist("playerequipment");
		
			theparty.players[pl].playerequipmenttracker = check_tag_and_read_stringlist("playerequipmenttracker");
			
			theparty.players[pl].plweaponhands = check_tag_and_read_int("plweaponhands");
			
			// Each automatic-combat setting is read as a current value followed by its saved
			// value, and that pairing must keep its order.
			theparty.players[pl].plautomatic_heal = check_tag_and_read_bool("plautomatic_heal");
			theparty.players[pl].plsavedautomatic_heal = check_tag_and_read_bool("plsavedautomatic_heal");
			theparty.players[pl].plautomatic_magic_cap = check_tag_and_read_int("plautomatic_magic_cap");
			theparty.players[pl].plsavedautomatic_magic_cap = check_tag_and_read_int("plsavedautomatic_magic_cap");
			theparty.players[pl].plautomatic_main_tactic = check_tag_and_return_string("plautomatic_main_tactic");
			theparty.players[pl].plsavedautomatic_main_tactic = check_tag_and_return_string("plsavedautomatic_main_tactic");
			theparty.players[pl].plautomatic_use_cooldowns = check_tag_and_read_bool("plautomatic_use_cooldowns");
			theparty.players[pl].plsavedautomatic_use_cooldowns = check_tag_and_read_bool("plsavedautomatic_use_cooldowns");
			theparty.players[pl].plautomatic_use_sprint = check_tag_and_read_bool("plautomatic_use_sprint");
			theparty.players[pl].plsavedautomatic_use_sprint= check_tag_and_read_bool("plsavedautomatic_use_sprint");
			
			// plautomatic_QArestriction is optional. It is read when it is the next tag, and
			// otherwise set to false.
			if (is_next_tag_as_expected("plautomatic_QArestriction"))
				theparty.players[pl].plautomatic_QArestriction = check_tag_and_read_bool("plautomatic_QArestriction");
			else
				theparty.players[pl].plautomatic_QArestriction=false;
			
			theparty.players[pl].plautomaticinterrupt = check_tag_and_return_string("plautomaticinterrupt");
			theparty.players[pl].plsavedautomaticinterrupt = check_tag_and_return_string("plsavedautomaticinterrupt");
			theparty.players[pl].plautoactivated = check_tag_and_read_bool("plautoactivated");
			
		
			// The fight start offsets are read before the long block of combat stats.
			theparty.players[pl].fightstartposition_relative_x = check_tag_and_read_int("fightstartposition_relative_x");
			theparty.players[pl].fightstartposition_relative_y = check_tag_and_read_int("fightstartposition_relative_y");
		
			// The stat block alternates base and real values in the order written. Adding or
			// moving a tag here shifts every read after it.
			theparty.players[pl].plhp = check_tag_and_read_int("plhp");
			theparty.players[pl].plbasehpmax = check_tag_and_read_int("plbasehpmax");
			theparty.players[pl].plhpmax = check_tag_and_read_int("plhpmax");
			theparty.players[pl].plsp = check_tag_and_read_int("plsp");
			theparty.players[pl].plbasespmax = check_tag_and_read_int("plbasespmax");
			theparty.players[pl].plspmax = check_tag_and_read_int("plspmax");
			theparty.players[pl].plhpsmallcount = check_tag_and_read_int("plhpsmallcount");
			theparty.players[pl].plspsmallcount = check_tag_and_read_int("plspsmallcount");
			theparty.players[pl].plhpregen = check_tag_and_read_int("plhpregen");
			theparty.players[pl].plbasehpregen = check_tag_and_read_int("plbasehpregen");
			theparty.players[pl].plspregen = check_tag_and_read_int("plspregen");
			theparty.players[pl].plbasespregen = check_tag_and_read_int("plbasespregen");
			theparty.players[pl].plbasespeed = check_tag_and_read_int("plbasespeed");
			theparty.players[pl].plrealspeed = 	check_tag_and_read_int("plrealspeed");
			theparty.players[pl].plbaseevade = check_tag_and_read_int("plbaseevade");
			theparty.players[pl].plrealevade = 	check_tag_and_read_int("plrealevade");
			theparty.players[pl].plattackspeed = check_tag_and_read_int("plattackspeed");
			theparty.players[pl].plattackrange = check_tag_and_read_int("plattackrange");
			theparty.players[pl].plbasetohit = check_tag_and_read_int("plbasetohit");
			theparty.players[pl].plrealtohit = 	check_tag_and_read_int("plrealtohit");
			theparty.players[pl].plhpperkill = check_tag_and_read_int("plhpperkill");
			theparty.players[pl].plspperkill = check_tag_and_read_int("plspperkill");
			theparty.players[pl].plspeedperkill = check_tag_and_read_int("plspeedperkill");
			theparty.players[pl].plbaseSTR = check_tag_and_read_int("plbaseSTR");
			theparty.players[pl].plrealSTR = check_tag_and_read_int("plrealSTR");
			theparty.players[pl].plbaseDEX = check_tag_and_read_int("plbaseDEX");
			theparty.players[pl].plrealDEX = check_tag_and_read_int("plrealDEX");
			theparty.players[pl].plbasereselec = check_tag_and_read_int("plbasereselec");
			theparty.players[pl].plbaseresfire = check_tag_and_read_int("plbaseresfire");
			theparty.players[pl].plbaserescold = check_tag_and_read_int("plbaserescold");
			theparty.players[pl].plbaseresmagic = check_tag_and_read_int("plbaseresmagic");
			theparty.players[pl].plbaserespoison = check_tag_and_read_int("plbaserespoison");
			theparty.players[pl].plbaseresdrain = check_tag_and_read_int("plbaseresdrain");
			theparty.players[pl].plbaseresstone = check_tag_and_read_int("plbaseresstone");
			theparty.players[pl].plbaserescrit = check_tag_and_read_int("plbaserescrit");
			theparty.players[pl].plbaseressleep = 	check_tag_and_read_int("plbaseressleep");
			theparty.players[pl].plbaseresparal = 	check_tag_and_read_int("plbaseresparal");
			theparty.players[pl].plrealreselec = 	check_tag_and_read_int("plrealreselec");
			theparty.players[pl].plrealresfire = check_tag_and_read_int("plrealresfire");
			theparty.players[pl].plrealrescold = check_tag_and_read_int("plrealrescold");
			theparty.players[pl].plrealresmagic = check_tag_and_read_int("plrealresmagic");
			theparty.players[pl].plrealrespoison = 	check_tag_and_read_int("plrealrespoison");
			theparty.players[pl].plrealresdrain = check_tag_and_read_int("plrealresdrain");
			theparty.players[pl].plrealresstone = check_tag_and_read_int("plrealresstone");
			theparty.players[pl].plrealrescrit = 	check_tag_and_read_int("plrealrescrit");
			theparty.players[pl].plrealressleep = check_tag_and_read_int("plrealressleep");
			theparty.players[pl].plrealresparal = check_tag_and_read_int("plrealresparal");
			theparty.players[pl].plchancecut = 	check_tag_and_read_int("plchancecut");
			theparty.players[pl].plchancestun = check_tag_and_read_int("plchancestun");
			theparty.players[pl].plchancecritbase = check_tag_and_read_int("plchancecritbase");
			theparty.players[pl].plchancecritreal = check_tag_and_read_int("plchancecritreal");
			theparty.players[pl].plchancestone = 	check_tag_and_read_int("plchancestone");
			theparty.players[pl].pldam_slice_min = check_tag_and_read_int("pldam_slice_min");
			theparty.players[pl].pldam_slice_max = check_tag_and_read_int("pldam_slice_max");
			theparty.players[pl].pldam_pierce_min = check_tag_and_read_int("pldam_pierce_min");
			theparty.players[pl].pldam_pierce_max =	check_tag_and_read_int("pldam_pierce_max");
			theparty.players[pl].pldam_bludg_min = check_tag_and_read_int("pldam_bludg_min");
			theparty.players[pl].pldam_bludg_max = 	check_tag_and_read_int("pldam_bludg_max");
			theparty.players[pl].pldam_fire_min = check_tag_and_read_int("pldam_fire_min");
			theparty.players[pl].pldam_fire_max = 	check_tag_and_read_int("pldam_fire_max");
			theparty.players[pl].pldam_cold_min = check_tag_and_read_int("pldam_cold_min");
			theparty.players[pl].pldam_cold_max = 	check_tag_and_read_int("pldam_cold_max");
			theparty.players[pl].pldam_cold_slow = check_tag_and_read_int("pldam_cold_slow");
			theparty.players[pl].pldam_elec_min = check_tag_and_read_int("pldam_elec_min");
			theparty.players[pl].pldam_elec_max = 	check_tag_and_read_int("pldam_elec_max");
			theparty.players[pl].pldam_magic_min = check_tag_and_read_int("pldam_magic_min");
			theparty.players[pl].pldam_magic_max = 	check_tag_and_read_int("pldam_magic_max");
			theparty.players[pl].pldam_poison_min = check_tag_and_read_int("pldam_poison_min");
			theparty.players[pl].pldam_poison_max = 	check_tag_and_read_int("pldam_poison_max");
			theparty.players[pl].pldam_drain_min = check_tag_and_read_int("pldam_drain_min");
			theparty.players[pl].pldam_drain_max = 	check_tag_and_read_int("pldam_drain_max");
			theparty.players[pl].pllifesteal = check_tag_and_read_int("pllifesteal");
			theparty.players[pl].plbaseundead_boost = check_tag_and_read_int("plbaseundead_boost");
			theparty.players[pl].plrealundead_boost = check_tag_and_read_int("plrealundead_boost");
			theparty.players[pl].plbaseAC_slice = check_tag_and_read_int("plbaseAC_slice");
			theparty.players[pl].plbaseAC_pierce = check_tag_and_read_int("plbaseAC_pierce");
			theparty.players[pl].plbaseAC_bludg = 	check_tag_and_read_int("plbaseAC_bludg");
			theparty.players[pl].plAC_slice = check_tag_and_read_int("plAC_slice");
			theparty.players[pl].plAC_pierce = check_tag_and_read_int("plAC_pierce");
			theparty.players[pl].plAC_bludg = check_tag_and_read_int("plAC_bludg");
			theparty.players[pl].platwillaction_name = check_tag_and_return_string("platwillaction_name");
			theparty.players[pl].platwillaction_weaponid = check_tag_and_read_int("platwillaction_weaponid");
			theparty.players[pl].platwillaction_actionid = check_tag_and_read_int("platwillaction_actionid");
			// Quick actions use their own list reader, and the skill and spell progress lists that
			// follow are int lists.
			theparty.players[pl].plquickactions = check_tag_and_read_quickactionlist("plquickactions");
			theparty.players[pl].plskilllevels = check_tag_and_read_intlist("plskilllevels");
			theparty.players[pl].plskillincrementallearnings = check_tag_and_read_intlist("plskillincrementallearnings");
			theparty.players[pl].plskillcooldailytracker = check_tag_and_read_intlist("plskillcooldailytracker");
			theparty.players[pl].plspelllevels= check_tag_and_read_intlist("plspelllevels");
			theparty.players[pl].plspellincrementallearnings= check_tag_and_read_intlist("plspellincrementallearnings");
			
			// The facts counters are the last tags of each player record before the class
			// corrections.
			theparty.players[pl].facts_deaths = check_tag_and_read_int("facts_deaths");
			theparty.players[pl].facts_mobkills = check_tag_and_read_int("facts_mobkills");
			theparty.players[pl].facts_damage_taken = check_tag_and_read_int("facts_damage_taken");
			theparty.players[pl].facts_damage_dealt = check_tag_and_read_int("facts_damage_dealt");
		
			// HERE PLAYER-CLASS DEPENDED FIXES ARE APPLIED
			if (theparty.players[pl].plclass==7 | theparty.players[pl].plclass==18)
			if (theparty.players[pl].what_is_skill_prof( 35, false) < 1)
			{	theparty.players[pl].increase_skilllevel( 35, 3+theparty.players[pl].plclass);	}
		
			// Skill 37 is topped up only when it is below 1 for class 5 (by 5), class 6 and class
			// 16 (by 20), or below 60 for class 15 (by 60). In each case the RIGHTEOUSNESS feat
			// adds 10 more. For these classes the feat bonus is only given together with the
			// top-up. Any other class with the feat gets 10 when the skill is below 10.
			if (theparty.players[pl].plclass==5)
			{	if (theparty.players[pl].what_is_skill_prof( 37, false) < 1)
				{	theparty.players[pl].increase_skilllevel( 37, 5);
					if (theparty.players[pl].playerfeats.Contains("RIGHTEOUSNESS"))
					{	theparty.players[pl].increase_skilllevel( 37, 10);	}
				}
			}
			else if (theparty.players[pl].plclass==6)
			{	if (theparty.players[pl].what_is_skill_prof( 37, false) < 1)
				{	theparty.players[pl].increase_skilllevel( 37, 20);
					if (theparty.players[pl].playerfeats.Contains("RIGHTEOUSNESS"))
					{	theparty.players[pl].increase_skilllevel( 37, 10);	}
				}
			}
			else if (theparty.players[pl].plclass==16)
			{	if (theparty.players[pl].what_is_skill_prof( 37, false) < 1)
				{	theparty.players[pl].increase_skilllevel( 37, 20);
					if (theparty.players[pl].playerfeats.Contains("RIGHTEOUSNESS"))
					{	theparty.players[pl].increase_skilllevel( 37, 10);	}
				}
			}
			else if (theparty.players[pl].plclass==15)
			{	if (theparty.players[pl].what_is_skill_prof( 37, false) < 60)
				{	theparty.players[pl].increase_skilllevel( 37, 60);
					if (theparty.players[pl].playerfeats.Contains("RIGHTEOUSNESS"))
					{	theparty.players[pl].increase_skilllevel( 37, 10);	}
				}
			}
			else if (theparty.players[pl].playerfeats.Contains("RIGHTEOUSNESS"))
			{	if (theparty.players[pl].what_is_skill_prof( 37, false) < 10)
				{	theparty.players[pl].increase_skilllevel( 37, 10);	}	}
		
			// Classes 4, 5 and 14 get 30 in skill 39 when it is below 1.
			if (theparty.players[pl].plclass==4 | theparty.players[pl].plclass==5 | theparty.players[pl].plclass==14)
			if (theparty.players[pl].what_is_skill_prof( 39, false) < 1)
			{	theparty.players[pl].increase_skilllevel( 39, 30);	}
			if (theparty.players[pl].plclass==4 | theparty.players[pl].plclass==14)
			if (theparty.players[pl].what_is_skill_prof( 42, false) < 1)
			{	theparty.players[pl].increase_skilllevel( 42, 10);	}
			// The amount is 2 plus the class number, so class 4 gets 6 and class 14 gets 16.
			if (theparty.players[pl].plclass==4 | theparty.players[pl].plclass==14)
			if (theparty.players[pl].what_is_skill_prof( 45, false) < 1)
			{	theparty.players[pl].increase_skilllevel( 45, 2+theparty.players[pl].plclass);	}
			// Class 10 is topped up in skills 48, 55 and 46 by 10, 20 and 30. Each one is only
			// raised when it is below 2.
			if (theparty.players[pl].plclass==10)
			{	if (theparty.players[pl].what_is_skill_prof( 48, false) < 2)
				{	theparty.players[pl].increase_skilllevel( 48, 10);	}
				if (theparty.players[pl].what_is_skill_prof( 55, false) < 2)
				{	theparty.players[pl].increase_skilllevel( 55, 20);	}
				if (theparty.players[pl].what_is_skill_prof( 46, false) < 2)
				{	theparty.players[pl].increase_skilllevel( 46, 30);	}
			}
			if (theparty.players[pl].plclass==13)
			if (theparty.players[pl].what_is_skill_prof( 50, false) < 5)
			{	theparty.players[pl].increase_skilllevel( 50, 5);		}
			if (theparty.players[pl].plclass==15)
			if (theparty.players[pl].what_is_skill_prof( 52, false) < 5)
			{	theparty.players[pl].increase_skilllevel( 52, 5);		}
			// Class 2 gets 15 in skill 53 when it is below 5. Classes 8 and 17 get 3 when it is
			// below 1.
			if (theparty.players[pl].plclass==2)
			{	if (theparty.players[pl].what_is_skill_prof( 53, false) < 5)
				{	theparty.players[pl].increase_skilllevel( 53, 15);	}
			}
			else if (theparty.players[pl].plclass==8 | theparty.players[pl].plclass==17)
			if (theparty.players[pl].what_is_skill_prof( 53, false) < 1)
			{	theparty.players[pl].increase_skilllevel( 53, 3);		}
		
			// The amount is 10 plus the class number, so class 0 gets 10, class 9 gets 19 and
			// class 10 gets 20.
			if (theparty.players[pl].plclass==0 | theparty.players[pl].plclass==9 | theparty.players[pl].plclass==10)
			if (theparty.players[pl].what_is_skill_prof( 61, false) < 1)
			{	theparty.players[pl].increase_skilllevel( 61, 10+theparty.players[pl].plclass);	}
			// When skill 62 is below 1, the amount depends on class and level. Class 3 gets 29
			// plus the level, so level 12 gives 41. Class 2 gets 5 plus a quarter of the level
			// with integer division, so level 10 gives 7. Class 11 gets a third of the class
			// level, so a class level below 3 gives 0.
			if (theparty.players[pl].plclass==3)
			{	if (theparty.players[pl].what_is_skill_prof( 62, false) < 1)
				{	theparty.players[pl].increase_skilllevel( 62, 29+theparty.players[pl].pllevel);	}
			}
			else if (theparty.players[pl].plclass==2)
			{	if (theparty.players[pl].what_is_skill_prof( 62, false) < 1)
				{	theparty.players[pl].increase_skilllevel( 62, 5+(theparty.players[pl].pllevel/4));	}	}
			else if (theparty.players[pl].plclass==11)
			{	if (theparty.players[pl].what_is_skill_prof( 62, false) < 1)
				{	theparty.players[pl].increase_skilllevel( 62, theparty.players[pl].plclasslevel/3);	}
			}
			
			else if (theparty.players[pl].plclass==13)
			{	if (theparty.players[pl].what_is_skill_prof( 62, false) < 1)
				{	UnityEngine.Debug.Log("marksman without MMS skill...");
					// Class 13 without skill 36 gets 29 plus the level. Otherwise it gets 5 plus a
					// quarter of the level minus the class level, and then the class level in a
					// second call. For level 20 and class level 8, that is 5 + 3 = 8 and then 8
					// more.
					if (theparty.players[pl].what_is_skill_prof( 36, false) < 1)
					{	theparty.players[pl].increase_skilllevel( 62, 29+theparty.players[pl].pllevel);	}
					else
					{	theparty.players[pl].increase_skilllevel( 62, 5+((theparty.players[pl].pllevel-theparty.players[pl].plclasslevel)/4));
						theparty.players[pl].increase_skilllevel( 62, theparty.players[pl].plclasslevel);
					}
					UnityEngine.Debug.Log("added: "+theparty.players[pl].what_is_skill_prof( 62, false));
			}	}
			// Applies to every class after the top-ups. A skill 62 value above 99 is passed 99
			// minus its current value, so 120 gives -21.
			if (theparty.players[pl].what_is_skill_prof( 62, false) > 99)
			{	theparty.players[pl].increase_skilllevel( 62, 99-theparty.players[pl].what_is_skill_prof( 62, false));	}
			// Spell top-ups use the spell variants of the same check and increase pattern: class
			// 15 gets 8 in spell 49, and class 18 gets 3 in spell 57.
			if (theparty.players[pl].plclass==15)
			if (theparty.players[pl].what_is_spell_prof( 49, false) < 1)
			{	theparty.players[pl].increase_spelllevel( 49, 8);	}
			if (theparty.players[pl].plclass==18)
			if (theparty.players[pl].what_is_spell_prof( 57, false) < 1)
			{	theparty.players[pl].increase_spelllevel( 57, 3);	}
		
		}
		
		
		
		
		// When the rseeder tag is present its string is read, and an empty value is replaced by
		// calling set_rune_seeds. When the tag is absent, set_rune_seeds is called as well. Both
		// paths log the resulting rseeder.
		if (test_for_tag("rseeder"))
		{	theparty.rseeder =	check_tag_and_return_string("rseeder"); 
			UnityEngine.Debug.Log("seeder found in savegame: "+theparty.rseeder);
			if (theparty.rseeder.Equals(string.Empty))
			{	theparty.set_rune_seeds();
				UnityEngine.Debug.Log("exchanged with REAL seeder.  created: "+theparty.rseeder);
			}
		}
		else
		{	theparty.set_rune_seeds();	// it's genuinely not there, so it must be an older savegame
			UnityEngine.Debug.Log("no seed found in savegame.  created: "+theparty.rseeder); }
		
		// HERE you can apply fixes that are not party-class-depended but must be applied once after update or never again
		xp_glitch_check();
		
		
		// Saving happens only when no error was flagged and the overwrite flag is true.
		// save_all_partydata_quick then needs savegameslot in the range 0 to 14. Any other slot
		// value is logged, and any_error is set so the method returns false.
		if (!any_error & overwrite_as_opposed_to_just_instate_partydata==works_as_expected)
		{	if (savegameslot>-1 & savegameslot < 15)
			{	save_all_partydata_quick(true);	}
			else 
			{	UnityEngine.Debug.LogError("could not save to savegame slot because slot selected is: "+savegameslot);
				any_error=true;
			}
		}

		// True means no error was flagged. This holds whether or not a save was attempted.
		return !any_error;
	}
}
