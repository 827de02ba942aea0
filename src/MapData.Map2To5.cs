using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using UnityEngine.UI;
using SpriteTile;

public partial class MapData : MonoBehaviour {



  /// <summary>
  /// Builds map 2 (SHELTER): lights, one spawner, teleports, two door keys, loot tables and
  /// quest-dependent entry changes. The map lands at index Count of map_data, so it only matches
  /// mapid when exactly two maps precede it.
  /// </summary>
  private void set_map2_data() {
    int nr = 2;
    // An existing entry at index 2 is logged and the method returns early. map_data is left
    // untouched.
    if(map_data.Count > nr) {Debug.LogError("map " + nr + " cannot be set as it already exists"); return;};
    
    MapClass.loot_specs thisspec;
    MapClass.loot_specs tmp_lootspec;

    MapClass ThisMap = new MapClass();
    MapClass.mapentry_impact impact = new MapClass.mapentry_impact();

    ThisMap.mapid = nr;
    ThisMap.is_this_a_randomised_map= false;
    ThisMap.is_this_outdoor_map = false;
    ThisMap.extra_light_added = 60;
    ThisMap.music_id = 2;
    ThisMap.mapdisplayname = "SHELTER";
    ThisMap.walkmessage = "CHAPTER 1" +
              "\nNot long after Parnosz chose you 6 from the group of apprentices and peasants, he calls you in to give you the first orders.";
    ThisMap.maptimescale = 3;
    ThisMap.lightsources.Add(new LightsourceClass(92, 130, 175));
    ThisMap.lightsources.Add(new LightsourceClass(81, 128, 175));
    ThisMap.lightsources.Add(new LightsourceClass(74, 133, 175));
    ThisMap.lightsources.Add(new LightsourceClass(76, 123, 175));
    ThisMap.lightsources.Add(new LightsourceClass(65, 120, 115));
    ThisMap.lightsources.Add(new LightsourceClass(67, 118, 115));
    ThisMap.lightsources.Add(new LightsourceClass(90, 123, 175));
    ThisMap.lightsources.Add(new LightsourceClass(87, 118, 175));
    ThisMap.lightsources.Add(new LightsourceClass(87, 110, 175));
    ThisMap.lightsources.Add(new LightsourceClass(95, 105, 175));
    ThisMap.lightsources.Add(new LightsourceClass(90, 93, 175));
    ThisMap.lightsources.Add(new LightsourceClass(94, 99, 195));
    ThisMap.lightsources.Add(new LightsourceClass(84, 89, 175));
    ThisMap.lightsources.Add(new LightsourceClass(77, 89, 175));
    ThisMap.lightsources.Add(new LightsourceClass(73, 95, 175));
    ThisMap.lightsources.Add(new LightsourceClass(72, 84, 175));
    ThisMap.lightsources.Add(new LightsourceClass(89, 79, 175));
    ThisMap.lightsources.Add(new LightsourceClass(93, 81, 175));
    ThisMap.lightsources.Add(new LightsourceClass(94, 75, 175));

    ThisMap.lightsources.Add(new LightsourceClass(96, 113, 175));
    ThisMap.lightsources.Add(new LightsourceClass(96, 111, 175));
  
    ThisMap.monsterspawners.Add(new MonsterSpawnerClass("spiders",
      89, 134, "spiders", // storageloc, monstername
      1, 1, // min max
      80, 80, 1, 1, // timeinterval, randomvalueplustill
      1, 2, // quest requirements to spawn
      2, 45, // mapevents to spawn, time before first spawning, to make them ready
      45, 999, 1, // speed walk, id start
      999, 1)); // speed fight, id end
           
    ThisMap.look_texts[1] = "IT READS:" +
      "\nTAKE EVERYTHING, DONT LEAVE ANYTHING.";

//- X, Y, AllowedToTelePortHim, TeleName, XWhereHesGoesTo, YWhereHesGoesTo, MapWhereHesGoesTo
    ThisMap.teleportpoints.Add(new TeleportpointClass(64, 118, true, "ENTER", 100, 100, 1));
    ThisMap.teleportpoints.Add(new TeleportpointClass(100, 100, true, "LEAVE", 135, 73, 0));
    ThisMap.teleportpoints.Add(new TeleportpointClass(117, 93, false, "TELEPORT", 92, 112, 2));
    // Keys are "X" + "x" + "Y" tile strings, for example 74x126. The two doors here share row 126
    // and get the values 0 and 1.
    ThisMap.keys_for_door8s["74x126"] = 0;
    ThisMap.keys_for_door8s["71x126"] = 1;

    // Random-find slot 1 has a random-item count of 0..0. The fixed ring and the 100–120 gold
    // range are set separately from that count.
    tmp_lootspec = new MapClass.loot_specs();
    tmp_lootspec.difficulty_to_get = 0;
    tmp_lootspec.min_rdm_items = 0;
    tmp_lootspec.max_rdm_items = 0;
    tmp_lootspec.rdm_itemspecs.Add(new Lootclass(-1, "random", "cl", "random", "random", "random", "all",
      50, 700, 100));
    tmp_lootspec.fixed_itemfinds.Add(new Lootclass(336, "ring", "any", "<blank>", "poisonous", "<blank>", "all",
      50, 1700, 100));
    // Every loot table in this file keeps min_gold <= max_gold; here that is 100 <= 120.
    tmp_lootspec.min_gold = 100;
    tmp_lootspec.max_gold = 120;
    tmp_lootspec.minorspellbooks_chance = 0;
    tmp_lootspec.minorinsignia_chance = 0;
    ThisMap.rdmfind_specifics[1] = tmp_lootspec;

    thisspec = new MapClass.loot_specs();
    thisspec.difficulty_to_get = 0;
    thisspec.min_rdm_items = 3;
    thisspec.max_rdm_items = 5;
    thisspec.rdm_itemspecs.Add(new Lootclass(-1, "random", "any", "random", "random", "random", "all",
      250, 900, 100));
    thisspec.min_gold = 300;
    thisspec.max_gold = 525;
    thisspec.minorspellbooks_chance = 500;
    thisspec.minorinsignia_chance = 75;
    ThisMap.chest_specifics[1] = thisspec;

    thisspec = new MapClass.loot_specs();
    thisspec.difficulty_to_get = 0;
    thisspec.min_rdm_items = 2;
    thisspec.max_rdm_items = 2;
    thisspec.rdm_itemspecs.Add(new Lootclass(-1, "random", "any", "random", "random", "random", "all",
      50, 300, 100));
    // Each fixed find is its own list entry, eight in total. Armor 181, gloves 253 and boots 283
    // appear twice each, so deleting one copy leaves a single entry for that item.
    thisspec.fixed_itemfinds.Add(new Lootclass(181, "armor", "any", "<blank>", "<blank>", "<blank>", "all",
      20, 400, 100));
    thisspec.fixed_itemfinds.Add(new Lootclass(181, "armor", "any", "<blank>", "<blank>", "<blank>", "all",
      20, 400, 100));
    thisspec.fixed_itemfinds.Add(new Lootclass(253, "gloves", "any", "<blank>", "<blank>", "<blank>", "all",
      20, 400, 100));
    thisspec.fixed_itemfinds.Add(new Lootclass(253, "gloves", "any", "<blank>", "<blank>", "<blank>", "all",
      20, 400, 100));
    thisspec.fixed_itemfinds.Add(new Lootclass(283, "boots", "any", "<blank>", "<blank>", "<blank>", "all",
      20, 400, 100));
    thisspec.fixed_itemfinds.Add(new Lootclass(283, "boots", "any", "<blank>", "<blank>", "<blank>", "all",
      20, 400, 100));
    thisspec.fixed_itemfinds.Add(new Lootclass(151, "shield", "any", "<blank>", "<blank>", "<blank>", "all",
      20, 400, 100));
    thisspec.fixed_itemfinds.Add(new Lootclass(226, "helm", "any", "<blank>", "<blank>", "<blank>", "all",
      20, 400, 100));
    thisspec.min_gold = 0;
    thisspec.max_gold = 0;
    thisspec.minorspellbooks_chance = 10000;
    thisspec.minorinsignia_chance = 0;
    ThisMap.chest_specifics[2] = thisspec;

    // The list is created before the impacts are appended. Assigning a new list after the Add
    // calls would drop them.
    ThisMap.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
    // A fresh instance per impact keeps the previous impact's settings from carrying into the next
    // one. Those settings include changes_tiles, tiles_it_sets and the teleport lists.
    impact = new MapClass.mapentry_impact();
    // The first two impacts split on quest 13. While it is unrewarded, tile 86,114 is set and a
    // TELEPORT to map 20 is added. Once it is rewarded, the point at 86@114 is removed.
    impact.quests_that_are_requirements_to_be_UNrewarded = create_intlist(13
    );
    impact.changes_tiles = true;
    impact.tiles_it_sets = create_list("1x86x114x2x57"
    );
    impact.adds_teleportpoints = true;
    // Fields are '@'-separated in the same order as the TeleportpointClass arguments: x, y,
    // allowed, label, target x, target y, target map. This point mirrors map 20's LEAVE point,
    // which lands on 86,114.
    impact.teleports_it_adds = create_list("86@114@true@TELEPORT@28@231@20"
    );
    ThisMap.impacts_on_mapentry.Add(impact);
    impact = new MapClass.mapentry_impact();
    impact.quests_that_are_requirements_to_be_rewarded = create_intlist(13
    );
    impact.changes_tiles = true;
    impact.removes_teleportpoints = true;
    // Only "x@y" is given; the point to remove is identified by its tile alone.
    impact.teleports_it_removes = create_list("86@114"
    );
    ThisMap.impacts_on_mapentry.Add(impact);
    impact = new MapClass.mapentry_impact();
    // Quest 14 open and quest 14 completed-or-rewarded set the same tile and add the same TELEPORT
    // at 86,112. Edit both impacts together or the two quest states will diverge.
    impact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(14
    );
    impact.changes_tiles = true;
    impact.tiles_it_sets = create_list("1x86x112x2x57"
    );
    impact.adds_teleportpoints = true;
    // Targets 200,50 on map 27. Map 27's own TELEPORT at 144,54 leads back to 86,112 here.
    impact.teleports_it_adds = create_list("86@112@true@TELEPORT@200@50@27"
    );
    ThisMap.impacts_on_mapentry.Add(impact);
    impact = new MapClass.mapentry_impact();
    impact.quests_that_are_requirements_to_be_open = create_intlist(14
    );
    impact.changes_tiles = true;
    impact.tiles_it_sets = create_list("1x86x112x2x57"
    );
    impact.adds_teleportpoints = true;
    impact.teleports_it_adds = create_list("86@112@true@TELEPORT@200@50@27"
    );
    ThisMap.impacts_on_mapentry.Add(impact);
    map_data.Add(ThisMap);
  }

  /// <summary>
  /// Builds map 3 (A SPIDER LAIR). It has the same Count == id precondition and early return as map
  /// 2.
  /// </summary>
  private void set_map3_data() {
    int nr = 3;
    if(map_data.Count > nr) {Debug.LogError("map " + nr + " cannot be set as it already exists"); return;};
    MapClass.loot_specs thisspec;
    MapClass.loot_specs tmp_lootspec;

    MapClass ThisMap = new MapClass();
    MapClass.mapentry_impact impact = new MapClass.mapentry_impact();

    ThisMap.fight_obstacle_chances = create_intlist(150, 30, 0, 50, 0);

    ThisMap.mapid = nr;
    ThisMap.is_this_a_randomised_map= false;
    ThisMap.is_this_outdoor_map = false;
    ThisMap.music_id = 1;
    ThisMap.mapdisplayname = "A SPIDER LAIR";
    ThisMap.walkmessage = "This lair seems alive with creeping and crawling inhabitants, some tiny, some large. But you also have an eery feeling that the place is looking forward to your 'presence'.";
    ThisMap.maptimescale = 3;
    ThisMap.lightsources.Add(new LightsourceClass(100, 100, 75));
    ThisMap.lightsources.Add(new LightsourceClass(147, 133, 125));
  
    // The seven "spiders_unl" spawners share every argument except their coordinates. The
    // exception is the last two (145,112 and 144,123), which use 17 where the first five use 12.
    // Changing spider settings means editing every block.
    ThisMap.monsterspawners.Add(new MonsterSpawnerClass("spiders_unl",
      111, 104, "spiders", // storageloc, monstername
      300, 300, // min max
      50, 30, 2, 2, // timeinterval, randomvalueplustill
      9999, 12, // quest requirements to spawn
      12, 45, // mapevents to spawn, time before first spawning, to make them ready
      45, 75, 1, // speed walk, id start
      75, 1)); // speed fight, id end
    ThisMap.monsterspawners.Add(new MonsterSpawnerClass("spiders_unl",
      121, 100, "spiders", // storageloc, monstername
      300, 300, // min max
      50, 30, 2, 2, // timeinterval, randomvalueplustill
      9999, 12, // quest requirements to spawn
      12, 45, // mapevents to spawn, time before first spawning, to make them ready
      45, 75, 1, // speed walk, id start
      75, 1)); // speed fight, id end
    ThisMap.monsterspawners.Add(new MonsterSpawnerClass("spiders_unl",
      126, 113, "spiders", // storageloc, monstername
      300, 300, // min max
      50, 30, 2, 2, // timeinterval, randomvalueplustill
      9999, 12, // quest requirements to spawn
      12, 45, // mapevents to spawn, time before first spawning, to make them ready
      45, 75, 1, // speed walk, id start
      75, 1)); // speed fight, id end
    ThisMap.monsterspawners.Add(new MonsterSpawnerClass("spiders_unl",
      135, 112, "spiders", // storageloc, monstername
      300, 300, // min max
      50, 30, 2, 2, // timeinterval, randomvalueplustill
      9999, 12, // quest requirements to spawn
      12, 45, // mapevents to spawn, time before first spawning, to make them ready
      45, 75, 1, // speed walk, id start
      75, 1)); // speed fight, id end
    ThisMap.monsterspawners.Add(new MonsterSpawnerClass("spiders_unl",
      135, 122, "spiders", // storageloc, monstername
      300, 300, // min max
      50, 30, 2, 2, // timeinterval, randomvalueplustill
      9999, 12, // quest requirements to spawn
      12, 45, // mapevents to spawn, time before first spawning, to make them ready
      45, 75, 1, // speed walk, id start
      75, 1)); // speed fight, id end
    ThisMap.monsterspawners.Add(new MonsterSpawnerClass("spiders_unl",
      145, 112, "spiders", // storageloc, monstername
      300, 300, // min max
      50, 30, 2, 2, // timeinterval, randomvalueplustill
      9999, 17, // quest requirements to spawn
      17, 45, // mapevents to spawn, time before first spawning, to make them ready
      45, 75, 1, // speed walk, id start
      75, 1)); // speed fight, id end
    ThisMap.monsterspawners.Add(new MonsterSpawnerClass("spiders_unl",
      144, 123, "spiders", // storageloc, monstername
      300, 300, // min max
      50, 30, 2, 2, // timeinterval, randomvalueplustill
      9999, 17, // quest requirements to spawn
      17, 45, // mapevents to spawn, time before first spawning, to make them ready
      45, 75, 1, // speed walk, id start
      75, 1)); // speed fight, id end

    // Two huge-spider spawners, identical apart from their coordinates.
    ThisMap.monsterspawners.Add(new MonsterSpawnerClass("hugespider_unl",
      116, 116, "huge spider", // storageloc, monstername
      5, 5, // min max
      60, 60, 1, 1, // timeinterval, randomvalueplustill
      9999, 16, // quest requirements to spawn
      16, 55, // mapevents to spawn, time before first spawning, to make them ready
      55, 65, 1, // speed walk, id start
      65, 1)); // speed fight, id end
    ThisMap.monsterspawners.Add(new MonsterSpawnerClass("hugespider_unl",
      128, 132, "huge spider", // storageloc, monstername
      5, 5, // min max
      60, 60, 1, 1, // timeinterval, randomvalueplustill
      9999, 16, // quest requirements to spawn
      16, 55, // mapevents to spawn, time before first spawning, to make them ready
      55, 65, 1, // speed walk, id start
      65, 1)); // speed fight, id end


    ThisMap.monsterspawners.Add(new MonsterSpawnerClass("spider boss",
      146, 118, "Tzoahl", // storageloc, monstername
      1, 1, // min max
      50, 30, 1, 1, // timeinterval, randomvalueplustill
      1, 0, // quest requirements to spawn
      0, 45, // mapevents to spawn, time before first spawning, to make them ready
      45, 999, 0, // speed walk, id start
      999, 0)); // speed fight, id end

    // Base exit to map 0 at 125,41. The quest-60 entry impacts below replace this point when the
    // map is entered.
    ThisMap.teleportpoints.Add(new TeleportpointClass(100, 100, true, "LEAVE", 125, 41, 0));
           
    ThisMap.look_texts[1] = "AN OLD TORN NOTE:" +
      "\n'*T L**T, GR*** IS S**L**.'";
    ThisMap.look_texts[2] = "A KNIGHT'S GRAVE. THE MONUMENT WITH THE EVER-BURNING FLAME MAKES YOU UNEASY.";




    tmp_lootspec = new MapClass.loot_specs();
    tmp_lootspec.difficulty_to_get = 0;
    tmp_lootspec.min_rdm_items = 2;
    tmp_lootspec.max_rdm_items = 2;
    tmp_lootspec.rdm_itemspecs.Add(new Lootclass(-1, "random", "pr", "random", "random", "random", "all",
      150, 700, 100));
    tmp_lootspec.fixed_itemfinds.Add(new Lootclass(274, "belt", "any", "<blank>", "<blank>", "of guarding", "all",
      50, 5700, 100));
    tmp_lootspec.min_gold = 100;
    tmp_lootspec.max_gold = 250;
    tmp_lootspec.minorspellbooks_chance = 10000;
    tmp_lootspec.minorinsignia_chance = 0;
    ThisMap.rdmfind_specifics[1] = tmp_lootspec;

    tmp_lootspec = new MapClass.loot_specs();
    tmp_lootspec.difficulty_to_get = 0;
    tmp_lootspec.min_rdm_items = 1;
    tmp_lootspec.max_rdm_items = 3;
    tmp_lootspec.rdm_itemspecs.Add(new Lootclass(-1, "random", "any", "random", "random", "random", "all",
      50, 140, 100));
    tmp_lootspec.min_gold = 10;
    tmp_lootspec.max_gold = 45;
    tmp_lootspec.minorspellbooks_chance = 0;
    tmp_lootspec.minorinsignia_chance = 0;
    ThisMap.rdmfind_specifics[2] = tmp_lootspec;
    
    thisspec = new MapClass.loot_specs();
    thisspec.difficulty_to_get = 0;
    thisspec.min_rdm_items = 1;
    thisspec.max_rdm_items = 1;
    thisspec.rdm_itemspecs.Add(new Lootclass(-1, "helm", "kn", "good nonblank nonornate", "random", "random", "all",
      350, 900, 100));
    thisspec.fixed_insigniafinds.Add(new Insignialootclass("knight", 0, new Insignialootclass.boost_wish[] {
      new Insignialootclass.boost_wish(100, "skill", 3, 10, 12),
      new Insignialootclass.boost_wish(100, "any_small")}));
    thisspec.min_gold = 0;
    thisspec.max_gold = 0;
    thisspec.minorspellbooks_chance = 0;
    thisspec.minorinsignia_chance = 0;
    ThisMap.chest_specifics[1] = thisspec;


    // Quest 60 decides where the exit at 100,100 leads. Once the quest is completed or rewarded it
    // points to map 67; while the quest is ungiven it points to map 0, like the base exit.
    ThisMap.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
    impact = new MapClass.mapentry_impact();
    impact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(60
    );
    impact.removes_teleportpoints = true;
    // Each quest-60 impact both removes the point at 100@100 and adds one on that same tile.
    impact.teleports_it_removes = create_list("100@100"
    );
    impact.adds_teleportpoints = true;
    impact.teleports_it_adds = create_list("100@100@true@LEAVE@125@41@67"
    );
    ThisMap.impacts_on_mapentry.Add(impact);
    impact = new MapClass.mapentry_impact();
    impact.quests_that_are_requirements_to_be_ungiven = create_intlist(60
    );
    impact.removes_teleportpoints = true;
    impact.teleports_it_removes = create_list("100@100"
    );
    impact.adds_teleportpoints = true;
    // Same target as the base exit added earlier in this method.
    impact.teleports_it_adds = create_list("100@100@true@LEAVE@125@41@0"
    );
    ThisMap.impacts_on_mapentry.Add(impact);
    map_data.Add(ThisMap);
  }

  /// <summary>
  /// Builds map 4 (A TOMB). It has no entry impacts, only an empty list.
  /// </summary>
  private void set_map4_data() {
    int nr = 4;
    if(map_data.Count > nr) {Debug.LogError("map " + nr + " cannot be set as it already exists"); return;};
    MapClass.loot_specs thisspec;

    MapClass ThisMap = new MapClass();

    ThisMap.fight_obstacle_chances = create_intlist(150, 40, 0, 180, 0);

    ThisMap.mapid = nr;
    ThisMap.is_this_a_randomised_map= false;
    ThisMap.is_this_outdoor_map = false;
    ThisMap.music_id = 3;
    ThisMap.mapdisplayname = "A TOMB";
    ThisMap.walkmessage = "You sense fear and hatred as you move into this dark and dusty place. Life itself is alien here.";
    ThisMap.maptimescale = 3;

    ThisMap.lightsources.Add(new LightsourceClass(99, 102, 145));
    ThisMap.lightsources.Add(new LightsourceClass(99, 98, 145));
    // underground
    ThisMap.lightsources.Add(new LightsourceClass(96, 94, 135));
    ThisMap.lightsources.Add(new LightsourceClass(96, 106, 135));
    ThisMap.lightsources.Add(new LightsourceClass(91, 94, 135));
    ThisMap.lightsources.Add(new LightsourceClass(91, 106, 135));
    ThisMap.lightsources.Add(new LightsourceClass(86, 94, 135));
    ThisMap.lightsources.Add(new LightsourceClass(86, 106, 135));

    // The six "skeletons_4" spawners form two rows of three: x 80, 77 and 74 at y 105 and at y 95.
    // They share every other argument.
    ThisMap.monsterspawners.Add(new MonsterSpawnerClass("skeletons_4",
      80, 105, "skeletons", // storageloc, monstername
      900, 900, // min max
      24, 24, 2, 2, // timeinterval, randomvalueplustill
      4, 0, // quest requirements to spawn
      0, 7, // mapevents to spawn, time before first spawning, to make them ready
      7, 50, 1, // speed walk, id start
      50, 1)); // speed fight, id end
    ThisMap.monsterspawners.Add(new MonsterSpawnerClass("skeletons_4",
      77, 105, "skeletons", // storageloc, monstername
      900, 900, // min max
      24, 24, 2, 2, // timeinterval, randomvalueplustill
      4, 0, // quest requirements to spawn
      0, 7, // mapevents to spawn, time before first spawning, to make them ready
      7, 50, 1, // speed walk, id start
      50, 1)); // speed fight, id end
    ThisMap.monsterspawners.Add(new MonsterSpawnerClass("skeletons_4",
      74, 105, "skeletons", // storageloc, monstername
      900, 900, // min max
      24, 24, 2, 2, // timeinterval, randomvalueplustill
      4, 0, // quest requirements to spawn
      0, 7, // mapevents to spawn, time before first spawning, to make them ready
      7, 50, 1, // speed walk, id start
      50, 1)); // speed fight, id end
    ThisMap.monsterspawners.Add(new MonsterSpawnerClass("skeletons_4",
      80, 95, "skeletons", // storageloc, monstername
      900, 900, // min max
      24, 24, 2, 2, // timeinterval, randomvalueplustill
      4, 0, // quest requirements to spawn
      0, 7, // mapevents to spawn, time before first spawning, to make them ready
      7, 50, 1, // speed walk, id start
      50, 1)); // speed fight, id end
    ThisMap.monsterspawners.Add(new MonsterSpawnerClass("skeletons_4",
      77, 95, "skeletons", // storageloc, monstername
      900, 900, // min max
      24, 24, 2, 2, // timeinterval, randomvalueplustill
      4, 0, // quest requirements to spawn
      0, 7, // mapevents to spawn, time before first spawning, to make them ready
      7, 50, 1, // speed walk, id start
      50, 1)); // speed fight, id end
    ThisMap.monsterspawners.Add(new MonsterSpawnerClass("skeletons_4",
      74, 95, "skeletons", // storageloc, monstername
      900, 900, // min max
      24, 24, 2, 2, // timeinterval, randomvalueplustill
      4, 0, // quest requirements to spawn
      0, 7, // mapevents to spawn, time before first spawning, to make them ready
      7, 50, 1, // speed walk, id start
      50, 1)); // speed fight, id end

    ThisMap.monsterspawners.Add(new MonsterSpawnerClass("und wiz boss",
      72, 100, "undead wizard", // storageloc, monstername
      1, 1, // min max
      50, 30, 1, 1, // timeinterval, randomvalueplustill
      1, 0, // quest requirements to spawn
      0, 45, // mapevents to spawn, time before first spawning, to make them ready
      45, 999, 1, // speed walk, id start
      999, 1)); // speed fight, id end
    // The "ghosts_3" spawners differ only in coordinates. The single "ghosts_unl" block at 46,113
    // uses 9999/22 and 39/8 in those slots instead.
    ThisMap.monsterspawners.Add(new MonsterSpawnerClass("ghosts_3",
      33, 103, "single ghost", // storageloc, monstername
      800, 100, // min max
      50, 30, 2, 2, // timeinterval, randomvalueplustill
      2, 12, // quest requirements to spawn
      12, 45, // mapevents to spawn, time before first spawning, to make them ready
      45, 399, 2, // speed walk, id start
      399, 2)); // speed fight, id end
    ThisMap.monsterspawners.Add(new MonsterSpawnerClass("ghosts_3",
      29, 117, "single ghost", // storageloc, monstername
      800, 100, // min max
      50, 30, 2, 2, // timeinterval, randomvalueplustill
      2, 12, // quest requirements to spawn
      12, 45, // mapevents to spawn, time before first spawning, to make them ready
      45, 399, 2, // speed walk, id start
      399, 2)); // speed fight, id end
    ThisMap.monsterspawners.Add(new MonsterSpawnerClass("ghosts_3",
      40, 128, "single ghost", // storageloc, monstername
      800, 100, // min max
      50, 30, 2, 2, // timeinterval, randomvalueplustill
      2, 12, // quest requirements to spawn
      12, 45, // mapevents to spawn, time before first spawning, to make them ready
      45, 399, 2, // speed walk, id start
      399, 2)); // speed fight, id end
    ThisMap.monsterspawners.Add(new MonsterSpawnerClass("ghosts_unl",
      46, 113, "single ghost", // storageloc, monstername
      800, 100, // min max
      50, 30, 2, 2, // timeinterval, randomvalueplustill
      9999, 22, // quest requirements to spawn
      22, 45, // mapevents to spawn, time before first spawning, to make them ready
      45, 39, 8, // speed walk, id start
      39, 8)); // speed fight, id end
    ThisMap.monsterspawners.Add(new MonsterSpawnerClass("ghosts_3",
      67, 158, "single ghost", // storageloc, monstername
      800, 100, // min max
      50, 30, 2, 2, // timeinterval, randomvalueplustill
      2, 12, // quest requirements to spawn
      12, 45, // mapevents to spawn, time before first spawning, to make them ready
      45, 399, 2, // speed walk, id start
      399, 2)); // speed fight, id end
    ThisMap.monsterspawners.Add(new MonsterSpawnerClass("ghosts_3",
      76, 147, "single ghost", // storageloc, monstername
      800, 100, // min max
      50, 30, 2, 2, // timeinterval, randomvalueplustill
      2, 12, // quest requirements to spawn
      12, 45, // mapevents to spawn, time before first spawning, to make them ready
      45, 399, 2, // speed walk, id start
      399, 2)); // speed fight, id end
    
    ThisMap.monsterspawners.Add(new MonsterSpawnerClass("spectres_1",
      78, 162, "spectres", // storageloc, monstername
      800, 100, // min max
      40, 30, 1, 1, // timeinterval, randomvalueplustill
      1, 17, // quest requirements to spawn
      15, 45, // mapevents to spawn, time before first spawning, to make them ready
      45, 220, 1, // speed walk, id start
      220, 1)); // speed fight, id end

    // The two "spectres_4" blocks differ only in coordinates. They use 4/4, 200 and 3 where
    // "spectres_1" uses 1/1, 1 and 1.
    ThisMap.monsterspawners.Add(new MonsterSpawnerClass("spectres_4",
      112, 155, "spectres", // storageloc, monstername
      800, 100, // min max
      40, 30, 4, 4, // timeinterval, randomvalueplustill
      200, 17, // quest requirements to spawn
      15, 45, // mapevents to spawn, time before first spawning, to make them ready
      45, 220, 3, // speed walk, id start
      220, 3)); // speed fight, id end
    ThisMap.monsterspawners.Add(new MonsterSpawnerClass("spectres_4",
      104, 167, "spectres", // storageloc, monstername
      800, 100, // min max
      40, 30, 4, 4, // timeinterval, randomvalueplustill
      200, 17, // quest requirements to spawn
      15, 45, // mapevents to spawn, time before first spawning, to make them ready
      45, 220, 3, // speed walk, id start
      220, 3)); // speed fight, id end

    // Each "sh_beast_unl" spawner has a "sh_beast_3" partner one tile away: 190,175/190,176;
    // 145,211/145,212; 195,214/195,213. Within a pair only the 1/3 and 99999/3 values differ, so
    // moving one spawner should move its partner.
    ThisMap.monsterspawners.Add(new MonsterSpawnerClass("sh_beast_unl",
      190, 175, "shadow beast", // storageloc, monstername
      400, 400, // min max
      99, 30, 1, 1, // timeinterval, randomvalueplustill
      99999, 20, // quest requirements to spawn
      20, 75, // mapevents to spawn, time before first spawning, to make them ready
      75, 120, 8, // speed walk, id start
      120, 8)); // speed fight, id end
    ThisMap.monsterspawners.Add(new MonsterSpawnerClass("sh_beast_3",
      190, 176, "shadow beast", // storageloc, monstername
      400, 400, // min max
      99, 30, 3, 3, // timeinterval, randomvalueplustill
      3, 20, // quest requirements to spawn
      20, 75, // mapevents to spawn, time before first spawning, to make them ready
      75, 120, 8, // speed walk, id start
      120, 8)); // speed fight, id end

    ThisMap.monsterspawners.Add(new MonsterSpawnerClass("sh_beast_unl",
      145, 211, "shadow beast", // storageloc, monstername
      400, 400, // min max
      99, 30, 1, 1, // timeinterval, randomvalueplustill
      99999, 20, // quest requirements to spawn
      20, 75, // mapevents to spawn, time before first spawning, to make them ready
      75, 120, 8, // speed walk, id start
      120, 8)); // speed fight, id end
    ThisMap.monsterspawners.Add(new MonsterSpawnerClass("sh_beast_3",
      145, 212, "shadow beast", // storageloc, monstername
      400, 400, // min max
      99, 30, 3, 3, // timeinterval, randomvalueplustill
      3, 20, // quest requirements to spawn
      20, 75, // mapevents to spawn, time before first spawning, to make them ready
      75, 120, 8, // speed walk, id start
      120, 8)); // speed fight, id end

    ThisMap.monsterspawners.Add(new MonsterSpawnerClass("sh_beast_unl",
      195, 214, "shadow beast", // storageloc, monstername
      400, 400, // min max
      99, 30, 1, 1, // timeinterval, randomvalueplustill
      99999, 20, // quest requirements to spawn
      20, 75, // mapevents to spawn, time before first spawning, to make them ready
      75, 120, 8, // speed walk, id start
      120, 8)); // speed fight, id end

    ThisMap.monsterspawners.Add(new MonsterSpawnerClass("sh_beast_3",
      195, 213, "shadow beast", // storageloc, monstername
      400, 400, // min max
      99, 30, 3, 3, // timeinterval, randomvalueplustill
      3, 20, // quest requirements to spawn
      20, 75, // mapevents to spawn, time before first spawning, to make them ready
      75, 120, 8, // speed walk, id start
      120, 8)); // speed fight, id end
    ThisMap.monsterspawners.Add(new MonsterSpawnerClass("bloatedZ_unl",
      140, 151, "bloated zombies", // storageloc, monstername
      999, 100, // min max
      60, 40, 0, 1, // timeinterval, randomvalueplustill
      999999, 25, // quest requirements to spawn
      25, 45, // mapevents to spawn, time before first spawning, to make them ready
      45, 20, 1, // speed walk, id start
      25, 1)); // speed fight, id end

    // The exits off this map are the only points here with the allowed flag set to true: 101,100
    // to map 0 and 158,192 to map 65.
    ThisMap.teleportpoints.Add(new TeleportpointClass(101, 100, true, "LEAVE", 198, 48, 0));
    // The DOWN/UP points stay inside map 4 and come in pairs, each targeting the other's tile:
    // 68,100 with 58,100; 63,128 with 63,140; 85,153 with 94,156. Moving one tile means updating
    // its partner's target.
    ThisMap.teleportpoints.Add(new TeleportpointClass(68, 100, false, "DOWN", 58, 100, 4));
    ThisMap.teleportpoints.Add(new TeleportpointClass(58, 100, false, "UP", 68, 100, 4));
    ThisMap.teleportpoints.Add(new TeleportpointClass(63, 128, false, "DOWN", 63, 140, 4));
    ThisMap.teleportpoints.Add(new TeleportpointClass(63, 140, false, "UP", 63, 128, 4));
    ThisMap.teleportpoints.Add(new TeleportpointClass(85, 153, false, "DOWN", 94, 156, 4));
    ThisMap.teleportpoints.Add(new TeleportpointClass(94, 156, false, "UP", 85, 153, 4));
    ThisMap.teleportpoints.Add(new TeleportpointClass(158, 192, true, "DOWN", 200, 50, 65));

    ThisMap.look_texts[1] = "HERE LIE THE ATHEISTS. ALL DRESSED UP AND NOWHERE TO GO.";




    // set_SIMPLE_lootspec fills slots 1–3. Slots 4–6 are built field by field below.
    ThisMap.rdmfind_specifics[1] = set_SIMPLE_lootspec(4, 1, 2, 30, 160, 12, 80, 10, 25);
    ThisMap.rdmfind_specifics[2] = set_SIMPLE_lootspec(5, 1, 2, 130, 360, 42, 180, 90, 65);
    ThisMap.rdmfind_specifics[3] = set_SIMPLE_lootspec(5, 2, 2, 330, 1360, 42, 380, 190, 165);

    thisspec = new MapClass.loot_specs();
    thisspec.difficulty_to_get = 0;
    thisspec.min_rdm_items = 2;
    thisspec.max_rdm_items = 2;
    thisspec.rdm_itemspecs.Add(new Lootclass(-1, "random", "wi", "random", "random", "random", "all",
      150, 1300, 100));
    thisspec.fixed_itemfinds.Add(new Lootclass(-1, "staff", "wi", "<blank>", "random", "random", "all",
      850, 3700, 100));
    thisspec.min_gold = 300;
    thisspec.max_gold = 550;
    thisspec.minorspellbooks_chance = 10000;
    thisspec.minorinsignia_chance = 100;
    ThisMap.rdmfind_specifics[4] = thisspec;

    thisspec = new MapClass.loot_specs();
    // Slots 5 and 6 set difficulty_to_get to 10. Every other table in this file uses 0.
    thisspec.difficulty_to_get = 10;
    thisspec.min_rdm_items = 1;
    thisspec.max_rdm_items = 3;
    thisspec.rdm_itemspecs.Add(new Lootclass(-1, "random", "any", "good", "random", "random", "all",
      350, 1440, 100));
    thisspec.rdm_itemspecs.Add(new Lootclass(-1, "random", "any", "good", "random", "random", "all",
      950, 3440, 10));
    thisspec.min_gold = 10;
    thisspec.max_gold = 400;
    thisspec.minorspellbooks_chance = 800;
    thisspec.minorinsignia_chance = 1200;
    ThisMap.rdmfind_specifics[5] = thisspec;

    thisspec = new MapClass.loot_specs();
    thisspec.difficulty_to_get = 10;
    // Slot 6 has a random-item count of 0..0 alongside a gold range of 500–1400.
    thisspec.min_rdm_items = 0;
    thisspec.max_rdm_items = 0;
    thisspec.rdm_itemspecs.Add(new Lootclass(-1, "random", "any", "good", "random", "random", "all",
      350, 1440, 100));
    thisspec.min_gold = 500;
    thisspec.max_gold = 1400;
    thisspec.minorspellbooks_chance = 0;
    thisspec.minorinsignia_chance = 0;
    ThisMap.rdmfind_specifics[6] = thisspec;

    // No entry impacts; the empty list is still assigned.
    ThisMap.impacts_on_mapentry = new List<MapClass.mapentry_impact>();

    map_data.Add(ThisMap);
  }

  /// <summary>
  /// Builds map 5 (AIGBURTH), an outdoor map whose three exits all lead to map 0.
  /// </summary>
  private void set_map5_data() {
    int nr = 5;
    if(map_data.Count > nr) {Debug.LogError("map " + nr + " cannot be set as it already exists"); return;};
    MapClass.loot_specs thisspec;

    MapClass ThisMap = new MapClass();



    ThisMap.mapid = nr;
    ThisMap.is_this_a_randomised_map= false;
    ThisMap.is_this_outdoor_map = true;
    ThisMap.music_id = 2;
    ThisMap.mapdisplayname = "AIGBURTH";
    ThisMap.walkmessage = "You are surprised to find a busy and well organised settlement here, busy with farming and using the wood of the island, but also many foreign goods. You feel you should report this to Parnosz.";
    ThisMap.maptimescale = 2;
    ThisMap.lightsources.Add(new LightsourceClass(121, 107, 145));
    ThisMap.lightsources.Add(new LightsourceClass(112, 117, 145));
    ThisMap.lightsources.Add(new LightsourceClass(115, 135, 125));
    ThisMap.lightsources.Add(new LightsourceClass(115, 131, 125));
    ThisMap.lightsources.Add(new LightsourceClass(109, 148, 135));
    ThisMap.lightsources.Add(new LightsourceClass(73, 173, 145));
    ThisMap.lightsources.Add(new LightsourceClass(84, 118, 145));


    // All three exits share one arrival point, 201,150 on map 0, whichever tile the party leaves
    // from.
    ThisMap.teleportpoints.Add(new TeleportpointClass(100, 100, true, "LEAVE", 201, 150, 0));
    ThisMap.teleportpoints.Add(new TeleportpointClass(100, 153, true, "LEAVE", 201, 150, 0));
    ThisMap.teleportpoints.Add(new TeleportpointClass(135, 124, true, "LEAVE", 201, 150, 0));
    ThisMap.look_texts[1] = "\nThe Bowtique\n";
    ThisMap.look_texts[2] = "The Big Stash\n\nNO LAYBY's!";
    ThisMap.look_texts[3] = "\nI told you I was sick.\n";
    ThisMap.look_texts[4] = "\nI'll be back.\n";
    ThisMap.look_texts[5] = "\nGone but not forgotten.\n";
    ThisMap.look_texts[6] = "\nShit happens\n";



    thisspec = new MapClass.loot_specs();
    thisspec.difficulty_to_get = 0;
    thisspec.min_rdm_items = 2;
    thisspec.max_rdm_items = 2;
    thisspec.rdm_itemspecs.Add(new Lootclass(-1, "random", "ra", "random", "random", "random", "all",
      150, 300, 100));
    thisspec.fixed_itemfinds.Add(new Lootclass(108, "random", "any", "<blank>", "<blank>", "<blank>", "all",
      50, 11700, 100));
    thisspec.min_gold = 200;
    thisspec.max_gold = 350;
    thisspec.minorspellbooks_chance = 0;
    thisspec.minorinsignia_chance = 200;
    ThisMap.rdmfind_specifics[1] = thisspec;


    // On this map only slot 2 uses set_SIMPLE_lootspec; slots 1 and 3 are built field by field.
    ThisMap.rdmfind_specifics[2] = set_SIMPLE_lootspec(7, 2, 3, 230, 1360, 542, 1580, 140, 465);

    // Slot 3 has a random-item count of 0..0 and no gold. minorspellbooks_chance and
    // minorinsignia_chance are both 10000, the highest value used in this file.
    thisspec = new MapClass.loot_specs();
    thisspec.difficulty_to_get = 0;
    thisspec.min_rdm_items = 0;
    thisspec.max_rdm_items = 0;
    thisspec.rdm_itemspecs.Add(new Lootclass(-1, "random", "wi", "random", "random", "random", "all",
      150, 1300, 100));
    thisspec.fixed_itemfinds.Add(new Lootclass(-1, "staff", "mo", "good", "random", "random", "all",
      2850, 8700, 100));
    thisspec.min_gold = 0;
    thisspec.max_gold = 0;
    thisspec.minorspellbooks_chance = 10000;
    thisspec.minorinsignia_chance = 10000;
    ThisMap.rdmfind_specifics[3] = thisspec;



    // No entry impacts; the empty list is still assigned before the map is appended.
    ThisMap.impacts_on_mapentry = new List<MapClass.mapentry_impact>();


    map_data.Add(ThisMap);
  }

}
