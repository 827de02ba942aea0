/*
 * Defines four hand-placed maps, ids 31, 32, 36 and 38, one method each. Each method fills a fresh
 * MapClass with display settings, light sources, monster spawners, teleport points, loot tables,
 * quest-driven entry impacts and look texts, then appends it to the shared map_data list. Each
 * method refuses to run once map_data already holds more entries than its id. Calling them in
 * ascending id order, with exactly that many maps present, keeps each map at the list index equal
 * to its mapid. Teleport points here reference each other across maps 31, 32, 36 and 38, so
 * coordinates on one side must move with the other.
 */
using UnityEngine;
using System.Collections.Generic;
using SpriteTile;

public partial class MapData : MonoBehaviour {

	/// <summary>
	/// Builds the dragon cave, id 31. It has many dragon spawners, four named special dragons, two
	/// stair pairs inside the map, and entry impacts. These impacts swap the 186,133 exit on quest
	/// 60, hand out quest 203 and react to quest 205.
	/// </summary>
	void set_map31_data() {
		// The guard only compares against the list length. With 31 or fewer entries it proceeds
		// and appends, so a call made while fewer than 31 maps exist places this map at a lower
		// index than its id.
		int destin_mapid = 31; if (map_data.Count > destin_mapid)
		{ Debug.LogError("map " + destin_mapid + " cannot be set as it already exists"); return; }
		MapClass.loot_specs commonspecifics = new MapClass.loot_specs();
		MapClass.loot_specs commonspecifics2 = new MapClass.loot_specs();

		MapClass map = new MapClass();
		map.mapid = destin_mapid;
		map.is_this_a_randomised_map = false;
		map.is_this_outdoor_map = false;
		map.fight_obstacle_chances = create_intlist (350, 20, 0, 220, 20);
		map.music_id = 7;
		map.mapdisplayname = "DRAGON CAVE";
		map.walkmessage = "This cave smells of sulfur and radiates heat. Coupled with the massive scratch marks on the cave walls, there is no mistake you are entering the realm of dragons.";
		map.maptimescale = 4;


		// Twenty-six light sources, two per line. The first two arguments are tile coordinates in
		// the same x,y order as the spawner and teleport positions, and the third ranges from 155
		// to 245.
		map.lightsources.Add( new LightsourceClass( 138,128,185) ); map.lightsources.Add( new LightsourceClass( 129,126,185) );
		map.lightsources.Add( new LightsourceClass( 111,147,225) ); map.lightsources.Add( new LightsourceClass( 98,171,125) );
		map.lightsources.Add( new LightsourceClass( 101,184,185) ); map.lightsources.Add( new LightsourceClass( 68,156,185) );
		map.lightsources.Add( new LightsourceClass( 63,156,185) ); map.lightsources.Add( new LightsourceClass( 43,140,225) );
		map.lightsources.Add( new LightsourceClass( 48,137,185) ); map.lightsources.Add( new LightsourceClass( 33,107,185) );
		map.lightsources.Add( new LightsourceClass( 28,106,185) ); map.lightsources.Add( new LightsourceClass( 71,117,185) );
		map.lightsources.Add( new LightsourceClass( 74,112,185) ); map.lightsources.Add( new LightsourceClass( 78,114,185) );
		map.lightsources.Add( new LightsourceClass( 85,99,245) ); map.lightsources.Add( new LightsourceClass( 82,65,185) );
		map.lightsources.Add( new LightsourceClass( 87,66,185) ); map.lightsources.Add( new LightsourceClass( 89,63,155) );
		map.lightsources.Add( new LightsourceClass( 85,62,155) ); map.lightsources.Add( new LightsourceClass( 83,49,215) );
		map.lightsources.Add( new LightsourceClass( 103,28,245) ); map.lightsources.Add( new LightsourceClass( 103,20,245) );
		map.lightsources.Add( new LightsourceClass( 117,31,245) ); map.lightsources.Add( new LightsourceClass( 117,17,245) );
		map.lightsources.Add( new LightsourceClass( 120,27,245) ); map.lightsources.Add( new LightsourceClass( 120,21,245) );

		// Each spawner gets a label, a tile position, a monster group name and fifteen numbers.
		// Labels marked unl pass 9999 or 99999 as the seventh number. Labels marked 2x pass 2,2 in
		// the fifth and sixth, where 1x labels pass 1,1.
		map.monsterspawners.Add(new MonsterSpawnerClass("unl 1x young dr",142,126, "young dragon",51,51,100,55,1,1,9999,19,19,75,75,25,3,25,3));
		map.monsterspawners.Add(new MonsterSpawnerClass("unl 1x young dr",116,150, "young dragon",51,51,100,55,1,1,9999,19,19,75,75,25,3,25,3));
		map.monsterspawners.Add(new MonsterSpawnerClass("unl 2x young dr",71,155, "young dragon",51,51,100,55,2,2,9999,19,19,75,75,25,3,25,3));
		map.monsterspawners.Add(new MonsterSpawnerClass("unl 2x young dr",57,88, "young dragon",51,51,100,55,2,2,9999,19,19,75,75,25,6,25,6));
		map.monsterspawners.Add(new MonsterSpawnerClass("unl 1x mature dr",97,179, "mature dragon",51,51,100,55,1,1,9999,19,19,75,75,25,3,25,3));
		map.monsterspawners.Add(new MonsterSpawnerClass("unl 2x mature dr",71,154, "mature dragon",51,51,100,55,2,2,9999,19,19,75,75,25,6,25,6));
		map.monsterspawners.Add(new MonsterSpawnerClass("unl 2x mature dr",40,140, "mature dragon",51,51,100,55,2,2,9999,19,19,75,75,25,6,25,6));
		map.monsterspawners.Add(new MonsterSpawnerClass("unl 2x mature dr",34,109, "mature dragon",51,51,100,55,2,2,9999,19,19,75,75,25,6,25,6));
		// Elder dragon spawners differ from the young and mature ones only in the twelfth and
		// fourteenth numbers, 45 instead of 25, and keep 3 after them even for the 2x entries.
		map.monsterspawners.Add(new MonsterSpawnerClass("unl 1x elder  dr",68,113, "elder dragon",51,51,100,55,1,1,9999,19,19,75,75,45,3,45,3));
		map.monsterspawners.Add(new MonsterSpawnerClass("unl 1x elder  dr",81,96, "elder dragon",51,51,100,55,1,1,9999,19,19,75,75,45,3,45,3));
		map.monsterspawners.Add(new MonsterSpawnerClass("unl 1x elder  dr",84,69, "elder dragon",51,51,100,55,1,1,9999,19,19,75,75,45,3,45,3));
		map.monsterspawners.Add(new MonsterSpawnerClass("unl 1x elder  dr",87,59, "elder dragon",51,51,100,55,1,1,9999,19,19,75,75,45,3,45,3));
		map.monsterspawners.Add(new MonsterSpawnerClass("unl 2x elder  dr",105,70, "elder dragon",51,51,100,55,2,2,9999,19,19,75,75,45,3,45,3));
		map.monsterspawners.Add(new MonsterSpawnerClass("unl 2x elder  dr",103,52, "elder dragon",51,51,100,55,2,2,9999,19,19,75,75,45,3,45,3));
		map.monsterspawners.Add(new MonsterSpawnerClass("unl 2x elder  dr",70,58, "elder dragon",51,51,100,55,2,2,9999,19,19,75,75,45,3,45,3));
		// The four named dragons pass 1,1 first and 13,13 where the others pass 19,19. The undead
		// dragon alone passes 1 as its seventh number, 0,0 after it, and 909 where its neighbours
		// pass 89.
		map.monsterspawners.Add(new MonsterSpawnerClass("gold dragon",71,41,"golden dragon",1,1, 70, 70,1,1,99999,13,13,95,95,89,0,89,0));
		map.monsterspawners.Add(new MonsterSpawnerClass("diam dragon",95,41, "diamond dragon",1,1, 70, 70,1,1,99999,13,13,95,95,89,0,89,0));
		map.monsterspawners.Add(new MonsterSpawnerClass("und dragon",83,51, "undead dragon",1,1, 70, 70,1,1,1,0,0,95,95,909,0,909,0));
		map.monsterspawners.Add(new MonsterSpawnerClass("spec dragon",83,29, "spectral dragon",1,1, 70, 70,1,1,99999,13,13,95,95,89,0,89,0));


		// Exit to map 21. The @-separated teleport strings further down follow this constructor's
		// order: x, y, fix, text, destination x, destination y, destination map.
		map.teleportpoints.Add( new TeleportpointClass(195, 73, fix:true, text:"LEAVE", destinx:225, destiny:107, destin:21) );
		// These four points form two stair pairs inside the cave. Each DOWN lands directly on the
		// matching UP tile and back, so moving one end means updating the other's destination.
		map.teleportpoints.Add( new TeleportpointClass(217, 80, fix:false, text:"DOWN", destinx:215, destiny:90, destin:31) );
		map.teleportpoints.Add( new TeleportpointClass(215, 90, fix:false, text:"UP", destinx:217, destiny:80, destin:31) );
		map.teleportpoints.Add( new TeleportpointClass(200, 107, fix:false, text:"DOWN", destinx:200, destiny:114, destin:31) );
		map.teleportpoints.Add( new TeleportpointClass(200, 114, fix:false, text:"UP", destinx:200, destiny:107, destin:31) );
		// Both UP exits lead to the mountain path, map 36, whose ENTER points at 92,227 and 88,230
		// return here to 195,133 and 186,133.
		map.teleportpoints.Add( new TeleportpointClass(195, 133, fix:true, text:"UP", destinx:92, destiny:227, destin:36) );
		map.teleportpoints.Add( new TeleportpointClass(186, 133, fix:true, text:"UP", destinx:88, destiny:230, destin:36) );

		// COMMON SPECIFICS 1
		commonspecifics = new MapClass.loot_specs();
		// With min_rdm_items equal to max_rdm_items, this random-find table has no spread in its
		// item count.
		commonspecifics.difficulty_to_get = 10;
		commonspecifics.min_rdm_items = 2;
		commonspecifics.max_rdm_items = 2;
		commonspecifics.rdm_itemspecs.Add (new Lootclass (-1,"random","wl","good","random","random","all",2950,11140,100));
		// The random specs pass -1 as their first argument. The fixed find passes 317, and its
		// second bound is 51140 instead of 11140.
		commonspecifics.fixed_itemfinds.Add (new Lootclass (317,"random","any","<blank>","<blank>","<blank>","all",2950,51140,100));
		commonspecifics.min_gold = 1000;
		commonspecifics.max_gold = 2000;
		commonspecifics.minorspellbooks_chance = 10000;
		commonspecifics.minorinsignia_chance = 6660;
		// The slot keeps this object's reference. That is why a new loot_specs is assigned before
		// the next block fills it: writing into the same object would also change slot 1.
		map.rdmfind_specifics [1] = commonspecifics;

		// COMMON SPECIFICS 2
		commonspecifics = new MapClass.loot_specs();
		commonspecifics.difficulty_to_get = 2;
		commonspecifics.min_rdm_items = 1;
		commonspecifics.max_rdm_items = 2;
		// The three random specs share every text field. They differ only in the two numeric
		// bounds and the final value, which falls from 100 to 40 to 10 as the bounds rise.
		commonspecifics.rdm_itemspecs.Add (new Lootclass (-1,"random","any","good","random","random","all",950,10140,100));
		commonspecifics.rdm_itemspecs.Add (new Lootclass (-1,"random","any","good","random","random","all",4950,25140,40));
		commonspecifics.rdm_itemspecs.Add (new Lootclass (-1,"random","any","good","random","random","all",14950,85140,10));

		commonspecifics.min_gold = 2000;
		commonspecifics.max_gold = 6000;
		commonspecifics.minorspellbooks_chance = 5000;
		commonspecifics.minorinsignia_chance = 6660;
		map.rdmfind_specifics [2] = commonspecifics;
		
		// CHEST SPECIFICS 1
		commonspecifics2 = new MapClass.loot_specs();
		// Chest tables live in chest_specifics, apart from the random-find slots. They are built
		// through commonspecifics2 with the same fresh-object-per-slot pattern.
		commonspecifics2.difficulty_to_get = 20;
		commonspecifics2.min_rdm_items = 3;
		commonspecifics2.max_rdm_items = 3;
		commonspecifics2.rdm_itemspecs.Add (new Lootclass (-1,"random","wl","random","random","random","all",4250,22900,100));
		commonspecifics2.rdm_itemspecs.Add (new Lootclass (-1,"random","wl","random","random","random","all",14250,122900,20));
		commonspecifics2.min_gold = 8300;
		commonspecifics2.max_gold = 11525;
		commonspecifics2.minorspellbooks_chance = 10000;
		commonspecifics2.minorinsignia_chance = 6660;
		map.chest_specifics [1] = commonspecifics2;

		// CHEST SPECIFICS 2
		commonspecifics2 = new MapClass.loot_specs();
		commonspecifics2.difficulty_to_get = 24;
		commonspecifics2.min_rdm_items = 2;
		commonspecifics2.max_rdm_items = 3;
		commonspecifics2.rdm_itemspecs.Add (new Lootclass (-1,"random","any","random","random","random","all",9250,99900,100));
		commonspecifics2.rdm_itemspecs.Add (new Lootclass (-1,"random","any","random","random","random","all",29250,199900,30));
		commonspecifics2.min_gold = 22300;
		commonspecifics2.max_gold = 33525;
		// minorspellbooks_chance drops to 500 here, against 10000 or 5000 in the other tables of
		// this map.
		commonspecifics2.minorspellbooks_chance = 500;
		commonspecifics2.minorinsignia_chance = 6675;
		map.chest_specifics [2] = commonspecifics2;

		// The first two entries both remove the teleport at 186,133 and re-add it with the same
		// position, text and landing tile. The one keyed to quest 60 completed or rewarded sends
		// it to map 93. The one keyed to quest 60 ungiven sends it to map 36, as in the static
		// list.
		map.impacts_on_mapentry = new List<MapClass.mapentry_impact> ();

		MapClass.mapentry_impact impact_on_newmap = new MapClass.mapentry_impact ();
		impact_on_newmap.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist (60);
		impact_on_newmap.removes_teleportpoints = true;
		// Removal strings carry only the x@y pair of the point.
		impact_on_newmap.teleports_it_removes = create_list ("186@133");
		impact_on_newmap.adds_teleportpoints = true;
		// The seven fields line up with the TeleportpointClass order: 186, 133, true, UP, then 88,
		// 230 and 93 as destination x, y and map.
		impact_on_newmap.teleports_it_adds = create_list ("186@133@true@UP@ 88@230@93");
		map.impacts_on_mapentry.Add (impact_on_newmap);

		impact_on_newmap = new MapClass.mapentry_impact ();
		impact_on_newmap.quests_that_are_requirements_to_be_ungiven = create_intlist (60);
		impact_on_newmap.removes_teleportpoints = true;
		impact_on_newmap.teleports_it_removes = create_list ("186@133");
		impact_on_newmap.adds_teleportpoints = true;
		impact_on_newmap.teleports_it_adds = create_list ("186@133@true@UP@ 88@230@36");
		map.impacts_on_mapentry.Add (impact_on_newmap);

		impact_on_newmap = new MapClass.mapentry_impact ();
		// Requires quest 203 ungiven and also starts it, so entering under that condition hands
		// the quest out.
		impact_on_newmap.quests_that_are_requirements_to_be_ungiven = create_intlist (203);
		impact_on_newmap.quests_this_starts = create_intlist (203);
		map.impacts_on_mapentry.Add (impact_on_newmap);

		impact_on_newmap = new MapClass.mapentry_impact ();
		// Set-tile strings carry five x-separated fields, while the removal string in the next
		// impact carries three.
		impact_on_newmap.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist (203);
		impact_on_newmap.changes_tiles = true;
		impact_on_newmap.tiles_it_sets = create_list ("7x83x27x10x100");
		map.impacts_on_mapentry.Add (impact_on_newmap);

		impact_on_newmap = new MapClass.mapentry_impact();
		// Removes the 1x85x24 tile only when both quests 205 and 211 are open. Trigger 1 below
		// toggles 205, so pulling the jaw feeds this condition.
		impact_on_newmap.quests_that_are_requirements_to_be_open = create_intlist (205, 211); impact_on_newmap.changes_tiles = true; impact_on_newmap.tiles_it_removes = create_list ("1x85x24");
		map.impacts_on_mapentry.Add (impact_on_newmap);

		// Trigger specs are keyed by trigger number. Entry 1 must be constructed before the next
		// two lines set its toggled quests and text through the dictionary, since the dictionary
		// starts empty.
		map.trigger_specs = new Dictionary<int, MapClass.trigger_impact> ();
		map.trigger_specs [1] = new MapClass.trigger_impact (false, 204,1,2);
		map.trigger_specs [1].quests_this_toggles = create_intlist (205);
		map.trigger_specs [1].working_text = "You pull the jaw down, and it locks into place.";
		// Registers two entry impacts for the skull at 83,23, one for the on state and one for the
		// off state. Both are tied to 204, the same number passed to trigger 1.
		map.impacts_on_mapentry.Add ( add_new_triggerstates (204,83,23,"skull","on") );
		map.impacts_on_mapentry.Add ( add_new_triggerstates (204,83,23,"skull","off") );

		map.multispawn_info_sets = new List<multispawner>();

		// Look texts are numbered from 1, as on every map in this method group.
		map.look_texts[1] = "<in blood>\nToo narrow for them.\nBut too smokey for me.";
		map.look_texts[2] = "ZOMOK'S PETS\n\nWANNA PLAY?";

		// The map is appended only once fully built, so the next method's guard counts it.
		map_data.Add(map);


	}//dragon cave


	/// <summary>
	/// Builds the druids cove, id 32, an outdoor map with four lights and one LEAVE point. It sets
	/// no spawners, loot tables, obstacle chances or entry impacts, and its impact and multispawn
	/// lists are empty.
	/// </summary>
	void set_map32_data() {
		int destin_mapid = 32; if (map_data.Count > destin_mapid)
		{ Debug.LogError("map " + destin_mapid + " cannot be set as it already exists"); return; }

		MapClass map = new MapClass();
		map.mapid = destin_mapid;
		map.is_this_a_randomised_map = false;
		map.is_this_outdoor_map = true;
		map.music_id = 15;
		map.mapdisplayname = "DRUIDS COVE";
		map.walkmessage = "Not many people dare come near this place. Not because it is perceived as dangerous, but because it seems to be sacred and off limits.  But of course the huge clay golems also give the impression that you better have a good reason to be here.";
		map.maptimescale = 2;


		map.lightsources.Add( new LightsourceClass( 103,181,185) ); map.lightsources.Add( new LightsourceClass( 111,182,185) );
		map.lightsources.Add( new LightsourceClass( 115,175,185) ); map.lightsources.Add( new LightsourceClass( 109,171,185) );

		// Returns to map 38 at 188,82, the same tile as map 38's ENTER point that leads here to
		// 100,199.
		map.teleportpoints.Add( new TeleportpointClass(100, 199, fix:true, text:"LEAVE", destinx:188, destiny:82, destin:38) );

		map.impacts_on_mapentry = new List<MapClass.mapentry_impact> ();
		map.multispawn_info_sets = new List<multispawner>();

		map.look_texts[1] = "** unknown lookID **";

		map_data.Add(map);


	}//druids cove


	/// <summary>
	/// Builds the mountain path, id 36. It is a hub with exits to the dragon cave, valley north,
	/// maps 26, 30 and 59, and ten ENTER points into maps 44 to 53, plus a loot table and tile
	/// changes driven by quests 26 and 29.
	/// </summary>
	void set_map36_data() {
		int destin_mapid = 36; if (map_data.Count > destin_mapid)
		{ Debug.LogError("map " + destin_mapid + " cannot be set as it already exists"); return; }
		MapClass.loot_specs commonspecifics = new MapClass.loot_specs();

		MapClass map = new MapClass();
		map.mapid = destin_mapid;
		map.is_this_a_randomised_map = false;
		map.is_this_outdoor_map = true;
		map.fight_obstacle_chances = create_intlist (100, 10, 0, 20, 0);
		map.music_id = 22;
		map.mapdisplayname = "MOUNTAIN PATH";
		map.walkmessage = "You instantly feel the calmness that radiates from this vast landscape. You can see descending mountain paths, steep cliffs and occassional small forests.";
		map.maptimescale = 10;


		// Apart from the first, these light sources sit on exactly the tiles of the ENTER points
		// to maps 44 to 53 below. The first lies next to the 22,228 ENTER point to map 30.
		map.lightsources.Add( new LightsourceClass( 24,226,145) ); 
		map.lightsources.Add( new LightsourceClass( 195,230,45) ); map.lightsources.Add( new LightsourceClass( 199,233,45) );
		map.lightsources.Add( new LightsourceClass( 174,227,45) ); map.lightsources.Add( new LightsourceClass( 181,228,45) );
		map.lightsources.Add( new LightsourceClass( 187,222,45) ); map.lightsources.Add( new LightsourceClass( 178,215,45) );
		map.lightsources.Add( new LightsourceClass( 211,218,45) ); map.lightsources.Add( new LightsourceClass( 207,217,45) );
		map.lightsources.Add( new LightsourceClass( 205,230,45) ); map.lightsources.Add( new LightsourceClass( 211,228,45) );


		// Four arctodus spawners that share every number and differ only in position.
		map.monsterspawners.Add(new MonsterSpawnerClass("arctodus_unl",60,160, "arctodus",400,400,99,30,1,1,99999,20,20,75,75,40,2,120,3));
		map.monsterspawners.Add(new MonsterSpawnerClass("arctodus_unl",36,174, "arctodus",400,400,99,30,1,1,99999,20,20,75,75,40,2,120,3));
		map.monsterspawners.Add(new MonsterSpawnerClass("arctodus_unl",127,159, "arctodus",400,400,99,30,1,1,99999,20,20,75,75,40,2,120,3));
		map.monsterspawners.Add(new MonsterSpawnerClass("arctodus_unl",199,176, "arctodus",400,400,99,30,1,1,99999,20,20,75,75,40,2,120,3));

		map.monsterspawners.Add(new MonsterSpawnerClass("unl griffins",155,218, "griffins",1,1,50,30,1,1,9999,27,27,45,45,39,4,39,4));
		// Adjacent to the unlimited griffin spawner at 155,218. It passes 1 as its seventh number
		// and 999 in the twelfth and fourteenth, where its neighbour has 9999 and 39.
		map.monsterspawners.Add(new MonsterSpawnerClass("ONE griffin ",155,217, "griffins",1,1,50,30,1,1,1,27,27,45,45,999,4,999,4));
		map.monsterspawners.Add(new MonsterSpawnerClass("unl griffins",76,208, "griffins",1,1,50,30,1,1,9999,27,27,45,45,39,4,39,4));





		map.teleportpoints.Add( new TeleportpointClass(22, 228, fix:true, text:"ENTER", destinx:216, destiny:119, destin:30) );
		map.teleportpoints.Add( new TeleportpointClass(110, 194, fix:true, text:"ENTER", destinx:125, destiny:50, destin:26) );
		// An in-map pair: 132,208 and 210,40 send to each other within map 36, each landing
		// directly on the opposite point.
		map.teleportpoints.Add( new TeleportpointClass(132, 208, fix:false, text:"ENTER", destinx:210, destiny:40, destin:36) );
		map.teleportpoints.Add( new TeleportpointClass(210, 40, fix:false, text:"LEAVE", destinx:132, destiny:208, destin:36) );
		// Lands on map 38 at 210,219, the tile of that map's NORTH point. That point returns to
		// 78,159, one tile off this point at 78,158.
		map.teleportpoints.Add( new TeleportpointClass(78, 158, fix:true, text:"SOUTH", destinx:210, destiny:219, destin:38) );
		map.teleportpoints.Add( new TeleportpointClass(183, 141, fix:true, text:"ENTER", destinx:150, destiny:150, destin:59) );

		// Counterparts of the dragon cave's two UP exits. The 88,230 point lands on 186,133, the
		// teleport that map 31 rewrites on entry according to quest 60.
		map.teleportpoints.Add( new TeleportpointClass(92, 227, fix:true, text:"ENTER", destinx:195, destiny:133, destin:31) );
		map.teleportpoints.Add( new TeleportpointClass(88, 230, fix:true, text:"ENTER", destinx:186, destiny:133, destin:31) );
		map.teleportpoints.Add( new TeleportpointClass(199, 233, fix:true, text:"ENTER", destinx:100, destiny:100, destin:45) );
		map.teleportpoints.Add( new TeleportpointClass(195, 230, fix:true, text:"ENTER", destinx:100, destiny:100, destin:44) );
		map.teleportpoints.Add( new TeleportpointClass(174, 227, fix:true, text:"ENTER", destinx:100, destiny:100, destin:46) );
		map.teleportpoints.Add( new TeleportpointClass(181, 228, fix:true, text:"ENTER", destinx:100, destiny:100, destin:47) );
		map.teleportpoints.Add( new TeleportpointClass(187, 222, fix:true, text:"ENTER", destinx:100, destiny:100, destin:48) );
		map.teleportpoints.Add( new TeleportpointClass(178, 215, fix:true, text:"ENTER", destinx:100, destiny:100, destin:49) );
		map.teleportpoints.Add( new TeleportpointClass(211, 218, fix:true, text:"ENTER", destinx:100, destiny:100, destin:50) );
		map.teleportpoints.Add( new TeleportpointClass(207, 217, fix:true, text:"ENTER", destinx:100, destiny:100, destin:51) );
		map.teleportpoints.Add( new TeleportpointClass(205, 230, fix:true, text:"ENTER", destinx:100, destiny:100, destin:52) );
		map.teleportpoints.Add( new TeleportpointClass(211, 228, fix:true, text:"ENTER", destinx:100, destiny:100, destin:53) );


		// COMMON SPECIFICS 1
		commonspecifics = new MapClass.loot_specs();
		// Matches the dragon cave's first random-find table except for the third text field, kn
		// instead of wl, and the absence of a fixed find.
		commonspecifics.difficulty_to_get = 10;
		commonspecifics.min_rdm_items = 2;
		commonspecifics.max_rdm_items = 2;
		commonspecifics.rdm_itemspecs.Add (new Lootclass (-1,"random","kn","good","random","random","all",2950,11140,100));
		commonspecifics.min_gold = 1000;
		commonspecifics.max_gold = 2000;
		commonspecifics.minorspellbooks_chance = 10000;
		commonspecifics.minorinsignia_chance = 6660;
		map.rdmfind_specifics [1] = commonspecifics;


		map.impacts_on_mapentry = new List<MapClass.mapentry_impact> ();


		MapClass.mapentry_impact impact_on_newmap = new MapClass.mapentry_impact ();
		// Quest 26 drives two impacts. This one, through the rewarded list, removes the two tiles
		// whose middle fields 78x158 match the SOUTH point's position. The next, through the
		// completed-or-rewarded list, sets five tiles and adds a light.
		impact_on_newmap.quests_that_are_requirements_to_be_rewarded = create_intlist (26);
		impact_on_newmap.changes_tiles = true;
		impact_on_newmap.tiles_it_removes = create_list ("2x78x158", "9x78x158");
		map.impacts_on_mapentry.Add (impact_on_newmap);

		impact_on_newmap = new MapClass.mapentry_impact ();
		impact_on_newmap.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist (26);
		impact_on_newmap.changes_tiles = true;
		// The entries at 183,141 and 183,142 touch the position of the ENTER point to map 59. The
		// one at 184,144 shares its position with the light added below.
		impact_on_newmap.tiles_it_sets = create_list ("2x83x166x9x79", "9x83x166x10x63", "1x183x141x2x0", "1x183x142x4x107","1x184x144x4x172");
		impact_on_newmap.adds_lightsources = true;
		// The light string lines up with the LightsourceClass arguments: 184 and 144 as the
		// position and 165 as the third value.
		impact_on_newmap.lightsources_it_adds = create_list ("184x144x165");
		map.impacts_on_mapentry.Add (impact_on_newmap);


		impact_on_newmap = new MapClass.mapentry_impact ();
		// While quest 29 is open, entry sets two tiles at 209,51, one for each leading field 2 and
		// 9. The quest-26 impacts use the same pair of leading fields at other positions.
		impact_on_newmap.quests_that_are_requirements_to_be_open = create_intlist (29);
		impact_on_newmap.changes_tiles = true;
		impact_on_newmap.tiles_it_sets = create_list ("2x209x51x9x11", "9x209x51x10x64");
		map.impacts_on_mapentry.Add (impact_on_newmap);

		map.multispawn_info_sets = new List<multispawner>();

		map.look_texts[1] = "<WEST>Icy path\n<SOUTH>The Valley\n<NORTH>Keep of Duke Merath\n<EAST>The old mines";
		map.look_texts[2] = "<you cannot make out any readable words, it has been scratched off>";
		map.look_texts[3] = "<you can only make out something about ember orcs in the east>";

		map_data.Add(map);


	}//mountain path

	/// <summary>
	/// Builds valley north, id 38. It links back to the mountain path and the druids cove, and it
	/// holds a Deluon spawner, mercenary spawners, a simple random-find table, one chest table,
	/// quest-19 changes and the only multispawn set among these maps.
	/// </summary>
	void set_map38_data() {
		int destin_mapid = 38; if (map_data.Count > destin_mapid)
		{ Debug.LogError("map " + destin_mapid + " cannot be set as it already exists"); return; }
		MapClass.loot_specs commonspecifics = new MapClass.loot_specs();

		MapClass map = new MapClass();
		map.mapid = destin_mapid;
		map.is_this_a_randomised_map = false;
		map.is_this_outdoor_map = true;
		map.fight_obstacle_chances = create_intlist (100, 10, 0, 20, 0);
		map.music_id = 22;
		map.mapdisplayname = "VALLEY NORTH";
		map.walkmessage = "This northern part of the valley is not where you usually would have travelled much in your earlier life, but nevertheless it is the closest to your homeland so far, and it feels great to see it again.  The valley seems even more calm than usual, and you can see the vast elven forest taking up most of the valley this side of the river, apart from the swamp and the river city.";
		map.maptimescale = 10;

		// Three of these lights sit on ENTER positions below: 110,63 to map 43, 188,82 to the
		// druids cove and 219,200 to map 42. The light at 22,77 lies next to the 20,76 ENTER point
		// to map 58.
		map.lightsources.Add( new LightsourceClass( 22,77,145) );
		map.lightsources.Add( new LightsourceClass( 110,63,125) );
		map.lightsources.Add( new LightsourceClass( 188,82,85) );
		map.lightsources.Add( new LightsourceClass( 219,200,125) );


		// Deluon passes 1 as its seventh number, like the other single entries among these maps,
		// with 0,0 after it.
		map.monsterspawners.Add(new MonsterSpawnerClass("Deluon",65,108, "Deluon",1,1,50,30,1,1,1,0,0,45,45,999,0,999,0));
		// Archer and conjurer mercenary spawners alternate over four tiles and share all their
		// numbers.
		map.monsterspawners.Add(new MonsterSpawnerClass("merc_arch_unl",82,172, "mercs and archers",100,100,60,40,1,1,9999,20,20,40,40,30,5,40,6));
		map.monsterspawners.Add(new MonsterSpawnerClass("merc_conj_unl",72,141, "mercs and conjurers",100,100,60,40,1,1,9999,20,20,40,40,30,5,40,6));
		map.monsterspawners.Add(new MonsterSpawnerClass("merc_arch_unl",125,87, "mercs and archers",100,100,60,40,1,1,9999,20,20,40,40,30,5,40,6));
		map.monsterspawners.Add(new MonsterSpawnerClass("merc_conj_unl",163,157, "mercs and conjurers",100,100,60,40,1,1,9999,20,20,40,40,30,5,40,6));



		map.teleportpoints.Add( new TeleportpointClass(210, 219, fix:true, text:"NORTH", destinx:78, destiny:159, destin:36) );
		map.teleportpoints.Add( new TeleportpointClass(219, 200, fix:true, text:"ENTER", destinx:100, destiny:100, destin:42) );
		map.teleportpoints.Add( new TeleportpointClass(229, 132, fix:true, text:"ENTER", destinx:40, destiny:215, destin:41) );
		// Paired with the druids cove's LEAVE point, which lands back on 188,82.
		map.teleportpoints.Add( new TeleportpointClass(188, 82, fix:true, text:"ENTER", destinx:100, destiny:199, destin:32) );
		map.teleportpoints.Add( new TeleportpointClass(110, 63, fix:true, text:"ENTER", destinx:130, destiny:50, destin:43) );
		map.teleportpoints.Add( new TeleportpointClass(20, 76, fix:true, text:"ENTER", destinx:200, destiny:100, destin:58) );


		// Built by set_SIMPLE_lootspec from nine positional numbers, rather than by filling a
		// loot_specs object field by field as the chest table below is.
		map.rdmfind_specifics [1] = set_SIMPLE_lootspec ( // chance to find something at all, chance to find gold, chance to find minor spellbook
			0,
			1,
			2,
			230,
			1140,
			112,
			310,
			10,
			25
		);
		commonspecifics = new MapClass.loot_specs();
		// A chest table of ro items. Its minorinsignia_chance is 0, while every other table across
		// these maps uses 6660 or 6675.
		commonspecifics.difficulty_to_get = 18;
		commonspecifics.min_rdm_items = 3;
		commonspecifics.max_rdm_items = 3;
		commonspecifics.rdm_itemspecs.Add (new Lootclass (-1,"random","ro","random","random","random","all",4250,14900,100));
		commonspecifics.rdm_itemspecs.Add (new Lootclass (-1,"random","ro","random","random","random","all",14250,42900,20));
		commonspecifics.min_gold = 8300;
		commonspecifics.max_gold = 11525;
		commonspecifics.minorspellbooks_chance = 10000;
		commonspecifics.minorinsignia_chance = 0;
		map.chest_specifics [1] = commonspecifics;



		map.impacts_on_mapentry = new List<MapClass.mapentry_impact> ();


		MapClass.mapentry_impact impact_on_newmap = new MapClass.mapentry_impact ();
		// Both impacts set the same tile and add the same teleport to map 22. One is keyed to
		// quest 19 open and the other to quest 19 completed or rewarded, so the change applies in
		// either state.
		impact_on_newmap.quests_that_are_requirements_to_be_open = create_intlist (19);
		impact_on_newmap.changes_tiles = true;
		impact_on_newmap.tiles_it_sets = create_list ("1x121x134x2x26");
		impact_on_newmap.adds_teleportpoints = true;
		// Adds a fixed UP point at 121,134 leading to map 22 at 136,25. The tile string above uses
		// the same 121,134 position.
		impact_on_newmap.teleports_it_adds = create_list ("121@134@true@UP@136@25@22");
		map.impacts_on_mapentry.Add (impact_on_newmap);

		impact_on_newmap = new MapClass.mapentry_impact ();
		impact_on_newmap.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist (19);
		impact_on_newmap.changes_tiles = true;
		impact_on_newmap.tiles_it_sets = create_list ("1x121x134x2x26");
		impact_on_newmap.adds_teleportpoints = true;
		impact_on_newmap.teleports_it_adds = create_list ("121@134@true@UP@136@25@22");
		map.impacts_on_mapentry.Add (impact_on_newmap);

		map.multispawn_info_sets = new List<multispawner>();
		// The only multispawn set among these maps, pointing at map 63 with entrance tile image
		// 0,18.
		multispawner multispawn_info = new multispawner();
		multispawn_info.destination_mapid = 63;
		multispawn_info.entrance_tile_image = new Int2 (0, 18);
		multispawn_info.time_required_till_visited_map_disappears = 520;
		multispawn_info.time_required_till_disappeared_map_spawns_new = 120;
		multispawn_info.time_required_till_unvisited_map_disappears = 360;
		// Fourteen values given as seven consecutive x,y pairs, all within x 171 to 198 and y 160
		// to 172.
		multispawn_info.possible_positions = create_Int2list (198,172, 194,169, 187,169, 185,166, 180,169, 175,160, 171,160);
		map.multispawn_info_sets.Add (multispawn_info);

		map.look_texts[1] = "BEWARE\n\nANCIENT\nTREE\nSPIRIT";

		// Appended last, as in the other three methods, after the guard confirmed the list had not
		// grown past 38 entries.
		map_data.Add(map);


	}//the valley

}
