using UnityEngine;
using System.Collections.Generic;
using System;
using SpriteTile;

public partial class FightCalculationsClass{

	//this will calculate how far away the active monster target is from the player
	public int distanceto_marked_monster(int pl){
		// Stays -1 when the marked id is not among the active monsters, or when a target more than
		// one tile away fails the sight check, so callers cannot tell the two cases apart.
		distance_dtmm = -1;
		x_dtmm = fight_playerdata[pl].posx; y_dtmm = fight_playerdata[pl].posy;
		calc_dtmm = 0;
		//poss monsters=all_monsters.count. poss active monster id's = active_monsters_and_their_ID.count
		if(active_monsters_and_their_ID.Contains(f_scene.marked_target_monid)){
			//the monster active id's are actually their ids in the main list, all_monsters (and not their index in it)
			mid_dtmm = f_scene.marked_target_monid;
			xb_dtmm = all_monsters[mid_dtmm].posx; yb_dtmm = all_monsters[mid_dtmm].posy;
			// Tile distance is Manhattan: player at 3,4 and monster at 6,2 gives 3+2=5.
			calc_dtmm = Mathf.Abs(x_dtmm-xb_dtmm)+Mathf.Abs(y_dtmm-yb_dtmm);
			//22feb18 added los check. actually skills dont pass the distance-away check via this method. they do their own wat to check it
			if(calc_dtmm>1){
				// Only a target more than one tile away pays for the sight test; at distance 0 or
				// 1 the distance is returned without it. Arena tiles start at 1, so a coordinate
				// below 1 is logged before the test.
				if(xb_dtmm<1|x_dtmm<1|yb_dtmm<1|y_dtmm<1){Debug.LogError("los calc done with player at "+x_dtmm+","+y_dtmm+"  and monster target "+xb_dtmm+","+yb_dtmm);}
				// A factor below 99 counts as seen; the target's own tile is part of the test
				// here.
				lineofsight_dtmm = calc_lineofsightfactor (x_dtmm, y_dtmm, xb_dtmm, yb_dtmm, true);
				if(lineofsight_dtmm<99){distance_dtmm = calc_dtmm;}
			}else{distance_dtmm = calc_dtmm;}
		}
		return distance_dtmm;
	}
	//this will calculate how far away the next closest monster is from the player at the time
	//ref at end of fight: fight_playerdata[pl].move_ifany. fight_monsterdata[monid].target_ifany
	public int distancetonextmonster(int pl){
		// Starts at 99, so with no active monster, or none that passes the sight test, the result
		// is 99. Ids below 6 are party slots; 6 and up index all_allies at id-6, so id 8 reads
		// all_allies[2]. An invalid ally id leaves the origin at 0,0 after logging.
		distance_dtmm = 99; x_dtmm = 0; y_dtmm = 0;
		//19feb20 this has been changed to feed in player and ally id numbers
		if(pl<6){x_dtmm = fight_playerdata [pl].posx; y_dtmm = fight_playerdata [pl].posy;}
		else if(all_allies.Count>(pl-6)){x_dtmm = all_allies [pl-6].posx; y_dtmm = all_allies [pl-6].posy;}
		else{Debug.LogError ("not a valid ally id: "+(pl-6));}
		//
		calc_dtmm = 0;
		for (int i = active_monsters_and_their_ID.Count, monlistcounter = 0; monlistcounter < i; monlistcounter++) {
			//the monster active id's are actually their ids in the main list, all_monsters (and not their index in it)
			mid_dtmm = active_monsters_and_their_ID[monlistcounter];
			xb_dtmm=all_monsters[mid_dtmm].posx; yb_dtmm=all_monsters[mid_dtmm].posy;
			calc_dtmm = Mathf.Abs(x_dtmm-xb_dtmm)+Mathf.Abs(y_dtmm-yb_dtmm);
			// Only a strictly nearer monster replaces the best so far, so ties keep the earlier
			// one in active order. A nearer monster that fails the sight test is skipped.
			if (calc_dtmm < distance_dtmm) {
				//22feb18 added los check
				if(calc_dtmm>1){
					if(xb_dtmm<1|x_dtmm<1|yb_dtmm<1|y_dtmm<1){Debug.LogError("los calc done with player at "+x_dtmm+","+y_dtmm+"  and monster target "+xb_dtmm+","+yb_dtmm);}
					int lineofsight = calc_lineofsightfactor (x_dtmm, y_dtmm, xb_dtmm, yb_dtmm, true);
					if(lineofsight<99){distance_dtmm = calc_dtmm;}
				}else{distance_dtmm = calc_dtmm;}
			}
		}
		return distance_dtmm;
	}

	/// <summary>
	/// The cost is divided by effective speed as a percentage: base 50 at speed 125 gives
	/// 50*100/125=40, truncated. The speed is a divisor and must not be zero.
	/// </summary>
	public int what_is_skill_timecost(int pl, int skillid){
		prof_wist=players[pl].what_is_skill_prof(skillid,true);
		timeittakes_wist=skill_ref.timecost_for_skillprof(skillid,prof_wist);
		plspeed_wist = fscalculator.calc_real_playerspeed_after_fightspells(pl);
		timeittakes_wist=(timeittakes_wist*100)/plspeed_wist;
		//21nov16: added speed calc for number of times reached in the scene thusfar
		return timeittakes_wist;
	}
	/// <summary>
	/// Unlike skills, the spell cost is not adjusted for the caster's speed.
	/// </summary>
	public int what_is_spell_timecost(int pl, int spellid){
		prof_wist=players[pl].what_is_spell_prof(spellid,true);
		timeittakes_wist=spell_ref.timecost_for_spellprof_notlevel(spellid,prof_wist);
		return timeittakes_wist;
	}
	//potion addiction. the problem with this, is that although it is tied to a player slot, it does not change it. so
	//might be an idea to create an overclockmods varlist (instead of a few standalone ints)
	public void increase_playertimer_for_spelluse(int pl, int spellid, int overclock_level){
		if(overclock_level>0){
			// The overclock modifier is a percentage of the spell cost: modifier 150 on a cost of
			// 40 gives 60.
			timecost_iptfs = f_scene.overclock_timing_modifier(overclock_level) * what_is_spell_timecost (pl, spellid) / 100;
			// Taking the max with the cost itself means a negative timer ends no lower than the
			// cost: timer -30 plus 60 gives 60, not 30.
			fight_playerdata[pl].playertimer = Mathf.Max (fight_playerdata[pl].playertimer + timecost_iptfs, timecost_iptfs);
		}else{
			fight_playerdata[pl].playertimer = Mathf.Max(fight_playerdata[pl].playertimer+what_is_spell_timecost(pl,spellid),what_is_spell_timecost(pl,spellid));
		}
	}
	//this cost depends on effective speed of the pl
	public void increase_playertimer_for_skilluse(int pl, int skillid){
		//23nov16:  fixed this to be as it was originally supposed to be. ignored finalising turn rather than next skill available
		fight_playerdata[pl].playertimer=Mathf.Max(what_is_skill_timecost(pl,skillid),fight_playerdata[pl].playertimer+what_is_skill_timecost(pl,skillid));
	}

	public bool pl_is_a_target(int thepl){
		return false;
	}

	//this uses distance of centre of players to centre of ball at range, will the ball hit more players than if it was aimed at players (BALL)
	public Int2 where_to_send_BALL_effect(Int2 from, int range, int dam_range, string dam_spreadtype,bool lineofsight_needed,bool hit_optimal){
		// Picks the centre tile for an area effect aimed at party players and allies. With
		// dam_range 0 a random reachable player is picked. Otherwise it aims at the players'
		// average position when they stand close, or at a weighted random spot near a cluster.
		Int2 target=new Int2(-1,-1);
		if (dam_range > 0) {
			effective_Range_wtsbe = dam_range;
			// LAYER widens the clustering range to 1+max(1, dam_range/2): dam_range 5 gives 3,
			// dam_range 1 gives 2.
			if (dam_spreadtype.Equals ("LAYER")) {
				//this was modifed, explanation is that effective range is not only dmg_range but +1?
				effective_Range_wtsbe = 1 + Mathf.Max (1, effective_Range_wtsbe / 2);
			}
			//first need to do preliminary calc of the space using distance between players as the set. i therefore need
			//i therefore need an averaging system of tile positions
			mid_x_wtsbe = 0; mid_y_wtsbe = 0; mcount_wtsbe = 0;
			// Only living players without god_invisible count toward the centre; allies do not.
			for (int plinlist = 0; plinlist < 6; plinlist ++) {
				if (fight_playerdata [plinlist].status.Equals ("alive") & !players[plinlist].god_invisible) {
					mid_x_wtsbe += fight_playerdata [plinlist].posx;
					mid_y_wtsbe += fight_playerdata [plinlist].posy;
					mcount_wtsbe ++;
				}
			}
			centre_of_players_wtsbe = new Int2(1,1);//!!!!!!!!!!!!!!!!!!!!!!should never be 1,1!!!!!!!!!!!!!!!!!!!!!!!!!!
			// Integer division truncates: players at x 2, 3 and 3 give 8/3=2. With nobody counted
			// the centre stays 1,1.
			if (mcount_wtsbe > 0) {centre_of_players_wtsbe = new Int2 (mid_x_wtsbe / mcount_wtsbe, mid_y_wtsbe / mcount_wtsbe);}
			dist_x_wtsbe = 0; dist_y_wtsbe = 0; dcount_wtsbe = 0;
			for (int plinlist = 0; plinlist < 6; plinlist ++) {
				if (fight_playerdata [plinlist].status.Equals ("alive") & !players[plinlist].god_invisible) {
					dist_x_wtsbe += Mathf.Abs (fight_playerdata [plinlist].posx - centre_of_players_wtsbe.x);
					dist_y_wtsbe += Mathf.Abs (fight_playerdata [plinlist].posy - centre_of_players_wtsbe.y);
					dcount_wtsbe ++;
				}
			}
			avg_dist_pl_to_centre_wtsbe = 0;
			// The spread sums x and y deviations per player: two players each 1 off in x and 1 off
			// in y give (2+2)/2=2, which already takes the cluster branch.
			if (dcount_wtsbe > 0) {avg_dist_pl_to_centre_wtsbe = (dist_x_wtsbe + dist_y_wtsbe) / dcount_wtsbe;}
			if (avg_dist_pl_to_centre_wtsbe < 2) {
				target = new Int2 (centre_of_players_wtsbe.x, centre_of_players_wtsbe.y);
			} else {
				//the above works if players are spread out, but not if they are all together around centre
				//eg if there are 2 players together and 4 together somewhere far away, then the centre threshold will be breached
				//instead of me using centre, i can actually break up the players into clusters not furthermore than dam_range (distance is by tilescore)
				//then once i have the clusters i centre on each one and create the circles within dam_range around the centre
				//as that will catch all playersat least for above exception - also i can break out the exception and write it again
				clusters_wtsbe = new List<cluster>();
				// Greedy clustering: a unit joins every cluster whose centre lies within the
				// effective range, so it can join more than one. It starts a new cluster only when
				// none is near. The result depends on visiting order.
				for (int plinlist = 0; plinlist < 6; plinlist ++) {
					if (fight_playerdata [plinlist].status.Equals ("alive") & !players[plinlist].god_invisible) {
						if (clusters_wtsbe.Count < 1) {
							//if this is the first player in the cluster list, just add it (with itself as the centre)
							clusters_wtsbe.Add (new cluster (new Int2 (fight_playerdata [plinlist].posx, fight_playerdata [plinlist].posy)));
						} else {
							foundone_wtsbe = false;
							for (int i = clusters_wtsbe.Count, cid = 0; cid < i; cid++) {
								//find one to add to an existing cluster, if not make a new cluster for it
								dist_wtsbe = Mathf.Abs(fight_playerdata [plinlist].posx - clusters_wtsbe [cid].centre.x) + Mathf.Abs(fight_playerdata [plinlist].posy - clusters_wtsbe [cid].centre.y);
								if (dist_wtsbe <= effective_Range_wtsbe) {
									clusters_wtsbe [cid].expand_and_recalc(new Int2 (fight_playerdata [plinlist].posx,fight_playerdata [plinlist].posy));
									foundone_wtsbe = true;
								}
							}
							if (!foundone_wtsbe) {
								clusters_wtsbe.Add (new cluster (new Int2 (fight_playerdata [plinlist].posx, fight_playerdata [plinlist].posy)));
							}
						}
					}
				}
				//20feb20 allies added as part of players - they would not be spread area targets by the attack otherwise!
				for (int it = active_allies_and_their_ID.Count - 1; it > -1; it--) {
					// Allies are clustered after the players, in reverse active order, although
					// they took no part in the spread check above.
					aid_wtsbe = active_allies_and_their_ID[it];
					if (clusters_wtsbe.Count < 1) {
						//if this is the first ally in the cluster list, just add it (with itself as the centre)
						clusters_wtsbe.Add (new cluster (new Int2 (all_allies [aid_wtsbe].posx, all_allies [aid_wtsbe].posy)));
					} else {
						foundone_wtsbe = false;
						for (int cid = 0; cid < clusters_wtsbe.Count; cid++) {
							//find one to add to an existing cluster, if not make a new cluster for it
							dist_wtsbe = Mathf.Abs(all_allies [aid_wtsbe].posx - clusters_wtsbe [cid].centre.x) + Mathf.Abs(all_allies [aid_wtsbe].posy - clusters_wtsbe [cid].centre.y);
							if (Mathf.Abs(dist_wtsbe) <= effective_Range_wtsbe) {
								clusters_wtsbe [cid].expand_and_recalc(new Int2 (all_allies [aid_wtsbe].posx,all_allies [aid_wtsbe].posy));
								foundone_wtsbe = true;
							}
						}
						if (!foundone_wtsbe) {
							clusters_wtsbe.Add (new cluster (new Int2 (all_allies [aid_wtsbe].posx, all_allies [aid_wtsbe].posy)));
						}
					}
				}
				//now al I have to do is calculate around the centre of each "cluster"
				places_to_check_wtsbe = new List<Int2>();
				// Each cluster adds its 3x3 neighbourhood, clipped to tiles 1..arenasize.
				// Overlapping clusters can add the same tile twice, and that tile then carries
				// double weight.
				for (int cid = 0; cid < clusters_wtsbe.Count; cid++) {
					//3x3 box around centre
					for (int maxwalknum = -1; maxwalknum < 2; maxwalknum++) {
						for (int otherwalknum = -1; otherwalknum < 2; otherwalknum++) {
							spot_x_wtsbe = maxwalknum + clusters_wtsbe[cid].centre.x;
							spot_y_wtsbe = otherwalknum + clusters_wtsbe[cid].centre.y;
							if (spot_x_wtsbe>0 & spot_y_wtsbe>0 & spot_x_wtsbe<arenasize_x+1 & spot_y_wtsbe<arenasize_y+1) {
								places_to_check_wtsbe.Add (new Int2 (spot_x_wtsbe, spot_y_wtsbe));
							}
						}
					}
				}
				rating_wtsbe = new List<int> ();
				cumulativerating_wtsbe = 0;
				// Only LAYER spread produces ratings. For any other spread type the list stays
				// empty and the first place checked is used.
				for (int p = 0; p < places_to_check_wtsbe.Count; p++) {
					//can potentially check players_in_layered_range_around_centre() using tileprobability, but for wtsbe i cant just now as probability checks come later (in damcalc)
					if (dam_spreadtype.Equals ("LAYER")) {
						who_wtsbe = players_in_layered_range_around_centre (places_to_check_wtsbe [p].x, places_to_check_wtsbe [p].y, dam_range, lineofsight_needed);
						// The weight is the hit count to the fifth power, times 25 when more than
						// one is hit: 1 hit gives 1, 2 give 32*25=800, 3 give 243*25=6075. Spots
						// that hit several targets dominate.
						chance_wtsbe = who_wtsbe.Count * who_wtsbe.Count * who_wtsbe.Count * who_wtsbe.Count*who_wtsbe.Count;
						if(who_wtsbe.Count>1){
							chance_wtsbe*=25;
						}
						rating_wtsbe.Add (chance_wtsbe);
						cumulativerating_wtsbe += chance_wtsbe;
					}
				}
				// With fewer than two ratings no roll is made and the first place is used.
				indexchosen_wtsbe = 0;
				//rating_wtsbe contains a probability-style list of numbers. the chosen one is based on a random number union with the probability. highest most common.
				if (rating_wtsbe.Count < 2) {
				} else {
					// The roll lies in 0..total-1. Weights are subtracted until the remainder no
					// longer exceeds the current one. With ratings 1 and 800 (total 801), rolls
					// 0-1 pick the first place and 2-800 the second.
					chosenrarity_wtsbe = UnityEngine.Random.Range (0, cumulativerating_wtsbe);
					while (rating_wtsbe [indexchosen_wtsbe] < chosenrarity_wtsbe) {
						chosenrarity_wtsbe -= rating_wtsbe[indexchosen_wtsbe];
						indexchosen_wtsbe ++;
						if (indexchosen_wtsbe >= rating_wtsbe.Count)
						{
							Debug.Log ("problem: for cluster related places_to_check, trying to find index match in RATING, but it left the range. amount over: "+chosenrarity_wtsbe+".  will try again.");
							chosenrarity_wtsbe = UnityEngine.Random.Range (0, cumulativerating_wtsbe);
							indexchosen_wtsbe = 0;
						}
					}
				}
				target = places_to_check_wtsbe[indexchosen_wtsbe];
			}
		} else {
			// Single-target case: any living, visible player within Manhattan range of from.
			playertargets_wtsbe = new List<int> ();
			//grab any player that is within range of origin
			for (int plinlist = 0; plinlist < 6; plinlist ++) {
				if (fight_playerdata [plinlist].status.Equals ("alive") & !players[plinlist].god_invisible) {
					if (Mathf.Abs (fight_playerdata [plinlist].posx - from.x) + Mathf.Abs (fight_playerdata [plinlist].posy - from.y) <= range) {
						playertargets_wtsbe.Add (plinlist);
					}
				}
			}
			//if there are no players, just target something that doesnt exist, dsnt matter.
			pl_chosen_wtsbe = 0;
			if (playertargets_wtsbe.Count > 0) {
				// The random index is already below Count, and the list holds at most 6 entries,
				// so the clamp to 0..5 never changes it.
				pl_chosen_wtsbe = playertargets_wtsbe [Mathf.Max (0, Mathf.Min (5, UnityEngine.Random.Range (0, playertargets_wtsbe.Count)))];
			}
			// With no player in range, player 0's tile is used whatever that player's status.
			target = new Int2(fight_playerdata[pl_chosen_wtsbe].posx, fight_playerdata[pl_chosen_wtsbe].posy);
		}
		return target;
	}
	//for ally ball usur, also removed manual reliance for if statement. pass arg.
	//and an la version xD
	public List<int> possible_monstertargets_around_centre(Int2 centre, int range) {
		// Returns all_monsters ids, not list positions. Range 0 or less gives an empty list, even
		// for a monster on the centre tile.
		result_mtargets_aroundcentre = new List<int> ();
		if (range > 0) {
			for (int i = active_monsters_and_their_ID.Count, monlistcounter = 0; monlistcounter < i; monlistcounter++) {
				//the monster active id's are actually their ids in the main list, all_monsters (and not their index in it)
				index_in_allmon_pmtac = active_monsters_and_their_ID[monlistcounter];
				dist_pmtac = Mathf.Abs (centre.x - all_monsters [index_in_allmon_pmtac].posx) + Mathf.Abs (centre.y - all_monsters [index_in_allmon_pmtac].posy);
				if (dist_pmtac <= range) {
					result_mtargets_aroundcentre.Add(index_in_allmon_pmtac);
				}
			}
		}
		return result_mtargets_aroundcentre;
	}
	//this uses distance of centre of monsters to centre of ball at range, will the ball hit more monsters than if it was aimed at monsters (wtsbe_b)
	public Int2 where_to_send_BALL_effect_from_ally(Int2 from, int range, int dam_range, string dam_spreadtype,bool lineofsight_needed,bool hit_optimal){
		// Mirror of where_to_send_BALL_effect with active monsters as targets. Membership of
		// active_monsters_and_their_ID is the only filter; there is no status or visibility check.
		Int2 target=new Int2(-1,-1);
		int monscount = active_monsters_and_their_ID.Count;
		if (dam_range > 0) {
			effective_Range_wtsbefa = dam_range;
			if (dam_spreadtype.Equals ("LAYER")) {
				//this was modifed, explanation is that effective range is not only dmg_range but +1?
				effective_Range_wtsbefa = 1 + Mathf.Max (1, effective_Range_wtsbefa / 2);
			}
			//first need to do preliminary calc of the space using distance between monsters as the set. i therefore need
			//i therefore need an averaging system of tile positions
			mid_x_wtsbefa = 0; mid_y_wtsbefa = 0; mcount_wtsbefa = 0;
			// Monsters are walked in reverse active order, which fixes cluster order and so which
			// clusters form.
			for (int i = monscount - 1; i > -1; i--){
				int monid=  active_monsters_and_their_ID[i];
				mid_x_wtsbefa += all_monsters[monid].posx;
				mid_y_wtsbefa += all_monsters[monid].posy;
				mcount_wtsbefa ++;
			}
			centre_of_monsters_wtsbefa = new Int2(1,1);//!!!!!!!!!!!!!!!!!!!!!!should never be 1,1!!!!!!!!!!!!!!!!!!!!!!!!!!
			if (mcount_wtsbefa > 0) {centre_of_monsters_wtsbefa = new Int2 (mid_x_wtsbefa / mcount_wtsbefa, mid_y_wtsbefa / mcount_wtsbefa);}
			dist_x_wtsbefa = 0; dist_y_wtsbefa = 0; dcount_wtsbefa = 0;
			for (int i = monscount - 1; i > -1; i--) {
				mid_wtsbefa = active_monsters_and_their_ID[i];
				dist_x_wtsbefa += Mathf.Abs (all_monsters [mid_wtsbefa].posx - centre_of_monsters_wtsbefa.x);
				dist_y_wtsbefa += Mathf.Abs (all_monsters [mid_wtsbefa].posy - centre_of_monsters_wtsbefa.y);
				dcount_wtsbefa ++;
			}
			avg_dist_mon_to_centre_wtsbefa = 0;
			if (dcount_wtsbefa > 0) {avg_dist_mon_to_centre_wtsbefa = (dist_x_wtsbefa + dist_y_wtsbefa) / dcount_wtsbefa;}
			if (avg_dist_mon_to_centre_wtsbefa < 2) {
				target = new Int2 (centre_of_monsters_wtsbefa.x, centre_of_monsters_wtsbefa.y);
			} else {
				//the above works if monsters are spread out, but not if they are all together around centre
				//eg if there are 2 monsters together and 4 together somewhere far away, then the centre threshold will be breached
				//instead of me using centre, i can actually break up the monsters into clusters not furthermore than dam_range (distance is by tilescore)
				//then once i have the clusters i centre on each one and create the circles within dam_range around the centre
				//as that will catch all monsterat least for above exception - also i can break out the exception and write it again
				clusters_wtsbefa = new List<cluster>();
				for (int midinlist = monscount - 1; midinlist > -1; midinlist--) {
					mid_wtsbefa = active_monsters_and_their_ID[midinlist];
					if (clusters_wtsbefa.Count < 1) {
						//if this is the first monster in the cluster list, just add it (with itself as the centre)
						clusters_wtsbefa.Add (new cluster (new Int2 (all_monsters [mid_wtsbefa].posx, all_monsters [mid_wtsbefa].posy)));
					} else {
						foundone_wtsbefa = false;
						for (int cid = 0; cid < clusters_wtsbefa.Count; cid++) {
							//find one to add to an existing cluster, if not make a new cluster for it
							dist_wtsbefa = Mathf.Abs(all_monsters [mid_wtsbefa].posx - clusters_wtsbefa [cid].centre.x) + Mathf.Abs(all_monsters [mid_wtsbefa].posy - clusters_wtsbefa [cid].centre.y);
							if (dist_wtsbefa <= effective_Range_wtsbefa) {
								clusters_wtsbefa [cid].expand_and_recalc(new Int2 (all_monsters [mid_wtsbefa].posx,all_monsters [mid_wtsbefa].posy));
								foundone_wtsbefa = true;
							}
						}
						if (!foundone_wtsbefa) {
							clusters_wtsbefa.Add (new cluster (new Int2 (all_monsters [mid_wtsbefa].posx, all_monsters [mid_wtsbefa].posy)));
						}
					}
				}
				//now al I have to do is calculate around the centre of each "cluster"
				places_to_check_wtsbefa = new List<Int2>();
				for (int cid = 0; cid < clusters_wtsbefa.Count; cid++) {
					//3x3 box around centre
					for (int maxwalknum = -1; maxwalknum < 2; maxwalknum++) {
						for (int otherwalknum = -1; otherwalknum < 2; otherwalknum++) {
							spot_x_wtsbefa = maxwalknum + clusters_wtsbefa[cid].centre.x;
							spot_y_wtsbefa = otherwalknum + clusters_wtsbefa[cid].centre.y;
							if (spot_x_wtsbefa>0 & spot_y_wtsbefa>0 & spot_x_wtsbefa<arenasize_x+1 & spot_y_wtsbefa<arenasize_y+1) {
								places_to_check_wtsbefa.Add (new Int2 (spot_x_wtsbefa, spot_y_wtsbefa));
							}
						}
					}
				}
				rating_wtsbefa = new List<int> ();
				cumulativerating_wtsbefa = 0;
				for (int p = 0; p < places_to_check_wtsbefa.Count; p++) {
					if (dam_spreadtype.Equals ("LAYER")) {
						who_wtsbefa = monsters_in_layered_range_around_centre (places_to_check_wtsbefa [p].x, places_to_check_wtsbefa [p].y, dam_range, lineofsight_needed);
						chance_wtsbefa = who_wtsbefa.Count * who_wtsbefa.Count * who_wtsbefa.Count *who_wtsbefa.Count* who_wtsbefa.Count;
						if(who_wtsbefa.Count>1){
							chance_wtsbefa*=25;
						}
						rating_wtsbefa.Add (chance_wtsbefa);
						cumulativerating_wtsbefa += chance_wtsbefa;
					}
				}
				indexchosen_wtsbefa = 0;
				//rating_wtsbefa contains a probability-style list of numbers. the chosen one is based on a random number union with the probability. highest most common.
				if (rating_wtsbefa.Count < 2) {
				} else {
					chosenrarity_wtsbefa = UnityEngine.Random.Range (0, cumulativerating_wtsbefa);
					while (rating_wtsbefa [indexchosen_wtsbefa] < chosenrarity_wtsbefa) {
						chosenrarity_wtsbefa -= rating_wtsbefa[indexchosen_wtsbefa];
						indexchosen_wtsbefa ++;
						if (indexchosen_wtsbefa >= rating_wtsbefa.Count)
						{
							Debug.Log ("problem: for cluster related places_to_check, trying to find index match in RATING, but it left the range. amount over: "+chosenrarity_wtsbefa+".  will try again.");
							chosenrarity_wtsbefa = UnityEngine.Random.Range (0, cumulativerating_wtsbefa);
							indexchosen_wtsbefa = 0;
						}
					}
				}
				target = places_to_check_wtsbefa[indexchosen_wtsbefa];
			}
		} else {
			monstertargets_wtsbefa = new List<int> ();
			//grab any monster that is within range of origin
			for (int i = monscount - 1; i > -1; i--) {
				mid_wtsbefa = active_monsters_and_their_ID[i];
				if (Mathf.Abs (all_monsters [mid_wtsbefa].posx - from.x) + Mathf.Abs (all_monsters [mid_wtsbefa].posy - from.y) <= range) {
					monstertargets_wtsbefa.Add (mid_wtsbefa);
				}
			}
			//if there are no monsters, just target something that doesnt exist, dsnt matter.
			mon_chosen_wtsbefa = 0;
			if (monstertargets_wtsbefa.Count > 0) {
				// The index clamp behaves as in the player version.
				mon_chosen_wtsbefa = monstertargets_wtsbefa [Mathf.Max (0, Mathf.Min (5, UnityEngine.Random.Range (0, monstertargets_wtsbefa.Count)))];
			}
			// With no monster in range, all_monsters[0]'s tile is used even when that monster is
			// not active.
			target = new Int2(all_monsters[mon_chosen_wtsbefa].posx, all_monsters[mon_chosen_wtsbefa].posy);
		}
		return target;
	}

	void initiate_balllayers(){
		ball_layers=new List<List<Int2>>{};
		// Layers 0 to 8. A radius above 8 asks for layers that do not exist, and those are logged
		// and skipped.
		for(int i=0;i<9;i++){
			ball_layers.Add(new List<Int2>());
		}
		ball_layers[0]=create_Int2list(new int[2]{0,0});
		ball_layers[1]=create_Int2list(new int[8]{1,0,-1,0,0,1,0,-1});
		ball_layers[2]=create_Int2list(new int[8]{1,1,1,-1,-1,1,-1,-1});
		ball_layers[3]=create_Int2list(new int[8]{2,0,-2,0,0,2,0,-2});
		ball_layers[4]=create_Int2list(new int[16]{2,1,-2,1,2,-1,-2,-1,1,2,1,-2,-1,2,-1,-2});
		ball_layers[5]=create_Int2list(new int[16]{0,-3,0,3,3,0,-3,0,2,2,-2,-2,2,-2,-2,2});
		ball_layers[6]=create_Int2list(new int[16]{-1,-3,1,-3,-3,-1,3,-1,-3,1,3,1,-1,3,1,3});
		ball_layers[7]=create_Int2list(new int[24]{0,-4,2,-3,3,-2,4,0,3,2,2,3,0,4,-2,3,-3,2,-4,0,-3,-2,-2,-3});
		ball_layers[8]=create_Int2list(new int[24]{1,-4,3,-3,4,-1,4,1,3,3,1,4,-1,4,-3,3,-4,1,-4,-1,-3,-3,-1,-4});
	}
	//this is still goign to be messed up with no skillrange
	public void initiate_arenatiles(){
		//21mar18 targets in arena shortcut
		arena_tiles=new List<Int2>();
		Debug.Log("checking arena size. is this arena fight? "+f_scene.this_is_MIN_based_specialarena);
		// Tiles are 1-based. arenasize_x 10 gives x 1..10 normally, and 1..8 in the special arena,
		// which drops the last two rows and columns.
		int i=1; if(f_scene.this_is_MIN_based_specialarena){i=-1;}
		for (int x = 1; x < arenasize_x+i; x ++) {
			for (int y = 1; y < arenasize_y+i; y ++) {
				arena_tiles.Add (new Int2 (x, y));
			}
		}
	}
	//21mar18 targets in arena shortcut
	public List<Int2> all_arena_tiles(){
		// Built once and cached. Later changes to arena size or the special-arena flag do not
		// rebuild it, and every caller gets the same list instance.
		if(arenatiles_initiated==false){initiate_arenatiles();arenatiles_initiated=true;}
		return arena_tiles;
	}
	//rel means they are facing to the right, i did all this manually and its a good example of how manual/geometric math doesnt work
	//useful for non-orthogonal spells like grip on chicken feet, and grip-targeting spells
	//when using this method just triple check you arent messing around with the x's and y's.
	public List<Int2> relative_tiles_hit_in_cumulative_layers(int radius){
		// Returns a new list of offsets, layer 0 first. Radius 0 gives only 0,0, and a negative
		// radius gives an empty list.
		result_rth = new List<Int2> ();
		//this was very messily copied into drawfight's cubeshight method. either one could be wrong now :S
		if (ball_layers_initiated == false) {initiate_balllayers();ball_layers_initiated = true;}
		for (int l = 0; l < radius+1; l++) {
			if (l < ball_layers.Count) {
				for (int listentrycounter = 0; listentrycounter < ball_layers [l].Count; listentrycounter++) {
					result_rth.Add (new Int2 (ball_layers [l] [listentrycounter].x, ball_layers [l] [listentrycounter].y)); 
				}
			} else {Debug.LogError ("invalid ball layer: " + l);}
		}
		return result_rth;
	}
	//returns list of players
	public List<int> players_in_layered_range_around_centre(int x, int y, int layers, bool lineofsight_needed){
		// Ids 0-5 are players and allies are id+6; each unit is listed at most once.
		result_pilrac = new List<int> ();
		//use rel_tiles_hit & players for a kind of double-precaution X
		result_pirrth = relative_tiles_hit_in_cumulative_layers (layers);
		foreach (Int2 xy in result_pirrth) {
			thex_pilrac = x + xy.x;
			they_pilrac = y + xy.y;
			for (int i = 0; i < 6; i++) {
				if (fight_playerdata [i].status.Equals ("alive") & !players [i].god_invisible) {
					if (fight_playerdata [i].posx == thex_pilrac & fight_playerdata [i].posy == they_pilrac) {
						allowed_pilrac = !lineofsight_needed;
						if (lineofsight_needed) {//22feb18 added los check
							allowed_pilrac = true;//bypass original reaosns for stopping: for now
						}
						if (allowed_pilrac&!result_pilrac.Contains (i)) {result_pilrac.Add (i);}
					}
				}
			}
			//19feb20 fixed it appears this was missed
			for (int plinlist = active_allies_and_their_ID.Count - 1; plinlist > -1; plinlist--){
				aid_pilrac = active_allies_and_their_ID [plinlist];
				if (all_allies [aid_pilrac].posx == thex_pilrac & all_allies [aid_pilrac].posy == they_pilrac) {
					allowed_pilrac = !lineofsight_needed;
					if (lineofsight_needed) {//22feb18 added los check
						allowed_pilrac = true;//bypass original reaosns for stopping: for now
					}
					if (allowed_pilrac&!result_pilrac.Contains (aid_pilrac+6)) {result_pilrac.Add (aid_pilrac+6);}
				}
			}
		}
		return result_pilrac;
	}
	//draggers are filtered out in rangecalc already that is also the logic to do lineofsight, check damcalcclass.bool_caller
	public List<int> players_in_range_around_centre(int x, int y, int range,bool lineofsight_needed){
		// dist < range+1 makes the range inclusive. The sight test here leaves out the target's
		// own tile, so a unit never blocks itself.
		result_pirac = new List<int> ();
		for (int i = 0; i < 6; i++) {//21feb20 player range needs to include alive/visible condition now!
			if (fight_playerdata [i].status.Equals ("alive") & !players [i].god_invisible) {
				dist_pirac = Mathf.Abs (fight_playerdata [i].posx - x) + Mathf.Abs (fight_playerdata [i].posy - y);
				if (dist_pirac < range + 1) {
					if (!lineofsight_needed) {result_pirac.Add (i);} else {
						lineofsight_pirac = calc_lineofsightfactor (x, y, fight_playerdata [i].posx, fight_playerdata [i].posy, false);
						if (lineofsight_pirac < 99) {
							result_pirac.Add (i);
						}
					}
				}
			}
		}//19feb20 and ally range
		// Allies follow the players in reverse active order, as id+6.
		for (int plinlist = active_allies_and_their_ID.Count - 1; plinlist > -1; plinlist--){
			aid_pirac = active_allies_and_their_ID [plinlist];
			dist_pirac = Mathf.Abs (all_allies [aid_pirac].posx - x) + Mathf.Abs (all_allies [aid_pirac].posy - y);
			if (dist_pirac < range + 1) {
				if (!lineofsight_needed) {result_pirac.Add (aid_pirac+6);} else {
					lineofsight_pirac = calc_lineofsightfactor (x, y, all_allies [aid_pirac].posx, all_allies [aid_pirac].posy, false);
					if (lineofsight_pirac < 99) {
						result_pirac.Add (aid_pirac+6);
					}
				}
			}
		}
		return result_pirac;
	}
	//20feb20 added allies, need to compare these methods list,(except the one in fightscene) and isolate/consolidate.
	//returns list of monsters
	public List<int> monsters_in_layered_range_around_centre(int x, int y, int layers, bool lineofsight_needed){
		// Returns all_monsters ids, each at most once.
		result_milrac = new List<int> ();
		int i = active_monsters_and_their_ID.Count;
		//use rel_tiles_hit & players for a kind of double-precaution X
		rel_tiles_hit_milrac = relative_tiles_hit_in_cumulative_layers (layers);
		foreach (Int2 xy in rel_tiles_hit_milrac) {
			thex_milrac = x + xy.x;
			they_milrac = y + xy.y;
			for (int monlistcounter = i - 1; monlistcounter > -1; monlistcounter--) {
				//the monster active id's are actually their ids in the main list, all_monsters (and not their index in it)
				mid_milrac = active_monsters_and_their_ID [monlistcounter];
				if (all_monsters [mid_milrac].posx == thex_milrac & all_monsters [mid_milrac].posy == they_milrac) {
					allowed_milrac = !lineofsight_needed;
					if (lineofsight_needed) {//22feb18 added los check
						allowed_milrac = true;
					}
					if (allowed_milrac&!result_milrac.Contains (mid_milrac)) {result_milrac.Add (mid_milrac);}
				}
			}
		}
		return result_milrac;
	}

	public List<int> monsters_in_list_of_tilepositions (List<Int2> tilepositions){
		// A monster is added once per matching entry, so duplicate tiles in the input give
		// duplicate ids.
		result_milot = new List<int> ();
		int amaxa = active_monsters_and_their_ID.Count;
		for (int i = amaxa - 1; i > -1; i--){
			mid_mirac = active_monsters_and_their_ID[i];
			foreach (Int2 tile in tilepositions) {
				if (tile.x == all_monsters [mid_mirac].posx & tile.y == all_monsters [mid_mirac].posy) {
					result_milot.Add (mid_mirac);
				}
			}
		}
		return result_milot;
	}

	public List<int> players_in_list_of_tilepositions (List<Int2> tilepositions){
		result_pilot = new List<int>();
		// Allies come first in the result as id+6. Players follow and are filtered on plhp > 0,
		// not on status or visibility.
		for (int i = active_allies_and_their_ID.Count - 1; i > -1; i--) {
			aid_pref = active_allies_and_their_ID [i];
			foreach (Int2 tile in tilepositions) {
				if (tile.x == all_allies [aid_pref].posx & tile.y == all_allies [aid_pref].posy) {
					result_pilot.Add (aid_pref+6);
				}
			}
		}
		for (int plinlist = 0; plinlist < 6; plinlist++) {
			if (players [plinlist].plhp > 0) {
				foreach (Int2 tile in tilepositions) {
					if (tile.x == fight_playerdata [plinlist].posx & tile.y == fight_playerdata [plinlist].posy) {
						result_pilot.Add (plinlist);
					}
				}
			}
		}
		return result_pilot;
	}
}
