/*
 * Drives the fight loop one scheduling decision at a time. fightturn picks the next actor: a
 * monster whose timer has reached zero, else an ally, else a player. It only schedules that
 * action, through the scene's waiting_* fields and a delay. When nobody is ready, it advances all
 * timers, spell durations, effects and regeneration by fightspeedstep, then schedules itself again
 * after 0.02 s. Victory and defeat checks return at once, so nothing further is scheduled after a
 * fight ends. All state lives in f_scene and its calculator, which must be assigned before the
 * first call.
 */
using UnityEngine;

using System.Collections.Generic;

public class FightTurnCode {
	
	public FightSceneManagement f_scene;
	
	public void fightturn() {
		
		// This runs before the outcome check, so an empty monster list ends the fight even while
		// fightoutcome still says "fight".
		if(f_scene.calculator.active_monsters_and_their_ID.Count < 1) {
			f_scene.fightoutcome = "victory";
			Debug.LogWarning("using safeguard fightturn check to declare victory");
			f_scene.declare_victory();
			return;
		}
		
		if(f_scene.fightoutcome.Equals("fight")) {
			
			// Player input and the action menu are switched off on every pass, including a pass
			// that goes on to schedule a player's action.
			f_scene.SceneMgr.GetComponent<SceneManagement>().change_key_state("fight passive view");
			f_scene.accepting_player_input = false;
			f_scene.abortbutton_showing = false;
			f_scene.playeracting = -1;		
			f_scene.visualiser.hide_playeractionchoices();
			
			if(f_scene.fight_messages_wanted) {
				f_scene.visualiser.determine_right_fightmessagefield();
			}


			//STEP 1: find FIGHTER WITH TIMER AT 0      
			int first_mon = -1;
			int current_timer = 0;
			int first_ally = -1;
			int al_timer = 0;
			
			// Counts each alive player except those auto-activated with a passive main tactic,
			// then adds all active monsters and allies. The total is used only to tune the delay
			// below.
			int other_acting_entities = 0;
			for(int i=0; i< 6; i++) {
				if(f_scene.calculator.fight_playerdata[i].status.Equals("alive")) {
					if(!(f_scene.players[i].plautoactivated == true & f_scene.players[i].plautomatic_main_tactic.Equals("passive"))) {
						other_acting_entities = other_acting_entities + 1;
					}
				}
			}
			other_acting_entities = other_acting_entities + f_scene.calculator.active_monsters_and_their_ID.Count + f_scene.calculator.active_allies_and_their_ID.Count;
			if(other_acting_entities < 1) {
				Debug.Log("everyone is dead or passive ...");
			}
			
			int ff = f_scene.calculator.active_monsters_and_their_ID.Count;
			// Walking backwards means the last assignment is the lowest list index. So among
			// several ready monsters, the one listed first in active_monsters_and_their_ID acts.
			for(int i=ff-1; i>-1; i--) { //Version REVERSE FOR NO REASON WHATSOEVER...
				int moni = f_scene.calculator.active_monsters_and_their_ID[i];
				current_timer = f_scene.calculator.all_monsters[moni].monstertimer; 
				if(current_timer < 1) {
					first_mon = moni;
				}
			}
			
			// The same backward walk picks the ready ally that comes earliest in
			// active_allies_and_their_ID.
			for (int i = f_scene.calculator.active_allies_and_their_ID.Count-1; i >= 0; i--) {
				int ally_number = f_scene.calculator.active_allies_and_their_ID[i];
				al_timer = f_scene.calculator.all_allies[ally_number].monstertimer;
				if(al_timer < 1) {
					first_ally = ally_number;
				}
			}
			

			//STEP 2: if any didn't attack, progress their turn        
			
			if (first_mon > -1) {
				// Delay example with fightspeedstep 3: 0.130 - 0.030 = 0.100 s. With 2 acting
				// entities it is scaled by (5+2)/10 to 0.070 s. If the previous action was also a
				// monster or ally action, it drops by 20% to 0.056 s, with a floor of 0.02 s for
				// that step.
				float spee = (0.130f - 0.010f*((float)f_scene.fightspeedstep));
				if(other_acting_entities < 5) {
					spee = spee * ((float)(5+other_acting_entities))/10;
				}
				if(f_scene.last_action_was_already_a_mon_action) {
					spee = Mathf.Max(0.02f, (spee*0.8f));
				}
				// Allies set this flag too, so back-to-back monster and ally actions keep
				// shortening each other's delay until a player acts and clears it.
				f_scene.last_action_was_already_a_mon_action = true;
			
				f_scene.waiting_on_timer = true;
				f_scene.waiting_timertrigger = Time.time + spee;
				f_scene.waiting_for_what = "mon_acts";
				f_scene.waiting_for_actor_ID = first_mon;
			} else if (first_ally > -1) {
				
				float spee = (0.130f - 0.010f*((float)f_scene.fightspeedstep));
				if(other_acting_entities < 5) {
					spee = spee * ((float)(5+other_acting_entities))/10;
				}
				if(f_scene.last_action_was_already_a_mon_action) {
					spee = Mathf.Max(0.02f, (spee*0.8f));
				}
				f_scene.last_action_was_already_a_mon_action = true;
			
				f_scene.waiting_on_timer = true;
				f_scene.waiting_timertrigger = Time.time + spee;
				f_scene.waiting_for_what = "ally_acts";
				f_scene.waiting_for_actor_ID = first_ally;
			} else {
				 //STEP 3: If ALL NON-flagged, CHECK fightturn conclusion or loss
				
				//Try to find someone having their turn
				int any_player = -1;
				int pltimer = 100;
				// This loop runs upward, so when several players are ready the highest-numbered
				// one is chosen. Players are only considered when no monster or ally is ready.
				for (int plnr = 0; plnr < 6; plnr++) {
					if (f_scene.calculator.fight_playerdata[plnr].status.Equals("alive")) {
						pltimer = f_scene.calculator.fight_playerdata[plnr].playertimer;
						if (pltimer < 1) {
							any_player = plnr;
						}
					}
				}				


				if (any_player > -1) {
					
					f_scene.last_action_was_already_a_mon_action = false;
					// Player actions get the base delay only, without the entity-count or repeat
					// scaling.
					float spee = (0.130f - 0.010f*((float)f_scene.fightspeedstep));
					f_scene.waiting_on_timer = true;
					f_scene.waiting_timertrigger = Time.time + spee;
					f_scene.waiting_for_what = "pl_acts";
					f_scene.waiting_for_actor_ID = any_player; //playerID is always 0-5
				} else {								
						
					//REGENT HP, SP, etc: 
					f_scene.fightroundcounter = f_scene.fightroundcounter + f_scene.fightspeedstep;
					progress_timer_and_recharges_of_all_entities();
					progress_fightspell_timers();
					// Victory is rechecked here only when progress_monstereffects returns true.
					bool calculated_one_monster_at_least_poisoned_to_death = f_scene.calculator.progress_monstereffects(); //NOTE: Poison actually also damages Players and Allies..
					if(calculated_one_monster_at_least_poisoned_to_death) {
						if(f_scene.calculator.active_monsters_and_their_ID.Count < 1) {
							f_scene.fightoutcome = "victory";
							f_scene.declare_victory();
							return;
						}
					}
					f_scene.calculator.progress_allieseffects();
					// A false return ends the fight as a defeat before any regeneration happens.
					bool DEBUG_anyplayeralive = f_scene.calculator.progress_playereffects();//Regents HP and checks death for all 6 player
					if(!DEBUG_anyplayeralive) {
						f_scene.fightoutcome = "defeat";
						Debug.Log("declare_loss flag 2.");
						f_scene.declare_loss();
						return;
					}
					
					
					bool regenhpsp_yes = true;
					// This case covers anyone_alive(false) being false with no allies left, while
					// anyone_alive(true) holds. Control then passes to
					// act_on_just_invisible_players_left, and no regeneration or next fightturn is
					// scheduled here.
					if(!f_scene.calculator.anyone_alive(false) & f_scene.calculator.active_allies_and_their_ID.Count < 1) {
						if(f_scene.calculator.anyone_alive(true)) {							
							f_scene.act_on_just_invisible_players_left();
							regenhpsp_yes = false;
						} else {
							Debug.LogWarning("all players dead but not expected ??");
						}
					}
					if(regenhpsp_yes) {
						// Each regenerate call returns the indices whose values changed. Only
						// those get their display, conditions and bars refreshed.
						List<int> plistthatneedupdate = f_scene.calculator.regenerate_hpsp_for_players(f_scene.fightspeedstep, f_scene.map_allows_for_sp_regen);
						for(int i=0; i<plistthatneedupdate.Count; i++) {
							f_scene.update_playerdisplay(plistthatneedupdate[i]);
						}
						List<int> allistthatneedupdate = f_scene.calculator.regenerate_hpsp_for_allies(f_scene.fightspeedstep, f_scene.map_allows_for_sp_regen);
						for(int i=0; i<allistthatneedupdate.Count; i++) {
							f_scene.calculator.update_allyconditions(allistthatneedupdate[i]);
							f_scene.calculator.update_ally_hpbar(allistthatneedupdate[i]);
						}						
						List<int> monstistthatneedupdate = f_scene.calculator.regenerate_hpsp_for_monsters(f_scene.fightspeedstep);
						for(int i=0; i<monstistthatneedupdate.Count; i++) {
							f_scene.calculator.update_monsterconditions(monstistthatneedupdate[i]);
							f_scene.calculator.update_mon_hpbar(monstistthatneedupdate[i]);
						}						
						//THEN, allow a new turn
						float spee = 0.020f; 
						f_scene.waiting_on_timer = true;
						f_scene.waiting_timertrigger = Time.time + spee;
						f_scene.waiting_for_what = "fightturn";
						f_scene.waiting_for_actor_ID = -1;
					}					
				}
			}
		}
	}

	/// <summary>
	/// Walks backwards so that remove_fightspell(i) cannot shift a spell not yet visited. For
	/// example, timeleft 5 with step 3 becomes 2, then -1 on the next tick, when the spell is
	/// removed. The display is refreshed once per call, and only if something was removed.
	/// </summary>
	void progress_fightspell_timers() {
		//progress fightspell timer
		bool anything_removed = false;
		int ff = f_scene.calculator.active_fightspells.Count;
		for(int i=ff-1; i>-1; i--) { 
			f_scene.calculator.active_fightspells[i].timeleft = f_scene.calculator.active_fightspells[i].timeleft - f_scene.fightspeedstep;
			if(f_scene.calculator.active_fightspells[i].timeleft < 1) {
				f_scene.remove_fightspell(i);
				anything_removed = true;
			}
		}
		if(anything_removed) {
			f_scene.update_fightspelldisplay();
		}
	}
	
	/// <summary>
	/// A stunned entity counts down stunticker instead of its turn timer, so it falls behind in
	/// turn order while stunned. Every other entity counts down its turn timer by fightspeedstep.
	/// </summary>
	void progress_timer_and_recharges_of_all_entities() {
	
		//PLAYERS
		int ressis;
		for (int i = 0; i<6; i++) {
			if (f_scene.calculator.fight_playerdata[i].status.Equals("alive")) {
				if (f_scene.calculator.fight_playerdata[i].stunticker > 0) {
					ressis = f_scene.calculator.fscalculator.ressleep_forplayer_afterfightspells(i);
					// The wake roll happens only on ticks where stunticker is exactly a multiple
					// of 25. With step 5, a ticker of 50 rolls at 50 and at 25; with step 3, only
					// at 50.
					if (f_scene.calculator.fight_playerdata[i].stuntype.Equals("asleep") & (f_scene.calculator.fight_playerdata[i].stunticker%25 == 0)) {
						// All three independent rolls must land below ressis, so the chance is
						// (ressis/100)^3; ressis 50 wakes 12.5% of the time per check. An entity
						// that wakes does not also lose stunticker that tick.
						if(Random.Range(0, 100) < ressis && Random.Range(0, 100) < ressis && Random.Range(0, 100) < ressis) {
							Debug.Log("existing sleep resisted, woke up. ticker was "+f_scene.calculator.fight_playerdata[i].stunticker);
							f_scene.remove_STUN_effect_from_player(i);
						} else {
							f_scene.calculator.fight_playerdata[i].stunticker = f_scene.calculator.fight_playerdata[i].stunticker - f_scene.fightspeedstep;
							if (f_scene.calculator.fight_playerdata[i].stunticker < 1) {
								f_scene.remove_STUN_effect_from_player(i);
							}						
						}
					} else {
						f_scene.calculator.fight_playerdata[i].stunticker = f_scene.calculator.fight_playerdata[i].stunticker - f_scene.fightspeedstep;
					    if (f_scene.calculator.fight_playerdata[i].stunticker < 1) {
						   f_scene.remove_STUN_effect_from_player(i);									    
					    }
					}
				} else {
					f_scene.calculator.fight_playerdata[i].playertimer = f_scene.calculator.fight_playerdata[i].playertimer - f_scene.fightspeedstep;
				}
				// Skill cooldowns advance for each alive player, stunned or not.
				f_scene.party.advance_all_skillcooldowntimers(i, f_scene.fightspeedstep);
			}
		}
		
		//ALLIES
		int nu = f_scene.calculator.active_allies_and_their_ID.Count;
		for(int i=nu-1; i>-1; i--) {			
			int Aloni = f_scene.calculator.active_allies_and_their_ID[i];
			if(f_scene.calculator.all_allies[Aloni].stunticker > 0) {
				// Allies share the player sleep-resistance lookup, indexed 6 past their ally
				// number so they follow the six player slots.
				ressis = f_scene.calculator.fscalculator.ressleep_forplayer_afterfightspells(Aloni+6);
				if (f_scene.calculator.all_allies[Aloni].stuntype.Equals("asleep") & (f_scene.calculator.all_allies[Aloni].stunticker%25 == 0)) {
					if(Random.Range(0, 100) < ressis && Random.Range(0, 100) < ressis && Random.Range(0, 100) < ressis) {
						Debug.Log("existing sleep resisted, woke up. ticker was "+f_scene.calculator.all_allies[Aloni].stunticker);
						f_scene.remove_STUN_effect_from_ally(Aloni);
					} else {
						f_scene.calculator.all_allies[Aloni].stunticker = f_scene.calculator.all_allies[Aloni].stunticker - f_scene.fightspeedstep;
						if (f_scene.calculator.all_allies[Aloni].stunticker < 1) {
							f_scene.remove_STUN_effect_from_ally(Aloni);
						}						
					}
				} else {
					f_scene.calculator.all_allies[Aloni].stunticker = f_scene.calculator.all_allies[Aloni].stunticker - f_scene.fightspeedstep;
				    if (f_scene.calculator.all_allies[Aloni].stunticker < 1) {
					   f_scene.remove_STUN_effect_from_ally(Aloni);									    
				    }
				}
			} else {
				f_scene.calculator.all_allies[Aloni].monstertimer = f_scene.calculator.all_allies[Aloni].monstertimer - f_scene.fightspeedstep;
			}
			// Recharge timers count up toward recharge_needed and stop once they reach it, but one
			// step can overshoot: needed 10, timer 9 and step 3 give 12. Actions with
			// recharge_needed 0 are skipped.
			int neededaction = f_scene.calculator.all_allies[Aloni].mc.actions.Count;
			for(int j=0; j<neededaction; j++) {
				if(f_scene.calculator.all_allies[Aloni].mc.actions[j].recharge_needed > 0) {
					if(f_scene.calculator.all_allies[Aloni].action_rechargetimers[j] < f_scene.calculator.all_allies[Aloni].mc.actions[j].recharge_needed) {
						f_scene.calculator.all_allies[Aloni].action_rechargetimers[j] = f_scene.calculator.all_allies[Aloni].action_rechargetimers[j] + f_scene.fightspeedstep;
					}
				}
			}
		}
		

		//MONSTERS
		int mm = f_scene.calculator.active_monsters_and_their_ID.Count;
		for(int i=mm-1; i>-1; i--) {
			int moni = f_scene.calculator.active_monsters_and_their_ID[i];
			if(f_scene.calculator.all_monsters[moni].stunticker > 0) {
				// Monsters follow the same sleep, wake, timer and recharge rules as allies, but
				// use their own resistance lookup.
				ressis = f_scene.calculator.fscalculator.ressleep_formonster_afterfightspells(moni);
				if (f_scene.calculator.all_monsters[moni].stuntype.Equals("asleep") & (f_scene.calculator.all_monsters[moni].stunticker%25 == 0)) {
					if(Random.Range(0, 100) < ressis && Random.Range(0, 100) < ressis && Random.Range(0, 100) < ressis) {
						f_scene.remove_STUN_effect_from_monster(moni);
					} else {
						f_scene.calculator.all_monsters[moni].stunticker = f_scene.calculator.all_monsters[moni].stunticker - f_scene.fightspeedstep;
						if (f_scene.calculator.all_monsters[moni].stunticker < 1) {
							f_scene.remove_STUN_effect_from_monster(moni);
						}						
					}
				} else {
					f_scene.calculator.all_monsters[moni].stunticker = f_scene.calculator.all_monsters[moni].stunticker - f_scene.fightspeedstep;
				    if (f_scene.calculator.all_monsters[moni].stunticker < 1) {
					   f_scene.remove_STUN_effect_from_monster(moni);
				    }
				}
			} else {
				f_scene.calculator.all_monsters[moni].monstertimer = f_scene.calculator.all_monsters[moni].monstertimer - f_scene.fightspeedstep;
			}
			int neededaction = f_scene.calculator.all_monsters[moni].mc.actions.Count;
			for(int j=0; j<neededaction; j++) {
				if(f_scene.calculator.all_monsters[moni].mc.actions[j].recharge_needed > 0) {
					if(f_scene.calculator.all_monsters[moni].action_rechargetimers[j] < f_scene.calculator.all_monsters[moni].mc.actions[j].recharge_needed) {
						f_scene.calculator.all_monsters[moni].action_rechargetimers[j] = f_scene.calculator.all_monsters[moni].action_rechargetimers[j] + f_scene.fightspeedstep;
					}
				}
			}			
			
		}
	}
}
