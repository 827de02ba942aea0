/*
 * Builds templates for randomly generated dungeon maps and appends them to the shared map_data
 * list that Start creates. Each of the four builders rejects an id that is already below
 * map_data's count, fills a new MapClass with layout, music, text and timing settings, and fills
 * four find tiers and four chest tiers through set_SIMPLE_lootspec. In the godly and gnome
 * builders, force_boss both requires a boss room and raises most loot ceilings. The small list
 * helpers turn parameter arrays into lists, and the nested multispawner class holds default
 * settings for an entrance that spawns such maps.
 */
using UnityEngine;
using SpriteTile;

public partial class MapData : MonoBehaviour {
	

    /// <summary>
    /// Takes the id of the new map and whether a boss room is required; with force_boss false, a
    /// boss room is allowed but not required.
    /// </summary>
    private void set_mapM_multi_godly_data(int mapid, bool force_boss)
    {

        // The guard only rejects ids below the current count, so an id equal to the count or above
        // it passes; the map is then appended at the end of map_data rather than placed at the
        // index mapid.
        if (map_data.Count > mapid)
        {
            Debug.LogError("map " + mapid + " cannot be set as it already exists");
            return;
        }

        MapClass genmap = new MapClass();
        genmap.mapid = mapid;
        genmap.is_this_a_randomised_map = true;
        genmap.fight_obstacle_chances = create_intlist(100, 10, 0, 60, 3);
        genmap.am_I_a_multispawned_map = true;
        genmap.randommap_exitbuttontext = "LEAVE";
        genmap.randommap_dgn_type = 10;
        genmap.randommap_can_contain_bossroom = true;
        genmap.randommap_must_contain_bossroom = force_boss;
        genmap.randommap_min_rooms = 19;
        genmap.randommap_max_rooms = 25;
        genmap.randommap_vastness = 17;
        genmap.is_this_outdoor_map = false;
        genmap.music_id = 23;
        genmap.mapdisplayname = "FORGOTTEN DEPTHS";
        genmap.walkmessage = "\nThe light instantly fades as you step on what looked like stairs. You seem to be sucked through a dimensional tunnel into a strange dark place.\n\n";
        genmap.maptimescale = 3;

        // diff scales the upper loot bounds: 1 normally and 3 when a boss room is forced, which
        // ties better loot to the harder variant.
        int diff = 1;
        if (force_boss)
            diff = 3;

        // Random finds fill tiers 1 to 4 and index 0 is not set here. For tier 1, the maximum item
        // value is 29240 + 5000 * 1 = 34240 normally and 29240 + 15000 = 44240 with force_boss,
        // while the minimum stays at 3930.
        genmap.rdmfind_specifics[1] = (set_SIMPLE_lootspec(
            0,
            1, 
            1,
            3930, 29240+5000*diff,
            3012, 9110,
            0, 0));

        // The multiplier grows with the tier: tier 2 adds 6000 per diff, so its ceiling is 65240
        // normally or 77240 with force_boss.
        genmap.rdmfind_specifics[2] = (set_SIMPLE_lootspec(
            0,
            1,
            1,
            3930, 59240 + 6000 * diff,
            6012, 19110,
            0,0));
          
        genmap.rdmfind_specifics[3] = (set_SIMPLE_lootspec(
                        0,
                        1, 
						1,
                        3930, 99240 + 9000 * diff,
						13012, 29110,
						0,0));      
                        
        genmap.rdmfind_specifics[4] = (set_SIMPLE_lootspec(
                        0,
                        1,
                        1,
                        3930, 129240 + 15000 * diff,
						18012, 49110,
						0, 0));
                       
                      
        // Chests here use a difficulty of 20 and exactly two items. Their value floor of 9930 is
        // above the 3930 of random finds, and tier 1's ceiling matches the ceiling of find tier 4.
        genmap.chest_specifics[1] = (set_SIMPLE_lootspec(
                        20,
                        2,
						2,
                        9930, 129240 + 15000 * diff,
						18012, 49110,
						0, 0));
                        
        genmap.chest_specifics[2] = (set_SIMPLE_lootspec(
                        20,
                        2,
						2,
                        9930, 159240 + 15000 * diff,
						28012, 69110,
						0, 0));
                        
        genmap.chest_specifics[3] = (set_SIMPLE_lootspec(
                        20,
                        2,
						2,
                        9930, 229240 + 15000 * diff,
						38012, 99110,
						0, 0));
        
        // Each chest tier adds the same 15000 * diff, so only the base changes between tiers; tier
        // 4 reaches 344240 normally or 374240 with force_boss.
        genmap.chest_specifics[4] = (set_SIMPLE_lootspec(
                        20,
                        2,
						2,
                        9930, 329240 + 15000 * diff,
						48012, 149110,
						0, 0));

        // Starts an empty list, so entering this map applies no entry effects.
        genmap.impacts_on_mapentry = new System.Collections.Generic.List<MapClass.mapentry_impact>();

        map_data.Add(genmap);
    }
    

    /// <summary>
    /// Follows the same pattern as the godly builder but on a larger layout of 20 to 42 rooms. Here
    /// diff multiplies whole values instead of adding an offset.
    /// </summary>
    private void set_mapM_multi_gnomes_data(int mapid,bool force_boss)
    {

        if (map_data.Count > mapid)
        {
            Debug.LogError("map " + mapid + " cannot be set as it already exists");
            return;
        }

        MapClass genmap = new MapClass();
        genmap.mapid = mapid;
        genmap.is_this_a_randomised_map = true;
        genmap.fight_obstacle_chances = create_intlist(200, 10, 0, 60, 3);
        genmap.am_I_a_multispawned_map = true;
        genmap.randommap_exitbuttontext = "LEAVE";
        genmap.randommap_dgn_type = 3;
        genmap.randommap_can_contain_bossroom = true;
        genmap.randommap_must_contain_bossroom = force_boss;
        genmap.randommap_min_rooms = 20;
        genmap.randommap_max_rooms = 42;
        genmap.randommap_vastness = 12;
        genmap.is_this_outdoor_map = false;
        genmap.fight_obstacle_chances = create_intlist(110, 10, 0, 30, 5);
        genmap.music_id = 8;
        genmap.mapdisplayname = "GNOME LABYRINTH";
        genmap.walkmessage = "You squeeze into the gnome entrance and find a delicate system of tunnels.  Everything looks carefully laid out and crafted, although you find the patterns and design confusing. You feel like every wall could actually be a hidden door.  And you feel being watched.";
        genmap.maptimescale = 2;
	        

        // With force_boss, diff is 3. Tier 1's maximum find value goes from 240 to 720, while the
        // minimum of 30 stays fixed.
        int diff = 1;
        if (force_boss)
            diff = 3;

        // These calls also pass nonzero values for the two minor spellbook and insignia chances in
        // the last two arguments; the godly builder leaves both at zero.
        genmap.rdmfind_specifics[1] = (set_SIMPLE_lootspec(
                        0,
                        1, 1,
                        30, 240 *  diff,
                        12, 110,
                        10, 125));
                      
                        
        genmap.rdmfind_specifics[2] = (set_SIMPLE_lootspec(
                        0,
                        1, 2,
                        90, 340 *  diff,
                        12, 210,
                        30, 355));
                      
                        
        genmap.rdmfind_specifics[3] = (set_SIMPLE_lootspec(
                        12,
                        1, 2,
                        230, 640 *  diff,
                        62, 410,
                        80, 825));
                      
                        
        genmap.rdmfind_specifics[4] = (set_SIMPLE_lootspec(
                        20,
                        2, 2,
                        530, 2440 * diff,
                        112, 510,
                        90, 1435));
                        
        genmap.chest_specifics[1] = (set_SIMPLE_lootspec(
                        0,
                        1, 2,
                        30, 240 *  diff,
                        32, 340,
                        10, 315));
        
        // In chest tier 2, diff also scales both minor chances: 30 and 125 become 90 and 375 with
        // force_boss.
        genmap.chest_specifics[2] = (set_SIMPLE_lootspec(
                        10,
                        1, 2,
                        80, 340 *  diff,
                        62, 540,
                        30 *  diff, 125 *  diff));
         
                        
        genmap.chest_specifics[3] = (set_SIMPLE_lootspec(
                        14,
                        1, 3,
                        230, 640 *  diff,
                        212, 840,
                        250 * diff, 400 * diff));
                     
                      
        // Only the first minor chance is scaled in tier 4. With force_boss it becomes 1500 while
        // the second stays at 2700, so the pair always keeps min below max.
        genmap.chest_specifics[4] = (set_SIMPLE_lootspec(
                        18,
                        2, 3,
                        430, 1640 * diff,
                        412, 1340,
                        500 * diff, 2700));


        genmap.impacts_on_mapentry = new System.Collections.Generic.List<MapClass.mapentry_impact>();
        
        map_data.Add(genmap);
      
    }


    /// <summary>
    /// Has no force_boss parameter. It fixes must_contain_bossroom to false and uses unscaled loot
    /// values, so every troll map built here gets the same loot settings.
    /// </summary>
    private void set_mapM_multi_trolls_data(int mapid)
    {

        if (map_data.Count > mapid)
        {
            Debug.LogError("map " + mapid + " cannot be set as it already exists");
            return;
        }

        MapClass genmap = new MapClass();
        genmap.mapid = mapid;
        genmap.is_this_a_randomised_map = true;
        genmap.fight_obstacle_chances = create_intlist(200, 10, 0, 120, 10);
        genmap.am_I_a_multispawned_map = true;
        genmap.randommap_exitbuttontext = "LEAVE";
        genmap.randommap_dgn_type = 4;
        genmap.randommap_can_contain_bossroom = true;
        genmap.randommap_must_contain_bossroom = false;
        genmap.randommap_min_rooms = 10;
        genmap.randommap_max_rooms = 16;
        genmap.randommap_vastness = 12;
        genmap.is_this_outdoor_map = false;
        genmap.fight_obstacle_chances = create_intlist(150, 0, 0, 120, 25);
        genmap.music_id = 7;
        genmap.mapdisplayname = "TROLL CAVE";
        genmap.walkmessage = "You venture into a huge cave entrance, noticing that it seems artifically carved out by the trolls.  You can only wonder how much effort is involved to forge a cave into the mountain.  But you can already hear the bearers of such physical power reacting to your presence, as loud stomping footsteps are approaching.";
        genmap.maptimescale = 4;

        // The find tiers reuse the gnome builder's item and value bounds without diff, but the
        // last two minor chances are lower, for example 25 instead of 125 in tier 1.
        genmap.rdmfind_specifics[1] = (set_SIMPLE_lootspec(
                        0,
                        1, 1,
                        30, 140,
                        12, 110,
                        10,25));
                      
                        
        genmap.rdmfind_specifics[2] = (set_SIMPLE_lootspec(
                        0,
                        1, 2,
                        90, 340,
                        12, 210,
                        30, 55));

        genmap.rdmfind_specifics[3] = (set_SIMPLE_lootspec(
                        12,
                        1, 2,
                        230, 640,
                        62, 410,
                        80, 225));
                      
                        
        genmap.rdmfind_specifics[4] = (set_SIMPLE_lootspec(
                        20,
                        2, 2,
                        530, 2440,
                        112, 510,
                        90, 435));
                        
        // Chest tier 1 allows one or two items with values from 30 to 140 and gold from 12 to 140.
        genmap.chest_specifics[1] = (set_SIMPLE_lootspec(
                        0,
                        1, 2,
                        30, 140,
                        12, 140,
                        10, 25));
        
        genmap.chest_specifics[2] = (set_SIMPLE_lootspec(
                        10,
                        1, 2,
                        80, 340,
                        62, 440,
                        30, 125));
         
                        
        genmap.chest_specifics[3] = (set_SIMPLE_lootspec(
                        14,
                        1, 3,
                        230, 640,
                        212, 740,
                        250, 400));
                     
                      
        genmap.chest_specifics[4] = (set_SIMPLE_lootspec(
                        18,
                        2, 3,
                        430, 1640,
                        412, 1340,
                        500, 700));


        genmap.impacts_on_mapentry = new System.Collections.Generic.List<MapClass.mapentry_impact>();

        map_data.Add(genmap);

    }

    /// <summary>
    /// Unlike the other builders, this one fixes its id at 99 inside the method, and its layout
    /// cannot contain a boss room.
    /// </summary>
    private void set_mapM_orc_data()
    {

        // If map_data already holds more than 99 entries, the guard below logs an error and
        // nothing is added.
        int mapid = 99;

        if (map_data.Count > mapid)
        {
            Debug.LogError("map " + mapid + " cannot be set as it already exists");
            return;
        }

        MapClass genmap = new MapClass();
        genmap.mapid = mapid;
        genmap.is_this_a_randomised_map = true;
        genmap.fight_obstacle_chances = create_intlist(200, 10, 0, 120, 10);
        genmap.am_I_a_multispawned_map = true;
        genmap.randommap_exitbuttontext = "LEAVE";
        genmap.randommap_dgn_type = 0;
        genmap.randommap_can_contain_bossroom = false;
        genmap.randommap_must_contain_bossroom = false;
        // The 40 to 50 rooms make this the largest room range among the builders in this file.
        genmap.randommap_min_rooms = 40;
        genmap.randommap_max_rooms = 50;
        genmap.randommap_vastness = 12;
        genmap.is_this_outdoor_map = false;
        genmap.fight_obstacle_chances = create_intlist(150, 0, 0, 30, 5);
        genmap.music_id = 3;
        genmap.mapdisplayname = "ORC HIDEOUT";
        genmap.walkmessage = "You hear distant noises.";
        genmap.maptimescale = 3;

        genmap.rdmfind_specifics[1] = (set_SIMPLE_lootspec(
                        0,
                        1, 1,
                        30, 140,
                        12, 110,
                        10, 25));


        genmap.rdmfind_specifics[2] = (set_SIMPLE_lootspec(
                        0,
                        1, 2,
                        90, 340,
                        12, 210,
                        30, 55));

        genmap.rdmfind_specifics[3] = (set_SIMPLE_lootspec(
                        12,
                        1, 3,
                        230, 640,
                        62, 410,
                        80, 225));


        // The orc tiers allow more items than the troll tiers. Find tier 4 takes two or three
        // items and chest tier 4 takes three or four, each with a higher gold ceiling.
        genmap.rdmfind_specifics[4] = (set_SIMPLE_lootspec(
                        20,
                        2, 3,
                        530, 2440,
                        112, 1110,
                        150, 425));

        genmap.chest_specifics[1] = (set_SIMPLE_lootspec(
                        0,
                        1, 3,
                        30, 140,
                        12, 140,
                        10, 25));

        genmap.chest_specifics[2] = (set_SIMPLE_lootspec(
                        10,
                        2, 3,
                        80, 340,
                        62, 440,
                        30, 125));


        genmap.chest_specifics[3] = (set_SIMPLE_lootspec(
                        14,
                        2, 3,
                        230, 640,
                        212, 740,
                        250, 400));


        genmap.chest_specifics[4] = (set_SIMPLE_lootspec(
                        18,
                        3, 4,
                        430, 1640,
                        412, 1340,
                        500, 700));


        genmap.impacts_on_mapentry = new System.Collections.Generic.List<MapClass.mapentry_impact>();

        map_data.Add(genmap);

    }

    /// <summary>
    /// Builds one loot tier from plain numbers. The difficulty and item-count bounds go straight
    /// into the spec, the value range goes into a single Lootclass entry, and gold and the two
    /// minor chances are copied unchanged.
    /// </summary>
    public MapClass.loot_specs set_SIMPLE_lootspec(
                        int difficulty,
                        int minitems, int maxitems,
                        int minvalue, int maxvalue,
                        int mingold, int maxgold,
        int chance_in_tenthousand_for_minor_spellbook, int chance_in_tenthousand_for_minor_insignia)
    {
        MapClass.loot_specs specs = new MapClass.loot_specs();
        specs.difficulty_to_get = difficulty;
        specs.min_rdm_items = minitems;
        specs.max_rdm_items = maxitems;

        // This is the only item spec added, so every random item in the tier draws from this one
        // entry. Only the value bounds vary between calls, and all other arguments are the same
        // fixed strings and numbers each time.
        specs.rdm_itemspecs.Add(new Lootclass(-1, "random", "any","random", "random", "random", "all", minvalue,  maxvalue, 100));
        specs.min_gold = mingold;
        specs.max_gold = maxgold;

        specs.minorspellbooks_chance = chance_in_tenthousand_for_minor_spellbook;
        specs.minorinsignia_chance = chance_in_tenthousand_for_minor_insignia;
        return specs;
    }

    /// <summary>
    /// Copies the arguments into a new list in order; calling it with no arguments returns an empty
    /// list.
    /// </summary>
    private System.Collections.Generic.List<string> create_list(params string[] stringlist)
    {
        System.Collections.Generic.List<string> gen = new System.Collections.Generic.List<string>();
        foreach (string ts in stringlist)
            gen.Add(ts);

        return gen;
    }

    /// <summary>
    /// Reads the arguments as x,y pairs: odd positions set x and even positions set y and add the
    /// pair. For example, 3,4,5,6 yields (3,4) and (5,6).
    /// </summary>
    private System.Collections.Generic.List<Int2> create_Int2list(params int[] intlist)
    {
        System.Collections.Generic.List<Int2> gen = new System.Collections.Generic.List<Int2>();

        // Set to true when a pair is complete. With an odd number of arguments, the last x is
        // stored in temp but never added, so 1,2,3 yields only (1,2).
        bool alternator = true;

        Int2 temp = new Int2(-1, -1);
        foreach (int ti in intlist)
        {
            if (alternator)
            {
                alternator = false;
                temp.x = ti;
            }
            else
            {
                alternator = true;
                temp.y = ti;
                gen.Add(temp);
            }
        }

        return gen;
    }

    /// <summary>
    /// Unlike the other two helpers this one is static. The builders above use it for
    /// fight_obstacle_chances, and the order of the values is kept.
    /// </summary>
    private static System.Collections.Generic.List<int> create_intlist(params int[] intlist)
    {
        System.Collections.Generic.List<int> gen = new System.Collections.Generic.List<int>();
        foreach (int ti in intlist)
            gen.Add(ti);

        return gen;
    }


	// Use this for initialization
	void Start () {
		
		// Replaces map_data with a new empty list. Every builder appends to it, so builders must
		// run after this point, and any maps added before Start runs are discarded.
		map_data = new System.Collections.Generic.List<MapClass>();
		
	}

	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Holds the settings for one entrance that spawns maps. The constructor gives defaults, which
    /// callers can overwrite field by field.
    /// </summary>
    public class multispawner
    {
        /// <summary>
        /// Defaults to map id 35 and is the id of the map the entrance leads to.
        /// </summary>
        public int destination_mapid;
        /// <summary>
        /// The default list holds one position, (1,1), so a default spawner has only one place
        /// where it can appear.
        /// </summary>
        public System.Collections.Generic.List<Int2> possible_positions;
        public Int2 entrance_tile_image;
        /// <summary>
        /// The three timers are plain integers with no units given here. Their defaults are 2120
        /// and 2220 for the visited cycle and 9999 for an unvisited map.
        /// </summary>
        public int time_required_till_visited_map_disappears;
        public int time_required_till_disappeared_map_spawns_new;
        public int time_required_till_unvisited_map_disappears;
        
        public multispawner()
        {
            destination_mapid = 35;
            // The default entrance image is the tile pair (2,54), stored as an Int2 like the
            // positions.
            entrance_tile_image = new Int2(2, 54);
            time_required_till_visited_map_disappears = 2120;
            time_required_till_disappeared_map_spawns_new = 2220;
            time_required_till_unvisited_map_disappears = 9999;
            possible_positions = new System.Collections.Generic.List<Int2>();
            possible_positions.Add(new Int2(1,1));
        }
    }
}
