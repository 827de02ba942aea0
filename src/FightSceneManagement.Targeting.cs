/*
 * Builds the clickable target overlays for a player's fight turn and switches the turn's button
 * and hotkey panels. show_playertargets fills the shared clickable_tiles dictionary, keyed by
 * "x,y", with TileClickReaction entries and paints the matching tiles on layer 8, and
 * anyone_attackable later scans that same dictionary. show_playeractionchoices_and_targets shows
 * the standard controls, refreshes the nine quick-action slots and marks normal attack targets.
 * hide_all_but_AbortBtn_and_clickabletargets swaps to the abort panel, and abort_Btn_clicked reads
 * the aborting_* fields to refund the pending action before calling turncode.fightturn again. The
 * safe_key_call methods route keyboard shortcuts and first check that playeracting is a player
 * index from 0 to 5.
 */
using UnityEngine;
using System.Collections.Generic;		//only use the Generic component if needed
using UnityEngine.UI;
using SpriteTile;
using System;		//necessary for sorting
using System.Linq; // used for Sum of array

public partial class FightSceneManagement : ManagersThatResizeStuff {

	/// <summary>
	/// Returns true as soon as any entry in clickable_tiles qualifies. An entry qualifies when it
	/// is still active, targets a monster and has a reaction containing "attack". That matches
	/// "attack" and "attack_los" but not "abortable" or "marker". Tile-type entries such as
	/// "areaattack" are excluded by the targettype check.
	/// </summary>
	public bool anyone_attackable(){
		bool ret_val = false;
		foreach (KeyValuePair<string, TileClickReaction> a_targettile in clickable_tiles){
			if (a_targettile.Value.active == true & a_targettile.Value.targettype.Equals("monster") & a_targettile.Value.reaction.Contains("attack")){		//both the boolean lines are superfluous, they had issues being recognized as true when an entry in a dictionary with it just got disabled (as oposed to deleted)
				ret_val = true;
			}
		}
		return ret_val;
	}	
	
	public void small_wait_for_player(int pl){
		// Adds a step of max(25, 2*fightspeedstep) to the player's timer, and the result is never
		// below that step. Example: fightspeedstep 10 gives a step of 25, so a timer of 40 becomes
		// 65 and a timer of -30 becomes 25.
		calculator.fight_playerdata[pl].playertimer = Mathf.Max(25, fightspeedstep*2, calculator.fight_playerdata[pl].playertimer + Mathf.Max(25, fightspeedstep*2));
	}

	/// <summary>
	/// Dispatches on a_type and writes one TileClickReaction per tile into clickable_tiles, so a
	/// later entry at the same "x,y" overwrites an earlier one. lineofsight_exempt and
	/// abortable_attack only matter for "normal", and include_allies only matters for "help".
	/// Unknown a_type values add nothing.
	/// </summary>
	public void show_playertargets(bool start_with_empty_tiletargetlist, int pl, string a_type, int a_range, string a_target, bool lineofsight_exempt, bool abortable_attack, bool include_allies){
		//leave start_with_empty_tiletargetlist as true if tiles should be cleaned up (normal), otherwise it is seen as one type overlapping with previously activated type
		if (start_with_empty_tiletargetlist){
			visualiser.clear_clickable_tiles_and_related_graphics();
		}
		
		// Initially the count of active monsters; the help branch reuses it for the ally count.
		int countinglimit = calculator.active_monsters_and_their_ID.Count;
		if(a_type.Equals("marker")){
				// Marker mode marks every active monster regardless of range or line of sight,
				// with factor 1 and picture 180.
				for (int i = countinglimit-1; i>-1; i--){
					mid_playertargets = calculator.active_monsters_and_their_ID[i];
					TileClickReaction m_t =  new TileClickReaction(true);
					m_t.factor=1;
					m_t.targetid = mid_playertargets;
					m_t.targettype = "monster";
					m_t.tilelayer_I_am_visible_in =8;
					m_t.reaction ="marker";
					Tile.SetTile(new Int2(calculator.all_monsters[mid_playertargets].posx, calculator.all_monsters[mid_playertargets].posy), 8, 11, 180);
					positionstring = "" + calculator.all_monsters[mid_playertargets].posx +","+calculator.all_monsters[mid_playertargets].posy;
					clickable_tiles[positionstring] = m_t;
				}			
		}else if (a_type.Equals("normal")){
			// These working values live in fields rather than locals, so they keep their last
			// values after the call.
			posxplayertargets = calculator.fight_playerdata[pl].posx;
			posyplayertargets = calculator.fight_playerdata[pl].posy;
			distplayertargets = 0;
			rangeplayertargets = a_range;
			
			for (int i = countinglimit-1; i>-1; i--){
				mid_playertargets = calculator.active_monsters_and_their_ID[i];
				// Manhattan distance. Example: player at (3,4) and monster at (5,7) gives 2+3 = 5,
				// which passes the next check when a_range is 5 or more.
				distplayertargets = Mathf.Abs(posxplayertargets-calculator.all_monsters[mid_playertargets].posx) + Mathf.Abs(posyplayertargets-calculator.all_monsters[mid_playertargets].posy);				
				if (distplayertargets < rangeplayertargets+1){
					eligibleplayertargets = false;
					// "undead" and "exorcise" accept only undead monsters, and "flanked" accepts
					// only monsters with more than one player adjacent. Every other a_target
					// accepts any monster in range.
					if (a_target.Equals("undead") | a_target.Equals("exorcise")){
						if (calculator.all_monsters[mid_playertargets].mc.is_it_an_undead){
							eligibleplayertargets = true;
						}					
					}else if (a_target.Equals("flanked")){			//if its not actually flanked tapping on it wont generate a valid target
						if (calculator.playersnexttomonster(mid_playertargets) > 1){
							eligibleplayertargets = true;
						}					
					}else{
						eligibleplayertargets = true;
					}
					if (eligibleplayertargets){
						mon_xb = calculator.all_monsters[mid_playertargets].posx;
						mon_yb = calculator.all_monsters[mid_playertargets].posy;
						// Targets farther than one tile take the ranged path with line-of-sight
						// and range factors. Distance 1, or 0, takes the adjacent branch below.
						if (distplayertargets  > 1){
							if (mon_xb < 1 | posxplayertargets < 1 | mon_yb < 1 | posyplayertargets < 1){
								Debug.LogError("los calc done with player at "+posxplayertargets+","+posyplayertargets+
									"  and monster target "+mon_xb+","+mon_yb);
							}					
							los_playertargets = calculator.calc_lineofsightfactor(posxplayertargets, posyplayertargets, mon_xb, mon_yb, true);
							TileClickReaction tc = new TileClickReaction(true);
							rangefactorplayertargets = calculator.set_rangefactor(rangeplayertargets, distplayertargets);
							// Sums the line-of-sight and range factors, drops the line-of-sight
							// part when exempt, then clamps the result to 0..100.
							calcfactorplayertargets = los_playertargets + rangefactorplayertargets;
							if (lineofsight_exempt){
								calcfactorplayertargets = rangefactorplayertargets;
							}
							calcfactorplayertargets = Mathf.Max(0, Mathf.Min(100, calcfactorplayertargets));
							// The clamped factor picks picture 120 plus its tens digit. Example:
							// 20 + 35 = 55 gives tempidx 5 and picture 125. Only a factor of 100
							// (tempidx 10) leaves the monster unmarked and unclickable.
							int tempidx = Mathf.Max(0, Mathf.Min(10, calcfactorplayertargets/10));
							int pictorder = 120+tempidx;
							if (tempidx<10){
								tc.factor = calcfactorplayertargets;
								tc.targetid = mid_playertargets;
								tc.targettype = "monster";
								tc.tilelayer_I_am_visible_in =8;
								// Order matters: exorcise, hypnosis and flanked win over
								// abortable_attack. Other special targets such as "curse" or
								// "shield bash" fall through to "abortable_los" or "attack_los" at
								// range.
								if (a_target.Equals("exorcise")){		//in case we cannot exorcise because something blinded us
									tc.reaction = "exorcise";
								}else if (a_target.Equals("hypnosis")){
									tc.reaction = "hypnosis";
								}else if (a_target.Equals("flanked")){
									tc.reaction = "flanked";
								}else if (abortable_attack){				//bane of undeads does this. its a special form of attack and would be retleted as a normal attack if checked. 
									tc.reaction = "abortable_los";
								}else{
									tc.reaction = "attack_los";
								}
								Tile.SetTile(new Int2(mon_xb, mon_yb), 8, 11, pictorder);
								positionstring = "" + mon_xb +","+mon_yb;
								clickable_tiles[positionstring] = tc;
							}
						}else{
							// Adjacent targets always get factor 0 and picture 180, and their
							// reaction is named after a_target when it is one of the listed
							// specials.
							TileClickReaction tn =  new TileClickReaction(true);
							tn.factor=0;
							if (a_target.Equals("exorcise")){
								tn.reaction = "exorcise";
							}else if (a_target.Equals("curse")){
								tn.reaction = "curse";
							}else if (a_target.Equals("flanked")){
								tn.reaction = "flanked";
							}else if (a_target.Equals("hypnosis")){
								tn.reaction = "hypnosis";
							}else if (a_target.Equals("bad note")){
								tn.reaction = "bad note";
							}else if (a_target.Equals("point blank")){
								tn.reaction = "point blank";
							}else if (a_target.Equals("knights grip")){
								tn.reaction = "knights grip";
							}else if (a_target.Equals("shoulder bash")){
								tn.reaction = "shoulder bash";
							}else if (a_target.Equals("shield bash")){
								tn.reaction = "shield bash";
							}else if (abortable_attack){
								tn.reaction = "abortable";
							}else{
								tn.reaction = "attack";
							}
							tn.targetid = mid_playertargets;
							tn.targettype = "monster";
							tn.tilelayer_I_am_visible_in =8;
							Tile.SetTile(new Int2(mon_xb, mon_yb), 8, 11, 180);
							positionstring = "" + mon_xb +","+mon_yb;
							clickable_tiles[positionstring] = tn;
						}
					}
				}
			}	
		}else if (a_type.Equals("help")){
			if (a_target.Equals("friend") | a_target.Equals("any player")){
				// For "friend" the acting player is skipped by the j != pl test; only "any player"
				// includes them. Only players with status "alive" are considered.
				for (int j = 0; j < 6; j++){		//the acting player is added as it can boost himself too
					if (calculator.fight_playerdata[j].status.Equals("alive") && (a_target.Equals("any player") | j != pl)){
						distplayertargets = calculator.distance_pl_to_pl(pl, j);
						if (distplayertargets <= a_range){
							// Appended to without being cleared here, so earlier entries remain in
							// the list.
							whichplayerisavalidspelltarget.Add(j);
							TileClickReaction th = new TileClickReaction(true);
							th.factor=0;
							th.reaction="abortable";
							th.targetid=j;
							th.targettype="player";
							th.tilelayer_I_am_visible_in =8;
							Tile.SetTile(new Int2(calculator.fight_playerdata[j].posx, calculator.fight_playerdata[j].posy), 8, 11, 180);
							positionstring = "" + calculator.fight_playerdata[j].posx +","+calculator.fight_playerdata[j].posy;
							clickable_tiles[positionstring] = th;				
						}
					}
				}
				if (include_allies){
						countinglimit = calculator.active_allies_and_their_ID.Count;
						for (int j = countinglimit-1; j > -1; j--){									//counting backwards to avouid decreasing length of the counted list for every element removed
							aid_playertargets = calculator.active_allies_and_their_ID[j];
							// Allies are addressed as player index ID+6, both for
							// distance_pl_to_pl and as targetid.
							distplayertargets = calculator.distance_pl_to_pl(pl, aid_playertargets+6);
							if (distplayertargets <= a_range && calculator.all_allies[aid_playertargets].monstertype != 97){					// ally ID 97 is a pocket knife (fighters uncharged ring dagger) and unused by any ally
								whichplayerisavalidspelltarget.Add(aid_playertargets+6);
								TileClickReaction th = new TileClickReaction(true);
								th.factor=0;
								th.reaction="abortable";
								th.targetid=aid_playertargets+6;
								th.targettype="player";
								th.tilelayer_I_am_visible_in =8;
								Tile.SetTile(new Int2(calculator.all_allies[aid_playertargets].posx, calculator.all_allies[aid_playertargets].posy), 8, 11, 180);
								positionstring = "" + calculator.all_allies[aid_playertargets].posx +","+calculator.all_allies[aid_playertargets].posy;
								clickable_tiles[positionstring] = th;					
							}
						}		
				}
			}else{
				Debug.LogError("unnown HELP a_target: "+a_target);
			}
		}else if (a_type.Equals("areaimpact")){// radius (rangefactor), area_type, impact_type
			// Area mode uses the acting player's tile as the centre of the area.
			posxplayertargets = calculator.fight_playerdata[pl].posx;
			posyplayertargets = calculator.fight_playerdata[pl].posy;
			
			if (a_target.Equals("tiles_in_range")){
				int tmpradius = a_range;
				// Limits the area to a 50x40 grid, or 14x10 in the special arena, and further to
				// the calculator's arena size.
				int xborder = 50;
				int yborder = 40;
				if(this_is_MIN_based_specialarena){
					xborder = 14;
					yborder = 10;
				}	
				// Walks a Manhattan diamond clipped to columns and rows starting at 1. Example:
				// radius 2 at (5,5) gives x from 3 to 7, where x=3 allows only y=5 and x=5 allows
				// y from 3 to 7. That is 13 tiles when unclipped, including the player's own tile.
				for (int i = Mathf.Max(1, posxplayertargets-tmpradius); i < 1+Mathf.Min(Mathf.Min(xborder, calculator.arenasize_x), posxplayertargets+tmpradius); i++){
					int ylimit = tmpradius - Mathf.Abs(posxplayertargets - i);
					for (int j = Mathf.Max(1, posyplayertargets-ylimit); j <  1+Mathf.Min(Mathf.Min(yborder, calculator.arenasize_y), posyplayertargets+ylimit); j++){
						int lineofsight = 0;
						if (lineofsight < 100){
							TileClickReaction th = new TileClickReaction(true);
							th.factor = 0;
							th.reaction="areaattack";
							th.targetid=-1;
							th.targettype="tile";
							th.tilelayer_I_am_visible_in =8;
							Tile.SetTile(new Int2(i, j), 8, 11, 180);
							positionstring = "" + i +","+j;
							clickable_tiles[positionstring] = th;			
						}
					}
				}
			}else{
				Debug.LogError("unnown AREAIMPACT a_target: "+a_target);
			}
		}else if (a_type.Equals("teleport")){
			if (a_target.Equals("shadow")){
				// Only the "shadow" teleport target is handled; it offers each tile returned by
				// QA_script.shadows_in_range.
				spaces_in_range_playertargets = QA_script.shadows_in_range(pl,a_range);
				foreach(Int2 ts in spaces_in_range_playertargets){
					TileClickReaction min_tile =  new TileClickReaction(true);
					min_tile.factor=0;
					min_tile.reaction = "teleport";
					min_tile.targetid = -1;
					min_tile.targettype = "tile";
					min_tile.tilelayer_I_am_visible_in =8;
					Tile.SetTile(ts, 8, 11, 180);
					positionstring = "" + ts.x +","+ts.y;
					clickable_tiles[positionstring] = min_tile;				
				}			
			}
		}else if (a_type.Equals("decoy")){
			// Decoy placement offers each free tile next to the player.
			spaces_in_range_playertargets = calculator.free_neighbor_tiles_player(pl);
			foreach(Int2 ts in spaces_in_range_playertargets){
				TileClickReaction min_tile =  new TileClickReaction(true);
				min_tile.factor=0;
				min_tile.reaction = "decoy";
				min_tile.targetid = -1;
				min_tile.targettype = "tile";
				min_tile.tilelayer_I_am_visible_in =8;
				Tile.SetTile(ts, 8, 11, 180);
				positionstring = "" + ts.x +","+ts.y;
				clickable_tiles[positionstring] = min_tile;				
			}
		}
	}
	/// <summary>
	/// Refreshes all nine quick-action slots for player pl. Slots whose actiontype is "--free--"
	/// are hidden and have their hotkey disabled.
	/// </summary>
	private void update_quickactiondisplay(int pl){

		overclocklevel_qadisplay =  calculator.fscalculator.active_overclock_level(pl);		

		for (int j = 0; j< 9; j++){
			qa_displayed = players[pl].plquickactions[j];
			if(qa_displayed.actiontype.Equals("--free--")){
				QuickActionButtons[j].SetActive(false);
				SceneMgr.GetComponent<SceneManagement>().change_key_active("fight qa "+j, false);
			}else{
				if (qa_displayed.actiontype.Equals("spell")){
					QuickActionImages[j].GetComponent<Image>().sprite = pic_ref.spell_pics[qa_displayed.skillspellnumber];
					QuickActionLeveloverlays[j].GetComponent<Image>().sprite = pic_ref.give_romannumber_overlay(qa_displayed.skillspelllevel);
					// Charges shown equal mana divided by the level's mana cost, with the cost
					// floored at 1. Example: 60 points and a cost of 10 show 6 casts.
					casts_possible_qadisplay = (players[pl].plsp / Mathf.Max(1, spell_ref.manacost_by_level(qa_displayed.skillspellnumber, qa_displayed.skillspelllevel)));
					if (overclocklevel_qadisplay > 0 & spell_ref.spells_data[qa_displayed.skillspellnumber].is_this_a_damage_spell == true){
						// While overclocked, damage spells use the cost scaled by the overclock
						// modifier as a percentage. Example: a modifier of 150 turns a cost of 10
						// into 15, so 60 points show 4 casts.
						casts_possible_qadisplay = (players[pl].plsp / (overclock_manacost_modifier(overclocklevel_qadisplay) * Mathf.Max(1,spell_ref.manacost_by_level(qa_displayed.skillspellnumber, qa_displayed.skillspelllevel))/100));
					}
					QuickActionRechargeoverlays[j].GetComponent<Image>().sprite = pic_ref.give_charges_overlay(casts_possible_qadisplay);
					QuickActionRechargeoverlays[j].SetActive(true);
				}else if (qa_displayed.actiontype.Equals("cooldown")){
					QuickActionImages[j].GetComponent<Image>().sprite = pic_ref.skill_pics[qa_displayed.skillspellnumber];
					QuickActionLeveloverlays[j].GetComponent<Image>().sprite = pic_ref.give_romannumber_overlay(qa_displayed.skillspelllevel);
					// Cooldown skills draw their overlay from the tracker value against the
					// level's full charge count.
					fullcharge_possible_qadisplay = (skill_ref.cooldailynumber_for_skilllevel(qa_displayed.skillspellnumber, qa_displayed.skillspelllevel));
					QuickActionRechargeoverlays[j].GetComponent<Image>().sprite = pic_ref.give_rechargestate_overlay(players[pl].plskillcooldailytracker[qa_displayed.skillspellnumber], fullcharge_possible_qadisplay);

					QuickActionRechargeoverlays[j].SetActive(true);
				}else if (qa_displayed.actiontype.Equals("daily")){
					QuickActionImages[j].GetComponent<Image>().sprite = pic_ref.skill_pics[qa_displayed.skillspellnumber];
					QuickActionLeveloverlays[j].GetComponent<Image>().sprite = pic_ref.give_romannumber_overlay(qa_displayed.skillspelllevel);
					// Daily skills show the tracker value directly as remaining charges.
					QuickActionRechargeoverlays[j].GetComponent<Image>().sprite = pic_ref.give_charges_overlay(players[pl].plskillcooldailytracker[qa_displayed.skillspellnumber]);
					QuickActionRechargeoverlays[j].SetActive(true);					
				}else{
					Debug.LogError ("unsupported quickaction type: "+qa_displayed.actiontype);
				}
				// Every non-free slot is shown with its hotkey enabled, including slots whose type
				// was logged as unsupported.
				QuickActionButtons[j].SetActive(true);
				SceneMgr.GetComponent<SceneManagement>().change_key_active("fight qa "+j, true);
			}
		}
	}

	
	/// <summary>
	/// Turns the standard controls and hotkeys on, hides the abort panel, refreshes quick actions
	/// and marks every monster within attackrange. "foe" gets the default eligibility and plain
	/// attack reactions.
	/// </summary>
	private void show_playeractionchoices_and_targets(int pl){
	//gets also called from dileventhandling when interruptions return the control
	
		overlay_highlight[pl].SetActive(true);
		WAITactionBtn.SetActive(true);
		SurrenderBtn.SetActive(true);
		FightLogBtn.SetActive(true);
		SceneMgr.GetComponent<SceneManagement>().change_key_active("fight log", true);
		SceneMgr.GetComponent<SceneManagement>().change_key_active("fight wait", true);
		SceneMgr.GetComponent<SceneManagement>().change_key_active("fight std action", true);
	
		// Flee is offered only when the player stands on an arena edge row or column. In the
		// special arena the flee button is left unchanged.
		if (!this_is_MIN_based_specialarena){
			if (calculator.fight_playerdata[pl].posx ==1 | calculator.fight_playerdata[pl].posy == 1 | calculator.fight_playerdata[pl].posx ==arenasize_x | calculator.fight_playerdata[pl].posy == arenasize_y){
				FLEEactionBtn.SetActive(true);
				SceneMgr.GetComponent<SceneManagement>().change_key_active("fight flee", true);
			}else{
				FLEEactionBtn.SetActive(false);
				SceneMgr.GetComponent<SceneManagement>().change_key_active("fight flee", false);
			}
		}
		
		
		QuickActionsPanel.SetActive(true);
		SceneMgr.GetComponent<SceneManagement>().change_key_active("fight mark", true);
		
		SelectOrAbortPanel.SetActive(false);
		SceneMgr.GetComponent<SceneManagement>().change_key_active("fight abort", false);		
		
		update_quickactiondisplay(pl);		// this is the quickaction update button
		show_playertargets(true, pl, "normal", attackrange, "foe", false, false, false);
		SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("fightturn view");
	}

	/// <summary>
	/// Input is blocked while the pending action is undone. What the refund is depends on
	/// aborting_type, and any type other than "marker" also gets its time cost back.
	/// </summary>
	public void abort_Btn_clicked(){		//fightscenemanager handles automation and potion update itself, I hope
		SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
		accepting_player_input = false;
		reimburse_for_abort = true;

		if (aborting_type.Equals("spell")){
			// Mana is returned but capped at the player's maximum.
			players[playeraborting].plsp = Mathf.Min(players[playeraborting].plsp + aborting_manacost, players[playeraborting].plspmax);
		}else if (aborting_type.Equals("daily")){
			// A daily skill gets one charge back in its tracker.
			players[playeraborting].add_to_tracker(aborting_skillspellnumber, 1);
		}else if (aborting_type.Equals("cooldown")){
			// A cooldown skill has its tracker reset to 0.
			players[playeraborting].plskillcooldailytracker[aborting_skillspellnumber] = 0;
		}else if (aborting_type.Equals("marker")){
			// Aborting a marker only hides the choices; it refunds no time.
			visualiser.hide_playeractionchoices();
			reimburse_for_abort = false;
		}else {
			// An unknown type still falls through to the time refund below, because
			// reimburse_for_abort stays true.
			Debug.LogWarning("error. invalid aborting_type: "+aborting_type);
		}
		if (reimburse_for_abort){
			calculator.fight_playerdata[playeraborting].playertimer = calculator.fight_playerdata[playeraborting].playertimer - aborting_timecost;
		}
	
		update_playerdisplay(playeraborting);
		abortbutton_showing = false;
		accepting_player_input = true;
		// Re-enters the turn loop so the same player can choose again.
		turncode.fightturn();
	}

	
	/// <summary>
	/// Mirror of the standard control setup: hides the quick actions, wait, surrender, flee and log
	/// buttons and their hotkeys, and leaves only the abort panel.
	/// </summary>
	private void hide_all_but_AbortBtn_and_clickabletargets(){
		QuickActionsPanel.SetActive(false);
		SelectOrAbortPanel.SetActive(true);
	
		WAITactionBtn.SetActive(false);
		SurrenderBtn.SetActive(false);

		FLEEactionBtn.SetActive(false);
		FightLogBtn.SetActive(false);
		SceneMgr.GetComponent<SceneManagement>().change_key_active("fight abort", true);
		SceneMgr.GetComponent<SceneManagement>().change_key_active("fight wait", false);
		SceneMgr.GetComponent<SceneManagement>().change_key_active("fight flee", false);
		SceneMgr.GetComponent<SceneManagement>().change_key_active("fight log", false);
		SceneMgr.GetComponent<SceneManagement>().change_key_active("fight mark", false);
		SceneMgr.GetComponent<SceneManagement>().change_key_active("fight std action", false);
	}

	

	//-------------------------------------------------------------quickactions



	public void safe_key_call_for_ALL_auto(){
		// Works as a group toggle over players who are neither dead nor fled. If any of them has
		// auto off, auto is switched on for each of those. Otherwise auto is switched off for all
		// of them.
		bool auto_activating = false;
		for(int i = 0; i < 6; i++){
			if (calculator.fight_playerdata[i].status.Equals("dead") | calculator.fight_playerdata[i].status.Equals("fled")){
				continue;
			}else{
				if (players[i].plautoactivated == false){
					auto_activating = true;
				}
			}
		}
		if(auto_activating){
			for(int i = 0; i < 6; i++){
				if (calculator.fight_playerdata[i].status.Equals("dead") | calculator.fight_playerdata[i].status.Equals("fled")){
					continue;
				}else{
					if (players[i].plautoactivated == false){
						auto_Btn_turningON(i);
					}
				}
			}					
		}else{
			for(int i = 0; i < 6; i++){
				if (calculator.fight_playerdata[i].status.Equals("dead") | calculator.fight_playerdata[i].status.Equals("fled")){
					continue;
				}else{
					if (players[i].plautoactivated){
						auto_Btn_turningOFF(i);
					}
				}
			}					
		}
	}
		
	public void safe_key_call_for_auto(){
		// Only acts for a player index from 0 to 5; any other value is logged and sets
		// interruptclicked.
		if(playeracting > -1 & playeracting < 6){
			if(players[playeracting].plautoactivated == false){
				auto_Btn_turningON(playeracting);						
			}else{
				auto_Btn_turningOFF(playeracting);						
			}				
		}else{
			Debug.LogWarning("was not expecting an auto-on call with playeracting of "+playeracting);
			interruptclicked = true;
		}
	}
		
	public void safe_key_call_to_inventory(){
		// Opens the acting player's inventory via the portrait click; without an acting player it
		// sets interruptclicked.
		if(playeracting > -1 & playeracting < 6){
			playerpic_clicked(playeracting);
		}else{
			interruptclicked = true;
		}
	}
	public void safe_test_for_keystroke_qa(int qac){
		if(playeracting > -1 & playeracting < 6){
			// A hotkey only fires its quick action when the matching button is currently shown,
			// which keeps hidden or free slots from being triggered.
			if(QuickActionButtons[qac].activeSelf){
				act_on_quickactionclick(qac);
			}else{
				Debug.LogWarning("key based QA trigger but button "+qac+" is NOT active");
			}
		}else{
			Debug.LogWarning("key based QA trigger but playeracting is: "+playeracting);
		}
	}

}
