/*
 * Grid helpers for fight decisions: choosing a one-square step toward a target, and counting or
 * listing combatants by Manhattan distance with filters for undead, low health and flanking.
 * Combatant ids follow one convention: 0 to 5 index the party through fight_playerdata and
 * players, and ally id n is passed as n+6 and read back from all_allies[n-6]. Monsters are walked
 * through active_monsters_and_their_ID and allies through active_allies_and_their_ID, usually from
 * the end. Working values and results live in class fields with method-specific suffixes such as
 * _hta or _upt rather than locals, so each call overwrites the previous call's fields.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using SpriteTile;
public partial class FightCalculationsClass : MonoBehaviour {

	//which path should monster move to approach current enemy
	public Int2 how_to_approach (int startx,int starty, int targetx, int targety, bool am_I_player = false){

		// Returns an absolute square one orthogonal step from the start, not a delta. When no
		// neighbour passes fight_movement_possible and no rating-5 case adds a square, the (0,0)
		// set next is returned unchanged.
		if (f_scene.deebug_movedecisions){Debug.Log("pointing from "+startx+","+starty+" to "+targetx+","+targety);}
		result_hta = new Int2(0,0);

		// Example: start (5,5), target (8,6) gives dx 3, dy 1. RIGHT to (6,5) shrinks |dx| on the
		// longer axis and scores 4. UP to (5,6) shrinks |dy| on the shorter axis and scores 3.
		// LEFT and DOWN grow their offset while the other offset is non-zero, so they score 1.
		// RIGHT wins.
		distx_hta = targetx-startx;
		disty_hta = targety-starty;
		tryx_hta =0;
		tryy_hta =0;

		rate_hta = -1;//rating of the option: higher is better, 5 is a killing move
		themoves_hta = new List<Int2>();
		theratings_hta =  new List<int>();

		//LEFT
		tryx_hta = startx-1;tryy_hta=starty;
		
			// A step that shrinks |dx| scores 3, or 4 when x is the longer axis. A step that grows
			// |dx| scores 0 when the target shares the row, since it only backs away, and 1
			// otherwise.
			if (fight_movement_possible(tryx_hta,tryy_hta)){
				//closer or further horizontally:
				if (Mathf.Abs(distx_hta)>Mathf.Abs(targetx-tryx_hta)){rate_hta =3;
					if (Mathf.Abs(distx_hta)>Mathf.Abs(disty_hta)){rate_hta =4;}
				}
				else if (Mathf.Abs(distx_hta)<Mathf.Abs(targetx-tryx_hta)){
					if (Mathf.Abs(disty_hta)== 0){rate_hta=0;}else{rate_hta=1;}}
					else{rate_hta =2;
					if (Mathf.Abs(disty_hta)== 2&Mathf.Abs(distx_hta)== 0){rate_hta=1;}
				}
					
				
				// Move and rating are appended together, so index i of themoves_hta and
				// theratings_hta always describe the same candidate; the selection below depends
				// on that pairing.
				themoves_hta.Add(new Int2(tryx_hta,tryy_hta));	
				theratings_hta.Add(rate_hta);
				if (f_scene.deebug_movedecisions){Debug.Log("LEFT is considered a "+rate_hta);}
			}
			
		//RIGHT
		tryx_hta = startx+1;tryy_hta=starty;

			if (fight_movement_possible(tryx_hta,tryy_hta)){
								//closer or further horizontally:
				if (Mathf.Abs(distx_hta)>Mathf.Abs(targetx-tryx_hta)){rate_hta =3;
					if (Mathf.Abs(distx_hta)>Mathf.Abs(disty_hta)){rate_hta =4;}
				}
				else if (Mathf.Abs(distx_hta)<Mathf.Abs(targetx-tryx_hta)){
					if (Mathf.Abs(disty_hta)== 0){rate_hta=0;}else{rate_hta=1;}}
					else{rate_hta =2;
					if (Mathf.Abs(disty_hta)== 2&Mathf.Abs(distx_hta)== 0){rate_hta=1;}
				}
					
				
				themoves_hta.Add(new Int2(tryx_hta,tryy_hta));	
				theratings_hta.Add(rate_hta);
				if (f_scene.deebug_movedecisions){Debug.Log("RIGHT is considered a "+rate_hta);}
			}
		
		//UP
		tryx_hta = startx;tryy_hta=starty+1;

			if (fight_movement_possible(tryx_hta,tryy_hta)){
// Vertical steps mirror the horizontal rules with the axes swapped. A score of 4 needs y to be the
// longer axis, and 0 is given when the target shares the column.
if (Mathf.Abs(disty_hta)>Mathf.Abs(targety-tryy_hta)){rate_hta =3;
	if (Mathf.Abs(distx_hta)<Mathf.Abs(disty_hta)){rate_hta =4;}
}
				else if (Mathf.Abs(disty_hta)<Mathf.Abs(targety-tryy_hta)){
					if (Mathf.Abs(distx_hta)== 0){rate_hta=0;}else{rate_hta=1;}}
					else{rate_hta =2;
						if (Mathf.Abs(distx_hta)== 2&Mathf.Abs(disty_hta)== 0){rate_hta=1;}
				}
					
				
				themoves_hta.Add(new Int2(tryx_hta,tryy_hta));	
				theratings_hta.Add(rate_hta);
				if (f_scene.deebug_movedecisions){Debug.Log("UP is considered a "+rate_hta);}
			}
		//DOWN
		tryx_hta = startx;tryy_hta=starty-1;

			if (fight_movement_possible(tryx_hta,tryy_hta)){
				
				if (Mathf.Abs(disty_hta)>Mathf.Abs(targety-tryy_hta)){rate_hta =3;
					if (Mathf.Abs(distx_hta)<Mathf.Abs(disty_hta)){rate_hta =4;}
				}
				else if (Mathf.Abs(disty_hta)<Mathf.Abs(targety-tryy_hta)){
					if (Mathf.Abs(distx_hta)== 0){rate_hta=0;}else{rate_hta=1;}}
					else{rate_hta =2;
						if (Mathf.Abs(distx_hta)== 2&Mathf.Abs(disty_hta)== 0){rate_hta=1;}
				}
				
				themoves_hta.Add(new Int2(tryx_hta,tryy_hta));	
				theratings_hta.Add(rate_hta);
				if (f_scene.deebug_movedecisions){Debug.Log("DOWN is considered a "+rate_hta);}
			}

			//KILLER MOVE
			//monster stands 1 point diagonally from the target and 2 players are next to it
			if (Mathf.Abs(distx_hta)==1&Mathf.Abs(disty_hta)==1&am_I_player==true){
				// Reached only when am_I_player is true and the target is diagonal. xstep and
				// ystep are ±1, and the squares (targetx-xstep,targety) and
				// (targetx,targety-ystep) are the two squares adjacent to both start and target.
				// Each branch adds a step one square further from the target along x or y, rated
				// 5.
				xstep_hta = distx_hta;
				ystep_hta = disty_hta;
				if (is_player_here(targetx-xstep_hta,targety) &is_player_here(targetx,targety-ystep_hta)){
					// At most one branch fires, tried in order, and each confirms its own added
					// square is enterable. Example: start (4,4), target (5,5): players must stand
					// at (4,5) and (5,4); with a monster at (3,5) and (3,4) enterable, (3,4) is
					// added.
					if (is_monster_here(targetx-2*xstep_hta,targety)&fight_movement_possible(targetx-2*xstep_hta,targety-ystep_hta)){
						themoves_hta.Add(new Int2(startx-xstep_hta,starty));
						theratings_hta.Add(5);
					}
					else if (is_monster_here(targetx,targety-2*ystep_hta)&fight_movement_possible(targetx-xstep_hta,targety-2*ystep_hta)){
						themoves_hta.Add(new Int2(startx,starty-ystep_hta));
						theratings_hta.Add(5);
					}
					else if (is_player_here(targetx-2*xstep_hta,targety)&fight_movement_possible(targetx-xstep_hta,targety-2*ystep_hta)){
						themoves_hta.Add(new Int2(startx,starty-ystep_hta));
						theratings_hta.Add(5);
					}
					else if (is_player_here(targetx,targety-2*ystep_hta)&fight_movement_possible(targetx-2*xstep_hta,targety-ystep_hta)){
						themoves_hta.Add(new Int2(startx-xstep_hta,starty));
						theratings_hta.Add(5);
					}
				}
			}
			else if (am_I_player==true &
				((Mathf.Abs(distx_hta)==2&Mathf.Abs(disty_hta)==1)|(Mathf.Abs(distx_hta)==1&Mathf.Abs(disty_hta)==2))){
				// On a ±2 offset, dx/2 or dy/2 is exactly ±1 and names the square between.
				// Example: start (5,5), target (7,6): (6,5) must be enterable and players must
				// stand at (7,5) and (6,6). (5,6) is added unless a player is there; in that case
				// (5,4) is added only if a player also stands at (6,4).
				if (Mathf.Abs(distx_hta)>Mathf.Abs(disty_hta)){//when monster stands left or right from attacked and wants to attack down or up
					if (fight_movement_possible(startx+distx_hta/2,starty)&is_player_here(startx+distx_hta,starty)&is_player_here(startx+distx_hta/2,starty+disty_hta)){//free spot between and players around it
						if (!is_player_here(startx,starty+disty_hta)){
							themoves_hta.Add(new Int2(startx,starty+disty_hta));
							theratings_hta.Add(5);
						}
						else if (is_player_here(startx+distx_hta/2,starty-disty_hta)){
							themoves_hta.Add(new Int2(startx,starty-disty_hta));
							theratings_hta.Add(5);
						}
					}
				}
				else{//distance in y >x:monster stands up or down from attacked and wants to attack left or right
					// Same pattern for a 1-by-2 offset, with the middle square on the y axis and a
					// sideways step to startx±distx.
					if (fight_movement_possible(startx,starty+disty_hta/2)&is_player_here(startx,starty+disty_hta)&is_player_here(startx+distx_hta,starty+disty_hta/2)){
						if (!is_player_here(startx+distx_hta,starty)){
							themoves_hta.Add(new Int2(startx+distx_hta,starty));
							theratings_hta.Add(5);
						}
						else if (is_player_here(startx-distx_hta,starty+disty_hta/2)){
							themoves_hta.Add(new Int2(startx-distx_hta,starty));
							theratings_hta.Add(5);
						}
					}
				}
			}
			else if (am_I_player==true &
				((Mathf.Abs(distx_hta)==2&Mathf.Abs(disty_hta)==0)|(Mathf.Abs(distx_hta)==0&Mathf.Abs(disty_hta)==2))){
				// Straight two-square offset with a player in between. The two ifs are
				// independent, so both sideways steps can be added. Each tests one side (no player
				// beside the start, an enterable square beside the middle player, a player beside
				// the target, no monster two squares out) and adds the step to the opposite side,
				// which must itself be enterable.
				if (Mathf.Abs(distx_hta)>Mathf.Abs(disty_hta)){//when monster stands left or right from attacked and wants to attack down or up
					if (is_player_here(startx+distx_hta/2,starty)){//a player stands between
						// A lone & does not short-circuit, so every check in these chains runs.
						// Because & binds tighter than &&, the condition reads as (first three
						// tests) && (last two).
						if (!is_player_here(startx,starty-1)& fight_movement_possible(startx+distx_hta/2,starty-1)& is_player_here(startx+distx_hta,starty-1)
							&& fight_movement_possible(startx,starty+1)& !is_monster_here(startx,starty-2)){
							themoves_hta.Add(new Int2(startx,starty+1));
							theratings_hta.Add(5);
						}
						if (!is_player_here(startx,starty+1)& fight_movement_possible(startx+distx_hta/2,starty+1)& is_player_here(startx+distx_hta,starty+1)
							&& fight_movement_possible(startx,starty-1)& !is_monster_here(startx,starty+2)){
							themoves_hta.Add(new Int2(startx,starty-1));
							theratings_hta.Add(5);
						}
					}
				}
				else if (is_player_here(startx,starty+disty_hta/2)){
					if (!is_player_here(startx-1,starty)& fight_movement_possible(startx-1,starty+disty_hta/2)& is_player_here(startx-1,starty+disty_hta)
						&& fight_movement_possible(startx+1,starty)& !is_monster_here(startx-2,starty)){
						themoves_hta.Add(new Int2(startx+1,starty));
						theratings_hta.Add(5);
					}
					if (!is_player_here(startx+1,starty)& fight_movement_possible(startx+1,starty+disty_hta/2)& is_player_here(startx+1,starty+disty_hta)
						&& fight_movement_possible(startx-1,starty)& !is_monster_here(startx+2,starty)){
						themoves_hta.Add(new Int2(startx-1,starty));
						theratings_hta.Add(5);
					}
				}
			}
			if (themoves_hta.Count>0){
				
				int highest_rating = -1;
					
				
					// Contains is checked from 5 down, so highest_rating becomes the best score
					// present. Every stored rating lies in 0 to 5, so one branch always matches.
					if (theratings_hta.Contains(5)){highest_rating = 5;}
					else if (theratings_hta.Contains(4)){highest_rating = 4;}
					else if (theratings_hta.Contains(3)){highest_rating = 3;}
						else if (theratings_hta.Contains(2)){highest_rating = 2;}
						else if (theratings_hta.Contains(1)){highest_rating = 1;}
						else if (theratings_hta.Contains(0)){highest_rating = 0;}
						
						if (f_scene.deebug_movedecisions){Debug.Log("max rating is "+highest_rating);}
						
						int selector = -1;
					// Random indices are drawn until one holds the top rating, which picks
					// uniformly among ties. The loop ends because highest_rating was read from
					// this same list.
					while (selector <0){
						int thisone = Random.Range(0,theratings_hta.Count);
						if (theratings_hta[thisone]==highest_rating){selector= thisone;}
					}
					if (f_scene.deebug_movedecisions){Debug.Log("rating I chose is  "+theratings_hta[selector]+" with movement "+(startx-themoves_hta[selector].x)+","+(starty-themoves_hta[selector].y));}
					result_hta = themoves_hta[selector];
			}
			
	return result_hta;
	}
	
	
	//choose an undead player or ally in monster range
	public int undead_playertarget(int monID,int range_min,int range_max){
		// Returns party slot 0 to 5, or ally id plus 6, for a randomly sampled undead within the
		// inclusive Manhattan range of monster monID. It returns -1 when nothing qualifying is
		// drawn, or when nobody is alive and visible or monID is out of range, which is logged as
		// an error.
		result_upt = -1;
		if (anyone_alive(false) == true&all_monsters.Count>monID){
			checkcount_upt = 0;
		// Draws at least 12 times and keeps drawing up to 200 while nothing is found. Draws after
		// a hit still run until the 12th and overwrite result_upt, so the answer is the last
		// qualifying draw. Two hundred misses return -1 even when a target exists.
		while ((result_upt < 0& checkcount_upt <200)|checkcount_upt<12){
			// Values 0 to 5 pick a party slot and higher values index active_allies_and_their_ID.
			// With 2 active allies, Random.Range(0,8) yields 0 to 7, and 6 and 7 map to entries 0
			// and 1.
			test_upt = Random.Range(0,6+active_allies_and_their_ID.Count);
			checkcount_upt++;
			if (test_upt<6){
			if (fight_playerdata[test_upt].status.Equals("alive")&players[test_upt].god_invisible==false){
				if (players[test_upt].playerfeats.Contains("UNDEAD")){
					dist_upt = Mathf.Abs(fight_playerdata[test_upt].posx-all_monsters[monID].posx)+Mathf.Abs(fight_playerdata[test_upt].posy-all_monsters[monID].posy);
					if (dist_upt<=range_max&dist_upt>=range_min){//within range
						result_upt = test_upt;
					}
				}
			}
			}
			else{
			// Allies are tested here only for the undead flag and range, not for status or
			// invisibility.
			aid_upt = active_allies_and_their_ID[test_upt-6];
			if (all_allies[aid_upt].mc.is_it_an_undead){
				dist_upt = Mathf.Abs(all_allies[aid_upt].posx-all_monsters[monID].posx)+Mathf.Abs(all_allies[aid_upt].posy-all_monsters[monID].posy);
				if (dist_upt<=range_max&dist_upt>=range_min){//within range
					result_upt = aid_upt+6;
				}
			}
			}
		}
		}
		else{Debug.LogError("should not seek for undead from monster "+monID+". players alive and visible: "+anyone_alive(false)+" and active ally Count is "+active_allies_and_their_ID.Count+" and all_monster Count is "+all_monsters.Count);}
		return result_upt;
	}
	
	
	/// <summary>
	/// Counts active undead monsters within the inclusive range of party slot pl or ally pl-6. The
	/// negated test !(d&lt;min | d&gt;max) is that inclusive bound.
	/// </summary>
	public int undead_monstertargets_in_range_of_player(int pl,int range_min,int range_max){
		result_umt = 0;
		mid_umt = -1;dist_umt = -1;xx_umt =-1;yy_umt = -1;
		if (pl<6){
			xx_umt = fight_playerdata[pl].posx;yy_umt = fight_playerdata[pl].posy;
		}
		else{xx_umt = all_allies[pl-6].posx;yy_umt = all_allies[pl-6].posy;}

		
		int max_umt = active_monsters_and_their_ID.Count;
		for (int i = max_umt-1;i>-1;i--){
				mid_umt = active_monsters_and_their_ID[i];
			if (all_monsters[mid_umt].mc.is_it_an_undead){
			dist_umt = Mathf.Abs(xx_umt-all_monsters[mid_umt].posx)+Mathf.Abs(yy_umt-all_monsters[mid_umt].posy);
			if (!(dist_umt<range_min|dist_umt>range_max)){
			result_umt++;
		}
		}
		}
		return result_umt;
	}
	/// <summary>
	/// Counterpart seen from monster monid: counts living, visible party members with the UNDEAD
	/// feat plus active undead allies within the inclusive range.
	/// </summary>
	public int undead_playertargets_in_range_of_monster(int monid,int range_min,int range_max){
		result_uptirm = 0;
		pl_uptirm = -1;aid_uptirm = -1;dist_uptirm = -1;
		
		
		pl_uptirm = 0;
		while (pl_uptirm<6){
			
			if (fight_playerdata[pl_uptirm].status.Equals("alive")&players[pl_uptirm].god_invisible==false){
				if (players[pl_uptirm].playerfeats.Contains("UNDEAD")){
					
			
					dist_uptirm = Mathf.Abs(all_monsters[monid].posx-fight_playerdata[pl_uptirm].posx)+Mathf.Abs(all_monsters[monid].posy-fight_playerdata[pl_uptirm].posy);
					if (!(dist_uptirm<range_min|dist_uptirm>range_max)){
					result_uptirm++;
			
			
						
						}
			
			
				}
			
			}
			pl_uptirm++;
			
			}
		int max_uptirm = active_allies_and_their_ID.Count-1;
		
		
		for (int i = max_uptirm;i>-1;i--){
	
		aid_uptirm =  active_allies_and_their_ID[i];
			if (all_allies[aid_uptirm].mc.is_it_an_undead){
		
			dist_uptirm = Mathf.Abs(all_monsters[monid].posx-all_allies[aid_uptirm].posx)+Mathf.Abs(all_monsters[monid].posy-all_allies[aid_uptirm].posy);
			if (!(dist_uptirm<range_min|dist_uptirm>range_max)){
				
				result_uptirm++;
			
		
		}
		}
		}
		
		return result_uptirm;
		
		
	}
	/// <summary>
	/// Lists party slots first, then ally ids plus 6, for combatants below half their maximum
	/// health and no further than range_max from pl. There is no minimum range, so pl itself is
	/// listed when it qualifies.
	/// </summary>
	public List<int> playerids_in_range_have_half_health_triggered(int pl,int range_max){
		result_pirhhh = new List<int>();
		dist_pirhhh =-1;
		casterpos_pirhhh = new Int2(-1,-1);
		if (pl<6){casterpos_pirhhh = new Int2(fight_playerdata[pl].posx,fight_playerdata[pl].posy);}
		else{casterpos_pirhhh = new Int2(all_allies[pl-6].posx,all_allies[pl-6].posy);}
										
										
		for (int tarpid = 0;tarpid<6;tarpid++){
			// Halving uses integer division: with plhpmax 15 the threshold is 7, so hp 6 qualifies
			// and hp 7 does not.
			if (fight_playerdata[tarpid].status.Equals("alive")&players[tarpid].plhpmax/2>players[tarpid].plhp){
				dist_pirhhh = Mathf.Abs(casterpos_pirhhh.x-fight_playerdata[tarpid].posx)+Mathf.Abs(casterpos_pirhhh.y-fight_playerdata[tarpid].posy);
																
				if (dist_pirhhh<=range_max){					
					result_pirhhh.Add(tarpid);
				}
			}
		}
		for (int i = active_allies_and_their_ID.Count-1;i>-1;i--){
			int aid = active_allies_and_their_ID[i];
			if (all_allies[aid].hpmax/2>all_allies[aid].hp){
				dist_pirhhh = Mathf.Abs(casterpos_pirhhh.x-all_allies[aid].posx)+Mathf.Abs(casterpos_pirhhh.y-all_allies[aid].posy);
								
								
				if (dist_pirhhh<=range_max){					
				result_pirhhh.Add(aid+6);
				}
			}
		}
		
		return result_pirhhh;
	}
	/// <summary>
	/// Same filter for monsters around castermonid. Because of the |, the caster is skipped only
	/// when exclude_caster is true.
	/// </summary>
	public List<int> monsterids_in_range_have_half_health_triggered(int castermonid,int range_max, bool exclude_caster){
		result_mirhhh = new List<int>();
		mid_mirhhh = -1;dist_mirhhh = -1;

				int mmax_mirhhh = active_monsters_and_their_ID.Count;
				
				for (int i = mmax_mirhhh-1;i>-1;i--){					
					mid_mirhhh = active_monsters_and_their_ID[i];
					
				if (!exclude_caster|mid_mirhhh!=castermonid){
				if (all_monsters[mid_mirhhh].hpmax/2>all_monsters[mid_mirhhh].hp){dist_mirhhh = Mathf.Abs(all_monsters[castermonid].posx-all_monsters[mid_mirhhh].posx)+Mathf.Abs(all_monsters[castermonid].posy-all_monsters[mid_mirhhh].posy);
					if (dist_mirhhh<=range_max){
						result_mirhhh.Add(mid_mirhhh);
					}		
					}	
				}
				}
	
		
		return result_mirhhh;
	}
	
	/// <summary>
	/// Both holy chant helpers pass fscalculator the same skill id, so the check and the removal
	/// stay paired; changing one means changing the other.
	/// </summary>
	public void dispel_all_holychants_active(){
		fscalculator.remove_any_fightspell_with_this_skillid_from_anyone(25);
	}
	public bool holychantactive(){
		return fscalculator.any_fightspell_with_this_skillid_from_anyone(25);
	}
	
	/// <summary>
	/// Counts living, visible party members and active allies at distance 1 from monster monid for
	/// which monstersnexttoplayer returns 2 or more.
	/// </summary>
	public int flanked_playertargets_next_to_monster(int monid){
		result_fpt = 0;
		pl_fpt = -1;aid_fpt = -1;dist_fpt = -1;
		
		
		pl_fpt = 0;
		while (pl_fpt<6){
			if (fight_playerdata[pl_fpt].status.Equals("alive")&players[pl_fpt].god_invisible==false){
				dist_fpt = Mathf.Abs(all_monsters[monid].posx-fight_playerdata[pl_fpt].posx)+Mathf.Abs(all_monsters[monid].posy-fight_playerdata[pl_fpt].posy);
					
					if (dist_fpt==1){
		
						int result = monstersnexttoplayer(pl_fpt);
						
						if (result>1){//more than one other monster
							
						result_fpt++;
			
						}
					}
					
				}
				
			pl_fpt++;
			
			}
			int max_fpt = active_allies_and_their_ID.Count;
		
		
		for (int i = max_fpt-1;i>-1;i--){
	
		aid_fpt =  active_allies_and_their_ID[i];
			
		
			dist_fpt = Mathf.Abs(all_monsters[monid].posx-all_allies[aid_fpt].posx)+Mathf.Abs(all_monsters[monid].posy-all_allies[aid_fpt].posy);
			
				if (dist_fpt==1){
					
					int result = monstersnexttoplayer(aid_fpt+6);
						
						if (result>1){//more than one other monster
							
						result_fpt++;
			
						}
				}
			
		}



		return result_fpt;
		
		
	}
	
	/// <summary>
	/// Like the count above, but only monsters with the attacker's picture_id are counted around
	/// each neighbour, and the bar follows the group size. With total_same_mons_including_attacker
	/// 3, the count must reach 3.
	/// </summary>
	public int mirrorflanked_playertargets_next_to_monster(int monid, int total_same_mons_including_attacker){
		result_mfpt = 0;
		pl_mfpt = -1;aid_mfpt = -1;dist_mfpt = -1;
		
		
		pl_mfpt = 0;
		while (pl_mfpt<6){
			if (fight_playerdata[pl_mfpt].status.Equals("alive")&players[pl_mfpt].god_invisible==false){
				dist_mfpt = Mathf.Abs(all_monsters[monid].posx-fight_playerdata[pl_mfpt].posx)+Mathf.Abs(all_monsters[monid].posy-fight_playerdata[pl_mfpt].posy);
					
					if (dist_mfpt==1){
		
						int result = monstersnexttoplayer_with_exact_monpicid(pl_mfpt,all_monsters[monid].mc.picture_id);
						
						if (result>total_same_mons_including_attacker-1){//more than other monsters
							
						result_mfpt++;
			
						}
					}
					
				}
				
			pl_mfpt++;
			
			}
		int max_mfpt = active_allies_and_their_ID.Count;
		
		
		for (int i = max_mfpt-1;i>-1;i--){
	
		aid_mfpt =  active_allies_and_their_ID[i];
			
		
			dist_mfpt = Mathf.Abs(all_monsters[monid].posx-all_allies[aid_mfpt].posx)+Mathf.Abs(all_monsters[monid].posy-all_allies[aid_mfpt].posy);
			
				if (dist_mfpt==1){
					
					int result = monstersnexttoplayer_with_exact_monpicid(aid_mfpt+6,all_monsters[monid].mc.picture_id);
						
						if (result>total_same_mons_including_attacker-1){//more than other monsters
							
						result_mfpt++;
			
						}
				}
			
		}
		
		return result_mfpt;
		
		
	}
	
	/// <summary>
	/// Counts active monsters at distance 1 from party slot pl or ally pl-6 for which
	/// playersnexttomonster returns 2 or more. The two loops differ only in where pl's position is
	/// read.
	/// </summary>
	public int flanked_monstertargets_next_to_player(int pl){
		
		result_fmt = 0;
		mid_fmt = -1;dist_fmt = -1;
		int max_fmt = active_monsters_and_their_ID.Count;
		if (pl<6){
		for (int i = max_fmt-1;i>-1;i--){
	
			mid_fmt =  active_monsters_and_their_ID[i];
			
		
			dist_fmt = Mathf.Abs(fight_playerdata[pl].posx-all_monsters[mid_fmt].posx)+Mathf.Abs(fight_playerdata[pl].posy-all_monsters[mid_fmt].posy);
			
					if (dist_fmt==1){
						int result = playersnexttomonster(mid_fmt);
						
						if (result>1){//more than one other player
							
						result_fmt++;
			
						}
					}
			}
			
		}
		else{
							for (int i = max_fmt-1;i>-1;i--){
	
			mid_fmt =  active_monsters_and_their_ID[i];
			
		
			dist_fmt = Mathf.Abs(all_allies[pl-6].posx-all_monsters[mid_fmt].posx)+Mathf.Abs(all_allies[pl-6].posy-all_monsters[mid_fmt].posy);
			
					if (dist_fmt==1){
						int result = playersnexttomonster(mid_fmt);
						
						if (result>1){//more than one other player
							
						result_fmt++;
			
						}
					}
			}
		}
		return result_fmt;
		
		
	}
}
