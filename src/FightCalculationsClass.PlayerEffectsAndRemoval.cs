/*
 * Handles the bookkeeping of a fight for the fight scene. It applies damage to monsters and
 * reports deaths back to the caller, and removes monsters and allies from the active ID lists,
 * from the map tiles and from the fightspells aimed at them. It records kills, loot, experience
 * and achievements, ticks each player's poison, bleed, cold and ongoing spell damage once per
 * scheduled round, and grants rolled spellbooks. The methods share all_monsters, all_allies, the
 * active_* ID lists, active_fightspells and fight_playerdata, and reuse class-level scratch fields
 * (suffixes _pref, _rm, _ppe, _rgs) between calls.
 */
using UnityEngine;
using System.Collections.Generic;
using SpriteTile;

public partial class FightCalculationsClass : MonoBehaviour {

	//THIS CLASS IS PURELY FOR FIGHTSCENE TO HAVE SOME CALCULATIONS SHIFTED AWAY FROM THE UPDATE TO SAVE TIME.



	//THIS SECTION NEW functions, reporting back what happened
	//A good example is monster_takes_damage_kill_advised, 
	//which will now report back the monster-died thing to the fightscene instead 
	//of acting on it itself RIGHT NOW, preventing it from doing so.

	public bool monster_takes_damage_kill_advised(int mid, int damage){
		// The flag is a field, so it is reset on every call before this hit is judged.
		monster_died_pref = false;
		all_monsters[mid].hp = all_monsters[mid].hp - damage;
		// Any hp of 0 or below counts as a death, so overkill damage needs no special case.
		if(all_monsters[mid].hp < 1){//monster dies
			monster_died_pref = true;
		}
		if(monster_died_pref){
			f_scene.visualiser.show_particles_death(all_monsters[mid].posx,all_monsters[mid].posy);
			// The entry stays in all_monsters and is only flagged inactive, so monstertype can
			// still be read below for the kill achievement.
			remove_monster_and_maybe_record_kill(mid, true);
			
			if(!f_scene.this_is_MIN_based_specialarena){			
				// The species-count achievement is checked first and the per-kill one only when it
				// returns empty, so a kill raises at most one popup.
				ach_check2_pref = DM.GetComponent<SaveLoadScript>().check_species_defeats(party.how_many_species_defeated());
				if(!ach_check2_pref.Equals(string.Empty)){
					if(!DM.GetComponent<SaveLoadScript>().hide_all_popups){
						SceneMgr.GetComponent<PopupManager>().popup_MapMood("ACHIEVEMENT MET:\n" + ach_check2_pref,false, "gold");
					}
				} else {
					ach_check3_pref = DM.GetComponent<SaveLoadScript>().check_after_monsterkill(all_monsters[mid].monstertype, false, 1);
					if(!ach_check3_pref.Equals(string.Empty)){
						if(!DM.GetComponent<SaveLoadScript>().hide_all_popups){
							SceneMgr.GetComponent<PopupManager>().popup_MapMood("ACHIEVEMENT MET:\n" + ach_check3_pref,false, "gold");
						}
					}
				}
			}
			
			

		} else {
			// Only a survivor has its hp bar and condition icons redrawn; a dead monster's tiles
			// were already cleared by the removal.
			update_mon_hpbar(mid);
			update_monsterconditions(mid);
		}
		return monster_died_pref;
	}
	

	
	public void clear_allyvisuals(int aid){
		if(all_allies.Count > aid){
			x_cav = all_allies[aid].posx;
			y_cav = all_allies[aid].posy;
			// Wipes layers 2 through 9 at the unit's cell; the draw methods place the picture on
			// layer 2, the lowest layer wiped here.
			for (int myi = 2; myi < 10; myi++) {
				Tile.DeleteTile(new Int2(x_cav,y_cav),myi);
			}
		} else {
			Debug.LogError("ally id " + aid + " not valid during clearing of ally visuals");
		}
	}

	
	public void clear_monstervisuals(int mid) {	
		if(all_monsters.Count > mid){
			x_cav = all_monsters[mid].posx;
			y_cav = all_monsters[mid].posy;
			for (int myi = 2; myi < 10; myi++) {
				Tile.DeleteTile(new Int2(x_cav,y_cav),myi);
			}
		} else {
			Debug.LogError("monster id " + mid + " not valid during clearing of monster visuals");
		}
	}



	/// <summary>
	/// An id at or past all_monsters.Count is only logged; nothing else changes.
	/// </summary>
	public void remove_monster_and_maybe_record_kill(int mid, bool count_as_kill){
		if(all_monsters.Count > mid){
			clear_monstervisuals(mid);
			
			
			if(mid == f_scene.marked_target_monid){
				// -99 leaves the scene with no marked target once that monster is gone.
				f_scene.marked_target_monid = -99;
			}
			
			if(active_monsters_and_their_ID.Contains(mid)){
				index_rm = active_monsters_and_their_ID.IndexOf(mid);
				active_monsters_and_their_ID.RemoveAt(index_rm);
			} else {
				Debug.LogError("no mon to remove in ACTIVE list, mon " + mid + ", not listed there.");
			}
			
			// The monster keeps its slot in all_monsters, so the ids of the other monsters stay
			// valid.
			all_monsters[mid].still_active = false;
			if(all_monsters[mid].is_a_real_boss){
				f_scene.bossmonsters_killed += 1;
			}
			
			if(!f_scene.this_is_MIN_based_specialarena){
				if(count_as_kill){
					// The returned kill count is used as an index into the quest texts: with a
					// count of 2 and three header and body texts, entry 2 of each is reported.
					newcount_rm = party.record_a_monsterkill(all_monsters[mid].monstertype, difficulty);
					
					if(all_monsters[mid].mc.is_this_reportable_kill_for_quest &&
					   newcount_rm < all_monsters[mid].mc.max_kill_result_headertexts.Count &
					   newcount_rm < all_monsters[mid].mc.max_kill_result_bodytexts.Count){
						is_this_a_reportable_fightresult = true;
						to_be_reported_as_headerresult = all_monsters[mid].mc.max_kill_result_headertexts[newcount_rm];
						to_be_reported_as_bodyresult = all_monsters[mid].mc.max_kill_result_bodytexts[newcount_rm];					
					}
					// Only values 0 to 5 name one of the six players; any other value gives no
					// player credit.
					if(all_monsters[mid].last_player_to_hurt_him > -1 &
					   all_monsters[mid].last_player_to_hurt_him < 6){
						pl_rm = all_monsters[mid].last_player_to_hurt_him;
						players[pl_rm].record_a_monsterkill();
						record_playeractivity_kill(pl_rm);						
						record_monsterlore_gain(pl_rm);
					}
				}
			}
			
			if(f_scene.this_is_MIN_based_specialarena){
				//DO NOTHING
			} else {
				// Precedence reads this as not-former-ally OR (former ally AND counted as kill),
				// so loot is skipped only for a former ally removed without counting.
				if(!all_monsters[mid].used_to_be_ally | all_monsters[mid].used_to_be_ally == true && count_as_kill == true){
					add_loot(mid);							
				}
				// Experience is given whether or not count_as_kill is set; the third argument is
				// true for minions and former allies.
				give_exp_from_kill(mid, f_scene.exp_balance_factor, all_monsters[mid].minion_for_XP == true | all_monsters[mid].used_to_be_ally == true);
			}
			
			
			bool process_fs_update = false;
			// The loop runs backwards so remove_fightspell(i) cannot shift entries that have not
			// yet been visited, and the display is refreshed once after the loop.
			for(int i = active_fightspells.Count - 1 ; i > -1; i--){
				fs_new = active_fightspells[i];
				if(fs_new.targetgroup.Equals("monster") & fs_new.targetID == mid){
					active_fightspells[i].timeleft = -1;
					f_scene.remove_fightspell(i);
					process_fs_update = true;
				}
			}
			if(process_fs_update){
				f_scene.update_fightspelldisplay();
			}
		} else {
			Debug.LogError("can't remove mon " + mid + ", array not that long.");
		}
	}




	/// <summary>
	/// Adds up the drunkenness of every active fightspell aimed at this single player; it returns 0
	/// when none applies.
	/// </summary>
	public int drunkenness_of_player(int thepl){
		var totdr = 0;
		for(int i = active_fightspells.Count - 1 ; i > -1; i--){
			fs_new = active_fightspells[i];
			if(fs_new.targetgroup.Equals("player") & fs_new.targetID == thepl && fs_new.drunkenness > 0){
				totdr += fs_new.drunkenness;
			}
		}
		return totdr;
	}
	
	/// <summary>
	/// Like monster removal, but the ally keeps its slot with status "dead", and no kill, loot or
	/// experience is recorded.
	/// </summary>
	public void remove_an_ally(int aid){		
		if(all_allies.Count > aid){
			clear_allyvisuals(aid);
			int index;
			
			if(active_allies_and_their_ID.Contains(aid)){
				index = active_allies_and_their_ID.IndexOf(aid);
				active_allies_and_their_ID.RemoveAt(index);
			} else {
				Debug.LogError("no ally to remove in ACTIVE list, ally " + aid + ", not listed there.");
			}
			all_allies[aid].status = "dead";
			
			
			//remove ally-protections
			bool process_fs_update = false;
			for(int i = active_fightspells.Count - 1 ; i > -1; i--){
				fs_new = active_fightspells[i];
				// Ally spells use the player target group with ids offset past the six players, so
				// ally 0 is matched by targetID 6.
				if(fs_new.targetgroup.Equals("player") & fs_new.targetID == aid + 6){
					active_fightspells[i].timeleft = -1;
					f_scene.remove_fightspell(i);
					process_fs_update = true;
				}
			}
			if(process_fs_update){
				f_scene.update_fightspelldisplay();
			}			
		} else {
			Debug.LogError("can't remove ally " + aid + ", array not that long.");
		}
	}
	
	

	/// <summary>
	/// An id out of range is only logged and nothing is drawn.
	/// </summary>
	public void draw_ally_using_ALLALLYID(int aid){
		if(all_allies.Count > aid){
			Tile.SetTile(new Int2(all_allies[aid].posx,all_allies[aid].posy), 2, 6, all_allies[aid].picid);
			update_allyconditions(aid);
		} else {
			Debug.LogError("cannot process all_ally ID " + aid + "], array Count total is only " + all_allies.Count);
		}
	}
	
	public void draw_monster_using_ALLMONID(int mid){
		if(all_monsters.Count > mid){
			Tile.SetTile(new Int2(all_monsters[mid].posx,all_monsters[mid].posy), 2, 6, all_monsters[mid].picid);
			update_monsterconditions(mid);
		} else {
			Debug.LogError("cannot process all_monster ID " + mid + "], array Count total is only " + all_monsters.Count);
		}
	}


	
	
	
	//THIS SECTION W13 - we now check all players at once
	//making the classes "sleep" means we'll process them at every end of roundfight step, instead of the OLD weird 
	//sequenced PLAYERS1 PLAYERS2 PLAYERS3 update-steps that came conveniently at every 2nd fightstep.
	//now it also means that the immunity lies not on the player/ally but on the FIGHTSPELL.
	//only the friendly player-spells will protect against player-spell and monster-ongoing damages from now on (but not their own ongoing damages ofcourse).
	
	public bool progress_playereffects(){
		// These flags are fields, so they are cleared before the six players are scanned.
		at_least_one_player_still_alive_ppe = false;
		any_fire_ppe = false;
		any_magic_ppe = false;
		
		
		for(int i = 0 ; i < 6; i++){
			//ACT1 AND ACT2
			//do player-based regular effects like poison, dring, burn and cold, for any player that did not do those this round.			
			if(fight_playerdata[i].effectsscheduler < f_scene.fightroundcounter){
				fight_playerdata[i].effectsscheduler += 45;
				
				// All three values are read before any effect changes them, so fire later lowering
				// coldeffect does not change the cold pass above.
				bc_ppe = fight_playerdata[i].bleedeffect;
				pc_ppe = fight_playerdata[i].poisonticker;
				cc_ppe = fight_playerdata[i].coldeffect;
				
				if(cc_ppe > 0 & fight_playerdata[i].status.Equals("alive")){
					resfactor_ppe = fscalculator.rescold_forplayer_afterfightspells(i);
					
					// Each of the fightspeedstep rolls lowers cold by one with this chance: with
					// cold resistance 20 the chance is 60, so three rolls remove 0 to 3 cold.
					chance_ppe = 50 + resfactor_ppe/2;
					reduceby_ppe = 0;
					for(int f = 1 ; f < f_scene.fightspeedstep + 1; f++){
						if(Random.Range(0,100) < chance_ppe){
							reduceby_ppe += 1;
						}
					}
					if(reduceby_ppe > 0){
						cc_ppe -= reduceby_ppe;
						fight_playerdata[i].coldeffect = cc_ppe;
					}
					if(cc_ppe < 1){
						f_scene.update_playerconditions(i);
						f_scene.update_playerdisplay(i);
					}
				}
				
				if(pc_ppe > 0 & fight_playerdata[i].status.Equals("alive")) {
					pres_ppe = fscalculator.respoison_forplayer_afterfightspells(i);
					// Resistances below 50 are reduced in integer steps and higher ones are left
					// as they are: 40 becomes 16 + 20 = 36, while 60 stays 60.
					pres_ppe = Mathf.Min(pres_ppe, pres_ppe * pres_ppe/100 + pres_ppe/2);
					pdam_ppe = Mathf.Max(0,(pc_ppe * (100 - pres_ppe)/100));
					// The ticker always shrinks, even at zero resistance. Ticker 10 with
					// resistance 36 deals 6 damage and leaves the ticker at 6.
					if(pdam_ppe == pc_ppe){
						pdam_ppe = pc_ppe - 1;
					}					
					
					if(players[i].god_invisible){
						pdam_ppe = 0;
					}					
					fight_playerdata[i].poisonticker = pdam_ppe;
					if(pdam_ppe < 1){
						f_scene.update_playerconditions(i);
						f_scene.update_playerdisplay(i);
					} else {
						deadly_ppe = f_scene.take_damage_and_show_damagetext_and_vibrate(i,pdam_ppe,"poison");
						if(deadly_ppe){
							newmess_ppe = players[i].playername + " dies from poison!";
							f_scene.show_message_short_retainer(newmess_ppe);
							f_scene.process_playerdeath(i);
						}
					}
				}
				
				
				if(bc_ppe > 0 & fight_playerdata[i].status.Equals("alive")) {
					// A god_invisible player takes no bleed damage; only the display is refreshed.
					if(players[i].god_invisible){
						bc_ppe = 0;
						f_scene.update_playerdisplay(i);
						f_scene.update_playerconditions(i);
					} else {
						deadly_ppe = f_scene.take_damage_and_show_damagetext_and_vibrate(i,bc_ppe,"damage");
						if(deadly_ppe){
							newmess_ppe = players[i].playername + " bleeds to death!";
							f_scene.show_message_short_retainer(newmess_ppe);
							f_scene.process_playerdeath(i);
						}
					}
				}
				
				
				
				
				
				
				// fightspelled_damage ====================================================================================

				if(fight_playerdata[i].status.Equals("alive") & active_fightspells.Count > 0 & !players[i].god_invisible) {
					
					ongdrainmin_ppe = 0;
					ongdrainmax_ppe = 0;
					ongfiremin_ppe = 0;
					ongfiremax_ppe = 0;
					ongmagicmin_ppe = 0;
					ongmagicmax_ppe = 0;
					ongundeadmin_ppe = 0;
					ongundeadmax_ppe = 0;
					
					
										
					resfactordrain_ppe = fscalculator.resdrain_forplayer_afterfightspells(i);
					resfactorfire_ppe = fscalculator.resfire_forplayer_afterfightspells(i);
					resfactormagic_ppe = fscalculator.resmagic_forplayer_afterfightspells(i);
					
		
					for(int j = 0 ; j < active_fightspells.Count ; j++) {
						fs_new = active_fightspells[j];

						// & binds tighter than | and &&, so area spells ("players", "all") or
						// spells aimed at this player count, and a holy ward on the player blocks
						// every one of them.
						if(fs_new.targetgroup.Equals("players") | fs_new.targetgroup.Equals("all") | fs_new.targetgroup.Equals("player") & fs_new.targetID == i && !fscalculator.is_there_holyward_active_on_player(i)){
							ongdrainmax_ppe += fs_new.ongoingdraindam_max;
							ongdrainmin_ppe += fs_new.ongoingdraindam_min;
							ongfiremax_ppe += fs_new.ongoingfiredam_max;
							ongfiremin_ppe += fs_new.ongoingfiredam_min;
							ongmagicmax_ppe += fs_new.ongoingmagicdam_max;
							ongmagicmin_ppe += fs_new.ongoingmagicdam_min;
							// Damage versus undead is added only for players with the FOUL ONE
							// feat, and no resistance is applied to it below.
							if(players[i].playerfeats.Contains("FOUL ONE")){
								ongundeadmax_ppe += fs_new.ongoingdamversusundead_max;
								ongundeadmin_ppe += fs_new.ongoingdamversusundead_min;
							}
						}
					}//active_fightspells loop
					
					dam_ppe = 0;
					rawdam_ppe = 0;
					leftdamage_ppe = 0;
					
					if(ongdrainmax_ppe > 0) {
						rawdam_ppe = Random.Range(ongdrainmin_ppe, ongdrainmax_ppe + 1);
						// Resistance is a percentage taken off the rolled amount: a raw 12 with
						// resistance 25 leaves 9. Results below zero are floored at 0.
						leftdamage_ppe = Mathf.Max(0,(rawdam_ppe * (100 - resfactordrain_ppe)/100));
						dam_ppe += leftdamage_ppe;
					}
					
					
					if(ongfiremax_ppe > 0) {
						rawdam_ppe = Random.Range(ongfiremin_ppe, ongfiremax_ppe + 1);
						leftdamage_ppe = Mathf.Max(0,(rawdam_ppe * (100 - resfactorfire_ppe)/100));
						dam_ppe += leftdamage_ppe;
						
						//cold quelled by the fire
						if(fight_playerdata[i].coldeffect > 0){
							// Fire damage after resistance melts the same amount of cold, never
							// below zero.
							int cs = Mathf.Max(0,fight_playerdata[i].coldeffect - Mathf.Max(0,leftdamage_ppe));
							fight_playerdata[i].coldeffect = cs;
							f_scene.update_playerdisplay(i);
							f_scene.update_playerconditions(i);
						}
						
						f_scene.show_fire_hit_to_player(i);
						any_fire_ppe = true;
					}
					
					
					
					if(ongmagicmax_ppe > 0) {
						//the resistance is stored as a resistance-factor and not an inverted 
						//damage factor, therefore we revert it here (since higher res is bad for 
						//damage)
						rawdam_ppe = Random.Range(ongmagicmin_ppe, ongmagicmax_ppe + 1);
						leftdamage_ppe = Mathf.Max(0,(rawdam_ppe * (100 - resfactormagic_ppe)/100));
						dam_ppe += leftdamage_ppe;
						
						f_scene.show_magic_hit_to_player(i);
						any_magic_ppe = true;
					}
					
					if(ongundeadmax_ppe > 0) {
						leftdamage_ppe = Random.Range(ongundeadmin_ppe, ongundeadmax_ppe + 1);
						dam_ppe += leftdamage_ppe;
					}						
					
					if(dam_ppe > 0) {
						deadly_ppe = f_scene.take_damage_and_show_damagetext_and_vibrate(i,dam_ppe,"damage");
						if(deadly_ppe){
							newmess_ppe = players[i].playername + " dies from ongoing damage!";
							f_scene.show_message_short_retainer(newmess_ppe);
							f_scene.process_playerdeath(i);
						} else if(fight_playerdata[i].stuntype.Equals("asleep")){
							f_scene.remove_STUN_effect_from_player(i);
						}
					}
					
				}//fightspelled_damage ====================================================================================
				
			}//playereffects
			
			
			
			
			
			//ACT3
			if(players[i].plhp > 0 & fight_playerdata[i].status.Equals("alive")){
				at_least_one_player_still_alive_ppe = true;
							
			}
		}//player in 0-5 loop

		
		
		if(any_fire_ppe){
			f_scene.Music_mgr.play_spell_sound("fire");
		}
		
		// Returns false when no player is left alive with hp above 0.
		return at_least_one_player_still_alive_ppe;
	}


	
	public void roll_and_give_all_spellbooks_found(){
		// The result list is rebuilt on every call, so only books from this roll are handed to the
		// scene.
		f_scene.spellbooks_rolled = new List<Int2>();
		for (int i = 0; i < f_scene.spellbooks_earned.Count; i++) {
			// The level is rolled between the earned minimum and maximum inclusive, then clamped
			// to 1 through 9.
			maxbook_rgs = Random.Range(f_scene.spellbooks_earned[i].min_spellbook_level,f_scene.spellbooks_earned[i].max_spellbook_level + 1);
			maxbook_rgs = Mathf.Min(maxbook_rgs,9); //cap this at NINE, dont earn the greatest spells yet
			maxbook_rgs = Mathf.Max(maxbook_rgs,1); //floor this at ONE
			thebook_rgs = maxbook_rgs;
			
			spellid_rgs = f_scene.spellbooks_earned[i].spellid;
			result_rgs = new Int2(spellid_rgs,maxbook_rgs); //this is just for handing over the spellbook result to the fightscene
			
			// Steps down past levels already owned: a roll of 5 while owning 5 and 4 grants level
			// 3, and owning 1 through 5 grants nothing.
			while(party.is_spellbook_owned(spellid_rgs,thebook_rgs) == true && thebook_rgs > 0) {
				//the target already owns this spellbook, lower the level#
				thebook_rgs -= 1;
			}
			
			if(thebook_rgs < 1){
				Debug.Log("not given spellbook because strength " + maxbook_rgs + " and below for spell " + spellid_rgs + " were already owned");
			} else {
				result_rgs.y = thebook_rgs;
				party.record_new_spell_discovered(spellid_rgs); //this tries to add spell to learned ones, if it was not yet there
				party.record_new_spellbook(result_rgs.x,result_rgs.y);
				f_scene.spellbooks_rolled.Add(result_rgs);
			}

		}
	}


	/// <summary>
	/// Precedence reads this as alive AND (tactic manual OR auto not activated), so it counts
	/// living players who are not playing automatically.
	/// </summary>
	public int count_playersnot_onauto(){
		var r = 0;
		for(int i = 0 ; i < 6; i++){
			if(fight_playerdata[i].status.Equals("alive") && 
			   players[i].plautomatic_main_tactic.Equals("manual") |
			   !players[i].plautoactivated){
				r += 1;
			}
		}
		return r;
	}
}
