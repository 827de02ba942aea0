/*
 * Works out and applies damage, status effects and combat messages for a hit on a monster that
 * does not come from a weapon swing, then handles what follows: kill bonuses for players and
 * periodic HP/SP regeneration for players, allies and monsters. The methods share state through
 * many class-level scratch fields, each suffixed after the method that uses it, along with the
 * shared collections all_monsters, players, all_allies and active_fightspells. Actor IDs below 6
 * are players; IDs of 6 and above index all_allies after subtracting 6. The damage method calls
 * process_killbonus_if_any itself when a player lands the killing blow. The regeneration methods
 * are meant to be called once per fight tick with that tick's fightspeedstep.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using System.Linq;
using System.Security.Cryptography;

public partial class FightCalculationsClass{

	/// <summary>
	/// Rolls each damage type in dampar against the target monster and sums the results into
	/// dam_nwdka. Physical types (slice, pierce, bludgeon) are reduced by armour, elemental types
	/// by resistance. It then adds bleed, cold, poison, stun and paralysis effects, applies the
	/// damage through monster_takes_damage_kill_advised and builds the fight message. Returns true
	/// only if that call reports the monster died.
	/// </summary>
	public bool nonweapon_damagetomonster_kill_advised(damageparametersClass dampar, bool allow_full_undead_bonus_even_though_nonweaponattack){
		// monster_dies is never reassigned, so the comparisons against it below simply test
		// whether a monster flag is true.
		bool monster_dies=true;
		// These are shared fields rather than locals, so every flag and accumulator is reset here.
		// Otherwise a value from the previous call would leak into this hit's damage or message.
		plid_nwdka=dampar.actor_id;
		monID_nwdka=dampar.target_id;
		poisonhit_nwdka=false;
		coldhit_nwdka=false;
		stunhit_nwdka=string.Empty;
		message_nwdka=string.Empty;
		dam_nwdka=0;
		rawdam_nwdka=0;
		physicalrawdam_nwdka=0;
		leftdamage_nwdka=0;
		acfactor_nwdka=0;
		resfactor_nwdka=0;
		stunchance_nwdka=dampar.stun_chance;

		//the only remaining issue here is whether non-weapon attacks should be allowed to benefit from full undead bonus. While seemingly undead bonus is a bonus that applies only regardless of severing/chopping or crushing, there is another school of thought that undead bonus applies "universally" to all monsters. While this seems a bit harsh towards the monster, it could be a good measure to boost "physical damage done" in terms of high level skill, balanced against other aspects of ACed theory.
		monspeed_nwdka = fscalculator.calc_real_monsterspeed_after_fightspells(monID_nwdka);
		// Move time is the monster's first action cost scaled by its real speed, e.g. cost 50 at
		// speed 200 gives 25. It later caps how long a stun can last, and Mathf.Max keeps a zero
		// speed from dividing by zero.
		advanceaction_nwdka = all_monsters[monID_nwdka].mc.actions [0];
		movetime_nwdka = advanceaction_nwdka.timecost_relevant_to_basespeed * 100 / Mathf.Max (1, monspeed_nwdka);
		phys_multi_nwdka = 0;
		if(dampar.exempt_from_fightspell_boosts==false){
			for(int i=0;i<active_fightspells.Count;i++){
				fs_new=active_fightspells[i];
				// Because & binds tighter than |, and | binds tighter than &&, this reads as: the
				// spell targets players, all, or this specific actor, AND either no holy ward is
				// active on the actor or the spell's physical impact is positive. All matching
				// percentages are summed.
				if(fs_new.targetgroup.Equals("players") | fs_new.targetgroup.Equals ("all") | (fs_new.targetgroup.Equals("player") & fs_new.targetID==plid_nwdka) && fscalculator.is_there_holyward_active_on_player(plid_nwdka)==false | fs_new.physdamageimpact_percent>0){
					phys_multi_nwdka = phys_multi_nwdka + fs_new.physdamageimpact_percent;
				}
			}
		}

		// The fight-spell AC boost is added on top of each of the three physical armour values
		// below, and the total is floored at 0.
		ACboost_nwdka=fscalculator.calc_ACboost_for_monster_from_fightspells(monID_nwdka);

		total_undead_factor_nwdka=0;
		if(dampar.exempt_from_undead_boosts==false){
			total_undead_factor_nwdka=dampar.undead_boost; //normally 100
			//has to be accounted for later on: full undead boost might apply only to blunt attacks
			total_undead_factor_nwdka=total_undead_factor_nwdka+fscalculator.calc_undeadboost_for_player_from_fightspells(plid_nwdka);
		}


		slice_max_nwdka=dampar.dam_slice_max;
		slice_min_nwdka=dampar.dam_slice_min;

		if(slice_max_nwdka>0){
			// Each difficulty level from 5 through 8 multiplies armour by 1.15, with integer
			// truncation at each step. For example, AC 100 becomes 115, then 132, then 151, then
			// 173.
			acfactor_nwdka=Mathf.Max (0,all_monsters[monID_nwdka].mc.AC_slice+ACboost_nwdka);
			if(difficulty>4){
				acfactor_nwdka=acfactor_nwdka*115/100;
				if(difficulty>5){
					acfactor_nwdka=acfactor_nwdka*115/100;
					if(difficulty>6){
						acfactor_nwdka=acfactor_nwdka*115/100;
						if(difficulty>7){
							acfactor_nwdka=acfactor_nwdka*115/100;
						}
					}
				}
			}

			// Random.Range on ints excludes the upper bound, so the +1 makes the maximum
			// reachable. The roll is then raised by the summed fight-spell percentage.
			rawdam_nwdka=UnityEngine.Random.Range(slice_min_nwdka,slice_max_nwdka+1);
			rawdam_nwdka=rawdam_nwdka*(100+phys_multi_nwdka)/100;
			// physicalrawdam_nwdka collects pre-armour physical damage across all three types; the
			// undead minimum further down is based on it.
			physicalrawdam_nwdka=physicalrawdam_nwdka+rawdam_nwdka;

			// Only for armour above 10000 on an undead, with an undead factor above 100, the
			// armour is replaced by 200 minus that factor. For example, a factor of 150 leaves
			// armour of 50.
			if(acfactor_nwdka>10000 && all_monsters[monID_nwdka].mc.is_it_an_undead==monster_dies && total_undead_factor_nwdka>100){
				acfactor_nwdka=Mathf.Max(0,200-total_undead_factor_nwdka);
			}

			// Armour first subtracts a tenth of itself, then the rest is scaled by 0.95 for each
			// full 10 points of armour. For example, raw 50 against armour 40 gives (50-4)*0.95^4
			// ≈ 37.47, truncated to 37 and floored at 0.
			leftdamage_nwdka=Mathf.Max(0, ((int) ((rawdam_nwdka-0.1f*acfactor_nwdka)*Mathf.Pow(0.95f,(acfactor_nwdka/10)))));
			dam_nwdka=dam_nwdka+leftdamage_nwdka;
		}



		pierce_max_nwdka=dampar.dam_pierce_max;
		pierce_min_nwdka=dampar.dam_pierce_min;

		if(pierce_max_nwdka>0){
			// Same armour and damage steps as the slice block, using the monster's pierce armour.
			acfactor_nwdka=Mathf.Max (0,all_monsters[monID_nwdka].mc.AC_pierce+ACboost_nwdka);
			if(difficulty>4){
				acfactor_nwdka=acfactor_nwdka*115/100;
				if(difficulty>5){
					acfactor_nwdka=acfactor_nwdka*115/100;
					if(difficulty>6){
						acfactor_nwdka=acfactor_nwdka*115/100;
						if(difficulty>7){
							acfactor_nwdka=acfactor_nwdka*115/100;
						}
					}
				}
			}

			rawdam_nwdka=UnityEngine.Random.Range(pierce_min_nwdka,pierce_max_nwdka+1);
			rawdam_nwdka=rawdam_nwdka*(100+phys_multi_nwdka)/100;
			physicalrawdam_nwdka=physicalrawdam_nwdka+rawdam_nwdka;

			if(acfactor_nwdka>10000 && all_monsters[monID_nwdka].mc.is_it_an_undead==monster_dies && total_undead_factor_nwdka>100){
				acfactor_nwdka=Mathf.Max(0,200-total_undead_factor_nwdka);
			}

			leftdamage_nwdka=Mathf.Max(0, ((int) ((rawdam_nwdka-0.1f*acfactor_nwdka)*Mathf.Pow(0.95f,(acfactor_nwdka/10)))));
			dam_nwdka=dam_nwdka+leftdamage_nwdka;
		}

		//bleeding
		bleedratio_nwdka=25;
		// Bleed is decided here, after slice and pierce are counted but before bludgeon damage is
		// added. The bleed amount is therefore a 25th of the slice-plus-pierce total, at least 1,
		// and it stacks onto any existing bleed. For example, 60 damage adds 2.
		bleedchance_nwdka=dampar.cut_chance;
		if(bleedchance_nwdka>0 && all_monsters[monID_nwdka].mc.does_it_bleed==monster_dies && UnityEngine.Random.Range(0,100)<bleedchance_nwdka){
			all_monsters[monID_nwdka].bleedeffect=Mathf.Max(1,dam_nwdka/bleedratio_nwdka)+all_monsters[monID_nwdka].bleedeffect;
		}


		bludg_max_nwdka=dampar.dam_bludg_max;
		bludg_min_nwdka=dampar.dam_bludg_min;
		//for unspecified damage # in an array, bludg==0 .
		if(bludg_max_nwdka>0){
			// Same armour and damage steps as the slice block, using the monster's bludgeon
			// armour.
			acfactor_nwdka=Mathf.Max (0,all_monsters[monID_nwdka].mc.AC_bludg+ACboost_nwdka);
			if(difficulty>4){
				acfactor_nwdka=acfactor_nwdka*115/100;
				if(difficulty>5){
					acfactor_nwdka=acfactor_nwdka*115/100;
					if(difficulty>6){
						acfactor_nwdka=acfactor_nwdka*115/100;
						if(difficulty>7){
							acfactor_nwdka=acfactor_nwdka*115/100;
						}
					}
				}
			}

			rawdam_nwdka=UnityEngine.Random.Range(bludg_min_nwdka,bludg_max_nwdka+1);
			rawdam_nwdka=rawdam_nwdka*(100+phys_multi_nwdka)/100;
			physicalrawdam_nwdka=physicalrawdam_nwdka+rawdam_nwdka;

			if(acfactor_nwdka>10000 && all_monsters[monID_nwdka].mc.is_it_an_undead==monster_dies && total_undead_factor_nwdka>100){
				acfactor_nwdka=Mathf.Max(0,200-total_undead_factor_nwdka);
			}

			leftdamage_nwdka=Mathf.Max(0, ((int) ((rawdam_nwdka-0.1f*acfactor_nwdka)*Mathf.Pow(0.95f,(acfactor_nwdka/10)))));
			dam_nwdka=dam_nwdka+leftdamage_nwdka;
		}

		// Unless the caller allows it, non-weapon hits get only half the undead factor. For
		// example, a boost of 100 becomes 50.
		if(allow_full_undead_bonus_even_though_nonweaponattack==false){
			total_undead_factor_nwdka= total_undead_factor_nwdka/2;
		}
		//here's where the undead bonus gets adjusted if there is no blunt damage - because normally it is only blunt damage that gets full undead bonus
		if(all_monsters[monID_nwdka].mc.is_it_an_undead==monster_dies & total_undead_factor_nwdka>0){
			// Undead targets get their physical total raised by the factor percentage. The result
			// is then floored at that same percentage of the pre-armour physical damage. For
			// example, factor 50 with 40 damage gives 60, and with 80 raw physical the floor is
			// 40, so 60 stands. Heavy armour can therefore not push undead damage below this
			// floor.
			dam_nwdka=dam_nwdka*(100+total_undead_factor_nwdka)/100;
			//vastly increasing the amount of phys dam that triggers the minimum magical damage
			minimumforundeads_nwdka=total_undead_factor_nwdka*physicalrawdam_nwdka/100;
			if(dam_nwdka<minimumforundeads_nwdka){
				dam_nwdka=minimumforundeads_nwdka;
			}
		}

		//supposed to be that physical fightspell boots are already calculated above per-phys-damagetype
		//and that they do not apply for explicit other damages.

		elec_max_nwdka=dampar.dam_elec_max;
		// Each elemental type removes its resistance percentage from the roll, e.g. 30 raw at 20
		// resistance gives 24. Resistance of 100 or more yields 0, and negative resistance
		// increases the damage.
		elec_min_nwdka=dampar.dam_elec_min;
		if(elec_max_nwdka>0){
			
			rawdam_nwdka=UnityEngine.Random.Range(elec_min_nwdka,elec_max_nwdka+1);
			resfactor_nwdka=fscalculator.reselec_formonster_afterfightspells(monID_nwdka);
			leftdamage_nwdka=Mathf.Max(0,rawdam_nwdka*(100-resfactor_nwdka)/100);
			dam_nwdka=dam_nwdka+leftdamage_nwdka;
			if(dampar.particles_wanted_for_elemental_hit==true){
				f_scene.visualiser.show_particles_elec_immediate(all_monsters[monID_nwdka].posx,all_monsters[monID_nwdka].posy);
			}
		}

		fire_max_nwdka=dampar.dam_fire_max;
		fire_min_nwdka=dampar.dam_fire_min;
		if(fire_max_nwdka>0){
			
			rawdam_nwdka=UnityEngine.Random.Range(fire_min_nwdka,fire_max_nwdka+1);
			resfactor_nwdka=fscalculator.resfire_formonster_afterfightspells(monID_nwdka);
			leftdamage_nwdka=Mathf.Max(0,rawdam_nwdka*(100-resfactor_nwdka)/100);
			dam_nwdka=dam_nwdka+leftdamage_nwdka;
			// Fire damage actually dealt thaws the monster, lowering its cold effect by that
			// amount without going below 0.
			if(all_monsters[monID_nwdka].coldeffect>0){
				all_monsters[monID_nwdka].coldeffect=Mathf.Max(0,all_monsters[monID_nwdka].coldeffect-Mathf.Max (0,leftdamage_nwdka));
			}
			if(dampar.particles_wanted_for_elemental_hit==true){
				f_scene.visualiser.show_particles_fire_immediate(all_monsters[monID_nwdka].posx,all_monsters[monID_nwdka].posy);
			}
		}

		drain_max_nwdka=dampar.dam_drain_max;
		drain_min_nwdka=dampar.dam_drain_min;
		if(drain_max_nwdka>0){
			rawdam_nwdka=UnityEngine.Random.Range(drain_min_nwdka,drain_max_nwdka+1);
			resfactor_nwdka=fscalculator.resdrain_formonster_afterfightspells(monID_nwdka);
			leftdamage_nwdka=Mathf.Max(0,rawdam_nwdka*(100-resfactor_nwdka)/100);
			dam_nwdka=dam_nwdka+leftdamage_nwdka;
			if(dampar.particles_wanted_for_elemental_hit==true){
			}
		}

		cold_max_nwdka=dampar.dam_cold_max;
		cold_min_nwdka=dampar.dam_cold_min;
		coldeff_nwdka=dampar.cold_freeze;
		// This block also runs for a pure freeze with no cold damage. With min and max both 0 the
		// roll is Range(0,1), which is always 0. The freeze amount is reduced by the same
		// resistance as the damage, and a hit only counts as freezing if some freeze survives that
		// reduction.
		if(cold_max_nwdka>0 | coldeff_nwdka>0){
			rawdam_nwdka=UnityEngine.Random.Range(cold_min_nwdka,cold_max_nwdka+1);
			resfactor_nwdka=fscalculator.rescold_formonster_afterfightspells(monID_nwdka);
			leftdamage_nwdka=Mathf.Max(0,rawdam_nwdka*(100-resfactor_nwdka)/100);
			dam_nwdka=dam_nwdka+leftdamage_nwdka;
			coldeff_nwdka=Mathf.Max(0,coldeff_nwdka*(100-resfactor_nwdka)/100);
			if(coldeff_nwdka>0){
				coldhit_nwdka=true;
				all_monsters[monID_nwdka].coldeffect=all_monsters[monID_nwdka].coldeffect+coldeff_nwdka;
			}
			if(dampar.particles_wanted_for_elemental_hit==true){
				f_scene.visualiser.show_particles_cold_immediate(all_monsters[monID_nwdka].posx,all_monsters[monID_nwdka].posy);
			}
		}

		magic_max_nwdka=dampar.dam_magic_max;
		magic_min_nwdka=dampar.dam_magic_min;
		if(magic_max_nwdka>0){
			rawdam_nwdka=UnityEngine.Random.Range(magic_min_nwdka,magic_max_nwdka+1);
			resfactor_nwdka=fscalculator.resmagic_formonster_afterfightspells(monID_nwdka);
			leftdamage_nwdka=Mathf.Max(0,rawdam_nwdka*(100-resfactor_nwdka)/100);
			dam_nwdka=dam_nwdka+leftdamage_nwdka;
			if(dampar.particles_wanted_for_elemental_hit==true){
			}
		}

		poison_max_nwdka=dampar.dam_poison_max;
		poison_min_nwdka=dampar.dam_poison_min; 
		// The actor's poison boost lets poison land even when dampar has no poison damage of its
		// own.
		p_boost_nwdka=fscalculator.calc_poisonboost_for_player(plid_nwdka); 
		if(poison_max_nwdka+p_boost_nwdka>0){
			resfactor_nwdka= fscalculator.respoison_formonster_afterfightspells(monID_nwdka);
			// At 100 or more poison resistance, the whole poison step is skipped, including the
			// ticker.
			if(resfactor_nwdka<100){
				rawdam_nwdka=UnityEngine.Random.Range(poison_min_nwdka,poison_max_nwdka+1)+p_boost_nwdka;
				poisonhit_nwdka=true;
				// The poison ticker receives the full unresisted roll, while only the resisted
				// share is added to this hit's damage.
				all_monsters[monID_nwdka].poisonticker=all_monsters[monID_nwdka].poisonticker+rawdam_nwdka;
				leftdamage_nwdka=Mathf.Max(0,rawdam_nwdka*(100-resfactor_nwdka)/100);
				dam_nwdka=dam_nwdka+leftdamage_nwdka;
				if(dampar.particles_wanted_for_elemental_hit==true){
					f_scene.visualiser.show_particles_poison_immediate(all_monsters[monID_nwdka].posx,all_monsters[monID_nwdka].posy);
				}
			}
		}

		//for the stun, no checks are done whether the target is different or it is sleeping
		//affected by status cancel or immunity
		//different formula: based on str, not on resistance
		if(UnityEngine.Random.Range(0,100)<stunchance_nwdka && dam_nwdka>0){
			// A stun needs both a successful chance roll and some damage from this hit. Player
			// stuns scale with the player's real STR, while ally stuns use dampar.stun_strength in
			// its place.
			stunhit_nwdka="stunning";
			float scalingfactor_potencyrelativetostrength=1;
			//dampar.stun_strength is 100+
			if(plid_nwdka<6){
				// When the monster's STR is more than twice the attacker's strength, the stun is
				// divided further by the STR ratio raised to 0.66.
				if(all_monsters[monID_nwdka].mc.str*10/players[plid_nwdka].plrealSTR>20){
					scalingfactor_potencyrelativetostrength=Mathf.Pow((all_monsters[monID_nwdka].mc.str+0.0001f)/players[plid_nwdka].plrealSTR,0.66f);
				}
				int wanted_stunticker_increase=(int) (movetime_nwdka*players[plid_nwdka].plrealSTR/all_monsters[monID_nwdka].mc.str/scalingfactor_potencyrelativetostrength);
				// The stun is the move time times attacker strength over monster STR, capped at
				// two move times. An existing longer stun is never shortened. For example, move
				// time 20 with equal strengths gives 20, below the cap of 40.
				all_monsters[monID_nwdka].stunticker=Mathf.Max(Mathf.Min(2*movetime_nwdka,wanted_stunticker_increase),all_monsters[monID_nwdka].stunticker);
			}else if(all_allies.Count>plid_nwdka-6){
				//negative physmod has a local impact on attackspeed that could extend stun
				if(all_monsters[monID_nwdka].mc.str*10/dampar.stun_strength>20){
					scalingfactor_potencyrelativetostrength=Mathf.Pow((all_monsters[monID_nwdka].mc.str+0.0001f)/dampar.stun_strength,0.66f);
				}
				int wanted_stunticker_increase=(int) (movetime_nwdka*dampar.stun_strength/all_monsters[monID_nwdka].mc.str/scalingfactor_potencyrelativetostrength);
				all_monsters[monID_nwdka].stunticker=Mathf.Max(Mathf.Min(2*movetime_nwdka,wanted_stunticker_increase),all_monsters[monID_nwdka].stunticker);
			}else{
				Debug.LogError("not a valid pl/ally id: "+plid_nwdka+". ally count is "+all_allies.Count);
			}
			// stuntype is set to stunned even if the roll length did not raise the ticker. A later
			// paralysis in this same call overwrites both this value and the message word.
			all_monsters[monID_nwdka].stuntype="stunned";
		}

		rawparachance_nwdka=dampar.paralyse_chance;
		rawparastr_nwdka=dampar.paralyse_strength;
		if(rawparastr_nwdka>0){
			parares_nwdka=fscalculator.respara_formonster_afterfightspells(monID_nwdka);
			realchance_nwdka=rawparachance_nwdka*(100-parares_nwdka)/100;
			// Resistance reduces the strength twice, as a percentage and again as a flat amount,
			// but never below a third of the raw strength. For example, strength 60 at resistance
			// 20 gives 48-20=28, and at resistance 50 it gives max(20, -20)=20.
			realstr_nwdka=Mathf.Max(rawparastr_nwdka/3,rawparastr_nwdka*(100-parares_nwdka)/100-parares_nwdka);
			if(realchance_nwdka>0 & realstr_nwdka>0 && UnityEngine.Random.Range(0,100)<realchance_nwdka){
				stunhit_nwdka="paralysing";
				//not implemented here, because without attacking the monster it would still try reducing level if hit by these fightspells
				//if monster already paralyzed or asleep, no reduction
				//also: does not work properly either if monsters are sleeping. this., or paralyzed, reducing to 0, and then the paralysis is reset
				all_monsters[monID_nwdka].stunticker=Mathf.Max(all_monsters[monID_nwdka].stunticker+realstr_nwdka,all_monsters[monID_nwdka].stunticker);
				all_monsters[monID_nwdka].stuntype="paralysed";
			}
		}//stuntype is overwritten if multiple stun attacks happen, sry
		//careful: wait for the deadly check before actually paralysing a monster, as the stuntype of a dead monster can not change anymore
		//otherwise they all get resurrected and rechecked: not clean

		damage_nwdka=dam_nwdka;
		// Only players have their dealt damage recorded in their stats and in spell-skill damage.
		// Ally damage goes unrecorded, and an out-of-range ID is only logged.
		if(plid_nwdka<6){
			players[plid_nwdka].record_damage_dealt(damage_nwdka);
			record_spellskill_damagedealt(plid_nwdka,damage_nwdka);
		}else{
			if(all_allies.Count>plid_nwdka-6){
				//no specific knowledge gained or recorded for ally damage
			}else{
				Debug.LogError("not a valid pl/ally id: "+plid_nwdka+". ally count is "+all_allies.Count);
			}
		}
		// The last attacker is stored even when the hit did no damage.
		all_monsters[monID_nwdka].last_player_to_hurt_him=plid_nwdka;

		bool is_the_monster_waking_up_from_this_attack_nwdka=false;
		// A sleeping monster is woken before damage is applied, and only if the hit did damage.
		// The flag lets the survival message mention the wake-up.
		if(damage_nwdka>0 && all_monsters[monID_nwdka].stuntype.Equals("asleep")){
			f_scene.remove_STUN_effect_from_monster(monID_nwdka);
			is_the_monster_waking_up_from_this_attack_nwdka=true; //need to know for the message
		}
		deadly_nwdka=monster_takes_damage_kill_advised(monID_nwdka,damage_nwdka);
		if(dampar.stacking_multimessage==true){
			// Stacking messages use a short form, because the target names and amounts are
			// appended onto one shared multi-target line. For an invalid actor ID without
			// stacking, the message stays empty.
			message_nwdka=all_monsters[monID_nwdka].mc.sentencename+" (for "+damage_nwdka+")";
		}else if(plid_nwdka<6){
			message_nwdka=players[plid_nwdka].playername+" "+dampar.verb_for_fightmessage+" "+all_monsters[monID_nwdka].mc.sentencename+" for "+damage_nwdka+" points of damage";
		}else if(all_allies.Count>plid_nwdka-6){
			message_nwdka=all_allies[plid_nwdka-6].mc.bigsentencename+" ally "+dampar.verb_for_fightmessage+" "+all_monsters[monID_nwdka].mc.sentencename+" for "+damage_nwdka+" points of damage";
		}else{
			Debug.LogError("not a valid pl/ally id: "+plid_nwdka+". ally count is "+all_allies.Count);
		}
		f_scene.show_hpimpact(damage_nwdka,"damage",all_monsters[monID_nwdka].posx,all_monsters[monID_nwdka].posy);



		if(deadly_nwdka==false){
			// mon_refocusonattacker acts as a percent chance for a surviving monster to switch its
			// preferred target to this attacker.
			if(all_monsters[monID_nwdka].mc.mon_refocusonattacker>UnityEngine.Random.Range(0,100)){
				all_monsters[monID_nwdka].preferredtarget=plid_nwdka;
			}

			if(is_the_monster_waking_up_from_this_attack_nwdka==true){//hopefully the only situation where a nonweapon-attack can be possible on sleeping creature
				message_nwdka=message_nwdka+", waking "+all_monsters[monID_nwdka].mc.thirdpersonname+" up";
			}
			if(coldhit_nwdka==true){
				message_nwdka=message_nwdka+", freezing "+all_monsters[monID_nwdka].mc.thirdpersonname;
			}
			if(poisonhit_nwdka==true){
				message_nwdka=message_nwdka+", poisoning "+all_monsters[monID_nwdka].mc.thirdpersonname;
			}
			// The stun word is either stunning or paralysing, whichever this call set last.
			if(stunhit_nwdka.Equals(string.Empty)==false){
				message_nwdka=message_nwdka+", "+stunhit_nwdka+" "+all_monsters[monID_nwdka].mc.thirdpersonname;
			}

			if(dampar.suppress_all_messages==true){
				//nothing will be shown
			}else if(dampar.stacking_multimessage==true){
				//directly: and set booleans false when this happens
				f_scene.multipletargetmessage=f_scene.multipletargetmessage+" "+message_nwdka;
			}else{
				// Only the standalone survival message gets a closing period. The kill message
				// ends with an exclamation mark instead.
				message_nwdka=message_nwdka+".";
				f_scene.show_message_short_retainer(message_nwdka);
			}
			return false;
		}else{
			message_nwdka=message_nwdka+", killing "+all_monsters[monID_nwdka].mc.thirdpersonname+"!";
			if(dampar.suppress_all_messages==true){
				//nothing will be shown
			}else if(dampar.stacking_multimessage==true){
				//directly: and set booleans false when this happens
				f_scene.multipletargetmessage=f_scene.multipletargetmessage+" "+message_nwdka;
			}else{
				f_scene.show_message_short_retainer(message_nwdka);
			}

			if(plid_nwdka<6){
				// Kill bonuses apply to players only; allies get nothing when they kill.
				process_killbonus_if_any(plid_nwdka);
			}else{
				if(all_allies.Count>plid_nwdka-6){
					//nothing happens for allies!
				}else{
					Debug.LogError("not a valid pl/ally id: "+plid_nwdka+". ally count is "+all_allies.Count);
				}

			}


			return true;
		}
	}//nonweapon_damagetomonster_kill_advised

	/// <summary>
	/// Applies a player's per-kill bonuses. HP and SP each restore a percentage of what is missing,
	/// at least 1 point but never past the maximum. The speed bonus either grows an existing
	/// Speedboost fight spell on that player or creates a new one.
	/// </summary>
	public void process_killbonus_if_any(int pl){
		anyimpact_pkb=false;
		if(players[pl].plhpperkill>0){
			hp_pkb=players[pl].plhp;
			hpmax_pkb=players[pl].plhpmax;
			// For example, max HP 200 at 150 with a 10 per-kill percentage heals 5. The clamp
			// below turns the minimum of 1 into 0 when HP is already full.
			healimpact_pkb=Mathf.Max(1,(hpmax_pkb-hp_pkb)*players[pl].plhpperkill/100); //formerly without overheal

			if(hp_pkb+healimpact_pkb>hpmax_pkb){
				healimpact_pkb=hpmax_pkb-hp_pkb;
			}
			// Only the local copy is updated here; the actual heal and its text are applied by
			// heal_playerhp_and_show_healtext.
			hp_pkb=hp_pkb+healimpact_pkb;
			f_scene.heal_playerhp_and_show_healtext(pl,healimpact_pkb);
			anyimpact_pkb=true;
		}
		if(players[pl].plspperkill>0){
			sp_pkb=players[pl].plsp;
			spmax_pkb=players[pl].plspmax;
			healimpact_pkb=Mathf.Max(1,(spmax_pkb-sp_pkb)*players[pl].plspperkill/100); //formerly without overheal
			if(sp_pkb+healimpact_pkb>spmax_pkb){
				healimpact_pkb=spmax_pkb-sp_pkb;
			}
			players[pl].plsp=players[pl].plsp+healimpact_pkb;
			anyimpact_pkb=true;
		}
		if(players[pl].plspeedperkill>0){
			int existingspeedboostindex=-1;
			for(int i=0; i<active_fightspells.Count; i++){
				// The loop does not stop at the first match, so every matching Speedboost on this
				// player grows and has its time refreshed to 999999.
				if(active_fightspells[i].targetgroup=="player" & active_fightspells[i].targetID==pl && active_fightspells[i].displayname.Equals("Speedboost")){
					existingspeedboostindex=i;
					active_fightspells[i].speedimpact_absolute=active_fightspells[i].speedimpact_absolute+players[pl].plspeedperkill;
					active_fightspells[i].timeleft=999999;
				}
			}
			if(existingspeedboostindex==-1){
				newfs=new fightspellClass("player",pl,"Speedboost",999999,pl);
				newfs.speedimpact_absolute=players[pl].plspeedperkill;
				active_fightspells.Add(newfs);
			}
		}
		// Display refreshes happen only after an HP or SP change; a speed-only bonus does not set
		// the flag.
		if(anyimpact_pkb==true){
			f_scene.update_playerdisplay(pl);
			f_scene.update_playerconditions(pl);
		}
	}

	/// <summary>
	/// Each call of the method below replaces this list with a fresh one, so a list returned
	/// earlier is not changed by later calls.
	/// </summary>
	List<int> result_rhsfp=new List<int>();

	/// <summary>
	/// Builds fractional HP and SP gains into per-player accumulators and converts whole multiples
	/// of a threshold into points. Returns the index of every alive player, whether or not anything
	/// regenerated.
	/// </summary>
	public List<int> regenerate_hpsp_for_players(int fightspeedstep, bool map_allows_for_sp_regen){
		result_rhsfp=new List<int>();
		precursor_diff_factor_rhsfp=difficulty*150;
		if(difficulty>5){
			precursor_diff_factor_rhsfp=precursor_diff_factor_rhsfp+(difficulty-5)*150;
		}
		// Higher difficulty slows regeneration through a larger divisor. For example, difficulty 3
		// gives (1550+450)/2=1000, and difficulty 7 gives (1550+1050+300)/2=1450.
		diff_factor_rhsfp=(1550+precursor_diff_factor_rhsfp)/2;
		for(int pl=0; pl<6; pl++){
			if(fight_playerdata[pl].status.Equals("alive")==true){
				if(players[pl].plhp<players[pl].plhpmax && !fscalculator.confirm_hpregen_block_from_fightspells(true,false,pl)){
					int addposorneg_rhsfp=fscalculator.confirm_hpregen_boost_from_fightspells(true,false,pl);
					// Per tick, the gain is the tick step times HP regen plus any fight-spell
					// boost (possibly negative), over the difficulty divisor, times max HP. It is
					// then scaled by the scene's regeneration factors.
					int impact_rhsfp=(int)(f_scene.alternative_HPregeneration_factor_players*f_scene.MASTER_HPregeneration_factor_all*((float)(fightspeedstep*(addposorneg_rhsfp+players[pl].plhpregen)))/diff_factor_rhsfp*players[pl].plhpmax);
					players[pl].plhpsmallcount=players[pl].plhpsmallcount+impact_rhsfp; //so player hpregen manageable in weeks
					// Only whole multiples of 50000 become HP, and the remainder carries over. For
					// example, 120000 gives 2 HP and leaves 20000. A count of exactly 50000 waits
					// for the next tick.
					if(players[pl].plhpsmallcount>50000){
						hpgain_rhsfp=players[pl].plhpsmallcount/50000;
						players[pl].plhpsmallcount=players[pl].plhpsmallcount-(hpgain_rhsfp*50000);
						players[pl].plhp=Mathf.Min(players[pl].plhpmax,players[pl].plhp+hpgain_rhsfp);
					}
				}

				is_ok_rhsfp=true;
				// In a special arena fought without player mana, SP never regenerates.
				if(f_scene.this_is_MIN_based_specialarena && f_scene.arenaMgr.is_the_arenafight_without_players_mana()==true){
					is_ok_rhsfp=false;
				}



				if(players[pl].plsp<players[pl].plspmax & map_allows_for_sp_regen==true && is_ok_rhsfp==true){
					// SP uses the same divisor but no fight-spell boost or block and no scene
					// factors, and converts at every 25000.
					int impact_rhsfp=(int)(((float)(fightspeedstep*players[pl].plspregen))/diff_factor_rhsfp*players[pl].plspmax);
					players[pl].plspsmallcount=players[pl].plspsmallcount+impact_rhsfp;
					if(players[pl].plspsmallcount>25000){
						spgain_rhsfp=players[pl].plspsmallcount/25000;
						players[pl].plspsmallcount=players[pl].plspsmallcount-(spgain_rhsfp*25000);
						players[pl].plsp=Mathf.Min(players[pl].plspmax,players[pl].plsp+spgain_rhsfp);
					}
				}

				result_rhsfp.Add(pl);
			}
		}//for players

		return result_rhsfp;
	}//regenerate_hpsp_for_players

	List<int> result_rhsfa=new List<int>();

	/// <summary>
	/// Regenerates HP and SP for each active ally, walking the ID list from the end. Fight-spell
	/// checks use the ally index plus 6 as the actor ID. The returned list holds only the allies
	/// that gained at least one HP this call.
	/// </summary>
	public List<int> regenerate_hpsp_for_allies(int fightspeedstep, bool map_allows_for_sp_regen){
		result_rhsfa=new List<int>();
		for(int i=active_allies_and_their_ID.Count-1; i>-1; i--){
			aid_rhsfa=active_allies_and_their_ID[i];
			if(all_allies[aid_rhsfa].hp<all_allies[aid_rhsfa].hpmax && !fscalculator.confirm_hpregen_block_from_fightspells(true,false,aid_rhsfa+6)){
				int addposorneg_rhsfa=fscalculator.confirm_hpregen_boost_from_fightspells(true,false,aid_rhsfa+6);
				// The gain is the tick step times (regen plus boost) times max HP over 4000,
				// scaled by the same player factor as players. It converts to HP at every 20000.
				impact_rhsfa=(int)(f_scene.alternative_HPregeneration_factor_players*f_scene.MASTER_HPregeneration_factor_all*(((fightspeedstep*(addposorneg_rhsfa+all_allies[aid_rhsfa].hpregen))*all_allies[aid_rhsfa].hpmax)/4000));
				all_allies[aid_rhsfa].hpsmallcount=all_allies[aid_rhsfa].hpsmallcount+impact_rhsfa;  //increases per 20000 *4k to 80,000,000
				if(all_allies[aid_rhsfa].hpsmallcount>20000){
					hpgain_rhsfa=all_allies[aid_rhsfa].hpsmallcount/20000;
					all_allies[aid_rhsfa].hpsmallcount=all_allies[aid_rhsfa].hpsmallcount-(hpgain_rhsfa*20000);
					all_allies[aid_rhsfa].hp=Mathf.Min(all_allies[aid_rhsfa].hpmax,all_allies[aid_rhsfa].hp+hpgain_rhsfa);
					result_rhsfa.Add(aid_rhsfa);
				}
			}

			if(all_allies[aid_rhsfa].sp<all_allies[aid_rhsfa].spmax & map_allows_for_sp_regen==true){
				// SP grows by step times regen times max SP over 2000 and converts at every 10000,
				// with no fight-spell effects.
				all_allies[aid_rhsfa].spsmallcount=all_allies[aid_rhsfa].spsmallcount+fightspeedstep*all_allies[aid_rhsfa].spregen*all_allies[aid_rhsfa].spmax/2000; 
				if(all_allies[aid_rhsfa].spsmallcount>10000){
					spgain_rhsfa=all_allies[aid_rhsfa].spsmallcount/10000;
					all_allies[aid_rhsfa].spsmallcount=all_allies[aid_rhsfa].spsmallcount-(spgain_rhsfa*10000);
					all_allies[aid_rhsfa].sp=Mathf.Min(all_allies[aid_rhsfa].spmax,all_allies[aid_rhsfa].sp+spgain_rhsfa);
				}
			}
		}//for allies
		return result_rhsfa;
	}//regenerate_hpsp_for_allies

	List<int> result_rhsfm=new List<int>();

	/// <summary>
	/// Does the same regeneration for active monsters, using the monster-side fight-spell checks
	/// and regeneration factor. The returned list holds only the monsters that gained at least one
	/// HP.
	/// </summary>
	public List<int> regenerate_hpsp_for_monsters(int fightspeedstep){
		result_rhsfm=new List<int>();
		int monsterlistcount_rhsfm=active_monsters_and_their_ID.Count;

		for (int mo=monsterlistcount_rhsfm-1; mo>-1; mo--) {
			mid_rhsfm=active_monsters_and_their_ID[mo];
			//prandio, the single exception where regen impacts monsters, is dealt with here
			if(all_monsters[mid_rhsfm].hp<all_monsters[mid_rhsfm].hpmax  && !fscalculator.confirm_hpregen_block_from_fightspells(false,true,mid_rhsfm)){
				int addposorneg_rhsfm=fscalculator.confirm_hpregen_boost_from_fightspells(false,true,mid_rhsfm);
				impact_rhsfm=(int) (f_scene.alternative_HPregeneration_factor_monsters*f_scene.MASTER_HPregeneration_factor_all*(((fightspeedstep*(addposorneg_rhsfm+all_monsters[mid_rhsfm].hpregen))*all_monsters[mid_rhsfm].hpmax)/4000));
				all_monsters[mid_rhsfm].hpsmallcount=all_monsters[mid_rhsfm].hpsmallcount+impact_rhsfm;  //per 20000 t0 80,000,000
				//unnecessarily awkward calculation, probably, but monsters have a lot more hpregen and hpmax than player
				if(all_monsters[mid_rhsfm].hpsmallcount>20000){
					hpgain_rhsfm=all_monsters[mid_rhsfm].hpsmallcount/20000;
					all_monsters[mid_rhsfm].hpsmallcount=all_monsters[mid_rhsfm].hpsmallcount-(hpgain_rhsfm*20000);
					all_monsters[mid_rhsfm].hp=Mathf.Min(all_monsters[mid_rhsfm].hpmax,all_monsters[mid_rhsfm].hp+hpgain_rhsfm);
					result_rhsfm.Add(mid_rhsfm);
				}
			}else if(fscalculator.confirm_hpregen_block_from_fightspells(false,true,mid_rhsfm)){
				Debug.Log("preventing mob regen because of holy curse!");
			}if(all_monsters[mid_rhsfm].sp<all_monsters[mid_rhsfm].spmax){
				all_monsters[mid_rhsfm].spsmallcount=all_monsters[mid_rhsfm].spsmallcount+fightspeedstep*all_monsters[mid_rhsfm].spregen*all_monsters[mid_rhsfm].spmax/2000; 
				if(all_monsters[mid_rhsfm].spsmallcount>10000){
					spgain_rhsfm=all_monsters[mid_rhsfm].spsmallcount/10000;
					all_monsters[mid_rhsfm].spsmallcount=all_monsters[mid_rhsfm].spsmallcount-(spgain_rhsfm*10000);
					all_monsters[mid_rhsfm].sp=Mathf.Min(all_monsters[mid_rhsfm].spmax,all_monsters[mid_rhsfm].sp+spgain_rhsfm);
				}
			}
		}//for monsters
		return result_rhsfm;
	}//regenerate_hpsp_for_monsters

	List<string> result_ssgpt=new List<string>();

	/// <summary>
	/// Returns six strings indexed by player, with + for each player who has at least one skill or
	/// spell raise earned and empty otherwise. Several raises for the same player still give a
	/// single +.
	/// </summary>
	public List<string> provide_spellskillgainPlusTexts(){
		result_ssgpt=create_list(new string[6]{string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty});
		for(int i=0; i<skillraises_earned.Count; i++){
			result_ssgpt[skillraises_earned[i].pl]="+";
		}
		for(int i=0; i<spellraises_earned.Count; i++){
			result_ssgpt[spellraises_earned[i].pl]="+";
		}
		return result_ssgpt;
	}//provide_spellskillgainPlusTexts


}
