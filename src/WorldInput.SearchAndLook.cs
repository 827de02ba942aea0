/*
 * Runs the world view's look-and-search flow and the loot it can grant. LookBtn_clicked enters
 * look mode and places a crosshair tile on a target cell, SearchBtn_clicked resolves whatever lies
 * under that crosshair, and StopLookBtn_clicked leaves look mode. A search checks the crosshair
 * cell's layer 10 text tile first, then its layer 6 secret passage, then its layer 4 random find,
 * and acts only on the first one present. Secret passages and random finds use a perception roll
 * against a difficulty-scaled threshold, unless a question-mark notification already marks the
 * cell; a won random find goes through give_loot, which rolls gold, items, insignias and
 * spellbooks, hands them to the inventory handler and opens the loot view. The methods share
 * last_set_LOOKcrosshair, LOOK_crosshair_active and the notification position lists.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using SpriteTile;

public partial class WorldInput : MonoBehaviour {
	
	public void SearchBtn_clicked () {
		// Refreshed on every search because the threshold scaling and the skill-gain calls below
		// read this field.
		difficulty = DM.GetComponent<SaveLoadScript>().what_is_difficulty();
		bool crossCleared = LOOK_crosshair_active; // it checks in here because of clear_LOOK_crosshair on next line
		// Leaving look mode deletes the crosshair tile and resets the message, but
		// last_set_LOOKcrosshair keeps its position, so the lookups below still read the searched
		// cell.
		StopLookBtn_clicked ();
		if (crossCleared) {
			// All three layers are read once; the if/else chain below gives a text tile precedence
			// over a secret passage, and a secret passage over a random find. A tile value of -1
			// means the layer is empty there.
			info_tile = Tile.GetTile (last_set_LOOKcrosshair,10);
			secret_tile = Tile.GetTile (last_set_LOOKcrosshair,6);
			rdmfind_tile = Tile.GetTile (last_set_LOOKcrosshair,4);
			if (info_tile.tile != -1) {
				Music_mgr.play_hmm_sound(false);
				// The text tile's trigger value is the key into the current map's look_texts.
				int looktextkey = Tile.GetTrigger (last_set_LOOKcrosshair,10);
				// Fallback key: a text tile above 52 with trigger 0 uses the tile minus 19, so
				// tile 60 gives key 41.
				if (info_tile.tile > 52 && looktextkey == 0) {
					looktextkey = info_tile.tile - 19;
					Debug.LogWarning ("had to override lookid from 0 to "+looktextkey);
				}
				// Known key shows its text; otherwise keys 11 and 12 (the 10..12 range) are
				// treated as monuments; any other key shows the unreadable message.
				if (map_ref.map_data[party.currentmap].look_texts.ContainsKey(looktextkey)) {
					MessageText.GetComponent<Text>().text = map_ref.map_data[party.currentmap].look_texts[looktextkey];
					// Every message shown in this file sets counter_till_message_cleared to 9.
					counter_till_message_cleared = 9;
					// A look text can open a quest, but it is only registered while the quest is
					// still "unknown", so rereading never registers it twice.
					if (map_ref.map_data[party.currentmap].look_quest_to_be_opened.ContainsKey(looktextkey)) {
						if (party.what_is_queststatus(map_ref.map_data[party.currentmap].look_quest_to_be_opened[looktextkey]).Equals("unknown")) {
							party.register_new_quest_and_timestamp(map_ref.map_data[party.currentmap].look_quest_to_be_opened[looktextkey]);
						}
					}
					// On map 76, key 23 takes one percent of party gold, clamped to 1..1000.
					// Examples: 250 gold loses 2, 50 gold loses 1 (50/100 is 0, raised to 1),
					// 200000 gold loses 1000. The outer Max keeps gold at 0 or above.
					if (party.currentmap == 76 && looktextkey == 23) {
						if (party.partygold > 0) {
							Music_mgr.play_gold_sound();
							party.partygold = Mathf.Max(0,party.partygold - Mathf.Max(1, Mathf.Min(1000,party.partygold/100)));
						}
					}
				} else if (looktextkey > 9 && looktextkey < 13) {
					// While quest 39 is "unknown", monuments only give a hint popup. The hint
					// depends on whether quest 36 is known, on quest 60's status, and on whether
					// any of the six players has plclass 8.
					if (party.what_is_queststatus(39).Equals("unknown")) {
						if (!party.what_is_queststatus(36).Equals("unknown")) {
							if (party.what_is_queststatus(60).Equals("fulfilled") || party.what_is_queststatus(60).Equals("rewarded")) {
								SceneMgr.GetComponent<PopupManager>().popup_MapMood("You sense this monument has an intrinsic power, but you may need to learn about the geomancer guild first in order to activate druid stones.",false,string.Empty);
								Music_mgr.play_hmm_sound(false);
							} else {
								bool druid_present = false;
								for (int i = 0; i < 6; i++) {
									if (players[i].plclass == 8) {
										druid_present = true;
									}
								}
								if (!druid_present) {
									SceneMgr.GetComponent<PopupManager>().popup_MapMood("You sense this monument has an intrinsic power you can use with Kratos' heart, but you may need to learn about the geomancer guild first in order to activate druid stones.",false,string.Empty);
								} else {
									SceneMgr.GetComponent<PopupManager>().popup_MapMood("You sense this monument has an intrinsic power you can use with Kratos' heart, but you may need to learn about the geomancer guild first in order to activate druid stones.",false,string.Empty);
								}
								Music_mgr.play_hmm_sound(false);
							}
						} else {
							// Any of the six slots with plclass 8 counts, whatever its hit points.
							bool druid_present = false;
							for (int i = 0; i < 6; i++) {
								if (players[i].plclass == 8) {
									druid_present = true;
								}
							}
							if (!druid_present) {
								SceneMgr.GetComponent<PopupManager>().popup_MapMood("You sense this monument has an intrinsic power, but you cannot tell what it is or how to activate it. Old tales speak of druids using these monuments for their rituals.",false,string.Empty);
							} else {
								SceneMgr.GetComponent<PopupManager>().popup_MapMood("Your druid knows that these monuments are part of powerful rituals and possess intrinsic abilities. It has yet to be revealed what these powers are, or how to activate them.",false,string.Empty);
							}
							Music_mgr.play_hmm_sound(false);
						}
					} else {
						// Maps a (map, key) pair to blessing set 1..12. Most sets accept two maps,
						// but set 9 only accepts map 41. On maps with both keys, 12 and 11 pick
						// different sets (map 38: key 12 is set 4, key 11 is set 5). Key 10 never
						// matches and ends at the warning below.
						int setchosen = -1;
						if ((party.currentmap == 32 && looktextkey == 12) || (party.currentmap == 82 && looktextkey == 12)) {
							setchosen = 1;
						} else if ((party.currentmap == 21 && looktextkey == 12) || (party.currentmap == 91 && looktextkey == 12)) {
							setchosen = 2;
						} else if ((party.currentmap == 36 && looktextkey == 12) || (party.currentmap == 93 && looktextkey == 12)) {
							setchosen = 3;
						} else if ((party.currentmap == 38 && looktextkey == 12) || (party.currentmap == 81 && looktextkey == 12)) {
							setchosen = 4;
						} else if ((party.currentmap == 38 && looktextkey == 11) || (party.currentmap == 81 && looktextkey == 11)) {
							setchosen = 5;
						} else if ((party.currentmap == 0 && looktextkey == 12) || (party.currentmap == 67 && looktextkey == 12)) {
							setchosen = 6;
						} else if ((party.currentmap == 0 && looktextkey == 11) || (party.currentmap == 67 && looktextkey == 11)) {
							setchosen = 7;
						} else if ((party.currentmap == 30 && looktextkey == 12) || (party.currentmap == 94 && looktextkey == 12)) {
							setchosen = 8;
						} else if ((party.currentmap == 41 && looktextkey == 12)) {
							setchosen = 9;
						} else if ((party.currentmap == 36 && looktextkey == 11) || (party.currentmap == 93 && looktextkey == 11)) {
							setchosen = 10;
						} else if ((party.currentmap == 21 && looktextkey == 11) || (party.currentmap == 91 && looktextkey == 11)) {
							setchosen = 11;
						} else if ((party.currentmap == 43 && looktextkey == 12) || (party.currentmap == 86 && looktextkey == 12)) {
							setchosen = 12;
						}
						if (setchosen > -1) {
							// Sets 1..12 use quests 40..51. A "fulfilled" status makes each
							// monument grant its blessing only once.
							int queste = 39 + setchosen;
							if (party.what_is_queststatus(queste).Equals("fulfilled")) {
								SceneMgr.GetComponent<PopupManager>().popup_MapMood("\nYou have already invoked this monument and received a blessing.\n\n",false,string.Empty);
							} else {
								string popupstr = "You read the carvings and they start to glow! You receive a blessing:\n";
								// Each blessing adds to a base stat of all six player slots, alive
								// or not: +5 to a resistance, evasion or speed, or +1 to strength
								// or dexterity.
								switch (setchosen) {
								case 1:
									popupstr+="All players +5 resist lightning !\n";
									for (int i = 0; i < 6; i++) {
										players[i].plbasereselec = players[i].plbasereselec + 5;
									}
									break;
								case 2:
									popupstr+="All players +5 resist cold !\n";
									for (int i = 0; i < 6; i++) {
										players[i].plbaserescold = players[i].plbaserescold + 5;
									}
									break;
								case 3:
									popupstr+="All players +1 strength !\n";
									for (int i = 0; i < 6; i++) {
										players[i].plbaseSTR = players[i].plbaseSTR + 1;
									}
									break;
								case 4:
									popupstr+="All players +5 evasion !\n";
									for (int i = 0; i < 6; i++) {
										players[i].plbaseevade = players[i].plbaseevade + 5;
									}
									break;
								case 5:
									popupstr+="All players +1 dexterity !\n";
									for (int i = 0; i < 6; i++) {
										players[i].plbaseDEX = players[i].plbaseDEX + 1;
									}
									break;
								case 6:
									popupstr+="All players +5 speed !\n";
									for (int i = 0; i < 6; i++) {
										players[i].plbasespeed = players[i].plbasespeed + 5;
									}
									break;
								case 7:
									popupstr+="All players +5 resist paralysis !\n";
									for (int i = 0; i < 6; i++) {
										players[i].plbaseresparal = players[i].plbaseresparal + 5;
									}
									break;
								case 8:
									popupstr+="All players +5 resist poison !\n";
									for (int i = 0; i < 6; i++) {
										players[i].plbaserespoison = players[i].plbaserespoison + 5;
									}
									break;
								case 9:
									popupstr+="All players +5 resist magic !\n";
									for (int i = 0; i < 6; i++) {
										players[i].plbaseresmagic = players[i].plbaseresmagic + 5;
									}
									break;
								case 10:
									popupstr+="All players +5 resist fire !\n";
									for (int i = 0; i < 6; i++) {
										players[i].plbaseresfire = players[i].plbaseresfire + 5;
									}
									break;
								case 11:
									popupstr+="All players +5 resist critical hits !\n";
									for (int i = 0; i < 6; i++) {
										players[i].plbaserescrit = players[i].plbaserescrit + 5;
									}
									break;
								case 12:
									popupstr+="All players +5 resist life draining !\n";
									for (int i = 0; i < 6; i++) {
										players[i].plbaseresdrain = players[i].plbaseresdrain + 5;
									}
									break;
								default:
									Debug.LogWarning("untracked monument in map "+party.currentmap+", lookid "+looktextkey);
									break;
								}
								// Besides the stat boost, every blessing puts one geomancer
								// insignia straight into party.partyinvitems, not through the loot
								// view.
								popupstr+="\nYou also find a set of stones in your inventory that wasn't there before.";
								party.partyinvitems.Add(insignia_creator.create_insignia(new Insignialootclass("geomancer", 100, new Insignialootclass.boost_wish[6] {
									new Insignialootclass.boost_wish(100,"random",-1,4,8),
									new Insignialootclass.boost_wish(50,"random",-1,6,10),
									new Insignialootclass.boost_wish(20,"random",-1,9,13),
									new Insignialootclass.boost_wish(100,"any_small"),
									new Insignialootclass.boost_wish(40,"any_small"),
									new Insignialootclass.boost_wish(15,"any_med")}),false));
								SceneMgr.GetComponent<PopupManager>().popup_MapMood(popupstr,false,string.Empty);
								Music_mgr.play_levelup_sound();
								// Marking the quest fulfilled last is what the status check above
								// reads on the next search here.
								party.update_quest_as_fulfilled(queste,false);
							}
						} else {
							Debug.LogWarning("untracked monument in map "+party.currentmap+", lookid "+looktextkey);
						}
					}
				} else {
					// Reached for a text tile whose key has no look text and lies outside 10..12.
					MessageText.GetComponent<Text>().text = "YOU CANNOT MAKE OUT ANY READABLE TEXT.";
					Debug.LogWarning("map "+party.currentmap+" should have looktext for index "+looktextkey+" but hasn't.");
					counter_till_message_cleared = 9;
				}
			} else if (secret_tile.tile != -1) {
				// The secret tile's trigger indexes themap.secretpassage_difficulties.
				int revealkey = Tile.GetTrigger(last_set_LOOKcrosshair,6);
				// Reveals are recorded per map and cell, so a revealed passage only gets a
				// reminder message.
				if (party.have_I_revealed_a_secret_here(party.currentmap,last_set_LOOKcrosshair.x,last_set_LOOKcrosshair.y)) {
					MessageText.GetComponent<Text>().text = "You see a previously discovered secret passage.";
					counter_till_message_cleared = 9;
				} else {
					bool discoverythreshold_reached = false;
					// A cell already marked by a question-mark notification counts as found
					// without any roll. The loop scans the whole list.
					for (int i = notifications_questionmarks_shown.Count, n = 0; n < i;n++) {
						if ((last_set_LOOKcrosshair.x == notifications_questionmarks_shown[n].x) && (last_set_LOOKcrosshair.y == notifications_questionmarks_shown[n].y)) {
							discoverythreshold_reached = true;
						}
					}
					if (!discoverythreshold_reached) {
						// Uses the y component of the party's skill-10 result as the perception
						// level for the roll.
						Int2 highestperc = party.partyskill_highestpl_and_aggregate_rating(10);
						int highestperc_plevel = (int) (1f * highestperc.y);
						int difficruhty = themap.secretpassage_difficulties[revealkey];
						// Threshold is base * (79 + 7 * difficulty) / 100 with integer division.
						// Base 8 at difficulty 3 gives 800/100 = 8; at difficulty 1 it gives
						// 688/100 = 6.
						int mods_accum = 79+(7*difficulty);
						difficruhty = (difficruhty * mods_accum)/100;
						int outcome = calculate_perception_fluctuationoutcome(highestperc_plevel,true);
						outcome = Mathf.Max(outcome,2); // 1 = min, 10=max for both values above, but never revealing with just 1 when perception is low
						// The outcome must strictly exceed the threshold, so an outcome equal to
						// it fails.
						if (outcome > difficruhty) {
							// Skill gain only follows a won roll, not a free find through a
							// question mark.
							party.check_for_skillgain_in_combined_skilluse(10,difficulty);
							discoverythreshold_reached = true;
						} else {
							MessageText.GetComponent<Text>().text = "You notice nothing of interest.";
							counter_till_message_cleared = 9;
						}
					}
					if (discoverythreshold_reached) {
						Music_mgr.play_discovery_sound();
						MessageText.GetComponent<Text>().text = "You discover a secret passage !";
						counter_till_message_cleared = 9;
						// This record is what the already-revealed check above reads next time.
						party.record_a_secret_being_revealed(party.currentmap,last_set_LOOKcrosshair.x,last_set_LOOKcrosshair.y);
					}
				}
			} else if (rdmfind_tile.tile != -1) {
				int findkey = Tile.GetTrigger(last_set_LOOKcrosshair,4);
				// The key must be positive and present in rdmfind_specifics; otherwise an error is
				// logged and nothing is shown.
				if ((findkey > 0) && themap.rdmfind_specifics.ContainsKey(findkey)) {
					// Loot is recorded per map and cell. A looted cell shows a special message for
					// key 12 on map 59; any other looted cell shows a generic message and reruns
					// the achievement check for that position.
					if (party.have_I_looted_a_rdmfind_here(party.currentmap,last_set_LOOKcrosshair.x,last_set_LOOKcrosshair.y)) {
						if ((findkey == 12) && (party.currentmap == 59)) {
							MessageText.GetComponent<Text>().text = "You look down upon Kratos' open chest, heart gone.";
							counter_till_message_cleared = 9;
						} else {
							MessageText.GetComponent<Text>().text = "You previously found something here.  Now it is gone.";
							counter_till_message_cleared = 9;
							ach_check = DM.GetComponent<SaveLoadScript>().check_after_random_treasure_found(party.currentmap,last_set_LOOKcrosshair.x,last_set_LOOKcrosshair.y);
							// The achievement popup needs a non-empty result and popups not
							// hidden.
							if (!ach_check.Equals (string.Empty) && !DM.GetComponent<SaveLoadScript>().hide_all_popups) {
								SceneMgr.GetComponent<PopupManager>().popup_MapMood("ACHIEVEMENT MET:\n"+ach_check,false,"gold");
							}
						}
					} else {
						// Same free find and roll as for secret passages, but the base difficulty
						// comes from difficulty_to_get. Skill gain is applied later, only for
						// ordinary finds.
						bool discoverythreshold_reached = false;
						for (int i = notifications_questionmarks_shown.Count, n = 0; n < i;n++) {
							if ((last_set_LOOKcrosshair.x == notifications_questionmarks_shown[n].x) && (last_set_LOOKcrosshair.y == notifications_questionmarks_shown[n].y)) {
								discoverythreshold_reached = true;
							}
						}
						if (!discoverythreshold_reached) {
							Int2 highestperc = party.partyskill_highestpl_and_aggregate_rating(10);
							int highestperc_plevel = (int) (1f * highestperc.y);
							int difficruhty = themap.rdmfind_specifics[findkey].difficulty_to_get;
							int mods_accum = 79+(7*difficulty);
							difficruhty = (difficruhty * mods_accum)/100;
							int outcome = calculate_perception_fluctuationoutcome(highestperc_plevel,true);
							outcome = Mathf.Max(outcome,2); // 1 = min, 10=max for both values above, but never revealing with just 1 when perception is low
							if (outcome > difficruhty) {
								discoverythreshold_reached = true;
							} else {
								MessageText.GetComponent<Text>().text = "You notice nothing of interest.";
								counter_till_message_cleared = 9;
							}
						}
						if (discoverythreshold_reached) {
							// Recorded as looted before any reward, so the next search here takes
							// the looted branch.
							party.record_a_rdmfind_being_looted(party.currentmap,last_set_LOOKcrosshair.x,last_set_LOOKcrosshair.y);
							// Key 12 on map 59 opens no loot view. It registers quests 32, 34, 35
							// and 36 instead, and quest 36 then changes the monument hints above.
							if ((findkey == 12) && (party.currentmap == 59)) {
								if (!DM.GetComponent<SaveLoadScript>().hide_all_popups) {
									SceneMgr.GetComponent<PopupManager>().popup_MapMood("You find Kratos' chest cracked open, and an odd-shaped blue object inside it. It feels powerful and magical, and you pick it up.\n" 
									   +"<this is not an ordinary object, you need to discover more about it in order to use it>",false,"gold");
								}
								party.register_new_quest_and_timestamp(32);
								party.register_new_quest_and_timestamp(34);
								party.register_new_quest_and_timestamp(35);
								party.register_new_quest_and_timestamp(36);
								Music_mgr.play_levelup_sound();
							} else {
								// An ordinary find gives skill gain, stops the music, plays the
								// discovery sound, runs the achievement check, then opens the loot
								// flow.
								party.check_for_skillgain_in_combined_skilluse(10,difficulty);
								Music_mgr.stop_music();
								Music_mgr.play_discovery_sound();
								ach_check = DM.GetComponent<SaveLoadScript>().check_after_random_treasure_found(party.currentmap,last_set_LOOKcrosshair.x,last_set_LOOKcrosshair.y);
								if (!ach_check.Equals (string.Empty) && !DM.GetComponent<SaveLoadScript>().hide_all_popups) {
									SceneMgr.GetComponent<PopupManager>().popup_MapMood("ACHIEVEMENT MET:\n"+ach_check,false,"gold");
								}
								give_loot(themap.rdmfind_specifics[findkey]);
							}
						}
					}
				} else {
					Debug.LogError ("invalid rdmfind id: "+findkey+" in map: "+party.currentmap);
				}
			} else {
				MessageText.GetComponent<Text>().text = "You notice nothing of interest.";
				counter_till_message_cleared = 9;
			}
		} else {
			// Searching without an active crosshair only logs a warning; the actionable-tile check
			// below still runs.
			Debug.LogWarning ("Search button click noted with LOOK_crosshair_active inactive");
		}
		// Runs on every path, after the crosshair has already been cleared.
		check_for_actionable_tiles(false);
	}
	/// <summary>
	/// The target starts at the party cell. The first question-mark notification wins if there is
	/// one. Otherwise the 3x3 block around the party, the party cell included, is scanned for a
	/// layer 10 text tile.
	/// </summary>
	public void LookBtn_clicked () {
		clear_crosshair ();
		clear_pathfinding_variables ();
		clear_all_walkbuttons();
		StopLookBtn.SetActive(true);
		SearchBtn.SetActive(true);
		SceneMgr.GetComponent<SceneManagement>().change_key_active("search",true);
		LookModeactive = true;
		last_set_LOOKcrosshair.x = party.posx;
		last_set_LOOKcrosshair.y = party.posy;
		looktarget_adjacent_lbc = false;
		if (notifications_questionmarks_shown.Count > 0) {
			last_set_LOOKcrosshair.x = notifications_questionmarks_shown[0].x;
			last_set_LOOKcrosshair.y = notifications_questionmarks_shown[0].y;
		} else {
			// Later hits overwrite earlier ones, so the last in scan order wins (ix outer, iy
			// inner). Text tiles at offsets (-1,0) and (1,-1) pick (1,-1).
			for (int ix  = -1; ix < 2; ix++) {
				for (int iy  = -1; iy < 2; iy++) {
					info_tile = Tile.GetTile (new Int2(ix+party.posx,iy+party.posy),10);
					if (info_tile.tile != -1) {
						last_set_LOOKcrosshair.x = ix+party.posx;
						last_set_LOOKcrosshair.y = iy+party.posy;
						looktarget_adjacent_lbc = true;
					}
				}
			}
		}
		// The crosshair is always drawn, but only an adjacent text tile found by the scan is
		// processed at once; a question-mark target waits for a search.
		show_green_LOOK_crosshair ();
		if (looktarget_adjacent_lbc) {
			process_LOOK_selection(new Int2(last_set_LOOKcrosshair.x,last_set_LOOKcrosshair.y),false);
		}
		SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("look view"); // is slow -> unavoidable
	}
	/// <summary>
	/// Deletes only the layer 14 tile at the stored position, so it has to run before
	/// last_set_LOOKcrosshair moves, or the old tile stays.
	/// </summary>
	private void clear_LOOK_crosshair() {
		Tile.DeleteTile(last_set_LOOKcrosshair,14);
		LOOK_crosshair_active = false;
	}
	private void show_green_LOOK_crosshair() {
		// Sets the flag that SearchBtn_clicked reads before it clears the crosshair.
		LOOK_crosshair_active = true;
		Tile.SetTile(last_set_LOOKcrosshair,14,11,189);
	}
	/// <summary>
	/// Draws a notification on layer 3 and records its position. The question-mark list is what
	/// LookBtn_clicked and the searches read; nothing in this file removes entries.
	/// </summary>
	private void set_new_notification(Int2 pos,bool questionmark_not_exclamationmark) {
		if (questionmark_not_exclamationmark) {
			Tile.SetTile(pos,3,11,183);
			notifications_questionmarks_shown.Add(pos);
		} else {
			Tile.SetTile(pos,3,11,191);
			notifications_exclamationmarks_shown.Add(pos);
		}
	}
	private void set_OPEN_notification(Int2 pos) {
		Tile.SetTile(pos,3,10,280);
		notifications_OPEN_shown.Add (pos);
	}
	private void set_TALK_notification(Int2 pos) {
		Tile.SetTile(pos,3,10,240);
		notifications_TALK_shown.Add (pos);
	}
	private void set_USE_notification(Int2 pos) {
		Tile.SetTile(pos,3,10,200);
		notifications_USE_shown.Add(pos);
	}
	/// <summary>
	/// Clears the crosshair before recomputing actionable tiles, then returns the keys to the walk
	/// view.
	/// </summary>
	public void StopLookBtn_clicked () {
		clear_LOOK_crosshair();
		check_for_actionable_tiles(false);
		MessageText.GetComponent<Text>().text = string.Empty;
		counter_till_message_cleared = 9;
		LookModeactive = false;
		SceneMgr.GetComponent<SceneManagement>().change_key_state("walk view");
	}
	
	/// <summary>
	/// Fills the loot fields from a chest spec: gold, former equipment, random items, a possible
	/// minor insignia, fixed items and insignias, then spellbooks. It moves them to
	/// InventoryScreenHandler and switches to the loot inventory view.
	/// </summary>
	private void give_loot(MapClass.loot_specs thischest) {
		SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
		
		loot_gl = new List<Itemclass>();
		spellbooks_earned_gl = new List<MapClass.spellbook_find_specs>();
		spellbooks_rolled_gl = new List<Int2>();
		
		// If either gold bound is -1, the 666 default stands.
		gold_earned_gl = 666; // default, but this shouldnt happen
		if ((thischest.min_gold > -1) && (thischest.max_gold > -1)) {
			gold_earned_gl = Random.Range(thischest.min_gold,thischest.max_gold+1); // +1 to make it inclusive
		}
		int obs_dwarfs_around = party.how_many_players_are_alive_and_obsessed_dwarves();
		// The gold bonus is a percentage indexed by the number of living obsessed dwarves (1..6),
		// used only when the list has that index. With 200 gold and a bonus entry of 125, the
		// result is 200*125/100 = 250.
		if (obs_dwarfs_around > 0 && obs_dwarfs_around < 7 && obsessed_dwarf_gold_bonus.Count > obs_dwarfs_around) {
			gold_earned_gl = (gold_earned_gl * obsessed_dwarf_gold_bonus[obs_dwarfs_around])/100;
		}
		// Gold goes into the party at once; the handler only gets the amount to display.
		SceneMgr.GetComponent<InventoryScreenHandler>().lootgoldgain = gold_earned_gl;
		party.partygold = party.partygold + gold_earned_gl;
		
		loot_gl = new List<Itemclass>();
		if (thischest.should_this_give_out_former_equipment) { // chest to show all items you sold / left behind somewhere
			indexchosen_gl = 0;
			former_stuff_found_gl = party.trigger_chaoschest_and_give_some_former_items(true); // true to remove from party->chaos
			Debug.Log ("about to hand out "+former_stuff_found_gl.Count+" former equipment as loot ...");
			// Drains the list in random order: it picks a random index, converts that string into
			// an item, then removes it. Empty strings are skipped but still removed, so the loop
			// always ends.
			while (former_stuff_found_gl.Count > 0) {
				indexchosen_gl = Random.Range(0,former_stuff_found_gl.Count);
				if (former_stuff_found_gl[indexchosen_gl].Equals(string.Empty)) {
					Debug.Log ("something went wrong on retrieving former items to loot, string is empty");
				} else {
					loot_gl.Add(DM.GetComponent<SaveLoadScript>().give_item_made_from_string(former_stuff_found_gl[indexchosen_gl]));
				}
				former_stuff_found_gl.RemoveAt(indexchosen_gl);
			}
		}
		
		// Sums the skill-10 proficiency of living players only; the sum feeds the extra-item rolls
		// below.
		perceptionimpact_gl = 0;
		for (int i = 0; i < 6; i++) {
			if (players[i].plhp > 0) {
				perceptionimpact_gl = perceptionimpact_gl + players[i].what_is_skill_prof(10,true); // boosting party perception raises chest loot (tests showed it wasnt that impactful)
			}
		}
		
		maxitems_gl = thischest.max_rdm_items;
		// The cap is scaled by god_lootfactor percent only above 1 item. For example, 4 with a
		// factor of 150 gives 6.
		if (thischest.max_rdm_items > 1) {
			maxitems_gl = thischest.max_rdm_items * DM.GetComponent<SaveLoadScript>().god_lootfactor / 100;
		}
		// With min 1 and max 3, Range(100,399) yields 100..398, and dividing by 100 gives 1, 2 or
		// 3.
		numtoadd_gl = Random.Range(thischest.min_rdm_items*100,99+(thischest.max_rdm_items*100))/100; // +99 because i want the 99% an always go further...
		luckends_gl = false;
		// Each pass adds an item while below the cap. A pass succeeds if the perception sum beats
		// a four-part roll of 0..334, or if 40 plus Range(1, difficulty*10) exceeds 79. That
		// second test can only pass when difficulty*10 is above 40; at difficulty 5 it passes for
		// 40..49, 10 of 49 values.
		while ((numtoadd_gl < maxitems_gl) && !luckends_gl) {
			if ((perceptionimpact_gl > (Random.Range(0,250)+Random.Range(0,20)+Random.Range(0,20)+Random.Range(0,50)))
			|| ((40+Random.Range(1,DM.GetComponent<SaveLoadScript>().what_is_difficulty()*10)) > 79)) {
				numtoadd_gl++;
			} else {
				luckends_gl = true;
			}
		}
		
		// The sum of all item-type chances is the range of the weighted pick.
		rartotal_gl = 0;
		for (int i = thischest.rdm_itemspecs.Count, n = 0; n < i; n++) {
			rartotal_gl = rartotal_gl + thischest.rdm_itemspecs[n].chance;
		}
		chosenrarity_gl = 0;
		
		// Weighted pick: subtract chances while the current chance is below the roll. With chances
		// [50,30,20] and a roll of 65: 50 < 65 leaves 15, then 30 is not below 15, so type 1 is
		// chosen. Index 0 is read first, so rdm_itemspecs must not be empty when items are due.
		for (int i = 0; i < numtoadd_gl; i++) {
			typechosen_gl = 0;
			var lootitem = thischest.rdm_itemspecs[typechosen_gl];
			if (thischest.rdm_itemspecs.Count < 2) { // pick last element if there is just 1
				// do nothing
			} else {
				chosenrarity_gl = Random.Range(0, rartotal_gl);
				while (lootitem.chance < chosenrarity_gl) {
					chosenrarity_gl = chosenrarity_gl - lootitem.chance;
					typechosen_gl++;
					// If the roll runs past the last type, it rerolls from the first type.
					if (typechosen_gl >= thischest.rdm_itemspecs.Count) {
						Debug.LogWarning("problem: for chest, trying to find itemcharacteristics match for shop item, but it left the range. amount over: "+chosenrarity_gl+".  will try again.");
						chosenrarity_gl = Random.Range(0,rartotal_gl);
						typechosen_gl = 0;
					}
					lootitem = thischest.rdm_itemspecs[typechosen_gl];
				}
			}
			loot_gl.Add(add_item_to_loot(lootitem));
		}
		
		// The chance is out of 10000, so 250 means 2.5%. Quest 9's status is passed to the
		// insignia creator.
		if (thischest.minorinsignia_chance > Random.Range(0,10000)) {
			loot_gl.Add(insignia_creator.give_minor_insignia(party.what_is_queststatus(9).Equals("fulfilled") || party.what_is_queststatus(9).Equals("rewarded")));
		}
		// Fixed items and fixed insignias are always added, whatever the rolls.
		for (int i = 0; i < thischest.fixed_itemfinds.Count; i++) {
			loot_gl.Add(add_item_to_loot(thischest.fixed_itemfinds[i]));
		}
		for (int i = 0; i < thischest.fixed_insigniafinds.Count; i++) {
			loot_gl.Add(insignia_creator.create_insignia(thischest.fixed_insigniafinds[i],false));
		}
		
		if (thischest.minorspellbooks_chance > Random.Range(0,10000)) {
			spellbooks_earned_gl.Add (spell_ref.give_random_minor_spellbook());
		}
		// Makes min..max rolls, inclusive. Each succeeds with spellbooks_chancebyitem out of 10000
		// and takes a uniform pick from rdm_spellbookspecs.
		if ((thischest.max_rdm_spellbooks > 0) && (thischest.spellbooks_chancebyitem > 0)) {
			numofbooks_gl = Random.Range(thischest.min_rdm_spellbooks,1+thischest.max_rdm_spellbooks);
			for (int i = 0; i < numofbooks_gl; i++) {
				if (Random.Range(0,10000) < thischest.spellbooks_chancebyitem) {
					chosenone_gl = Random.Range(0,thischest.rdm_spellbookspecs.Count);
					spellbooks_earned_gl.Add(thischest.rdm_spellbookspecs[chosenone_gl]);
				}
			}
		}
		for (int i = 0; i < thischest.fixed_spellbookfinds.Count; i++) {
			spellbooks_earned_gl.Add(thischest.fixed_spellbookfinds[i]);
		}
		
		spellbooks_rolled_gl = new List<Int2>();
		for (int i = 0; i < spellbooks_earned_gl.Count; i++) {
			// The rolled level steps down past levels the party already owns. If it rolls 3 and
			// the party owns levels 3 and 2, level 1 is granted. If every level down to 1 is
			// owned, nothing is granted.
			maxbook_gl = Random.Range(spellbooks_earned_gl[i].min_spellbook_level,spellbooks_earned_gl[i].max_spellbook_level+1);// +1 for being inclusive
			thebook_gl = maxbook_gl;
			spellid_gl = spellbooks_earned_gl[i].spellid;
			Int2 chosenbook = new Int2(spellid_gl,maxbook_gl);
			while ((party.is_spellbook_owned(spellid_gl,thebook_gl) == true) && (thebook_gl > 0)) { // wasnt 0
				thebook_gl--;
			}
			if (thebook_gl > 0) { // no check of mage... can also nab crap for non-mage
				chosenbook.y = thebook_gl;
				party.record_new_spell_discovered(spellid_gl);
				party.record_new_spellbook(chosenbook.x,chosenbook.y);
				spellbooks_rolled_gl.Add(chosenbook);
			}
		}
		
		// Main button clicks are disabled before the loot view opens.
		accepting_mainBtn_clicks = false;
		SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
		SceneMgr.GetComponent<InventoryScreenHandler>().loot_spellbooks = new List<Int2>();
		// Both handler lists are filled in reverse, and the source lists are emptied as they go.
		for (int i = spellbooks_rolled_gl.Count-1; i > -1; i--) { // reverse so the party->inservice list gets easier to read
			SceneMgr.GetComponent<InventoryScreenHandler>().loot_spellbooks.Add(new Int2(spellbooks_rolled_gl[i].x,spellbooks_rolled_gl[i].y));
			spellbooks_rolled_gl.RemoveAt(i);
		}
		SceneMgr.GetComponent<InventoryScreenHandler>().lootitems = new List<Itemclass>();
		for (int i = loot_gl.Count-1; i > -1; i--) { // reverse because these get added to a list as well
			Itemclass newitem = loot_gl[i];
			SceneMgr.GetComponent<InventoryScreenHandler>().lootitems.Add(newitem);
			loot_gl.RemoveAt(i);
		}
		// A crosshair removal deferred elsewhere is done here, before leaving the world view.
		if (waiting_for_crosshair_removal) {
			waiting_for_crosshair_removal = false;
			clear_crosshair();
		}
		SceneMgr.GetComponent<SceneManagement>().go_to_inventory_from_worldview(0,false,true,false); // view 0 = loot
	}
	
	/// <summary>
	/// Insignia specs are refused with a logged error, and a blank Itemclass is returned. Other
	/// specs go to item_creator with a value-reward flag taken from the achievements, then an
	/// identification roll at the current difficulty sets identified to "YES" or "NO".
	/// </summary>
	private Itemclass add_item_to_loot(Lootclass rolled_lootclass) {
		Itemclass thelooted = new Itemclass();

		if (rolled_lootclass.itemclass.Equals("insignia")) { // insignia is a thing that handles insignialootclass, everything else in here is regular itemlootclass
			Debug.LogError("not supposed to call normal loot_add with insignia result");
		} else {
			thelooted = item_creator.give_item(rolled_lootclass,1,DM.GetComponent<SaveLoadScript>().AchievementRef.is_lootvalue_reward_triggered(DM.GetComponent<SaveLoadScript>().what_is_specialtag(false)));
			if (party.try_to_identify_itemfind(thelooted,DM.GetComponent<SaveLoadScript>().what_is_difficulty())) {
				thelooted.identified = "YES";
			} else {
				thelooted.identified = "NO";
			}
		}
		return thelooted;
	}
}
