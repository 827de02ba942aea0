/*
 * Finds free grid spots for placing combatants, draws allies and monsters with their condition
 * overlays and hit-point bars on SpriteTile layers, and turns demon allies into monsters. The spot
 * finders, is_monster_here and is_player_here all meet in fight_movement_possible, which combines
 * arena bounds, occupancy and tile walkability. Drawing a combatant sets its sprite on layer 2 and
 * then refreshes its condition layers; the condition refresh ends by refreshing the hit-point bar
 * on layer 7. All methods share the all_monsters and all_allies arrays and the
 * active_*_and_their_ID lists, which map active slots to indices in those arrays, plus
 * fight_playerdata for the six party slots.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SpriteTile;


public partial class FightCalculationsClass : MonoBehaviour 
{
	/// <summary>
	/// Returns a random walkable spot on the outer ring of the grid, or (-1,-1) if there is none.
	/// Special arenas delegate to the arena manager instead of scanning.
	/// </summary>
	public Int2 any_edge_spot_for_mon () 
	{
		Int2 result = new Int2 (-1, -1);

		if (f_scene.this_is_MIN_based_specialarena)
		{
			result = f_scene.arenaMgr.mob_edge_position_for_arena (true);
		}
		else
		{
			List<Int2> resultcoords = new List<Int2>();
			// Scans the top and bottom rows across the range 1..arenasize_x. The next loop scans
			// the left and right columns, so a walkable corner is added twice and is twice as
			// likely to be picked.
			for (int i = 1; i < arenasize_x + 1; i++) 
			{
				int j = 1;
				if (fight_movement_possible(i,j))
				{
					resultcoords.Add(new Int2(i,j));
				}
				j = arenasize_y;
				if (fight_movement_possible(i,j))
				{
					resultcoords.Add(new Int2(i,j));
				}
			}
			for (int j = 1; j < arenasize_y + 1; j++) 
			{
				int i = 1;
				if (fight_movement_possible(i,j))
				{
					resultcoords.Add(new Int2(i,j));
				}
				i = arenasize_x;
				if (fight_movement_possible(i,j))
				{
					resultcoords.Add(new Int2(i,j));
				}
			}

			if (resultcoords.Count > 0) 
			{
				result = resultcoords[UnityEngine.Random.Range(0, resultcoords.Count)];
			}
		}

		return result;
	}

	/// <summary>
	/// Widens the search ring by ring: distance_coords[1] offsets are tried around every alive,
	/// visible party member and active ally, and distance_coords[2], [3] and [4] are tried only
	/// while no free spot has been found. A spot reachable from several combatants is listed once
	/// per combatant, which weights the random pick toward it. Returns (-1,-1) if all four rings
	/// are empty; a ring key that is missing and actually reached throws from the Dictionary
	/// indexer.
	/// </summary>
	public Int2 any_spot_close_to_players (Dictionary<int, List<Int2>> distance_coords, bool see_invisible) 
	{
		bool seeinvisible = see_invisible;
		Int2 result = new Int2 (-1, -1);
		List<Int2> resultcoords = new List<Int2>();
		int checkx = 0;
		int checky = 0;
		int numberAllies = active_allies_and_their_ID.Count;

		foreach (Int2 d in distance_coords[1])
		{
			for (int i = 0; i < 6; i++) 
			{
				// Players flagged god_invisible are skipped on this first ring unless
				// see_invisible is set; the wider rings below skip them unconditionally.
				if (fight_playerdata[i].status.Equals ("alive") & (!players[i].god_invisible | seeinvisible == true))
				{
					checkx = fight_playerdata[i].posx + d.x;
					checky = fight_playerdata[i].posy + d.y;
					if (fight_movement_possible(checkx,checky))
					{
						resultcoords.Add(new Int2(checkx,checky));
					}
				}
			}
			for (int i = 0; i < numberAllies; i++) 
			{
				if (all_allies[active_allies_and_their_ID[i]].status.Equals ("alive"))
				{
					checkx = all_allies[active_allies_and_their_ID[i]].posx + d.x;
					checky = all_allies[active_allies_and_their_ID[i]].posy + d.y;
					if (fight_movement_possible(checkx,checky))
					{
						resultcoords.Add(new Int2(checkx,checky));
					}
				}
			}
		}

		if (resultcoords.Count < 1) 
		{
			foreach (Int2 d in distance_coords[2])
			{
				for (int i = 0; i < 6; i++) 
				{
					if (fight_playerdata[i].status.Equals ("alive") & !players[i].god_invisible)
					{
						checkx = fight_playerdata[i].posx + d.x;
						checky = fight_playerdata[i].posy + d.y;
						if (fight_movement_possible(checkx,checky))
						{
							resultcoords.Add(new Int2(checkx,checky));
						}
					}
				}
				for (int i = 0; i < numberAllies; i++) 
				{
					if (all_allies[active_allies_and_their_ID[i]].status.Equals ("alive"))
					{
						checkx = all_allies[active_allies_and_their_ID[i]].posx + d.x;
						checky = all_allies[active_allies_and_their_ID[i]].posy + d.y;
						if (fight_movement_possible(checkx,checky))
						{
							resultcoords.Add(new Int2(checkx,checky));
						}
					}
				}
			}

			if (resultcoords.Count < 1) 
			{
				foreach (Int2 d in distance_coords[3])
				{
					for (int i = 0; i < 6; i++) 
					{
						if (fight_playerdata[i].status.Equals ("alive") & !players[i].god_invisible)
						{
							checkx = fight_playerdata[i].posx + d.x;
							checky = fight_playerdata[i].posy + d.y;
							if (fight_movement_possible(checkx,checky))
							{
								resultcoords.Add(new Int2(checkx,checky));
							}
						}
					}
					for (int i = 0; i < numberAllies; i++) 
					{
						if (all_allies[active_allies_and_their_ID[i]].status.Equals ("alive"))
						{
							checkx = all_allies[active_allies_and_their_ID[i]].posx + d.x;
							checky = all_allies[active_allies_and_their_ID[i]].posy + d.y;
							if (fight_movement_possible(checkx,checky))
							{
								resultcoords.Add(new Int2(checkx,checky));
							}
						}
					}
				}

				if (resultcoords.Count < 1) 
				{
					foreach (Int2 d in distance_coords[4])
					{
						for (int i = 0; i < 6; i++) 
						{
							if (fight_playerdata[i].status.Equals ("alive") & !players[i].god_invisible)
							{
								checkx = fight_playerdata[i].posx + d.x;
								checky = fight_playerdata[i].posy + d.y;
								if (fight_movement_possible(checkx,checky))
								{
									resultcoords.Add(new Int2(checkx,checky));
								}
							}
						}
						for (int i = 0; i < numberAllies; i++) 
						{
							if (all_allies[active_allies_and_their_ID[i]].status.Equals ("alive"))
							{
								checkx = all_allies[active_allies_and_their_ID[i]].posx + d.x;
								checky = all_allies[active_allies_and_their_ID[i]].posy + d.y;
								if (fight_movement_possible(checkx,checky))
								{
									resultcoords.Add(new Int2(checkx,checky));
								}
							}
						}
					}
				}
			}
		}
		
		if (resultcoords.Count > 0) 
		{
			result = resultcoords[UnityEngine.Random.Range(0, resultcoords.Count)];
		}

		return result;
	}
	
	/// <summary>
	/// Uses the same ring-by-ring widening as any_spot_close_to_players, but around active monsters
	/// only. It does not check their status or hp, so every entry in the active list counts.
	/// </summary>
	public Int2 any_spot_close_to_monsters (Dictionary<int, List<Int2>> distance_coords) 
	{
		Int2 result = new Int2 (-1, -1);
		List<Int2> resultcoords = new List<Int2>();
		int checkx = 0;
		int checky = 0;
		int number_of_active_monsters = active_monsters_and_their_ID.Count;
		
		foreach (Int2 d in distance_coords[1])
		{
			for (int i = 0; i < number_of_active_monsters; i++) 
			{
				checkx = all_monsters[active_monsters_and_their_ID[i]].posx + d.x;
				checky = all_monsters[active_monsters_and_their_ID[i]].posy + d.y;
				if (fight_movement_possible(checkx,checky))
				{
					resultcoords.Add(new Int2(checkx,checky));
				}
			}
		}
		
		if (resultcoords.Count < 1) 
		{
			foreach (Int2 d in distance_coords[2])
			{
				for (int i = 0; i < number_of_active_monsters; i++) 
				{
					checkx = all_monsters[active_monsters_and_their_ID[i]].posx + d.x;
					checky = all_monsters[active_monsters_and_their_ID[i]].posy + d.y;
					if (fight_movement_possible(checkx,checky))
					{
						resultcoords.Add(new Int2(checkx,checky));
					}
				}
			}
			
			if (resultcoords.Count < 1) 
			{
				foreach (Int2 d in distance_coords[3])
				{
					for (int i = 0; i < number_of_active_monsters; i++) 
					{
						checkx = all_monsters[active_monsters_and_their_ID[i]].posx + d.x;
						checky = all_monsters[active_monsters_and_their_ID[i]].posy + d.y;
						if (fight_movement_possible(checkx,checky))
						{
							resultcoords.Add(new Int2(checkx,checky));
						}
					}
				}
				
				if (resultcoords.Count < 1) 
				{
					foreach (Int2 d in distance_coords[4])
					{
						for (int i = 0; i < number_of_active_monsters; i++) 
						{
							checkx = all_monsters[active_monsters_and_their_ID[i]].posx + d.x;
							checky = all_monsters[active_monsters_and_their_ID[i]].posy + d.y;
							if (fight_movement_possible(checkx,checky))
							{
								resultcoords.Add(new Int2(checkx,checky));
							}
						}
					}
				}
			}
		}
		
		if (resultcoords.Count > 0) 
		{
			result = resultcoords[UnityEngine.Random.Range(0, resultcoords.Count)];
		}
		
		return result;
	}
	
	/// <summary>
	/// Checks every active monster without looking at hp, so a monster still in the active list
	/// blocks its spot.
	/// </summary>
	bool is_monster_here (int spot_x, int spot_y) 
	{
		bool result = false;
		int numberOfActiveMonsters = active_monsters_and_their_ID.Count;
		for (int i = 0; i < numberOfActiveMonsters; i++) 
		{
			int index_in_allmon = active_monsters_and_their_ID [i];
			if (all_monsters [index_in_allmon].posx == spot_x & all_monsters [index_in_allmon].posy == spot_y) 
			{
				result = true;
			}
		}
		return result;
	}
	
	/// <summary>
	/// Only alive party members and alive active allies occupy a spot, so a fallen combatant's
	/// square counts as free.
	/// </summary>
	bool is_player_here (int spot_x, int spot_y) 
	{
		bool result = false;
		for (int i = 0; i < 6; i++) 
		{
			if (fight_playerdata [i].status.Equals ("alive") && fight_playerdata [i].posx == spot_x & fight_playerdata [i].posy == spot_y) 
			{
				result = true;
			}
		}
		int numberOfActiveAllies = active_allies_and_their_ID.Count;
		for (int i = 0; i < numberOfActiveAllies; i++) 
		{
			if (all_allies [active_allies_and_their_ID[i]].status.Equals ("alive") && all_allies[active_allies_and_their_ID[i]].posx == spot_x & all_allies[active_allies_and_their_ID[i]].posy == spot_y) 
			{
				result = true;
			}
		}
		
		return result;
	}
	
	public void update_all_monsterhpbars () 
	{
		int numberOfActiveMonsters = active_monsters_and_their_ID.Count;
		for (int i = 0; i < numberOfActiveMonsters; i++) 
		{
			update_mon_hpbar (active_monsters_and_their_ID [i]);
		}
	}

	/// <summary>
	/// Takes a slot in active_allies_and_their_ID, not an all_allies index. It draws the sprite on
	/// layer 2 and then refreshes the overlays and hp bar through update_allyconditions.
	/// </summary>
	public void draw_ally_using_ACTIVEID (int ID_in_activedirectory)
	{
		if (active_allies_and_their_ID.Count > ID_in_activedirectory)
		{
			int index_in_all_allies_array = active_allies_and_their_ID[ID_in_activedirectory];
			Tile.SetTile (new Int2 (all_allies [index_in_all_allies_array].posx, all_allies [index_in_all_allies_array].posy), 2, 6, all_allies [index_in_all_allies_array].picid);
			
			update_allyconditions (index_in_all_allies_array);
		}
		else
		{
			Debug.LogError("cannot process ally with activedirectory array id [" + ID_in_activedirectory + "], array Count total is only " + active_allies_and_their_ID.Count);
		}
	}

	/// <summary>
	/// Mirrors draw_ally_using_ACTIVEID for monsters: it resolves the active slot to the
	/// all_monsters index, draws on layer 2 and then calls update_monsterconditions.
	/// </summary>
	public void draw_monster_using_ACTIVEID (int ID_in_activedirectory)
	{
		if (active_monsters_and_their_ID.Count > ID_in_activedirectory)
		{
			int index_in_all_monster_array = active_monsters_and_their_ID[ID_in_activedirectory];
			Tile.SetTile (new Int2 (all_monsters [index_in_all_monster_array].posx, all_monsters [index_in_all_monster_array].posy), 2, 6, all_monsters [index_in_all_monster_array].picid);
			
			update_monsterconditions (index_in_all_monster_array);
		}
		else
		{
			Debug.LogError("cannot process monster with activedirectory array id " + ID_in_activedirectory + "], array Count total is only " + active_monsters_and_their_ID.Count);
		}
	}

	/// <summary>
	/// Each condition owns one layer: cold on 3, poison on 4, stun on 5, bleed on 6 and the
	/// marked-target marker on 9. Each layer is set when its effect is active and deleted
	/// otherwise, so stale icons clear on the next call. A monster with hp below 1 is left
	/// untouched, and its hp bar is then not refreshed here.
	/// </summary>
	public void update_monsterconditions (int mid) 
	{
		if (all_monsters.Count <= mid)
		{
			Debug.LogError("trying to update monsterconditions for invalid mid: " + mid);
			return;
		}

		if (all_monsters[mid].hp >= 1)
		{
			int px = all_monsters [mid].posx;
			int py = all_monsters [mid].posy;
			
			if (all_monsters [mid].coldeffect > 0) 
			{
				Tile.SetTile (new Int2 (px, py), 3, 11, 23);
			} 
			else 
			{
				Tile.DeleteTile (new Int2 (px, py), 3);
			}
			
			if (all_monsters [mid].poisonticker > 0) 
			{
				Tile.SetTile (new Int2 (px, py), 4, 11, 24);
			} 
			else 
			{
				Tile.DeleteTile (new Int2 (px, py), 4);
			}
			
			// An unknown stuntype only logs a warning and leaves layer 5 as it was, so an earlier
			// stun icon stays.
			if (all_monsters [mid].stunticker > 0) 
			{
				if (all_monsters [mid].stuntype.Equals ("stunned") | all_monsters [mid].stuntype.Equals("gripstunned")) 	
				{
					Tile.SetTile (new Int2 (px, py), 5, 11, 21);
				} 
				else if (all_monsters [mid].stuntype.Equals ("asleep")) 	
				{
					Tile.SetTile (new Int2 (px, py), 5, 11, 22);
				} 
				else if (all_monsters [mid].stuntype.Equals ("paralysed")) 	
				{
					Tile.SetTile (new Int2 (px, py), 5, 11, 26);
				}
				else
				{
					Debug.LogWarning("unsupported stuntype: " + all_monsters [mid].stuntype);
				}
			}
			else 
			{
				Tile.DeleteTile (new Int2 (px, py), 5);
			}
			
			if (all_monsters [mid].bleedeffect > 0) 
			{
				Tile.SetTile (new Int2 (px, py), 6, 11, 20);
			} 
			else 
			{
				Tile.DeleteTile (new Int2 (px, py), 6);
			}

			if (f_scene.marked_target_monid == mid)
			{
				Tile.SetTile (new Int2 (px, py), 9, 11, 131);
			}
			else
			{
				Tile.DeleteTile(new Int2(px, py), 9);
			}
		
			update_mon_hpbar (mid);
		}
	}

	/// <summary>
	/// Sets both hpmax and hp to the given value, so the ally ends at full health on the new scale.
	/// allyID indexes all_allies directly, not the active list.
	/// </summary>
	public void override_ally_hp (int allyID, int hp, bool and_draw) 
	{
		if (all_allies.Count > allyID)
		{
			all_allies [allyID].hpmax = hp;
			all_allies [allyID].hp = hp;

			if (and_draw)
			{
				draw_ally_using_ALLALLYID (allyID);
				update_ally_hpbar (allyID);
			}
		}
		else
		{
			Debug.LogError("should not have used ally ID " + allyID);
		}
	}

	/// <summary>
	/// Counts entries in the active ally list whose picture_id matches one of four values. hp and
	/// status are not checked.
	/// </summary>
	public int how_many_golem_allies_alive ()
	{
		int result = 0;
		int aid = -1;

		for (int i = active_allies_and_their_ID.Count - 1; i > -1; i--) 
		{
			aid = active_allies_and_their_ID[i];
			if (all_allies[aid].mc.picture_id == 68 |
			    all_allies[aid].mc.picture_id == 305 |
			    all_allies[aid].mc.picture_id == 216 |
			    all_allies[aid].mc.picture_id == 69)
			{
				result++;
			}
		}

		return result;
	}

	public int how_many_demon_allies_alive ()
	{
		int result = 0;
		int aid = -1;
		
		for (int i = active_allies_and_their_ID.Count - 1; i > -1; i--) 
		{
			aid = active_allies_and_their_ID[i];
			if (all_allies[aid].mc.picture_id == 254 | all_allies[aid].mc.picture_id == 253 | all_allies[aid].mc.picture_id == 252)
			{
				result++;
			}
		}
		
		return result;
	}

	/// <summary>
	/// Replaces each matching demon ally with a new monster at the same position and carries its
	/// current and maximum hp over. Walking the active list from the end keeps the indices still to
	/// be visited valid when remove_an_ally shrinks the list.
	/// </summary>
	public void turn_all_demons_against_party () 
	{
		int aid = -1;
		int hp = 0;
		int hpmax = 0;

		int mtype = 133; //default is DemonMage
		Int2 mpos = new Int2(-1, -1);

		for (int i = active_allies_and_their_ID.Count - 1; i > -1; i--) 
		{
			aid = active_allies_and_their_ID[i];
			if (all_allies[aid].mc.picture_id == 254 | all_allies[aid].mc.picture_id == 253 | all_allies[aid].mc.picture_id == 252)
			{
				hp = all_allies[aid].hp;
				hpmax = all_allies[aid].hpmax;
				mpos = new Int2(all_allies[aid].posx, all_allies[aid].posy);

				if (all_allies[aid].mc.picture_id == 253) //demon berserker
				{
					mtype = 150;
				}
				else if (all_allies[aid].mc.picture_id == 252) //demon man
				{
					mtype = 149;
				}
				else
				{
					mtype = 133;
				}
				
				remove_an_ally(aid);

				// The next lines treat the last entry of all_monsters as the monster just added,
				// so the hp copy and the bar update both depend on add_monster appending.
				f_scene.add_monster(mtype, false, true, mpos.x, mpos.y, 1, true, false, true);
				//switch to hp values if demon was severely wounded
				f_scene.calculator.all_monsters[f_scene.calculator.all_monsters.Count -1].hp = hp;
				f_scene.calculator.all_monsters[f_scene.calculator.all_monsters.Count -1].hpmax = hpmax;

				//update hpbar
				f_scene.calculator.update_mon_hpbar(f_scene.calculator.all_monsters.Count -1);
			}
		}
	}

	/// <summary>
	/// Uses the same layer scheme as update_monsterconditions, except that layer 9 always gets tile
	/// 282 for allies instead of depending on the marked target. An ally with hp below 1 is
	/// skipped.
	/// </summary>
	public void update_allyconditions (int aid) 
	{
		if (all_allies.Count <= aid)
		{
			Debug.LogError("trying to update allyconditions for invalid aid: " + aid);
			return;
		}

		if (all_allies[aid].hp >= 1)
		{
			int px = all_allies [aid].posx;
			int py = all_allies [aid].posy;

			if (all_allies [aid].coldeffect > 0) 
			{
				Tile.SetTile (new Int2 (px, py), 3, 11, 23);
			}
			else
			{
				Tile.DeleteTile(new Int2(px, py), 3);
			}
		
			if (all_allies [aid].poisonticker > 0) 
			{
				Tile.SetTile (new Int2 (px, py), 4, 11, 24);
			} 
			else 
			{
				Tile.DeleteTile (new Int2 (px, py), 4);
			}
		
			if (all_allies [aid].stunticker > 0) 
			{
				if (all_allies [aid].stuntype.Equals ("stunned") | all_allies [aid].stuntype.Equals("gripstunned")) 	
				{
					Tile.SetTile (new Int2 (px, py), 5, 11, 21);
				} 
				else if (all_allies [aid].stuntype.Equals ("asleep")) 	
				{
					Tile.SetTile (new Int2 (px, py), 5, 11, 22);
				}
				else if (all_allies [aid].stuntype.Equals ("paralysed")) 	
				{
					Tile.SetTile (new Int2 (px, py), 5, 11, 26);
				}
				else
				{
					Debug.LogWarning("unsupported stuntype: " + all_allies [aid].stuntype);
				}
			} 
			else 
			{
				Tile.DeleteTile (new Int2 (px, py), 5);
			}
		
			if (all_allies [aid].bleedeffect > 0) 
			{
				Tile.SetTile (new Int2 (px, py), 6, 11, 20);
			} 
			else 
			{
				Tile.DeleteTile (new Int2 (px, py), 6);
			}

			Tile.SetTile (new Int2 (px, py), 9, 11, 282);
		
			update_ally_hpbar (aid);
		}
	}

	/// <summary>
	/// Ally bars are always shown, unlike monster bars. The percentage is mapped onto tiles
	/// 201..214; for example, hp 50 of 100 gives 50*13/100 = 6, so tile 207, and full hp gives 214.
	/// Max(1, hpmax) avoids division by zero.
	/// </summary>
	public void update_ally_hpbar (int aid) 
	{
		if (all_allies.Count <= aid)
		{
			Debug.LogError("trying to update hpbar for invalid aid: " + aid);
			return;
		}

		Tile.SetTile (new Int2 (all_allies [aid].posx, all_allies [aid].posy), 7, 11, Mathf.Min (214, Mathf.Max(201, 201 + (all_allies [aid].hp * 100 / Mathf.Max (1, all_allies [aid].hpmax)) * 13 / 100)));
	}
	                        
	/// <summary>
	/// Sums monsterhealth_revealboost over all active fight spells; with no spells the result is 0.
	/// </summary>
	int what_is_healthreveal_boost ()
	{
		int result = 0;

		for (int i = 0; i < active_fightspells.Count; i++) 
		{
			result += active_fightspells[i].monsterhealth_revealboost;
		}

		return result;
	}

	/// <summary>
	/// A monster's bar appears only if some alive party member's lore-based impact, plus the spell
	/// boost, beats the monster's reading difficulty. Otherwise, or when the monster has hp below
	/// 1, layer 7 is cleared.
	/// </summary>
	public void update_mon_hpbar (int mid) 
	{
		if (all_monsters.Count <= mid)
		{
			Debug.LogError("trying to update hpbar for invalid mid: " + mid);
			return;
		}

		int x = all_monsters [mid].posx;
		int y = all_monsters [mid].posy;
		bool emptybar = true;
		bool onlygrey = false;
		// hpratio starts above 1000 so every alive player is tried until one reveals the bar. For
		// hp not above hpmax the stored ratio is at most 100, which stops further players from
		// being evaluated.
		int hpratio = 1001;

		int healthreveal_boost = what_is_healthreveal_boost();

		for (int i = 0; i < 6; i++) 
		{
			if (fight_playerdata[i].status.Equals("alive") & hpratio > 1000)
			{
				// Chebyshev distance, so diagonal neighbours count as distance 1.
				int dist = Mathf.Max(Mathf.Abs(x - fight_playerdata[i].posx), Mathf.Abs(y - fight_playerdata[i].posy));
				int loreskill = Mathf.Max(8, players[i].what_is_skill_prof (32, true));
				// Lore skill is at least 8, and each step beyond the first costs 11. At distance 1
				// with skill 8 the impact is 29; at distance 3 it is 21+8-22 = 7.
				int impactatthisdistance = 21 + (loreskill) -(11 * (dist - 1));
				
				
				int mtype = all_monsters[mid].monstertype;
				int complexitytobeat = all_monsters[mid].mc.hp_read_difficulty;
				int monskilled = party.how_many_monsterkills(mtype);
				// Kills lower the difficulty by a factor of 0.98 per five kills. For example, 50
				// kills gives 0.98^10 ≈ 0.817, so difficulty 20 becomes (int)16.3 = 16; it never
				// drops below 1.
				float factor = Mathf.Pow(0.98f, (float)monskilled / 5f);
				int realcomplexity = Mathf.Max(1, (int)((float)complexitytobeat * factor));
				
				if (impactatthisdistance + healthreveal_boost > realcomplexity)
				{
					emptybar = false;
					onlygrey = false;
					hpratio = all_monsters [mid].hp * 100 / Mathf.Max (1, all_monsters [mid].hpmax);
				}
				else if (impactatthisdistance + healthreveal_boost > 0)
				{
					onlygrey = true;
				}
			}
		}

		if (emptybar == true | all_monsters [mid].hp < 1)
		{
			Tile.DeleteTile (new Int2 (x, y), 7);
		}
		else if (onlygrey == true)
		{
			Tile.SetTile (new Int2 ( x, y), 7, 11, 200);
		}
		else
		{
			// Uses the same 201..214 mapping as ally bars. For example, 30% gives 201 + 3 = 204,
			// and the clamp keeps hp above hpmax from going past 214.
			int pic = 201 + hpratio * 13 / 100;
			pic = Mathf.Min (214, Mathf.Max (201, pic));
			
			Tile.SetTile (new Int2 ( x, y), 7, 11, pic);
		}
	}

	/// <summary>
	/// A spot is walkable when it is inside the bounds, no active monster or alive party member or
	/// ally is on it, and neither its background tile (layer 0) nor its foreground tile (layer 1)
	/// is marked unwalkable. A tile value of -1 means no tile and does not block.
	/// </summary>
	public bool fight_movement_possible (int spot_x, int spot_y) 
	{
		bool result = false;
		// Normal fights accept coordinates 1..arenasize inclusive. Special arenas subtract
		// instead, so with arenasize_x 10 only x 1..8 passes.
		int extra_if_not_arenafight = 1;
		if (f_scene.this_is_MIN_based_specialarena == true)
		{
			extra_if_not_arenafight = -1;
		}
		if (spot_x > 0 & spot_y > 0 & spot_x < arenasize_x + extra_if_not_arenafight & spot_y < arenasize_y + extra_if_not_arenafight)
		{
			result = true;
			
			if (is_monster_here (spot_x, spot_y)) 
			{
				result = false;
			}
			
			if (is_player_here (spot_x, spot_y)) 
			{
				result = false;
			}

			TileInfo bg_tile = Tile.GetTile (new Int2 (spot_x, spot_y), 0);
			TileInfo fg_tile = Tile.GetTile (new Int2 (spot_x, spot_y), 1);

			if (bg_tile.tile != -1 && !tile_parameters.give_tile_walkproperty(bg_tile.set, bg_tile.tile))
			{
				result = false;
			}
			
			if (fg_tile.tile != -1 && !tile_parameters.give_tile_walkproperty(fg_tile.set, fg_tile.tile))
			{
				result = false;
			}

			return result;
		} 
		else 
		{
			return false;
		}
	}

	/// <summary>
	/// Pairs consecutive arguments into coordinates: (1,0,0,1) becomes [(1,0),(0,1)]. A trailing
	/// unpaired value is dropped.
	/// </summary>
	private List<Int2> create_Int2list (params int[] intlist)
	{
		List<Int2> result = new List<Int2>();
		int first = 0;
		bool doing_first = true;
		foreach (int i in intlist)
		{
			if (doing_first)
			{
				first = i;
			}
			else
			{
				result.Add(new Int2(first, i));
			}
			doing_first = !doing_first;
		}
		return result;
	}

	private List<int> create_intlist (params int[] intlist)
	{
		List<int> result = new List<int>();
		foreach (int i in intlist)
		{
			result.Add(i);
		}
		return result;
	}
	
	private List<string> create_list (params string[] stringlist)
	{
		List<string> result = new List<string>();
		foreach (string s in stringlist)
		{
			result.Add(s);
		}
		return result;
	}
	
	/// <summary>
	/// Groups grid spots and keeps centre as their integer mean, recomputed after every addition.
	/// </summary>
	public class cluster {
		public Int2 centre;
		public List<Int2> spots = new List<Int2> ();
		public cluster () {
			spots = new List<Int2> ();
			centre = new Int2 (0, 0);
		}
		public cluster (Int2 firstone) {
			spots = new List<Int2> ();
			spots.Add (new Int2(firstone.x, firstone.y));
			centre = new Int2 (0, 0);
			recalc_centre ();
		}
		public void expand_and_recalc (Int2 next) {
			spots.Add (new Int2(next.x, next.y));
			recalc_centre ();
		}
		/// <summary>
		/// Integer division truncates, so spots (1,1) and (2,4) give centre (1,2). An empty cluster
		/// keeps centre (0,0).
		/// </summary>
		public void recalc_centre () {
			centre = new Int2 (0, 0);
			int sumx = 0;
			int sumy = 0;
			int sum = 0;
			for (int i = 0; i < spots.Count; i++) 
			{
				sumx += spots[i].x;
				sumy += spots[i].y;
				sum++;
			}
			if (sum > 0) 
			{
				centre = new Int2(sumx / sum, sumy / sum);
			}
		}
	}
	
	/// <summary>
	/// Concatenating with "" turns a null atype into a non-null string, so type is never null.
	/// </summary>
	public class playeractivityinstance
	{
		public string type;
		public bool success;
		public int dam;
		
		public playeractivityinstance (string atype, bool asuccess, int adam)
		{
			type = ""+atype;
			success = asuccess;
			dam = adam;
		}
		public playeractivityinstance (string atype)
		{
			type = ""+atype;
			success = false;
			dam = 0;
		}
	}
	
	/// <summary>
	/// Pairs a player slot with an ability id.
	/// </summary>
	private class ability_raises
	{
		public int pl;
		public int ability_id;
		public ability_raises (int player, int ID)
		{
			pl = player;
			ability_id = ID;
		}
	}
}
