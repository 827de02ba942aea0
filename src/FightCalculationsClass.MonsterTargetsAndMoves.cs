using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;
using SpriteTile;

public partial class FightCalculationsClass {

	//gives shortest distance to active! monsters aka only counts alive monsters!
	public int shortest_one_dimensional_distance_to_any_monstersnexttoplayer(int pl)
	{
		// Stays 99 when no monster is active or every index is out of range.
		result_sdtam = 99;
		for (int i = 0, len = active_monsters_and_their_ID.Count; i < len; i++)	
		{
			index_in_allmon_sdtam = active_monsters_and_their_ID [i];
			dist_sdtam = 99;
			//calculates shortest distance to any player
			if (pl < 6) 
			{
				if (fight_playerdata [pl].status.Equals ("alive") & all_monsters.Count > index_in_allmon_sdtam) {
					// Chebyshev distance, unlike the Manhattan sums elsewhere: dx 3, dy 1 gives 3
					// here, 4 in the other methods.
					dist_sdtam = Mathf.Max (Mathf.Abs (fight_playerdata [pl].posx - all_monsters [index_in_allmon_sdtam].posx),
						Mathf.Abs (fight_playerdata [pl].posy - all_monsters [index_in_allmon_sdtam].posy));
				}
			} 
			else if (all_allies.Count > pl - 6 & all_monsters.Count > index_in_allmon_sdtam) 
			{
				dist_sdtam = Mathf.Max (Mathf.Abs (all_allies[pl - 6].posx - all_monsters [index_in_allmon_sdtam].posx),
					Mathf.Abs (all_allies[pl - 6].posy - all_monsters[ index_in_allmon_sdtam].posy));
			}
			result_sdtam = Mathf.Min (result_sdtam, dist_sdtam);
		}
		return result_sdtam;
	}

	//shortest distance from a player OR ally to any active monster
	public int shortest_distance_to_any_monstersnexttoplayer(int pl)
	{
		// Stays 99 when no monster is active.
		result_sdtam = 99;
		for (int i = 0, len = active_monsters_and_their_ID.Count; i < len; i++)
		{
			index_in_allmon_sdtam = active_monsters_and_their_ID [i];
			dist_sdtam= distance_pl_to_mon (pl, index_in_allmon_sdtam);
			result_sdtam = Mathf.Min (result_sdtam, dist_sdtam);
		}
		return result_sdtam;
	}
	//shortest distance from a position to any active monster
	public int shortest_distance_to_any_monster(int x, int y)
	{
		result_sdtam = 99;
		for (int i = 0, len = active_monsters_and_their_ID.Count; i < len; i++)
		{
			index_in_allmon_sdtam = active_monsters_and_their_ID [i];
			dist_sdtam = Mathf.Abs (all_monsters[index_in_allmon_sdtam].posx - x)
				+ Mathf.Abs (all_monsters[index_in_allmon_sdtam].posy - y);
			if (dist_sdtam < result_sdtam) {
				result_sdtam = dist_sdtam;
			}
		}
		return result_sdtam;
	}

	//gives exact distance to any ALIVE player!
	public int shortest_distance_to_any_player(int x, int y)
	{
		// Invisible players are skipped; allies have no such check. 99 means no target at all.
		shortest_sdtp = 99;
		for (int i = 0; i < 6; i++)
		{
			if (fight_playerdata [i].status.Equals ("alive") & !players [i].god_invisible) {
				dist_sdtp = Mathf.Abs (fight_playerdata [i].posx - x) + Mathf.Abs (fight_playerdata [i].posy - y);
				if (dist_sdtp < shortest_sdtp) {
					shortest_sdtp = dist_sdtp;
				}
			}
		}
		for (int i = 0, len = active_allies_and_their_ID.Count; i < len; i++) 
		{
			aid_sdtp = active_allies_and_their_ID [i];
			dist_sdtp = Mathf.Abs (all_allies [aid_sdtp].posx - x) + Mathf.Abs (all_allies [aid_sdtp].posy - y);
			if (dist_sdtp < shortest_sdtp) {
				shortest_sdtp = dist_sdtp;
			}
		} 
		return shortest_sdtp;
	}

	//for killing spree mode or target selection. only returns distance
	public int precicedistance_monster_to_player(int mid, int pl)
	{
		if (all_monsters.Count > mid) {
			if (pl < 6) {
				return Mathf.Abs (fight_playerdata [pl].posx - all_monsters [mid].posx) +
				Mathf.Abs (fight_playerdata [pl].posy - all_monsters [mid].posy);
			} else if (all_allies.Count > pl - 6) {
				return Mathf.Abs (all_allies [pl - 6].posx - all_monsters [mid].posx) +
				Mathf.Abs (all_allies [pl - 6].posy - all_monsters [mid].posy);
			} else {
				Debug.LogError ("not a valid ally id: " + (pl - 6));
				// 99 is the out-of-range answer used by the other distance methods as well.
				return 99;
			}
		} else {
			//if the monster is not yet instantiated do not return a distance
			Debug.LogError ("monster id " + mid + " not valid to calculate precice distance to a player");
			return 99;
		}
	}

	public int playerhpratio(int pl)
	{
		// Dead, 0-hp or invalid ids report 100 so they never become the lowest ratio.
		ratio_pr = 100;
		if (pl < 6) {
			if (players [pl].plhp > 0 & fight_playerdata [pl].status.Equals ("alive")) {
				// Integer math truncates: 37 of 120 hp gives 30.
				ratio_pr = players [pl].plhp * 100 / players [pl].plhpmax;
			}
		} else if (all_allies.Count > pl - 6) {
			ratio_pr = all_allies [pl - 6].hp * 100 / all_allies [pl - 6].hpmax;
		} else {
			Debug.LogError ("not a valid pl/ally id: " + pl);
		}
		return ratio_pr;
	}
	public int lowest_plhpratio()
	{
		// Only the six players are compared; allies are left out.
		ratio_pr = Mathf.Min (playerhpratio (0), Mathf.Min (playerhpratio (1), Mathf.Min (playerhpratio (2),
			Mathf.Min (playerhpratio (3), Mathf.Min (playerhpratio (4), Mathf.Min (playerhpratio (5)))))));
		return ratio_pr;
	}
	public int random_playertarget(int monID, int range_max, bool include_allies)
	{
		result_rpt = -1;
		if (anyone_alive (false) == true & all_monsters.Count > monID) 
		{
			checkcount_rpt = 0;
			while (result_rpt <0 & checkcount_rpt< 200) 
			{
				// The int overload of Random.Range excludes the upper bound, so this picks player
				// 0..5.
				test_rpt = UnityEngine.Random.Range (0, 6);
				checkcount_rpt++;
				if (fight_playerdata [test_rpt].status.Equals ("alive") & !players [test_rpt].god_invisible) {
					dist_rpt = Mathf.Abs (fight_playerdata [test_rpt].posx - all_monsters [monID].posx) +
						Mathf.Abs (fight_playerdata [test_rpt].posy - all_monsters [monID].posy);
					if (dist_rpt<=range_max) {
						result_rpt = test_rpt;
					}
				}
				// The ally check runs even when this pass already picked a player, so when both
				// are in range the ally overwrites the player.
				if (include_allies == true & active_allies_and_their_ID.Count > 0) 
				{
					test_rpt = UnityEngine.Random.Range (0, active_allies_and_their_ID.Count);
					aid_rpt = active_allies_and_their_ID [test_rpt];
					dist_rpt = Mathf.Abs (all_allies [aid_rpt].posx - all_monsters [monID].posx) +
						Mathf.Abs (all_allies [aid_rpt].posy - all_monsters [monID].posy);
					if (dist_rpt<=range_max) 
					{
						// Allies are returned offset by 6, matching the pl >= 6 convention of the
						// distance and hp methods.
						result_rpt = aid_rpt + 6;
					} 
				}
			}
		} else {
			Debug.LogError ("should not seek for alive playertarget from monster " + monID+". players alive " +
				"and NOT invisible: "+anyone_alive(false)+" and all_monster Count is "+all_monsters.Count);
		}
		// -1 when no target was found in 200 picks.
		return result_rpt;

	}

	//this takes the target with the most hp within reach!
	public int healthiest_playertarget(int monID, int range_max)
	{
		result_hpt = -1;
		stat_to_beat_hpt = 0;
		if (anyone_alive (false) == true & all_monsters.Count > monID) 
		{
			checkcount_hpt = 0;
			// & binds tighter than |, so this reads (nothing found & under 200 tries) | under 12
			// tries: at least 12 random picks are always made so a healthier target can replace an
			// earlier one, then sampling stops at the first hit or at 200.
			while (result_hpt <0 & checkcount_hpt< 200 | checkcount_hpt< 12) 
			{
				test_hpt = UnityEngine.Random.Range (0, 6);
				checkcount_hpt++;
				if (fight_playerdata [test_hpt].status.Equals ("alive") & !players [test_hpt].god_invisible) {
					dist_hpt = Mathf.Abs (fight_playerdata [test_hpt].posx - all_monsters [monID].posx) +
						Mathf.Abs (fight_playerdata [test_hpt].posy - all_monsters [monID].posy);
					//take the player with the highest plhp
					if (dist_hpt<=range_max & players[test_hpt].plhp>stat_to_beat_hpt) {
						result_hpt = test_hpt;
						stat_to_beat_hpt = players[test_hpt].plhp;
					}
				}
			}
		}else {
			Debug.LogError ("should not seek for alive playertarget from monster " + monID+". players alive " +
				"and visible: "+anyone_alive(false)+" and all_monster Count is "+all_monsters.Count);
		}
		return result_hpt;
	}

	//this takes the target with the highest percentage of mp left within reach!
	//This also reduces the chances for the characters to be picked randomly 
	public int spellcaster_playertarget(int monID, int range_max)
	{
		result_hpt = -1;
		stat_to_beat_hpt = 0;
		if (anyone_alive (false) == true & all_monsters.Count > monID) 
		{
			checkcount_hpt = 0;
			// Same precedence as the healthiest search: at least 12 picks, then until a target is
			// found or 200 tries.
			while (result_hpt <0 & checkcount_hpt< 200 | checkcount_hpt< 12) 
			{
				test_hpt = UnityEngine.Random.Range (0, 6);
				checkcount_hpt++;
				if (fight_playerdata [test_hpt].status.Equals ("alive") & !players [test_hpt].god_invisible) {
					dist_hpt = Mathf.Abs (fight_playerdata [test_hpt].posx - all_monsters [monID].posx) +
						Mathf.Abs (fight_playerdata [test_hpt].posy - all_monsters [monID].posy);
					if (dist_hpt<=range_max) {
						//chance to reduce likelihood of picking a magic user
						newratio_hpt = 100*players [test_hpt].plspmax / players [test_hpt].plhpmax;
						// The upper bound 121 is excluded, so the scale runs 80..120.
						newratio_hpt = UnityEngine.Random.Range(80,121)*newratio_hpt/100;
						if (newratio_hpt>stat_to_beat_hpt){
							result_hpt = test_hpt;
							stat_to_beat_hpt = newratio_hpt;
						}
					}
				}
			}
		}else {
			Debug.LogError ("should not seek for spellcastertarget from monster " + monID+". players alive " +
				"and visible: "+anyone_alive(false)+" and all_monster Count is "+all_monsters.Count);
		}
		return result_hpt;
	}

	//returns the number by which a monster is allowed to re-roll success - range or hitrate stat if critical hits are enough
	public int set_rangefactor(int range, int dist)
	{
		rangefactor_srf = 0;
		//the farther a monster is away, the higher the chance to reroll a success in hitrate
		if (range > 12) 
		{
			// Integer percent of range covered, each threshold adding 10: range 20, dist 17 gives
			// 85, so 40. Ranges of 3 or less always give 0.
			if (100*dist/range>40){rangefactor_srf+=10;}
			if (100*dist/range>55){rangefactor_srf+=10;}
			if (100*dist/range>70){rangefactor_srf+=10;}
			if (100*dist/range>80){rangefactor_srf+=10;}
			if (100*dist/range>90){rangefactor_srf+=10;}
			if (100*dist/range>95){rangefactor_srf+=10;}
		} 
		else if (range >6) 
		{
			if (100*dist/range>55){rangefactor_srf+=10;}
			if (100*dist/range>70){rangefactor_srf+=10;}
			if (100*dist/range>80){rangefactor_srf+=10;}
			if (100*dist/range>90){rangefactor_srf+=10;}
			if (100*dist/range>95){rangefactor_srf+=10;}
		} else if (range >3)
		{
			if (100*dist/range>60){rangefactor_srf+=10;}
			if (100*dist/range>80){rangefactor_srf+=10;}
			if (100*dist/range>95){rangefactor_srf+=10;}
		}
		return rangefactor_srf;
	}


	//player activity log will conclude stats about what the players managed to do during each wave.
	public void record_plactivity_physicalattack_hit(int pl, int dam)
	{
		playeractivitylog [pl].Add (new playeractivityinstance ("physical",true,dam));
	}

	public void record_plactivity_physicalattack_miss(int pl)
	{
		playeractivitylog [pl].Add (new playeractivityinstance ("physical", false, 0));
	}

	public void record_plactivity_spellcast(int pl)
	{
		playeractivitylog [pl].Add (new playeractivityinstance ("spell"));
	}

	public void record_plactivity_skillused(int pl)
	{
		playeractivitylog [pl].Add (new playeractivityinstance ("skill"));
	}

	public void record_playeractivity_kill(int pl)
	{
		playeractivitylog [pl].Add (new playeractivityinstance ("kill"));
	}


	//this produces a list of list. outer list length: nth player. inner list: hittries, hitrate, avgdam, kills, spells, skills, totaldam, dam taken. 
	public List<List<int>> give_fightstatsdata()
	{
		result_gfsd = new List<List<int>> ();
		for (int i = 0; i < 6; i++) 
		{
			hittries_gfsd = 0;
			hitsuccesses_gfsd=0;
			totaldam_gfsd=0;
			kills_gfsd=0;
			spells_gfsd=0;
			skills_gfsd=0;
			for (int j = 0, len=playeractivitylog[i].Count; j < len; j++) 
			{
				if(playeractivitylog[i][j].type.Equals("spell")){
					spells_gfsd ++;
				}else if(playeractivitylog[i][j].type.Equals("skill")){
					skills_gfsd++;
				}else if(playeractivitylog[i][j].type.Equals("kill")){
					kills_gfsd ++;
				}else{
					hittries_gfsd ++;
					if(playeractivitylog[i][j].success){
						hitsuccesses_gfsd++;
						totaldam_gfsd+=playeractivitylog[i][j].dam;
					}
				}
			}
			//100* x/y form always to convert to integer first
			hitrate_gfsd = 0;
			if (hittries_gfsd > 0) {
				// Multiplying before dividing keeps the integer result: 2 hits in 3 tries gives
				// 66.
				hitrate_gfsd = (100*hitsuccesses_gfsd/hittries_gfsd);
			}
			avgdam_gfsd=0;
			if (hitsuccesses_gfsd > 0) {
				avgdam_gfsd = totaldam_gfsd / hitsuccesses_gfsd;
			}
			// Spell and skill damage is added after the average, so avgdam stays physical only:
			// hits of 30 and 20 give 25.
			totaldam_gfsd += playerspellskilldamagedealt [i];
			// Order is fixed: tries, hitrate, avgdam, kills, spells, skills, total damage, damage
			// taken.
			result_gfsd.Add (create_intlist (new int[] {hittries_gfsd , hitrate_gfsd , 
				avgdam_gfsd , kills_gfsd , spells_gfsd , skills_gfsd , totaldam_gfsd , playerdamagetaken [i]}));

		}

		return result_gfsd;
	}

	//records damage that cannot be assigned to any monster because skill or spell was cough
	public void record_spellskill_damagedealt(int pl, int dam)
	{
		playerspellskilldamagedealt [pl]=playerspellskilldamagedealt[pl]+dam;
	}

	//this function is used for retreating monsters. it picks a location that is far enough away from the closest threat
	public Int2 where_to_retreat(int startx, int starty, int rangemin, int rangemax, int mindist_achieved, bool for_ally = false, bool needs_one_adjacent_tile_free_as_well = false)
	{
		result_wtr = new Int2 (0, 0);
		onefound_wtr=false;
		tries_wtr=0;
		while(!onefound_wtr & tries_wtr<100){
			tries_wtr++;
			//only restrict to max range, because moving towards player is also okay, must simply be farther away then largest threat.
			tryx_wtr = UnityEngine.Random.Range (-rangemax, rangemax + 1) + startx;
			tryy_wtr = UnityEngine.Random.Range (-rangemax, rangemax + 1) + starty;
			if (!for_ally) 
			{
				// > rangemin - 1 and < rangemax + 1 mean rangemin..rangemax inclusive; the
				// Manhattan check trims the sampled square to a diamond.
				if (fight_movement_possible (tryx_wtr, tryy_wtr) == true & Mathf.Abs (tryx_wtr - startx) + Mathf.Abs (tryy_wtr - starty) > rangemin - 1 &
					Mathf.Abs (tryx_wtr - startx) + Mathf.Abs (tryy_wtr - starty) < rangemax + 1 & 
					shortest_distance_to_any_player (tryx_wtr, tryy_wtr) > mindist_achieved - 1) 
				{
					//take the first and best pos that is found. other solution gave an error
					result_wtr = new Int2 (tryx_wtr, tryy_wtr);
					onefound_wtr = true;
				}
			} 
			else 
			{
				if (fight_movement_possible (tryx_wtr, tryy_wtr) == true & Mathf.Abs (tryx_wtr - startx) + Mathf.Abs (tryy_wtr - starty) > rangemin - 1 &
					Mathf.Abs (tryx_wtr - startx) + Mathf.Abs (tryy_wtr - starty) < rangemax + 1 & 
					shortest_distance_to_any_monster (tryx_wtr, tryy_wtr) > mindist_achieved - 1) 
				{
					//take the first and best pos that is found. other solution gave an error
					result_wtr = new Int2 (tryx_wtr, tryy_wtr);
					onefound_wtr = true;
				}				
			}
			//make sure there is at least one tile free around it...
			if (onefound_wtr == true & needs_one_adjacent_tile_free_as_well == true && free_neighbor_tiles_to_pos (tryx_wtr, tryy_wtr).Count < 1) {
				onefound_wtr = false;
				result_wtr = new Int2 (0, 0);
			}
		}
		// (0,0) is returned when no spot is accepted within 100 tries.
		return result_wtr;
	}

	public Int2 where_to_move_randomly(int startx, int starty, int rangemin, int rangemax)
	{
		result_wtmr = new Int2 (0, 0);
		onefound_wtmr=false;
		tries_wtmr=0;
		while(!onefound_wtmr & tries_wtmr<100){
			tries_wtmr++;
			//only restrict to max range and min range
			tryx_wtmr = UnityEngine.Random.Range (-rangemax, rangemax + 1) + startx;
			tryy_wtmr = UnityEngine.Random.Range (-rangemax, rangemax + 1) + starty;
			if (fight_movement_possible (tryx_wtmr, tryy_wtmr) == true & Mathf.Abs (tryx_wtmr - startx) + Mathf.Abs (tryy_wtmr - starty) > rangemin - 1 &
				Mathf.Abs (tryx_wtmr - startx) + Mathf.Abs (tryy_wtmr - starty) < rangemax + 1)
			{
				//take the first and best pos that is found. other solution gave an error
				result_wtmr = new Int2 (tryx_wtmr, tryy_wtmr);
				onefound_wtmr = true;
			}
		}
		// (0,0) is returned when no spot is accepted within 100 tries.
		return result_wtmr;
	}


	public Int2 where_to_jump(int startx, int starty, int rangemin, int rangemax, bool is_this_ally_jumping_towards_monsters, bool adjacent_only = false)
	{
		result_wtj = new Int2 (0, 0);
		onefound_wtj = false;
		tries_wtj = 0;
		distance_to_threats_wtj = 100;
		distance_from_start_wtj = 100;
		testpos_wtj = new Int2 (-1, -1);
		testdist_wtj = 0;
		threatdist_wtj = 0;
		tryx_wtj = 0;
		tryy_wtj = 0;
		dist_wtj = 0;
		// & binds tighter than |: with no spot found this samples up to 150 times; once one is
		// found it keeps sampling to improve it only while fewer than 20 tries are used, so a
		// first find after try 20 ends the loop at once.
		while(!onefound_wtj & tries_wtj<150 | (onefound_wtj==true & tries_wtj<20)){
			tries_wtj++;
			tryx_wtj = UnityEngine.Random.Range (-rangemax, rangemax + 1) + startx;
			tryy_wtj = UnityEngine.Random.Range (-rangemax, rangemax + 1) + starty;
			dist_wtj = Mathf.Abs (tryx_wtj - startx) + Mathf.Abs (tryy_wtj - starty);
			// On about 20% of tries the random spot is swapped for one near players or monsters,
			// but only if it lies inside the movement ring; otherwise the random spot is kept.
			if (UnityEngine.Random.Range (0, 100) < 20) {
				//retreat can also move next to a player
				if (!is_this_ally_jumping_towards_monsters) {
					testpos_wtj = any_spot_close_to_players (f_scene.distance_coords, false);	//only retrating monsters are not jumping towards players
				} else {
					testpos_wtj = any_spot_close_to_monsters (f_scene.distance_coords);
				}
				testdist_wtj = Mathf.Abs (testpos_wtj.x - startx) + Mathf.Abs (testpos_wtj.y - starty);
				//set values only if the found close spot is not out of movement range
				if (testdist_wtj > rangemin - 1 & testdist_wtj < rangemax + 1) {
					tryx_wtj = testpos_wtj.x;
					tryy_wtj = testpos_wtj.y;
					dist_wtj = Mathf.Abs (tryx_wtj - startx) + Mathf.Abs (tryy_wtj - starty);
				}
			}
			if (fight_movement_possible (tryx_wtj, tryy_wtj) == true & dist_wtj > rangemin - 1 & dist_wtj < rangemax + 1) {
				if (!is_this_ally_jumping_towards_monsters) {
					threatdist_wtj = shortest_distance_to_any_player (tryx_wtj, tryy_wtj);
				} else {
					threatdist_wtj = shortest_distance_to_any_monster (tryx_wtj, tryy_wtj);
				}
				//previously smallerorequal, but when I used !=nexttoplayer AND distfromstart bigger thant, then this likely never got used.
				//if adjacentonly, then distance to threats hast o be 1.
				if ((threatdist_wtj < distance_to_threats_wtj | (threatdist_wtj == distance_to_threats_wtj & distance_from_start_wtj > dist_wtj)) 
					& (!adjacent_only | threatdist_wtj==1)) {
					result_wtj = new Int2 (tryx_wtj, tryy_wtj);
					onefound_wtj = true;
					distance_from_start_wtj = dist_wtj;
					distance_to_threats_wtj = threatdist_wtj;
				}
			}
		}
		return result_wtj;
	}
}
