/*
 * Saves the party and its players into PlayerPrefs (the PreviewLabs implementation, through the
 * alias) one step per call, and reads small preview values back for a savegame slot. The save
 * method is called again and again with a step and a substep. Each case writes one group of fields
 * under keys prefixed with "DoC_party<slot>_", then records the next step in save_step and
 * save_substep and sets the waiting flags and timer, so the steps run spaced out in time. Two
 * steps loop over an index held in substep (random maps and the six player slots), step 25 flushes
 * PlayerPrefs, and any step without a case hands off to a completion routine. The preview methods
 * either scan an XML savegame file split on '^' or read the same prefs keys that the save writes.
 */
using UnityEngine;
using System.Collections.Generic;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public partial class SaveLoadScript : XML_Parser
{
	/// <summary>
	/// Writes one slice of the party's save state per call, chosen by step and, for steps 14 and
	/// 20, by substep. When a step finishes, it stores the position of the next call in save_step
	/// and save_substep, sets waiting_for_what to "slow_safe", raises waiting_on_timer and leaves
	/// waiting_timertrigger as the time to wait for. A looping step keeps save_step unchanged and
	/// bumps save_substep instead, so the same case runs again with the next index.
	/// </summary>
	public void save_all_partydata_stepbystep_DONTUSE(int step, int substep)
	{
		// Only the default case clears this, so reaching a step without a case skips the
		// scheduling at the end and no further step is queued.
		bool step_was_full_completed = true;
		// Cleared by cases 14 and 20 while they still have indices to process; while it is false,
		// the next call repeats the same step with substep + 1 instead of moving on to step + 1.
		bool substep_was_full_completed = true;
		// theparty is fetched again from Gamedata on every call, so each step writes the party
		// data as it stands at that moment, not as it was at step 0.
		theparty = GetComponent<Gamedata>().party_data;

		// Every key for this slot shares this prefix, e.g. slot 2 gives "DoC_party2_currentmap"
		// and "DoC_party2_pl3_playername"; the preview methods below build the same strings to
		// read the values back.
		string prefs_prefix = "DoC_party" + savegameslot + "_";
		string prefs_key ="";

		// Default delay before the next step; case 0 raises it to 0.15 seconds and every other
		// case keeps 0.04 seconds.
		waiting_timertrigger = Time.time + 0.04f;



		switch (step)
		{
		// Step 0 writes nothing; it only gives a longer pause before the first write.
		case 0: waiting_timertrigger = Time.time + 0.15f; break;

		case 1:
		{
			// Marks the slot as occupied before any of its data is written, whatever the slot held
			// before.
			savegameslot_in_use[savegameslot] = true;	//just overwrite whatever was there

			save_overarching_data(false);


			// Scalars for flags, gold, map, position and time are written directly here;
			// list-valued fields go through the save_*_as_array helpers in later steps, each under
			// its own key.
			prefs_key = prefs_prefix + "god_singleplayerrun";   PlayerPrefs.SetBool(prefs_key, theparty.god_singleplayerrun);
			 
			prefs_key = prefs_prefix + "partygold";   PlayerPrefs.SetInt(prefs_key, theparty.partygold);
			prefs_key = prefs_prefix + "currentmap";   PlayerPrefs.SetInt(prefs_key, theparty.currentmap);
			prefs_key = prefs_prefix + "placename";   PlayerPrefs.SetString(prefs_key, theparty.placename);

			prefs_key = prefs_prefix + "posx";   PlayerPrefs.SetInt(prefs_key, theparty.posx);
			prefs_key = prefs_prefix + "posy";   PlayerPrefs.SetInt(prefs_key, theparty.posy);
			prefs_key = prefs_prefix + "smalltimecount";   PlayerPrefs.SetInt(prefs_key, theparty.smalltimecount);

			prefs_key = prefs_prefix + "totalgametime";   PlayerPrefs.SetInt(prefs_key, theparty.totalgametime);
			prefs_key = prefs_prefix + "dungeon_run_active";   PlayerPrefs.SetBool(prefs_key, theparty.dungeon_run_active);


			break;
		}

		case 2:
		{
			// Quest status comes from handover_complete_queststatus_array() rather than from a
			// field, so what is stored is whatever that call returns at this step.
			prefs_key = prefs_prefix + "queststatus";   save_stringlist_as_array(prefs_key, theparty.handover_complete_queststatus_array());
			break;
		}

		case 3:
		{
			prefs_key = prefs_prefix + "questtimestamp";   save_intlist_as_array(prefs_key, theparty.questtimestamp);
			break;
		}

		case 4:
		{
			prefs_key = prefs_prefix + "artefactsfound";   save_stringlist_as_array(prefs_key, theparty.artefactsfound);
			break;
		} 

		case 5:
		{
			prefs_key = prefs_prefix + "teleportpointset";   save_intlist_as_array(prefs_key, theparty.teleportpointset);
			break;
		}

		case 6:
		{
			prefs_key = prefs_prefix + "just_take_items_after_fight";	PlayerPrefs.SetBool(prefs_key, theparty.just_take_items_after_fight);

			prefs_key = prefs_prefix + "last_used_rest_option_id";	PlayerPrefs.SetInt(prefs_key, theparty.last_used_rest_option_id);

			//spells
			prefs_key = prefs_prefix + "lightspellduration";   PlayerPrefs.SetInt(prefs_key, theparty.lightspellduration);
			prefs_key = prefs_prefix + "lightspellstrength";   PlayerPrefs.SetInt(prefs_key, theparty.lightspellstrength);
			prefs_key = prefs_prefix + "lightspellduration_initial";   PlayerPrefs.SetInt(prefs_key, theparty.lightspellduration_initial);
			prefs_key = prefs_prefix + "wizardeyespellduration";   PlayerPrefs.SetInt(prefs_key, theparty.wizardeyespellduration);
			prefs_key = prefs_prefix + "wizardeyespellstrength";   PlayerPrefs.SetInt(prefs_key, theparty.wizardeyespellstrength);
			prefs_key = prefs_prefix + "wizardeyespellduration_initial";   PlayerPrefs.SetInt(prefs_key, theparty.wizardeyespellduration_initial);
			prefs_key = prefs_prefix + "invisibilityspellduration";   PlayerPrefs.SetInt(prefs_key, theparty.invisibilityspellduration);
			prefs_key = prefs_prefix + "invisibilityspellstrength";   PlayerPrefs.SetInt(prefs_key, theparty.invisibilityspellstrength);
			prefs_key = prefs_prefix + "invisibilityspellduration_initial";   PlayerPrefs.SetInt(prefs_key, theparty.invisibilityspellduration_initial);
			break;
		}

		case 7:
		{
			// Party inventory and stash each get a full step of their own and are written with the
			// Itemclass list helper.
			prefs_key = prefs_prefix + "partyinvitems";   save_Itemclasslist_as_array(prefs_key, theparty.partyinvitems);
			break;
		}

		case 8:
		{
			prefs_key = prefs_prefix + "partystashitems";   save_Itemclasslist_as_array(prefs_key, theparty.partystashitems);
			break;
		}

		case 9:
		{
			// Gathers every shop key written in this step, so that "shopdatakeys" lists exactly
			// the per-shop keys saved here.
			List<string> shopkeys = new List<string>();

			foreach(KeyValuePair<string, List<Itemclass>> dictionaryline in theparty.shopitems)
			{
				string shopmaptokenkey = dictionaryline.Key;
				shopkeys.Add(shopmaptokenkey);

				// Each shop gets two keys built from its dictionary key: "shopitems_<key>" for the
				// item list and "shoplastvisited_<key>" for the last-visit value.
				prefs_key = prefs_prefix + "shopitems_" + shopmaptokenkey;   save_Itemclasslist_as_array(prefs_key, dictionaryline.Value);

				prefs_key = prefs_prefix + "shoplastvisited_" + shopmaptokenkey;

				// shop_lastvisited is a separate dictionary and may lack a shop that shopitems
				// has; in that case -100000 is written, so the last-visit key still exists for
				// every saved shop.
				if(theparty.shop_lastvisited.ContainsKey(shopmaptokenkey))
				{
					PlayerPrefs.SetInt(prefs_key, theparty.shop_lastvisited[shopmaptokenkey]);
				}
				else
				{
					Debug.LogWarning("shopitems saved but had no LASTVISIT entry. created empty: " + dictionaryline.Key); 
					PlayerPrefs.SetInt(prefs_key, (-100000));
				}
			}

			//what shop items are saved at all?
			prefs_key = prefs_prefix + "shopdatakeys";   save_stringlist_as_array(prefs_key, shopkeys);

			break;
		}

		case 10:
		{ 
			prefs_key = prefs_prefix + "invorstashshown";   PlayerPrefs.SetString(prefs_key, theparty.invorstashshown);

			// fightpositionx and fightpositiony are stored as two parallel int lists under
			// separate keys.
			prefs_key = prefs_prefix + "fightpositionx";   save_intlist_as_array(prefs_key, theparty.fightpositionx);
			prefs_key = prefs_prefix + "fightpositiony";   save_intlist_as_array(prefs_key, theparty.fightpositiony);
			break;
		}

		case 11:
		{
			// The three knownnpcs lists are parallel and are written in the same step, so they are
			// always saved together.
			prefs_key = prefs_prefix + "knownnpcs_NPCid";   save_intlist_as_array(prefs_key, theparty.knownnpcs_NPCid);
			prefs_key = prefs_prefix + "knownnpcs_mapid";   save_intlist_as_array(prefs_key, theparty.knownnpcs_mapid);
			prefs_key = prefs_prefix + "knownnpcs_lasttime_talked_to";   save_intlist_as_array(prefs_key, theparty.knownnpcs_lasttime_talked_to);
			break;
		}

		case 12:
		{
			prefs_key = prefs_prefix + "drawnmapsknown";   save_intlist_as_array(prefs_key, theparty.drawnmapsknown);
			prefs_key = prefs_prefix + "maps_visited";   save_boollist_as_array(prefs_key, theparty.maps_visited);
			// mapknowledge is a three-level bool list and has its own helper.
			prefs_key = prefs_prefix + "mapknowledge";   save_3dim_boollist_as_array(prefs_key, theparty.mapknowledge);
			break;
		}

		case 13:
		{
			// The randommap_entered_before flags are saved one step before the maps themselves,
			// and their Count sets how many substeps step 14 runs.
			prefs_key = prefs_prefix + "randommap_entered_before";   save_boollist_as_array(prefs_key, theparty.randommap_entered_before);
			break;
		}

		case 14:
		{
			// substep is used as the random map id. Example: with Count 3, the calls with substep
			// 0, 1 and 2 each handle one map and clear the completion flag, and the call with
			// substep 3 skips this block, so the step counts as finished and step 15 follows with
			// substep 0.
			if(substep < theparty.randommap_entered_before.Count)
			{
				substep_was_full_completed = false;

				// A map is written only if it was entered, has an entry in randommaps_saved and is
				// listed in rdm_mapids_that_changed_since_loaded_state; otherwise its key for this
				// slot is not touched in this run.
				if(theparty.randommap_entered_before[substep])
				{
					if(theparty.randommaps_saved.ContainsKey(substep))
					{

						if(rdm_mapids_that_changed_since_loaded_state.Contains(substep))
						{
							// The key carries the map id, e.g. map 2 is stored under
							// "randommaps_saved_map2" after the slot prefix.
							prefs_key = prefs_prefix + "randommaps_saved_map" + substep;   save_rdm_mapdata_as_stringarray(prefs_key, theparty.randommaps_saved[substep]);
						}

					}
					else
					{
						// The map is skipped but the substep still advances, so the loop goes on
						// with the next id.
						Debug.LogWarning("cannot save rdm map " + substep + ". randommap_entered_before says TRUE but randommaps_saved does not contain that Key (yet?).");
					}
				}
			}

			break;
		}

		case 15:
		{
			// The three multientry lists are written together as parallel int lists.
			prefs_key = prefs_prefix + "multientry_current_pos_x";   save_intlist_as_array(prefs_key, theparty.multientry_current_pos_x);
			prefs_key = prefs_prefix + "multientry_current_pos_y";   save_intlist_as_array(prefs_key, theparty.multientry_current_pos_y);
			prefs_key = prefs_prefix + "multientry_map_last_visited";   save_intlist_as_array(prefs_key, theparty.multientry_map_last_visited);
			break;
		}

		case 16:
		{
			// Indices 0 to 3 are read directly, so each of the three conversation collections
			// needs at least four entries here.
			prefs_key = prefs_prefix + "conversationtopics0";  save_stringlist_as_array(prefs_key, theparty.conversationtopics[0]);
			prefs_key = prefs_prefix + "conversationtopics1";  save_stringlist_as_array(prefs_key, theparty.conversationtopics[1]);
			prefs_key = prefs_prefix + "conversationtopics2";  save_stringlist_as_array(prefs_key, theparty.conversationtopics[2]);
			prefs_key = prefs_prefix + "conversationtopics3";  save_stringlist_as_array(prefs_key, theparty.conversationtopics[3]);

			prefs_key = prefs_prefix + "conversationtopicwhenheard0"; save_intlist_as_array(prefs_key, theparty.conversationtopicwhenheard[0]);
			prefs_key = prefs_prefix + "conversationtopicwhenheard1"; save_intlist_as_array(prefs_key, theparty.conversationtopicwhenheard[1]);
			prefs_key = prefs_prefix + "conversationtopicwhenheard2"; save_intlist_as_array(prefs_key, theparty.conversationtopicwhenheard[2]);
			prefs_key = prefs_prefix + "conversationtopicwhenheard3"; save_intlist_as_array(prefs_key, theparty.conversationtopicwhenheard[3]);

			prefs_key = prefs_prefix + "conversationtopiclastused0";  save_intlist_as_array(prefs_key, theparty.conversationtopiclastused[0]);
			prefs_key = prefs_prefix + "conversationtopiclastused1";  save_intlist_as_array(prefs_key, theparty.conversationtopiclastused[1]);
			prefs_key = prefs_prefix + "conversationtopiclastused2";  save_intlist_as_array(prefs_key, theparty.conversationtopiclastused[2]);
			prefs_key = prefs_prefix + "conversationtopiclastused3";  save_intlist_as_array(prefs_key, theparty.conversationtopiclastused[3]);
			break;
		}

		//the most relevant doublelists
		case 17:
		{
			prefs_key = prefs_prefix + "monsterspawnerdata"; save_2dim_intlist_as_array(prefs_key, theparty.monsterspawnerdata);
			prefs_key = prefs_prefix + "rdmfindscleared"; save_2dim_stringlist_as_array(prefs_key, theparty.rdmfindscleared);
			prefs_key = prefs_prefix + "specialfindscleared"; save_2dim_intlist_as_array(prefs_key, theparty.specialfindscleared);
			prefs_key = prefs_prefix + "usabletilesvisited"; save_2dim_stringlist_as_array(prefs_key, theparty.usabletilesvisited);
			prefs_key = prefs_prefix + "doorsunlocked"; save_2dim_stringlist_as_array(prefs_key, theparty.doorsunlocked);
			prefs_key = prefs_prefix + "doorkeys";   save_2dim_intlist_as_array(prefs_key, theparty.doorkeys);
			prefs_key = prefs_prefix + "chestslooted"; save_2dim_stringlist_as_array(prefs_key, theparty.chestslooted);
			prefs_key = prefs_prefix + "secretpassagesrevealed"; save_2dim_stringlist_as_array(prefs_key, theparty.secretpassagesrevealed);
			prefs_key = prefs_prefix + "trainingsunlocked"; save_2dim_stringlist_as_array(prefs_key, theparty.trainingsunlocked);

			// skillsknown and spellsknown are flat bool lists, even though they sit among the
			// two-level data of this step.
			prefs_key = prefs_prefix + "skillsknown";   save_boollist_as_array(prefs_key, theparty.skillsknown);
			prefs_key = prefs_prefix + "spellsknown";   save_boollist_as_array(prefs_key, theparty.spellsknown);
			prefs_key = prefs_prefix + "spellbooks";   save_2dim_stringlist_as_array(prefs_key, theparty.spellbooks);
			break;
		}

		case 18:
		{
			// The mgr* lists are parallel per-entry lists and are all written in this one step.
			prefs_key = prefs_prefix + "monskilled";   save_intlist_as_array(prefs_key, theparty.monskilled);
			prefs_key = prefs_prefix + "mgrTypename";   save_stringlist_as_array(prefs_key, theparty.mgrTypename);
			prefs_key = prefs_prefix + "mgrposx";   save_intlist_as_array(prefs_key, theparty.mgrposx);
			prefs_key = prefs_prefix + "mgrposy";   save_intlist_as_array(prefs_key, theparty.mgrposy);
			prefs_key = prefs_prefix + "mgrspottedparty";   save_boollist_as_array(prefs_key, theparty.mgrspottedparty);
			prefs_key = prefs_prefix + "mgrspotted_by_party";   save_boollist_as_array(prefs_key, theparty.mgrspotted_by_party);
			prefs_key = prefs_prefix + "mgrspawneroriginID";   save_intlist_as_array(prefs_key, theparty.mgrspawneroriginID);
			prefs_key = prefs_prefix + "mgrspawnermapID";   save_intlist_as_array(prefs_key, theparty.mgrspawnermapID);
			break;
		}

		case 19:
		{
			//party knowledge
			prefs_key = prefs_prefix + "partyknowledgesuffix";   save_intlist_as_array(prefs_key, theparty.partyknowledgesuffix);
			prefs_key = prefs_prefix + "partyknowledgeprefix";   save_intlist_as_array(prefs_key, theparty.partyknowledgeprefix);
			prefs_key = prefs_prefix + "partyknowledgecond";   save_intlist_as_array(prefs_key, theparty.partyknowledgecond);
			break;
		}

		case 20:
		{
			// substep is the party slot index: six players (0 to 5) are written one per call, and
			// the call with substep 6 skips this block and ends the step.
			if(substep < 6)
			{
				substep_was_full_completed = false;
				Playerclass player = new Playerclass();

				int whichplayer = substep;

				// If player_data is shorter, e.g. Count 4, substeps 4 and 5 only log this warning
				// and the loop still advances, so any existing "pl4_" and "pl5_" keys for the slot
				// keep their old values.
				if(GetComponent<Gamedata>().player_data.Count < (whichplayer + 1))
				{
					Debug.LogWarning("error. trying to save player " + whichplayer + " but gamedata has no playerclass array that long !! not saving player...");
				}
				else
				{ 
					// The Playerclass created above is replaced here by the Gamedata entry; only
					// that entry's values are written.
					player = GetComponent<Gamedata>().player_data[whichplayer];

					// Each key carries "pl" and the index, e.g. player 1 gives
					// "DoC_party<slot>_pl1_plhp"; the preview methods below read playername,
					// plclass, plpic_index and plclasslevel from these same keys.
					prefs_key = prefs_prefix + "pl" + whichplayer + "_god_invisible";   PlayerPrefs.SetBool(prefs_key, player.god_invisible);


					prefs_key = prefs_prefix + "pl" + whichplayer + "_playername";   PlayerPrefs.SetString(prefs_key, player.playername);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_pllevel";   PlayerPrefs.SetInt(prefs_key, player.pllevel);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plclasslevel";   PlayerPrefs.SetInt(prefs_key, player.plclasslevel);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_pllevelups";   PlayerPrefs.SetInt(prefs_key, player.pllevelups);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plleveluppoints";   PlayerPrefs.SetInt(prefs_key, player.plleveluppoints);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plexp";   PlayerPrefs.SetInt(prefs_key, player.plexp);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plexpfornextlevel";   PlayerPrefs.SetInt(prefs_key, player.plexpfornextlevel);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plclass";   PlayerPrefs.SetInt(prefs_key, player.plclass);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plpic_index";   PlayerPrefs.SetInt(prefs_key, player.plpic_index);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_is_male";   PlayerPrefs.SetBool(prefs_key, player.is_male);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_playerfeats";   save_stringlist_as_array(prefs_key, player.playerfeats);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_guildgifts";   save_intlist_as_array(prefs_key, player.guildgifts);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_playerequipment";   save_Itemclasslist_as_array(prefs_key, player.playerequipment);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_playerequipmenttracker";   save_stringlist_as_array(prefs_key, player.playerequipmenttracker);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plweaponhands";   PlayerPrefs.SetInt(prefs_key, player.plweaponhands);

					// Current and saved versions of the automatic-combat settings are stored under
					// separate keys (plautomatic_* and plsavedautomatic_*).
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plautomatic_heal";   PlayerPrefs.SetBool(prefs_key, player.plautomatic_heal);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plsavedautomatic_heal";   PlayerPrefs.SetBool(prefs_key, player.plsavedautomatic_heal);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plautomatic_magic_cap";   PlayerPrefs.SetInt(prefs_key, player.plautomatic_magic_cap);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plsavedautomatic_magic_cap";   PlayerPrefs.SetInt(prefs_key, player.plsavedautomatic_magic_cap);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plautomatic_main_tactic";   PlayerPrefs.SetString(prefs_key, player.plautomatic_main_tactic);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plsavedautomatic_main_tactic";   PlayerPrefs.SetString(prefs_key, player.plsavedautomatic_main_tactic);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plautomatic_use_cooldowns";   PlayerPrefs.SetBool(prefs_key, player.plautomatic_use_cooldowns);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plsavedautomatic_use_cooldowns";   PlayerPrefs.SetBool(prefs_key, player.plsavedautomatic_use_cooldowns);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plautomatic_use_sprint";   PlayerPrefs.SetBool(prefs_key, player.plautomatic_use_sprint);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plsavedautomatic_use_sprint";   PlayerPrefs.SetBool(prefs_key, player.plsavedautomatic_use_sprint);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plautomatic_QArestriction";   PlayerPrefs.SetBool(prefs_key, player.plautomatic_QArestriction);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plautomaticinterrupt";   PlayerPrefs.SetString(prefs_key, player.plautomaticinterrupt);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plsavedautomaticinterrupt";   PlayerPrefs.SetString(prefs_key, player.plsavedautomaticinterrupt);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plautoactivated";   PlayerPrefs.SetBool(prefs_key, player.plautoactivated);

					prefs_key = prefs_prefix + "pl" + whichplayer + "_fightstartposition_relative_x";   PlayerPrefs.SetInt(prefs_key, player.fightstartposition_relative_x);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_fightstartposition_relative_y";   PlayerPrefs.SetInt(prefs_key, player.fightstartposition_relative_y);

					prefs_key = prefs_prefix + "pl" + whichplayer + "_plhp";   PlayerPrefs.SetInt(prefs_key, player.plhp);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plbasehpmax";   PlayerPrefs.SetInt(prefs_key, player.plbasehpmax);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plhpmax";   PlayerPrefs.SetInt(prefs_key, player.plhpmax);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plsp";   PlayerPrefs.SetInt(prefs_key, player.plsp);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plbasespmax";   PlayerPrefs.SetInt(prefs_key, player.plbasespmax);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plspmax";   PlayerPrefs.SetInt(prefs_key, player.plspmax);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plhpsmallcount";   PlayerPrefs.SetInt(prefs_key, player.plhpsmallcount);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plspsmallcount";   PlayerPrefs.SetInt(prefs_key, player.plspsmallcount);

					prefs_key = prefs_prefix + "pl" + whichplayer + "_plhpregen";   PlayerPrefs.SetInt(prefs_key, player.plhpregen);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plbasehpregen";   PlayerPrefs.SetInt(prefs_key, player.plbasehpregen);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plspregen";   PlayerPrefs.SetInt(prefs_key, player.plspregen);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plbasespregen";   PlayerPrefs.SetInt(prefs_key, player.plbasespregen);

					prefs_key = prefs_prefix + "pl" + whichplayer + "_plbasespeed";   PlayerPrefs.SetInt(prefs_key, player.plbasespeed);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plrealspeed";   PlayerPrefs.SetInt(prefs_key, player.plrealspeed);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plbaseevade";   PlayerPrefs.SetInt(prefs_key, player.plbaseevade);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plrealevade";   PlayerPrefs.SetInt(prefs_key, player.plrealevade);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plattackspeed";   PlayerPrefs.SetInt(prefs_key, player.plattackspeed);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plattackrange";   PlayerPrefs.SetInt(prefs_key, player.plattackrange);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plbasetohit";   PlayerPrefs.SetInt(prefs_key, player.plbasetohit);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plrealtohit";   PlayerPrefs.SetInt(prefs_key, player.plrealtohit);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plhpperkill";   PlayerPrefs.SetInt(prefs_key, player.plhpperkill);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plspperkill";   PlayerPrefs.SetInt(prefs_key, player.plspperkill);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plspeedperkill";   PlayerPrefs.SetInt(prefs_key, player.plspeedperkill);

					// Base and real values of stats and resistances are both stored, each under
					// its own key.
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plbaseSTR";   PlayerPrefs.SetInt(prefs_key, player.plbaseSTR);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plrealSTR";   PlayerPrefs.SetInt(prefs_key, player.plrealSTR);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plbaseDEX";   PlayerPrefs.SetInt(prefs_key, player.plbaseDEX);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plrealDEX";   PlayerPrefs.SetInt(prefs_key, player.plrealDEX);

					prefs_key = prefs_prefix + "pl" + whichplayer + "_plbasereselec";   PlayerPrefs.SetInt(prefs_key, player.plbasereselec);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plbaseresfire";   PlayerPrefs.SetInt(prefs_key, player.plbaseresfire);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plbaserescold";   PlayerPrefs.SetInt(prefs_key, player.plbaserescold);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plbaseresmagic";   PlayerPrefs.SetInt(prefs_key, player.plbaseresmagic);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plbaserespoison";   PlayerPrefs.SetInt(prefs_key, player.plbaserespoison);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plbaseresdrain";   PlayerPrefs.SetInt(prefs_key, player.plbaseresdrain);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plbaseresstone";   PlayerPrefs.SetInt(prefs_key, player.plbaseresstone);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plbaserescrit";   PlayerPrefs.SetInt(prefs_key, player.plbaserescrit);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plbaseressleep";   PlayerPrefs.SetInt(prefs_key, player.plbaseressleep);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plbaseresparal";   PlayerPrefs.SetInt(prefs_key, player.plbaseresparal);

					prefs_key = prefs_prefix + "pl" + whichplayer + "_plrealreselec";   PlayerPrefs.SetInt(prefs_key, player.plrealreselec);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plrealresfire";   PlayerPrefs.SetInt(prefs_key, player.plrealresfire);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plrealrescold";   PlayerPrefs.SetInt(prefs_key, player.plrealrescold);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plrealresmagic";   PlayerPrefs.SetInt(prefs_key, player.plrealresmagic);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plrealrespoison";   PlayerPrefs.SetInt(prefs_key, player.plrealrespoison);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plrealresdrain";   PlayerPrefs.SetInt(prefs_key, player.plrealresdrain);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plrealresstone";   PlayerPrefs.SetInt(prefs_key, player.plrealresstone);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plrealrescrit";   PlayerPrefs.SetInt(prefs_key, player.plrealrescrit);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plrealressleep";   PlayerPrefs.SetInt(prefs_key, player.plrealressleep);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plrealresparal";   PlayerPrefs.SetInt(prefs_key, player.plrealresparal);

					prefs_key = prefs_prefix + "pl" + whichplayer + "_plchancecut";   PlayerPrefs.SetInt(prefs_key, player.plchancecut);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plchancestun";   PlayerPrefs.SetInt(prefs_key, player.plchancestun);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plchancecritbase";   PlayerPrefs.SetInt(prefs_key, player.plchancecritbase);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plchancecritreal";   PlayerPrefs.SetInt(prefs_key, player.plchancecritreal);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plchancestone";   PlayerPrefs.SetInt(prefs_key, player.plchancestone);

					prefs_key = prefs_prefix + "pl" + whichplayer + "_pldam_slice_min";   PlayerPrefs.SetInt(prefs_key, player.pldam_slice_min);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_pldam_slice_max";   PlayerPrefs.SetInt(prefs_key, player.pldam_slice_max);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_pldam_pierce_min";   PlayerPrefs.SetInt(prefs_key, player.pldam_pierce_min);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_pldam_pierce_max";   PlayerPrefs.SetInt(prefs_key, player.pldam_pierce_max);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_pldam_bludg_min";   PlayerPrefs.SetInt(prefs_key, player.pldam_bludg_min);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_pldam_bludg_max";   PlayerPrefs.SetInt(prefs_key, player.pldam_bludg_max);

					prefs_key = prefs_prefix + "pl" + whichplayer + "_pldam_fire_min";   PlayerPrefs.SetInt(prefs_key, player.pldam_fire_min);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_pldam_fire_max";   PlayerPrefs.SetInt(prefs_key, player.pldam_fire_max);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_pldam_cold_min";   PlayerPrefs.SetInt(prefs_key, player.pldam_cold_min);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_pldam_cold_max";   PlayerPrefs.SetInt(prefs_key, player.pldam_cold_max);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_pldam_cold_slow";   PlayerPrefs.SetInt(prefs_key, player.pldam_cold_slow);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_pldam_elec_min";   PlayerPrefs.SetInt(prefs_key, player.pldam_elec_min);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_pldam_elec_max";   PlayerPrefs.SetInt(prefs_key, player.pldam_elec_max);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_pldam_magic_min";   PlayerPrefs.SetInt(prefs_key, player.pldam_magic_min);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_pldam_magic_max";   PlayerPrefs.SetInt(prefs_key, player.pldam_magic_max);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_pldam_poison_min";   PlayerPrefs.SetInt(prefs_key, player.pldam_poison_min);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_pldam_poison_max";   PlayerPrefs.SetInt(prefs_key, player.pldam_poison_max);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_pldam_drain_min";   PlayerPrefs.SetInt(prefs_key, player.pldam_drain_min);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_pldam_drain_max";   PlayerPrefs.SetInt(prefs_key, player.pldam_drain_max);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_pllifesteal";   PlayerPrefs.SetInt(prefs_key, player.pllifesteal);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plbaseundead_boost";   PlayerPrefs.SetInt(prefs_key, player.plbaseundead_boost);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plrealundead_boost";   PlayerPrefs.SetInt(prefs_key, player.plrealundead_boost);
 
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plbaseAC_slice";   PlayerPrefs.SetInt(prefs_key, player.plbaseAC_slice);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plbaseAC_pierce";   PlayerPrefs.SetInt(prefs_key, player.plbaseAC_pierce);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plbaseAC_bludg";   PlayerPrefs.SetInt(prefs_key, player.plbaseAC_bludg);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plAC_slice";   PlayerPrefs.SetInt(prefs_key, player.plAC_slice);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plAC_pierce";   PlayerPrefs.SetInt(prefs_key, player.plAC_pierce);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plAC_bludg";   PlayerPrefs.SetInt(prefs_key, player.plAC_bludg);

					prefs_key = prefs_prefix + "pl" + whichplayer + "_platwillaction_name";   PlayerPrefs.SetString(prefs_key, player.platwillaction_name);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_platwillaction_weaponid";   PlayerPrefs.SetInt(prefs_key, player.platwillaction_weaponid);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_platwillaction_actionid";   PlayerPrefs.SetInt(prefs_key, player.platwillaction_actionid);


					// Quick actions use their own list helper; the skill and spell lists after
					// them are flat int lists.
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plquickactions";   save_quickactionlist_as_array(prefs_key, player.plquickactions);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plskilllevels";   save_intlist_as_array(prefs_key, player.plskilllevels);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plskillincrementallearnings";   save_intlist_as_array(prefs_key, player.plskillincrementallearnings);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plskillcooldailytracker";   save_intlist_as_array(prefs_key, player.plskillcooldailytracker); 
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plspelllevels";   save_intlist_as_array(prefs_key, player.plspelllevels);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_plspellincrementallearnings";   save_intlist_as_array(prefs_key, player.plspellincrementallearnings);

					prefs_key = prefs_prefix + "pl" + whichplayer + "_facts_deaths";   PlayerPrefs.SetInt(prefs_key, player.facts_deaths);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_facts_mobkills";   PlayerPrefs.SetInt(prefs_key, player.facts_mobkills);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_facts_damage_taken";   PlayerPrefs.SetInt(prefs_key, player.facts_damage_taken);
					prefs_key = prefs_prefix + "pl" + whichplayer + "_facts_damage_dealt";   PlayerPrefs.SetInt(prefs_key, player.facts_damage_dealt);
				}
			}
			break;
		}

		// Steps 21 to 24 and 26 to 30 write nothing, but each still advances the step and waits
		// 0.04 seconds.
		case 21: break;
		case 22: break;
		case 23: break;
		case 24: break;

		case 25:
		{
			// Flush is called once, after every data step has run, so everything set in steps 1 to
			// 20 comes before it.
			PlayerPrefs.Flush();
			break;
		}

		case 26: break;
		case 27: break;
		case 28: break;
		case 29: break;
		case 30: break;

		default:
		{
			// Clearing this skips the scheduling at the end, so this call neither changes
			// save_step nor sets waiting_on_timer.
			step_was_full_completed = false;

			// regular_save_from_options_menu chooses which completion routine runs: the WorldInput
			// one when it is set, otherwise the SceneManagement one.
			if(regular_save_from_options_menu)
			{
				WorldMgr.GetComponent<WorldInput>().complete_steps_after_saving();
			}
			else {SceneMgr.GetComponent<SceneManagement>().complete_post_save_startworldscene_routines();}
			break;
		}
		}




		// Example: step 9 finishing sets save_step 10 and save_substep 0; step 14 called with
		// substep 1, with at least two random maps, sets save_step 14 and save_substep 2.
		if(step_was_full_completed)
		{
			if(substep_was_full_completed)
			{
				save_step = step + 1;
				save_substep = 0;
			}
			else
			{
				save_step = step;
				save_substep = substep + 1;
			}

			// The same flags are set after every step that has a case, so each step is followed by
			// a timed wait before the next one.
			waiting_for_what = "slow_safe";
			waiting_on_timer = true;
		}
	}



	/// <summary>
	/// Builds a preview of a savegame slot from its XML file: the map id and, for each player,
	/// name, class level, class id and portrait index. It reads the file, runs toggle_mask_data,
	/// splits XMLData on '^' into static_stringparts and scans those tokens by position with
	/// file_tag_counter, which is reset here before the scan.
	/// </summary>
	public MainMenuHandler.preview_pieces_from_savegame preview_all_bits_from_xml(int sgslot)
	{
		MainMenuHandler.preview_pieces_from_savegame preview_struct = new MainMenuHandler.preview_pieces_from_savegame();


		read_xml_savegame_data_from_file(sgslot);

		// toggle_mask_data runs between reading the file and splitting it, so the split sees
		// XMLData after that call.
		toggle_mask_data();
		static_stringparts = (XMLData).ToString().Split(new char [] {'^'});
		int split_length = static_stringparts.Length;

		// -1 means the "currentmap" token has not been met yet; player tags are ignored until
		// then.
		int playerindex = (-1);
		file_tag_counter = 0;

		while(file_tag_counter < split_length)
		{
			if(file_tag_counter < split_length)
			{
				if(playerindex == (-1))
				{ 
					if(static_stringparts[file_tag_counter].Equals("currentmap"))
					{
						preview_struct.mapid = check_tag_and_read_int("currentmap", false);

						file_tag_counter ++;
						// Finding currentmap moves playerindex to 0, so the following player tags
						// fill the first player's entries.
						playerindex ++;
					}
				}
				else
				{
					// Tags are matched by exact string equality, so "plclass" never matches
					// "plclasslevel", and the order of these tests does not change the result.
					if(static_stringparts[file_tag_counter].Equals("playername"))
					{
						// playerindex is used directly as the index into preview_struct's
						// per-player arrays.
						preview_struct.playername[playerindex] = check_tag_and_return_string("playername", false);
						// After a matched tag, this line and the increment at the end of the loop
						// each move file_tag_counter forward by one.
						file_tag_counter ++;
					}
					else if(static_stringparts[file_tag_counter].Equals("plclasslevel"))
					{
						preview_struct.playerclasslevel[playerindex] = check_tag_and_read_int("plclasslevel", false);
						file_tag_counter ++;
					}
					else if(static_stringparts[file_tag_counter].Equals("plclass"))
					{
						preview_struct.playerclass_id[playerindex] = check_tag_and_read_int("plclass", false);
						file_tag_counter ++;
					}
					else if(static_stringparts[file_tag_counter].Equals("plpic_index"))
					{
						preview_struct.plpicindex[playerindex] = check_tag_and_read_int("plpic_index", false);
						file_tag_counter ++;

						// plpic_index counts as the last tag of a player block: after it
						// playerindex moves on, so a player's name, class level and class must
						// come before its plpic_index. Example: the tokens playername, plclass,
						// plpic_index, playername fill player 0 and then start player 1.
						playerindex ++;
					}
				}
			}

			// Runs for every token, matched or not, so the scan ends once file_tag_counter reaches
			// split_length.
			file_tag_counter ++;
		}

		return preview_struct;
	}

	/// <summary>
	/// Reads the map id for a slot straight from PlayerPrefs, using the key that step 1 of the
	/// stepwise save writes; unlike preview_all_bits_from_xml, it loads no file.
	/// </summary>
	public int preview_mapid_for_savegame(int sgslot)
	{
		string prefs_key = string.Empty;
		string prefs_prefix = ("DoC_party" + sgslot + "_");
		prefs_key = prefs_prefix + "currentmap";
		return PlayerPrefs.GetInt(prefs_key);
	}

	/// <summary>
	/// Returns the class id as the first component and the portrait index as the second, both read
	/// from the per-player keys written in step 20.
	/// </summary>
	public SpriteTile.Int2 preview_classid_for_player(int sgslot, int pl)
	{
		string prefs_key = string.Empty;
		string prefs_prefix = ("DoC_party" + sgslot + "_" + "pl" + pl + "_");
		prefs_key = prefs_prefix + "plclass";   int id = PlayerPrefs.GetInt(prefs_key);
		prefs_key = prefs_prefix + "plpic_index";   int pic = PlayerPrefs.GetInt(prefs_key);
		return new SpriteTile.Int2(id, pic);
	}
	/// <summary>
	/// Reads plclasslevel for player pl in slot sgslot, with the key built as in step 20.
	/// </summary>
	public int preview_classlevel_for_player(int sgslot, int pl)
	{
		string prefs_key = string.Empty;
		string prefs_prefix = ("DoC_party" + sgslot + "_" + "pl" + pl + "_");
		prefs_key = prefs_prefix + "plclasslevel";
		return PlayerPrefs.GetInt(prefs_key);
	}
	/// <summary>
	/// Uses the same key scheme and returns the stored playername.
	/// </summary>
	public string preview_name_of_player(int sgslot, int pl)
	{
		string prefs_key = string.Empty;
		string prefs_prefix = ("DoC_party" + sgslot + "_" + "pl" + pl + "_");
		prefs_key = prefs_prefix + "playername";
		return PlayerPrefs.GetString(prefs_key);
	}
}
