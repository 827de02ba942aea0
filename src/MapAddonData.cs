/*
 * Builds fixed MapClass definitions for map ids 66 through 71, one public method per map. Each
 * method fills and returns a new MapClass with display text, time scale, lights, spawners,
 * teleport points, loot tables and quest-gated entry impacts. The methods share the fields
 * thismap, newrdmfind, newchest and oneimpact as scratch slots. Each method binds them to new
 * objects before filling them, so a MapClass already returned is not altered by later calls, and
 * no two loot or impact slots share one object. No call depends on another having run first.
 */
using System.Collections.Generic;
using UnityEngine;
using SpriteTile;

public partial class MapAddonData
{
    /// <summary>
    /// Bound to a new MapClass at the start of every set_mapNN_data method. A caller keeps its own
    /// reference to the old object, so later calls leave a map already handed out as it was.
    /// </summary>
    MapClass thismap = new MapClass();
    /// <summary>
    /// Scratch loot_specs for random finds. rdmfind_specifics keeps the reference, so a new
    /// instance is needed before each fill; refilling the same object would also change the slot
    /// assigned earlier.
    /// </summary>
    MapClass.loot_specs newrdmfind = new MapClass.loot_specs();
    /// <summary>
    /// Scratch loot_specs for chests. It follows the same rule as newrdmfind: create a new instance
    /// before every fill that goes into chest_specifics.
    /// </summary>
    MapClass.loot_specs newchest = new MapClass.loot_specs();
    /// <summary>
    /// Scratch entry impact. A new one is created before each Add, because impacts_on_mapentry
    /// holds references and reusing one object would turn several list entries into the same
    /// impact.
    /// </summary>
    MapClass.mapentry_impact oneimpact = new MapClass.mapentry_impact();
    List<Int2> result_crl = new List<Int2>();
    int first_crl;
    bool doing_first_crl = true;
    List<int> result_cil = new List<int>();
    List<string> result_cl;

    public MapAddonData() {}

    /// <summary>
    /// Map 66: indoor and not randomised, with one random-find table in slot 1 and four entry
    /// impacts keyed on quests 60, 61 and 82.
    /// </summary>
    public MapClass set_map66_data()// CHAOS PLANE
    {
        int importthismap = 66;
        thismap = new MapClass();
        newrdmfind = new MapClass.loot_specs();
        oneimpact = new MapClass.mapentry_impact();
        thismap.mapid = importthismap;
        thismap.is_this_a_randomised_map = false;
        thismap.is_this_outdoor_map = false;
        // Five fight_obstacle_chances values. Every map here that sets this field passes five;
        // maps 70 and 71 leave it at MapClass's default.
        thismap.fight_obstacle_chances = create_intlist(60,10,0,120,60);
        thismap.music_id = 20;
        thismap.mapdisplayname = "CHAOS PLANE";
        thismap.walkmessage = "Your mind seems to play tricks on you. Most of what you feel, smell, see and otherwise sense does not present you a coherent image of your surroundings.  You are ... dead?";
        // Time scale 4. The outdoor maps here use 10 and 5, and the indoor ones use 3 or 4.
        thismap.maptimescale = 4;
        // generic rdmfinds
        newrdmfind = new MapClass.loot_specs();
        newrdmfind.difficulty_to_get = 0;
        newrdmfind.min_rdm_items = 3;
        newrdmfind.max_rdm_items = 4;
        // The two random item specs differ only in their numeric range and trailing value: 1100 to
        // 4440 with 100, and 2150 to 7440 with 30.
        newrdmfind.rdm_itemspecs.Add(new Lootclass(-1,"random","any","random","random","random","all",1100,4440,100));
        newrdmfind.rdm_itemspecs.Add(new Lootclass(-1,"random","any","random","random","random","all",2150,7440,30));
        newrdmfind.min_gold = 1000;
        newrdmfind.max_gold = 4450;
        // Chances of 10000 are far above those of the other random-find tables in this class,
        // which run from 0 to 400. Keep that scale in mind when copying values between maps.
        newrdmfind.minorspellbooks_chance = 10000;
        newrdmfind.minorinsignia_chance = 10000;
        // Slot 1 of rdmfind_specifics. Every map here fills its loot slots from 1 upward.
        thismap.rdmfind_specifics[1] = newrdmfind;
        // A new list replaces any earlier one, so only the impacts added below apply to this map.
        thismap.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
        oneimpact = new MapClass.mapentry_impact();
        // First impact: gated by quest 60 through quests_that_are_requirements_to_be_open. It sets
        // six tile entries.
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(60);
        // TILEMOD
        oneimpact.changes_tiles = true;
        // The six entries share their first, fourth and fifth fields. They cover every pairing of
        // 153, 154 and 155 with 196 and 195 in the second and third fields.
        oneimpact.tiles_it_sets = create_list("1x153x196x6x158","1x154x196x6x158","1x155x196x6x158","1x153x195x6x158","1x154x195x6x158","1x155x195x6x158");
        thismap.impacts_on_mapentry.Add(oneimpact);
        oneimpact = new MapClass.mapentry_impact();
        // The second and third impacts use quest 61 in opposite states. While it is ungiven, eight
        // entries are removed; once it is rewarded, entries with the same eight leading triples
        // are set instead.
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(61);
        oneimpact.changes_tiles = true;
        // Each three-field entry here matches the first three fields of an entry in the quest-61
        // reward list below. Edit both lists together, or the two states stop addressing the same
        // positions.
        oneimpact.tiles_it_removes = create_list("9x137x90","9x158x76","9x180x87","9x148x104","9x119x82","9x107x99","9x103x75","9x70x147");
        thismap.impacts_on_mapentry.Add(oneimpact);
        oneimpact = new MapClass.mapentry_impact();
        oneimpact.quests_that_are_requirements_to_be_rewarded = create_intlist(61);
        oneimpact.changes_tiles = true;
        // Each entry extends one removed triple with 10 and a final value between 62 and 68; 65
        // appears twice.
        oneimpact.tiles_it_sets = create_list("9x137x90x10x62","9x158x76x10x67","9x180x87x10x65","9x148x104x10x66","9x119x82x10x63","9x107x99x10x64","9x103x75x10x65","9x70x147x10x68");
        thismap.impacts_on_mapentry.Add(oneimpact);
        oneimpact = new MapClass.mapentry_impact();
        // The quest-82 reward removes three entries. One of them, 9x107x99, is also set by the
        // quest-61 reward entry added earlier, and the two stay in impacts_on_mapentry in that
        // order.
        oneimpact.quests_that_are_requirements_to_be_rewarded = create_intlist(82);
        oneimpact.changes_tiles = true;
        oneimpact.tiles_it_removes = create_list("9x107x99","2x101x95","9x101x95");
        thismap.impacts_on_mapentry.Add(oneimpact);
        return thismap;
        }

    /// <summary>
    /// Map 67: the only outdoor map here with spawners. It has twelve spawners, two lights, two
    /// look texts, seven teleport points, two random-find tables, one chest table and one entry
    /// impact.
    /// </summary>
    public MapClass set_map67_data() // BRACYA
    {
        int importthismap = 67;
        newchest = new MapClass.loot_specs();
        newrdmfind = new MapClass.loot_specs();
        thismap = new MapClass();
        thismap.mapid = importthismap;
        thismap.is_this_a_randomised_map = false;
        thismap.is_this_outdoor_map = true;
        // Only the first and fourth values are nonzero: 150 and 20.
        thismap.fight_obstacle_chances = create_intlist(150,0,0,20,0);
        thismap.music_id = 0;
        thismap.mapdisplayname = "BRACYA";
        thismap.walkmessage = "You get a strong sense of home, seeing the islands' forests and hills. But you can see how some things have changed since you have last been here.";
        thismap.maptimescale = 10;
        // The second light is at 201,150, the same coordinates as the third teleport point below.
        thismap.lightsources.Add(new LightsourceClass(48,45,155));
        thismap.lightsources.Add(new LightsourceClass(201,150,135));
        // Each spawner passes nineteen constructor values. The two bat rows, and the three wolf
        // rows, are identical except for their coordinates. The two bloated-zombie rows also
        // differ in their last two values, 25,5 and 15,3.
        thismap.monsterspawners.Add(new MonsterSpawnerClass("bats_unlimited",155,80,"vampire bats",400,220,50,30,0,1,999999,16,16,45,45,0,1,15,1));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("bats_unlimited",170,207,"vampire bats",400,220,50,30,0,1,999999,16,16,45,45,0,1,15,1));
        // The spiders spawner at 125,41 shares its coordinates with a teleport point below, and so
        // does the dark orcs spawner at 51,118.
        thismap.monsterspawners.Add(new MonsterSpawnerClass("spiders",125,41,"spiders",99,99,50,30,2,3,999999,16,16,45,45,200,3,355,3));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("new_scorp_unlimited",46,205,"mutant scorpions",900,900,50,30,3,3,999999,19,19,55,55,259,4,259,4));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("new_orcs_unlimited",51,118,"dark orcs",100,100,70,40,2,2,999999,16,16,50,40,50,3,50,3));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("new wolves",111,208,"mutant wolves",500,500,50,20,2,3,999999,18,18,45,45,75,2,175,2));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("new wolves",61,135,"mutant wolves",500,500,50,20,2,3,999999,18,18,45,45,75,2,175,2));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("new wolves",81,125,"mutant wolves",500,500,50,20,2,3,999999,18,18,45,45,75,2,175,2));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("new ants",69,179,"mutant ants",300,300,30,22,3,3,999999,0,0,5,5,399,0,399,0));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("spiders",145,46,"spiders",99,99,50,30,1,2,999999,16,16,45,45,80,2,125,2));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("bloatedZ1_unl",184,102,"bloated zombie",999,100,60,40,0,1,999999,19,19,45,45,0,1,25,5));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("bloatedZ1_unl",108,135,"bloated zombie",999,100,60,40,0,1,999999,19,19,45,45,0,1,15,3));
        // Look texts are indexed from 1, and the embedded \n splits each sign's text into lines.
        thismap.look_texts[1] = "IT READS:\nTHIEVES WILL BE HANGED!";
        thismap.look_texts[2] = "IT READS:\nSTAY CLEAR OF ANTS!\nKILLED MOST, BUT NOT THE MUTANT ONES";
        // The trailing values 100,100,70 match the position of map 70's LEAVE point. That point's
        // trailing values 135,73,67 match this entry's position and this map's id, so the two
        // entries mirror each other and must change together.
        thismap.teleportpoints.Add(new TeleportpointClass(135,73,true,"ENTER",100,100,70));
        thismap.teleportpoints.Add(new TeleportpointClass(125,41,true,"ENTER",100,100,3));
        thismap.teleportpoints.Add(new TeleportpointClass(201,150,true,"ENTER",100,100,73));
        thismap.teleportpoints.Add(new TeleportpointClass(158,77,true,"ENTER",60,110,6));
        thismap.teleportpoints.Add(new TeleportpointClass(51,118,true,"ENTER",223,129,74));
        thismap.teleportpoints.Add(new TeleportpointClass(28,196,true,"ENTER",225,26,72));
        thismap.teleportpoints.Add(new TeleportpointClass(37,27,true,"ENTER",28,24,18));
        // gr 1 stuff
        newrdmfind = new MapClass.loot_specs();
        // Slot 1 has difficulty_to_get 0 and slot 2 has 13. These are the only two random-find
        // tables on this map.
        newrdmfind.difficulty_to_get = 0;
        newrdmfind.min_rdm_items = 1;
        newrdmfind.max_rdm_items = 1;
        newrdmfind.rdm_itemspecs.Add(new Lootclass(-1,"random","any","random","random","random","all",50,300,100));
        newrdmfind.min_gold = 10;
        newrdmfind.max_gold = 45;
        newrdmfind.minorspellbooks_chance = 5;
        newrdmfind.minorinsignia_chance = 50;
        thismap.rdmfind_specifics[1] = newrdmfind;
        // gr 2 stuff
        newrdmfind = new MapClass.loot_specs();
        // Slot 2 gives no gold, since both bounds are 0. It asks for exactly three items, from
        // three specs that all carry the text "of consecration".
        newrdmfind.difficulty_to_get = 13;
        newrdmfind.min_rdm_items = 3;
        newrdmfind.max_rdm_items = 3;
        newrdmfind.rdm_itemspecs.Add(new Lootclass(1,"1h blade","any","<blank>","<blank>","of consecration","all",50,900,80));
        newrdmfind.rdm_itemspecs.Add(new Lootclass(41,"random","any","random","random","of consecration","all",50,900,70));
        newrdmfind.rdm_itemspecs.Add(new Lootclass(61,"staff","any","random","random","of consecration","all",50,900,80));
        newrdmfind.min_gold = 0;
        newrdmfind.max_gold = 0;
        newrdmfind.minorspellbooks_chance = 20;
        newrdmfind.minorinsignia_chance = 75;
        thismap.rdmfind_specifics[2] = newrdmfind;
        // generic chests
        // gr 1 stuff
        newchest = new MapClass.loot_specs();
        newchest.difficulty_to_get = 0;
        newchest.min_rdm_items = 2;
        newchest.max_rdm_items = 3;
        newchest.rdm_itemspecs.Add(new Lootclass(-1,"random","any","random","random","random","all",50,500,100));
        newchest.min_gold = 100;
        newchest.max_gold = 125;
        newchest.minorspellbooks_chance = 15;
        // Chest slot 1 draws gold between 100 and 125. Its minorinsignia_chance is never set and
        // keeps the default of loot_specs.
        thismap.chest_specifics[1] = newchest;
        thismap.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
        oneimpact = new MapClass.mapentry_impact();
        // The same quest id, 187, appears both as the completed-but-unrewarded requirement and in
        // quests_this_rewards, so the reward depends on entering while the quest is in that state.
        oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist(187);
        oneimpact.quests_this_rewards = create_intlist(187);
        thismap.impacts_on_mapentry.Add(oneimpact);
        return thismap;
        }

    /// <summary>
    /// Map 68: indoor, with one spawner, one exit teleport point, one random-find table and an
    /// empty impacts list.
    /// </summary>
    public MapClass set_map68_data()// PORT GLIM
    {
        int importthismap = 68;
        newrdmfind = new MapClass.loot_specs();
        thismap = new MapClass();
        thismap.mapid = importthismap;
        thismap.is_this_a_randomised_map = false;
        thismap.is_this_outdoor_map = false;
        // The same five fight_obstacle_chances values as map 69.
        thismap.fight_obstacle_chances = create_intlist(100,210,200,320,40);
        thismap.music_id = 20;
        thismap.mapdisplayname = "PORT GLIM";
        thismap.walkmessage = "You enter a tediously carved out structure, following no particular pattern. You cannot help but think that everything here is part of an ever-developing organism. Timeless, and surviving every peril thrown at it over millions of years.";
        thismap.maptimescale = 3;
        // A single spawner whose name and monster label are the same string.
        thismap.monsterspawners.Add(new MonsterSpawnerClass("ant queen",43,40,"ant queen",0,0,250,250,1,1,1,10,10,45,45,999,1,999,1));
        thismap.teleportpoints.Add(new TeleportpointClass(222,222,true,"LEAVE",78,175,0));
        // generic rdmfinds
        newrdmfind = new MapClass.loot_specs();
        newrdmfind.difficulty_to_get = 0;
        newrdmfind.min_rdm_items = 1;
        newrdmfind.max_rdm_items = 4;
        newrdmfind.rdm_itemspecs.Add(new Lootclass(-1,"random","any","random","random","random","all",100,440,100));
        newrdmfind.rdm_itemspecs.Add(new Lootclass(-1,"random","any","random","random","random","all",150,1440,60));
        newrdmfind.min_gold = 10;
        newrdmfind.max_gold = 445;
        // Chances of 400 and 300 are the highest among the random-find tables of maps 67 to 71.
        newrdmfind.minorspellbooks_chance = 400;
        newrdmfind.minorinsignia_chance = 300;
        thismap.rdmfind_specifics[1] = newrdmfind;
        // Set to an empty list, so map 68 has no entry impacts.
        thismap.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
        return thismap;
        }

    /// <summary>
    /// Map 69: an indoor port with door difficulties, 89 lights, one teleport point, three
    /// random-find tables, one chest table, three entry impacts and seven look texts.
    /// </summary>
    public MapClass set_map69_data()// TARTESSOS
    {
        int importthismap = 69;
        newrdmfind = new MapClass.loot_specs();
        thismap = new MapClass();
        // Door difficulties are set only for indices 2 to 7, rising 35, 45, 55, 65, 80 and 99.
        // Index 1 and all other indices keep MapClass's defaults.
        thismap.door_difficulties[2] = 35;
        thismap.door_difficulties[3] = 45;
        thismap.door_difficulties[4] = 55;
        thismap.door_difficulties[5] = 65;
        thismap.door_difficulties[6] = 80;
        thismap.door_difficulties[7] = 99;
        thismap.mapid = importthismap;
        thismap.is_this_a_randomised_map = false;
        thismap.is_this_outdoor_map = false;
        thismap.fight_obstacle_chances = create_intlist(100,210,200,320,40);
        thismap.music_id = 25;
        thismap.mapdisplayname = "TARTESSOS";
        thismap.walkmessage = "The concentric layers of shoreline are a majestic sight. Surrounded by barren marshland, these islands are now the most famous trading port in the realm, and an exciting place to be if you have any gold to spend.";
        thismap.maptimescale = 3;
        // all those lights and fires
        thismap.lightsources.Add(new LightsourceClass(145,187,125));//1
        thismap.lightsources.Add(new LightsourceClass(151,185,125));
        thismap.lightsources.Add(new LightsourceClass(159,187,125));
        thismap.lightsources.Add(new LightsourceClass(138,212,185));
        thismap.lightsources.Add(new LightsourceClass(155,217,185));
        thismap.lightsources.Add(new LightsourceClass(166,224,155));//6
        thismap.lightsources.Add(new LightsourceClass(167,221,155));
        thismap.lightsources.Add(new LightsourceClass(170,220,155));
        thismap.lightsources.Add(new LightsourceClass(173,220,155));
        thismap.lightsources.Add(new LightsourceClass(170,159,155));
        thismap.lightsources.Add(new LightsourceClass(160,146,155));//11
        thismap.lightsources.Add(new LightsourceClass(162,132,155));
        thismap.lightsources.Add(new LightsourceClass(169,104,155));
        thismap.lightsources.Add(new LightsourceClass(167,91,155));
        thismap.lightsources.Add(new LightsourceClass(162,77,155));
        thismap.lightsources.Add(new LightsourceClass(151,72,155));//16
        thismap.lightsources.Add(new LightsourceClass(138,76,155));
        thismap.lightsources.Add(new LightsourceClass(124,73,155));
        thismap.lightsources.Add(new LightsourceClass(138,56,155));
        thismap.lightsources.Add(new LightsourceClass(159,56,155));
        thismap.lightsources.Add(new LightsourceClass(115,85,155));//21
        thismap.lightsources.Add(new LightsourceClass(100,87,155));
        thismap.lightsources.Add(new LightsourceClass(95,103,155));
        thismap.lightsources.Add(new LightsourceClass(92,113,155));
        thismap.lightsources.Add(new LightsourceClass(88,117,155));
        thismap.lightsources.Add(new LightsourceClass(86,138,155));//26
        thismap.lightsources.Add(new LightsourceClass(49,140,155));
        thismap.lightsources.Add(new LightsourceClass(100,217,155));
        thismap.lightsources.Add(new LightsourceClass(195,200,155));
        thismap.lightsources.Add(new LightsourceClass(195,192,155));
        thismap.lightsources.Add(new LightsourceClass(212,149,195));//31
        thismap.lightsources.Add(new LightsourceClass(215,96,155));
        thismap.lightsources.Add(new LightsourceClass(212,85,155));
        thismap.lightsources.Add(new LightsourceClass(192,54,155));
        thismap.lightsources.Add(new LightsourceClass(158,35,65));
        thismap.lightsources.Add(new LightsourceClass(166,33,65));//36
        thismap.lightsources.Add(new LightsourceClass(66,97,155));
        thismap.lightsources.Add(new LightsourceClass(53,116,155));
        thismap.lightsources.Add(new LightsourceClass(51,135,155));
        thismap.lightsources.Add(new LightsourceClass(43,149,155));
        thismap.lightsources.Add(new LightsourceClass(58,163,155));//41
        thismap.lightsources.Add(new LightsourceClass(57,176,155));
        thismap.lightsources.Add(new LightsourceClass(62,185,155));
        thismap.lightsources.Add(new LightsourceClass(80,200,155));
        thismap.lightsources.Add(new LightsourceClass(115,214,155));
        thismap.lightsources.Add(new LightsourceClass(187,203,155));//46
        thismap.lightsources.Add(new LightsourceClass(204,187,155));
        thismap.lightsources.Add(new LightsourceClass(189,180,155));
        thismap.lightsources.Add(new LightsourceClass(202,164,155));
        thismap.lightsources.Add(new LightsourceClass(201,149,155));
        thismap.lightsources.Add(new LightsourceClass(205,126,155));//51
        thismap.lightsources.Add(new LightsourceClass(208,101,155));
        thismap.lightsources.Add(new LightsourceClass(203,93,155));
        thismap.lightsources.Add(new LightsourceClass(218,81,155));
        thismap.lightsources.Add(new LightsourceClass(199,80,155));
        thismap.lightsources.Add(new LightsourceClass(215,72,155));//56
        thismap.lightsources.Add(new LightsourceClass(189,95,155));
        thismap.lightsources.Add(new LightsourceClass(204,52,155));
        thismap.lightsources.Add(new LightsourceClass(181,49,155));
        thismap.lightsources.Add(new LightsourceClass(157,45,155));
        thismap.lightsources.Add(new LightsourceClass(144,34,155));//61
        thismap.lightsources.Add(new LightsourceClass(96,57,155));
        thismap.lightsources.Add(new LightsourceClass(80,73,155));
        thismap.lightsources.Add(new LightsourceClass(79,85,155));
        thismap.lightsources.Add(new LightsourceClass(65,90,155));
        thismap.lightsources.Add(new LightsourceClass(56,100,155));//66
        thismap.lightsources.Add(new LightsourceClass(52,108,155));
        thismap.lightsources.Add(new LightsourceClass(52,122,155));
        thismap.lightsources.Add(new LightsourceClass(68,148,155));
        thismap.lightsources.Add(new LightsourceClass(81,143,155));
        thismap.lightsources.Add(new LightsourceClass(86,161,155));//71
        thismap.lightsources.Add(new LightsourceClass(108,190,155));
        thismap.lightsources.Add(new LightsourceClass(107,202,155));
        thismap.lightsources.Add(new LightsourceClass(126,185,155));
        thismap.lightsources.Add(new LightsourceClass(146,194,155));
        thismap.lightsources.Add(new LightsourceClass(160,180,155));//76
        thismap.lightsources.Add(new LightsourceClass(174,181,155));
        thismap.lightsources.Add(new LightsourceClass(111,118,155));
        thismap.lightsources.Add(new LightsourceClass(122,120,155));
        thismap.lightsources.Add(new LightsourceClass(125,132,155));
        thismap.lightsources.Add(new LightsourceClass(132,132,155));//81
        thismap.lightsources.Add(new LightsourceClass(140,141,155));
        thismap.lightsources.Add(new LightsourceClass(130,140,155));
        thismap.lightsources.Add(new LightsourceClass(130,147,155));
        thismap.lightsources.Add(new LightsourceClass(131,160,155));
        thismap.lightsources.Add(new LightsourceClass(133,152,155));//86
        thismap.lightsources.Add(new LightsourceClass(129,164,155));
        thismap.lightsources.Add(new LightsourceClass(129,171,155));
        thismap.lightsources.Add(new LightsourceClass(147,138,155));
        thismap.teleportpoints.Add(new TeleportpointClass(162,85,true,"TELEPORT",69,89,83));
        // Slot 1 holds four weapon specs over the same range, 950 to 15300. They differ in kind
        // and in trailing value: 100, 200, 500 and 50. There is no gold and no book or insignia
        // chance.
        newrdmfind = new MapClass.loot_specs();
        newrdmfind.difficulty_to_get = 0;
        newrdmfind.min_rdm_items = 5;
        newrdmfind.max_rdm_items = 7;
        newrdmfind.rdm_itemspecs.Add(new Lootclass(-1,"2h axe","any","random","random","random","all",950,15300,100));
        newrdmfind.rdm_itemspecs.Add(new Lootclass(-1,"2h sword","any","random","random","random","all",950,15300,200));
        newrdmfind.rdm_itemspecs.Add(new Lootclass(-1,"1h sword","any","random","random","random","all",950,15300,500));
        newrdmfind.rdm_itemspecs.Add(new Lootclass(-1,"1h blunt","any","random","random","random","all",950,15300,50));
        newrdmfind.min_gold = 0;
        newrdmfind.max_gold = 0;
        newrdmfind.minorspellbooks_chance = 0;
        newrdmfind.minorinsignia_chance = 0;
        thismap.rdmfind_specifics[1] = newrdmfind;
        // Slot 2 has the same shape for armour, with kn, fi and wa as the second string. Only the
        // wa specs split into armor, shield and helm.
        newrdmfind = new MapClass.loot_specs();
        newrdmfind.difficulty_to_get = 0;
        newrdmfind.min_rdm_items = 5;
        newrdmfind.max_rdm_items = 7;
        newrdmfind.rdm_itemspecs.Add(new Lootclass(-1,"all armor","kn","random","random","random","all",950,15300,100));
        newrdmfind.rdm_itemspecs.Add(new Lootclass(-1,"all armor","fi","random","random","random","all",950,15300,200));
        newrdmfind.rdm_itemspecs.Add(new Lootclass(-1,"armor","wa","random","random","random","all",950,15300,300));
        newrdmfind.rdm_itemspecs.Add(new Lootclass(-1,"shield","wa","random","random","random","all",950,15300,120));
        newrdmfind.rdm_itemspecs.Add(new Lootclass(-1,"helm","wa","random","random","random","all",950,15300,120));
        newrdmfind.min_gold = 0;
        newrdmfind.max_gold = 0;
        newrdmfind.minorspellbooks_chance = 0;
        newrdmfind.minorinsignia_chance = 0;
        thismap.rdmfind_specifics[2] = newrdmfind;
        // Slot 3 sets both min and max random items to 0. It carries one fixed find with id 195
        // alongside a helm spec copied from slot 2.
        newrdmfind = new MapClass.loot_specs();
        newrdmfind.difficulty_to_get = 0;
        newrdmfind.min_rdm_items = 0;
        newrdmfind.max_rdm_items = 0;
        newrdmfind.rdm_itemspecs.Add(new Lootclass(-1,"helm","wa","random","random","random","all",950,15300,120));
        newrdmfind.fixed_itemfinds.Add(new Lootclass(195,"armor","any","divine","<blank>","<blank>","all",10250,9000000,100));
        newrdmfind.min_gold = 0;
        newrdmfind.max_gold = 0;
        newrdmfind.minorspellbooks_chance = 0;
        newrdmfind.minorinsignia_chance = 0;
        thismap.rdmfind_specifics[3] = newrdmfind;
        // generic chests
        newchest = new MapClass.loot_specs();
        // The chest has difficulty_to_get 80, the highest of any loot table here. It pairs four to
        // five random items with one fixed find and gold from 119300 to 242525.
        newchest.difficulty_to_get = 80;
        newchest.min_rdm_items = 4;
        newchest.max_rdm_items = 5;
        newchest.rdm_itemspecs.Add(new Lootclass(-1,"random","any","random","random","random","all",14250,49000,100));
        newchest.fixed_itemfinds.Add(new Lootclass(-1,"random","any","very good","random","random","all", 50250, 190000,100));
        newchest.min_gold = 119300;
        newchest.max_gold = 242525;
        newchest.minorspellbooks_chance = 0;
        newchest.minorinsignia_chance = 0;
        thismap.chest_specifics[1] = newchest;
        thismap.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
        oneimpact = new MapClass.mapentry_impact();
        // When quest 183 is completed or rewarded, this impact sets one tile entry.
        oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(183);
        // TILEMOD
        oneimpact.changes_tiles = true;
        oneimpact.tiles_it_sets = create_list("7x162x91x10x100");
        thismap.impacts_on_mapentry.Add(oneimpact);
        oneimpact = new MapClass.mapentry_impact();
        // Quest 174 appears in both the requirement and quests_this_rewards, the same pairing that
        // quest 187 uses on map 67.
        oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist(174);
        oneimpact.quests_this_rewards = create_intlist(174);
        thismap.impacts_on_mapentry.Add(oneimpact);
        oneimpact = new MapClass.mapentry_impact();
        // The quest-186 reward removes two entries at the same 129,145 that differ in their first
        // field, 9 and 2. Map 66 removes a similar pair at 101,95.
        oneimpact.quests_that_are_requirements_to_be_rewarded = create_intlist(186);
        // TILEMOD
        oneimpact.changes_tiles = true;
        oneimpact.tiles_it_removes = create_list("9x129x145","2x129x145");
        thismap.impacts_on_mapentry.Add(oneimpact);

        // Look texts 1 to 3 are signs; 4 to 7 are grave and memorial inscriptions.
        thismap.look_texts[1] = "IT READS:\nALL PASSENGER TRAVEL\nENQUIRE WITHIN";
        thismap.look_texts[2] = "IT READS:\nTHE NOBODY\nINN";
        thismap.look_texts[3] = "IT READS:\n\nTHE INN AND OUT";

        thismap.look_texts[4] = "Here lies Squiggy an evil knave\nBought himself an early grave.\nLived a life of grief and strife.\nThroat slit open by his 'loving' wife.";
        thismap.look_texts[5] = "\nI love you Jonah Brindlewood\n\n";
        thismap.look_texts[6] = "Thanks for the ten plus years of DND Sam Holloway";
        thismap.look_texts[7] = "DAX BRINDLEWOOD\nborn 12-1-1970\ndied 1-1-2099";
        return thismap;
    }

    /// <summary>
    /// Map 70: an indoor cave with two teleport points, one chest table and one impact that both
    /// changes a tile and adds a teleport point.
    /// </summary>
    public MapClass set_map70_data()// SHELTER
    {
        int importthismap = 70;
        newchest = new MapClass.loot_specs();
        thismap = new MapClass();
        thismap.mapid = importthismap;
        thismap.is_this_a_randomised_map = false;
        thismap.is_this_outdoor_map = false;
        thismap.music_id = 2;
        thismap.mapdisplayname = "SHELTER";
        thismap.walkmessage = "You are overcome with memories as you enter the cave. But there is no warm glow from the fires, no friendly chatter amongst the inhabitants. The place is dark and cold.";
        thismap.maptimescale = 3;

        thismap.look_texts[1] = "IT READS:\nTAKE EVERYTHING, DONT LEAVE ANYTHING.";
        thismap.teleportpoints.Add(new TeleportpointClass(100,100,true,"LEAVE",135,73,67));
        // This point passes false as its third value, unlike every other teleport point in these
        // maps. Its last value, 70, is this map's own id.
        thismap.teleportpoints.Add(new TeleportpointClass(117,93,false,"TELEPORT",92,112,70));
        newchest = new MapClass.loot_specs();
        newchest.difficulty_to_get = 0;
        newchest.min_rdm_items = 2;
        newchest.max_rdm_items = 2;
        newchest.rdm_itemspecs.Add(new Lootclass(-1,"random","any","random","random","random","all", 14250, 49000,100));
        // The fixed find with id 170, of kind shield, sits beside one random spec. The random item
        // count is fixed at 2, since min and max are equal.
        newchest.fixed_itemfinds.Add(new Lootclass(170,"shield","any","very good","random","random","all", 20250, 190000,100));
        newchest.min_gold = 119300;
        newchest.max_gold = 142525;
        newchest.minorspellbooks_chance = 0;
        // minorinsignia_chance is 10000, the same value that map 66 uses for both of its chances.
        newchest.minorinsignia_chance = 10000;
        thismap.chest_specifics[1] = newchest;
        thismap.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
        oneimpact = new MapClass.mapentry_impact();
        // Quest 231, completed or rewarded, triggers both effects of this impact together: the
        // tile change and the added teleport point.
        oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(231);
        oneimpact.changes_tiles = true;
        oneimpact.tiles_it_sets = create_list("1x87x113x2x57");
        oneimpact.adds_teleportpoints = true;
        // The @-separated fields follow the argument order of the TeleportpointClass calls above:
        // two numbers, a bool, a label, then three numbers. Its first two fields, 87 and 113,
        // match the second and third fields of the tile entry set just above.
        oneimpact.teleports_it_adds = create_list("87@113@true@TELEPORT@74@193@101");
        thismap.impacts_on_mapentry.Add(oneimpact);
        return thismap;
        }

    /// <summary>
    /// Map 71: outdoor, with four lights, one exit teleport point, one random-find table and no
    /// entry impacts.
    /// </summary>
    public MapClass set_map71_data()// PATROL CAMP
    {
        int importthismap = 71;
        newrdmfind = new MapClass.loot_specs();
        thismap = new MapClass();
        thismap.mapid = importthismap;
        thismap.is_this_a_randomised_map = false;
        thismap.is_this_outdoor_map = true;
        thismap.music_id = 15;
        thismap.mapdisplayname = "A PATROL CAMP";
        thismap.walkmessage = "This used to be a small farm, but it has been transformed into an improvised military post for quite some time, as you can tell from both the barricades, and the lack of farming output.";
        thismap.maptimescale = 5;
        thismap.lightsources.Add(new LightsourceClass(191,115,125));
        thismap.lightsources.Add(new LightsourceClass(196,120,125));
        thismap.lightsources.Add(new LightsourceClass(180,119,125));
        thismap.lightsources.Add(new LightsourceClass(177,131,125));
        thismap.teleportpoints.Add(new TeleportpointClass(203,130,true,"LEAVE",123,106,76));
        newrdmfind = new MapClass.loot_specs();
        newrdmfind.difficulty_to_get = 0;
        newrdmfind.min_rdm_items = 1;
        newrdmfind.max_rdm_items = 1;
        // A single amulet spec with ra as its second string. The item count is fixed, since min
        // and max are both 1.
        newrdmfind.rdm_itemspecs.Add(new Lootclass(-1,"amulet","ra","random","random","random","all",1150,5700,400));
        newrdmfind.min_gold = 10;
        newrdmfind.max_gold = 825;
        newrdmfind.minorspellbooks_chance = 0;
        newrdmfind.minorinsignia_chance = 0;
        thismap.rdmfind_specifics[1] = newrdmfind;
        // An empty list, as in map 68, so entering this map applies no impacts.
        thismap.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
        return thismap;
        }

}
