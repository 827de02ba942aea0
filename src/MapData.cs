/*
 * Builds the game's table of map definitions and answers lookups against it. initiate_my_stuff
 * must run before any lookup: it refills the drawn-map tables, then calls one builder per map id
 * from 0 to 104 in ascending order, either a local set_* method or a MapAddonData method whose
 * result is appended, so each map's position in map_data is its mapid. The give_* methods and
 * is_this_map_a_random_one index those lists directly; for an index past the end they log an error
 * and return a fallback. Each builder shown fills one MapClass with lights, monster spawners,
 * teleport points and loot settings, then appends it as its final step.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SpriteTile;

public partial class MapData : MonoBehaviour
{
    /// <summary>
    /// Supplies the finished maps for ids 66 to 95 and 100 to 102. A new instance is made on every
    /// initiate_my_stuff call, and its results are appended without the already-exists check that
    /// the local builders make.
    /// </summary>
    private MapAddonData MAPcontent;

    /// <summary>
    /// Indexed by mapid. Every lookup assumes map_data[i] describes map i, and that holds only
    /// while the builders run in ascending id order with no id skipped.
    /// </summary>
    public List<MapClass> map_data = new List<MapClass>();
    /// <summary>
    /// Read by give_drawnmap_sprite with the same index as the two drawn-map lists below. This
    /// class never fills it, and init_drawn_maps does not reset it.
    /// </summary>
    public List<Sprite> drawn_map_sprites = new List<Sprite>();
    /// <summary>
    /// Parallel to drawn_map_purposetext: index i in both lists describes the same drawn map, so
    /// entries must always be added in pairs.
    /// </summary>
    private List<Int2> drawn_map_origin_mapid_npcid = new List<Int2>();
    private List<string> drawn_map_purposetext = new List<string>();

    /// <summary>
    /// Rebuilds everything from scratch. map_data is reassigned before any builder runs, so a
    /// second call replaces the table and does not trip the already-exists guards. The guards only
    /// reject an index that is already filled; they do not check that the index matches. If
    /// set_map1_data ran first, map 1 would land at index 0, and set_map0_data would then see Count
    /// 1 &gt; 0, log an error and add nothing.
    /// </summary>
    public void initiate_my_stuff()
    {
        init_drawn_maps();
        MAPcontent = new MapAddonData();
        map_data = new List<MapClass>();
        set_map0_data();
        set_map1_data();
        set_map2_data();
        set_map3_data();
        set_map4_data();
        set_map5_data();
        set_map6_data();
        set_map7_data();
        // Ids 8 to 14 match the destination ids of the seven orc-group entrances in set_map0_data.
        // The closing flag is true only for ids 10 and 14.
        set_Orc_map_data(8, 7, 9,false);
        set_Orc_map_data(9, 7, 9,false);
        set_Orc_map_data(10, 14, 18,true);
        set_Orc_map_data(11, 6, 8,false);
        set_Orc_map_data(12, 6, 8,false);
        set_Orc_map_data(13, 6, 10,false);
        set_Orc_map_data(14, 14, 18,true);
        set_map15_data();
        set_ABANDONED_MINE_map_data(16, 8, 12,true);
        set_ABANDONED_MINE_map_data(17, 12, 14,true);
        set_map18_data();
        set_map19_data();
        set_map20_data();
        set_map21_data();
        set_map22_data();
        set_map23_data();
        set_map24_data();
        set_map25_data();
        set_map26_data();
        set_map27_data();
        // The placeholder builder stamps the given id, so 28, 29, 39 and 40 become four separate
        // entries with identical content.
        set_placeholder_map(28); //chaos rift
        set_placeholder_map(29); //chaos rift cemetary
        set_map30_data();
        set_map31_data();
        set_map32_data();
        // The castle tunnel maps (33, 34, 37) are interleaved with other builders because each
        // call's position must follow id order.
        set_castletunnels_map(33,1);
        set_castletunnels_map(34, 2);
        set_mapM_multi_trolls_data(35);
        set_map36_data();
        set_castletunnels_map(37, 3);
        set_map38_data();
        set_placeholder_map(39);//cassia
        set_placeholder_map(40);//cassiacave
        set_map41_data();
        set_map42_data();
        set_map43_data();
        set_mapEmberOrcs_data(44,false);
        set_mapEmberOrcs_data(45, true); //kingsroom
        set_mapEmberOrcs_data(46, false);
        set_mapEmberOrcs_data(47, false);
        set_mapEmberOrcs_data(48, false);
        set_mapEmberOrcs_data(49, false);
        set_mapEmberOrcs_data(50, false);
        set_mapEmberOrcs_data(51, false);
        set_mapEmberOrcs_data(52, false);
        set_mapEmberOrcs_data(53, true);//bossroom for minion
        set_BATTLEFIELD_map_data(54, 18, 24); //battlefield
        set_BATTLEFIELD_map_data(55, 18, 24);//battlefield
        set_BATTLEFIELD_map_data(56, 18, 24);//battlefield
        set_BATTLEFIELD_map_data(57, 18, 24);//battlefield
        set_map58_data();
        set_map59_data();
        set_map60_data();
        set_mapM_multi_gnomes_data(61, false);
        set_mapM_multi_trolls_data(62);
        set_mapM_multi_gnomes_data(63, true);
        set_map64_data();
        set_map65_data();


        // Ids 66 to 95 come back from MAPcontent as finished objects. Each Add lands at the next
        // free index, so only the order of these calls keeps index and id in step.
        map_data.Add(MAPcontent.set_map66_data());
        map_data.Add(MAPcontent.set_map67_data());
        map_data.Add(MAPcontent.set_map68_data());
        map_data.Add(MAPcontent.set_map69_data());
        map_data.Add(MAPcontent.set_map70_data());
        map_data.Add(MAPcontent.set_map71_data());
        map_data.Add(MAPcontent.set_map72_data());
        map_data.Add(MAPcontent.set_map73_data());
        map_data.Add(MAPcontent.set_map74_data());
        map_data.Add(MAPcontent.set_map75_data());
        map_data.Add(MAPcontent.set_map76_data());
        map_data.Add(MAPcontent.set_map77_data());
        map_data.Add(MAPcontent.set_map78_data());//gnomes
        map_data.Add(MAPcontent.set_map79_data());//gnomes
        map_data.Add(MAPcontent.set_map80_data());//gnomes
        map_data.Add(MAPcontent.set_map81_data());//gnomes
        map_data.Add(MAPcontent.set_map82_data());//gnomes
        map_data.Add(MAPcontent.set_map83_data());//gnomes
        map_data.Add(MAPcontent.set_map84_data());//gnomes
        map_data.Add(MAPcontent.set_map85_data());
        map_data.Add(MAPcontent.set_map86_data());
        map_data.Add(MAPcontent.set_map87_data());
        map_data.Add(MAPcontent.set_map88_data());
        map_data.Add(MAPcontent.set_map89_data());//troll
        map_data.Add(MAPcontent.set_map90_data());
        map_data.Add(MAPcontent.set_map91_data());
        map_data.Add(MAPcontent.set_map92_data());
        map_data.Add(MAPcontent.set_map93_data());
        map_data.Add(MAPcontent.set_map94_data());
        map_data.Add(MAPcontent.set_map95_data());
        // Ids 96 to 99 go back to a local builder, and all four pass true.
        set_mapM_multi_deepmine_data(96, true);
        set_mapM_multi_deepmine_data(97, true);
        set_mapM_multi_deepmine_data(98, true);
        set_mapM_multi_deepmine_data(99, true);
        map_data.Add(MAPcontent.set_map100_data());
        map_data.Add(MAPcontent.set_map101_data());
        map_data.Add(MAPcontent.set_map102_data());
        // Ids 103 and 104 are the last entries, leaving map_data with 105 items, indices 0 to 104.
        set_mapM_multi_godly_data(103, true);
        set_mapM_multi_godly_data(104, true);
    }

    /// <summary>
    /// Refills the two drawn-map lists with five entries, indices 0 to 4. Each owner pair is added
    /// together with its purpose text, so both lists keep the same length.
    /// </summary>
    private void init_drawn_maps()
    {
        drawn_map_origin_mapid_npcid = new List<Int2>();
        drawn_map_purposetext = new List<string>();

        // Index 0 is also the fallback entry that the owner and purpose lookups return for an
        // out-of-range index.
        drawn_map_origin_mapid_npcid.Add(new Int2(2, 1));
        drawn_map_purposetext.Add("TO STEALTHILY REACH THE CHAOS RIFT EXIT.");

        // Indices 1 to 4 share 23 as the first Int2 component and differ only in the second.
        drawn_map_origin_mapid_npcid.Add(new Int2(23, 3));
        drawn_map_purposetext.Add("TO FIND AND DEFEAT AN ICE DEMON.");

        drawn_map_origin_mapid_npcid.Add(new Int2(23, 5));
        drawn_map_purposetext.Add("TO FIND AND DEFEAT 3 MASTER FLOATERS.");

        drawn_map_origin_mapid_npcid.Add(new Int2(23, 6));
        drawn_map_purposetext.Add("TO FIND AND DEFEAT A MATURE DRAGON.");

        drawn_map_origin_mapid_npcid.Add(new Int2(23, 7));
        drawn_map_purposetext.Add("TO RETRIEVE THE SPELLBOOK FROM THE EMBER ORC KING.");

    }

    /// <summary>
    /// Returns map mapid's walk message by direct index. An id at or past Count logs an error and
    /// returns a generic cave message instead of throwing. Only the upper bound is tested, so a
    /// negative id still reaches the list indexer, which throws.
    /// </summary>
    public string give_mapwalkmessage(int mapid)
    {
        if (map_data.Count > mapid)
        {
            return map_data[mapid].walkmessage;
        }
        else
        {
            Debug.LogError("invalid mapid for walkmessage: " + mapid);
            return "Your intrepid group bravely enter the dimly lit, squalid damp cave, the constant dripping of water is heard in the distance as is the squeaking of nervous disturbed bats!";
        }
    }

    /// <summary>
    /// Same bounds pattern over the owner list. For example, mapindex 5 fails 5 &lt; 5, logs, and
    /// returns entry 0, the pair (2, 1).
    /// </summary>
    public Int2 give_drawnmap_owner_mapid_npcid(int mapindex)
    {
        if (drawn_map_origin_mapid_npcid.Count > mapindex)
        {
            return drawn_map_origin_mapid_npcid[mapindex];
        }
        else
        {
            Debug.LogError("drawnmap owner array not big enough for mapindex: " + mapindex);
            return drawn_map_origin_mapid_npcid[0];
        }
    }

    /// <summary>
    /// Index 7, for example, logs and returns entry 0's text about the chaos rift exit. This
    /// matches what the owner lookup falls back to, so both answers still describe the same map.
    /// </summary>
    public string give_drawnmap_purposetext(int mapindex)
    {
        if (drawn_map_purposetext.Count > mapindex)
        {
            return drawn_map_purposetext[mapindex];
        }
        else
        {
            Debug.LogError("drawnmap purpose text not present for index: " + mapindex);
            return drawn_map_purposetext[0];
        }
    }

    /// <summary>
    /// This list's length is set outside this class, unlike the other two drawn-map lists. The
    /// fallback to element 0 therefore needs at least one sprite; on an empty list the fallback
    /// itself throws.
    /// </summary>
    public Sprite give_drawnmap_sprite(int mapindex)
    {
        if (drawn_map_sprites.Count > mapindex)
        {
            return drawn_map_sprites[mapindex];
        }
        else
        {
            Debug.LogError("drawnmap image not present: " + mapindex);
            return drawn_map_sprites[0];
        }
    }

    /// <summary>
    /// An unknown id logs an error and answers false, so callers treat it as a fixed,
    /// non-randomised map.
    /// </summary>
    public bool is_this_map_a_random_one(int mapid)
    {
        if (map_data.Count > mapid)
        {
            return map_data[mapid].is_this_a_randomised_map;
        }
        else
        {
            Debug.LogError("invalid mapid from teleportpoint for random check: " + mapid);
            return false;
        }
    }

    /// <summary>
    /// Builds map 0, an outdoor map holding entrances to many other ids. If index 0 is already
    /// filled, it only logs. Otherwise the whole map is assembled first and appended last, so a
    /// half-built map never enters map_data.
    /// </summary>
    private void set_map0_data() //bracya
    {
        int mapcounter = 0;
        if (map_data.Count > mapcounter)
        {
            Debug.LogError("map " + mapcounter + " cannot be set as it already exists");
        }
        else
        {
            // Both loot_specs variables are replaced with new instances before they are used
            // below, so these first instances are never stored.
            MapClass.loot_specs temp_loot_specs = new MapClass.loot_specs();
            MapClass.loot_specs temp_loot_specs2 = new MapClass.loot_specs();
            MapClass MapToAdd = new MapClass();
            MapToAdd.mapid = mapcounter;
            MapToAdd.is_this_a_randomised_map = false;
            MapToAdd.is_this_outdoor_map = true;
            // The same five values appear in set_placeholder_map, while map 1 passes its own.
            // Every builder shown uses this five-slot layout, so the positions must line up across
            // maps.
            MapToAdd.fight_obstacle_chances = create_intlist(new int[] { 150, 0, 0, 20, 0 });
            MapToAdd.music_id = 0;
            MapToAdd.mapdisplayname = "BRACYA";
            MapToAdd.walkmessage = "You walk outside, for the first time as a party of adventurers with a role to play, not just peasants that need to be protected.";
            MapToAdd.maptimescale = 10;//how many seconds per move

            // Two of the three lights sit on entrance tiles: (135, 73) leads to map 2 and (201,
            // 150) leads to map 5. (60, 38) is one step off the (59, 39) entrance to map 7.
            MapToAdd.lightsources.Add(new LightsourceClass(60, 38,85));
            MapToAdd.lightsources.Add(new LightsourceClass(135, 73, 60));
            MapToAdd.lightsources.Add(new LightsourceClass(201, 150, 85));

            // Spawner arguments are positional. Spawners named _unlimited pass 999999 as the
            // eleventh argument, where orcs_2 groups passes 2 and this angry tree passes 1.
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("angry tree", 159, 137, "angry tree", 1, 1, 50, 30, 1, 1, 1, 0, 0, 45, 45, 199, 0,199,0));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("bats_unlimited", 155, 80, "vampire bats", 400, 220, 50, 30, 0, 1, 999999, 16, 16, 45, 45, 0, 1,15,1));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("bats_unlimited", 170, 207, "vampire bats", 400, 220, 50, 30, 0, 1, 999999, 16, 16, 45, 45, 0, 1,15,1));
            // The spiders at (125, 41) and the skeletons at (198, 48) share their coordinates with
            // the entrances to maps 3 and 4.
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("spiders", 125, 41, "spiders", 99, 99, 50, 30, 2, 3, 999999, 16, 16, 45, 45, 200, 3,355,3));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("skeletons_unlimited", 198, 48, "skeletons", 999, 100, 60, 40, 0, 4, 999999, 16, 16, 45, 45, 0, 1, 255, 2));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("scorpions_unlimited", 46, 205, "scorpions", 900, 900, 50, 30, 3, 3, 999999, 19, 19, 55, 55, 259, 4, 259, 4));

       

            // These seven orc groups sit on the same seven points as the entrances to maps 8 to
            // 14, in the same order the teleport list gives them. The unlimited orc spawner at
            // (65, 112) lies among them.
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("orcs_2 groups", 56, 131, "orcs", 100, 100, 70, 40, 2, 2, 2, 1, 1, 12, 7, 50, 0, 50, 0));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("orcs_2 groups", 67, 126, "orcs", 100, 100, 70, 40, 2, 2, 2, 1, 1, 12, 7, 50, 0, 50, 0));

            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("orcs_2 groups", 51, 118, "orcs", 100, 100, 70, 40, 2, 2, 2, 1, 1, 12, 7, 50, 0, 50, 0));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("orcs_2 groups", 75, 115, "orcs", 100, 100, 70, 40, 2, 2, 2, 1, 1, 12, 7, 50, 0, 50, 0));

            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("orcs_2 groups", 66, 107, "orcs", 100, 100, 70, 40, 2, 2, 2, 1, 1, 12, 7, 50, 0, 50, 0));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("orcs_2 groups", 77, 106, "orcs", 100, 100, 70, 40, 2, 2, 2, 1, 1, 12, 7, 50, 0, 50, 0));

            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("orcs_2 groups", 54, 104, "orcs", 100, 100, 70, 40, 2, 2, 2, 1, 1, 12, 7, 50, 0, 50, 0));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("orcs_unlimited", 65, 112, "orcs", 100, 100, 70, 40, 2, 2, 999999, 16, 16, 50, 40, 50, 3, 50, 3));

            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("wolves", 185, 138, "wolves", 500, 500, 50, 20, 2, 3, 999999, 18, 18, 45, 45, 75, 2, 175, 2));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("crushers", 116, 170, "crushers", 500, 500, 50, 20, 2, 3, 999999, 18, 18, 45, 45, 15, 2, 75, 2));
            // The ants and warrior ants use the same fourteen coordinates in the same order, so
            // each point gets one spawner of each kind. (78, 175) is also the entrance to map 64.
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("ants", 75, 165, "ants", 300, 300, 30, 22, 3, 3, 999999, 0,0,5,5, 399, 0,399,0));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("ants", 95, 168, "ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 399, 0, 399, 0));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("ants", 82, 169, "ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 399, 0, 399, 0));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("ants", 78, 175, "ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 39, 0, 39, 0));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("ants", 98, 175, "ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 399, 0, 399, 0));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("ants", 105, 176, "ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 399, 0, 399, 0));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("ants", 85, 178, "ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 399, 0, 399, 0));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("ants", 69, 179, "ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 399, 0, 399, 0));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("ants", 101, 182, "ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 399, 0, 399, 0));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("ants", 76, 183, "ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 399, 0, 399, 0));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("ants", 83, 185, "ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 399, 0, 399, 0));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("ants", 96, 186, "ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 399, 0, 399, 0));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("ants", 100, 189, "ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 399, 0, 399, 0));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("ants", 80, 192, "ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 399, 0, 399, 0));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("warrior ants", 75, 165, "warrior ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 199, 0, 199, 0));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("warrior ants", 95, 168, "warrior ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 199, 0, 199, 0));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("warrior ants", 82, 169, "warrior ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 199, 0, 199, 0));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("warrior ants", 78, 175, "warrior ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 399, 0, 399, 0));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("warrior ants", 98, 175, "warrior ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 199, 0, 199, 0));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("warrior ants", 105, 176, "warrior ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 199, 0, 199, 0));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("warrior ants", 85, 178, "warrior ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 199, 0, 199, 0));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("warrior ants", 69, 179, "warrior ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 199, 0, 199, 0));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("warrior ants", 101, 182, "warrior ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 199, 0, 199, 0));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("warrior ants", 76, 183, "warrior ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 199, 0, 199, 0));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("warrior ants", 83, 185, "warrior ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 199, 0, 199, 0));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("warrior ants", 96, 186, "warrior ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 199, 0, 199, 0));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("warrior ants", 100, 189, "warrior ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 199, 0, 199, 0));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("warrior ants", 80, 192, "warrior ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 199, 0, 199, 0));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("wolves", 137, 133, "wolves", 500, 500, 50, 20, 2, 3, 999999, 18, 18, 45, 45, 75, 2, 175, 2));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("wolves", 118, 208, "wolves", 500, 500, 50, 20, 2, 3, 999999, 18, 18, 45, 45, 75, 2, 175, 2));


            // A second spiders spawner with smaller group values than the one at (125, 41). The
            // two bloated-zombie spawners that follow differ only in position and in their last
            // two arguments.
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("spiders", 145, 46, "spiders", 99, 99, 50, 30, 1, 2, 999999, 16, 16, 45, 45, 80, 2,125,2));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("bloatedZ1_unl", 184, 102, "bloated zombie", 999, 100, 60, 40, 0, 1, 999999, 19, 19, 45, 45, 0, 1,25,5));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("bloatedZ1_unl", 108, 135, "bloated zombie", 999, 100, 60, 40, 0, 1, 999999, 19, 19, 45, 45, 0, 1,15,3));
           




            // look_texts is filled by slot number, and only slots 1 and 2 get text here. The \n
            // splits each sign into a heading line and a message line.
            MapToAdd.look_texts[1] = "IT READS:\nTHIEVES WILL BE HANGED!";
            MapToAdd.look_texts[2] = "IT READS:\nSTAY CLEAR OF ANTS!";

           
            // The last argument is a destination map id; these values match the ids built in
            // initiate_my_stuff. Most entries pass 100, 100 just before it.
            MapToAdd.teleportpoints.Add(new TeleportpointClass(135, 73, true, "ENTER", 100, 100, 2));
            MapToAdd.teleportpoints.Add(new TeleportpointClass(125, 41, true, "ENTER", 100, 100, 3));
            MapToAdd.teleportpoints.Add(new TeleportpointClass(198, 48, true, "ENTER", 100, 100, 4));
            MapToAdd.teleportpoints.Add(new TeleportpointClass(201, 150, true, "ENTER", 100, 100, 5));


            MapToAdd.teleportpoints.Add(new TeleportpointClass(158, 77, true, "ENTER", 60, 110, 6));
            MapToAdd.teleportpoints.Add(new TeleportpointClass(59, 39, true, "ENTER", 215, 231, 7));

            MapToAdd.teleportpoints.Add(new TeleportpointClass(56, 131, true, "ENTER", 100, 100, 8));
         
            MapToAdd.teleportpoints.Add(new TeleportpointClass(67, 126, true, "ENTER", 100, 100, 9));            
            MapToAdd.teleportpoints.Add(new TeleportpointClass(51, 118, true, "ENTER", 100, 100, 10));
            MapToAdd.teleportpoints.Add(new TeleportpointClass(75, 115, true, "ENTER", 100, 100, 11));
            MapToAdd.teleportpoints.Add(new TeleportpointClass(66, 107, true, "ENTER", 100, 100, 12));
            MapToAdd.teleportpoints.Add(new TeleportpointClass(77, 106, true, "ENTER", 100, 100, 13));
            MapToAdd.teleportpoints.Add(new TeleportpointClass(54, 104, true, "ENTER", 100, 100, 14));
            MapToAdd.teleportpoints.Add(new TeleportpointClass(28, 196, true, "ENTER", 225, 26, 15));
            MapToAdd.teleportpoints.Add(new TeleportpointClass(118, 180, true, "ENTER", 100, 100, 16));
            MapToAdd.teleportpoints.Add(new TeleportpointClass(126, 167, true, "ENTER", 100, 100, 17));
            MapToAdd.teleportpoints.Add(new TeleportpointClass(37, 27, true, "ENTER", 28, 24, 18));
            // Four entrances lead to map 19, each with a different coordinate pair before the id,
            // so map 19 has four distinct arrival points from here.
            MapToAdd.teleportpoints.Add(new TeleportpointClass(49, 35, true, "ENTER", 208, 149, 19));
            MapToAdd.teleportpoints.Add(new TeleportpointClass(47, 38, true, "ENTER", 180, 212, 19));
            MapToAdd.teleportpoints.Add(new TeleportpointClass(42, 30, true, "ENTER", 35, 49, 19));
            MapToAdd.teleportpoints.Add(new TeleportpointClass(40, 34, true, "ENTER", 33, 223, 19));
            MapToAdd.teleportpoints.Add(new TeleportpointClass(144, 234, true, "ENTER", 192, 35, 60));
            MapToAdd.teleportpoints.Add(new TeleportpointClass(78, 175, true, "ENTER", 222, 222, 64));//stupid cave

            // Only map 0 assigns an empty multispawn list among the builders shown; map 1 and the
            // placeholder leave the field as MapClass sets it.
            MapToAdd.multispawn_info_sets = new List<multispawner>();

            // Each slot gets a new instance, so slot 1 and slot 2 keep separate item-spec lists
            // and values.
            temp_loot_specs2 = new MapClass.loot_specs();
            temp_loot_specs2.difficulty_to_get = 0;
            temp_loot_specs2.min_rdm_items = 1;
            // With equal min and max, the random-item count is fixed, here at one, taken from the
            // single spec below.
            temp_loot_specs2.max_rdm_items = 1;
            temp_loot_specs2.rdm_itemspecs.Add(new Lootclass(-1, "random", "any", "random", "random", "random", "all", 50, 300, 100));

            temp_loot_specs2.min_gold = 10;
            temp_loot_specs2.max_gold = 45;
            temp_loot_specs2.minorspellbooks_chance = 5;
            temp_loot_specs2.minorinsignia_chance = 50;
            MapToAdd.rdmfind_specifics[1] = temp_loot_specs2;

            temp_loot_specs2 = new MapClass.loot_specs();
            // Slot 2 sets difficulty_to_get to 13, fixes the count at three items, lists three
            // specs that share the suffix text, and gives no gold.
            temp_loot_specs2.difficulty_to_get = 13;
            temp_loot_specs2.min_rdm_items = 3;
            temp_loot_specs2.max_rdm_items = 3;
            temp_loot_specs2.rdm_itemspecs.Add(new Lootclass(1, "1h blade", "any", "<blank>", "<blank>", "of consecration", "all", 50, 900, 80));
            temp_loot_specs2.rdm_itemspecs.Add(new Lootclass(41, "random", "any", "random", "random", "of consecration", "all", 50, 900, 70));
            temp_loot_specs2.rdm_itemspecs.Add(new Lootclass(61, "staff", "any", "random", "random", "of consecration", "all", 50, 900, 80));

            temp_loot_specs2.min_gold = 0;
            temp_loot_specs2.max_gold = 0;
            temp_loot_specs2.minorspellbooks_chance = 20;
            temp_loot_specs2.minorinsignia_chance = 75;
            MapToAdd.rdmfind_specifics[2] = temp_loot_specs2;

            temp_loot_specs = new MapClass.loot_specs();

            // The chest in slot 1 has no difficulty requirement and a two-to-three item range,
            // with more gold than either random-find slot (100 to 125 against 10 to 45).
            temp_loot_specs.difficulty_to_get = 0;
            temp_loot_specs.min_rdm_items = 2;
            temp_loot_specs.max_rdm_items = 3;
            temp_loot_specs.rdm_itemspecs.Add(new Lootclass(-1, "random", "any", "random", "random", "random", "all", 50, 500, 100));

            temp_loot_specs.min_gold = 100;
            temp_loot_specs.max_gold = 125;
            temp_loot_specs.minorspellbooks_chance = 15;
            MapToAdd.chest_specifics[1] = temp_loot_specs;

            // Every builder shown assigns an empty entry-impact list just before appending the
            // map.
            MapToAdd.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
            map_data.Add(MapToAdd);
        }
    }

    /// <summary>
    /// Builds a minimal map for any given id: indoor, no SP regeneration, music 12, no lights,
    /// spawners or loot, and a single LEAVE exit to map 0. It uses the same guard as the fixed
    /// builders, so an already-filled index is only logged.
    /// </summary>
    private void set_placeholder_map(int counter)
    {
        int mapcounter = counter;
        if (map_data.Count > mapcounter)
        {
            Debug.LogError("map " + mapcounter + " cannot be set as placeholder as it already exists");
        }
        else
        {
            MapClass MapToAdd = new MapClass();
            MapToAdd.mapid = mapcounter;
            MapToAdd.is_this_a_randomised_map = false;
            MapToAdd.is_this_outdoor_map = false;
            MapToAdd.map_allows_for_sp_regen = false;
            MapToAdd.fight_obstacle_chances = create_intlist(new int[] { 150, 0, 0, 20, 0 });
            MapToAdd.music_id = 12;
            MapToAdd.mapdisplayname = "CHAOS PLANE";
            MapToAdd.walkmessage = "You suddenly find yourself pulled into what feels like another dimension. You want nothing more than to leave immediately.";
            MapToAdd.maptimescale = 4;//how many seconds per move


            // The final 0 sends the party back to map 0. The coordinates 137, 73 are two x-units
            // from map 0's entrance at (135, 73).
            MapToAdd.teleportpoints.Add(new TeleportpointClass(100, 100, true, "LEAVE", 137, 73, 0));
            MapToAdd.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
            map_data.Add(MapToAdd);
        }
    }

    /// <summary>
    /// Builds map 1, an indoor cave. Its one light and its only teleport point are both at (100,
    /// 100).
    /// </summary>
    private void set_map1_data() //a rat cave
    {
        int mapcounter = 1;
        if (map_data.Count > mapcounter)
        {
            Debug.LogError("map " + mapcounter + " cannot be set as it already exists");
        }
        else
        {
            MapClass.loot_specs temp_loot_specs = new MapClass.loot_specs();
            MapClass.loot_specs temp_loot_specs2 = new MapClass.loot_specs();
            MapClass MapToAdd = new MapClass();
            MapToAdd.mapid = mapcounter;
            MapToAdd.is_this_a_randomised_map = false;
            MapToAdd.is_this_outdoor_map = false;
            // A higher first value than map 0's 150, plus nonzero second and fourth slots, in the
            // shared five-slot layout.
            MapToAdd.fight_obstacle_chances = create_intlist(new int[] { 250,30, 0, 120, 0 });
            MapToAdd.music_id = 1;
            MapToAdd.mapdisplayname = "A RAT CAVE";
            MapToAdd.walkmessage = "As soon as you walked past the radius of light cast by the fires and down into the cave, you see movement in the shadows and animal eyes watching you.";
            MapToAdd.maptimescale = 3;//how many seconds per move

            MapToAdd.lightsources.Add(new LightsourceClass(100,100, 95));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("rats_20", 80,91, "few rats", 100, 100, 40, 20, 1, 1, 20, 13, 13, 35, 35,375,1, 395, 1));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("rats_20", 51, 97, "few rats", 100, 100, 40, 20, 1, 1, 20, 13, 13, 35, 35, 275, 1,295, 1));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("rats_20", 83, 122, "few rats", 100, 100, 40, 20, 1, 1, 20, 13, 13, 35, 35, 275, 1, 295, 1));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("rats_20", 75, 141, "rats", 100, 100, 40, 20, 1, 1, 20, 13, 13, 35, 35, 275, 1, 295, 1));
            // The two rats_unl spawners pass 9999 as the eleventh argument, not the 999999 that
            // map 0's unlimited spawners use. The rats_20 spawners above pass 20.
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("rats_unl", 67, 162, "rats", 300, 300, 50, 30, 2, 2, 9999, 16, 16, 45, 45, 75, 2,75,2));
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("rats_unl", 50, 160, "rats", 300, 300, 50, 30, 2, 2, 9999, 16, 16, 45, 45, 75, 2, 75, 2));
            // The boss rat passes 1 there, like map 0's angry tree, and its fifth and sixth
            // arguments are 0, where the other rat spawners pass 100 or 300.
            MapToAdd.monsterspawners.Add(new MonsterSpawnerClass("boss rat", 58, 152, "boss rat", 0, 0, 50, 20, 1, 1, 1, 1, 1, 35, 35, 975, 1, 975, 1));
            
            // The only exit leads to map 2, not map 0.
            MapToAdd.teleportpoints.Add(new TeleportpointClass(100, 100, true, "LEAVE", 64, 118, 2));

            temp_loot_specs2 = new MapClass.loot_specs();
            temp_loot_specs2.difficulty_to_get = 0;
            // Random finds in slot 1 are set to zero items, yet the slot also lists a
            // fixed_itemfinds entry, which no other slot shown has.
            temp_loot_specs2.min_rdm_items = 0;
            temp_loot_specs2.max_rdm_items = 0;
            temp_loot_specs2.rdm_itemspecs.Add(new Lootclass(-1, "random", "cl", "random", "random", "random", "all", 50, 700, 100));
            temp_loot_specs2.fixed_itemfinds.Add(new Lootclass(120, "ranged", "any", "masterwork", "<blank>", "<blank>", "all", 50, 700, 100));
            temp_loot_specs2.min_gold = 10;
            temp_loot_specs2.max_gold = 25;
            temp_loot_specs2.minorspellbooks_chance = 0;
            temp_loot_specs2.minorinsignia_chance = 0;
            MapToAdd.rdmfind_specifics[1] = temp_loot_specs2;

            temp_loot_specs2 = new MapClass.loot_specs();
            temp_loot_specs2.difficulty_to_get = 0;
            temp_loot_specs2.min_rdm_items = 1;
            temp_loot_specs2.max_rdm_items = 2;
            temp_loot_specs2.rdm_itemspecs.Add(new Lootclass(-1, "random", "any", "random", "random", "random", "all", 50, 140, 100));
            temp_loot_specs2.min_gold = 10;
            temp_loot_specs2.max_gold = 45;
            temp_loot_specs2.minorspellbooks_chance = 0;
            temp_loot_specs2.minorinsignia_chance = 0;
            MapToAdd.rdmfind_specifics[2] = temp_loot_specs2;

            temp_loot_specs = new MapClass.loot_specs();

            temp_loot_specs.difficulty_to_get = 0;
            temp_loot_specs.min_rdm_items = 3;
            temp_loot_specs.max_rdm_items = 5;
            // The chest's single random spec uses 250 and 900 where map 0's chest uses 50 and 500,
            // alongside a three-to-five item range and 300 to 525 gold.
            temp_loot_specs.rdm_itemspecs.Add(new Lootclass(-1, "random", "any", "random", "random", "random", "all", 250, 900, 100));

            temp_loot_specs.min_gold = 300;
            temp_loot_specs.max_gold = 525;
            temp_loot_specs.minorspellbooks_chance = 500;
            temp_loot_specs.minorinsignia_chance = 75;
            MapToAdd.chest_specifics[1] = temp_loot_specs;

            MapToAdd.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
            map_data.Add(MapToAdd);
        }
    }
}
