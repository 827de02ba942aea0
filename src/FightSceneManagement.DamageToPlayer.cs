/*
 * Resolves one monster attack against a party member (target id 0 to 5, indexing players and
 * fight_playerdata) or an ally (id 6 and up, indexing all_allies at id minus 6). Physical slice,
 * pierce and bludgeon damage is rolled, boosted by fight spells and reduced by armour. Elemental
 * damage is cut by resistances, and status effects (bleed, cold, poison, stun, paralysis) and
 * lifesteal are added on top. The total is then applied, possibly split with oath givers, and a
 * fight message is built. All working values live in class-level _dtp fields that this method
 * resets at its start and overwrites in a fixed order.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public partial class FightSceneManagement : ManagersThatResizeStuff {
    
    /// <summary>
    /// Reads every attack value from damp; the _dtp fields are shared scratch state, so later steps
    /// read what earlier steps left behind. An example is the bleed step, which uses dam_dtp as it
    /// stands after slice and pierce.
    /// </summary>
    public void damagetoplayer (damageparametersClass damp) {
        // this is for monster attacks!
        
		bool mustbeundead = true;
		
        // Values below 6 select a player; anything else is treated as an ally at index pl_dtp - 6,
        // and each per-target branch checks that index against the ally count.
        pl_dtp = damp.target_id;	
		
		monID_dtp = damp.actor_id;
		
		poisonhit_dtp = false;
		
		coldhit_dtp = false;
		
		stunhit_dtp = string.Empty;
		
		crithit_dtp = false;
		
		lifestealresult_dtp = 0;
		
		message_dtp = string.Empty;
		
		dam_dtp = 0;
		
		rawdam_dtp = 0;
		
		physicalrawdam_dtp = 0;
		
		leftdam_dtp = 0;
		
		acfactor_dtp = 0;
		
		resfactor_dtp = 0;
		
		stunchance_dtp = damp.stun_chance;
		
		showphysicalparticles_dtp = false;
		
		critchance_dtp = damp.crit_chance;
		
		// A crit needs two rolls from 0 to 99. The first must be below the crit chance and the
		// second above the target's crit resistance, so chance 30 with resistance 20 succeeds on
		// 30 percent times 79 percent of rolls.
		if (critchance_dtp > 0) {
			
			critresfactor_dtp = calculator.fscalculator.rescrit_forplayer_afterfightspells (pl_dtp);
			
			if (UnityEngine.Random.Range (0, 100) < critchance_dtp && UnityEngine.Random.Range (0, 100) > critresfactor_dtp) {
				
				crithit_dtp = true;
				
			}
			
		}
		
		phys_multi_dtp = 0;
		
		// Sums the physical damage percentage of every active fight spell aimed at all monsters,
		// at everyone, or at this one monster. The total later scales each physical component.
		for (int i = 0 , cs = calculator.active_fightspells.Count; i < cs; i++) {
			fightspellClass fgc = calculator.active_fightspells[i];
			if (fgc.targetgroup.Equals ("monsters") | fgc.targetgroup.Equals ("all") | (fgc.targetgroup.Equals ("monster") & fgc.targetID == monID_dtp)) {
				phys_multi_dtp += fgc.physdamageimpact_percent;
			}
		}
		
		// Armour bonus from fight spells, added to each physical AC value before that value is
		// clamped at zero.
		ACboost_dtp = calculator.fscalculator.calc_ACboost_for_player_from_fightspells (pl_dtp);
		
		total_undead_factor_dtp = 0;
		
		// Undead boosts only apply to allies (id above 5), and only when the attack is not exempt.
		// The boost is the attack's own value plus whatever the monster's fight spells add.
		if (!damp.exempt_from_undead_boosts & pl_dtp > 5) {
			total_undead_factor_dtp = damp.undead_boost + calculator.fscalculator.calc_undeadboost_for_monster_from_fightspells (monID_dtp);
		}
		
		// now do the damage for the different slice/pierce/bludg
		
		// slice
		
		slice_max_dtp = damp.dam_slice_max;
		
		slice_min_dtp = damp.dam_slice_min;
		
		// Each physical type is skipped when its maximum is zero. Any physical component marks the
		// hit as physical for the hit sound, until an elemental component clears that mark.
		if (slice_max_dtp > 0) {
			
			showphysicalparticles_dtp = true;
			
			if (pl_dtp < 6) {
				acfactor_dtp = Mathf.Max (0, players [pl_dtp].plAC_slice + ACboost_dtp);
			} else if (calculator.all_allies.Count > (pl_dtp - 6)) {
				acfactor_dtp = Mathf.Max (0, calculator.all_allies [pl_dtp - 6].mc.AC_slice + ACboost_dtp);
			} else {
				Debug.LogError ("not a valid pl/ally id: " + pl_dtp + ". ally count is " + calculator.all_allies.Count);
			}
			
			if (crithit_dtp) {
				
				// Widens the crit roll range with difficulty. Difficulty 8 gives 16 plus 4, so 20.
				diff_factor_dtp = difficulty * 2;
				
				if (difficulty > 6) {
					
					diff_factor_dtp += ((difficulty - 6) * 2);
					
				}
				
				// The crit multiplier runs from 1.0 to (10 + 10 + diff_factor) / 10 times the
				// maximum. With max 12, difficulty 8 and a roll of 15, the result is 12 * 25 / 10
				// = 30.
				rawdam_dtp = (slice_max_dtp * (UnityEngine.Random.Range (0, (11 + diff_factor_dtp)) + 10)) / 10;
				
				// A crit also halves the armour used against this component, with integer
				// division.
				acfactor_dtp = acfactor_dtp / 2;
				
			} else {
				rawdam_dtp = UnityEngine.Random.Range (slice_min_dtp, (slice_max_dtp + 1));
			}

            //physical damage boost

            rawdam_dtp = (rawdam_dtp * (100 + phys_multi_dtp)) / 100;

            // Accumulates the boosted physical damage before armour, which becomes the base for
            // the undead minimum below.
            physicalrawdam_dtp += rawdam_dtp;

			//undead resistance hack for absurdly high AC values
			if (acfactor_dtp > 10000 & pl_dtp > 5 && calculator.all_allies [pl_dtp - 6].mc.is_it_an_undead && total_undead_factor_dtp > 100) {
				// For an undead ally with AC above 10000 and an undead factor above 100, armour is
				// replaced by 200 minus that factor. A factor of 150 gives AC 50.
				acfactor_dtp = Mathf.Max (0, 200 - total_undead_factor_dtp);
			}
			
			// Armour subtracts a tenth of itself and then scales the rest by 0.95 per 10 AC. Raw
			// 30 against AC 40 gives (30 - 4) * 0.8145, truncated to 21, and negative results
			// become 0.
			leftdam_dtp = Mathf.Max (0, (int)((rawdam_dtp - (0.1f * acfactor_dtp)) * Mathf.Pow (0.95f, acfactor_dtp / 10f)));
			
			dam_dtp = dam_dtp + leftdam_dtp;
			
		}
		
		// pierce
		
		pierce_max_dtp = damp.dam_pierce_max;
		
		pierce_min_dtp = damp.dam_pierce_min;
		
		if (pierce_max_dtp > 0) {
			
			showphysicalparticles_dtp = true;
			
			if (pl_dtp < 6) {
				acfactor_dtp = Mathf.Max (0, players [pl_dtp].plAC_pierce + ACboost_dtp);
			} else if (calculator.all_allies.Count > (pl_dtp - 6)) {
				acfactor_dtp = Mathf.Max (0, calculator.all_allies [pl_dtp - 6].mc.AC_pierce + ACboost_dtp);
			} else {
				Debug.LogError ("not a valid pl/ally id: " + pl_dtp + ". ally count is " + calculator.all_allies.Count);
			}
			
			if (crithit_dtp) {
				// Here the crit roll range grows only by difficulty * 2, without the extra term
				// above difficulty 6 that slice and bludgeon add.
				rawdam_dtp = (pierce_max_dtp * (UnityEngine.Random.Range (0, (11 + (difficulty * 2))) + 10)) / 10;
				acfactor_dtp = acfactor_dtp / 2;
			} else {
				rawdam_dtp = UnityEngine.Random.Range (pierce_min_dtp, (pierce_max_dtp + 1));
			}
			
            //physical damage boost

            rawdam_dtp = (rawdam_dtp * (100 + phys_multi_dtp)) / 100;

            physicalrawdam_dtp = physicalrawdam_dtp + rawdam_dtp;
			
			//undead resistance hack for absurdly high AC values
			if (acfactor_dtp > 10000 & pl_dtp > 5 && calculator.all_allies [pl_dtp - 6].mc.is_it_an_undead && total_undead_factor_dtp > 100) {
				acfactor_dtp = Mathf.Max (0, 200 - total_undead_factor_dtp);
			}
			
			leftdam_dtp = Mathf.Max (0, (int)((rawdam_dtp - (0.1f * acfactor_dtp)) * Mathf.Pow (0.95f, acfactor_dtp / 10f)));
			
			dam_dtp = dam_dtp + leftdam_dtp;
			
		}
		
		// bleed
		
		bleedratio_dtp = 25 + difficulty;
		
		// Bleed is rolled once per attack and scales with dam_dtp at this point, which holds only
		// slice and pierce damage.
		bleedchance_dtp = damp.cut_chance;
		
		if (bleedchance_dtp > 0 && UnityEngine.Random.Range (0, 100) < bleedchance_dtp) {
			
			if (pl_dtp < 6) {
				
				// Adds at least 1 bleed. Difficulty 5 gives a ratio of 30, so 70 damage adds 2.
				calculator.fight_playerdata[pl_dtp].bleedeffect = Mathf.Max (1, dam_dtp / bleedratio_dtp) + calculator.fight_playerdata[pl_dtp].bleedeffect;
				
			} else if (calculator.all_allies.Count > pl_dtp - 6) {
				
				// Allies whose type does not bleed are skipped even when the roll succeeds.
				if (calculator.all_allies [pl_dtp - 6].mc.does_it_bleed) {
					
					calculator.all_allies [pl_dtp - 6].bleedeffect = Mathf.Max (1, dam_dtp / bleedratio_dtp) + calculator.all_allies [pl_dtp - 6].bleedeffect;
					
				}
				
			} else {
				Debug.LogError ("not a valid pl/ally id: " + pl_dtp + ". ally count is " + calculator.all_allies.Count);
			}
			
		}
		
		
		// bludg
		
		bludg_max_dtp = damp.dam_bludg_max;
		
		bludg_min_dtp = damp.dam_bludg_min;
		
		if (bludg_max_dtp > 0) {
			
			showphysicalparticles_dtp = true;
			
			if (pl_dtp < 6) {
				acfactor_dtp = Mathf.Max (0, players [pl_dtp].plAC_bludg + ACboost_dtp);
			} else if (calculator.all_allies.Count > (pl_dtp - 6)) {
				acfactor_dtp = Mathf.Max (0, calculator.all_allies [pl_dtp - 6].mc.AC_bludg + ACboost_dtp);
			} else {
				Debug.LogError ("not a valid pl/ally id: " + pl_dtp + ". ally count is " + calculator.all_allies.Count);
			}
			
			// Same difficulty widening as for slice; for bludgeon it is computed even when the hit
			// is not a crit.
			diff_factor_dtp = difficulty * 2;
			
			if (difficulty > 6) {
				
				diff_factor_dtp += ((difficulty - 6) * 2);
				
			}
			
			if (crithit_dtp) {	
				rawdam_dtp = (bludg_max_dtp * (UnityEngine.Random.Range (0, (11 + diff_factor_dtp)) + 10)) / 10;
				acfactor_dtp = acfactor_dtp / 2;
			} else {
				rawdam_dtp = UnityEngine.Random.Range (bludg_min_dtp, (bludg_max_dtp + 1));
			}
			
            //physical damage boost

            rawdam_dtp = (rawdam_dtp * (100 + phys_multi_dtp)) / 100;

            physicalrawdam_dtp = physicalrawdam_dtp + rawdam_dtp;
			
			//undead resistance hack for absurdly high AC values
			if (acfactor_dtp > 10000 & pl_dtp > 5 && calculator.all_allies [pl_dtp - 6].mc.is_it_an_undead && total_undead_factor_dtp > 100) {
				acfactor_dtp = Mathf.Max (0, 200 - total_undead_factor_dtp);
			}
			
			leftdam_dtp = Mathf.Max (0, (int)((rawdam_dtp - (0.1f * acfactor_dtp)) * Mathf.Pow (0.95f, acfactor_dtp / 10f)));
			
			dam_dtp = dam_dtp + leftdam_dtp;
			
		}
		
		// if undead, then all physical damage gets multiplied with the undead boost so that the creature will always get attacked
		
		if (pl_dtp > 5 && calculator.all_allies [pl_dtp - 6].mc.is_it_an_undead == mustbeundead && total_undead_factor_dtp > 0) {
			
			// Scales all damage gathered so far, which is only physical since elements come later,
			// by 100 plus the undead factor percent. A factor of 50 turns 40 into 60.
			dam_dtp = (dam_dtp * (100 + total_undead_factor_dtp)) / 100;
			
			// Floor so that armour cannot cancel the boost. With factor 50 and 80 raw physical
			// damage, the result is never below 40.
			minimumforundeads_dtp = (total_undead_factor_dtp * physicalrawdam_dtp) / 100;
			
			if (dam_dtp < minimumforundeads_dtp) {
				dam_dtp = minimumforundeads_dtp;
			}
			
		}
		
		// These flags only control effects and sounds. Damage is computed whether or not they are
		// set.
		elem_particleswanted_dtp =  damp.particles_wanted_for_elemental_hit;
		
		elem_soundwanted_dtp = damp.sound_wanted_for_elemental_hit;
		
		phys_soundwanted_dtp = damp.sound_wanted_for_physical_hit;
		
		//elec
		
		elec_max_dtp = damp.dam_elec_max;
		
		elec_min_dtp = damp.dam_elec_min;
		
		if (elec_max_dtp > 0) {
			
			// Any elemental component with a positive maximum clears the physical mark, so the
			// physical hit sound later plays only if no such element follows.
			showphysicalparticles_dtp = false;
			
			rawdam_dtp = UnityEngine.Random.Range (elec_min_dtp, (elec_max_dtp + 1));
			
			resfactor_dtp = calculator.fscalculator.reselec_forplayer_afterfightspells (pl_dtp);
			
			// Resistance is a percentage. Resistance 25 turns 40 into 30, and resistance above 100
			// would give a negative value that is clamped to 0.
			leftdam_dtp = Mathf.Max (0, (rawdam_dtp * (100 - resfactor_dtp)) / 100);
			
			dam_dtp = dam_dtp + leftdam_dtp;
			
			if (elem_particleswanted_dtp) {
				
				if (pl_dtp < 6) {
					visualiser.show_particles_elec_timing_per_previous_instructions (calculator.fight_playerdata[pl_dtp].posx, calculator.fight_playerdata[pl_dtp].posy);
				} else if (calculator.all_allies.Count > pl_dtp - 6) {
					visualiser.show_particles_elec_timing_per_previous_instructions (calculator.all_allies [pl_dtp - 6].posx, calculator.all_allies [pl_dtp - 6].posy);
				} else {
					Debug.LogError ("not a valid pl/ally id: " + pl_dtp + ". ally count is " + calculator.all_allies.Count);
				}
				
			}
			
			if (elem_soundwanted_dtp) {
				
				Music_mgr.play_lightning_sound ();
				
			}
			
		}
		
		// fire
		
		fire_max_dtp = damp.dam_fire_max;
		
		fire_min_dtp = damp.dam_fire_min;
		
		if (fire_max_dtp > 0) {
			
			showphysicalparticles_dtp = false;
			
			rawdam_dtp = UnityEngine.Random.Range (fire_min_dtp, (fire_max_dtp + 1));
			
			resfactor_dtp = calculator.fscalculator.resfire_forplayer_afterfightspells (pl_dtp);
			
			leftdam_dtp = Mathf.Max (0, (rawdam_dtp * (100 - resfactor_dtp)) / 100);
			
			dam_dtp = dam_dtp + leftdam_dtp;
			
			// Fire damage that got through melts an existing cold effect by the same amount, but
			// never below zero.
			if (pl_dtp < 6) {
				
				if (calculator.fight_playerdata[pl_dtp].coldeffect > 0) {
					calculator.fight_playerdata[pl_dtp].coldeffect = Mathf.Max (0, calculator.fight_playerdata[pl_dtp].coldeffect - Mathf.Max(0, leftdam_dtp));
				}
				
				if (elem_particleswanted_dtp) {
					visualiser.show_particles_fire_timing_per_previous_instructions (calculator.fight_playerdata[pl_dtp].posx, calculator.fight_playerdata[pl_dtp].posy);
				}
			} else if (calculator.all_allies.Count > pl_dtp - 6) {
				
				if (calculator.all_allies [pl_dtp - 6].coldeffect > 0) {
					calculator.all_allies [pl_dtp - 6].coldeffect = Mathf.Max (0, calculator.all_allies [pl_dtp - 6].coldeffect - Mathf.Max(0, leftdam_dtp));
				}
				
				if (elem_particleswanted_dtp) {
					visualiser.show_particles_fire_timing_per_previous_instructions (calculator.all_allies [pl_dtp - 6].posx, calculator.all_allies [pl_dtp - 6].posy);
				}
				
			} else {
				Debug.LogError ("not a valid pl/ally id: " + pl_dtp + ". ally count is " + calculator.all_allies.Count);
			}
			
			if (elem_soundwanted_dtp) {
				
				Music_mgr.play_fight_sound ("fire");
				
			}
			
		}
		
		//drain
		
		drain_max_dtp = damp.dam_drain_max;
		
		drain_min_dtp = damp.dam_drain_min;
		
		if (drain_max_dtp > 0) {
			
			showphysicalparticles_dtp = false;
			
			// Drain and magic follow the same roll-then-resist pattern and only add to dam_dtp.
			rawdam_dtp = UnityEngine.Random.Range (drain_min_dtp, drain_max_dtp + 1);
			
			resfactor_dtp = calculator.fscalculator.resdrain_forplayer_afterfightspells (pl_dtp);
			
			leftdam_dtp = Mathf.Max (0, (rawdam_dtp * (100 - resfactor_dtp)) / 100);
			
			dam_dtp = dam_dtp + leftdam_dtp;

            if (elem_particleswanted_dtp)
            {
                
			}
			
			if (elem_soundwanted_dtp){
				
			}
			
		}
		
		//cold
		
		cold_max_dtp = damp.dam_cold_max;
		
		cold_min_dtp = damp.dam_cold_min;
		
		cold_freeze_dtp = damp.cold_freeze;
		
		if (cold_max_dtp > 0) {
			
			showphysicalparticles_dtp = false;
			
			rawdam_dtp = UnityEngine.Random.Range (cold_min_dtp, (cold_max_dtp + 1));
			
			resfactor_dtp = calculator.fscalculator.rescold_forplayer_afterfightspells (pl_dtp);
			
			leftdam_dtp = Mathf.Max (0, (rawdam_dtp * (100 - resfactor_dtp)) / 100);
			
			dam_dtp = dam_dtp + leftdam_dtp;
			
			// The freeze amount is cut by the same cold resistance as the damage. Freeze 20
			// against resistance 50 gives 10.
			cold_freeze_dtp = Mathf.Max (0, (cold_freeze_dtp * (100 - resfactor_dtp)) / 100);
			
			if (cold_freeze_dtp > 0) {
				
				// Only marks the message; the cold amount itself is added to coldeffect just
				// below.
				coldhit_dtp = true;
				
				if (pl_dtp < 6) {
					calculator.fight_playerdata[pl_dtp].coldeffect = (calculator.fight_playerdata[pl_dtp].coldeffect + cold_freeze_dtp);
				} else if (calculator.all_allies.Count > pl_dtp - 6) {
					calculator.all_allies [pl_dtp - 6].coldeffect = calculator.all_allies [pl_dtp - 6].coldeffect + cold_freeze_dtp;
				} else {
					Debug.LogError ("not a valid pl/ally id: " + pl_dtp + ". ally count is " + calculator.all_allies.Count);
				}
				
			}
			
			if (elem_particleswanted_dtp) {
				
				if (pl_dtp < 6) {
					visualiser.show_particles_cold_timing_per_previous_instructions (calculator.fight_playerdata[pl_dtp].posx, calculator.fight_playerdata[pl_dtp].posy);
				} else if (calculator.all_allies.Count > pl_dtp - 6) {
					visualiser.show_particles_cold_timing_per_previous_instructions (calculator.all_allies [pl_dtp - 6].posx, calculator.all_allies [pl_dtp - 6].posy);
				} else {
					Debug.LogError ("not a valid pl/ally id: " + pl_dtp + ". ally count is " + calculator.all_allies.Count);
				}
				
			}
			
			if (elem_soundwanted_dtp) {
				
				Music_mgr.play_fight_sound ("freeze");
				
			}
			
		}
		
		//magic
		
		magic_max_dtp = damp.dam_magic_max;
		
		magic_min_dtp = damp.dam_magic_min;
		
		if (magic_max_dtp > 0) {
			
			showphysicalparticles_dtp = false;
			
			rawdam_dtp = UnityEngine.Random.Range (magic_min_dtp, (magic_max_dtp + 1));
			
			resfactor_dtp = calculator.fscalculator.resmagic_forplayer_afterfightspells (pl_dtp);
			
			leftdam_dtp = Mathf.Max (0, (rawdam_dtp * (100 - resfactor_dtp)) / 100);
			
			dam_dtp = dam_dtp + leftdam_dtp;
			
			if (elem_particleswanted_dtp) {
				
			}
			
			if (elem_soundwanted_dtp) {
				
			}
			
		}
		
		//poison
		
		poison_max_dtp = damp.dam_poison_max;
		
		poison_min_dtp = damp.dam_poison_min;
		
		if (poison_max_dtp > 0) {
			
			// Poison bypasses resistance and dam_dtp. The rolled value goes to poisonticker
			// instead, so it does not count toward stun, lifesteal or the reported damage.
			rawdam_dtp = UnityEngine.Random.Range (poison_min_dtp, (poison_max_dtp + 1));
			
			poisonhit_dtp = true;
			
			if (pl_dtp < 6) {
				calculator.fight_playerdata[pl_dtp].poisonticker = calculator.fight_playerdata[pl_dtp].poisonticker + rawdam_dtp;
				if (elem_particleswanted_dtp) {
					visualiser.show_particles_poison_immediate (calculator.fight_playerdata[pl_dtp].posx, calculator.fight_playerdata[pl_dtp].posy);
				}

            } else if (calculator.all_allies.Count > pl_dtp - 6) {
                calculator.all_allies [pl_dtp - 6].poisonticker = calculator.all_allies [pl_dtp - 6].poisonticker + rawdam_dtp;
				if (elem_particleswanted_dtp) {
					visualiser.show_particles_poison_immediate (calculator.all_allies [pl_dtp - 6].posx, calculator.all_allies [pl_dtp - 6].posy);
				}

            } else {
				Debug.LogError ("not a valid pl/ally id: " + pl_dtp + ". ally count is " + calculator.all_allies.Count);
			}

            if (elem_soundwanted_dtp) {
                
            }
            
        }
		
		//STUN
		
		float r;
		
		// A stun needs a roll below the stun chance and some damage dealt. The single & evaluates
		// both sides.
		if ((UnityEngine.Random.Range (0, 100) < stunchance_dtp) & (dam_dtp > 0)) {
			

            // Check for berserker/demented/bodycontrol before confirming stunning of player

            berserkerresist_dtp = false;
			
			bodycontrolresist_dtp = false;

            if (pl_dtp < 6) {
				

				// Only players can resist. The BODYCONTROL feat gives a flat 40 percent chance.
				if (players[pl_dtp].playerfeats.Contains("BODYCONTROL")) {
					
					if (UnityEngine.Random.Range(0, 100) < 40) {
						
						bodycontrolresist_dtp = true;
						
					}
					
				}
				
                // Proficiency in skill 34 is used directly as a percent chance to resist.
                ber_will_dtp = players[pl_dtp].what_is_skill_prof(34, true);

                if (ber_will_dtp > 0) {

                    if (UnityEngine.Random.Range(0, 100) < ber_will_dtp) {

                        berserkerresist_dtp = true;

                    }
					
					// Skill use is recorded whenever the player has any proficiency in it, whether
					// or not the resist roll succeeded.
					calculator.record_skilluse_and_record_potential_gain (pl_dtp, 34);

                }

            }

            if (!berserkerresist_dtp & !bodycontrolresist_dtp) { // do the stunning if there is no berserker/demented/bodycontrol resistance!
				
				stunhit_dtp = "stunning";
				
				plspeed_dtp = calculator.fscalculator.calc_real_playerspeed_after_fightspells (pl_dtp);
				
				// Time for one move at the target's current speed. Speed 100 gives 100, and the
				// speed is clamped to 1 first, so it cannot divide by zero.
				movetime_dtp = 10000 / (Mathf.Max (1, plspeed_dtp));
				
				strengthforstuncalc_dtp = damp.stun_strength;
				
				// give physical attacks a little boost for high difficulty games!
				
				factor_dtp = 100;
				
				// Stun strength is raised to 115 percent at difficulty 5, 130 at 6, 140 at 7 and
				// 150 from 8 on.
				if (difficulty > 4) {
					
					factor_dtp += 15;
					
					if (difficulty > 5) {
						
						factor_dtp += 15;
						

                        if (difficulty > 6) {
							
							factor_dtp += 10;
							
							if (difficulty > 7) {
								
								factor_dtp += 10;
								
                            }
							
                        }
						
                    }
					
                }

                strengthforstuncalc_dtp = strengthforstuncalc_dtp * factor_dtp / 100;
				
				r = 1f;
				
				if (pl_dtp < 6) {
					
					// When strength is more than about twice the stun strength, r grows as that
					// ratio to the power 0.66, which shortens the stun further. STR 60 against 26
					// gives a check of 23 and r near 1.74.
					if (players [pl_dtp].plrealSTR * 10 / strengthforstuncalc_dtp > 20) {
						
						r = Mathf.Pow (((float)players [pl_dtp].plrealSTR + 0.0001f) / (float)(strengthforstuncalc_dtp), 0.66f);
						
					}
					
					
					
					// The stun lasts movetime times stun strength over STR, divided by r and
					// capped at two moves. It never shortens a longer existing stun. Speed 100,
					// stun strength 26 and STR 13 give 200, which equals the cap.
					calculator.fight_playerdata[pl_dtp].stunticker = Mathf.Max (Mathf.Min (2 * movetime_dtp, ((int)(movetime_dtp * strengthforstuncalc_dtp / players [pl_dtp].plrealSTR / r))), calculator.fight_playerdata[pl_dtp].stunticker);
					
					// Overwrites the previous stun type. The sleep check further down reads this
					// value.
					calculator.fight_playerdata[pl_dtp].stuntype = "stunned";

                } else if (calculator.all_allies.Count > pl_dtp - 6) {
					
					if (calculator.all_allies [pl_dtp - 6].mc.str * 10 / strengthforstuncalc_dtp > 20) {
						
						r = Mathf.Pow (((float)calculator.all_allies [pl_dtp - 6].mc.str + 0.0001f) / (float)(strengthforstuncalc_dtp), 0.66f);
						
					}
					
					// Allies use their type's str value in the same formula as players.
					calculator.all_allies [pl_dtp - 6].stunticker = Mathf.Max (Mathf.Min (2 * movetime_dtp, ((int)(movetime_dtp * strengthforstuncalc_dtp / calculator.all_allies [pl_dtp - 6].mc.str / r))), calculator.all_allies [pl_dtp - 6].stunticker);
					
					calculator.all_allies [pl_dtp - 6].stuntype = "stunned";
					
				} else {
					Debug.LogError ("not a valid pl/ally id: " + pl_dtp + ". ally count is " + calculator.all_allies.Count);
				}
				
            }

        }
		
		//PARALYSIS
		
		rawparachance_dtp = damp.paralyse_chance;
		
		rawparastr_dtp = damp.paralyse_strength;
		
		if (rawparastr_dtp > 0) {
			
			parares_dtp = calculator.fscalculator.respara_forplayer_afterfightspells (pl_dtp);
			
			// Paralysis resistance reduces the chance proportionally. Chance 50 against resistance
			// 20 gives 40.
			realchance_dtp = (rawparachance_dtp * (100 - parares_dtp)) / 100;
			
			// Strength loses the resistance percent and then the resistance again, but never drops
			// below a third of the raw value. Raw 90 with resistance 20 gives 52; with resistance
			// 60 it gives 30.
			realstr_dtp = Mathf.Max (rawparastr_dtp / 3, (rawparastr_dtp * (100 - parares_dtp)) / 100 - parares_dtp);
			
			if (realchance_dtp > 0 & realstr_dtp > 0 && (UnityEngine.Random.Range (0, 100) < realchance_dtp)) {
				
				// Replaces "stunning" if both landed, so the message names only the paralysis.
				stunhit_dtp = "paralysing";
				
				if (pl_dtp < 6) {
					// Paralysis adds to any existing stun time, unlike the stun above, which keeps
					// the larger of the two.
					calculator.fight_playerdata[pl_dtp].stunticker = Mathf.Max (calculator.fight_playerdata[pl_dtp].stunticker + realstr_dtp, calculator.fight_playerdata[pl_dtp].stunticker);
					calculator.fight_playerdata [pl_dtp].stuntype = "paralysed";
				} else if (calculator.all_allies.Count > pl_dtp - 6) {
					calculator.all_allies [pl_dtp - 6].stunticker = Mathf.Max (calculator.all_allies [pl_dtp - 6].stunticker + realstr_dtp, calculator.all_allies [pl_dtp - 6].stunticker);
					calculator.all_allies [pl_dtp - 6].stuntype = "paralysed";
				} else {
					Debug.LogError ("not a valid pl/ally id: " + pl_dtp + ". ally count is " + calculator.all_allies.Count);
				}
				
			}
			
		}
		
		//LIFESTEAL
		
		
		if (damp.lifesteal_percentage > 0) {
			
			// Lifesteal is limited by the damage actually dealt and by the target's current
			// health.
			maxdam_dtp = 0;

            if (pl_dtp < 6) {
				// Health is read before damage is applied, so overkill damage cannot be stolen.
				maxdam_dtp = Mathf.Min (dam_dtp, players [pl_dtp].plhp);
			} else if (calculator.all_allies.Count > pl_dtp - 6) {
				maxdam_dtp = Mathf.Min (dam_dtp, calculator.all_allies [pl_dtp - 6].hp);
			} else{
				Debug.LogError ("not a valid pl/ally id: " + pl_dtp + ". ally count is " + calculator.all_allies.Count);
			}
			
			// At least 1 is stolen. The percentage is truncated first and then rounded up when the
			// remainder is 50 or more: 25 percent of 30 gives 7 with remainder 50, so 8.
			stealvalue_dtp = Mathf.Max (1, Mathf.Min (maxdam_dtp, (damp.lifesteal_percentage * maxdam_dtp / 100)));
			
			if (damp.lifesteal_percentage * maxdam_dtp % 100 > 49 & stealvalue_dtp < maxdam_dtp) {
				
				stealvalue_dtp++;
				
			}
			
			// The amount is capped by the monster's missing health, so a monster at full health
			// steals nothing.
			maxsteal_dtp = Mathf.Min (stealvalue_dtp, (calculator.all_monsters[monID_dtp].hpmax - calculator.all_monsters[monID_dtp].hp));
			
			lifestealresult_dtp = maxsteal_dtp;
			
		} else {
			
			lifestealresult_dtp = 0;
			
		}
		
		//hit sound if physical stuff happened
		
		if (showphysicalparticles_dtp && phys_soundwanted_dtp) {
			
			// Plays when a physical component was rolled and no elemental component cleared the
			// mark after it.
			Music_mgr.play_physical_hit_sound ();
			
		}
		
		// apply lifesteal
		
		if (lifestealresult_dtp > 0) {
			// The monster is healed before the target takes damage.
			calculator.all_monsters[monID_dtp].hp = Mathf.Min (calculator.all_monsters[monID_dtp].hpmax, calculator.all_monsters[monID_dtp].hp + lifestealresult_dtp);
			show_hpimpact (lifestealresult_dtp, "heal", calculator.all_monsters[monID_dtp].posx, calculator.all_monsters[monID_dtp].posy);
		}
		
		// apply damage
		
		List<int> oathers = calculator.fscalculator.tell_me_oathgivers(pl_dtp);
		
		// Holds one result per oath giver, in the same order as oathers, for the kill message.
		List<bool> disses = new List<bool>();
		
		bool anydissed = false;
		
		bool woke = false;
		
		//check if player or ally was asleep - wake it up!
		
		if (pl_dtp < 6) {
			
			// Being hit wakes a sleeping target. The check sees the stun type after this attack's
			// stun or paralysis may already have replaced "asleep".
			if (calculator.fight_playerdata[pl_dtp].stuntype.Equals ("asleep")) {
				
				remove_STUN_effect_from_player (pl_dtp);
				
				woke = true;
				
			}
			
		} else if (calculator.all_allies.Count > pl_dtp - 6) {
			
			if (calculator.all_allies [pl_dtp - 6].stuntype.Equals ("asleep")) {
				
				remove_STUN_effect_from_ally (pl_dtp - 6);
				
				woke = true;
				
			}
			
		} else {
			Debug.LogError ("not a valid pl/ally id: " + pl_dtp + ". ally count is " + calculator.all_allies.Count);
		}
		
		if (oathers.Count > 0) {
			
			// Damage is shared equally by integer division among the target and each oath giver.
			// 10 damage with 2 oath givers deals 3 to each.
			int splitdam = (dam_dtp / (oathers.Count + 1));
			
			// Its returned flag decides whether the kill branch below is taken.
			killedhim_dtp = take_damage_and_show_damagetext_and_vibrate(pl_dtp, splitdam, "damage");
			
			// now do the shared damage to the oathers
			
			foreach (int othid in oathers) {
				
				// Each oath giver's result is stored, and any true result sets anydissed.
				disses.Add(take_damage_and_show_damagetext_and_vibrate(othid, splitdam, "damage"));
				
				if (disses[disses.Count - 1]){
					anydissed = true;
				}
					
				// Oath givers are refreshed here because the shared loop below only updates the
				// attacked target.
				update_playerconditions(othid);
				
				update_playerdisplay(othid);	
				
			}
			
		} else {
			
			killedhim_dtp = take_damage_and_show_damagetext_and_vibrate (pl_dtp, dam_dtp, "damage");
			
		}
		
		// update the player who got attacked
		
		gender_dtp = "him";
		
		// Players get "him" or "her"; allies use their type's third-person word.
		if (pl_dtp < 6) {
			
			update_playerconditions (pl_dtp);
			
			update_playerdisplay (pl_dtp);
				
			if (players [pl_dtp].is_male == false) {
				gender_dtp = "her";
			}
			
		} else if (calculator.all_allies.Count > pl_dtp - 6) {
			
			calculator.update_allyconditions (pl_dtp - 6);	
			
			gender_dtp = calculator.all_allies [pl_dtp - 6].mc.thirdpersonname;
			
		} else {
			Debug.LogError ("not a valid pl/ally id: " + pl_dtp + ". ally count is " + calculator.all_allies.Count);
		}
		
		//make the message; short version if called from a spell with multiple damage targets!
		
		if (!killedhim_dtp){
			
			// The short form contains only the name and amount. In both forms the amount is the
			// full dam_dtp, even when the damage was shared.
			if (damp.just_short_dam_message) {
				
				if (pl_dtp < 6) {
					
					if (oathers.Count > 0) {
						message_dtp = players [pl_dtp].playername + " (for " + dam_dtp + ", shared)";
					} else {
						message_dtp = players [pl_dtp].playername + " (for " + dam_dtp + ")";
					}
					
				} else if (calculator.all_allies.Count > (pl_dtp - 6)) {
					
					if (oathers.Count > 0) {
						message_dtp = calculator.all_allies [pl_dtp - 6].mc.sentencename + " ally (for " + dam_dtp + ", shared)";
					} else {
						message_dtp = calculator.all_allies [pl_dtp - 6].mc.sentencename + " ally (for " + dam_dtp + ")";
					}
					
				} else {
					Debug.LogError ("not a valid pl/ally id: " + pl_dtp + ". ally count is " + calculator.all_allies.Count);
				}
				
			} else {
				
				if (pl_dtp < 6) {
					
					if (oathers.Count > 0) {
						message_dtp = calculator.all_monsters[monID_dtp].mc.bigsentencename + " " + damp.verb_for_fightmessage + " " + players [pl_dtp].playername + " for " + dam_dtp + " points of shared damage";
					} else {
						message_dtp = calculator.all_monsters[monID_dtp].mc.bigsentencename + " " + damp.verb_for_fightmessage + " " + players [pl_dtp].playername + " for " + dam_dtp + " points of damage";
					}
					
				} else if (calculator.all_allies.Count > (pl_dtp - 6)) {
					
					if (oathers.Count > 0) {
						message_dtp = calculator.all_monsters[monID_dtp].mc.bigsentencename + " " + damp.verb_for_fightmessage + " " + calculator.all_allies [pl_dtp - 6].mc.sentencename + " ally for " + dam_dtp + " points of shared damage";
					} else {
						message_dtp = calculator.all_monsters[monID_dtp].mc.bigsentencename + " " + damp.verb_for_fightmessage + " " + calculator.all_allies [pl_dtp - 6].mc.sentencename + " ally for " + dam_dtp + " points of damage";
					}
					
				} else {
					Debug.LogError ("not a valid pl/ally id: " + pl_dtp + ". ally count is " + calculator.all_allies.Count);
				}	
				
			}
			
			// Suffixes are added in this fixed order: lifesteal, waking, freezing, poisoning,
			// crit, then the stun or paralysis word.
			if (lifestealresult_dtp > 0) {
				message_dtp = message_dtp + ", stealing " + lifestealresult_dtp + " health";
			}
			
			if (woke) {
				message_dtp = message_dtp + ", waking " + gender_dtp + " up";
			}
			
			if (coldhit_dtp) {				
				message_dtp = message_dtp + ", freezing " + gender_dtp;				
			}
			
			if (poisonhit_dtp) {
				
				message_dtp = message_dtp + ", poisoning " + gender_dtp;	
				
			}
			
			if (crithit_dtp){
				
				message_dtp = message_dtp + ", critically hitting " + gender_dtp;	
				
			}
			
			if (!stunhit_dtp.Equals (string.Empty)) {
				
				message_dtp = message_dtp + ", " + stunhit_dtp + " " + gender_dtp;
				
			}
			
			if (damp.just_short_dam_message) {
				
				// Short messages are appended to multipletargetmessage, which collects several
				// targets' parts rather than being shown here.
				multipletargetmessage = multipletargetmessage + " " + message_dtp;
				
			} else {
				
				// Only the full form gets a period and is shown right away.
				message_dtp = message_dtp + ".";
				
				show_message_short_retainer (message_dtp);
				
			}
			
			
		} else {
			
			// On a kill, only the crit suffix is kept; lifesteal, status and waking parts are left
			// out of the message.
			critmess_dtp = string.Empty;
			
			if (crithit_dtp){
				
				critmess_dtp = ", critically hitting " + gender_dtp;	
				
			}

			if (damp.just_short_dam_message) {
				
				if (pl_dtp < 6) {
					message_dtp = players [pl_dtp].playername + " (for " + dam_dtp + "), killing " + gender_dtp;
				} else if (calculator.all_allies.Count > (pl_dtp - 6)) {
					message_dtp = calculator.all_allies [pl_dtp - 6].mc.sentencename + " ally (for " + dam_dtp + "), killing " + gender_dtp;
				} else {
					Debug.LogError ("not a valid pl/ally id: " + pl_dtp + ". ally count is " + calculator.all_allies.Count);
				}	
				
				// Appends one oath-kill clause for each entry in oathers, but only when the result
				// count matches the oath giver count; otherwise it logs an error.
				if (anydissed) {
					
					if (disses.Count == oathers.Count) {
						
						for (int i = 0 ; i < disses.Count ; i++) {
							
							message_dtp = message_dtp + ", killing " + players[oathers[i]].playername + " through the oath";
							
						}
						
					} else {
						Debug.LogError (disses.Count + " oathers dead but " + oathers.Count + " oathers logged");
					}
					
				}
				
				multipletargetmessage = multipletargetmessage + " " + message_dtp;
				
			} else {

                if (pl_dtp < 6) {
					message_dtp = calculator.all_monsters[monID_dtp].mc.bigsentencename + " " + damp.verb_for_fightmessage + " " + players [pl_dtp].playername + " for " + dam_dtp + " points of damage" + critmess_dtp + ", killing " + gender_dtp + ".";		
				} else if (calculator.all_allies.Count > (pl_dtp - 6)) {
					message_dtp = calculator.all_monsters[monID_dtp].mc.bigsentencename + " " + damp.verb_for_fightmessage + " " + calculator.all_allies [pl_dtp - 6].mc.sentencename + " ally for " + dam_dtp + " points of damage" + critmess_dtp + ", killing " + gender_dtp + ".";		
				} else {
					Debug.LogError ("not a valid pl/ally id: " + pl_dtp + ". ally count is " + calculator.all_allies.Count);
				}	

                show_message_short_retainer (message_dtp);

            }

            // A killed ally is removed from all_allies, while a killed player goes through
            // process_playerdeath.
            if (pl_dtp > 5) {

                calculator.remove_an_ally(pl_dtp - 6);

            } else {
				
				process_playerdeath (pl_dtp);

            }

        }

    }

}
