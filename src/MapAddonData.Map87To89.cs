/*
 * Builds the fixed definitions of maps 87, 88 and 89, one method per map. Each method creates a
 * MapClass, fills in its display text, lights, teleport points, door keys, loot specs, look texts
 * and quest-gated entry impacts, and returns it. Map 88 also adds monster spawners, two chests and
 * four multispawner sets that lead to maps 96 to 99. Map 87 works only in locals. Map 88 assigns
 * thismap, newrdmfind, newchest and oneimpact without declaring them, so it writes members of the
 * partial class. Map 89 declares its own thismap and newchest but still builds its impacts through
 * the member oneimpact.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class MapAddonData {
	
	
	// FIGHT OBSTACLE CHANCE IS NOT A PROGRAM ENUM!!

	
	
		public MapClass set_map87_data() {
		
			// Everything here is local, so the thismap declared below hides any class member of
			// that name and a fresh map is returned on every call.
			int mapid = 87;
			MapClass.loot_specs newrdmfind = new MapClass.loot_specs ();
		
			
			MapClass thismap = new MapClass ();
			MapClass.mapentry_impact oneimpact = new MapClass.mapentry_impact();
			
			// A fixed, outdoor map: is_this_a_randomised_map is false and is_this_outdoor_map is
			// true, with music_id 15 and maptimescale 5 (maps 88 and 89 use 3).
			thismap.mapid = mapid;
			thismap.is_this_a_randomised_map = false;
			thismap.is_this_outdoor_map = true;
			thismap.music_id = 15;
			thismap.mapdisplayname = "AN OUTPOST";
			thismap.walkmessage = "A small outpost, spared from any fighting it seems. Nevertheless a lot of injured people seem to have gathered here, you can see and hear them in what used to be a tavern. The tavern and the church were the main reason for people dropping by when travelling between the valley and the mountains.";
			
			thismap.maptimescale = 5;
			
			// Each LightsourceClass takes three ints. The first group of four shares a third value
			// of 125. The other eleven share 85 and sit near column x 72 to 83, where the stair
			// points below also lie.
			thismap.lightsources.Add ( new LightsourceClass ( 118, 105, 125 ) );
			thismap.lightsources.Add ( new LightsourceClass ( 125, 112, 125 ) );
			thismap.lightsources.Add ( new LightsourceClass ( 124, 105, 125 ) );
			thismap.lightsources.Add ( new LightsourceClass ( 110, 131, 125 ) );
			
			thismap.lightsources.Add ( new LightsourceClass ( 77, 130, 85 ) );
			thismap.lightsources.Add ( new LightsourceClass ( 83, 130, 85 ) );
			thismap.lightsources.Add ( new LightsourceClass ( 74, 175, 85 ) );
			thismap.lightsources.Add ( new LightsourceClass ( 74, 190, 85 ) );
			
			thismap.lightsources.Add ( new LightsourceClass ( 74, 204, 85 ) );
			thismap.lightsources.Add ( new LightsourceClass ( 74, 216, 85 ) );
			thismap.lightsources.Add ( new LightsourceClass ( 72, 231, 85 ) );
			thismap.lightsources.Add ( new LightsourceClass ( 75, 231, 85 ) );
			thismap.lightsources.Add ( new LightsourceClass ( 72, 225, 85 ) );
			thismap.lightsources.Add ( new LightsourceClass ( 75, 225, 85 ) );
			thismap.lightsources.Add ( new LightsourceClass ( 79, 228, 85 ) );
			
			
			// This is the only point flagged true with the label LEAVE. Its last argument is 81,
			// while every stair point on this map ends in 87, this map's own id.
			thismap.teleportpoints.Add (new TeleportpointClass (100, 100, true, "LEAVE", 219, 200, 81));
			// Stair points come in pairs chained down column x 74: DOWN at 74,131 targets 74,174,
			// then DOWN at 74,176 targets 74,188, and so on to 72,220. Each UP leads back to the
			// upper floor; the first UP returns to 76,129 rather than onto 74,131 itself.
			thismap.teleportpoints.Add (new TeleportpointClass (74, 131, false, "DOWN", 74, 174, 87));
			thismap.teleportpoints.Add (new TeleportpointClass (74, 174, false, "UP", 76, 129, 87));
			thismap.teleportpoints.Add (new TeleportpointClass (74, 176, false, "DOWN", 74, 188, 87));
			thismap.teleportpoints.Add (new TeleportpointClass (74, 188, false, "UP", 74, 176, 87));
			thismap.teleportpoints.Add (new TeleportpointClass (74, 192, false, "DOWN", 74, 202, 87));
			thismap.teleportpoints.Add (new TeleportpointClass (74, 202, false, "UP", 74, 192, 87));
			thismap.teleportpoints.Add (new TeleportpointClass (74, 206, false, "DOWN", 74, 214, 87));
			thismap.teleportpoints.Add (new TeleportpointClass (74, 214, false, "UP", 74, 206, 87));
			thismap.teleportpoints.Add (new TeleportpointClass (72, 217, false, "DOWN", 72, 220, 87));
			thismap.teleportpoints.Add (new TeleportpointClass (72, 220, false, "UP", 72, 217, 87));
			
			
			// Like LEAVE, this point passes true as its third argument and goes to another map,
			// 83. Map 89 also has a TELEPORT into map 83, landing at 63,83 instead of 69,80.
			thismap.teleportpoints.Add (new TeleportpointClass (107, 125, true, "TELEPORT", 69, 80, 83));
			
			// Door keys are the door coordinates joined by x. These three doors stand in one
			// column at x 77, y 227 to 229, and all map to 0.
			thismap.keys_for_door8s ["77x229"] = 0;
			thismap.keys_for_door8s ["77x228"] = 0;
			thismap.keys_for_door8s ["77x227"] = 0;
			
			
			// Random find 1 has difficulty 0 and exactly one item, since the minimum and maximum
			// are both 1. The item comes from a single amulet spec. Gold runs from 10 to 825, and
			// the spellbook and insignia chances are 0.
			MapClass.loot_specs newfind = new MapClass.loot_specs ();
			newfind.difficulty_to_get = 0;
			newfind.min_rdm_items = 1;
			newfind.max_rdm_items = 1;
			newfind.rdm_itemspecs.Add (new Lootclass (-1, "amulet", "ra", "random", "random", "random", "all", 1150, 5700, 400));
			newfind.min_gold = 10;
			newfind.max_gold = 825;
			newfind.minorspellbooks_chance = 0;
			newfind.minorinsignia_chance = 0;
			thismap.rdmfind_specifics [1] = newfind;
			
			// Look texts break lines with \n. Entry 2 has an empty line before its last line.
			thismap.look_texts[1] = "TRANSPORT\nAUTHORITY";
			thismap.look_texts[2] = "SUNDAY\nSERVICE\n\n9am - 10am";
			
		
			////////////////////////////////////////////////////////////////
			// IMPACTS ON ENTRY ////////////////////////////////////////////
			////////////////////////////////////////////////////////////////
			
			thismap.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
			
			// This impact fires once quest 183 is completed or rewarded and sets a single tile.
			// Map 89 sets a tile of its own on the same quest, so that quest changes both maps.
			oneimpact = new MapClass.mapentry_impact();
			oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist( new int[] { 183 } );
			oneimpact.changes_tiles = true;
			oneimpact.tiles_it_sets = create_list( new string[] { "7x103x125x10x100" } );
			thismap.impacts_on_mapentry.Add (oneimpact);
			
			// This one needs only quest 185 rewarded. It removes two tile strings that share the
			// position 102x114 and differ only in their first number.
			oneimpact = new MapClass.mapentry_impact();
			oneimpact.quests_that_are_requirements_to_be_rewarded = create_intlist( new int[] { 185 } );
			oneimpact.changes_tiles = true;
			oneimpact.tiles_it_removes = create_list( new string[] { "9x102x114" , "2x102x114" } );
			thismap.impacts_on_mapentry.Add (oneimpact);

			// The finished map is returned to the caller; no member of the class is touched.
			return thismap;
		
		}
		
		
		
		

		/// <summary>
		/// thismap, newrdmfind, newchest and oneimpact are not declared in this method, so every
		/// assignment below goes to members of the partial class. After the call those members
		/// still refer to this map's objects until another method replaces them.
		/// </summary>
		public MapClass set_map88_data() {
			int mapid = 88;
			newrdmfind = new MapClass.loot_specs ();
			
			thismap = new MapClass ();
			// Map 88 is the only map in this file that sets fight_obstacle_chances, here to five
			// values: 150, 30, 0, 50 and 0.
			thismap.fight_obstacle_chances = create_intlist ( new int[] { 150,30,0,50,0 } );
			thismap.mapid = mapid;
			thismap.is_this_a_randomised_map = false;
			// An indoor map with music 1, timescale 3 and three lights below. The first light's
			// third value, 275, is the largest in the file.
			thismap.is_this_outdoor_map = false;
			thismap.music_id = 1;
			thismap.mapdisplayname = "A DEEP MINE";
			thismap.walkmessage = "After following empty mine shafts down for about an hour, you reach a section that must now be at least half a mile underground, and you hear noises. The corridors no longer look like ore was mined. They look like halls made by dwarves. Weird dwarves.";
			thismap.maptimescale = 3;
			
			thismap.lightsources.Add ( new LightsourceClass ( 83, 35, 275 ) );
			thismap.lightsources.Add ( new LightsourceClass ( 48, 37, 125 ) );
			thismap.lightsources.Add ( new LightsourceClass ( 69, 27, 75 ) );
			
			
			// loot, uniques, chance for uniques
			thismap.monsterspawners.Add ( new MonsterSpawnerClass ( "ne_dw_unlimited" , 64,60, "plain nether dwarves",  100,100,70,40, 1,1,999999, 12,12,50,40, 30,2, 30,2) );
			// Spawner ids recur at different positions. A "sure" spawner often stands one tile
			// from an "unlimited" one of the same group, as ne_dw_unlimited at 64,60 and
			// ne_dw_sure at 65,60 do. The two differ in their count triple (1,1,999999 against
			// 2,2,2) and in their last two pairs (30,2 against 750,2).
			thismap.monsterspawners.Add ( new MonsterSpawnerClass ( "ne_dw_sure" , 65,60, "plain nether dwarves",  100,100,70,40, 2,2,2, 12,12,50,40, 750,2, 750,2) );
			thismap.monsterspawners.Add ( new MonsterSpawnerClass ( "lava pixies_unl" , 85,37, "lava pixies",      400,220,60,50, 2,2,999999, 19,19,45,45,  40,3,  55,3) );
			thismap.monsterspawners.Add ( new MonsterSpawnerClass ( "ne_dw_sure"      , 83,75, "plain nether dwarves",    100,100,70,40, 1,1,1, 10,10,50,40,  750,2    , 750,2) );
			thismap.monsterspawners.Add ( new MonsterSpawnerClass ( "ne_be_unlimited" , 34,100, "neth/d berserkers",  100,100,70,40, 2,2,999999, 10,10,50,40,  50,2, 50,2) );
			thismap.monsterspawners.Add ( new MonsterSpawnerClass ( "ne_be_sure" , 35,100, "neth/d berserkers",  100,100,70,40, 1,1,1, 10,10,50,40,  750,2, 750,2) );
			thismap.monsterspawners.Add ( new MonsterSpawnerClass ( "ne_dw_sure"      , 33,99, "plain nether dwarves",    100,100,70,40, 1,1,5, 10,10,50,40,  90,2    , 90,2) );
			// Single bosses such as vampire lord, fire titan, Chris and TRAZ use the count triple
			// 1,1,1 and 999 in both of the last pairs; TRAZ ends in 0 where these others end in 2.
			thismap.monsterspawners.Add ( new MonsterSpawnerClass ( "vampire lord"    , 20,129, "vampire lord",      100,100,70,40, 1,1,1, 10,10,50,40,  999,2    , 999,2) );
			thismap.monsterspawners.Add ( new MonsterSpawnerClass ( "ne_dw_sure" , 96,29, "plain nether dwarves",  100,100,70,40, 1,1,5, 10,10,50,40,  90,2, 90,2) );
			thismap.monsterspawners.Add ( new MonsterSpawnerClass ( "ne_dsh_sure" , 101,19, "neth/d shaman",  100,100,70,40, 1,1,5, 10,10,50,40,  90,2, 90,2) );
			thismap.monsterspawners.Add ( new MonsterSpawnerClass ( "fire titan" , 48,36, "fire titan",  100,100,70,40, 1,1,1, 10,10,50,40,  999,2, 999,2) );
			
			
			
			// The four succubus spawners differ from the rest in their first four values
			// (1,1,50,30), in 0,0 where most have 10,10 or more, and in a trailing 0 instead of 2.
			thismap.monsterspawners.Add ( new MonsterSpawnerClass ( "succubus" , 62,125, "succubus",        1,1,50,30, 1,1,1, 0,0,45,45,  999,0    , 999,0) );
			thismap.monsterspawners.Add ( new MonsterSpawnerClass ( "succubus" , 76,125, "succubus",        1,1,50,30, 1,1,1, 0,0,45,45,  999,0    , 999,0) );
			thismap.monsterspawners.Add ( new MonsterSpawnerClass ( "succubus" , 91,123, "succubus",        1,1,50,30, 1,1,1, 0,0,45,45,  999,0    , 999,0) );
			thismap.monsterspawners.Add ( new MonsterSpawnerClass ( "succubus" , 99,121, "succubus",        1,1,50,30, 1,1,1, 0,0,45,45,  999,0    , 999,0) );
			
			
			// Each of these three lesser demon spawners has an "unl" partner one tile to its left
			// (73,111, 93,113 and 82,117). The partner uses the count 999999 and 25,25 in place of
			// 10,10.
			thismap.monsterspawners.Add ( new MonsterSpawnerClass ( "lesser_de_some" , 74,111, "lesser demons",      100,100,70,40, 2,2,4, 10,10,50,40, 50,2,  50,2) );
			thismap.monsterspawners.Add ( new MonsterSpawnerClass ( "lesser_de_some" , 94,113, "lesser demons",      100,100,70,40, 2,2,4, 10,10,50,40, 50,2,  50,2) );
			thismap.monsterspawners.Add ( new MonsterSpawnerClass ( "lesser_de_some" , 83,117, "lesser demons",      100,100,70,40, 2,2,4, 10,10,50,40, 50,2,  50,2) );
			
			
			thismap.monsterspawners.Add ( new MonsterSpawnerClass ( "lesser_de_unl" , 73,111, "lesser demons",      100,100,70,40, 2,2,999999, 25,25,50,40, 10,2,  10,2) );
			thismap.monsterspawners.Add ( new MonsterSpawnerClass ( "lesser_de_unl" , 93,113, "lesser demons",      100,100,70,40, 2,2,999999, 25,25,50,40, 10,2,  10,2) );
			thismap.monsterspawners.Add ( new MonsterSpawnerClass ( "lesser_de_unl" , 82,117, "lesser demons",      100,100,70,40, 2,2,999999, 25,25,50,40, 10,2,  10,2) );
			
			thismap.monsterspawners.Add ( new MonsterSpawnerClass ( "Chris crypt keeper" , 148,40, "Chris",      100,100,70,40, 1,1,1, 10,10,50,40, 999,2  , 999,2) );
			
			
			// Four spawners fill a 2x2 block at x 103 and 105, y 89 and 90, with berserkers in the
			// x 103 column and dwarves in the x 105 column.
			thismap.monsterspawners.Add ( new MonsterSpawnerClass ( "ne_be_sure" , 103,90, "neth/d berserkers",  100,100,70,40, 2,2,3, 10,10,50,40,  750,2, 750,2) );
			thismap.monsterspawners.Add ( new MonsterSpawnerClass ( "ne_dw_sure"      , 105,90, "plain nether dwarves",    100,100,70,40, 1,1,2, 10,10,50,40,  90,2    , 90,2) );
			thismap.monsterspawners.Add ( new MonsterSpawnerClass ( "ne_be_sure" , 103,89, "neth/d berserkers",  100,100,70,40, 1,1,1, 10,10,50,40,  750,2, 750,2) );
			thismap.monsterspawners.Add ( new MonsterSpawnerClass ( "ne_dw_sure"      , 105,89, "plain nether dwarves",    100,100,70,40, 2,2,4, 10,10,50,40,  90,2    , 90,2) );
			
			
			thismap.monsterspawners.Add ( new MonsterSpawnerClass ( "lesser_de_unl" , 170,86, "lesser demons",      100,100,70,40, 1,1,999999, 25,25,50,40, 40,4,  40,4) );
			thismap.monsterspawners.Add ( new MonsterSpawnerClass ( "lesser_de_unl" , 191,99, "lesser demons",      100,100,70,40, 1,1,999999, 25,25,50,40, 40,4,  40,4) );
			thismap.monsterspawners.Add ( new MonsterSpawnerClass ( "TRAZ boss" , 61,183, "TRAZ",      100,100,70,40, 1,1,1, 10,10,50,40, 999,0  , 999,0) );
			// The snake spawners use 99999 as the last count, where the other unlimited spawners
			// use 999999.
			thismap.monsterspawners.Add ( new MonsterSpawnerClass ( "snakes_unl" , 43,164, "giant snakes",      100,100,70,40, 2,2,99999, 25,25,50,40, 40,4,  40,4) );
			thismap.monsterspawners.Add ( new MonsterSpawnerClass ( "snakes_unl" , 37,175, "giant snakes",      100,100,70,40, 2,2,99999, 25,25,50,40, 40,4,  40,4) );
			thismap.monsterspawners.Add ( new MonsterSpawnerClass ( "snakes_unl" , 33,182, "giant snakes",      100,100,70,40, 2,2,99999, 25,25,50,40, 40,4,  40,4) );
			
			

			// The exit is flagged true and leads to map 80. Every other point here stays in map
			// 88.
			thismap.teleportpoints.Add (new TeleportpointClass (50, 50, true, "LEAVE", 59, 139, 80));

			// Each pair here mirrors exactly: DOWN at 56,74 goes to 56,81, and UP at 56,81 goes
			// back to 56,74. Some pairs move to a smaller y or x, as 22,96 to 22,90 does, so DOWN
			// does not mean a larger coordinate.
			thismap.teleportpoints.Add (new TeleportpointClass (56, 74, false, "DOWN", 56, 81, 88));
			thismap.teleportpoints.Add (new TeleportpointClass (56, 81, false, "UP", 56, 74, 88));
			
			thismap.teleportpoints.Add (new TeleportpointClass (22, 96, false, "DOWN", 22, 90, 88));
			thismap.teleportpoints.Add (new TeleportpointClass (22, 90, false, "UP", 22, 96, 88));

			thismap.teleportpoints.Add (new TeleportpointClass (22, 103, false, "DOWN", 22, 109, 88));
			thismap.teleportpoints.Add (new TeleportpointClass (22, 109, false, "UP", 22, 103, 88));
			
			
			thismap.teleportpoints.Add (new TeleportpointClass (97, 65, false, "DOWN", 103, 65, 88));
			thismap.teleportpoints.Add (new TeleportpointClass (103, 65, false, "UP", 97, 65, 88));

			thismap.teleportpoints.Add (new TeleportpointClass (97, 55, false, "DOWN", 103, 55, 88));
			thismap.teleportpoints.Add (new TeleportpointClass (103, 55, false, "UP", 97, 55, 88));
			
			
			// This pair jumps 23 tiles along y 14, from x 110 to x 87 and back.
			thismap.teleportpoints.Add (new TeleportpointClass (110, 14, false, "DOWN", 87, 14, 88));
			thismap.teleportpoints.Add (new TeleportpointClass (87, 14, false, "UP", 110, 14, 88));
			

			thismap.teleportpoints.Add (new TeleportpointClass (92, 78, false, "DOWN", 76, 85, 88));
			thismap.teleportpoints.Add (new TeleportpointClass (76, 85, false, "UP", 92, 78, 88));
			

			thismap.teleportpoints.Add (new TeleportpointClass (129, 19, false, "DOWN", 154, 19, 88));
			thismap.teleportpoints.Add (new TeleportpointClass (154, 19, false, "UP", 129, 19, 88));
			
			
			thismap.teleportpoints.Add (new TeleportpointClass (132, 66, false, "DOWN", 143, 66, 88));
			thismap.teleportpoints.Add (new TeleportpointClass (143, 66, false, "UP", 132, 66, 88));
			
			thismap.teleportpoints.Add (new TeleportpointClass (193, 116, false, "DOWN", 190, 116, 88));
			thismap.teleportpoints.Add (new TeleportpointClass (190, 116, false, "UP", 193, 116, 88));
			
			thismap.teleportpoints.Add (new TeleportpointClass (185, 139, false, "DOWN", 185, 145, 88));
			thismap.teleportpoints.Add (new TeleportpointClass (185, 145, false, "UP", 185, 139, 88));
			
			
			// Random find 1 yields 1 to 3 items from one spec with the values 650 and 9140, plus
			// 100 to 945 gold.
			newrdmfind = new MapClass.loot_specs ();
			newrdmfind.difficulty_to_get = 0;
			newrdmfind.min_rdm_items = 1;
			newrdmfind.max_rdm_items = 3;
			newrdmfind.rdm_itemspecs.Add (new Lootclass (-1, "random", "any", "random", "random", "random", "all", 650, 9140, 100));
			newrdmfind.min_gold = 100;
			newrdmfind.max_gold = 945;
			newrdmfind.minorspellbooks_chance = 0;
			newrdmfind.minorinsignia_chance = 0;
			thismap.rdmfind_specifics [1] = newrdmfind;
			
			
			// Random find 2 yields 2 to 3 items from a spec with the values 3650 and 19140, plus
			// 2810 to 4945 gold.
			newrdmfind = new MapClass.loot_specs ();
			newrdmfind.difficulty_to_get = 0;
			newrdmfind.min_rdm_items = 2;
			newrdmfind.max_rdm_items = 3;
			newrdmfind.rdm_itemspecs.Add (new Lootclass (-1, "random", "any", "random", "random", "random", "all", 3650, 19140, 100));
			newrdmfind.min_gold = 2810;
			newrdmfind.max_gold = 4945;
			newrdmfind.minorspellbooks_chance = 0;
			newrdmfind.minorinsignia_chance = 0;
			thismap.rdmfind_specifics [2] = newrdmfind;
			
			// Random find 3 has its random item range and its gold range both set to 0 to 0. It
			// still lists a random spec, alongside the fixed helm 236 "of regeneration".
			newrdmfind = new MapClass.loot_specs ();
			newrdmfind.difficulty_to_get = 0;
			newrdmfind.min_rdm_items = 0;
			newrdmfind.max_rdm_items = 0;
			newrdmfind.rdm_itemspecs.Add (new Lootclass (-1, "random", "any", "random", "random", "random", "all", 3650, 19140, 100));
			newrdmfind.fixed_itemfinds.Add ( new Lootclass ( 236 , "helm", "any", "<blank>", "<blank>", "of regeneration", "all", 5550, 9994700, 100 ) );
			newrdmfind.min_gold = 0;
			newrdmfind.max_gold = 0;
			newrdmfind.minorspellbooks_chance = 0;
			newrdmfind.minorinsignia_chance = 0;
			thismap.rdmfind_specifics [3] = newrdmfind;
			
			
			// Chest 1 has difficulty 44 and two random specs whose last values are 100 and 30. Its
			// minorinsignia_chance of 8875 is the only nonzero insignia chance among the specs
			// built directly in this file.
			newchest = new MapClass.loot_specs ();
			newchest.difficulty_to_get = 44;
			newchest.min_rdm_items = 3;
			newchest.max_rdm_items = 4;
			newchest.rdm_itemspecs.Add (new Lootclass (-1, "random", "any", "random", "random", "random", "all", 2250, 22900, 100));
			newchest.rdm_itemspecs.Add (new Lootclass (-1, "random", "any", "random", "random", "random", "all", 6250, 72900, 30));
			newchest.min_gold = 2000;
			newchest.max_gold = 9250;
			newchest.minorspellbooks_chance = 0;
			newchest.minorinsignia_chance = 8875;
			thismap.chest_specifics [1] = newchest;
			
			// Chest 2 has difficulty 54 and a fixed obsidian 2h blade, id 37. Its gold range of
			// 172000 to 199250 is far above every other spec here.
			newchest = new MapClass.loot_specs ();
			newchest.difficulty_to_get = 54;
			newchest.min_rdm_items = 3;
			newchest.max_rdm_items = 4;
			newchest.rdm_itemspecs.Add (new Lootclass (-1, "random", "any", "random", "random", "random", "all", 2250, 52900, 100));
			newchest.rdm_itemspecs.Add (new Lootclass (-1, "random", "any", "random", "random", "random", "all", 6250, 112900, 30));
			newchest.fixed_itemfinds.Add ( new Lootclass ( 37, "2h blade", "any", "obsidian", "<blank>", "<blank>", "all", 2500, 2222222, 100 ) );
			newchest.min_gold = 172000;
			newchest.max_gold = 199250;
			newchest.minorspellbooks_chance = 0;
			newchest.minorinsignia_chance = 0;
			thismap.chest_specifics [2] = newchest;
			


			////////////////////////////////////////////////////////////////
			// IMPACTS ON ENTRY ////////////////////////////////////////////
			////////////////////////////////////////////////////////////////
			
			thismap.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
			
			// The same id, 215, is both the quest that must still be ungiven and the quest this
			// impact starts. The impact is therefore keyed on that quest not yet having been
			// given.
			oneimpact = new MapClass.mapentry_impact();
			oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist( new int[] { 215 } );
			oneimpact.quests_this_starts = create_intlist( new int[] { 215 } );
			thismap.impacts_on_mapentry.Add (oneimpact);
			
			
			
			
			
			// A new list is made here, so the four sets below are the only multispawners this map
			// holds.
			thismap.multispawn_info_sets = new List<MapData.multispawner>();
			
			// The four sets differ only in destination_mapid (96 to 99) and in their positions.
			// Each uses entrance sprite 2,12, 520 for a visited map to disappear, 720 before a
			// vanished one is replaced, and 3360 for an unvisited one, which is more than six
			// times 520.
			MapData.multispawner setofmultispawners1 = new MapData.multispawner();
			setofmultispawners1.destination_mapid = 96;
			setofmultispawners1.entrance_tile_image = new SpriteTile.Int2(2,12);
			setofmultispawners1.time_required_till_visited_map_disappears = 520;
			setofmultispawners1.time_required_till_disappeared_map_spawns_new = 720;
			setofmultispawners1.time_required_till_unvisited_map_disappears = 3360;
			// Each position list is twelve ints laid out as six x,y pairs. All 24 positions across
			// the four sets fall within x 156 to 204 and y 109 to 170.
			setofmultispawners1.possible_positions = create_Int2list ( 
			                                                          new int[] {
				204,110,
				174,119,
				172,143,
				198,126,
				172,155,
				194,170
			}
			);
			thismap.multispawn_info_sets.Add ( setofmultispawners1 );
			
			MapData.multispawner setofmultispawners2 = new MapData.multispawner();
			setofmultispawners2.destination_mapid = 97;
			setofmultispawners2.entrance_tile_image = new SpriteTile.Int2(2,12);
			setofmultispawners2.time_required_till_visited_map_disappears = 520;
			setofmultispawners2.time_required_till_disappeared_map_spawns_new = 720;
			setofmultispawners2.time_required_till_unvisited_map_disappears = 3360;
			setofmultispawners2.possible_positions = create_Int2list ( 
			                                                          new int[] {
				190, 109,
				173, 126,
				181, 142,
				201, 128,
				164, 158,
				201, 158
			}
			);
			thismap.multispawn_info_sets.Add ( setofmultispawners2 );
			
			MapData.multispawner setofmultispawners3 = new MapData.multispawner();
			setofmultispawners3.destination_mapid = 98;
			setofmultispawners3.entrance_tile_image = new SpriteTile.Int2(2,12);
			setofmultispawners3.time_required_till_visited_map_disappears = 520;
			setofmultispawners3.time_required_till_disappeared_map_spawns_new = 720;
			setofmultispawners3.time_required_till_unvisited_map_disappears = 3360;
			setofmultispawners3.possible_positions = create_Int2list ( 
			                                                          new int[] {
				173, 109,
				160, 128,
				183, 131,
				194, 151,
				170, 166,
				200, 151
			}
			);
			thismap.multispawn_info_sets.Add ( setofmultispawners3 );
			
			MapData.multispawner setofmultispawners4 = new MapData.multispawner();
			setofmultispawners4.destination_mapid = 99;
			setofmultispawners4.entrance_tile_image = new SpriteTile.Int2(2,12);
			setofmultispawners4.time_required_till_visited_map_disappears = 520;
			setofmultispawners4.time_required_till_disappeared_map_spawns_new = 720;
			setofmultispawners4.time_required_till_unvisited_map_disappears = 3360;
			setofmultispawners4.possible_positions = create_Int2list ( 
			                                                          new int[] {
				159, 124,
				156, 135,
				196, 131,
				188, 154,
				187, 167,
				194, 162
			}
			);
			thismap.multispawn_info_sets.Add ( setofmultispawners4 );
			
			
			
			
			
						
			// The sign text starts and ends with \n, which puts an empty line above and below the
			// two words.
			thismap.look_texts[1] = "\nDANGER!\nSTAY OUT!\n";
			
			// The returned object is the same one the thismap member now refers to.
			return thismap;
		
		}
		
		
		
		
		
		
		/// <summary>
		/// thismap and newchest are local here, but oneimpact is not declared in this method. The
		/// entry impacts below therefore go through the member that map 88 also assigns.
		/// </summary>
		public MapClass set_map89_data() {
			int mapid = 89;
			MapClass thismap = new MapClass ();
			MapClass.loot_specs newchest = new MapClass.loot_specs();
			thismap.mapid = mapid;
			thismap.is_this_a_randomised_map = false;
			// An outdoor map with music 21, timescale 3 and one light whose third value is 65.
			thismap.is_this_outdoor_map = true;
			thismap.music_id = 21;
			thismap.mapdisplayname = "ELF CITY";
			thismap.walkmessage = "The elf tree city never fails to impress you, however you notice the guards are looking more stern this time, and up here you can hear the occassional sounds of fighting on the forest floor.";
			thismap.maptimescale = 3;
			
			thismap.lightsources.Add ( new LightsourceClass ( 137, 28, 65 ) );
			
			// The exit is flagged true and labelled DOWN rather than LEAVE. Like map 87's LEAVE
			// point, it targets map 81.
			thismap.teleportpoints.Add (new TeleportpointClass (136, 25, true, "DOWN", 121, 134, 81));			

			// This is the only stair pair on map 89. It links 125,127 and 22,24 in both
			// directions.
			thismap.teleportpoints.Add (new TeleportpointClass (125, 127, false, "DOWN", 22, 24, 89));
			thismap.teleportpoints.Add (new TeleportpointClass (22, 24, false, "UP", 125, 127, 89));
			thismap.teleportpoints.Add (new TeleportpointClass (120, 105, true, "TELEPORT", 63, 83, 83));
			
			// Door values run from 0 to 3. The door keyed 1 at 125x124 and the two keyed 3 at
			// 97x127 and 187x111 are positions that the quest impacts below also set tiles at.
			thismap.keys_for_door8s ["56x85"] = 0;
			thismap.keys_for_door8s ["125x124"] = 1;
			thismap.keys_for_door8s ["117x72"] = 0;

			thismap.keys_for_door8s ["153x114"] = 0;
			thismap.keys_for_door8s ["188x42"] = 2;
			thismap.keys_for_door8s ["195x39"] = 2;
			thismap.keys_for_door8s ["203x57"] = 0;
			thismap.keys_for_door8s ["187x111"] = 3;
			thismap.keys_for_door8s ["97x127"] = 3;
			
			
			////// RDM FINDS
			
			thismap.rdmfind_specifics [1] = set_SIMPLE_lootspec (0,1,2, 230,1140, 112,310, 10,25 );
			
			
	
			// Chest 1 has difficulty 57, the highest in this file. It holds exactly one jewelry
			// item from a spec whose last value is 20, a fixed ranged item 140 "conflicted", and
			// 3300 to 9525 gold.
			newchest = new MapClass.loot_specs ();
			newchest.difficulty_to_get = 57;
			newchest.min_rdm_items = 1;
			newchest.max_rdm_items = 1;
			newchest.rdm_itemspecs.Add (new Lootclass (-1, "jewelry", "mm", "random", "random", "random", "all", 12250, 52900, 20));
			
			
			newchest.fixed_itemfinds.Add ( new Lootclass ( 140, "ranged" , "any", "<blank>", "conflicted", "<blank>", "all", 2500, 291700, 100 ) );
			newchest.min_gold = 3300;
			newchest.max_gold = 9525;
			newchest.minorspellbooks_chance = 0;
			newchest.minorinsignia_chance = 0;
			thismap.chest_specifics [1] = newchest;
			
			
			
			////////////////////////////////////////////////////////////////
			// IMPACTS ON ENTRY ////////////////////////////////////////////
			////////////////////////////////////////////////////////////////
			
			thismap.impacts_on_mapentry = new List<MapClass.mapentry_impact>();

			// Once quest 131 is completed or rewarded, this impact sets a tile at 125x124, the
			// door keyed 1, and removes the two strings at 126x123.
			oneimpact = new MapClass.mapentry_impact();
			oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist( new int[] { 131 } );
			oneimpact.changes_tiles = true;
			oneimpact.tiles_it_sets = create_list( new string[] { "7x125x124x10x100" } );
			oneimpact.tiles_it_removes = create_list( new string[] { "9x126x123" , "2x126x123" } );
			thismap.impacts_on_mapentry.Add (oneimpact);
			
			// Quest 183 also gates a tile change on map 87, so finishing it alters both maps.
			oneimpact = new MapClass.mapentry_impact();
			oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist( new int[] { 183 } );
			oneimpact.changes_tiles = true;
			oneimpact.tiles_it_sets = create_list( new string[] { "7x123x105x10x100" } );
			thismap.impacts_on_mapentry.Add (oneimpact);
			
			// Quest 192 removes both strings at 72x65 and sets one there with a leading 1. Quest
			// 175 below removes the same two strings without setting a replacement.
			oneimpact = new MapClass.mapentry_impact();
			oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist( new int[] { 192 } );
			oneimpact.changes_tiles = true;
			oneimpact.tiles_it_removes = create_list( new string[] { "9x72x65" , "2x72x65" } );
			oneimpact.tiles_it_sets = create_list( new string[] { "1x72x65x4x161" } );
			thismap.impacts_on_mapentry.Add (oneimpact);
			
			// Once quest 176 is rewarded, the two strings at 106x225 are removed.
			oneimpact = new MapClass.mapentry_impact();
			oneimpact.quests_that_are_requirements_to_be_rewarded = create_intlist( new int[] { 176 } );
			oneimpact.changes_tiles = true;
			oneimpact.tiles_it_removes = create_list( new string[] { "9x106x225" , "2x106x225" } );
			thismap.impacts_on_mapentry.Add (oneimpact);
			
			oneimpact = new MapClass.mapentry_impact();
			oneimpact.quests_that_are_requirements_to_be_rewarded = create_intlist( new int[] { 175 } );
			oneimpact.changes_tiles = true;
			oneimpact.tiles_it_removes = create_list( new string[] { "9x72x65" , "2x72x65" } );
			thismap.impacts_on_mapentry.Add (oneimpact);
			
			// Quest 193 sets four tiles: 97x127, 97x138, 187x111 and 187x126. Two of these are the
			// doors keyed 3 above.
			oneimpact = new MapClass.mapentry_impact();
			oneimpact.quests_that_are_requirements_to_be_rewarded = create_intlist( new int[] { 193 } );
			oneimpact.changes_tiles = true;
			oneimpact.tiles_it_sets = create_list( new string[] { "7x97x127x10x100" , "7x97x138x10x100" , "7x187x111x10x100" , "7x187x126x10x100" } );
			thismap.impacts_on_mapentry.Add (oneimpact);
			
			
			
			
			
			// Two look texts, at indexes 1 and 2, each a single line.
			thismap.look_texts[1] = "To the living we earn respect. To the dead... the truth.";
			thismap.look_texts[2] = "When thy roots are deep, fear not the wind.";
			return thismap;
		}
		
}
