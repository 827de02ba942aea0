/*
 * Builds, masks, copies and restores save data for the party as one text string held in the shared
 * XMLData builder. compile_backup_data_savegameslot writes every party field, then up to six
 * players, as a flat run of "key^value^" entries. toggle_mask_data then XORs the whole string in
 * place, and the file writers persist it. execute_backup_procedure copies the current slot's save
 * into the backup slot under a new description, and execute_restore_procedure copies a backup back
 * into the active slot. Each step reads and replaces XMLData, so the order of calls decides
 * whether the builder holds plain or masked text.
 */
using UnityEngine;
using System.Text;
using UnityEngine.UI;
using System.Security.Cryptography;
using System.IO;
using System;
using System.Runtime.Serialization.Formatters.Binary;

public partial class SaveLoadScript : XML_Parser {



	

	
	/// <summary>
	/// The flag picks the source: true reloads party data from PlayerPrefs into Gamedata before
	/// serialising, and false serialises whatever party and players Gamedata holds now. The result
	/// is left unmasked in XMLData.
	/// </summary>
	void compile_backup_data_savegameslot(bool load_from_current_playerprefs_as_opposed_to_current_party){
		// Starting a fresh builder drops anything left in XMLData by an earlier read, mask or
		// compile, so the output holds only this snapshot.
		XMLData = new StringBuilder (string.Empty );

		// The load has to happen before theparty is fetched below, because the fetch reads
		// Gamedata's party_data and must see the reloaded values.
		if(load_from_current_playerprefs_as_opposed_to_current_party){
			loadallpartydata_from_playerprefs();
		}
		
		// theparty is a shared field, and every party value below is read through this one
		// reference.
		theparty = GetComponent<Gamedata>().party_data;

		// The description must stay the very first entry. execute_backup_procedure finds it by
		// locating the first two carets and swaps in a new text, so moving it would make that swap
		// cut off a real field.
		XMLData.Append("backup_description_string^" + backup_description_string + "^");
		// Scalar entries are written as key, caret, value, caret. A value that itself holds a
		// caret would shift every later key for whoever splits the string.
		XMLData.Append("god_singleplayerrun^" + theparty.god_singleplayerrun + "^");
		XMLData.Append("partygold^" + theparty.partygold + "^");
		XMLData.Append("currentmap^" + theparty.currentmap + "^");
		XMLData.Append("placename^" + theparty.placename + "^");
		XMLData.Append("posx^" + theparty.posx + "^");
		XMLData.Append("posy^" + theparty.posy + "^");
		XMLData.Append("smalltimecount^" + theparty.smalltimecount + "^");
		XMLData.Append("totalgametime^" + theparty.totalgametime + "^");
		XMLData.Append("dungeon_run_active^" + theparty.dungeon_run_active + "^");
		

		// List-valued entries are framed the same way: the key and a caret, then the helper writes
		// the elements, then a closing caret ends the field.
		XMLData.Append ("queststatus^");
		// Unlike the other lists, the quest status comes from a method call on the party rather
		// than a stored field.
		append_xmldata_by_stringlist(theparty.handover_complete_queststatus_array());
		XMLData.Append ("^");
		XMLData.Append ("questtimestamp^");
		append_xmldata_by_intlist (theparty.questtimestamp);
		XMLData.Append ("^");
		XMLData.Append ("artefactsfound^");
		append_xmldata_by_stringlist (theparty.artefactsfound);
		XMLData.Append ("^");
		XMLData.Append ("teleportpointset^");
		append_xmldata_by_intlist (theparty.teleportpointset);
		XMLData.Append ("^");
		XMLData.Append("just_take_items_after_fight^" + theparty.just_take_items_after_fight + "^");
		XMLData.Append("last_used_rest_option_id^" + theparty.last_used_rest_option_id + "^");
		XMLData.Append("lightspellduration^" + theparty.lightspellduration + "^");
		XMLData.Append("lightspellstrength^" + theparty.lightspellstrength + "^");
		XMLData.Append("lightspellduration_initial^" + theparty.lightspellduration_initial + "^");
		XMLData.Append("wizardeyespellduration^" + theparty.wizardeyespellduration + "^");
		XMLData.Append("wizardeyespellstrength^" + theparty.wizardeyespellstrength + "^");
		XMLData.Append("wizardeyespellduration_initial^" + theparty.wizardeyespellduration_initial + "^");
		XMLData.Append("invisibilityspellduration^" + theparty.invisibilityspellduration + "^");
		XMLData.Append("invisibilityspellstrength^" + theparty.invisibilityspellstrength + "^");
		XMLData.Append("invisibilityspellduration_initial^" + theparty.invisibilityspellduration_initial + "^");

		XMLData.Append("partyinvitems^");
		append_xmldata_by_itemclasslist( theparty.partyinvitems, false);
		XMLData.Append("^");
		
		XMLData.Append("partystashitems^");
		append_xmldata_by_itemclasslist(theparty.partystashitems, false);
		XMLData.Append("^");
		
		XMLData.Append("shopdata_keys^");
		// Shop contents and last-visit data go into one helper call, so both end up under the
		// single shopdata_keys entry.
		append_xmldata_by_shopkeydata_dictionary_and_visits (theparty.shopitems, theparty.shop_lastvisited);
		XMLData.Append("^");

		
		XMLData.Append("invorstashshown^" + theparty.invorstashshown + "^");
		XMLData.Append("purchasecount^" + theparty.purchasecount + "^");
		
		XMLData.Append("fightpositionx^");
		append_xmldata_by_intlist(theparty.fightpositionx );
		XMLData.Append("^");
		
		XMLData.Append("fightpositiony^");
		append_xmldata_by_intlist(theparty.fightpositiony);
		XMLData.Append("^");
		
		
		
		
		XMLData.Append("knownnpcs_NPCid^");
		append_xmldata_by_intlist (theparty.knownnpcs_NPCid);
		XMLData.Append("^");

		XMLData.Append("knownnpcs_mapid^");
		append_xmldata_by_intlist (theparty.knownnpcs_mapid);
		XMLData.Append("^");
		
		XMLData.Append("knownnpcs_lasttime_talked_to^");
		append_xmldata_by_intlist (theparty.knownnpcs_lasttime_talked_to);
		XMLData.Append("^");
		
		
		XMLData.Append("drawnmapsknown^");
		append_xmldata_by_intlist(theparty.drawnmapsknown  );
		XMLData.Append("^");
		
		XMLData.Append("maps_visited^");
		append_xmldata_by_boollist(theparty.maps_visited);
		XMLData.Append("^");
		
		XMLData.Append("mapknowledge^");
		// The three-dimensional bool list is written as one field. Its inner layout is set by the
		// helper, and a reader must use the same nesting.
		append_xmldata_by_3dim_boollist(theparty.mapknowledge);
		XMLData.Append("^");
		
		
		// Each random map index i is written as "i|", then either its saved map data or "F", then
		// "@". For entered flags [true,false,true] with only key 0 saved, the output is
		// "0|<data>@1|F@2|F@", and index 2 also logs a warning.
		XMLData.Append("randommaps_saved_map^");
		for(int i = 0; i < theparty.randommap_entered_before.Count ; i ++){
			
			XMLData.Append(i + "|");
			// Map data is written only when the map was entered and a saved copy exists under the
			// same index. In every other case "F" keeps the slot count matching
			// randommap_entered_before.
			if(theparty.randommap_entered_before [i]){


				if(theparty.randommaps_saved.ContainsKey(i)){
					append_xmldata_with_rdm_mapdata(theparty.randommaps_saved[i]);
				} else {
					Debug.LogWarning("cannot save rdm map " + i + ". randommap_entered_before says TRUE but randommaps_saved does not contain that Key (yet?).");
					XMLData.Append("F");
				}
			} else {
				XMLData.Append("F");
			}
			XMLData.Append("@");
		}
		XMLData.Append("^");
		

		XMLData.Append("multientry_current_pos_x^");
		append_xmldata_by_intlist(theparty.multientry_current_pos_x);
		XMLData.Append("^");
		
		XMLData.Append("multientry_current_pos_y^");
		append_xmldata_by_intlist(theparty.multientry_current_pos_y);
		XMLData.Append("^");
		
		XMLData.Append("multientry_map_last_visited^");
		append_xmldata_by_intlist(theparty.multientry_map_last_visited);
		XMLData.Append("^");
		

		// Conversation topics are stored per index 0 to 3, one field each. Each of the three
		// arrays therefore needs at least four entries, or the indexing throws.
		XMLData.Append("conversationtopics0^");
		append_xmldata_by_stringlist(theparty.conversationtopics[0]);
		XMLData.Append("^");
		XMLData.Append("conversationtopics1^");
		append_xmldata_by_stringlist(theparty.conversationtopics[1]);
		XMLData.Append("^");
		XMLData.Append("conversationtopics2^");
		append_xmldata_by_stringlist(theparty.conversationtopics[2]);
		XMLData.Append("^");
		XMLData.Append("conversationtopics3^");
		append_xmldata_by_stringlist(theparty.conversationtopics[3]);
		XMLData.Append("^");
		XMLData.Append("conversationtopicwhenheard0^");
		append_xmldata_by_intlist(theparty.conversationtopicwhenheard[0]);
		XMLData.Append("^");
		XMLData.Append("conversationtopicwhenheard1^");
		append_xmldata_by_intlist(theparty.conversationtopicwhenheard[1]);
		XMLData.Append("^");
		XMLData.Append("conversationtopicwhenheard2^");
		append_xmldata_by_intlist(theparty.conversationtopicwhenheard[2]);
		XMLData.Append("^");
		XMLData.Append("conversationtopicwhenheard3^");
		append_xmldata_by_intlist(theparty.conversationtopicwhenheard[3]);
		XMLData.Append("^");
		
		XMLData.Append("conversationtopiclastused0^");
		append_xmldata_by_intlist(theparty.conversationtopiclastused[0]);
		XMLData.Append("^");
		XMLData.Append("conversationtopiclastused1^");
		append_xmldata_by_intlist(theparty.conversationtopiclastused[1]);
		XMLData.Append("^");
		XMLData.Append("conversationtopiclastused2^");
		append_xmldata_by_intlist(theparty.conversationtopiclastused[2]);
		XMLData.Append("^");
		XMLData.Append("conversationtopiclastused3^");
		append_xmldata_by_intlist(theparty.conversationtopiclastused[3]);
		XMLData.Append("^");

		
		// The two-dimensional lists get their inner separators from the helpers, so the outer
		// caret still closes each field as a whole.
		XMLData.Append("monsterspawnerdata^");
		append_xmldata_with__2dim_intlist(theparty.monsterspawnerdata );
		XMLData.Append("^");
		
		XMLData.Append("rdmfindscleared^");
		append_xmldata_with_2dim_stringlist (theparty.rdmfindscleared );
		XMLData.Append("^");
		
		XMLData.Append("specialfindscleared^");
		append_xmldata_with__2dim_intlist (theparty.specialfindscleared );
		XMLData.Append("^");
		
		XMLData.Append("usabletilesvisited^");
		append_xmldata_with_2dim_stringlist (theparty.usabletilesvisited );
		XMLData.Append("^");
		
		
		XMLData.Append("doorsunlocked^");
		append_xmldata_with_2dim_stringlist (theparty.doorsunlocked );
		XMLData.Append("^");

		XMLData.Append("doorkeys^");
		append_xmldata_with__2dim_intlist (theparty.doorkeys );
		XMLData.Append("^");

		
		XMLData.Append("chestslooted^");
		append_xmldata_with_2dim_stringlist (theparty.chestslooted );
		XMLData.Append("^");
		
		XMLData.Append("secretpassagesrevealed^");
		append_xmldata_with_2dim_stringlist (theparty.secretpassagesrevealed );
		XMLData.Append("^");
		

		
		
		XMLData.Append("trainingsunlocked^");
		append_xmldata_with_2dim_stringlist (theparty.trainingsunlocked );
		XMLData.Append("^");
		
		
		XMLData.Append("skillsknown^");
		append_xmldata_by_boollist(theparty.skillsknown );
		XMLData.Append("^");
		
		XMLData.Append("spellsknown^");
		append_xmldata_by_boollist(theparty.spellsknown );
		XMLData.Append("^");
		
		XMLData.Append("spellbooks^");
		append_xmldata_with_2dim_stringlist(theparty.spellbooks);
		XMLData.Append("^");


		XMLData.Append("monskilled^");
		append_xmldata_by_intlist(theparty.monskilled  );
		XMLData.Append("^");
		
		
		XMLData.Append("mgrTypename^");
		append_xmldata_by_stringlist(theparty.mgrTypename  );
		XMLData.Append("^");
		XMLData.Append("mgrposx^");
		append_xmldata_by_intlist(theparty.mgrposx  );
		XMLData.Append("^");
		XMLData.Append("mgrposy^");
		append_xmldata_by_intlist(theparty.mgrposy   );
		XMLData.Append("^");
		XMLData.Append("mgrspottedparty^");
		append_xmldata_by_boollist(theparty.mgrspottedparty   );
		XMLData.Append("^");
		XMLData.Append("mgrspotted_by_party^");
		append_xmldata_by_boollist(theparty.mgrspotted_by_party   );
		XMLData.Append("^");
		XMLData.Append("mgrspawneroriginID^");
		append_xmldata_by_intlist(theparty.mgrspawneroriginID   );
		XMLData.Append("^");
		XMLData.Append("mgrspawnermapID^");
		append_xmldata_by_intlist(theparty.mgrspawnermapID   );
		XMLData.Append("^");

		XMLData.Append("partyknowledgesuffix^");
		append_xmldata_by_intlist(theparty.partyknowledgesuffix );
		XMLData.Append("^");

		XMLData.Append("partyknowledgeprefix^");
		append_xmldata_by_intlist(theparty.partyknowledgeprefix );
		XMLData.Append("^");

		XMLData.Append("partyknowledgecond^");
		append_xmldata_by_intlist(theparty.partyknowledgecond );
		XMLData.Append("^");

		// The checker is the party gold times three, written after all party fields. For example,
		// 250 gold writes "checker^750^".
		int gold_checker_int = 3*theparty.partygold;
		XMLData.Append("checker^" + gold_checker_int + "^");



		for (int i = 0 ; i < 6; i ++){// fill up the data
			// This fresh Playerclass is only a placeholder: it is replaced by the real entry
			// whenever one exists, and nothing is written for it otherwise.
			thepl = new Playerclass();

			// Count < i + 1 means no player exists at index i. With four players, indices 4 and 5
			// are skipped with a warning and produce no "player^" block, so the string can hold
			// fewer than six players.
			if ((GetComponent<Gamedata>().player_data.Count  < i + 1)){
				Debug.LogWarning("error. trying to save player " + i + " but gamedata has no playerclass array that long !! not saving player...");
			} else {
				
				thepl = GetComponent<Gamedata>().player_data[i];
				
				
				// Each player block opens with "player^i^", which marks where the next player's
				// fields begin. All fields up to the next marker belong to player i.
				XMLData.Append("player^" + i  + "^");
				
				
				// Bools go through append_xmldata_by_bool rather than string concatenation, so
				// their text form is whatever that helper writes.
				XMLData.Append("god_invisible^");
				append_xmldata_by_bool(thepl.god_invisible);
				XMLData.Append("^");
				
				
				
				XMLData.Append("playername^");
				// The name is appended raw, so a name containing a caret would split into extra
				// fields for a reader.
				XMLData.Append(thepl.playername + "^" );
				XMLData.Append("pllevel^" + thepl.pllevel + "^" );
				XMLData.Append("plclasslevel^" + thepl.plclasslevel + "^" );
				XMLData.Append("pllevelups^" + thepl.pllevelups + "^" );
				XMLData.Append("plleveluppoints^" + thepl.plleveluppoints + "^" );
				XMLData.Append("plexp^" + thepl.plexp + "^" );
				
				XMLData.Append("plexpfornextlevel^" + thepl.plexpfornextlevel + "^" );
				XMLData.Append("plclass^" + thepl.plclass + "^" );
				
				XMLData.Append("plpic_index^");
				XMLData.Append(thepl.plpic_index + "^" );
				
				XMLData.Append("is_male^");
				append_xmldata_by_bool(thepl.is_male);
				XMLData.Append("^");


				XMLData.Append("playerfeats^");
				append_xmldata_by_stringlist(thepl.playerfeats);
				XMLData.Append("^");

				XMLData.Append("guildgifts^");
				append_xmldata_by_intlist(thepl.guildgifts);
				XMLData.Append("^");
				
				XMLData.Append("playerequipment^");
				append_xmldata_by_itemclasslist(thepl.playerequipment, false);
				XMLData.Append("^");
				
				XMLData.Append("playerequipmenttracker^");
				append_xmldata_by_stringlist(thepl.playerequipmenttracker);
				XMLData.Append("^");
				
				XMLData.Append("plweaponhands^");
				XMLData.Append(thepl.plweaponhands + "^" );
				
				XMLData.Append("plautomatic_heal^");
				append_xmldata_by_bool(thepl.plautomatic_heal);
				XMLData.Append("^");
				
				XMLData.Append("plsavedautomatic_heal^");
				append_xmldata_by_bool(thepl.plsavedautomatic_heal);
				XMLData.Append("^");
				
				XMLData.Append("plautomatic_magic_cap^");
				XMLData.Append(thepl.plautomatic_magic_cap + "^");
				
				XMLData.Append("plsavedautomatic_magic_cap^");
				XMLData.Append(thepl.plsavedautomatic_magic_cap + "^");
				
				
				XMLData.Append("plautomatic_main_tactic^");
				XMLData.Append(thepl.plautomatic_main_tactic + "^" );
				
				XMLData.Append("plsavedautomatic_main_tactic^");
				XMLData.Append(thepl.plsavedautomatic_main_tactic + "^" );
				
				XMLData.Append("plautomatic_use_cooldowns^");
				append_xmldata_by_bool(thepl.plautomatic_use_cooldowns);
				XMLData.Append("^");
				
				XMLData.Append("plsavedautomatic_use_cooldowns^");
				append_xmldata_by_bool(thepl.plsavedautomatic_use_cooldowns);
				XMLData.Append("^");
				
				XMLData.Append("plautomatic_use_sprint^");
				append_xmldata_by_bool(thepl.plautomatic_use_sprint);
				XMLData.Append("^");
				
				XMLData.Append("plsavedautomatic_use_sprint^");
				append_xmldata_by_bool(thepl.plsavedautomatic_use_sprint);
				XMLData.Append("^");
				
				XMLData.Append("plautomatic_QArestriction^");
				append_xmldata_by_bool(thepl.plautomatic_QArestriction);
				XMLData.Append("^");
				
				
				XMLData.Append("plautomaticinterrupt^");
				XMLData.Append(thepl.plautomaticinterrupt + "^" );
				
				XMLData.Append("plsavedautomaticinterrupt^");
				XMLData.Append(thepl.plsavedautomaticinterrupt + "^" );
				
				XMLData.Append("plautoactivated^");
				append_xmldata_by_bool(thepl.plautoactivated);
				XMLData.Append("^");
				
				XMLData.Append("fightstartposition_relative_x^");
				XMLData.Append(thepl.fightstartposition_relative_x + "^" );
				
				XMLData.Append("fightstartposition_relative_y^");
				XMLData.Append(thepl.fightstartposition_relative_y + "^" );
				
				XMLData.Append("plhp^" + thepl.plhp + "^" );
				XMLData.Append("plbasehpmax^" + thepl.plbasehpmax + "^" );
				XMLData.Append("plhpmax^" + thepl.plhpmax + "^" );
				
				XMLData.Append("plsp^" + thepl.plsp + "^" );
				XMLData.Append("plbasespmax^" + thepl.plbasespmax + "^" );
				XMLData.Append("plspmax^" + thepl.plspmax + "^" );
				XMLData.Append("plhpsmallcount^" + thepl.plhpsmallcount + "^" );
				
				XMLData.Append("plspsmallcount^" + thepl.plspsmallcount + "^" );
				XMLData.Append("plhpregen^" + thepl.plhpregen + "^" );
				XMLData.Append("plbasehpregen^" + thepl.plbasehpregen + "^" );
				XMLData.Append("plspregen^" + thepl.plspregen + "^" );
				XMLData.Append("plbasespregen^" + thepl.plbasespregen + "^" );
				
				XMLData.Append("plbasespeed^" + thepl.plbasespeed + "^" );
				XMLData.Append("plrealspeed^" + thepl.plrealspeed + "^" );
				XMLData.Append("plbaseevade^" + thepl.plbaseevade + "^" );
				XMLData.Append("plrealevade^" + thepl.plrealevade + "^" );
				
				XMLData.Append("plattackspeed^" + thepl.plattackspeed + "^" );
				XMLData.Append("plattackrange^" + thepl.plattackrange + "^" );
				XMLData.Append("plbasetohit^" + thepl.plbasetohit + "^" );
				XMLData.Append("plrealtohit^" + thepl.plrealtohit + "^" );
				
				XMLData.Append("plhpperkill^" + thepl.plhpperkill + "^" );
				XMLData.Append("plspperkill^" + thepl.plspperkill + "^" );
				XMLData.Append("plspeedperkill^" + thepl.plspeedperkill + "^" );
				
				XMLData.Append("plbaseSTR^" + thepl.plbaseSTR + "^" );
				XMLData.Append("plrealSTR^" + thepl.plrealSTR + "^" );
				
				XMLData.Append("plbaseDEX^" + thepl.plbaseDEX + "^" );
				XMLData.Append("plrealDEX^" + thepl.plrealDEX + "^" );
				
				
				XMLData.Append("plbasereselec^" + thepl.plbasereselec + "^" );
				XMLData.Append("plbaseresfire^" + thepl.plbaseresfire + "^" );
				
				XMLData.Append("plbaserescold^" + thepl.plbaserescold + "^" );
				XMLData.Append("plbaseresmagic^" + thepl.plbaseresmagic + "^" );
				XMLData.Append("plbaserespoison^" + thepl.plbaserespoison + "^" );
				XMLData.Append("plbaseresdrain^" + thepl.plbaseresdrain + "^" );
				XMLData.Append("plbaseresstone^" + thepl.plbaseresstone + "^" );
				XMLData.Append("plbaserescrit^" + thepl.plbaserescrit + "^" );
				XMLData.Append("plbaseressleep^" + thepl.plbaseressleep + "^" );
				XMLData.Append("plbaseresparal^" + thepl.plbaseresparal + "^" );

				
				XMLData.Append("plrealreselec^" + thepl.plrealreselec + "^" );
				XMLData.Append("plrealresfire^" + thepl.plrealresfire + "^" );
				
				XMLData.Append("plrealrescold^" + thepl.plrealrescold + "^" );
				XMLData.Append("plrealresmagic^" + thepl.plrealresmagic + "^" );
				XMLData.Append("plrealrespoison^" + thepl.plrealrespoison + "^" );
				XMLData.Append("plrealresdrain^" + thepl.plrealresdrain + "^" );
				XMLData.Append("plrealresstone^" + thepl.plrealresstone + "^" );
				XMLData.Append("plrealrescrit^" + thepl.plrealrescrit + "^" );
				XMLData.Append("plrealressleep^" + thepl.plrealressleep + "^" );
				XMLData.Append("plrealresparal^" + thepl.plrealresparal + "^" );

				XMLData.Append("plchancecut^" + thepl.plchancecut + "^" );
				XMLData.Append("plchancestun^" + thepl.plchancestun + "^" );
				
				
				XMLData.Append("plchancecritbase^" + thepl.plchancecritbase + "^" );
				XMLData.Append("plchancecritreal^" + thepl.plchancecritreal + "^" );
				
				XMLData.Append("plchancestone^" + thepl.plchancestone + "^" );
				
				XMLData.Append("pldam_slice_min^" + thepl.pldam_slice_min + "^" );
				XMLData.Append("pldam_slice_max^" + thepl.pldam_slice_max + "^" );

				XMLData.Append("pldam_pierce_min^" + thepl.pldam_pierce_min + "^" );
				XMLData.Append("pldam_pierce_max^" + thepl.pldam_pierce_max + "^" );

				XMLData.Append("pldam_bludg_min^" + thepl.pldam_bludg_min + "^" );
				XMLData.Append("pldam_bludg_max^" + thepl.pldam_bludg_max + "^" );

				XMLData.Append("pldam_fire_min^" + thepl.pldam_fire_min + "^" );
				XMLData.Append("pldam_fire_max^" + thepl.pldam_fire_max + "^" );

				XMLData.Append("pldam_cold_min^" + thepl.pldam_cold_min + "^" );
				XMLData.Append("pldam_cold_max^" + thepl.pldam_cold_max + "^" );
				XMLData.Append("pldam_cold_slow^" + thepl.pldam_cold_slow + "^" );

				XMLData.Append("pldam_elec_min^" + thepl.pldam_elec_min + "^" );
				XMLData.Append("pldam_elec_max^" + thepl.pldam_elec_max + "^" );

				XMLData.Append("pldam_magic_min^" + thepl.pldam_magic_min + "^" );
				XMLData.Append("pldam_magic_max^" + thepl.pldam_magic_max + "^" );

				XMLData.Append("pldam_poison_min^" + thepl.pldam_poison_min + "^" );
				XMLData.Append("pldam_poison_max^" + thepl.pldam_poison_max + "^" );

				XMLData.Append("pldam_drain_min^" + thepl.pldam_drain_min + "^" );
				XMLData.Append("pldam_drain_max^" + thepl.pldam_drain_max + "^" );

				XMLData.Append("pllifesteal^" + thepl.pllifesteal + "^" );
				
				XMLData.Append("plbaseundead_boost^" + thepl.plbaseundead_boost + "^" );
				XMLData.Append("plrealundead_boost^" + thepl.plrealundead_boost + "^" );

				XMLData.Append("plbaseAC_slice^" + thepl.plbaseAC_slice + "^" );
				XMLData.Append("plbaseAC_pierce^" + thepl.plbaseAC_pierce + "^" );
				XMLData.Append("plbaseAC_bludg^" + thepl.plbaseAC_bludg + "^" );
				
				XMLData.Append("plAC_slice^" + thepl.plAC_slice + "^" );
				XMLData.Append("plAC_pierce^" + thepl.plAC_pierce + "^" );
				XMLData.Append("plAC_bludg^" + thepl.plAC_bludg + "^" );
				
				XMLData.Append("platwillaction_name^" + thepl.platwillaction_name + "^" );
				
				XMLData.Append("platwillaction_weaponid^" + thepl.platwillaction_weaponid + "^" );
				XMLData.Append("platwillaction_actionid^" + thepl.platwillaction_actionid + "^" );
				
				
				XMLData.Append("plquickactions^");
				// Quick actions have their own helper, and their layout inside the field follows
				// it.
				append_xmldata_with_quickactionlist(thepl.plquickactions);
				XMLData.Append("^");
				
				XMLData.Append("plskilllevels^");
				append_xmldata_by_intlist(thepl.plskilllevels );
				XMLData.Append("^");
				
				XMLData.Append("plskillincrementallearnings^");
				append_xmldata_by_intlist(thepl.plskillincrementallearnings );
				XMLData.Append("^");
				
				XMLData.Append("plskillcooldailytracker^");
				append_xmldata_by_intlist(thepl.plskillcooldailytracker  );
				XMLData.Append("^");
				
				XMLData.Append("plspelllevels^");
				append_xmldata_by_intlist(thepl.plspelllevels );
				XMLData.Append("^");
				
				XMLData.Append("plspellincrementallearnings^");
				append_xmldata_by_intlist(thepl.plspellincrementallearnings );
				XMLData.Append("^");

				XMLData.Append("facts_deaths^" + thepl.facts_deaths + "^" );
				XMLData.Append("facts_mobkills^" + thepl.facts_mobkills + "^" );
				XMLData.Append("facts_damage_taken^" + thepl.facts_damage_taken + "^" );
				XMLData.Append("facts_damage_dealt^" + thepl.facts_damage_dealt + "^" );


			}
			
		}


		// The random seeder value is the final entry, written after all player blocks.
		XMLData.Append("rseeder^" + theparty.rseeder + "^" );

	}
	
	
	
	
	

	/// <summary>
	/// Saves the live party, not PlayerPrefs, into the active savegame slot's file.
	/// </summary>
	public void save_active_party_into_xml_file(){
		

		// Passing false skips the PlayerPrefs reload, so the current in-memory Gamedata is what
		// gets written.
		compile_backup_data_savegameslot(false);
		
		// Masking must come after compiling and before writing, so the file receives the
		// XOR-masked text and not the plain one.
		toggle_mask_data();
	
		write_xml_savegame_data_to_file(savegameslot);
	}

	/// <summary>
	/// Fills XMLData from the slot's save file, or from PlayerPrefs if no file exists, and stamps
	/// in the current backup_description_string. It then masks the text and writes it to
	/// backupslot. It returns whatever write_backup_data reports, and false also logs a warning.
	/// </summary>
	public bool execute_backup_procedure(){
		// When the file at the normal path exists, it is read and unmasked, and only the leading
		// description is swapped before the data is masked again.
		if(System.IO.File.Exists(give_normal_filepath_for_savegame(savegameslot))){// there is a savedgame there. so copy the contents in the xmldata

			read_xml_savegame_data_from_file(savegameslot);// this puts the data in xml data.


			// Masking is its own inverse, so calling it on data read as masked gives back the
			// plain "key^value^" text.
			toggle_mask_data();// this untoggles the data in XML data


			// The scan stops after the first 60 characters and keeps only the first two carets.
			// The first ends the key "backup_description_string" and the second ends the old
			// description.
			static_longstring = XMLData.ToString();
			int index1 = -1;
			int index2 = -1;
			// The key is 25 characters long, so the first caret sits at index 25 and the second at
			// 26 plus the description length. The second caret is found only while the old
			// description has at most 33 characters.
			for(int i = 0 ; i < Mathf.Min(static_longstring.Length , 60) ; i ++){
				if(static_longstring[i].Equals('^') ){
					if(index1 == -1 ){
						index1  = i;
					} else if (index2 == -1){
						index2  = i;
					}
				}
			}

			// Both carets are needed to know where the old description ends. With the old text
			// "old", index2 is 29, and everything from index 30 onward is kept after the new
			// description.
			if (index1 >  -1 & index2 > -1){
				XMLData = new StringBuilder(string.Empty );
				// The new string is rebuilt as the description key, the current
				// backup_description_string and the untouched rest of the save, so every other
				// field is carried over exactly as read.
				XMLData.Append("backup_description_string^" + backup_description_string + "^" + static_longstring.Substring( index2 + 1 , static_longstring.Length - index2 - 1 ));
			} else {
				// If the two carets are not found, only a log is written, and XMLData keeps the
				// unmasked text with its old description.
				Debug.Log("could not locate two ^: " + static_longstring.Substring(0, Mathf.Min(static_longstring.Length, 60)));
			}

			// Re-masking leaves XMLData in the masked form that the backup writer receives,
			// whether or not the description swap took place.
			toggle_mask_data();


		} else if(System.IO.File.Exists(give_old_filepath_for_savegame(savegameslot))){// there is a savedgame there. so copy the contents in the xmldata
			
			// The same read, unmask, swap and re-mask steps are used when a file exists only at
			// the older path.
			read_xml_savegame_data_from_file(savegameslot);// this puts the data in xml data.

			toggle_mask_data();// this untoggles the data in XML data
			
			
			static_longstring = XMLData.ToString();
			int index1 = -1;
			int index2 = -1;
			for(int i = 0 ; i < Mathf.Min(static_longstring.Length , 60) ; i ++){
				if(static_longstring[i].Equals('^') ){
					if(index1 == -1 ){
						index1  = i;
					} else if (index2 == -1){
						index2  = i;
					}
				}
			}
			
			if (index1 >  -1 & index2 > -1){
				XMLData = new StringBuilder(string.Empty );
				XMLData.Append("backup_description_string^" + backup_description_string + "^" + static_longstring.Substring( index2 + 1 , static_longstring.Length - index2 - 1 ));
			} else {
				Debug.Log("could not locate two ^: " + static_longstring.Substring(0, Mathf.Min(static_longstring.Length, 60)));
			}
			
			toggle_mask_data();

		} else {// no old savegame found. just write


			// With no save file at either path, the backup is built from PlayerPrefs instead.
			Debug.Log("about to read savegame from PLAYERPREFS because file did NOT exist for slot " + savegameslot);
			
			// True makes compile_backup_data_savegameslot reload party data from PlayerPrefs
			// first. The compiled text already starts with the current description, so no swap is
			// needed.
			compile_backup_data_savegameslot(true);// load from playerprefs xml


			Debug.Log("xmldata compiled, starting with: " + XMLData.ToString().Substring(0 , Mathf.Min( 30, XMLData.ToString().Length)));

			// All three branches end with one toggle, so XMLData is masked when write_backup_data
			// is called for backupslot below.
			toggle_mask_data();

		}

		// now the xmldata contains the (for the player) decoded data from either playerprefs OR the old storedgame file
		// we can simply put a custom description at the front and write the data into the backup slot.
	
		if(write_backup_data(backupslot)){
			// True is returned only when write_backup_data reports success for backupslot.
			return true;
		} else {
			Debug.LogWarning("backup procedure aborted, write_backup returned FALSE");
			return false;
		}
	}


	/// <summary>
	/// Reads the backup slot into XMLData and writes that text, without toggling the mask, into the
	/// active savegame slot. It returns true only when both the read succeeds and the slot number
	/// is valid.
	/// </summary>
	public bool execute_restore_procedure(){


		// The read is relied on to fill XMLData. If it fails, nothing is written and the active
		// save stays as it was.
		if(read_backup_data(backupslot)){
			//at this point the backup xmldata contains all the (for the player encoded ) data.



			if(savegameslot > -1 & savegameslot < 15){
				// Only slots 0 to 14 are accepted. The check uses a non-short-circuit &, but both
				// sides are plain comparisons, so the result is the same.
				write_xml_savegame_data_to_file(savegameslot);
				return true;
			} else {// obv an important error here. better not load.
				Debug.LogError("could not save to savegame slot because slot selected is: "  + savegameslot );
				// An out-of-range slot sets any_error as well as returning false, so other code
				// watching that flag can see the failure.
				any_error = true;
				return false;
			}

		} else {
			Debug.LogWarning("restore procedure aborted, read_backup_data returned FALSE");
			return false;
		}

	}

	void test_string_stuff(){
	}

	
	
	/// <summary>
	/// XORs every character of XMLData with a repeating key and puts the result back into XMLData.
	/// Because (c ^ k) ^ k == c, one call masks and a second call restores, so callers must keep
	/// track of which state the builder is in.
	/// </summary>
	void toggle_mask_data(){
		
		// The current text is copied to SecondaryXMLData first, because XMLData is replaced by an
		// empty builder and refilled from that copy.
		SecondaryXMLData = new StringBuilder(XMLData.ToString() );
		XMLData = new StringBuilder( string.Empty );
		
		
		// actual coding and decoding here:
		string restring = "hackersarecodersthatdonthavetheskillstomakegamesBRO";
		
		// The output has the same length as the input, one character out for each character in, so
		// an empty XMLData stays empty.
		for (int i = 0 ; i < SecondaryXMLData.Length ; i ++){
			
			// The key index wraps by i modulo the key length, so with a key of length n, data
			// index n reuses key index 0. XOR of two chars gives an int, which is cast back to a
			// 16-bit char.
			XMLData.Append((char)(SecondaryXMLData[i] ^ restring[i % restring.Length]));
		}
		
		
		
		
	}
	
}
