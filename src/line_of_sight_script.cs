/*
 * Computes per-tile light levels and line-of-sight visibility on a SpriteTile map, and draws or
 * clears veil tiles on layer 13 to show the result. initiate_my_stuff must run before any
 * visibility call: it reads TileParameters from DM, precomputes relative Bresenham paths and fills
 * the map-note colour table. initiate_visibility_from_position then resets the "x,y"-keyed score
 * and flag dictionaries for a square window. It scores rings outward from the viewer and finishes
 * with a neighbour-based override; is_this_tile_visible and all_visible_tiles only read those
 * flags. Lighting is separate: initiate_lightarray sums the static light sources into a base grid,
 * and calculate_lighteffect lays the party light or daylight over a window of a working copy.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using SpriteTile;

public class line_of_sight_script : MonoBehaviour {

	/// <summary>
	/// Must carry a TileParameters component; initiate_my_stuff copies it into tile_parameters,
	/// which every lookthrough query uses.
	/// </summary>
	public GameObject DM;
	/// <summary>
	/// Only is_lighting_layer_active is read, by is_this_tile_visible.
	/// </summary>
	public WorldInput w_scene;
	/// <summary>
	/// Half-width and half-height of the square visibility window in tiles. Zero is replaced by 17
	/// and 12 in initiate_my_stuff, and the larger of the two bounds the ring recursion.
	/// </summary>
	public int visibilityrange_x;
	public int visibilityrange_y;
	
	/// <summary>
	/// Each tile's own blocking score, the sum of its layer 0 and layer 1 lookthrough values; a
	/// path whose tiles sum to 100 or more hides the tile beyond it.
	/// </summary>
	private Dictionary<string, int> visibility_scores = new Dictionary<string, int>();
	/// <summary>
	/// True means visible. A tile with no key is treated as not visible.
	/// </summary>
	private Dictionary<string, bool> visibility_flags = new Dictionary<string, bool>();
	
	/// <summary>
	/// Maps a relative offset "dx,dy" to the tiles strictly between it and (0,0), with both ends
	/// excluded; filled once in initiate_my_stuff.
	/// </summary>
	public Dictionary<string, List<Int2>> bresenham_list_of_relevant_lineofsight_by_coord = new Dictionary<string, List<Int2>>();
	
	/// <summary>
	/// Inclusive window bounds shared by initiate_visibility_from_position, the ring pass and the
	/// override. all_visible_tiles also overwrites them.
	/// </summary>
	private int xtilecoord_start;
	private int xtilecoord_end;
	private int ytilecoord_start;
	private int ytilecoord_end;
	private TileParameters tile_parameters;

	public bool light_array_initiated;
	public List<LightsourceClass> lightsources;
	/// <summary>
	/// Indexed [x][y] over 0..mapsize inclusive. Base holds the summed static lights, and current
	/// holds base plus the party light.
	/// </summary>
	List<List<int>> lightfactors_base;
	List<List<int>> lightfactors_current;
	/// <summary>
	/// Inclusive grid bounds that process_lightsource clips against.
	/// </summary>
	int minx;
	int maxx;
	int miny;
	int maxy;
	int mapsize_x; int mapsize_y;
	bool vis;
	int xr; int yr;

	TileInfo highlight_tile;
	TileInfo light_tile;
	Int2 test_avt;
	Int2 testspot;
	TileInfo testbg_tile;
	TileInfo testfg_tile;
	TileInfo doorchest_tile;
	List<Int2> result_avt = new List<Int2>();
	List<Int2> relative_dependents;
	Int2 coords;
	/// <summary>
	/// Scratch "x,y" key reused by both is_this_tile_visible and the ring pass.
	/// </summary>
	string caller = string.Empty;
	private Dictionary<string,TileInfo>  highlight_tile_for_mapnotetype = new Dictionary<string,TileInfo>();

	/// <summary>
	/// Reallocated on every call, so a list already returned to a caller is not changed by later
	/// calls.
	/// </summary>
	List<List<int>> result_cle = new List<List<int>>();


	/// <summary>
	/// Allocates zeroed grids, adds every light source into base additively, so overlapping lights
	/// stack, then copies base into current.
	/// </summary>
	public void initiate_lightarray() {
		light_array_initiated = true;
		minx = 0;
		maxx = Tile.GetMapSize().x;
		miny = 0;
		maxy = Tile.GetMapSize().y;
		
		lightfactors_base = new List<List<int>>();
		lightfactors_current = new List<List<int>>();
		// The grids use maxx + 1 columns and maxy + 1 rows to match the inclusive bounds checked
		// in process_lightsource.
		for (int x = 0; x < maxx + 1; x ++) {
			lightfactors_base.Add(new List<int>());
			lightfactors_current.Add(new List<int>());
			for (int y = 0; y < maxy + 1; y ++) {
				lightfactors_base[x].Add(0);
				lightfactors_current[x].Add(0);
			}
		}
		
		foreach (LightsourceClass ls in lightsources) {
			process_lightsource(ls.posx, ls.posy, ls.intensity, true);
		}
		
		for (int x = 0; x < maxx + 1; x ++) {
			for (int y = 0; y < maxy + 1; y ++) {
				lightfactors_current[x][y] = lightfactors_base[x][y];
			}
		}

	}


	/// <summary>
	/// Returns the light values of the window posx-spreadleft..posx+spreadright by
	/// posy-spreaddown..posy+spreadup, as a list of columns in ascending x, each holding y values
	/// in ascending order. Indices are not clamped, so callers must keep the window inside the
	/// grid.
	/// </summary>
	public List<List<int>> calculate_lighteffect(int posx, int posy, int partylight, int spreadleft, int spreadright, int spreadup, int spreaddown, bool daylight) {
		if (!light_array_initiated) {
			initiate_lightarray ();
			Debug.Log ("had to force lightarray init, was not called prior to calc being called");
		}
		result_cle = new List<List<int>>();
		// The window is first restored to base so that the party light from an earlier call does
		// not build up, and then the party light is added on top.
		if (!daylight) {
			for (int x = posx - spreadleft; x < posx + spreadright + 1; x ++) {
				for (int y = posy - spreaddown; y < posy + spreadup + 1; y ++) {
					lightfactors_current[x][y] = lightfactors_base[x][y];
				}
			}
			process_lightsource(posx, posy, partylight, false);
		} else {
			// Daylight sets every window tile to a flat 100 and adds no party light.
			for (int x = posx - spreadleft; x < posx + spreadright + 1; x ++) {
				for (int y = posy - spreaddown; y < posy + spreadup + 1; y ++) {
					lightfactors_current[x][y] = 100;
				}
			}
		}
		for (int x = posx - spreadleft; x < posx + spreadright + 1; x ++) {
			result_cle.Add(new List<int>());
			for (int y = posy - spreaddown; y < posy + spreadup + 1; y ++) {
				result_cle[result_cle.Count -1].Add(lightfactors_current[x][y]);
			}
		}
		
		return result_cle;
	}
	
	/// <summary>
	/// With establish_base true, the source adds into base. Otherwise current is set to base plus
	/// this light, but only where the light is still positive.
	/// </summary>
	void process_lightsource(int x, int y, int intensity, bool establish_base) {
		int max_range = max_range_of_lightintensity(intensity);
		for (int xx = x - max_range; xx < x + max_range + 1; xx ++) {
			if (xx > minx - 1 & xx < maxx + 1) {
				for (int yy = y - max_range; yy < y + max_range + 1; yy ++) {
					if (yy > miny - 1 & yy < maxy + 1) {
						int rangex = Mathf.Abs(xx - x);
						int rangey = Mathf.Abs(yy - y);
						// Approximates distance. For example, an offset of (2,1) gives 2+1+0 = 3,
						// and (3,0) gives 3+0+1 = 4.
						int range = rangex + rangey + Mathf.Abs(rangex - rangey)/2;
						int result = intensity;
						if (range > 0) {
							// Each step keeps the larger of halving or subtracting 20. Intensity
							// 100 goes 80, 60, 40, 20, 10, 5, 2 over ranges 1 to 7.
							for (int i = range; i > 0; i --) {
								result = Mathf.Max(result/2,result - 20);
							}
						}
						// Results below 5 are dropped, so they never write into either grid.
						if (result < 5) {
						 	result = 0;
						}
						if (result > 0) {
							if (establish_base) {
								lightfactors_base[xx][yy] = lightfactors_base[xx][yy] + result;
							} else {
								lightfactors_current[xx][yy] = lightfactors_base[xx][yy] + result;
							}
						}
					}
				}
			}
		}
		
	}
	
	/// <summary>
	/// Counts the decay steps until the intensity reaches 5 or below, capped at 12. Intensity 100
	/// gives 6, because 100 becomes 80, 60, 40, 20, 10 and then 5.
	/// </summary>
	int max_range_of_lightintensity(int intensity) {
		int result = intensity;
		int counter = 0;
		while (result > 5 & counter < 12) {
			result = Mathf.Max(result/2, result - 20);
			counter ++;
		}
		return counter;
	}

	/// <summary>
	/// Veils the whole layer 13, then uncovers every tile the knowledge grid marks as known, or
	/// every tile when CHEAT_fullmap is set. Known teleport points and then the player marker at
	/// px,py are drawn on top.
	/// </summary>
	public void mask_wholemap_as_minimap_using_knowledge(List<List<bool>> mapknowledge, bool CHEAT_fullmap, int px, int py, List<Int2> tpoints) {
		mapsize_x = Tile.GetMapSize().x;
		mapsize_y = Tile.GetMapSize().y;
		Tile.SetTileBlock(new Int2(0,0), new Int2(mapsize_x-1,mapsize_y-1), 13, 13, 1);
		for (xr = 0; xr < mapsize_x; xr ++) {
			for (yr = 0; yr < mapsize_y; yr ++) {
				vis = false;
				if (CHEAT_fullmap) {
					vis = true;
				} else {
					// Coordinates outside the ragged knowledge lists stay veiled.
					if (mapknowledge.Count > xr) {
						if (mapknowledge[xr].Count > yr) {
							vis = mapknowledge [xr] [yr];
						}
					}
				}
				if (vis) {
					Tile.DeleteTile(new Int2(xr, yr), 13);
				}
			}
		}
		
		//place teleport/beacon points
		int tn = tpoints.Count;
		for (int tc = 0; tc < tn; tc ++) {
			Int2 po = tpoints[tc];
			int xn = po.x;
			int yn = tpoints[tc].y;
			// Points outside the map are logged and skipped, not drawn.
			if (xn > -1 & yn > -1 & xn < mapsize_x & yn < mapsize_y) {
				bool bb = false;
				if (CHEAT_fullmap) {
					bb = true;
				} else {
					if (mapknowledge.Count > xn) {
						if (mapknowledge[xn].Count > yn) {
							bb = mapknowledge [xn] [yn];
						}
					}
				}
				if (bb) {
					Tile.SetTile(new Int2(xn, yn), 13, 11, 281);
				}
			} else {
				Debug.LogWarning("cannot draw teleport point at " + xn + "," + yn);
			}
		}
		// The player marker is drawn last and unconditionally, so it overwrites any teleport point
		// on the same tile.
		Tile.SetTile (new Int2 (px, py), 13, 11, 280);

	}

	/// <summary>
	/// Run after the minimap mask. Tiles that already show marker 280 or 281 keep the marker
	/// instead of the note colour.
	/// </summary>
	public void add_mapnotes_to_map(List<Partyclass.mapnote> mapnotes) {

		foreach (Partyclass.mapnote m in mapnotes) {
			highlight_tile = Tile.GetTile (m.pos, 13);
			if (!(highlight_tile.tile == 280) & !(highlight_tile.tile == 281)) {
				if (highlight_tile_for_mapnotetype.ContainsKey(m.notetype)) {
					Tile.SetTile (m.pos, 13, highlight_tile_for_mapnotetype [m.notetype]);
				} else {
					Debug.LogWarning("unsupported mapnotetype/color: " + m.notetype);
					// An unknown note type falls back to tile 289, the same tile as "white".
					Tile.SetTile (m.pos, 13, 11, 289);
				}
            }
		}

	}

	#region visibility things

	/// <summary>
	/// Returns the stored flag, except when the lighting layer is active and layer 12 holds a tile
	/// numbered 322 or lower; then the tile counts as hidden.
	/// </summary>
	public bool is_this_tile_visible(Int2 thepos) {
		caller = thepos.x + "," + thepos.y;
		if (visibility_flags.ContainsKey(caller)) {
			if (w_scene.is_lighting_layer_active) {
				light_tile = Tile.GetTile(thepos,12);
				if (light_tile.tile != -1) {
					if (light_tile.tile > 322) {
						return visibility_flags[caller];
					} else {
						return false;
					}
				} else {
					return visibility_flags[caller];
				}
			} else {
				return visibility_flags[caller];
			}
		} else {
			return false;
		}
	}

	/// <summary>
	/// Returns tiles strictly inside the clamped window, so the border rows and columns are
	/// skipped. For example, thex 20 with range 17 gives a start of 3 and an end of 37, and tests x
	/// from 4 to 36. Overwrites the shared window bounds.
	/// </summary>
	public List<Int2> all_visible_tiles(int thex, int they) {
		mapsize_x = Tile.GetMapSize().x;
		mapsize_y = Tile.GetMapSize().y;
		result_avt = new List<Int2>();
		xtilecoord_start = Mathf.Max(thex - visibilityrange_x, 0); xtilecoord_end = Mathf.Min(thex + visibilityrange_x, mapsize_x);
		ytilecoord_start = Mathf.Max(they - visibilityrange_y, 0); ytilecoord_end = Mathf.Min(they + visibilityrange_y, mapsize_y);
		for (int x = xtilecoord_start+1; x < xtilecoord_end; x ++) {
			for (int y = ytilecoord_start+1; y < ytilecoord_end; y ++) {
				test_avt = new Int2(x,y);
				if (is_this_tile_visible(test_avt)) {
					result_avt.Add(test_avt);
				}
			}
		}
		return result_avt;
	}
	
	#endregion
	
	/// <summary>
	/// Must run before initiate_visibility_from_position, which needs tile_parameters, the path
	/// table and, for add_mapnotes_to_map, the colour table.
	/// </summary>
	public void initiate_my_stuff() {
		if (visibilityrange_x == 0) {visibilityrange_x = 17;}
		if (visibilityrange_y == 0) {visibilityrange_y = 12;}
		tile_parameters = DM.GetComponent<TileParameters>();
		//build list of bresenham stuff that I dont have to do more than once!
		bresenham_list_of_relevant_lineofsight_by_coord = new Dictionary<string, List<Int2>>();
		// The table covers at least 24 by 20 offsets in each direction, so any ring offset within
		// the visibility range has an entry.
		int count = Mathf.Max(visibilityrange_x, 24);
		int county = Mathf.Max(visibilityrange_y, 20); 
		for (int x = -count; x < count+1; x ++) {
			for (int y= -county; y< county+1; y ++) {
				if (!(x == 0 & y == 0)) {
					Int2 coord = new Int2(x,y);
					List<Int2> result = give_besenham_coords_between_points(true, coord, new Int2(0,0));
					bresenham_list_of_relevant_lineofsight_by_coord[coord.x + "," + coord.y] = result;
				}
			}
		}
		highlight_tile_for_mapnotetype = new Dictionary<string, TileInfo> ();
		highlight_tile_for_mapnotetype["blue"] = new TileInfo(11,284);
		highlight_tile_for_mapnotetype["green"] = new TileInfo(11,287);
		highlight_tile_for_mapnotetype["yellow"] = new TileInfo(11,288);
		highlight_tile_for_mapnotetype["red"] = new TileInfo(11,283);
		highlight_tile_for_mapnotetype["white"] = new TileInfo(11,289);
    }
	
	/// <summary>
	/// Marks every window tile visible with a score of 0, then scores rings outward from the
	/// viewer, then applies the override. The centre tile is never rescored and stays visible.
	/// </summary>
	public void initiate_visibility_from_position(int posx, int posy) {
		visibility_scores = new Dictionary<string, int>();
		visibility_flags = new Dictionary<string, bool>();
		xtilecoord_start = Mathf.Max(posx - visibilityrange_x, 0);
		xtilecoord_end = Mathf.Min(posx + visibilityrange_x, Tile.GetMapSize().x);
		ytilecoord_start = Mathf.Max(posy - visibilityrange_y, 0);
		ytilecoord_end = Mathf.Min(posy + visibilityrange_y, Tile.GetMapSize().y);
		for (int x = xtilecoord_start; x < xtilecoord_end + 1; x ++) {
			for (int y = ytilecoord_start; y < ytilecoord_end + 1; y ++) {
				visibility_scores[x + "," + y] = 0;
				visibility_flags[x + "," + y] = true;
			}
		}
		calc_visibility_at_range_from_position(1, posx, posy);
		determine_visibility_override (posx, posy);
	}
	
	/// <summary>
	/// Walks along the major axis in ascending order, so the output runs from the lower end, not
	/// necessarily from startpoint. For example, (3,1) to (0,0) gives (0,0), (1,0), (2,1), (3,1),
	/// which becomes (1,0), (2,1) once both ends are excluded.
	/// </summary>
	private List<Int2> give_besenham_coords_between_points(bool exclude_start_andtargetpoint, Int2 startpoint, Int2 targetpoint) {
		List<Int2> result = new List<Int2>();
		int x; int y; int x_end; int y_end; int i;
		int x_start = startpoint.x;
		int y_start = startpoint.y;
		int x_tar = targetpoint.x;
		int y_tar = targetpoint.y;
		int deltax = x_tar - x_start;
		int deltay = y_tar - y_start;
		int deltax_abs = Mathf.Abs(deltax);
		int deltay_abs = Mathf.Abs(deltay);
		int dcounter = 2 * deltay_abs - deltax_abs;
		int ecounter = 2 * deltax_abs - deltay_abs;
		//bresenham right/left?
		if (deltay_abs <= deltax_abs) {
			// When the delta is negative, the endpoints are swapped so the loop can always step x
			// upward.
			if (deltax >= 0) {
				x = x_start; y = y_start; x_end = x_tar;
			} else {
				x = x_tar; y = y_tar; x_end = x_start;
			}
			result.Add(new Int2(x, y));
			i = 0;
			while (x < x_end) {
				x = x + 1;
				if (dcounter < 0) {
					dcounter = dcounter + 2 * deltay_abs;
				} else {
					// The minor coordinate rises when both deltas share a sign and falls
					// otherwise. A zero minor delta keeps the counter negative, so that coordinate
					// never moves.
					if ((deltax < 0 & deltay < 0) | (deltax > 0 & deltay > 0)) {
						++y;
					}
					else
						--y;
					dcounter = dcounter + 2 * (deltay_abs - deltax_abs);
				}
				result.Add(new Int2(x, y));
				i = i + 1;
			} // end while
		}
		else {
			//bresenham up and down
			
			if (deltay >= 0) {
				x = x_start; y = y_start; y_end = y_tar;
			} else {
				x = x_tar; y = y_tar; y_end = y_start;
			}
			result.Add(new Int2(x, y));
			i = 0;
			while (y < y_end) {
				++y;
				if (ecounter <= 0) {
					ecounter = ecounter + 2 * deltax_abs;
				} else {
					if ((deltax < 0 & deltay < 0) | (deltax > 0 & deltay > 0)) {
						++x;
					}
					else
						--x;
					ecounter = ecounter + 2 * (deltax_abs - deltay_abs);
				}
				result.Add(new Int2(x, y));
				i = i + 1;
			} // end while 
		}
		
		// For an adjacent offset such as (1,0), the two-point path becomes empty. The warning only
		// fires when startpoint equals targetpoint and the path had a single point.
		if (exclude_start_andtargetpoint) {
			if (result.Count > 0) {result.RemoveAt(result.Count-1);}
			if (result.Count > 0) {
				result.RemoveAt(0);
			} else {
				Debug.LogWarning("being asked to run a bresenham but result had less than 2 entries, so too close: " + startpoint.x +" , "+ startpoint.y + "  to  " + targetpoint.x +" , "+ targetpoint.y);
			}
		}
		return result;
	}
	
	/// <summary>
	/// Reveals hidden tiles whose own layer 0 or layer 1 lookthrough exceeds 50 when the neighbour
	/// facing the player, along x or along y, is visible and each of its layers is empty or below
	/// 20.
	/// </summary>
	private void determine_visibility_override(int posx, int posy) {
		
		
		for (int xc = xtilecoord_start; xc < xtilecoord_end + 1; xc ++) {
			for (int yc = ytilecoord_start; yc < ytilecoord_end + 1; yc ++) {
				Int2 testspot = new Int2(xc,yc);
				if (!visibility_flags[xc + ","+ yc]) {//if currently cannot be seen
					//see if we should see it
					bool have_tentative_look_through = false;

					TileInfo bg = Tile.GetTile (testspot, 0);
					TileInfo fg = Tile.GetTile (testspot, 1);
					if (bg.tile > -1 && tile_parameters.give_tile_lookthrough(bg.set,bg.tile) > 50) { have_tentative_look_through = true; }
					if (fg.tile > -1 && tile_parameters.give_tile_lookthrough(fg.set,fg.tile) > 50) { have_tentative_look_through = true; }
					if (have_tentative_look_through) {
						//look at the neighbour on the side facing the player
						bool detected_look_through_spot = false;
						int nextdoor_x = xc; int nextdoor_y = yc;
						bool outA; bool outB;
						// Tiles in the player's column skip the x check, and tiles in the player's
						// row skip the y check.
						if (xc > posx) {
							outA = false; outB = false;
							nextdoor_x = nextdoor_x - 1;
							if (visibility_flags[nextdoor_x + ","+ nextdoor_y]) {//if nextdoor can be seen
								TileInfo fg_nextdoor = Tile.GetTile (new Int2(nextdoor_x, nextdoor_y), 0);
								TileInfo bg_nextdoor = Tile.GetTile (new Int2(nextdoor_x, nextdoor_y), 1);
								if (bg_nextdoor.tile > -1) {
									if (tile_parameters.give_tile_lookthrough(bg_nextdoor.set,bg_nextdoor.tile) < 20) {
										outA = true;
									}
								} else {
									outA = true;
								}
								if (fg_nextdoor.tile > -1) {
									if (tile_parameters.give_tile_lookthrough(fg_nextdoor.set,fg_nextdoor.tile) < 20) {
										outB = true;
									}
								} else {
									outB = true;
								}
								if (outA == true & outB == true) { detected_look_through_spot = true; }
							}                        
						} else if (xc < posx) {
							outA = false; outB = false;
							nextdoor_x = nextdoor_x + 1;
							if (visibility_flags[nextdoor_x + ","+ nextdoor_y]) {
								TileInfo fg_nextdoor = Tile.GetTile (new Int2(nextdoor_x, nextdoor_y), 0);
								TileInfo bg_nextdoor = Tile.GetTile (new Int2(nextdoor_x, nextdoor_y), 1);
								if (bg_nextdoor.tile > -1) {
									if (tile_parameters.give_tile_lookthrough(bg_nextdoor.set,bg_nextdoor.tile) < 20) {
										outA = true;
									}
								} else {
									outA = true;
								}
								if (fg_nextdoor.tile > -1) {
									if (tile_parameters.give_tile_lookthrough(fg_nextdoor.set,fg_nextdoor.tile) < 20) {
										outB = true;
									}
								} else {
									outB = true;
								}
								if (outA == true & outB == true) { detected_look_through_spot = true; }
							}     						
						}
						// Resets x so the y check tests the neighbour in the same column.
						nextdoor_x = xc;
						if (yc > posy) {
							outA = false; outB = false;
							nextdoor_y = nextdoor_y - 1;
							if (visibility_flags[nextdoor_x + ","+ nextdoor_y]) {
								TileInfo fg_nextdoor = Tile.GetTile (new Int2(nextdoor_x, nextdoor_y), 0);
								TileInfo bg_nextdoor = Tile.GetTile (new Int2(nextdoor_x, nextdoor_y), 1);
								if (bg_nextdoor.tile > -1) {
									if (tile_parameters.give_tile_lookthrough(bg_nextdoor.set,bg_nextdoor.tile) < 20) {
										outA = true;
									}
								} else {
									outA = true;
								}
								if (fg_nextdoor.tile > -1) {
									if (tile_parameters.give_tile_lookthrough(fg_nextdoor.set,fg_nextdoor.tile) < 20) {
										outB = true;
									}
								} else {
									outB = true;
								}
								if (outA == true & outB == true) { detected_look_through_spot = true; }
							}     						
						} else if (yc < posy) {
							outA = false; outB = false;
							nextdoor_y = nextdoor_y + 1;
							if (visibility_flags[nextdoor_x + ","+ nextdoor_y]) {
								TileInfo fg_nextdoor = Tile.GetTile (new Int2(nextdoor_x, nextdoor_y), 0);
								TileInfo bg_nextdoor = Tile.GetTile (new Int2(nextdoor_x, nextdoor_y), 1);
								if (bg_nextdoor.tile > -1) {
									if (tile_parameters.give_tile_lookthrough(bg_nextdoor.set,bg_nextdoor.tile) < 20) {
										outA = true;
									}
								} else {
									outA = true;
								}
								if (fg_nextdoor.tile > -1) {
									if (tile_parameters.give_tile_lookthrough(fg_nextdoor.set,fg_nextdoor.tile) < 20) {
										outB = true;
									}
								} else {
									outB = true;
								}
								if (outA == true & outB == true) { detected_look_through_spot = true; }
							}     						
						}
						
						// Flags change during the ascending scan. A tile revealed here can
						// therefore qualify a later one, but only to the right of or above the
						// player, where the player-facing neighbour is scanned first.
						if (detected_look_through_spot) {
							Tile.DeleteTile(new Int2(xc, yc),13);
							visibility_flags[xc + "," + yc] = true;
						}
					}
				}
			}
		}
	}
	
	#region recursive_search_around_a_plot
	
	/// <summary>
	/// Handles the ring of tiles at Chebyshev distance vr from the viewer, then recurses for vr +
	/// 1. Every tile on the stored path is strictly closer to the viewer, so it was scored in an
	/// earlier ring.
	/// </summary>
	private void calc_visibility_at_range_from_position(int vr, int posx, int posy) {
		int vis_score = 0; int thescore = 0;
		bool veil = false;
		int trx = 0; int ary = 0;
		for (int x = xtilecoord_start; x < xtilecoord_end + 1; x ++) {
			for (int y = ytilecoord_start; y < ytilecoord_end + 1; y ++) {
				testspot = new Int2(x,y);
				trx = x - posx; ary = y - posy;
				if (Mathf.Max(Mathf.Abs(trx),Mathf.Abs(ary)) == vr) {
					vis_score = 0;
					// Ring 1 sums nothing, so tiles next to the viewer are always visible.
					if (vr > 1) {
						//use the precalculated relative path from 0,0 to this tile, add up the visibility scores along the way, if > 99, veil is true
						relative_dependents = bresenham_list_of_relevant_lineofsight_by_coord[trx + "," + ary];
						int translate_x = posx; int translate_y = posy;
						int count_of_relative_dependents = relative_dependents.Count;
						int loop = count_of_relative_dependents - 1;
						while (loop > -1) {
							coords = new Int2(relative_dependents[loop].x + translate_x, relative_dependents[loop].y + translate_y);
							caller = coords.x + "," + coords.y;
							if (visibility_scores.ContainsKey(caller)) {
								vis_score += visibility_scores[caller];
                            } else {
								// A path tile with no score blocks the view outright.
								vis_score = 100;
								Debug.LogError("lineofsight cannot look up vis_score for coords: " + caller);
                            }
							loop --;
						}
					}

					// A sum of 100 or more hides the tile. For example, two path tiles of 50 each
					// are enough.
					veil = (vis_score < 100) ? false : true;
					if (veil) {
						Tile.SetTile(testspot, 13, 13, 1);
					} else {
						Tile.DeleteTile(testspot, 13);
					}
					visibility_flags[x + "," + y] = !veil;//if there is no veil, mark as visible
					
					testbg_tile = Tile.GetTile (testspot, 0);
					testfg_tile = Tile.GetTile (testspot, 1);
					doorchest_tile = Tile.GetTile (testspot, 7);
					// The tile's own score is stored only after its visibility is decided, so it
					// hides tiles behind it but never itself.
					thescore = 0;
					if (testbg_tile.tile > -1) {
						bool ignore_bg_for_visibility_calc_because_its_a_door_or_chest = false;
						if (doorchest_tile.tile != -1) {
							// A layer 7 tile with a trigger below 100 removes the background's
							// share of this tile's score.
							if (Tile.GetTrigger(testspot,7) < 100) {//if there is a door or chest, and trigger 0-100, then no create score
								ignore_bg_for_visibility_calc_because_its_a_door_or_chest = true;
							}
						}
						if (!ignore_bg_for_visibility_calc_because_its_a_door_or_chest) {
							thescore += tile_parameters.give_tile_lookthrough(testbg_tile.set, testbg_tile.tile);
						}
					}
					if (testfg_tile.tile > -1) { 
						thescore += tile_parameters.give_tile_lookthrough(testfg_tile.set, testfg_tile.tile);
					}
					visibility_scores[x + "," + y] = thescore;
					
				}
			}//end ytile analyzed
		}//end xtile analyzed
		// Rings run from 1 to max(range) minus 1, 16 with the defaults. Tiles at the full range
		// keep the visible flag and the layer 13 state they had before.
		vr ++;
		if (vr < Mathf.Max(visibilityrange_x, visibilityrange_y)) {
			calc_visibility_at_range_from_position(vr, posx, posy);
		}
    }//end function
	#endregion

	// Use this for initialization
	void Start () {
		// Lets the first calculate_lighteffect call build the light grids if initiate_lightarray
		// was not called.
		light_array_initiated = false;
	}
	
	// Update is called once per frame
	void Update () {}

}
