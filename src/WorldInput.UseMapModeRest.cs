/// This class controls the primary gameplay phase, including the map/world view and all options from the cogwheel buttons
/// For all popup dialogs, see the PopUpManager class, which is always accessed from the dedicated SceneMgr object
/// For determining which map and where on the map a game is and managing its mechanics, see the mapdata script

using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using SpriteTile;


public partial class WorldInput: MonoBehaviour {
	
		/// <summary>
		/// Sends the party to one of two fixed spots, chosen by the status of quest 60: fulfilled
		/// or rewarded goes to map 76 at (123,83), and any other status goes to map 23 at (30,220).
		/// The fade flag is read before currentmap is overwritten, so a warp that starts on map 23
		/// loads without fading to black.
		/// </summary>
		public void WarpPowerB_go_to_castle() {	bool fadetoblack=true;
												if (party.currentmap==23) {fadetoblack=false;}
												// The single | evaluates both status lookups; either
												// of the two statuses is enough to pick the first
												// destination.
												if (party.what_is_queststatus(60).Equals("fulfilled")  | party.what_is_queststatus(60).Equals("rewarded")  ) {//upper worldtree
													party.posx=123;party.posy=83;party.currentmap=76;}
												else {//lower worldtree
													party.posx=30;party.posy=220;party.currentmap=23;}
												// Must come after currentmap is reassigned, so the
												// display name comes from the destination map rather
												// than the map being left.
												party.placename=map_ref.map_data[party.currentmap].mapdisplayname+"";
												// Monster groups are cleared and all popups hidden
												// before the new tilemap is loaded.
												clearmonstergroups();
												Music_mgr.play_spell_sound("teleport");
												SceneMgr.GetComponent<PopupManager>().hide_all_panels();
												
												// Loads the destination with the position set above;
												// the last argument is always false on this path.
												enter_tilemap_as_load(party.currentmap, party.posx, party.posy, fadetoblack, false);
												MapOptionsPanel.SetActive(false);}
	
		/// <summary>
		/// Closes only the warp panel; no other state changes.
		/// </summary>
		public void WarpExitBtn_clicked() {WarpPanel.SetActive(false);}
		
		/// <summary>
		/// Picks the warp choice to preselect: 0 when power_A is available, otherwise 1 for
		/// power_B, otherwise 2 for power_C. For example, with A and B unavailable and C available,
		/// shortcut becomes 2. When none is available it logs an error and still passes 0.
		/// </summary>
		private void show_warp_choices() {int shortcut=0;
											if (!power_A) {
											if (power_B) {shortcut=1;}
											else if (power_C) {shortcut=2;}
											else {UnityEngine.Debug.LogError("tried all 3 Kratos powers but none are available, how did it get to this screen?");}
											}
											warp_choice_clicked(shortcut);
												}
	
		/// <summary>
		/// With any_WARP below 1 only the fail sound plays and the panel stays closed; otherwise a
		/// choice is preselected before the panel is shown.
		/// </summary>
		public void warpBtn_clicked() {if (any_WARP<1) {Music_mgr.play_fail_sound();} else {show_warp_choices(); WarpPanel.SetActive(true);} }

		/// <summary>
		/// Restores the walking view after the cogwheel menu: lighting is recomputed, the party is
		/// redrawn, the key state goes back to walk view and the frame rate returns to the walking
		/// value of 20.
		/// </summary>
		public void backfrom_cogwheelmenu() {
										try_and_reset_lighting_after_change();
										w_functions.draw_party();
										SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("walk view");
										MapOptionsPanel.SetActive(false);
										set_mapwalk_framerate();}
		
		/// <summary>
		/// Clears the daylight flag and the visibility overrides first, so the following
		/// update_visibility and update_lighting calls start from scratch instead of keeping
		/// earlier overrides.
		/// </summary>
		public void try_and_reset_lighting_after_change() {daylightoff_processed=false;
															clear_visibility_overrides();
															update_visibility(1);
															update_lighting();
															}
		
		
		
		/// <summary>
		/// Flips option_safety_on; the save panel follows the flag and the load panel its opposite,
		/// so after each call exactly one of the two is active.
		/// </summary>
		public void deactivate_optionsafety() {	option_safety_on=!option_safety_on;
												AllowSavePanel.SetActive(option_safety_on);
												AllowLoadPanel.SetActive(!option_safety_on);}
		
		
		//UseBtn_clicked routine
		public void execute_USE_effect(Usable_Tile_Specs specs, Int2 specs_pos, bool success, bool register_timereset_in_partydata) {
				if (success) {
				if (specs.leverid==-1) {
				// The power node branch never calls record_usable_tile_use, even when
				// register_timereset_in_partydata is true.
				if (specs.effect.Equals("power node")) {//special cases since they don't show text nor sound: powernodes
						SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
						PowerNodePanel.SetActive(true);
						w_functions.prepare_powernode_view();
				} else {//printed text & sound
						MessageText.GetComponent<Text>().text=""+specs.successtext;
						// Starts the countdown that later clears the message text.
						counter_till_message_cleared=9;
						Music_mgr.play_nice_effect();
						// Recording the position and time is what lets UseBtn_clicked find this
						// use again through when_was_usable_tile_used_before for once-only and
						// cooldown checks.
						if (register_timereset_in_partydata) {party.record_usable_tile_use(party.currentmap, specs_pos.x, specs_pos.y);}
						// Loops over the six party slots; a member at 0 HP keeps their current
						// mana.
						if (specs.effect.Equals("mana refill")) {for (int i=0;i<6;i++) {if (players[i].plhp>0)		//zero HP= KO.  You don't get mana of health back
																							{players[i].plsp=players[i].plspmax;}}
																	// The HP/SP display is refreshed once after the
																	// loop, not per member.
																	w_functions.update_hpspdisplay();}
						else if (specs.effect.Equals("health refill")) {for (int i=0;i<6;i++) {if (players[i].plhp>0)
																							  {players[i].plhp=players[i].plhpmax;}}
																		w_functions.update_hpspdisplay();}
						else {Debug.LogWarning("unknown outcome for non-trigger USE effect: "+specs.effect);}
				}
				
				} else {MapClass.trigger_impact triggerspecs=map_ref.map_data[party.currentmap].trigger_specs[specs.leverid];
										bool benneeded=true;
										to_be_unkown=triggerspecs.quests_that_are_requirements_to_be_ungiven;
										for (int i=0;i<to_be_unkown.Count;i++) {if (!party.what_is_queststatus(to_be_unkown[i]).Equals("unknown")) {benneeded=false;}}
										to_be_open=triggerspecs.quests_that_are_requirements_to_be_open;
										for (int i=0;i<to_be_open.Count;i++) {if (!party.what_is_queststatus(to_be_open[i]).Equals("open")) {  benneeded=false;}}
										to_be_fulfilled=triggerspecs.quests_that_are_requirements_to_be_completed_but_unrewarded;
										for (int i=0;i<to_be_fulfilled.Count;i++) {if (!party.what_is_queststatus(to_be_fulfilled[i]).Equals("fulfilled")) {  benneeded=false;}}
										to_be_rewarded=triggerspecs.quests_that_are_requirements_to_be_rewarded;
										for (int i=0;i<to_be_rewarded.Count;i++) {if (!party.what_is_queststatus(to_be_rewarded[i]).Equals("rewarded")) {  benneeded=false;}}
										to_be_UNrewarded=triggerspecs.quests_that_are_requirements_to_be_UNrewarded;
										// Each quest in this list passes when it is either open or
										// fulfilled.
										for (int i=0;i<to_be_UNrewarded.Count;i++) {if (!party.what_is_queststatus(to_be_UNrewarded[i]).Equals("open")  && !party.what_is_queststatus(to_be_UNrewarded[i]).Equals("fulfilled")  ) {  benneeded=false;}}
										to_be_DONE_whether_or_not_rewarded=triggerspecs.quests_that_are_requirements_to_be_completed_or_rewarded;
										// Each quest in this list passes when it is either
										// fulfilled or rewarded.
										for (int i=0;i<to_be_DONE_whether_or_not_rewarded.Count;i++) {if (!party.what_is_queststatus(to_be_DONE_whether_or_not_rewarded[i]).Equals("rewarded")  && !party.what_is_queststatus(to_be_DONE_whether_or_not_rewarded[i]).Equals("fulfilled")  ) {  benneeded=false;}}
										
										
										// hide_all_popups suppresses the refusal text only; the
										// fail sound still plays.
										if (!benneeded) {if (!DM.GetComponent<SaveLoadScript>().hide_all_popups) {SceneMgr.GetComponent<PopupManager>().popup_MapMood(""+triggerspecs.refusal_text,false, string.Empty);}
											Music_mgr.play_fail_sound();
								
								} else {
									// An open trigger quest means the trigger is currently on, and
									// resetting it to unknown turns it off. A non-reversable
									// trigger only logs here, yet the quest lists below are still
									// applied.
									if (party.what_is_queststatus(triggerspecs.questid).Equals("open")) {//toggle possible, yes.
										if (!triggerspecs.reversable) {Debug.LogError("error. allowing reversal of non-reversable trigger #"+specs.leverid+" in map "+party.currentmap);}
										else {
										party.reset_quest_status_to_unknown(triggerspecs.questid);
										if (!triggerspecs.working_text.Equals(string.Empty) && !DM.GetComponent<SaveLoadScript>().hide_all_popups) {SceneMgr.GetComponent<PopupManager>().popup_MapMood(""+triggerspecs.working_text,false,string.Empty);}
										Music_mgr.play_spell_sound("explode");
										}
									} else {
										// For any status other than open, the trigger quest is
										// registered and timestamped, which turns the trigger on.
										party.register_new_quest_and_timestamp(triggerspecs.questid);
										if (!triggerspecs.working_text.Equals(string.Empty)  && !DM.GetComponent<SaveLoadScript>().hide_all_popups) {SceneMgr.GetComponent<PopupManager>().popup_MapMood(""+triggerspecs.working_text,false,string.Empty);}
										Music_mgr.play_spell_sound("explode");		
									}
									
									//should be always be filled with at least the quests this potentially allows but have for some reason not been started yet - this is NEW (now fully active).
									foreach (int item in triggerspecs.quests_this_toggles) {
										if (party.what_is_queststatus(item).Equals("open")) {
											party.reset_quest_status_to_unknown(item); }
										else if (party.what_is_queststatus(item).Equals("unknown")) {
											party.register_new_quest_and_timestamp(item); }
										else {Debug.LogError("unsupported questid to be toggled: "+item); }
									}
									
									// The reward lookup returns a pair: index 0 and index 1 are
									// passed on together with the current difficulty.
									for (int i=0;i<triggerspecs.quests_this_rewards.Count;i++) {
										rewards_eue=quest_ref.what_is_gold_and_exp_gain_from_quest_reward(triggerspecs.quests_this_rewards[i]);
										party.update_partyquest_as_rewarded(triggerspecs.quests_this_rewards[i], rewards_eue[0], rewards_eue[1], DM.GetComponent<SaveLoadScript>().what_is_difficulty());
									}
									
									// The lists run in a fixed order: rewards, then resets, then
									// completions, then starts. A quest listed in both resets and
									// starts is therefore reset and then registered again.
									for (int i=0;i<triggerspecs.quests_this_resets_to_ungiven.Count;i++) {
										party.reset_quest_status_to_unknown(triggerspecs.quests_this_resets_to_ungiven[i]);
									}
									
									for (int i=0;i<triggerspecs.quests_this_completes.Count;i++) {
										party.update_quest_as_fulfilled(triggerspecs.quests_this_completes[i], false);
									}
									
									for (int i=0;i<triggerspecs.quests_this_starts.Count;i++) {
										party.register_new_quest_and_timestamp(triggerspecs.quests_this_starts[i]);
									}
									
									// An empty soundname adds no sound beyond the explode effect
									// played above.
									if (!triggerspecs.soundname.Equals(string.Empty)) {Music_mgr.play_spell_sound(triggerspecs.soundname);}
									
									// Runs last, after every quest status change above has been
									// made.
									execute_questtriggered_mapchanges();
									
								}
				
				}
				} else {//failure
						// A failed use shows nosuccesstext with no sound and records nothing.
						MessageText.GetComponent<Text>().text=""+specs.nosuccesstext;
						counter_till_message_cleared=9;
				}
		}
		
		/// <summary>
		/// Handles the USE button only while main clicks are accepted. The use key is switched off
		/// first so a second tap cannot run the effect twice. One usable tile is resolved directly,
		/// several open a choice list, and none logs an error.
		/// </summary>
		public void UseBtn_clicked() {if (accepting_mainBtn_clicks)  {
										
										SceneMgr.GetComponent<SceneManagement>().change_key_active("use", false);//deactivate this key to prevent accidental double clicking
										if (usable_tiles_pos.Count==1) {
											specs=usable_tiles_info[0];specs_pos=usable_tiles_pos[0];
											// A value of -1 means the tile has no recorded use on
											// this map at this position.
											when_last_used_ubc=party.when_was_usable_tile_used_before(party.currentmap, usable_tiles_pos[0].x, usable_tiles_pos[0].y);
											if (specs.leverid==-1) {//normal case, no TRIGGER implemented
												// Once-only tiles succeed and get recorded only on
												// their first use; every later use takes the failure
												// text.
												if (specs.once_only) {
													if (when_last_used_ubc==-1) {execute_USE_effect(specs, usable_tiles_pos[0], true, true);						//FIRST USE, success.
													} else {execute_USE_effect(specs, usable_tiles_pos[0], false, false);}}							//OVERTIME, fail.
												else if (specs.needs_daily_reset) {
													// Cooldown rule: a use fails when the last use is
													// later than totalgametime minus 240. With the last
													// use at 1000, a try at 1200 fails (1000 > 960) and
													// a try at 1300 succeeds (1000 is not above 1060).
													if (when_last_used_ubc>party.totalgametime-240 && when_last_used_ubc!=-1) {execute_USE_effect(specs, usable_tiles_pos[0], false, false);		//TOO QUICK, fail
													} else {execute_USE_effect(specs, usable_tiles_pos[0], true, true);}}								//NO OR LONG ENOUGH COOLDOWN, success.
												else {execute_USE_effect(specs, usable_tiles_pos[0], true, true);}											//AVAILABLE ALWAYS yes, success.
												
											} else if (map_ref.map_data[party.currentmap].trigger_specs.ContainsKey(specs.leverid)) {
												MapClass.trigger_impact triggerspecs=map_ref.map_data[party.currentmap].trigger_specs[specs.leverid];
												// A non-reversable trigger with a recorded use shows
												// already_used_text and the fail sound instead of
												// running the effect.
												if (!triggerspecs.reversable && when_last_used_ubc!=-1) {Debug.LogWarning("i thought this was never possible, non-reversable trigger that was already on, clicked ...");
																								if (!DM.GetComponent<SaveLoadScript>().hide_all_popups) {SceneMgr.GetComponent<PopupManager>().popup_MapMood(""+triggerspecs.already_used_text,false,string.Empty);}
																								Music_mgr.play_fail_sound();
													} else {execute_USE_effect(specs, specs_pos, true, false);}
											} else {SceneMgr.GetComponent<PopupManager>().popup_MapMood("You try to operate the lever but it seems the developer forgot to make this do anything useful. Please tell him about trigger #"+specs.leverid+" in map #"+party.currentmap, false, string.Empty);//no trigger support
																								Debug.LogWarning("no trigger support, trigger #"+specs.leverid+" in map #"+party.currentmap);Music_mgr.play_hmm_sound(false);}
											
										} else if (usable_tiles_pos.Count>1) {hide_multibuttons();
																				SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
																				determine_and_show_use_multichoices();
										} else {Debug.LogError("USE button clicked but no entries in list.  map: "+party.currentmap+" and party pos: "+party.posx+" , "+party.posy);}
										
										
		} else {Debug.LogWarning("click on USE detected while mainclicks forbidden.");}}
		
	
		
		
		
		/// <summary>
		/// Stores the current size before snapping to the target, so Flip_camsize_back can restore
		/// it.
		/// </summary>
		private void Flip_camsize_once(float quicktarget) {mapmode_quickflipstartcamsize=TheCamera.GetComponent<Camera>().orthographicSize;
					TheCamera.GetComponent<Camera>().orthographicSize=quicktarget;
				}
				
		/// <summary>
		/// Restores the saved size and hides the hint panel that MapBtn_clicked showed.
		/// </summary>
		private void Flip_camsize_back() {TheCamera.GetComponent<Camera>().orthographicSize=mapmode_quickflipstartcamsize;
										RecallingMapPopupPanel.SetActive(false);}
		
		
		/// <summary>
		/// Switches into map mode: walking input and buttons are cleared, main clicks are blocked
		/// and the minimap is built. The camera target is 22, or 14 with mapzoom_restricted. When
		/// scale_map_performance is on, the target becomes the anchor value plus the saved tracker
		/// instead, replacing both; for example, an anchor of 20 with a tracker of -3 gives 17. The
		/// zoom then runs as timed steps through mapmode_update.
		/// </summary>
		public void MapBtn_clicked() {SceneMgr.GetComponent<SceneManagement>().set_framerate(-1);
										SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
										clear_pathfinding_variables();
										clear_all_walkbuttons();
										clear_crosshair();
										clear_all_specialbuttons();
										accepting_mainBtn_clicks=false;
										in_map_mode=true;
										// The hint panel with a random hint appears only while
										// mapmode_flipped_before is false.
										if (!mapmode_flipped_before) {RecallingMapPopupPanel.SetActive(true);RecallingMapPopupHintLabel.GetComponent<Text>().text=""+Wiki_mgr.give_random_hint();}
										
										construct_mapview();
										
										mapmode_stage="quickflipin_before_zooming";
										mapmode_targetcamsize=22;
										if (DM.GetComponent<SaveLoadScript>().mapzoom_restricted) {mapmode_targetcamsize=14;}
										if (SceneMgr.GetComponent<SceneManagement>().scale_map_performance) {//works with app_start setting
																				mapmode_targetcamsize=camsize_for_map_anchorvalue+DM.GetComponent<SaveLoadScript>().map_performance_tracker;}
										
										
										
										// The map cursor starts on the party's own tile.
										mapmode_currentx=party.posx;
										mapmode_currenty=party.posy;
										// Schedules the first mapmode step; each later step
										// schedules the next until the zoom target is reached.
										set_next_mapmode_timeinterval();
										// Map notes are initialised and handed to LOS_script
										// before their info and panels are shown.
										show_mapmode_buttons();init_mapnotes();LOS_script.add_mapnotes_to_map(mapnotes);
										show_mapnote_info_and_panels();
		}
		/// <summary>
		/// This and show_all_specialbuttons are opposites: the exit-map button is visible only
		/// while zoom and map buttons are hidden.
		/// </summary>
		private void clear_all_specialbuttons() {ZoomBtn.SetActive(false);MapBtn.SetActive(false);ExitMapBtn.SetActive(true);}
		private void show_all_specialbuttons() {ZoomBtn.SetActive(true);MapBtn.SetActive(true);ExitMapBtn.SetActive(false);}
		
		/// <summary>
		/// Leaving map mode resizes the directional buttons; entering forces them visible for the
		/// map view.
		/// </summary>
		private void hide_mapmode_buttons() {resize_directional_buttons();}
		private void show_mapmode_buttons() {force_show_dirbuttons_for_mapview();}
		
		/// <summary>
		/// Builds a new list each call with one position per teleport point of the current map, in
		/// the same order.
		/// </summary>
		private List<Int2> give_teleportpoints() {List<Int2> all_teleportpoints=new List<Int2>(); int ttpcount=themap.teleportpoints.Count;
													for (int i=0;i<ttpcount;i++) {all_teleportpoints.Add(new Int2(themap.teleportpoints[i].posx,themap.teleportpoints[i].posy));}
													return all_teleportpoints;}
		/// <summary>
		/// Records both game time and real time at the start; mapmode_update compares these with
		/// the end times to measure display lag. The whole map is masked from the party's knowledge
		/// of the current map, and it is shown in full when the cheat flag or god_fullmap is set.
		/// </summary>
		private void construct_mapview() {timecapture_map_start=Time.time; realtimecapture_map_start=Time.realtimeSinceStartup;
											set_simplified_tilelayer_visibility_for_minimap();
											LOS_script.mask_wholemap_as_minimap_using_knowledge(party.mapknowledge[party.currentmap],(CHEATMODE_fullmap || DM.GetComponent<SaveLoadScript>().god_fullmap),party.posx,party.posy, give_teleportpoints()); 
											}
											
		/// <summary>
		/// Removes the tile on layer 13 at the party position, then restores the normal tile layer
		/// visibility.
		/// </summary>
		private void clean_up_tilemap_after_mapmode() {Tile.DeleteTile(new Int2(party.posx,party.posy),13);set_proper_tilelayer_visibility();}
		
		/// <summary>
		/// Flags a timed sequence with the "mapmode" instruction, due 0.02 s from now.
		/// </summary>
		private void set_next_mapmode_timeinterval() {going_through_timed_sequence=true;sequencetrigger=Time.time+0.02f;sequence_instructions="mapmode";}
		public void more_zoomout_mapmode() {Debug.LogError("this should not be called...");mapmode_targetcamsize=(Mathf.Max(5000,mapmode_targetcamsize*1.1f))/100;mapmode_stage="reach_zoomtarget";set_next_mapmode_timeinterval();}
		/// <summary>
		/// Shrinks the target by 10% with an upper cap of 30, then animates toward it; for example,
		/// 22 becomes 19.8.
		/// </summary>
		public void more_zoomin_mapmode() {mapmode_targetcamsize=Mathf.Min(30,mapmode_targetcamsize*0.9f);mapmode_stage="reach_zoomtarget";set_next_mapmode_timeinterval();}
		
		
		/// <summary>
		/// Runs one step of the map camera, chosen by mapmode_stage. On a first opening the camera
		/// snaps to the target size and back before zooming, then reach_zoomtarget moves the size
		/// step by step, rescheduling itself until it arrives. return_to_normal animates back to
		/// the walking size and restores the walking interface. benneeded stays true, so the first
		/// stage goes straight to zooming once mapmode_flipped_before is true.
		/// </summary>
		private void mapmode_update() {	bool benneeded=true;//can toggle this condition in favour of executing the quickflip again.
										current_camsize_mu=TheCamera.GetComponent<Camera>().orthographicSize;
										if ((mapmode_stage.Equals("quickflipin_before_zooming"))  && !mapmode_flipped_before) {Flip_camsize_once(mapmode_targetcamsize);mapmode_stage="quickflipback_before_zooming";set_next_mapmode_timeinterval();}
										else if (mapmode_stage.Equals("quickflipback_before_zooming") && !mapmode_flipped_before) {Flip_camsize_back();
																			mapmode_stage="reach_zoomtarget";set_next_mapmode_timeinterval();
																			SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("map view");
																			}
										//zoom
										else if (((mapmode_stage.Equals("reach_zoomtarget")) || ((mapmode_stage.Equals("quickflipin_before_zooming")) && mapmode_flipped_before==benneeded))) {
										//camera control
										var_mu=mapmode_targetcamsize-current_camsize_mu;
										// The step is min(30, size*3)/10, so at most 3 units: a
										// size of 5 steps by 1.5, and a size of 12 or more steps
										// by 3.
										stepsize_mu=Mathf.Min(30,current_camsize_mu*3)/10;
										// Gives the step the sign of the remaining distance.
										nextstep_mu=stepsize_mu*(var_mu/Mathf.Abs(var_mu));
										// Stops when the remaining distance is below step+0.01, or
										// when var_mu is below 0.01, which covers any target
										// smaller than the current size. Example: target 22, size
										// 20, step 3 gives 2 < 3.01, so the size is set to 22.
										if (Mathf.Abs(var_mu)<nextstep_mu+0.01f || var_mu<0.01f) {//reached a mapmode stop
															current_camsize_mu=mapmode_targetcamsize;
															timecapture_map_end=Time.time; realtimecapture_map_end=Time.realtimeSinceStartup;
															// Lag is real elapsed time minus game elapsed time;
															// for example, 3.5 s real against 1.5 s game gives
															// 2.0.
															float rt_difference=realtimecapture_map_end-realtimecapture_map_start-(timecapture_map_end-timecapture_map_start);
															
															string adjustment_text_rbc= string.Empty;
															if (SceneMgr.GetComponent<SceneManagement>().scale_map_performance) {
																int old_saved_ap_value=DM.GetComponent<SaveLoadScript>().map_performance_tracker;
																int new_saved_ap_value=old_saved_ap_value;
																// Tunes the saved tracker from the lag: above 5
																// subtracts 3, above 2 subtracts 1, below 0.7 adds 2
																// and below 1.1 adds 1, clamped to -10..3. Between
																// 1.1 and 2 it stays unchanged. A tracker of 0 with
																// a lag of 2.5 becomes -1.
																if (rt_difference>5) {new_saved_ap_value-=3;if (new_saved_ap_value< -10) {new_saved_ap_value=-10;}}
																else if (rt_difference>2) {new_saved_ap_value-=1;if (new_saved_ap_value< -10) {new_saved_ap_value=-10;}}
																else if (rt_difference<0.7f) {new_saved_ap_value+=2;if (new_saved_ap_value>3) {new_saved_ap_value=3;}}
																else if (rt_difference<1.1f) {new_saved_ap_value+=1;if (new_saved_ap_value>3) {new_saved_ap_value=3;}}
																// The new value is stored and saved only on the
																// first map opening since
																// done_the_appstart_mapscale_config was cleared;
																// later openings only describe the result.
																if (!done_the_appstart_mapscale_config) {done_the_appstart_mapscale_config=true;
																							adjustment_text_rbc="\nEnd zoom was "+mapmode_targetcamsize+" which leads to camera adjustment changed from "+old_saved_ap_value+" to "+new_saved_ap_value;
																							DM.GetComponent<SaveLoadScript>().map_performance_tracker=new_saved_ap_value;
																							DM.GetComponent<SaveLoadScript>().save_overarching_data(false);
																							} else {
																							adjustment_text_rbc="\nEnd zoom was "+mapmode_targetcamsize+" but this is NOT after fresh app start so may just be re-opened map...";}
																// The frame rate drops to 10 once the zoom ends, but
																// only when performance scaling is on.
																SceneMgr.GetComponent<SceneManagement>().set_framerate(10);
															}
															// Optional timing popup, shown only when
															// show_delay_popup is set.
															if (SceneMgr.GetComponent<SceneManagement>().show_delay_popup) {SceneMgr.GetComponent<PopupManager>().popup_MapMood("Map view took: "+(realtimecapture_map_end-realtimecapture_map_start)+"sec\nInternal interval thinks "+(timecapture_map_end-timecapture_map_start)+"sec.\nMap sprite display lag is "+rt_difference+", with map_restriction set to: "+DM.GetComponent<SaveLoadScript>().mapzoom_restricted+"."+adjustment_text_rbc, false, string.Empty);}
															
		} else {current_camsize_mu=current_camsize_mu+nextstep_mu;
				set_next_mapmode_timeinterval();}
				TheCamera.GetComponent<Camera>().orthographicSize=current_camsize_mu;}
				
				
				else if ((mapmode_stage.Equals("return_to_normal"))) {
										// Returns to whichever walking size matches zoomed_in.
										mapmode_targetcamsize=what_is_zoomedin_camsize();
										if (!zoomed_in) {mapmode_targetcamsize=what_is_zoomedout_camsize();}
										
										//camera control
										var_mu=mapmode_targetcamsize-current_camsize_mu;stepsize_mu=1.5f;if (current_camsize_mu>15) {stepsize_mu=3;}
										nextstep_mu=stepsize_mu*(var_mu/Mathf.Abs(var_mu));
										// On arrival map mode ends: buttons, notes and the layer
										// 13 tile are cleaned up and actionable tiles are checked
										// again before main clicks are accepted. No further step
										// is scheduled, so the sequence stops here.
										if (Mathf.Abs(var_mu)<nextstep_mu+0.01f || Mathf.Abs(var_mu)<0.01f) {
											current_camsize_mu=mapmode_targetcamsize;
											in_map_mode=false;
											hide_mapmode_buttons();
											hide_mapnote_info_and_panels();
											clean_up_tilemap_after_mapmode();show_all_specialbuttons();
											check_for_actionable_tiles(false);
											accepting_mainBtn_clicks=true;
											w_functions.draw_party();
											set_mapwalk_framerate();
										} else {current_camsize_mu=current_camsize_mu+nextstep_mu;
												set_next_mapmode_timeinterval();}
										
										TheCamera.GetComponent<Camera>().orthographicSize=current_camsize_mu;
										
									}
									
									
		
								}
		/// <summary>
		/// The walking frame rate of 20, which is also reapplied after the cogwheel menu.
		/// </summary>
		private void set_mapwalk_framerate() {SceneMgr.GetComponent<SceneManagement>().set_framerate(20);}
								
								
		/// <summary>
		/// Starts the return animation, moves the tile position back to the party and hides the map
		/// buttons. The key state changes right away here, unlike the slow_change_key_state calls
		/// used elsewhere.
		/// </summary>
		public void Leave_mapmode_Btn_clicked() {mapmode_stage="return_to_normal";set_tileposition(party.posx,party.posy,false);set_next_mapmode_timeinterval()
												;hide_mapmode_buttons();Music_mgr.play_UIbeep_sound();SceneMgr.GetComponent<SceneManagement>().change_key_state("walk view");}
		/// <summary>
		/// Public entry point that forwards to take_all_the_parties_items.
		/// </summary>
		public void ask_WorldMgr_to_Take_all_party_items() {take_all_the_parties_items();}
		
		
		
		/// <summary>
		/// Moves every item the party holds into item storage as strings: equipped items of all 6
		/// members over 12 slots first, then the inventory, then the stash. Each group passes a
		/// different pair of flags. Equipped items are destroyed through InventoryScreenHandler
		/// after being stored.
		/// </summary>
		private void take_all_the_parties_items() {for (int c=0;c<6;c++) {for (int b=0;b<12;b++) {//add equipped items to storage string
												if (players[c].playerequipmenttracker[b].Equals("filled")) {	party.store_itemstorage_string_and_increment_storagecounter(DM.GetComponent<SaveLoadScript>()
												.give_string_version_of_item(players[c].playerequipment[b]), true, false);
												SceneMgr.GetComponent<InventoryScreenHandler>().execute_equipped_item_destruction_from_external(c, b, false);//no popup
												}
												
												}
												}
												// Stores the first item and then removes it,
												// repeating until the list is empty; the stash loop
												// below works the same way.
												while(party.partyinvitems.Count>0) {
															party.store_itemstorage_string_and_increment_storagecounter(DM.GetComponent<SaveLoadScript>().give_string_version_of_item(party.partyinvitems[0]), false, true);
															party.partyinvitems.RemoveAt(0);}
												while (party.partystashitems.Count>0) {
															party.store_itemstorage_string_and_increment_storagecounter(DM.GetComponent<SaveLoadScript>().give_string_version_of_item(party.partystashitems[0]), false, false);
															party.partystashitems.RemoveAt(0);}
		}
		
		
		
	
		/// <summary>
		/// Runs only when force_memory_collection is set, from RestBtn_clicked.
		/// </summary>
		private void clean_memory() {	Resources.UnloadUnusedAssets();
										System.GC.Collect();//this is a memory compacting thing to free up ram and prevent crashes from oversaturated ram that can no longer free up whole memory blocks even though the memory it needs at the time isn't all that big
										Debug.Log("memory collected.");}
		
		public void testclicker() {Debug.Log("click on test margin");}
		
		/// <summary>
		/// Opens the rest panel unless quest 60 is open, which only shows a popup. It finds which
		/// of the six rest options apply and fills options_available_rbc with one flag per option,
		/// index 0 to 5. It then preselects option 0 and lets the saved preference override that
		/// choice.
		/// </summary>
		public void RestBtn_clicked() {	bool benneeded=true;
										if (DM.GetComponent<SaveLoadScript>().force_memory_collection) {clean_memory();}
										
										if (party.what_is_queststatus(60).Equals("open")) {
											SceneMgr.GetComponent<PopupManager>().popup_MapMood("You don't seem to have a body, no stats, no health, no hope? You don't know what resting would achieve...", false, string.Empty);
										} else {SceneMgr.GetComponent<SceneManagement>().change_key_state("rest options");
												clear_pathfinding_variables();
												in_rest_mode=false;
												RestingPanel.SetActive(true);
												Music_mgr.play_UIbeep_sound();
												MapBtn.SetActive(false);
												RestingProgressPanel.SetActive(false);
												RestingChoicePanel.SetActive(true);
												rest_option_selected=-1;
												
												
												
												// These flags are recomputed from scratch on each
												// opening.
												someonelefttorecoverHP_rbc=false;
												someonelefttorecoverSP_rbc=false;
												SP_restricted_rbc=false;
												options_available_rbc=new List<bool>();
												for (int i=0;i<6;i++) {
													// Only members above 0 HP count toward the HP and SP
													// options.
													if (players[i].plhp>0) {
													hp_rbc=players[i].plhp;sp_rbc=players[i].plsp;hpmax_rbc=players[i].plhpmax;spmax_rbc=players[i].plspmax;
													if (hp_rbc<hpmax_rbc) {someonelefttorecoverHP_rbc=true;}
													// SP counts as recoverable when it is below max and
													// either the map allows regeneration or the member
													// can overcome the block. Otherwise it is only
													// marked restricted. For example, 3 of 10 SP on a
													// no-regen map without the ability sets
													// SP_restricted_rbc.
													if (sp_rbc<spmax_rbc && (themap.map_allows_for_sp_regen==benneeded || players[i].can_this_player_overcome_manarecoveryblock()==benneeded)  ) {someonelefttorecoverSP_rbc=true;}
													else if (sp_rbc<spmax_rbc && (!themap.map_allows_for_sp_regen && !players[i].can_this_player_overcome_manarecoveryblock())  ) {SP_restricted_rbc=true;}
													}
												}
												for (int i=0;i<6;i++) {RestChoiceBtns[i].SetActive(true);RestChoiceTickmarks[i].SetActive(false);RestChoiceRedCrosses[i].SetActive(false);}//default all to unchecked
												// Option 0 is always available and preselected; only
												// its text depends on whether the map is outdoors.
												if (themap.is_this_outdoor_map) {rest_option_selected=0;options_available_rbc.Add(true);RestChoiceTexts[0].GetComponent<Text>().text="REST UNTIL SUNRISE";RestChoiceBtns[0].SetActive(false);RestChoiceTickmarks[0].SetActive(true);}
												else {rest_option_selected=0;options_available_rbc.Add(true);RestChoiceTexts[0].GetComponent<Text>().text="WAIT FOR DAILY SKILL RESET";RestChoiceBtns[0].SetActive(false);RestChoiceTickmarks[0].SetActive(true);}
												// Option 1 is available only if a conscious member
												// lacks HP; otherwise it gets a red cross and its
												// button is hidden.
												if (someonelefttorecoverHP_rbc) {options_available_rbc.Add(true);
																				RestChoiceTexts[1].GetComponent<Text>().text="REST UNTIL HEALED";
																				if (rest_option_selected==-1) {rest_option_selected=1;RestChoiceBtns[1].SetActive(false);RestChoiceTickmarks[1].SetActive(true);}
																				}
																			else {options_available_rbc.Add(false);
																			RestChoiceTexts[1].GetComponent<Text>().text="EVERYONE IS HEALED";
																			RestChoiceRedCrosses[1].SetActive(true);RestChoiceBtns[1].SetActive(false);}
												
												// Option 2 has three outcomes: available, blocked by
												// the map, or already full.
												if (someonelefttorecoverSP_rbc) {options_available_rbc.Add(true);
																				RestChoiceTexts[2].GetComponent<Text>().text="REST UNTIL MANA REFILLED";
																				if (rest_option_selected==-1) {rest_option_selected=2;RestChoiceBtns[2].SetActive(false);RestChoiceTickmarks[2].SetActive(true);}
																				}
																				else if (SP_restricted_rbc) {options_available_rbc.Add(false);
																				RestChoiceTexts[2].GetComponent<Text>().text="MANA CAN'T RECHARGE HERE";
																				RestChoiceRedCrosses[2].SetActive(true);RestChoiceBtns[2].SetActive(false);
																				} else {options_available_rbc.Add(false);
																						RestChoiceTexts[2].GetComponent<Text>().text="MANA IS FULL";
																						RestChoiceRedCrosses[2].SetActive(true);RestChoiceBtns[2].SetActive(false);}
												
												// Option 3 is available when either HP or SP can be
												// recovered.
												if ((someonelefttorecoverHP_rbc==benneeded) | (someonelefttorecoverSP_rbc==benneeded)) {options_available_rbc.Add(true);
																		RestChoiceTexts[3].GetComponent<Text>().text="BOTH";
																								} else {options_available_rbc.Add(false);
																								RestChoiceTexts[3].GetComponent<Text>().text="BOTH";
																								RestChoiceRedCrosses[3].SetActive(true);RestChoiceBtns[3].SetActive(false);}
																								
																								// Options 4 and 5 are always available, which brings
																								// the list to six entries.
																								options_available_rbc.Add(true);
																								options_available_rbc.Add(true);
																								if (rest_option_selected==-1) {rest_option_selected=4;RestChoiceBtns[4].SetActive(false);RestChoiceTickmarks[4].SetActive(true);}
																								
												//preferred choice is defined in the option file, now override default rest selection if preference has options_available.
												preference_rbc=""+DM.GetComponent<SaveLoadScript>().chosen_rest_option;
												// An id at or beyond the list length only logs an
												// error, and the default choice stays.
												if (preference_rbc.Equals("previous")) {if (options_available_rbc.Count>party.last_used_rest_option_id) {
														if (options_available_rbc[party.last_used_rest_option_id]) {
															RestChoiceBtns[rest_option_selected].SetActive(true);RestChoiceTickmarks[rest_option_selected].SetActive(false);
															
															rest_option_selected=party.last_used_rest_option_id;
															RestChoiceBtns[rest_option_selected].SetActive(false);RestChoiceTickmarks[rest_option_selected].SetActive(true);															
														}
													} else {Debug.LogError("invalid last used rest option id: "+party.last_used_rest_option_id);}
												}
												else if (preference_rbc.Equals("sphp")) {//calls priority check like when the view is called.
													// The previous selection is unmarked before the new
													// one gets its tickmark.
													RestChoiceBtns[rest_option_selected].SetActive(true);RestChoiceTickmarks[rest_option_selected].SetActive(false);
													if (options_available_rbc[3]) {rest_option_selected=3;}
													else if (options_available_rbc[1]) {rest_option_selected=1;}
													else if (options_available_rbc[2]) {rest_option_selected=2;}
													RestChoiceBtns[rest_option_selected].SetActive(false);RestChoiceTickmarks[rest_option_selected].SetActive(true);
												}
												
												
		// Delay between resting steps, read by RestNowBtn_clicked when it schedules the sequence.
		restdelay=0.045f;}}
		
		/// <summary>
		/// Starts resting with the selected option. The choice is saved as
		/// last_used_rest_option_id, which the "previous" preference reads on the next opening. A
		/// "resting" timed sequence is scheduled after restdelay.
		/// </summary>
		public void RestNowBtn_clicked() {restcounter=0;RestingProgressPanel.SetActive(true);in_rest_mode=true;Music_mgr.play_UIbeep_sound();
			RestingProgressLabel.GetComponent<Text>().text="RESTING\n";
			party.last_used_rest_option_id=rest_option_selected;
			switch (rest_option_selected) {
															case 0:if (themap.is_this_outdoor_map) {RestingGoalLabel.GetComponent<Text>().text="UNTIL\nMORNING";}
																	else {RestingGoalLabel.GetComponent<Text>().text="UNTIL\nSKILL RESET";} break;
															case 1:RestingGoalLabel.GetComponent<Text>().text="UNTIL\nHEALED";break;
															case 2:RestingGoalLabel.GetComponent<Text>().text="UNTIL\nFULL MANA";break;
															case 3:RestingGoalLabel.GetComponent<Text>().text="UNTIL\nFULLY RECOVERED";break;
															// Options 4 and 5 rest for fixed spans of 15 and 60
															// turns.
															case 4:RestingGoalLabel.GetComponent<Text>().text="FOR 15\nTURNS";break;
															case 5:RestingGoalLabel.GetComponent<Text>().text="FOR 60\nTURNS";break;
			}
			
			going_through_timed_sequence=true;sequencetrigger=Time.time+restdelay;sequence_instructions="resting";
			SceneMgr.GetComponent<SceneManagement>().change_key_state("resting");
			MapBtn.SetActive(false);
			RestingChoicePanel.SetActive(false);}
			
			
		/// <summary>
		/// Moves the selection mark: the old option gets its button back and loses its tickmark,
		/// while the new one hides its button and shows a tickmark.
		/// </summary>
		public void RestChoice_clicked(int choice) {
			Music_mgr.play_UIbeep_sound();
			// Unmarks the old choice only when its index is within the button list; otherwise it
			// logs an error and still marks the new choice.
			if (rest_option_selected>-1 && RestChoiceBtns.Count>rest_option_selected) {RestChoiceBtns[rest_option_selected].SetActive(true);RestChoiceTickmarks[rest_option_selected].SetActive(false);}
			else {Debug.LogError("rest_option_selected "+rest_option_selected+" was not defined");}
			RestChoiceBtns[choice].SetActive(false);RestChoiceTickmarks[choice].SetActive(true);
			rest_option_selected=choice;
			}
			
			
}
