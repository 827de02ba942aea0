/*
 * Runs the party's resting loop, the walk-on teleport and fight hand-off, and the quest-driven
 * edits applied to a map on entry. Resting repeats one tick at a time: resting() schedules itself
 * again through going_through_timed_sequence, sequencetrigger and sequence_instructions. Each tick
 * it can end on the chosen goal, on a nearby monster group noticed by a perception roll, or on a
 * fight raised by passive actions. TeleportBtn_clicked and prepare_for_fight do not act at once;
 * they set the same three timed-sequence fields, and the later steps execute_teleporting_command,
 * execute_chaosteleport and the fight-label growth run when that step is due.
 * execute_questtriggered_mapchanges checks each entry impact's quest-status rules and, when all
 * hold, changes quests, spawner counts, tiles, teleport points and light sources of the loaded
 * map.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SpriteTile;
using UnityEngine.UI;

public partial class WorldInput : MonoBehaviour {

	/// <summary>
	/// Rolls a percentage from 70 to 120 and scales partyskill by it. Four Range(0,10) draws give
	/// 0..9 each, so the base is 70..106, and Range(1,100) gives 1..99, adding 0..14 only above 85.
	/// For example, partyskill 40 with a 88% roll gives 40*88/100 = 35 after integer division. The
	/// wizard-eye strength is added on top whenever the party's spell duration is positive.
	/// </summary>
	private int calculate_perception_fluctuationoutcome(int partyskill, bool add_wizard_eyespell){

		skillperc_cpf = 70

			+ UnityEngine.Random.Range(0,10)  //rarely above 100
			+ UnityEngine.Random.Range(0,10) //rarely above 100
			+ UnityEngine.Random.Range(0,10) //rarely above 100
			+ UnityEngine.Random.Range(0,10) //rarely above 100
			        
			        + Mathf.Max(0, UnityEngine.Random.Range(1,100) - 85) //the extra 15% of the curve 
			;
		skillroll_cpf = partyskill*skillperc_cpf/100;

		if (party.wizardeyespellduration >  0){
			skillroll_cpf = skillroll_cpf + party.wizardeyespellstrength;
		}
		
		return skillroll_cpf;
	}
	
	private void resting(){
		// restcounter counts rest ticks since the rest began; options 4 and 5 and the 10000 cap
		// below read it.
		restcounter++;
		
		// Parsed as (restcounter % 30) / 3, giving 0..9, which cycles the header text every three
		// ticks; for example, tick 17 gives 17/3 = 5. header_r needs at least ten entries.
		fullstops_r = restcounter % 30/3;
		RestingProgressLabel.GetComponent<Text>().text = "RESTING\n" + header_r[fullstops_r];

		someonelefttorecoverHP_r = false;
		someonelefttorecoverSP_r = false;

		// Only living members count. SP counts as recoverable only if the map allows SP
		// regeneration or that member can overcome the block, so option 2 cannot wait forever on a
		// blocked map.
		for (int i = 0; i < 6 ; i++) {
			if (players[i].plhp > 0){
				hp_r = players[i].plhp;
				sp_r = players[i].plsp;
				hpmax_r = players[i].plhpmax;
				spmax_r = players[i].plspmax;
				
				if (hp_r < hpmax_r){
					someonelefttorecoverHP_r = true;
				}
				if (sp_r < spmax_r & (themap.map_allows_for_sp_regen == true | players[i].can_this_player_overcome_manarecoveryblock() == true)){
					someonelefttorecoverSP_r = true;
				}
			}
		}
		
		breakitoff_r = false;
		danger_r = false;

		// Options: 0 waits for a clock tick, 1 for full HP, 2 for full SP, 3 for both, 4 for more
		// than 15 ticks and 5 for more than 60 ticks. If the goal is already met, the rest ends on
		// the first tick.
		if (rest_option_selected == 0) {
			// Since & binds tighter than |, this reads (tick 267 and outdoors) or (tick 141 and
			// indoors) of a 280-long cycle. The increment moves totalgametime off the matching
			// value.
			if (party.totalgametime % 280 == 267 & themap.is_this_outdoor_map == true |
			    party.totalgametime % 280 == 141 & themap.is_this_outdoor_map == false) {
				breakitoff_r = true;
				party.totalgametime++;
			}
		} else if (rest_option_selected == 1) {
			if (someonelefttorecoverHP_r == false) {
				breakitoff_r = true;
			}
		} else if (rest_option_selected == 2) {
				if (someonelefttorecoverSP_r == false) {
				breakitoff_r = true;
			}
		} else if (rest_option_selected == 3) {
				if (someonelefttorecoverHP_r == false & someonelefttorecoverSP_r == false) {
				breakitoff_r = true;
			}
		} else if (rest_option_selected == 4) {
				if (restcounter > 15) {
				breakitoff_r = true;
			}
		} else if (rest_option_selected == 5) {
				if (restcounter > 60) {
				breakitoff_r = true;
			}
		}

        // closest_monstergroup returns y = 99 when no group exists, so only a group within
        // Manhattan distance 4 gets a detection roll.
        Int2 closest_mGroup = closest_monstergroup();
		if (closest_mGroup.y < 5){
            pskill_r = party.partyskill_highestpl_and_aggregate_rating(10);
			partyskill_r = (int)((float)pskill_r.y);
			mgrouptype_index_r = mon_ref.give_monstergrouptype_index(party.mgrTypename[closest_mGroup.x]);
			detect_complexity_r = mon_ref.monstergroups[mgrouptype_index_r].quietness;
			difficulty = DM.GetComponent<SaveLoadScript>().what_is_difficulty();
			// Difficulty scales how hard the group is to notice: factor 79 + 7*difficulty. For
			// example, quietness 50 at difficulty 2 gives 50*93/100 = 46.
			diff_setting_Factor_r = 79 + (7 * difficulty);
			detect_complexity_r =  detect_complexity_r * diff_setting_Factor_r/100;

			skillroll_r = calculate_perception_fluctuationoutcome(partyskill_r,true);
            // Floors the roll at 5 so a weak party still has a real chance in the boosts below.
            skillroll_r = Mathf.Max(skillroll_r, 5);

			// Four independent chances of Range(0,100) > 90 (values 91..99, so 9 in 100). Each one
			// multiplies the roll by 3/2 with integer math; for example, 20 becomes 30 and then
			// 45.
			for (int i = 0; i < 4 ; i++) {
					if (UnityEngine.Random.Range(0,100) > 90){
						skillroll_r = skillroll_r *3/2;
					}
			}
			
			// A noticed group ends the rest with a warning instead of a plain stop, and counts as
			// skill use for possible skill gain.
			if (skillroll_r > detect_complexity_r){
					breakitoff_r = true;
					danger_r = true;
					party.check_for_skillgain_in_combined_skilluse(10,difficulty);
			}
		}
		
		// The 10000-tick cap ends a rest whose goal never comes true.
		if (restcounter > 10000 | breakitoff_r == true){
			if (danger_r == true){
				rest_stopped_monstersnear();
			} else {
				stop_rest();
			}
		} else {

			if (DM.GetComponent<SaveLoadScript>().known_areas_shaded == true){
				clear_visibility_overrides();
				update_visibility(1);
			}

			// Passive actions may start fights. If fights is positive afterward, the rest ends and
			// the fight announcement replaces the next rest tick.
			playerpassiveactionoutcome();
			
			if (fights > 0){
				stop_rest();
				prepare_for_fight();
			} else {
				// Schedules the next call of resting() after restdelay seconds through the
				// timed-sequence dispatcher.
				going_through_timed_sequence = true;
				sequencetrigger = Time.time + restdelay;
				sequence_instructions = "resting";
			}
		}
	}

	/// <summary>
	/// Both branches block main-button clicks and set the safety key state first. Normal maps
	/// announce the fight after 0.2s, while maps whose encounters only teleport play lightning and
	/// teleport sounds, show the map's teleport message unless popups are hidden, and schedule the
	/// chaos teleport after 2.2s.
	/// </summary>
	private void prepare_for_fight(){
		
		if (DM.GetComponent<SaveLoadScript>().force_memory_collection == true) {
			clean_memory();
		}

		if (themap.do_encounters_just_teleport == false){
			accepting_mainBtn_clicks = false;
			SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
			Music_mgr.stop_music();
            clear_pathfinding_variables();
            clear_crosshair();
            MapBtn.SetActive(false);

            going_through_timed_sequence = true;
			sequencetrigger = Time.time + 0.2f;
			sequence_instructions = "announce_fight";
			
		} else {
			accepting_mainBtn_clicks = false;
			SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
            //no stoping music and sounds. This will be dealt with when teleportation is done to enforce that 

            clear_pathfinding_variables();
            clear_crosshair();
			going_through_timed_sequence = true;
			sequencetrigger = Time.time + 2.2f;
			sequence_instructions = "perform_chaosteleport";
			LoadingPopupPanel.SetActive(false);
			if (DM.GetComponent<SaveLoadScript>().hide_all_popups == false){
				SceneMgr.GetComponent<PopupManager>().popup_MapMood(string.Empty + themap.teleport_message,false,string.Empty);
			}
			
			Music_mgr.play_spell_sound("lightning");
			Music_mgr.play_spell_sound("teleport");
		}
	}

	/// <summary>
	/// The party's map stays the same; only its position becomes the map's where_to_teleport.
	/// Monster groups are cleared before the map reloads at the new spot through
	/// enter_tilemap_as_load.
	/// </summary>
	private void execute_chaosteleport(){
		SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
		
		party.posx = themap.where_to_teleport.x;
		party.posy = themap.where_to_teleport.y;
		
		clearmonstergroups();
		enter_tilemap_as_load(party.currentmap,party.posx,party.posy,true,false);
	}

	public void display_death_message(){
		MessageText.GetComponent<Text>().text = "You awaken to Parnosz' voice.";
		counter_till_message_cleared = 1;
	}

	private void rest_stopped_monstersnear(){
		MessageText.GetComponent<Text>().text = "You hear enemies nearby!";
		counter_till_message_cleared = 9;
		stop_rest();
	}
	
	/// <summary>
	/// Leaves rest mode, resets the option to -1 (none chosen) and hides the panel. It then
	/// re-checks actionable tiles at the party's position.
	/// </summary>
	private void stop_rest(){
		in_rest_mode = false;
        rest_option_selected = -1;
        RestingPanel.SetActive(false);
		check_for_actionable_tiles(false);
	}

	public void RestAborted_clicked(){
		MessageText.GetComponent<Text>().text = "You break off your rest.";
		counter_till_message_cleared = 9;
		stop_rest();
	}

	/// <summary>
	/// Scans the parallel mgrposx/mgrposy lists for the smallest Manhattan distance and returns
	/// (index, distance). The default (-1, 99) comes back when the lists are empty or all groups
	/// are 99 or more away. With strict &lt;, ties keep the lower index.
	/// </summary>
	private Int2 closest_monstergroup(){
        Int2 closest = new Int2(-1,99);

		for (int i = 0,iLen = party.mgrposx.Count; i < iLen; i++) {
				
				int distance = Mathf.Abs(party.posx - party.mgrposx[i]) +  Mathf.Abs(party.posy - party.mgrposy[i]);
				
				if (distance < closest.y){
						closest.y = distance;
						closest.x = i;
				}
		}
        return closest;
    }

	private void execute_teleporting_command(){
		SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
		LoadingPopupPanel.SetActive(false);
		// The fourth argument is true only when sequence_detail is 1, which TeleportBtn_clicked
		// sets for a change to another map and clears to 0 for a move within the same map.
		enter_tilemap(party.currentmap,party.posx,party.posy,sequence_detail ==1,false);
	}



	/// <summary>
	/// Only moves the party and chooses the next step; the map is entered later by the timed step
	/// "teleporting", or by "saving_then_mapchange" when autosave is on. A point whose cinematic is
	/// Wortasarrival skips all of this and hands control to the scene manager.
	/// </summary>
	public void TeleportBtn_clicked(){

		if (accepting_mainBtn_clicks == true) {
			SceneMgr.GetComponent<SceneManagement>().change_key_active("enter or leave",false);

			if (themap.teleportpoints[affected_teleportpoint_index].commence_cinematic.Equals("Wortasarrival")){
				Music_mgr.play_spell_sound("teleport");
				SceneMgr.GetComponent<SceneManagement>().go_to_Wortasarrival();
			} else {
							
			enter_map_instructions = "normal";
			accepting_mainBtn_clicks = false;
			SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
			LoadingPopupPanel.SetActive(true);
			LoadingPopupHintLabel.GetComponent<Text>().text = string.Empty + Wiki_mgr.give_random_hint();

			clear_all_walkbuttons();

			// The multi-spawned map's leave is recorded while party.currentmap still holds the map
			// being left.
			if (map_ref.map_data[party.currentmap].am_I_a_multispawned_map == true){
					party.record_multientry_leaving_as_last_visit(party.currentmap);
			}

			if (themap.teleportpoints[affected_teleportpoint_index].targetmap == party.currentmap ) {
				
				sequence_detail = 0;
					
				party.posx = themap.teleportpoints[affected_teleportpoint_index].targetx;
				party.posy = themap.teleportpoints[affected_teleportpoint_index].targety;
					
				// Map 58 is kept out of the autosave only in this same-map branch.
				if (DM.GetComponent<SaveLoadScript>().autosave_eachmap == true & party.currentmap != 58) {
						SavingPopupPanel.SetActive(true);
						SavingPopupHintLabel.GetComponent<Text>().text = string.Empty + Wiki_mgr.give_random_hint();
						
						going_through_timed_sequence = true;
						sequencetrigger = Time.time + 0.1f;
						sequence_instructions = "saving_then_mapchange";
				} else {
					if (party.currentmap == 58){
						Debug.Log("stopped autosave inside map 58");
					}
					
					going_through_timed_sequence = true;
					sequencetrigger = Time.time + 0.05f;
					sequence_instructions = "teleporting";
				}
			} else {

						newmapid_tbc = themap.teleportpoints[affected_teleportpoint_index].targetmap;

						sequence_detail = 1;
						
						// Monster groups of the old map are cleared before party.currentmap
						// changes.
						clearmonstergroups();
				
						if (map_ref.is_this_map_a_random_one(newmapid_tbc) == false) {
										
								party.posx = themap.teleportpoints[affected_teleportpoint_index].targetx;
								party.posy = themap.teleportpoints[affected_teleportpoint_index].targety;
								party.currentmap = newmapid_tbc;
							
								if (DM.GetComponent<SaveLoadScript>().autosave_eachmap == true) {
										SavingPopupPanel.SetActive(true);
										SavingPopupHintLabel.GetComponent<Text>().text = string.Empty + Wiki_mgr.give_random_hint();
										
										going_through_timed_sequence = true;
										sequencetrigger = Time.time + 0.1f;
										sequence_instructions = "saving_then_mapchange";
								} else {
										going_through_timed_sequence = true;
										sequencetrigger = Time.time + 0.05f;
										sequence_instructions = "teleporting";
								}
						} else {

							// For a random map, the party position is set to -1,-1 below and
							// enter_map_instructions tells the loader whether to rebuild a known
							// dungeon or create a new one.
							therebefore_tbc = party.was_random_map_ever_visited_and_then_flip_to_TRUE(newmapid_tbc);

							if (therebefore_tbc == true) {
								enter_map_instructions = "re-build random dungeon visited before";
								
								if (DM.GetComponent<SaveLoadScript>().autosave_eachmap == true) {
									SavingPopupPanel.SetActive(true);
									SavingPopupHintLabel.GetComponent<Text>().text = string.Empty + Wiki_mgr.give_random_hint();
									
									going_through_timed_sequence = true;
									sequencetrigger = Time.time + 0.1f;
									sequence_instructions = "saving_then_mapchange";
								} else {
									going_through_timed_sequence = true;
									sequencetrigger = Time.time + 0.05f;
									sequence_instructions = "teleporting";
								}
							} else {
								enter_map_instructions = "create random dungeon";
								
								// The origin map and position are stored before posx, posy and
								// currentmap are overwritten below. A first entry to a random
								// dungeon never autosaves.
								rdm_map_entered_FROM_mapid = party.currentmap;
								rdm_map_entered_FROM_posx = party.posx;
								rdm_map_entered_FROM_posy = party.posy;
								
								going_through_timed_sequence = true;
								sequencetrigger = Time.time + 0.05f;
								sequence_instructions = "teleporting";
							}	
								party.posx = -1;
								party.posy = -1;
								party.currentmap = newmapid_tbc;
						}
					}

				if (TeleportBtnText.GetComponent<Text>().text.Equals("TELEPORT") |  TeleportBtnText.GetComponent<Text>().text.Equals("TELEPORT")) {
					Music_mgr.play_spell_sound("teleport");
				}
			}

		} else {
			Debug.LogError("not accepting clicks but TELEPORT was clicked");
		}
	}


	/// <summary>
	/// Resets the fight count and replaces the removal, participant, spawner-origin and location
	/// lists with new empty ones.
	/// </summary>
	public void clear_fightvariables(){
		fights = 0;
		index_of_mgroups_to_remove_and_undraw = new List<int>();
		fightparticipants_mgrouptypeindex = new List<int>();
		fightparticipants_spawnerorigin = new List<int>();
		fightlocation_tiles = new List<TileInfo>();
	}

    private void highlight_attackers_and_commence_fight(){

			Music_mgr.play_encounter_sound();

		// Ascending order lets grow_fightlabel_then_call_fight remove groups from the highest
		// index down, so each removal leaves the lower indexes still pointing at the right groups.
		index_of_mgroups_to_remove_and_undraw.Sort(); //from low to very high, then look outside this function for the inversion
			
		fightpopupcounter = 1;
		grow_fightlabel_then_call_fight();
		waiting_for_fightcommencement = true;
		FightPopupPanel.SetActive(true);
	}
	
	/// <summary>
	/// Called again each time fightwait_next_step comes due. Starting from counter 1, the scale
	/// goes 0.4, 0.6, 0.8, 1.0 and 1.2, then holds at 1.2 for one more step (counter 7, capped by
	/// Min). The call after that, with the counter above 6, removes the groups and switches to the
	/// fight scene.
	/// </summary>
	private void grow_fightlabel_then_call_fight(){
		if (fightpopupcounter > 6) {
			waiting_for_fightcommencement = false;
			
			// Walks the sorted list backward so removing a group does not shift the indexes still
			// to be removed.
			for (int i = index_of_mgroups_to_remove_and_undraw.Count - 1; i > -1; i--) {
				undraw_monstergroup(index_of_mgroups_to_remove_and_undraw[i]);
				w_functions.remove_mgroup(index_of_mgroups_to_remove_and_undraw[i]);
			}

				if (waiting_for_crosshair_removal == true){
					waiting_for_crosshair_removal = false;
					clear_crosshair();
				}
	
			// Keeps the last location tile whose tile id is not -1, and stays (-1,-1) if none
			// qualifies.
			Int2 encounterFloorCat = new Int2(-1,-1);
			for (int i = 0; i < fightlocation_tiles.Count ; i++) {
				TileInfo check = fightlocation_tiles[i];
				if (check.tile != -1){
					TileInfo update = fightlocation_tiles[i];
					encounterFloorCat = new Int2(update.set,fightlocation_tiles[i].tile);
				}
			}


            // Layer 0 gives the floor under the party and layer 1 gives the feature there. Both
            // are passed to the fight scene as (set, tile) pairs.
            party_floor = Tile.GetTile(new Int2(party.posx, party.posy), 0);

            party_feature = Tile.GetTile(new Int2(party.posx, party.posy), 1);

            SceneMgr.GetComponent<SceneManagement>().go_to_fight_scene(fightparticipants_mgrouptypeindex,
				                        fightparticipants_spawnerorigin, themap.map_allows_for_sp_regen,
                                                                       map_ref.map_data[party.currentmap].fight_obstacle_chances, new Int2(party_floor.set, party_floor.tile), new Int2(party_feature.set, party_feature.tile), encounterFloorCat);
		} else {
			fightpopupcounter++;
			float thesize = 0.2f*(Mathf.Min(6,fightpopupcounter));
			for (int i = 0; i < 4 ; i++) {
				// With force_boring_text set, the labels jump straight to full size 1.2 on each
				// step instead of growing.
				if (SceneMgr.GetComponent<SceneManagement>().force_boring_text == false){
					FightLabels[i].transform.localScale = new Vector3(thesize,thesize,thesize); 
				} else {
					FightLabels[i].transform.localScale = new Vector3(1.2f,1.2f,1.2f); 
				}
			}
			fightwait_next_step = Time.time + 0.12f;
		}
	}


	/// <summary>
	/// Each impact applies only if every requirement list holds. An empty list imposes nothing, so
	/// an impact with no requirements always applies. Statuses compared are "unknown", "open",
	/// "fulfilled" and "rewarded".
	/// </summary>
	public void execute_questtriggered_mapchanges(){

		for (int i = 0; i < themap.impacts_on_mapentry.Count ; i++) {
			
			oneimpact_eqtmc = themap.impacts_on_mapentry[i];
			
			bool everything_agrees = true;
			
				to_be_unkown = oneimpact_eqtmc.quests_that_are_requirements_to_be_ungiven;
				for (int k = 0; k < to_be_unkown.Count ; k++) {
						if (party.what_is_queststatus(to_be_unkown[k]).Equals("unknown") == false){
								everything_agrees = false;
						}
				}

				to_be_open = oneimpact_eqtmc.quests_that_are_requirements_to_be_open;
					for (int k = 0; k < to_be_open.Count ; k++) {
						if (party.what_is_queststatus(to_be_open[k]).Equals("open") == false){
							everything_agrees = false;
						}
					}

					to_be_fulfilled = oneimpact_eqtmc.quests_that_are_requirements_to_be_completed_but_unrewarded;
					for (int k = 0; k < to_be_fulfilled.Count ; k++) {
						if (party.what_is_queststatus(to_be_fulfilled[k]).Equals("fulfilled") == false){
							everything_agrees = false;
						}
					}
					
				to_be_rewarded = oneimpact_eqtmc.quests_that_are_requirements_to_be_rewarded;
					for (int k = 0; k < to_be_rewarded.Count ; k++) {
						if (party.what_is_queststatus(to_be_rewarded[k]).Equals("rewarded") == false){
							everything_agrees = false;
						}
					}

					// Open or fulfilled both pass here; unknown and rewarded fail.
					to_be_UNrewarded = oneimpact_eqtmc.quests_that_are_requirements_to_be_UNrewarded; //open or fulfilled is unrewarded
					for (int k = 0; k < to_be_UNrewarded.Count ; k++) {
					if (party.what_is_queststatus(to_be_UNrewarded[k]).Equals("open") == false & party.what_is_queststatus(to_be_UNrewarded[k]).Equals("fulfilled") == false ){
						everything_agrees = false;
					}
				}

					to_be_DONE_whether_or_not_rewarded = oneimpact_eqtmc.quests_that_are_requirements_to_be_completed_or_rewarded;
					for (int k = 0; k < to_be_DONE_whether_or_not_rewarded.Count ; k++) {
						if (party.what_is_queststatus(to_be_DONE_whether_or_not_rewarded[k]).Equals("rewarded") == false 
						    & party.what_is_queststatus(to_be_DONE_whether_or_not_rewarded[k]).Equals("fulfilled") == false ){
							everything_agrees = false;
						}
					}

					

					to_be_UNKNOWN_OR_OPEN = oneimpact_eqtmc.quests_that_are_requirements_to_be_NOT_completed_or_rewarded;
					for (int k = 0; k < to_be_UNKNOWN_OR_OPEN.Count ; k++) {
						if (party.what_is_queststatus(to_be_UNKNOWN_OR_OPEN[k]).Equals("open") == false 
						    & party.what_is_queststatus(to_be_UNKNOWN_OR_OPEN[k]).Equals("unknown") == false ){
							everything_agrees = false;
						}
					}
			
			if (everything_agrees == true){
					
				// Rewards are applied first, then quests are fulfilled, then new quests start, in
				// the list order of each.
				for (int k = 0; k < oneimpact_eqtmc.quests_this_rewards.Count ; k++) {
						rewards_eqtmc = quest_ref.what_is_gold_and_exp_gain_from_quest_reward(oneimpact_eqtmc.quests_this_rewards[k]);
						party.update_partyquest_as_rewarded(oneimpact_eqtmc.quests_this_rewards[k],rewards_eqtmc[0],rewards_eqtmc[1],DM.GetComponent<SaveLoadScript>().what_is_difficulty());
				}
					
					for (int k = 0; k < oneimpact_eqtmc.quests_this_completes.Count ; k++) {
						party.update_quest_as_fulfilled(oneimpact_eqtmc.quests_this_completes[k],false);
					}
					
					for (int k = 0; k < oneimpact_eqtmc.quests_this_starts.Count ; k++) {
						party.register_new_quest_and_timestamp(oneimpact_eqtmc.quests_this_starts[k]);
					}
					
					// For each listed spawner index below the map's spawner count, the kill count
					// is raised to maxever_spawnedgroups if it is lower. An index at or beyond the
					// count only logs a warning.
					if (oneimpact_eqtmc.deactivate_spawners == true){
						for (int k = 0; k < oneimpact_eqtmc.deactivate_what_spawners.Count ; k++) {
							spawnerindex_eqtmc = oneimpact_eqtmc.deactivate_what_spawners[k];
							
							if (themap.monsterspawners.Count > spawnerindex_eqtmc){
								monskilledeverfromthisspawner_eqtmc = what_is_spawncount(party.currentmap,spawnerindex_eqtmc);
								if (monskilledeverfromthisspawner_eqtmc < themap.monsterspawners[spawnerindex_eqtmc].maxever_spawnedgroups){
									party.override_spawnergroupkill(spawnerindex_eqtmc,themap.monsterspawners[spawnerindex_eqtmc].maxever_spawnedgroups);
								}
							} else {

								Debug.LogWarning("deactivating more spawners than present: #" + spawnerindex_eqtmc );
							}
						}
					}
				
				if (oneimpact_eqtmc.changes_tiles == true){
						for (int k = 0; k < oneimpact_eqtmc.tiles_it_removes.Count ; k++) {
								// Entries are split on 'x' as layer x X x Y; for example, "1x12x7"
								// deletes the layer-1 tile at (12,7). Each entry needs at least
								// three parts.
								tiledata_eqtmc = oneimpact_eqtmc.tiles_it_removes[k].Split('x');
								layerid_eqtmc = 0;
								xcoord_eqtmc = 0;
								ycoord_eqtmc = 0;
						if (int.TryParse(tiledata_eqtmc[0].ToString(),out layerid_eqtmc ) & int.TryParse(tiledata_eqtmc[1].ToString(),out xcoord_eqtmc ) &  int.TryParse(tiledata_eqtmc[2].ToString(),out ycoord_eqtmc ) ) {
									Tile.DeleteTile(new Int2(xcoord_eqtmc,ycoord_eqtmc),layerid_eqtmc);
								} else {
							Debug.LogError("un-parseable tile_remove data in mapentryimpact: " + oneimpact_eqtmc.tiles_it_removes[k]);
								}
						}

						for (int k = 0; k < oneimpact_eqtmc.tiles_it_sets.Count ; k++) {
								// Set entries add the set and tile ids: layer x X x Y x set x
								// tile, five parts.
								tiledata_eqtmc = oneimpact_eqtmc.tiles_it_sets[k].Split('x');
								layerid_eqtmc = 0;
								xcoord_eqtmc = 0;
								ycoord_eqtmc = 0;
								setid_eqtmc = 0;
								tileid_eqtmc = 0;
							if (int.TryParse(tiledata_eqtmc[0].ToString(),out layerid_eqtmc ) & int.TryParse(tiledata_eqtmc[1].ToString(),out xcoord_eqtmc ) &  int.TryParse(tiledata_eqtmc[2].ToString(),out ycoord_eqtmc )  & int.TryParse(tiledata_eqtmc[3].ToString(),out setid_eqtmc ) & int.TryParse(tiledata_eqtmc[4].ToString(),out tileid_eqtmc ) ) {
									Tile.SetTile(new Int2(xcoord_eqtmc,ycoord_eqtmc),layerid_eqtmc, new TileInfo(setid_eqtmc,tileid_eqtmc));
									// For set 10, the tile id is mapped to a 1-based trigger
									// number by range. For example, 0..11 gives 1..12, 60..83
									// gives 1..24, and tile 45 gives 45-39 = 6. An id outside
									// every range leaves the trigger at 0 and only logs an error.
									if ( setid_eqtmc == 10 ){
											trigger_eqtmc = 0;
											if (tileid_eqtmc > -1 & tileid_eqtmc < 12 ){
													trigger_eqtmc = tileid_eqtmc+1;
											} else if (tileid_eqtmc > 19 & tileid_eqtmc < 32 ){
													trigger_eqtmc = tileid_eqtmc-19;
											} else if (tileid_eqtmc > 39 & tileid_eqtmc < 52 ){
													trigger_eqtmc = tileid_eqtmc-39;
											} else if (tileid_eqtmc > 59 & tileid_eqtmc < 84 ){
													trigger_eqtmc = tileid_eqtmc-59;
											} else if (tileid_eqtmc > 99 & tileid_eqtmc < 108 ){
													trigger_eqtmc = tileid_eqtmc-99;
											} else if (tileid_eqtmc > 119 & tileid_eqtmc < 127 ){
													trigger_eqtmc = tileid_eqtmc-119;
											} else if (tileid_eqtmc > 139 &  tileid_eqtmc < 144 ){
													trigger_eqtmc = tileid_eqtmc-139;
											} else if (tileid_eqtmc > 159 &  tileid_eqtmc < 172 ){
													trigger_eqtmc = tileid_eqtmc-159;
											} else if (tileid_eqtmc > 179 &  tileid_eqtmc < 186 ){
													trigger_eqtmc = tileid_eqtmc-179;
											}
											if (trigger_eqtmc > 0) {					
													Tile.SetTrigger(new Int2(xcoord_eqtmc,ycoord_eqtmc),layerid_eqtmc, trigger_eqtmc);
											} else {
													Debug.LogError("dynamically set tile from system set #10, tileid "+tileid_eqtmc+" but not within the expected ranges, so could not set trigger.");
											}
									}

								} else {
								Debug.LogError("un-parseable tile_set data in mapentryimpact: " + oneimpact_eqtmc.tiles_it_sets[k]);
								}
						}
						
				} else {
                   
						// With changes_tiles false, listed tile entries are ignored and only
						// counted in a warning.
						if (oneimpact_eqtmc.tiles_it_removes.Count + oneimpact_eqtmc.tiles_it_sets.Count > 0){
							Debug.LogWarning("not requesting tile changes, but listing sets/removes: "+ oneimpact_eqtmc.tiles_it_sets.Count +"/"+oneimpact_eqtmc.tiles_it_removes.Count);
						}
				}
				
				if (oneimpact_eqtmc.removes_teleportpoints == true){
						for (int k = 0; k < oneimpact_eqtmc.teleports_it_removes.Count ; k++) {
							// Entries are "X@Y". Every teleport point at that position is removed,
							// and the backward loop keeps RemoveAt from skipping the element after
							// a removed one.
							tpdata_eqtmc = oneimpact_eqtmc.teleports_it_removes[k].Split('@');
							xcoord_eqtmc = 100;
							ycoord_eqtmc = 100;
							
							if (int.TryParse(tpdata_eqtmc[0].ToString(),out xcoord_eqtmc ) &  int.TryParse(tpdata_eqtmc[1].ToString(),out ycoord_eqtmc ) ) {
								for (int j = themap.teleportpoints.Count - 1; j > -1; j--) {
									if (themap.teleportpoints[j].posx == xcoord_eqtmc & themap.teleportpoints[j].posy == ycoord_eqtmc){
										themap.teleportpoints.RemoveAt(j);
							}
						}
								
							} else {
								Debug.LogError("un-parseable remove_tp data in mapentryimpact: " + oneimpact_eqtmc.teleports_it_removes[k]);
					}
						}
				} else { 
						if (oneimpact_eqtmc.teleports_it_removes.Count > 0){
							Debug.LogWarning("not requesting teleport point removals, but listing: "+ oneimpact_eqtmc.teleports_it_removes.Count);
						}
				}
								
				if (oneimpact_eqtmc.adds_teleportpoints == true){		
						for (int k = 0; k < oneimpact_eqtmc.teleports_it_adds.Count ; k++) {
							// Entries have seven '@' parts: X, Y, a TRUE/FALSE flag matched
							// without regard to case, a text part passed through unparsed, target
							// X, target Y and target map.
							tpdata_eqtmc = oneimpact_eqtmc.teleports_it_adds[k].Split('@');
							xcoord_eqtmc = 100;
							ycoord_eqtmc = 100;
							targetx_eqtmc = 100;
							targety_eqtmc = 100;
							targetmap_eqtmc = 0;
							
							if (int.TryParse(tpdata_eqtmc[0].ToString(),out xcoord_eqtmc ) & 
							    int.TryParse(tpdata_eqtmc[1].ToString(),out ycoord_eqtmc ) & 
							    (tpdata_eqtmc[2].ToUpper().Equals("FALSE") | tpdata_eqtmc[2].ToUpper().Equals("TRUE")) &
							    				int.TryParse(tpdata_eqtmc[4].ToString(),out targetx_eqtmc ) &
							    				int.TryParse(tpdata_eqtmc[5].ToString(),out targety_eqtmc ) &
							    				int.TryParse(tpdata_eqtmc[6].ToString(),out targetmap_eqtmc )																								
							    ){
								themap.teleportpoints.Add(new TeleportpointClass(xcoord_eqtmc,ycoord_eqtmc, tpdata_eqtmc[2].ToUpper().Equals("TRUE")  ,string.Empty + tpdata_eqtmc[3], targetx_eqtmc, targety_eqtmc,targetmap_eqtmc ));
						} else {
								Debug.LogError("un-parseable add_tp data in mapentryimpact: " + oneimpact_eqtmc.teleports_it_adds[k]);
					}
						}
				} else { 
						if (oneimpact_eqtmc.teleports_it_adds.Count > 0){
							Debug.LogWarning("not requesting teleport point adds, but listing: "+ oneimpact_eqtmc.teleports_it_adds.Count);
						}
				}

		if (oneimpact_eqtmc.adds_lightsources == true){		
						for (int k = 0; k < oneimpact_eqtmc.lightsources_it_adds.Count ; k++) {
							// Entries are X x Y x intensity split on 'x'. They add to the loaded
							// map's light source list.
							tiledata_eqtmc = oneimpact_eqtmc.lightsources_it_adds[k].Split('x');
							xcoord_eqtmc = 0;
							ycoord_eqtmc = 0;
							intensity_eqtmc = 0;
							
							if (int.TryParse(tiledata_eqtmc[0].ToString(),out xcoord_eqtmc ) & int.TryParse(tiledata_eqtmc[1].ToString(),out ycoord_eqtmc )  & int.TryParse(tiledata_eqtmc[2].ToString(),out intensity_eqtmc )){
								themap.lightsources.Add(new LightsourceClass(xcoord_eqtmc,ycoord_eqtmc, intensity_eqtmc ));
							} else {
								Debug.LogError("un-parseable add_light data in mapentryimpact: " + oneimpact_eqtmc.lightsources_it_adds[k]);
							}
						}
		} else { 
						if (oneimpact_eqtmc.lightsources_it_adds.Count > 0){
							Debug.LogWarning("not requesting lightsource adds, but listing: "+ oneimpact_eqtmc.lightsources_it_adds.Count);
						}
				}
			}
		}
	}
}
