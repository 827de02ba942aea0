/*
 * Builds MapClass entries and appends them to map_data. Two hand-placed maps come with fixed
 * spawners, a teleport point and loot tiers. Several parameterised builders create randomised
 * dungeons whose room counts, boss-room rules, music, text and loot depend on their arguments.
 * Every builder first refuses a map id whose slot in map_data is already filled, then fills one
 * new MapClass and appends it as its final step, so a map lands at index mapid only when exactly
 * mapid entries are already present. add_new_triggerstates adds no map; it returns a
 * mapentry_impact that sets one tile according to a quest's state.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class MapData : MonoBehaviour {

	/// <summary>
	/// Fills the fixed, non-random map 64 with its spawners, one exit teleport and four loot tiers,
	/// then appends it to map_data.
	/// </summary>
	void set_map64_data(){
		int theint = 64;
		// The guard only rejects when map_data already has an entry at index 64. With fewer than
		// 64 entries the map is still appended, at whatever index is next.
		if (map_data.Count > theint) {
			Debug.LogError ("map "+theint+" cannot be set as it already exists");
			return;
		}
		MapClass.loot_specs temploot = new MapClass.loot_specs();
		MapClass TM = new MapClass ();
		TM.mapid = theint;
		TM.is_this_a_randomised_map = false;
		TM.is_this_outdoor_map = false;
		TM.fight_obstacle_chances = create_intlist(new int[]{ 100, 210, 200, 320, 40 });
		TM.music_id = 20;
		TM.mapdisplayname = "ANT COLONY";
		TM.walkmessage = "You enter a tediously carved out structure, following no particular pattern. You cannot help but think that everything here is part of an ever-developing organism. Timeless, and surviving every peril thrown at it over millions of years.";
		TM.maptimescale = 3;
		// Arguments are passed by position to MonsterSpawnerClass, and the name strings are kept
		// verbatim. This entry is the only spawner on the map with the name "ant queen".
		TM.monsterspawners.Add( new MonsterSpawnerClass( "ant queen", 43,40, "ant queen", 0, 0, 250,250, 1,1, 1, 10,10, 45,45, 999,1, 999,1 ) );
		// Ten spawners with this name follow, identical except for position and a few values on
		// the last two entries. Those entries use 18 and 13 in place of 20, and 55 with 4 in place
		// of 75 with 8.
		TM.monsterspawners.Add( new MonsterSpawnerClass( "warr_ants_unl", 78,74, "warrior ants", 400,400, 99,30, 1,1,99999, 20,20, 75,75, 520, 8, 520, 8 ) );
		TM.monsterspawners.Add( new MonsterSpawnerClass( "warr_ants_unl", 114,70, "warrior ants", 400,400, 99,30, 1,1,99999, 20,20, 75,75, 520, 8, 520, 8 ) );
		TM.monsterspawners.Add( new MonsterSpawnerClass( "warr_ants_unl", 133,98, "warrior ants", 400,400, 99,30, 1,1,99999, 20,20, 75,75, 520, 8, 520, 8 ) );
		TM.monsterspawners.Add( new MonsterSpawnerClass( "warr_ants_unl", 96,115, "warrior ants", 400,400, 99,30, 1,1,99999, 20,20, 75,75, 520, 8, 520, 8 ) );
		TM.monsterspawners.Add( new MonsterSpawnerClass( "warr_ants_unl", 108,137, "warrior ants", 400,400, 99,30, 1,1,99999, 20,20, 75,75, 520, 8, 520, 8 ) );
		TM.monsterspawners.Add( new MonsterSpawnerClass( "warr_ants_unl", 141,134, "warrior ants", 400,400, 99,30, 1,1,99999, 20,20, 75,75, 520, 8, 520, 8 ) );
		TM.monsterspawners.Add( new MonsterSpawnerClass( "warr_ants_unl", 166,153, "warrior ants", 400,400, 99,30, 1,1,99999, 20,20, 75,75, 520, 8, 520, 8 ) );
		TM.monsterspawners.Add( new MonsterSpawnerClass( "warr_ants_unl", 178,185, "warrior ants", 400,400, 99,30, 1,1,99999, 20,20, 75,75, 520, 8, 520, 8 ) );
		TM.monsterspawners.Add( new MonsterSpawnerClass( "warr_ants_unl", 203,180, "warrior ants", 400,400, 99,30, 1,1,99999, 18,18, 75,75, 520, 8, 520, 8 ) );
		TM.monsterspawners.Add( new MonsterSpawnerClass( "warr_ants_unl", 200,208, "warrior ants", 400,400, 99,30, 1,1,99999, 13,13, 55,55, 520, 4, 520, 4 ) );
		// Each of these ten spawners shares its x with one of the ten above and sits one y step
		// away, e.g. 114,71 against 114,70. The name string includes two trailing spaces, so
		// anything matching names must include them.
		TM.monsterspawners.Add( new MonsterSpawnerClass( "warr_ants_3  ", 78,73, "warrior ants", 400,400, 99,30, 2,2,  3, 20,20, 75,75, 520, 8, 520, 8 ) );
		TM.monsterspawners.Add( new MonsterSpawnerClass( "warr_ants_3  ", 114,71, "warrior ants", 400,400, 99,30, 2,2,  3, 20,20, 75,75, 520, 8, 520, 8 ) );
		TM.monsterspawners.Add( new MonsterSpawnerClass( "warr_ants_3  ", 133,99, "warrior ants", 400,400, 99,30, 2,2,  3, 20,20, 75,75, 520, 8, 520, 8 ) );
		TM.monsterspawners.Add( new MonsterSpawnerClass( "warr_ants_3  ", 96,116, "warrior ants", 400,400, 99,30, 2,2,  3, 20,20, 75,75, 520, 8, 520, 8 ) );
		TM.monsterspawners.Add( new MonsterSpawnerClass( "warr_ants_3  ", 108,138, "warrior ants", 400,400, 99,30, 2,2,  3, 20,20, 75,75, 520, 8, 520, 8 ) );
		TM.monsterspawners.Add( new MonsterSpawnerClass( "warr_ants_3  ", 141,135, "warrior ants", 400,400, 99,30, 2,2,  3, 20,20, 75,75, 520, 8, 520, 8 ) );
		TM.monsterspawners.Add( new MonsterSpawnerClass( "warr_ants_3  ", 166,154, "warrior ants", 400,400, 99,30, 2,2,  3, 20,20, 75,75, 520, 8, 520, 8 ) );
		TM.monsterspawners.Add( new MonsterSpawnerClass( "warr_ants_3  ", 178,186, "warrior ants", 400,400, 99,30, 2,2,  3, 20,20, 75,75, 520, 8, 520, 8 ) );
		TM.monsterspawners.Add( new MonsterSpawnerClass( "warr_ants_3  ", 203,181, "warrior ants", 400,400, 99,30, 2,2,  3, 18,18, 75,75, 520, 8, 520, 8 ) );
		TM.monsterspawners.Add( new MonsterSpawnerClass( "warr_ants_3  ", 200,209, "warrior ants", 400,400, 99,30, 2,2,  3, 12,12, 55,55, 520, 4, 520, 4 ) );
		// The only teleport point on this map.
		TM.teleportpoints.Add (  new TeleportpointClass (222,222, true, "LEAVE", 78,175, 0)  );
		// Each tier gets a fresh loot_specs before filling, so the tier slots hold separate
		// objects. Filling one shared instance would make every slot show the values of the last
		// tier.
		temploot = new MapClass.loot_specs();
		temploot.difficulty_to_get = 0;
		temploot.min_rdm_items = 1;
		temploot.max_rdm_items = 4;
		// Tier 1 rolls between 1 and 4 random items drawn from two specs. The second spec has a
		// higher value range and the smaller last argument, 60 against 100.
		temploot.rdm_itemspecs.Add (new Lootclass (-1, "random", "any", "random", "random", "random", "all", 100,440, 100));
		temploot.rdm_itemspecs.Add (new Lootclass (-1, "random", "any", "random", "random", "random", "all", 150,1440, 60));
		temploot.min_gold = 10;
		temploot.max_gold = 445;
		temploot.minorspellbooks_chance = 400;
		temploot.minorinsignia_chance = 300;
		// Tiers are stored at indices 1 to 4; this file never writes index 0.
		TM.rdmfind_specifics [1] = temploot;
		temploot = new MapClass.loot_specs();
		temploot.difficulty_to_get = 0;
		temploot.min_rdm_items = 2;
		temploot.max_rdm_items = 4;
		temploot.rdm_itemspecs.Add (new Lootclass (-1, "random", "any", "random", "random", "random", "all", 150,1440, 100));
		temploot.rdm_itemspecs.Add (new Lootclass (-1, "random", "any", "random", "random", "random", "all", 850,2440, 40));
		// Tier 2 adds a third spec with the widest range, 1850 to 6440, and the smallest last
		// value, 4.
		temploot.rdm_itemspecs.Add (new Lootclass (-1, "random", "any", "random", "random", "random", "all", 1850,6440, 4));
		temploot.min_gold = 40;
		temploot.max_gold = 945;
		temploot.minorspellbooks_chance = 800;
		temploot.minorinsignia_chance = 800;
		TM.rdmfind_specifics [2] = temploot;
		temploot = new MapClass.loot_specs();
		temploot.difficulty_to_get = 0;
		temploot.min_rdm_items = 3;
		temploot.max_rdm_items = 4;
		temploot.rdm_itemspecs.Add (new Lootclass (-1, "random", "any", "random", "random", "random", "all", 850,2440, 100));
		temploot.rdm_itemspecs.Add (new Lootclass (-1, "random", "any", "random", "random", "random", "all", 1850,6440, 30));
		temploot.rdm_itemspecs.Add (new Lootclass (-1, "random", "any", "random", "random", "random", "all", 3850,11440, 10));
		// Gold bounds rise by tier here: 10–445, 40–945, 340–1945 and 1000–2500 in tier 4.
		temploot.min_gold = 340;
		temploot.max_gold = 1945;
		temploot.minorspellbooks_chance = 800;
		temploot.minorinsignia_chance = 800;
		TM.rdmfind_specifics [3] = temploot;
		temploot = new MapClass.loot_specs();
		temploot.difficulty_to_get = 0;
		temploot.min_rdm_items = 3;
		temploot.max_rdm_items = 4;
		temploot.rdm_itemspecs.Add (new Lootclass (-1, "random", "any", "random", "random", "random", "all", 850,2440, 100));
		temploot.rdm_itemspecs.Add (new Lootclass (-1, "random", "any", "random", "random", "random", "all", 1850,6440, 60));
		temploot.rdm_itemspecs.Add (new Lootclass (-1, "random", "any", "random", "random", "random", "all", 3850,11440, 20));
		// Only tier 4 adds a fixed item find: id 236 with the "helm" type string and "<blank>"
		// placeholders, kept alongside the three random specs.
		temploot.fixed_itemfinds.Add (new Lootclass (236, "helm", "any", "<blank>", "<blank>", "<blank>", "all", 2500,99700, 100));
		temploot.min_gold = 1000;
		temploot.max_gold = 2500;
		temploot.minorspellbooks_chance = 1300;
		temploot.minorinsignia_chance = 2000;
		TM.rdmfind_specifics [4] = temploot;		
		// An empty list means entering this map triggers no mapentry_impact such as tile changes.
		TM.impacts_on_mapentry = new List<MapClass.mapentry_impact> ();
		// Same sign text as map 65 sets, stored at look_texts index 1.
		TM.look_texts [1] = "IT READS:\nBEWARE, VAST CAVE SYSTEM";

		// Appending is the last step, so an early return above leaves map_data untouched.
		map_data.Add (TM);
	} // end of set_map64_data

	/// <summary>
	/// Fills the fixed map 65 with five single wyrm spawners, one extra wyrm spawner, an "UP"
	/// teleport and two loot tiers, then appends it.
	/// </summary>
	void set_map65_data(){
		int theint = 65;
		// Same guard as map 64: it rejects only when index 65 is already taken.
		if (map_data.Count > theint) {
			Debug.LogError ("map "+theint+" cannot be set as it already exists");
			return;
		}
		MapClass.loot_specs temploot = new MapClass.loot_specs();
		MapClass TM = new MapClass ();
		TM.mapid = theint;
		TM.is_this_a_randomised_map = false;
		TM.is_this_outdoor_map = false;
		TM.fight_obstacle_chances = create_intlist(new int[]{ 60, 10, 0, 120, 60 });
		TM.music_id = 20;
		TM.mapdisplayname = "VAST CAVES";
		TM.walkmessage = "Only now that they are absent do you realise that there is no tracks or signs here that any of the shadow beasts have left in the upper areas. You wonder why they don't go down into this area.";
		TM.maptimescale = 4;
		// These five spawners differ only in position; each uses 1,1,1 and 2,2 where the spawner
		// below uses 1,1,99999 and 15,15.
		TM.monsterspawners.Add( new MonsterSpawnerClass( "one wyrm", 183, 101, "wyrm", 1,1, 60 ,30, 1,1,1, 2,2, 45,45, 999,1, 999,1 ) );
		TM.monsterspawners.Add( new MonsterSpawnerClass( "one wyrm", 122, 121, "wyrm", 1,1, 60 ,30, 1,1,1, 2,2, 45,45, 999,1, 999,1 ) );
		TM.monsterspawners.Add( new MonsterSpawnerClass( "one wyrm", 92, 100, "wyrm", 1,1, 60 ,30, 1,1,1, 2,2, 45,45, 999,1, 999,1 ) );
		TM.monsterspawners.Add( new MonsterSpawnerClass( "one wyrm", 135, 31, "wyrm", 1,1, 60 ,30, 1,1,1, 2,2, 45,45, 999,1, 999,1 ) );
		TM.monsterspawners.Add( new MonsterSpawnerClass( "one wyrm", 113, 71, "wyrm", 1,1, 60 ,30, 1,1,1, 2,2, 45,45, 999,1, 999,1 ) );
		// Placed at 113,72, one y step from the "one wyrm" spawner at 113,71. Its last four
		// values, 14,1,14,1, differ from the 999,1 pairs the other five use.
		TM.monsterspawners.Add( new MonsterSpawnerClass( "unl wyrm", 113, 72, "wyrm", 1,1, 60 ,30, 1,1,99999, 15,15, 45,45, 14,1, 14,1 ) );
		// The single teleport on this map, labelled "UP"; its last argument is 4 where map 64's
		// exit uses 0.
		TM.teleportpoints.Add (  new TeleportpointClass (200,50, true, "UP", 158,192, 4)  );
		temploot = new MapClass.loot_specs();
		temploot.difficulty_to_get = 0;
		temploot.min_rdm_items = 3;
		temploot.max_rdm_items = 4;
		// Tier 1 here is richer than tier 2: gold 1000–4450 against 40–945, and both minor chances
		// at 10000.
		temploot.rdm_itemspecs.Add (new Lootclass (-1, "random", "any", "random", "random", "random", "all", 1100,4440, 100));
		temploot.rdm_itemspecs.Add (new Lootclass (-1, "random", "any", "random", "random", "random", "all", 2150,7440, 30));
		temploot.min_gold = 1000;
		temploot.max_gold = 4450;
		temploot.minorspellbooks_chance = 10000;
		temploot.minorinsignia_chance = 10000;
		TM.rdmfind_specifics [1] = temploot;
		// Tier 2 repeats map 64's tier 2 values exactly. Tiers 3 and 4 are not set for this map.
		temploot = new MapClass.loot_specs();
		temploot.difficulty_to_get = 0;
		temploot.min_rdm_items = 2;
		temploot.max_rdm_items = 4;
		temploot.rdm_itemspecs.Add (new Lootclass (-1, "random", "any", "random", "random", "random", "all", 150,1440, 100));
		temploot.rdm_itemspecs.Add (new Lootclass (-1, "random", "any", "random", "random", "random", "all", 850,2440, 40));
		temploot.rdm_itemspecs.Add (new Lootclass (-1, "random", "any", "random", "random", "random", "all", 1850,6440, 4));
		temploot.min_gold = 40;
		temploot.max_gold = 945;
		temploot.minorspellbooks_chance = 800;
		temploot.minorinsignia_chance = 800;
		TM.rdmfind_specifics [2] = temploot;
		TM.impacts_on_mapentry = new List<MapClass.mapentry_impact> ();
		TM.look_texts [1] = "IT READS:\nBEWARE, VAST CAVE SYSTEM";

		map_data.Add (TM);
	} // end of map65 data	

	/// <summary>
	/// Returns a mapentry_impact that writes one tile, built from the quest id, the tile position
	/// and two string switches; it does not touch map_data.
	/// </summary>
	MapClass.mapentry_impact add_new_triggerstates(int questid, int posx, int posy, string levertype, string on_or_off){
		MapClass.mapentry_impact TM = new MapClass.mapentry_impact ();
		TM = new MapClass.mapentry_impact ();
		int extra = 0;
		// Comparisons are exact and case-sensitive, and calling Equals on a null argument throws.
		// Any value other than "on" takes the else branch, which ties the impact to the quest
		// being ungiven instead of open.
		if (on_or_off.Equals ("on")) {
			extra = 1;
			TM.quests_that_are_requirements_to_be_open = create_intlist (new int[]{ questid });
		} else {
			TM.quests_that_are_requirements_to_be_ungiven = create_intlist (new int[]{ questid });
		} // end of if
		// The tile code is baseint + extra, so it is one of four values. A non-"lever" type gives
		// 80 or 81, and "lever" gives 82 or 83.
		int baseint = 80;
		if (levertype.Equals ("lever")) {
			baseint = 82;
		}
		TM.changes_tiles = true;
		// Packs the tile change as one "x"-separated string. For example questid 7, posx 10, posy
		// 20, "lever", "on" gives "1x10x20x2x83", and "switch", "off" at the same spot gives
		// "1x10x20x2x80".
		TM.tiles_it_sets = create_list(new string[]{"1x"+posx+"x"+posy+"x2x"+(baseint+extra)});
		return TM;
	} // end of add_new_triggerstates


	/// <summary>
	/// Builds a randomised tunnel map whose generator type and settings depend on mtype. mtype 2
	/// and 3 get their own variants; any other value keeps the "VAST TUNNELS" base settings.
	/// </summary>
	void set_castletunnels_map(int mapid, int mtype){
		if (map_data.Count > mapid) {
			Debug.LogError ("map "+mapid+" cannot be set as it already exists");
			return;
		}
		MapClass TM = new MapClass ();
		TM.mapid = mapid;
		TM.is_this_a_randomised_map = true;
		TM.randommap_exitbuttontext = "LEAVE";
		// The dungeon type is offset from mtype, so mtype 2 yields type 7 and mtype 3 yields type
		// 8. mtype 0 would yield 5, the value set_BATTLEFIELD_map_data also uses.
		TM.randommap_dgn_type = 5+mtype;
		TM.randommap_can_contain_bossroom = true;
		TM.randommap_must_contain_bossroom = false;
		// Base room range is 14 to 20; both variant branches replace it with smaller ranges.
		TM.randommap_min_rooms = 14;
		TM.randommap_max_rooms = 20;

		TM.fight_obstacle_chances = create_intlist(new int[]{ 150, 30, 0, 60, 10 });
		TM.music_id = 7;
		TM.mapdisplayname = "VAST TUNNELS";
		TM.walkmessage = "This place seems to choke you with its damp and stale environment. It feels vast and lonely, yet you can sense it is also dangerous.";
		TM.maptimescale = 5;

		// Base loot tiers. Each of the four random-find and four chest tiers is one
		// set_SIMPLE_lootspec call with nine integers, passed in three groups of three.
		TM.rdmfind_specifics[1] = set_SIMPLE_lootspec(
			0, 1, 1,
			130, 1240, 12,
			310, 100, 25
		);
		TM.rdmfind_specifics[2] = set_SIMPLE_lootspec(
			0, 1, 2,
			390, 2340, 112,
			910, 230, 55
		);
		TM.rdmfind_specifics[3] = set_SIMPLE_lootspec(
			12, 1, 3,
			1230, 4640, 262,
			2410, 480, 225
		);
		TM.rdmfind_specifics[4] = set_SIMPLE_lootspec(
			20, 2, 3,
			2530, 22440, 1112,
			11110, 550, 425
		);

		// Chest tiers mirror the random-find tiers but start with higher first values (0, 10, 14,
		// 18) and allow more items in tier 4 (3 to 4).
		TM.chest_specifics[1] = set_SIMPLE_lootspec(
			0, 1, 3,
			130, 1240, 12,
			310, 100, 25
		);
		TM.chest_specifics[2] = set_SIMPLE_lootspec(
			10, 2, 3,
			390, 3340, 112,
			910, 230, 55
		);
		TM.chest_specifics[3] = set_SIMPLE_lootspec(
			14, 2, 3,
			1230, 6640, 262,
			2410, 480, 225
		);
		TM.chest_specifics[4] = set_SIMPLE_lootspec(
			18, 3, 4,
			2530, 32440, 1112,
			11110, 550, 425
		);

		// The branches reassign all eight loot tiers, room bounds, music, name, text and
		// timescale. Any field a branch leaves out keeps its base value from above.
		if (mtype == 2) {
			TM.randommap_min_rooms = 8;
			TM.randommap_max_rooms = 12;
			TM.music_id = 18;
			TM.mapdisplayname = "TUNNEL LAIR";
			TM.walkmessage = "Whatever calls this place home, you are not looking forward to meeting them, they obviously enjoy darkness and isolation.";
			TM.maptimescale = 5;

			// Tunnel lair tiers raise the second value of each middle group against the base, e.g.
			// tier 1 goes from 1240 to 2240.
			TM.rdmfind_specifics[1] = set_SIMPLE_lootspec(
				0, 1, 1,
				130, 2240, 12,
				310, 100, 25
			);
			TM.rdmfind_specifics[2] = set_SIMPLE_lootspec(
				0, 1, 2,
				290, 6340, 112,
				910, 230, 55
			);
			TM.rdmfind_specifics[3] = set_SIMPLE_lootspec(
				12, 1, 3,
				1230, 12640, 262,
				2410, 480, 225
			);
			TM.rdmfind_specifics[4] = set_SIMPLE_lootspec(
				20, 2, 3,
				2530, 32440, 1112,
				11110, 550, 425
			);

			TM.chest_specifics[1] = set_SIMPLE_lootspec(
				0, 1, 3,
				330, 2140, 112,
				540, 100, 25
			);
			TM.chest_specifics[2] = set_SIMPLE_lootspec(
				10, 2, 3,
				690, 6340, 112,
				910, 230, 55
			);
			TM.chest_specifics[3] = set_SIMPLE_lootspec(
				14, 2, 3,
				1230, 12640, 262,
				2410, 480, 225
			);
			TM.chest_specifics[4] = set_SIMPLE_lootspec(
				18, 3, 4,
				2530, 82440, 1112,
				11110, 550, 425
			);
		} else if (mtype == 3) {
			// Deep tunnels raise the middle groups further still, e.g. random-find tier 1 becomes
			// 530 and 13240, and chest tier 4 reaches 232440.
			TM.randommap_min_rooms = 10;
			TM.randommap_max_rooms = 15;
			TM.music_id = 16;
			TM.mapdisplayname = "DEEP TUNNELS";
			TM.walkmessage = "It takes you a fair bit to go down the path Berelis has laid out for you to follow, until you reach the area he has designated would match your wish: tunnels so deep down and so remote, who knows what is in them.";
			TM.maptimescale = 5;

			TM.rdmfind_specifics [1] = set_SIMPLE_lootspec(
				0, 1, 1,
				530, 13240, 12,
				310, 100, 25
			);
			TM.rdmfind_specifics[2] = set_SIMPLE_lootspec(
				0, 1, 2,
				1290, 26340, 112,
				910, 230, 55
			);
			TM.rdmfind_specifics[3] = set_SIMPLE_lootspec(
				12, 1, 3,
				3230, 42640, 262,
				2410, 480, 225
			);
			TM.rdmfind_specifics[4] = set_SIMPLE_lootspec(
				20, 2, 3,
				5530, 62440, 1112,
				11110, 550, 425
			);

			TM.chest_specifics[1] = set_SIMPLE_lootspec(
				0, 1, 3,
				530, 3140, 112,
				540, 100, 25
			);
			TM.chest_specifics[2] = set_SIMPLE_lootspec(
				10, 2, 3,
				1290, 26340, 112,
				910, 230, 55
			);
			TM.chest_specifics[3] = set_SIMPLE_lootspec(
				14, 2, 3,
				3230, 42640, 262,
				2410, 480, 225
			);
			TM.chest_specifics[4] = set_SIMPLE_lootspec(
				18, 3, 4,
				5530, 232440, 1112,
				11110, 550, 425
			);
		}
		// Set after the branches, so every mtype shares these three values and starts with an
		// empty entry-impact list.
		TM.randommap_vastness = 12;
		TM.is_this_outdoor_map = false;
		TM.impacts_on_mapentry = new List<MapClass.mapentry_impact> ();
		map_data.Add (TM);
	} // end of castletunnels

	/// <summary>
	/// Builds a randomised orc dungeon. The caller picks the room range, and one BOSS flag sets
	/// both boss-room options together, so the map either must have a boss room or cannot have one.
	/// </summary>
	void set_Orc_map_data(int mapid, int min_rooms, int max_rooms, bool BOSS){
		if (map_data.Count > mapid) {
			Debug.LogError ("map "+mapid+" cannot be set as it already exists");
			return;
		}
		MapClass TM = new MapClass ();
		TM.mapid = mapid;
		TM.is_this_a_randomised_map = true;
		TM.randommap_exitbuttontext = "LEAVE";
		// Generator type 0, unlike the 1, 2, 5, 9 and 5+mtype values the other builders use.
		TM.randommap_dgn_type = 0;
		TM.randommap_can_contain_bossroom = BOSS;
		TM.randommap_must_contain_bossroom = BOSS;
		TM.randommap_min_rooms = min_rooms;
		TM.randommap_max_rooms = max_rooms;
		TM.randommap_vastness = 12;
		// Only this builder sets a secret-passage difficulty, at index 1.
		TM.secretpassage_difficulties[1] = 10;
		TM.is_this_outdoor_map = false;
		TM.fight_obstacle_chances = create_intlist(new int[]{ 150, 0, 0, 30, 5 });
		TM.music_id = 4;
		TM.mapdisplayname = "ORC HIDEOUT";
		TM.walkmessage = "You are surprised by the sheer size of this underground structure. You can hear distant noises in the corridors ahead. ";
		TM.maptimescale = 3;
		TM.rdmfind_specifics[1] = set_SIMPLE_lootspec(
			0, 1, 1,
			30, 140, 12,
			110, 10, 75
		);
		TM.rdmfind_specifics[2] = set_SIMPLE_lootspec(
			0, 1, 2,
			90, 340, 12,
			210, 30, 155
		);
		TM.rdmfind_specifics[3] = set_SIMPLE_lootspec(
			12, 1, 3,
			230, 640, 62,
			410, 80, 525
		);
		TM.rdmfind_specifics[4] = set_SIMPLE_lootspec(
			20, 2, 3,
			530, 2440, 112,
			1110, 150, 1425
		);

		// Orc chest tiers use a much larger final argument than the random-find tiers, e.g. 725
		// against 75 in tier 1 and 3700 against 1425 in tier 4.
		TM.chest_specifics[1] = set_SIMPLE_lootspec(
			0, 1, 3,
			30, 140, 12,
			140, 10, 725
		);
		TM.chest_specifics[2] = set_SIMPLE_lootspec(
			10, 2, 3,
			80, 340, 62,
			440, 30, 1825
		);
		TM.chest_specifics[3] = set_SIMPLE_lootspec(
			14, 2, 3,
			230, 640, 212,
			740, 250, 2400
		);
		TM.chest_specifics[4] = set_SIMPLE_lootspec(
			18, 3, 4,
			430, 1640, 412,
			1340, 500, 3700
		);
		TM.impacts_on_mapentry = new List<MapClass.mapentry_impact> ();
		map_data.Add (TM);
	} // end of set orc map

	/// <summary>
	/// Builds a randomised battlefield dungeon over the caller's room range. A boss room is allowed
	/// but never forced.
	/// </summary>
	void set_BATTLEFIELD_map_data(int mapid, int min_rooms, int max_rooms){
		if (map_data.Count > mapid) {
			Debug.LogError ("map "+mapid+" cannot be set as it already exists");
			return;
		}
		MapClass TM = new MapClass ();
		TM.mapid = mapid;
		TM.is_this_a_randomised_map = true;
		TM.randommap_exitbuttontext = "LEAVE";
		TM.randommap_dgn_type = 5;
		TM.randommap_can_contain_bossroom = true;
		TM.randommap_must_contain_bossroom = false;
		TM.randommap_min_rooms = min_rooms;
		TM.randommap_max_rooms = max_rooms;
		TM.randommap_vastness = 12;
		TM.is_this_outdoor_map = false;
		TM.fight_obstacle_chances = create_intlist(new int[]{ 150, 0, 0, 60, 75 });
		TM.music_id = 18;
		TM.mapdisplayname = "BATTLEFIELD";
		TM.walkmessage = "Remembering the story that the exorcist told you, you feel very uneasy being sandwhiched between mud, rock, corpses and whatever else remains of this ancient battleground.";
		// Timescale 6 is the highest value used in this file.
		TM.maptimescale = 6;
		// The random-find tiers reuse the orc dungeon's first six values but have much larger last
		// groups, e.g. 1110, 100, 250 in tier 1.
		TM.rdmfind_specifics[1] = set_SIMPLE_lootspec(
			0, 1, 1,
			30, 140, 12,
			1110, 100, 250
		);
		TM.rdmfind_specifics[2] = set_SIMPLE_lootspec(
			0, 1, 2,
			90, 340, 12,
			2210, 230, 455
		);
		TM.rdmfind_specifics[3] = set_SIMPLE_lootspec(
			12, 1, 3,
			230, 640, 62,
			3410, 380, 1225
		);
		TM.rdmfind_specifics[4] = set_SIMPLE_lootspec(
			20, 2, 3,
			530, 2440, 112,
			11110, 1150, 1425
		);

		TM.chest_specifics[1] = set_SIMPLE_lootspec(
			0, 1, 3,
			30, 140, 12,
			2140, 310, 125
		);
		TM.chest_specifics[2] = set_SIMPLE_lootspec(
			10, 2, 3,
			80, 340, 62,
			3440, 430, 125
		);
		TM.chest_specifics[3] = set_SIMPLE_lootspec(
			14, 2, 3,
			230, 640, 212,
			4740, 250, 400
		);
		TM.chest_specifics[4] = set_SIMPLE_lootspec(
			18, 3, 4,
			430, 1640, 412,
			11340, 500, 700
		);
		TM.impacts_on_mapentry = new List<MapClass.mapentry_impact> ();
		map_data.Add (TM);
	} // end of set battlefield map


	/// <summary>
	/// Builds a randomised abandoned-mine dungeon over the caller's room range.
	/// </summary>
	void set_ABANDONED_MINE_map_data(int mapid, int min_rooms, int max_rooms, bool must_have_boss){
		if (map_data.Count > mapid) {
			Debug.LogError ("map "+mapid+" cannot be set as it already exists");
			return;
		}
		MapClass TM = new MapClass ();
		TM.mapid = mapid;
		TM.is_this_a_randomised_map = true;
		TM.randommap_exitbuttontext = "LEAVE";
		TM.randommap_dgn_type = 2;
		// can_contain_bossroom stays false whatever the argument; only must_contain_bossroom
		// follows must_have_boss.
		TM.randommap_can_contain_bossroom = false;
		TM.randommap_must_contain_bossroom = must_have_boss;
		TM.randommap_min_rooms = min_rooms;
		TM.randommap_max_rooms = max_rooms;
		TM.randommap_vastness = 12;
		TM.is_this_outdoor_map = false;
		TM.fight_obstacle_chances = create_intlist(new int[]{ 150, 30, 0, 35, 5 });
		TM.music_id = 4;
		TM.mapdisplayname = "ABANDONED MINE";
		TM.walkmessage = "As you enter the mine and the sounds of nature outside grow thinner, you can hear faint noises in the darkness ahead, like slurping and groaning.";
		TM.maptimescale = 5;
		TM.rdmfind_specifics[1] = set_SIMPLE_lootspec(
			0, 1, 1,
			30, 140, 12,
			110, 10, 25
		);
		TM.rdmfind_specifics[2] = set_SIMPLE_lootspec(
			0, 1, 2,
			90, 340, 12,
			210, 30, 55
		);
		TM.rdmfind_specifics[3] = set_SIMPLE_lootspec(
			12, 1, 3,
			230, 640, 62,
			410, 80, 225
		);
		TM.rdmfind_specifics[4] = set_SIMPLE_lootspec(
			20, 2, 3,
			530, 2440, 112,
			1110, 150, 425
		);

		TM.chest_specifics[1] = set_SIMPLE_lootspec(
			0, 1, 3,
			30, 340, 12,
			140, 100, 25
		);
		TM.chest_specifics[2] = set_SIMPLE_lootspec(
			10, 2, 3,
			80, 740, 62,
			440, 530, 425
		);
		TM.chest_specifics[3] = set_SIMPLE_lootspec(
			14, 2, 3,
			230, 1640, 212,
			740, 750, 900
		);
		// The top chest tier stands out: its middle group is 1430, 3640, 3412 and its last group
		// 2340, 7000, 10000, far above tier 3.
		TM.chest_specifics[4] = set_SIMPLE_lootspec(
			18, 3, 4,
			1430, 3640, 3412,
			2340, 7000, 10000
		);
		TM.impacts_on_mapentry = new List<MapClass.mapentry_impact> ();
		map_data.Add (TM);
	} // end of abandoned mine

	/// <summary>
	/// Builds the ember orc dungeon. with_boss forces a boss room and switches to a bigger layout
	/// and a different display name.
	/// </summary>
	void set_mapEmberOrcs_data(int mapid, bool with_boss){
		if (map_data.Count > mapid) {
			Debug.LogError ("map "+mapid+" cannot be set as it already exists");
			return;
		}
		MapClass TM = new MapClass ();
		TM.mapid = mapid;
		TM.is_this_a_randomised_map = true;
		TM.fight_obstacle_chances = create_intlist(new int[]{ 200, 10, 0, 120, 10 });
		TM.randommap_exitbuttontext = "LEAVE";
		TM.randommap_dgn_type = 1;
		TM.randommap_can_contain_bossroom = with_boss;
		TM.randommap_must_contain_bossroom = with_boss;
		TM.randommap_min_rooms = 5;
		TM.randommap_max_rooms = 9;
		// with_boss raises the room range from 5–9 to 13–15. Both bounds are overwritten, so the
		// range never mixes the two sets.
		if (with_boss) {
			TM.randommap_min_rooms = 13;
			TM.randommap_max_rooms = 15;
		}
		TM.randommap_vastness = 12;
		TM.is_this_outdoor_map = false;

		TM.fight_obstacle_chances = create_intlist(new int[]{ 150, 0, 0, 30, 5 });
		TM.music_id = 4;
		TM.mapdisplayname = "EMBER ORC LAIR";
		// Only the display name changes with the boss flag; the walk message and all loot tiers
		// stay the same.
		if (with_boss) {
			TM.mapdisplayname = "EMBER ORC HQ";
		}
		TM.walkmessage = "You hear loud orcish voices. These inhabitants don't seem to be afraid to attract attention, they are probably not your average orcs.";
		TM.maptimescale = 3;
		TM.rdmfind_specifics[1] = set_SIMPLE_lootspec(
			0, 1, 2,
			130, 940, 22,
			310, 100, 125
		);
		TM.rdmfind_specifics[2] = set_SIMPLE_lootspec(
			0, 1, 3,
			290, 1440, 112,
			510, 150, 255
		);
		TM.rdmfind_specifics[3] = set_SIMPLE_lootspec(
			12, 1, 3,
			430, 2640, 362,
			910, 280, 425
		);
		TM.rdmfind_specifics[4] = set_SIMPLE_lootspec(
			20, 2, 3,
			830, 3440, 512,
			2110, 350, 425
		);

		TM.chest_specifics[1] = set_SIMPLE_lootspec(
			0, 1, 3,
			230, 840, 112,
			440, 100, 125
		);
		TM.chest_specifics[2] = set_SIMPLE_lootspec(
			10, 2, 4,
			480, 1340, 262,
			640, 150, 225
		);
		TM.chest_specifics[3] = set_SIMPLE_lootspec(
			14, 2, 4,
			430, 2640, 562,
			1310, 280, 425
		);
		TM.chest_specifics[4] = set_SIMPLE_lootspec(
			18, 3, 4,
			1030, 5640, 1412,
			4340, 500, 700
		);
		TM.impacts_on_mapentry = new List<MapClass.mapentry_impact> ();
		map_data.Add (TM);
	} // end of embers

	/// <summary>
	/// Builds a randomised deep-mine dungeon flagged as multispawned. force_boss makes the boss
	/// room mandatory and triples one loot value in every tier.
	/// </summary>
	void set_mapM_multi_deepmine_data(int mapid, bool force_boss){
		if (map_data.Count > mapid) {
			Debug.LogError ("map "+mapid+" cannot be set as it already exists");
			return;
		}
		MapClass TM = new MapClass ();
		TM.mapid = mapid;
		TM.is_this_a_randomised_map = true;
		TM.fight_obstacle_chances = create_intlist(new int[]{ 50, 10, 0, 60, 3 });
		// Only this builder sets am_I_a_multispawned_map.
		TM.am_I_a_multispawned_map = true;
		TM.randommap_exitbuttontext = "LEAVE";
		TM.randommap_dgn_type = 9;
		TM.randommap_can_contain_bossroom = true;
		// A boss room is always allowed here; force_boss only decides whether it is required.
		TM.randommap_must_contain_bossroom = force_boss;
		TM.randommap_min_rooms = 4;
		TM.randommap_max_rooms = 10;
		TM.randommap_vastness = 12;
		TM.is_this_outdoor_map = false;

		TM.fight_obstacle_chances = create_intlist(new int[]{ 110, 10, 0, 60, 5 });
		TM.music_id = 1;
		TM.mapdisplayname = "DEEP MINE LAIR";
		TM.walkmessage = "You follow an opening that looks fairly new. Someone seems to be opening and closing passageways here. You can feel this is inhabited, and they probably take offence...";
		TM.maptimescale = 2;
		// The multiplier applies only to the second value of each middle group. For example
		// random-find tier 1 passes 5240 without a boss and 5240*3 = 15720 with force_boss, while
		// the other eight arguments stay the same.
		int extra_chests = 1;
		if (force_boss) {
			extra_chests = 3;
		}
		// Every tier on this map passes 0 for the last two arguments, unlike all other maps in
		// this file.
		TM.rdmfind_specifics[1] = set_SIMPLE_lootspec(
			5, 2, 3,
			830, 5240*extra_chests, 912,
			4110, 0, 0
		);
		TM.rdmfind_specifics[2] = set_SIMPLE_lootspec(
			10, 2, 4,
			990, 7340*extra_chests, 1112,
			5210, 0, 0
		);
		TM.rdmfind_specifics[3] = set_SIMPLE_lootspec(
			18, 2, 5,
			1230, 9640*extra_chests, 2062,
			6410, 0, 0
		);
		TM.rdmfind_specifics[4] = set_SIMPLE_lootspec(
			30, 3, 5,
			2530, 11440*extra_chests, 3112,
			7510, 0, 0
		);

		// Chest tiers begin at much higher first values than the random-find tiers (30, 50, 64, 78
		// against 5, 10, 18, 30) and roll a fixed 2 items in tiers 1 and 2.
		TM.chest_specifics[1] = set_SIMPLE_lootspec(
			30, 2, 2,
			1130, 7240*extra_chests, 2232,
			11340, 0, 0
		);
		TM.chest_specifics[2] = set_SIMPLE_lootspec(
			50, 2, 2,
			1580, 8340*extra_chests, 3362,
			13540, 0, 0
		);
		TM.chest_specifics[3] = set_SIMPLE_lootspec(
			64, 2, 3,
			2230, 15640*extra_chests, 4212,
			17840, 0, 0
		);
		TM.chest_specifics[4] = set_SIMPLE_lootspec(
			78, 2, 3,
			3430, 21640*extra_chests, 5412,
			21340, 0, 0
		);
		TM.impacts_on_mapentry = new List<MapClass.mapentry_impact> ();
		map_data.Add (TM);
	} // end of miming multi

} // end of class
