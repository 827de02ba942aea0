/*
 * Holds a generated map: its size, start tile, per-layer tile grids, and lists of light sources,
 * teleport points, monster spawners and tile dangers. The constructor creates all of these empty.
 */
using UnityEngine;
using System.Collections.Generic;


public class created_rdm_mapClass {

	public int mapwidth;
	public int mapheight;
	public int start_x;
	public int start_y;
	/// <summary>
	/// Each value is a grid indexed [x][y], filled with -1 until a tile is set.
	/// </summary>
	public Dictionary<string, List<List<int>>> tiledata; //this will carry all manners of tiledata

	public List<LightsourceClass> lightsources;
	public List<TeleportpointClass> teleportpoints;
	public List<MonsterSpawnerClass> monsterspawners;
	public List<TiledangerClass> tiledangers;

	/// <summary>
	/// Creates nine named layer grids: layers 0, 1 and 4 to 10. Each grid has width outer lists of
	/// height cells, and every cell starts at -1. start_x and start_y stay 0 until set elsewhere.
	/// </summary>
	public created_rdm_mapClass(int width, int height) {
		mapwidth = width;
		mapheight = height;
		tiledata = new Dictionary<string, List<List<int>>> ();
		tiledata["layer0_tiledata"] = new List<List<int>>();
		tiledata["layer1_tiledata"] = new List<List<int>>();
		tiledata["layer4_tiledata"] = new List<List<int>>();
		tiledata["layer5_tiledata"] = new List<List<int>>();
		tiledata["layer6_tiledata"] = new List<List<int>>();
		tiledata["layer7_tiledata"] = new List<List<int>>();
		tiledata["layer8_tiledata"] = new List<List<int>>();
		tiledata["layer9_tiledata"] = new List<List<int>>();
		tiledata["layer10_tiledata"] = new List<List<int>>();
		foreach (KeyValuePair<string, List<List<int>>> titty in tiledata ) {
			for (int i = 0; i < width; i++) {
				List<int> bitty = new List<int> ();
				for (int j = 0; j < height; j++) {
					bitty.Add (-1);
				}
				titty.Value.Add (bitty);
			}
		}
		lightsources = new List<LightsourceClass>();
		teleportpoints = new List<TeleportpointClass>();
		monsterspawners = new List<MonsterSpawnerClass>();
		tiledangers = new List<TiledangerClass>();
	}
}
