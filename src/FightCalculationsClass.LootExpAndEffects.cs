/*
 * Computes fight outcomes: the tiles in a cross and the monsters within a Manhattan range of a
 * point, the loot, gold, spellbook and experience rolls when a monster dies, and the periodic
 * ongoing effects on monsters and allies. Results go into f_scene collections and totals
 * (loot_earned, gold_earned, spellbooks_earned, exp_earned) instead of being returned, so repeated
 * calls add up across kills. Working values live in class fields tagged per method (_al, _gefk,
 * _pref), and progress_monstereffects and progress_allieseffects share the _pref fields and flags.
 * Each monster or ally takes its effect tick only when its effectsscheduler is below
 * f_scene.fightroundcounter, which then moves the scheduler 45 ahead.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using SpriteTile;

public partial class FightCalculationsClass {
	
	/// <summary>
	/// Builds a cross of tiles up to range steps from (x, y): the first two loops vary x with y
	/// fixed, the last two vary y with x fixed. The loop bounds skip n = 0, so the centre is never
	/// included. A tile is kept only if both coordinates are above 0 and below the arena size plus
	/// extra_if_not_arenafight_fmp. Example: x=2, y=5, range=3 gives x values -1, 0, 1 on the left,
	/// so only (1,5) survives, then (3,5), (4,5), (5,5) if inside. A range of 0 or less yields an
	/// empty list.
	/// </summary>
	public List<Int2> tiles_in_beam_around_centre(int x, int y, int range) {
		//this considers arena borders horizontally and vertically; tiles at 0 or below and beyond the arena size are skipped

		
		result_tibac = new List<Int2>();
		int now_x=x;
		int now_y=y;
		
				
				//vertical
		for (int n=-range; n<0; n++) {
						now_x=x+n;	
					if(now_x>0 & now_y>0 & now_x<arenasize_x+extra_if_not_arenafight_fmp & now_y<arenasize_y+extra_if_not_arenafight_fmp) {
						result_tibac.Add(new Int2(now_x, now_y));
						}
				}
		for (int n=1; n<range+1; n++) {
						now_x=x+n;	
					if(now_x>0 & now_y>0 & now_x<arenasize_x+extra_if_not_arenafight_fmp & now_y<arenasize_y+extra_if_not_arenafight_fmp) {
						result_tibac.Add(new Int2(now_x, now_y));
						}
				}
	
		
		
		
		
		
		//horizontal
		now_x=x; now_y=y;
		
		// now_x and now_y were just reset to the centre, so this pass runs along the column
		// through the original x.
		for (int n=-range; n<0; n++) {
				now_y=y+n;	
						if(now_x>0 & now_y>0 & now_x<arenasize_x+extra_if_not_arenafight_fmp & now_y<arenasize_y+extra_if_not_arenafight_fmp) {
							result_tibac.Add(new Int2(now_x, now_y));
							}
			}
		for (int n=1; n<range+1; n++) {
				now_y=y+n;	
						if(now_x>0 & now_y>0 & now_x<arenasize_x+extra_if_not_arenafight_fmp & now_y<arenasize_y+extra_if_not_arenafight_fmp) {
							result_tibac.Add(new Int2(now_x, now_y));
							}
			}
		
		
		
		return result_tibac;

			}
	
	
	
	/// <summary>
	/// Returns the IDs (indexes into all_monsters) of active monsters whose Manhattan distance to
	/// (x, y) is at most range, walking active_monsters_and_their_ID from the end, so the result is
	/// in reverse list order. Example: centre (2,5), monster at (4,6) gives 2+1 = 3, included for
	/// range 3 or more. A monster standing on the centre has distance 0 and always qualifies.
	/// </summary>
	public List<int> monsters_in_range_around_centre(int x, int y, int range, bool lineofsight_needed) {
		
		
		result_mirac = new List<int>();
		int amountofmonsters = active_monsters_and_their_ID.Count;

		for (int n=(amountofmonsters-1); n>-1; n--) {
			
			mid_mirac = active_monsters_and_their_ID[n];
			dist_mirac = Mathf.Abs(all_monsters[mid_mirac].posx-x)+Mathf.Abs(all_monsters[mid_mirac].posy-y);
				// dist < range+1 is the same as dist <= range for integers.
				if(dist_mirac<(range+1)) {
					if(lineofsight_needed==false) {
						result_mirac.Add(mid_mirac);	
						}else{
						//NOW look for line of sight
							int lineofsightresult_mirac = calc_lineofsightfactor(x, y, all_monsters[mid_mirac].posx, all_monsters[mid_mirac].posy, false);
							// Only a line-of-sight value below 99 counts as visible; 99 or more
							// drops the monster.
							if(lineofsightresult_mirac<99) {
								result_mirac.Add(mid_mirac);
								}
						}
					}
			}

		
		
		return result_mirac;
	}
	
		
	
	
	
	
	
	/// <summary>
	/// Rolls everything a killed monster drops and appends it to f_scene: random loot items, fixed
	/// loot, gold, and fixed and random spellbooks. Perception of living players raises the
	/// extra-item rolls and the gold, and difficulty feeds the extra-item rolls and item creation.
	/// </summary>
	public void add_loot(int mid) {
		
		// The gold bonus from achievements plus party items is computed only while
		// lootbonuscalculated is false; afterwards every call reuses the cached sum.
		if(lootbonuscalculated == false) {
			lootbonuscalculated = true;
			loot_gold_bonus_from_achievements = DM.GetComponent<SaveLoadScript>().AchievementRef.is_lootvalue_reward_triggered(DM.GetComponent<SaveLoadScript>().what_is_specialtag(false));
			int loot_gold_bonus_from_items = party.give_lootbonus();
			loot_gold_bonus_from_achievements += loot_gold_bonus_from_items;
			}
		
		item_creator = DM.GetComponent<ItemCreator>();
		insignia_creator = DM.GetComponent<InsigniaCreator>();
		
		
		// Sums skill 10 proficiency over the six players, counting only those with hp above 0.
		perceptionimpact_al = 0;
		for(int n=0; n<6; n++) {
			if(players[n].plhp>0) {
				perceptionimpact_al += players[n].what_is_skill_prof(10, true);
				}
			}

		
		// The cap is scaled by god_lootfactor as a percentage with integer division, e.g.
		// loot_maxcount 4 and factor 150 give 6.
		maxitems_yettoroll_al = all_monsters[mid].mc.loot_maxcount*DM.GetComponent<SaveLoadScript>().god_lootfactor/100;
		// Random.Range with int arguments excludes the upper bound, so adding 1 makes
		// loot_maxcount reachable.
		numtoadd_yettoroll_al = Random.Range(all_monsters[mid].mc.loot_mincount, 1+all_monsters[mid].mc.loot_maxcount);
		luckends_al=false;
		// Each pass adds one candidate if any of three rolls succeeds; the non-short-circuit |
		// makes all three rolls every time. The second needs a roll of 10 or more: at difficulty 1
		// that is Random.Range(1,12), so 10 or 11. The third succeeds on 46 of 50 values at
		// difficulty 1. The loop stops on the first full failure or once the count exceeds the
		// cap, so it can end one above maxitems_yettoroll_al. If loot_mincount already exceeds the
		// cap, it never runs.
		while(numtoadd_yettoroll_al<(maxitems_yettoroll_al+1)&luckends_al==false) {
			if(perceptionimpact_al>Random.Range(0,250) | (40+Random.Range(1, 3+difficulty*9))>49 | Random.Range(0,50)>=(3+difficulty)) {
				numtoadd_yettoroll_al++;	//further chance at getting items if you have a great roll or perception but are not unlucky
				}else{
					luckends_al=true;
					}
			}
		
		numtoadd_al=0;
		// Each candidate turns into a real drop with loot_chancebyitem percent.
		for(int n=0; n<numtoadd_yettoroll_al; n++) {
				if(Random.Range(0, 100) < all_monsters[mid].mc.loot_chancebyitem) {
					numtoadd_al++;
					}
			}
		
		rartotal_al=0;
		for(int n=0; n<all_monsters[mid].mc.loot.Count; n++) {
				// The weights need not sum to 100; selection below rolls within 0 to
				// rartotal_al-1.
				rartotal_al+=all_monsters[mid].mc.loot[n].chance;		//the chances are split up in the range 0 to rartotal;
			}
		
		
		
		
		//then determine actual rarities for the amount found
		chosenrarity_al=0;

		// Weighted pick per drop: subtract each entry's chance from the roll while the chance is
		// below the remaining roll. Example: chances 50, 30, 20 and a roll of 65: 50 < 65 leaves
		// 15 at entry 1, and 30 < 15 fails, so entry 1 is chosen. A roll of exactly 50 stays on
		// entry 0. Entry 0 is read even before any roll, so mc.loot must hold at least one entry
		// whenever numtoadd_al is above 0.
		for(int n=0; n<numtoadd_al; n++) {
			
			typechosen_al=0;
			rolled_lootclass_al = all_monsters[mid].mc.loot[typechosen_al];
			
			// With a single loot entry there is nothing to choose, and entry 0 is used.
			if(all_monsters[mid].mc.loot.Count<2) {
				}else{
					chosenrarity_al = Random.Range(0, rartotal_al);
					while(rolled_lootclass_al.chance<chosenrarity_al) {	//if higher, type gets bigger by one, else the current typechosen equals what we need!
						chosenrarity_al -= rolled_lootclass_al.chance;
						typechosen_al++;
						// If the walk passes the last entry, it logs, rerolls and restarts from
						// entry 0 instead of indexing out of range.
						if(typechosen_al>=all_monsters[mid].mc.loot.Count) {
							UnityEngine.Debug.Log ("problem: for monsterloot, trying to find itemcharacteristics match for loot item, but it left the range. amount over: "+chosenrarity_al+".  will try again.");
							chosenrarity_al = Random.Range(0, rartotal_al);
							typechosen_al=0;
							}
						rolled_lootclass_al = all_monsters[mid].mc.loot[typechosen_al];
						}
				}
			
			
			
			
			//now add item

			
			if(rolled_lootclass_al.itemclass.Equals("insignia")) {
				// Insignia entries go through insignia_creator with a fixed boost request and skip
				// the identification roll; they are always marked identified.
				Itemclass newinsignia = insignia_creator.create_insignia(new Insignialootclass(rolled_lootclass_al.userclass, 0, new Insignialootclass.boost_wish[]{new Insignialootclass.boost_wish(100, "skill", -1, 10, 12), new Insignialootclass.boost_wish(100, "any_small") }  ), false);
				newinsignia.identified = "YES";
				f_scene.loot_earned.Add(newinsignia);
				}else{
					// Other items are built with difficulty and the cached gold bonus;
					// party.try_to_identify_itemfind decides whether each one is marked "YES" or
					// "NO".
					Itemclass newitem = item_creator.give_item(rolled_lootclass_al, difficulty, loot_gold_bonus_from_achievements);
					if(party.try_to_identify_itemfind(newitem, difficulty)) {
						newitem.identified = "YES";
						}else{
							newitem.identified = "NO";
							}
					f_scene.loot_earned.Add(newitem);
					}




			}
		
		
		
		
		
		//also add the fixed monster loot, loot listed as fixed gets added automatically
		foreach(Lootclass lootclass_al in all_monsters[mid].mc.fixed_loot) {
			
			// Every fixed_loot entry always yields one item, with no count or chance roll, but it
			// still goes through the identification roll.
			Itemclass newitem = item_creator.give_item(lootclass_al, difficulty, loot_gold_bonus_from_achievements);
			if(party.try_to_identify_itemfind(newitem, difficulty)) {
				newitem.identified = "YES";
			}else{
				newitem.identified = "NO";
				}
			f_scene.loot_earned.Add(newitem);
			}
		
		
		
		
		//GOLD
		mingold_al = all_monsters[mid].mc.gold_min;
		maxgold_al = all_monsters[mid].mc.gold_max;
		goldroll_al = 0;
		// chance_anygold_found is a percentage; on failure no gold is added from this kill.
		if(Random.Range(0, 100) < all_monsters[mid].mc.chance_anygold_found){
			goldroll_al = Random.Range(mingold_al, 1+maxgold_al);
			// Takes the larger of two perception boosts, capped at twice gold_max. The first
			// multiplier is integer, (40+p/10)/40, which stays 1 until p reaches 400 and then
			// becomes 2. The second scales smoothly. Example: p=100, roll 20 gives 20 and
			// 500*20/400 = 25, so 25, unless 2*gold_max is lower.
			goldroll_al = Mathf.Min(maxgold_al*2, Mathf.Max( ((40+perceptionimpact_al/10)/40) *goldroll_al, ((400+perceptionimpact_al)*goldroll_al/400) ));
			}
		
		f_scene.gold_earned = f_scene.gold_earned + goldroll_al;
		
		
		//SPELLBOOKS
		for(int n=0; n<all_monsters[mid].mc.fixed_spellbookfinds.Count; n++){
			// Fixed spellbooks are always granted, one per list entry.
			f_scene.spellbooks_earned.Add(all_monsters[mid].mc.fixed_spellbookfinds[n]);
		}
		
		// Random books: a count from min to max inclusive, each found with spellbooks_chancebyitem
		// out of 10000 (250 means 2.5%), with a uniformly chosen spec, so rdm_spellbookspecs must
		// not be empty when a roll succeeds.
		if(all_monsters[mid].mc.max_rdm_spellbooks>0 & all_monsters[mid].mc.spellbooks_chancebyitem>0){
			numofbooks_al = Random.Range(all_monsters[mid].mc.min_rdm_spellbooks, 1+all_monsters[mid].mc.max_rdm_spellbooks);
			for(int n=0; n<numofbooks_al; n++){ //trying to find books
				if(Random.Range(0, 10000) < all_monsters[mid].mc.spellbooks_chancebyitem){
					int rdmspec_al = Random.Range(0, all_monsters[mid].mc.rdm_spellbookspecs.Count);
					f_scene.spellbooks_earned.Add(all_monsters[mid].mc.rdm_spellbookspecs[rdmspec_al]);
				}
			}
		}
		
	}
	
	
	/// <summary>
	/// Each entry is a chance out of 10000 for one random minor spellbook from spell_ref; 10000 or
	/// more always succeeds, and 0 or less never does.
	/// </summary>
	public void add_minor_spellbooks(List<int> minor_chances) {
		
		for(int n=0; n<minor_chances.Count; n++){
			if(minor_chances[n]>(Random.Range(0, 10000))){
				f_scene.spellbooks_earned.Add(spell_ref.give_random_minor_spellbook());
				}
			}
		
		}
	
	
	
	/// <summary>
	/// Adds experience for a kill, except in a MIN-based special arena, where nothing is granted.
	/// The order is the base value, god XP factor or minion override, decay by how often this
	/// monster type was killed with a level-based floor, exp_factor, then a difficulty percentage.
	/// The final amount added is at least 1.
	/// </summary>
	public void give_exp_from_kill(int mid, float exp_factor, bool minion_reduction) {
		
		if(f_scene.this_is_MIN_based_specialarena){
			return;
			}
		
		monskilled_gefk = party.how_many_monsterkills(all_monsters[mid].monstertype);
		adjustedexp_gefk = all_monsters[mid].mc.exp_gain_constant;

		
		
		// god_xpfactor is a percentage: 120 gives +20, so a base of 50 becomes 60.
		int goodgodadd = DM.GetComponent<SaveLoadScript>().god_xpfactor-100;							//factor 1.2 means +20!
		adjustedexp_gefk = adjustedexp_gefk*(100+goodgodadd)/100;
			
		
		
		
		if(minion_reduction) {
			minions_killed++;
						
			// A minion's value is rebuilt from the raw exp_gain_constant, so the god factor above
			// does not apply to it. The counter rises first, so the first minion gets ×10/30: a
			// constant of 60 gives 20, then 19 for the second, never below 1.
			adjustedexp_gefk = Mathf.Max(1, all_monsters[mid].mc.exp_gain_constant*10/(29+minions_killed));
			
			}
		 
		
		
		// Zeroing the kill count removes the decay (factor 1) and also selects the plain
		// multiplication at the exp_factor step.
		if(DM.GetComponent<SaveLoadScript>().god_noxpkillreduction) {
			monskilled_gefk = 0;
			}
		
		// Example: 50 kills of this type give 0.99 to the power 10, about 0.904.
		factor_gefk = Mathf.Pow(0.99f, ((monskilled_gefk)/5));   //this really hits hard over time
		
		
		// Sums pllevel plus pllevelups for all six players.
		partylevels_gefk = players[0].pllevel+players[1].pllevel+players[2].pllevel+players[3].pllevel+players[4].pllevel+players[5].pllevel
						+players[0].pllevelups+players[1].pllevelups+players[2].pllevelups+players[3].pllevelups+players[4].pllevelups+players[5].pllevelups;
		// Example: a sum of 120 averages 20, min(18, 10) = 10, so the floor is 0.100 - 0.050 =
		// 0.05. At an average of 28 or higher it stays at 0.01.
		floor_gefk = 0.100f - 0.005f*Mathf.Max(0, Mathf.Min(18, (partylevels_gefk/6)-10));   //the floor is 10% up to an average level of 10 and falls to 1% at level 28
		
		
		// Takes the larger of the floored and decayed values, each truncated, at least 1. Example:
		// 60 with factor 0.904 gives 54, and the floor 0.05 gives 3, so 54.
		adjustedexp_gefk = Mathf.Max(1, Mathf.Max((int)(adjustedexp_gefk*floor_gefk), (int)(adjustedexp_gefk*factor_gefk)));	//the floor limits how far the reduction can go
	
		
		

		// After more than 10 kills of this type, exp_factor can only lower the value and factors
		// above 1 are ignored; otherwise it scales freely and may truncate to 0, which the final
		// Max raises to 1.
		if(monskilled_gefk>10) {
			adjustedexp_gefk = Mathf.Min((int)(adjustedexp_gefk*exp_factor), adjustedexp_gefk);
		}else{
			adjustedexp_gefk=  (int)(adjustedexp_gefk*exp_factor);
			}
		
		
		
		
		// Difficulties 1 to 8 use the table; any other value uses 100 - 5*(difficulty-3), never
		// below 50. For example, 9 gives 70, 13 or more gives 50, and 0 gives 115.
		difffactor_gefk = 100;		//allowing the player to get XP reasonably easier on easier difficulties
		switch(difficulty) {
			case 1:
				difffactor_gefk=110;
				break;
			case 2:
				difffactor_gefk=104;
				break;
			case 3:
				difffactor_gefk=100;
				break;
			case 4:
				difffactor_gefk=96;
				break;
			case 5:
				difffactor_gefk=92;
				break;
			case 6:
				difffactor_gefk=89;
				break;
			case 7:
				difffactor_gefk=86;
				break;
			case 8:
				difffactor_gefk=83;
				break;
			default:
				difffactor_gefk = Mathf.Max(50, 100-(5*(difficulty-3)));
				break;
			}
		
		
		adjustedexp_gefk = Mathf.Max(1, (adjustedexp_gefk*difffactor_gefk)/100);
		
		
		
		f_scene.exp_earned = f_scene.exp_earned+adjustedexp_gefk;
		
		
	}
	

	/// <summary>
	/// Range grows by 1 every third level: levels 0 and 1 give 2, level 2 gives 3, and level 5
	/// gives 4.
	/// </summary>
	public int what_is_range_of_poison_dart(int level) {
		
		return 2+((level+1)/3);
		
		}
	
	
	
	
	/// <summary>
	/// Runs one effect tick for each active monster whose scheduler is due: cold decays, then
	/// poison, then bleeding, then summed ongoing fight-spell damage, each later step skipped once
	/// the monster has died. Sounds play once per call for each damage type that occurred, and the
	/// return value tells callers whether any monster died.
	/// </summary>
	public bool progress_monstereffects() {

			any_died_pref = false;
			any_cold_pref = false;
			any_fire_pref = false;
			any_magic_pref = false;
			any_undeaddam_pref = false;
		
			int amountofmonsters = active_monsters_and_their_ID.Count;

			for (int n=(amountofmonsters-1); n>-1; n--) {
				
				mid_pref = active_monsters_and_their_ID[n];
				
				// The scheduler moves only 45 per tick, so a monster far behind fightroundcounter
				// ticks again on each following call until it catches up.
				if(all_monsters[mid_pref].effectsscheduler<f_scene.fightroundcounter){
					all_monsters[mid_pref].effectsscheduler = all_monsters[mid_pref].effectsscheduler+45;
				
					
					this_one_dead_pref = false;
					
					
					// The bleed, poison and cold values are read once here, so changes made later
					// in this tick do not feed back into these steps.
					bc_pref = all_monsters[mid_pref].bleedeffect;
					pc_pref = all_monsters[mid_pref].poisonticker;
					cc_pref = all_monsters[mid_pref].coldeffect;
					
					// Each of fightspeedstep rolls reduces cold by 1 with 50 + resistance/2
					// percent. Example: resistance 20 gives 60% per roll, so 0 to 3 off at speed
					// step 3.
					if(cc_pref>0 & this_one_dead_pref==false) {				
						resfactor_pref = fscalculator.rescold_formonster_afterfightspells(mid_pref);
						chance_pref = 50+(resfactor_pref/2);
							reduceby_pref = 0;
							for(int qwer=1; qwer<(f_scene.fightspeedstep+1); qwer++) {
								if(Random.Range(0, 100)<chance_pref) {
									reduceby_pref ++;
									}
								}
						
						if(reduceby_pref>0) {
							cc_pref = cc_pref - reduceby_pref;
							all_monsters[mid_pref].coldeffect = cc_pref;
							}
						if(cc_pref<1) {
							update_monsterconditions(mid_pref);
							}
						}
					// Poison decays by its own damage: the ticker is replaced with the damage
					// dealt. Resistance is reshaped as min(p, p²/100 + p/2), which lowers small
					// values (40 becomes 36) and leaves high ones (80 stays 80). Example: ticker
					// 20 and resistance 40 give 20*64/100 = 12 damage and a new ticker of 12.
					if(pc_pref>0 & this_one_dead_pref==false) {
						pres_pref = fscalculator.respoison_formonster_afterfightspells(mid_pref);
	
						pres_pref = Mathf.Min(pres_pref, (pres_pref*pres_pref/100)+(pres_pref/2));
						
						pdam_pref = Mathf.Max(0,  pc_pref*(100-pres_pref)/100);
						
						
						// Without this, zero resistance would deal the whole ticker each tick and
						// never shrink it; with it, a ticker of 5 deals 4 and becomes 4.
						if(pdam_pref==pc_pref){
							pdam_pref = pc_pref-1;  //so it reaches 0 and cleans up, instead of having curse 1 on monster for no apparent reason
						}

						
						all_monsters[mid_pref].poisonticker = pdam_pref;
						if(pdam_pref<1) {
							update_monsterconditions(mid_pref);
							}else{
								// The damage source is set to -1 before each damage-over-time hit
								// in this method.
								all_monsters[mid_pref].last_player_to_hurt_him = -1;
								deadly_pref = monster_takes_damage_kill_advised(mid_pref, pdam_pref);
								f_scene.show_hpimpact(pdam_pref, "poison", all_monsters[mid_pref].posx, all_monsters[mid_pref].posy);
								
								if(deadly_pref) {
									this_one_dead_pref = true;
									update_monsterconditions(mid_pref);
									all_monsters[mid_pref].poisonticker = 0;
									update_monsterconditions(mid_pref);
									newmess_pref = all_monsters[mid_pref].mc.bigsentencename+" dies from poison.";
		            				f_scene.show_message_short_retainer(newmess_pref);
		            				}else{
		            					// Non-lethal ongoing damage is written to the fight log
		            					// only when the fightongoingdamage_wanted setting is
		            					// "YES".
		            					if(DM.GetComponent<SaveLoadScript>().fightongoingdamage_wanted.Equals("YES")){
		            						f_scene.add_message_just_to_fightlog(all_monsters[mid_pref].mc.bigsentencename+" suffers "+pdam_pref+" poison damage.");
		            						}
		            					}
								}
						}
					// Bleeding deals its full current value each tick and is not reduced here.
					if(bc_pref>0 & this_one_dead_pref==false) {
						all_monsters[mid_pref].last_player_to_hurt_him = -1;
						deadly_pref = monster_takes_damage_kill_advised(mid_pref, bc_pref);
						f_scene.show_hpimpact(bc_pref, "damage", all_monsters[mid_pref].posx, all_monsters[mid_pref].posy);

						if(deadly_pref) {
							this_one_dead_pref = true;
							update_monsterconditions(mid_pref);
							all_monsters[mid_pref].bleedeffect = 0;
							update_monsterconditions(mid_pref);
							newmess_pref = all_monsters[mid_pref].mc.bigsentencename+" bleeds to death.";
		            		f_scene.show_message_short_retainer(newmess_pref);
		            		}else{
		            			if(DM.GetComponent<SaveLoadScript>().fightongoingdamage_wanted.Equals("YES")) {
		            				f_scene.add_message_just_to_fightlog(all_monsters[mid_pref].mc.bigsentencename+" suffers "+bc_pref+" damage from bleeding.");
		            				}
		            			}
						}
					
					
					
					// Sums the ongoing damage of every active fight spell aimed at "monsters", at
					// "all", or at "monster" with this monster's ID. Each type is rolled once from
					// its summed min to max, cut by its resistance, and added into a single hit.
					if(this_one_dead_pref==false & active_fightspells.Count>0){
						ongdrainmin_pref=0;
						ongdrainmax_pref=0;
						ongfiremin_pref=0;
						ongfiremax_pref=0;
						ongmagicmin_pref=0;
						ongmagicmax_pref=0;
						ongundeadmin_pref=0;
						ongundeadmax_pref=0;
						ongcoldmin_pref=0;
						ongcoldmax_pref=0;
						ongcoldfreeze_pref=0;
						
						
						// Resistances are fetched once per monster and reused for every matching
						// spell.
						resfactordrain_pref = fscalculator.resdrain_formonster_afterfightspells(mid_pref);
						resfactorfire_pref = fscalculator.resfire_formonster_afterfightspells(mid_pref);
						resfactorcold_pref = fscalculator.rescold_formonster_afterfightspells(mid_pref);
						resfactormagic_pref = fscalculator.resmagic_formonster_afterfightspells(mid_pref);
						
						
						for(int m=0; m<active_fightspells.Count; m++){
							fs_new = active_fightspells[m];
						
							if(fs_new.targetgroup.Equals("monsters") |fs_new.targetgroup.Equals("all") | (fs_new.targetgroup.Equals("monster") & fs_new.targetID==mid_pref)){
								ongdrainmax_pref+=fs_new.ongoingdraindam_max;
								ongdrainmin_pref+=fs_new.ongoingdraindam_min;
								ongfiremax_pref+=fs_new.ongoingfiredam_max;
								ongfiremin_pref+=fs_new.ongoingfiredam_min;
								ongmagicmax_pref+=fs_new.ongoingmagicdam_max;
								ongmagicmin_pref+=fs_new.ongoingmagicdam_min;
								ongcoldmin_pref+=fs_new.ongoingcolddam_min;
								ongcoldmax_pref+=fs_new.ongoingcolddam_max;
								ongcoldfreeze_pref+=fs_new.ongoingcolddam_freeze;
								ongundeadmin_pref+=fs_new.ongoingdamversusundead_min;
								ongundeadmax_pref+=fs_new.ongoingdamversusundead_max;

								}
							}
						
						
						dam_pref = 0;
						rawdam_pref = 0;
						leftdamage_pref = 0;
						
						
						if(ongdrainmax_pref>0){
							rawdam_pref = Random.Range(ongdrainmin_pref, ongdrainmax_pref+1);
							// Resistance acts as a percentage: raw 10 with resistance 30 leaves 7;
							// 100 or more leaves 0.
							leftdamage_pref = Mathf.Max(0, (rawdam_pref*(100-resfactordrain_pref))/100);
							dam_pref+=leftdamage_pref;
	
							if(DM.GetComponent<SaveLoadScript>().fightongoingdamage_wanted.Equals("YES")){
		            			f_scene.add_message_just_to_fightlog(all_monsters[mid_pref].mc.bigsentencename+" suffers "+leftdamage_pref+" ongoing lifedrain damage.");
		            			}
							}
						if(ongfiremax_pref>0){
							rawdam_pref = Random.Range(ongfiremin_pref, ongfiremax_pref+1);
							leftdamage_pref = Mathf.Max(0, (rawdam_pref*(100-resfactorfire_pref))/100);
							dam_pref+=leftdamage_pref;
							
							
							if(DM.GetComponent<SaveLoadScript>().fightongoingdamage_wanted.Equals("YES")){
		            			f_scene.add_message_just_to_fightlog(all_monsters[mid_pref].mc.bigsentencename+" suffers "+leftdamage_pref+" ongoing fire damage.");
		            			}
							// Fire left after resistance thaws cold point for point: cold 5 and
							// fire 3 leave cold 2.
							if(all_monsters[mid_pref].coldeffect>0){
								newcoldeff_pref = Mathf.Max(0, all_monsters[mid_pref].coldeffect-Mathf.Max(0, leftdamage_pref));
								all_monsters[mid_pref].coldeffect = newcoldeff_pref;
								update_monsterconditions(mid_pref);
								}

							f_scene.show_fire_hit_to_monster(mid_pref);
							any_fire_pref = true;
							}
						
						if(ongcoldmax_pref>0){
							
							rawdam_pref = Random.Range(ongcoldmin_pref, ongcoldmax_pref+1);
							leftdamage_pref = Mathf.Max(0, (rawdam_pref*(100-resfactorcold_pref))/100);
							dam_pref+=leftdamage_pref;
							
							
							if(DM.GetComponent<SaveLoadScript>().fightongoingdamage_wanted.Equals("YES")){
		            			f_scene.add_message_just_to_fightlog(all_monsters[mid_pref].mc.bigsentencename+" suffers "+leftdamage_pref+" ongoing cold damage.");
		            			}
						
								f_scene.show_cold_hit_to_monster(mid_pref);
							any_cold_pref = true;
							}
						if(ongcoldfreeze_pref>0){
							// Freeze adds straight to coldeffect with no resistance check;
							// conditions are refreshed at the end of the tick.
							all_monsters[mid_pref].coldeffect = all_monsters[mid_pref].coldeffect+ongcoldfreeze_pref;
							any_cold_pref = true;
							}
						if(ongmagicmax_pref>0) {
							rawdam_pref = Random.Range(ongmagicmin_pref, ongmagicmax_pref+1);
							leftdamage_pref = Mathf.Max(0, (rawdam_pref*(100-resfactormagic_pref))/100);
							dam_pref+=leftdamage_pref;
							
							
							if(DM.GetComponent<SaveLoadScript>().fightongoingdamage_wanted.Equals("YES")){
		            			f_scene.add_message_just_to_fightlog(all_monsters[mid_pref].mc.bigsentencename+" suffers "+leftdamage_pref+" ongoing magic damage.");
		            			}
							
							f_scene.show_magic_hit_to_monster(mid_pref);


							
							any_magic_pref = true;
							}
						// Holy damage applies only to undead and is not reduced by any resistance.
						if(ongundeadmax_pref>0 & all_monsters[mid_pref].mc.is_it_an_undead==true){
							leftdamage_pref = Random.Range(ongundeadmin_pref, ongundeadmax_pref+1);
							
							if(DM.GetComponent<SaveLoadScript>().fightongoingdamage_wanted.Equals("YES")){
		            			f_scene.add_message_just_to_fightlog(all_monsters[mid_pref].mc.bigsentencename+" suffers "+leftdamage_pref+" ongoing holy damage.");
		            			}
							
							dam_pref+=leftdamage_pref;

							any_undeaddam_pref = true;
							}
						
						if(dam_pref>0){
							if(this_one_dead_pref==false) {
								all_monsters[mid_pref].last_player_to_hurt_him = -1;
								deadly_pref = monster_takes_damage_kill_advised(mid_pref, dam_pref);
								f_scene.show_hpimpact(dam_pref, "damage", all_monsters[mid_pref].posx, all_monsters[mid_pref].posy);
								if(deadly_pref) {
									this_one_dead_pref = true;
									newmess_pref = all_monsters[mid_pref].mc.bigsentencename+" dies from ongoing damage.";
		            				f_scene.show_message_short_retainer(newmess_pref);
		            				}else{
		            					// A sleeping monster that survives the combined hit is
		            					// woken.
		            					if(all_monsters[mid_pref].stuntype.Equals("asleep")){
		            						f_scene.remove_STUN_effect_from_monster(mid_pref);
		            						}
		            					}
								}
							}
						}

					
					
				if(this_one_dead_pref) {
					any_died_pref = true;   //for view updates outside
				}
				
				
				// Runs for every monster that ticked, including one that just died.
				update_mon_hpbar(mid_pref);
				update_monsterconditions(mid_pref);
				
				}
			
			}

		
		
		
		// Each sound plays at most once per call, however many monsters were hit.
		if(any_cold_pref) {
			f_scene.Music_mgr.play_spell_sound("freeze");
			}
		if(any_fire_pref) {
			f_scene.Music_mgr.play_spell_sound("fire");
			}
		if(any_undeaddam_pref) {
			f_scene.Music_mgr.play_spell_sound("blessing");
			}
		
		
		
		if(any_magic_pref) {
			f_scene.Music_mgr.play_spell_sound("magicdam");
			}

		
		return any_died_pref;
	}
	
	
	
	/// <summary>
	/// Lowers the ally's hp and reports death at hp below 1. On death it only shows particles; bar
	/// updates are skipped, and messages and removal are left to callers.
	/// </summary>
	public bool ally_take_damage(int aid, int damage) {
		//no messages here, only the hp change and the death particles
		
		ally_died_td = false;
		
		
		all_allies[aid].hp = all_allies[aid].hp - damage;
		
		if(all_allies[aid].hp<1) {
			ally_died_td = true;
			}
		
		if(ally_died_td) {  //take damage kills, no messages
			f_scene.visualiser.show_particles_death(all_allies[aid].posx, all_allies[aid].posy);
			}else{
				update_ally_hpbar(aid);
				update_allyconditions(aid);
				}
		
		return ally_died_td;
	}
	
	
	
	
	
	
	/// <summary>
	/// Runs one effect tick for allies in the same order as the monster version, passing aid+6 as
	/// the combatant index to fscalculator and f_scene. Spells add no cold damage or freeze here,
	/// only holy damage is logged, and dead allies are removed through remove_an_ally. It shares
	/// the _pref fields with the monster version but resets only the died, fire, magic and holy
	/// flags, and plays only fire and holy sounds.
	/// </summary>
	public bool progress_allieseffects() {
		
		any_died_pref = false;
		any_fire_pref = false;
		any_magic_pref = false;
		any_undeaddam_pref = false;
		
		
		
		int amountofallies = active_allies_and_their_ID.Count;

		for (int n=(amountofallies-1); n>-1; n--) {
			aid_pref = active_allies_and_their_ID[n];
			
			if(all_allies[aid_pref].effectsscheduler<f_scene.fightroundcounter){
				all_allies[aid_pref].effectsscheduler = all_allies[aid_pref].effectsscheduler+45;
			
				
				
				
				this_one_dead_pref = false;
				
				
				
				
				bc_pref = all_allies[aid_pref].bleedeffect;
				pc_pref = all_allies[aid_pref].poisonticker;
				cc_pref = all_allies[aid_pref].coldeffect;
				
				
				if(cc_pref>0 & this_one_dead_pref==false) {				
					// Same cold decay as for monsters: fightspeedstep rolls at 50 + resistance/2
					// percent each.
					resfactor_pref = fscalculator.rescold_forplayer_afterfightspells(aid_pref+6);
					chance_pref = 50+(resfactor_pref/2);
						reduceby_pref = 0;
						for(int qwer=1; qwer<(f_scene.fightspeedstep+1); qwer++) {
							if(Random.Range(0, 100)<chance_pref) {
								reduceby_pref ++;
								}
							}
					
					if(reduceby_pref>0) {
						cc_pref = cc_pref - reduceby_pref;
						all_allies[aid_pref].coldeffect = cc_pref;
						}
					if(cc_pref<1) {
						update_allyconditions(aid_pref);
						}
					}
				if(pc_pref>0 & this_one_dead_pref==false) {
					pres_pref = fscalculator.respoison_forplayer_afterfightspells(aid_pref+6);
					
					pdam_pref=0;
					
					
					// Resistance above 99 leaves pdam_pref at 0, so the ticker is cleared below
					// with no damage.
					if(pres_pref>99) {
						//no damage
						}else{
							
							
							pres_pref = Mathf.Min(pres_pref, (pres_pref*pres_pref/100)+(pres_pref/2));
							
							pdam_pref = Mathf.Max(0,  pc_pref*(100-pres_pref)/100);
							
							if(pdam_pref==pc_pref){
								pdam_pref = pc_pref-1;  //so it reaches 0 and cleans up, instead of having curse 1 on ally for no apparent reason
							}



						
							}
					
					
					all_allies[aid_pref].poisonticker = pdam_pref;
					if(pdam_pref<1) {
						update_allyconditions(aid_pref);
						}else{
							// Damage goes through f_scene, which applies it and reports whether it
							// was lethal.
							deadly_pref = f_scene.take_damage_and_show_damagetext_and_vibrate(aid_pref+6, pdam_pref, "poison");
							if(deadly_pref) {
									this_one_dead_pref = true;
									any_died_pref = true;
									newmess_pref = all_allies[aid_pref].mc.bigsentencename+" ally dies from poison!";
									f_scene.show_message_short_retainer(newmess_pref);
			            			remove_an_ally(aid_pref);
			            			}
							}
					}
				if(bc_pref>0 & this_one_dead_pref==false) {
					
					deadly_pref = f_scene.take_damage_and_show_damagetext_and_vibrate(aid_pref+6, bc_pref, "damage");
					
					if(deadly_pref) {
						this_one_dead_pref = true;
						any_died_pref = true;
						newmess_pref = all_allies[aid_pref].mc.bigsentencename+" ally bleeds to death!";
						f_scene.show_message_short_retainer(newmess_pref);
            			remove_an_ally(aid_pref);
            			}
					}
				
				
				
				// Uses the ally's status instead of the local death flag to skip the spell step.
				if(all_allies[aid_pref].status.Equals("alive") & active_fightspells.Count>0){	//an ally killed by poison or bleeding above is skipped here
					ongdrainmin_pref=0;
					ongdrainmax_pref=0;
					ongfiremin_pref=0;
					ongfiremax_pref=0;
					ongmagicmin_pref=0;
					ongmagicmax_pref=0;
					ongundeadmin_pref=0;
					ongundeadmax_pref=0;
					
					
					resfactordrain_pref = fscalculator.resdrain_forplayer_afterfightspells(aid_pref+6);
					resfactorfire_pref = fscalculator.resfire_forplayer_afterfightspells(aid_pref+6);
					resfactormagic_pref = fscalculator.resmagic_forplayer_afterfightspells(aid_pref+6);
					
					
					for(int m=0; m<active_fightspells.Count; m++){
						fs_new = active_fightspells[m];
					
						// Spells aimed at "players" or "all" always apply. A spell aimed at
						// "player" applies only to this ally's index and only while no holy ward
						// is active on it.
						if(fs_new.targetgroup.Equals("players") |fs_new.targetgroup.Equals("all") | (fs_new.targetgroup.Equals("player") & fs_new.targetID==aid_pref+6 && !fscalculator.is_there_holyward_active_on_player(aid_pref+6))){
							ongdrainmax_pref+=fs_new.ongoingdraindam_max;
							ongdrainmin_pref+=fs_new.ongoingdraindam_min;
							ongfiremax_pref+=fs_new.ongoingfiredam_max;
							ongfiremin_pref+=fs_new.ongoingfiredam_min;
							ongmagicmax_pref+=fs_new.ongoingmagicdam_max;
							ongmagicmin_pref+=fs_new.ongoingmagicdam_min;
							ongundeadmax_pref+=fs_new.ongoingdamversusundead_max;
							ongundeadmin_pref+=fs_new.ongoingdamversusundead_min;

							}
						}
					
				
					dam_pref = 0;
					rawdam_pref = 0;
					leftdamage_pref = 0;
					
					
					if(ongdrainmax_pref>0){
						rawdam_pref = Random.Range(ongdrainmin_pref, ongdrainmax_pref+1);
						leftdamage_pref = Mathf.Max(0, (rawdam_pref*(100-resfactordrain_pref))/100);
						dam_pref+=leftdamage_pref;
				
						}
					if(ongfiremax_pref>0){
						rawdam_pref = Random.Range(ongfiremin_pref, ongfiremax_pref+1);
						leftdamage_pref = Mathf.Max(0, (rawdam_pref*(100-resfactorfire_pref))/100);
						dam_pref+=leftdamage_pref;
	
	
						// As with monsters, fire left after resistance reduces the cold effect
						// point for point.
						if(all_allies[aid_pref].coldeffect>0){
							newcoldeff_pref = Mathf.Max(0, all_allies[aid_pref].coldeffect-Mathf.Max(0, leftdamage_pref));
							all_allies[aid_pref].coldeffect = newcoldeff_pref;
							update_allyconditions(aid_pref);
							}

						f_scene.show_fire_hit_to_player(aid_pref+6);
						any_fire_pref = true;
						}
					if(ongmagicmax_pref>0) {
						rawdam_pref = Random.Range(ongmagicmin_pref, ongmagicmax_pref+1);
						leftdamage_pref = Mathf.Max(0, (rawdam_pref*(100-resfactormagic_pref))/100);
						dam_pref+=leftdamage_pref;
					
						
						f_scene.show_magic_hit_to_player(aid_pref+6);
						any_magic_pref = true;
						}
					
					if(ongundeadmax_pref>0 & all_allies[aid_pref].mc.is_it_an_undead==true){
						leftdamage_pref = Random.Range(ongundeadmin_pref, ongundeadmax_pref+1);
						
						if(DM.GetComponent<SaveLoadScript>().fightongoingdamage_wanted.Equals("YES")){
	            			f_scene.add_message_just_to_fightlog(all_allies[aid_pref].mc.bigsentencename+" ally suffers "+leftdamage_pref+" ongoing holy damage.");
	            			}
						
						dam_pref+=leftdamage_pref;
							
						any_undeaddam_pref = true;
						}
				
				
					if(dam_pref>0){
						
						deadly_pref = f_scene.take_damage_and_show_damagetext_and_vibrate(aid_pref+6, dam_pref, "damage");
						
						if(deadly_pref) {
							any_died_pref = true;
							newmess_pref = all_allies[aid_pref].mc.bigsentencename+" ally dies from ongoing damage!";
							f_scene.show_message_short_retainer(newmess_pref);
	            			remove_an_ally(aid_pref);
	            			}else{
	            				// A sleeping ally that survives the combined hit is woken.
	            				if(all_allies[aid_pref].stuntype.Equals("asleep")){
	            						f_scene.remove_STUN_effect_from_ally(aid_pref);
	            						}
	            				}
						}
					
					}

				}
			
			}
		
		if(any_fire_pref) {
			f_scene.Music_mgr.play_spell_sound("fire");
			}
		if(any_undeaddam_pref) {
			f_scene.Music_mgr.play_spell_sound("blessing");
			}
		
		
		return any_died_pref;
	}

}
