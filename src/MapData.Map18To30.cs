/*
 * Builds the fixed maps with ids 18 to 27 and 30, appending each one as a MapClass to the shared
 * map_data list. Every set_mapNN_data method runs the same steps: a guard against re-adding, then
 * the map's flags, encounter chances, music, display name and time scale, then its teleport
 * points, and finally the append. Maps are added at the end of the list rather than stored at
 * their id. A map's index therefore equals its mapid only when exactly that many maps are already
 * present, so these methods must run in ascending id order after all lower entries exist.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class MapData : MonoBehaviour
{
    /// <summary>
    /// This is the pattern for every method below. They differ only in their values and teleport
    /// points, and two of them also switch off SP regeneration.
    /// </summary>
    private void set_map18_data() //dragon mine
    {
        int mapcounter = 18;
        // The guard rejects only a list that already holds more entries than this id. With 18
        // entries present (indexes 0 to 17), Count is 18, which is not greater than 18, so the map
        // goes in at index 18. With 19 entries present it logs and adds nothing. With fewer than
        // 18 it still appends, but at an index below 18.
        if (map_data.Count > mapcounter)
        {
            // This only logs and leaves map_data untouched. No exception is thrown, so the rest of
            // setup keeps running.
            Debug.LogError("map " + mapcounter + " cannot be set as it already exists");
        }
        else
        {
            MapClass MapToAdd = new MapClass();
            // mapid comes from the same counter the guard checked, so the stored id and the
            // intended list index stay in step.
            MapToAdd.mapid = mapcounter;
            MapToAdd.is_this_a_randomised_map = false;
            MapToAdd.is_this_outdoor_map = false;
            // Every map in this file passes the same five values, so tuning encounters for one map
            // means editing only that map's line.
            MapToAdd.fight_obstacle_chances = create_intlist(new int[] { 150, 0, 0, 20, 0 });
            MapToAdd.music_id = 1;
            MapToAdd.mapdisplayname = "DRAGON MINE";
            MapToAdd.maptimescale = 3;//how many seconds per move

            // teleportpoints is used here without being created, so MapClass must provide a ready
            // list. Points are kept in the order they are added.
            MapToAdd.teleportpoints.Add(new TeleportpointClass(28, 24, true, "LEAVE", 37, 27, 0));
            // Each map gets its own new empty list, so adding entry impacts to one map later
            // cannot change another.
            MapToAdd.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
            // The append lands at index Count, which is 18 only when the guard saw exactly 18
            // entries.
            map_data.Add(MapToAdd);
        }
    }

    private void set_map19_data() //icy peak
    {
        int mapcounter = 19;
        if (map_data.Count > mapcounter)
        {
            Debug.LogError("map " + mapcounter + " cannot be set as it already exists");
        }
        else
        {
            MapClass MapToAdd = new MapClass();
            MapToAdd.mapid = mapcounter;
            MapToAdd.is_this_a_randomised_map = false;
            MapToAdd.is_this_outdoor_map = false;
            MapToAdd.fight_obstacle_chances = create_intlist(new int[] { 150, 0, 0, 20, 0 });
            MapToAdd.music_id = 1;
            MapToAdd.mapdisplayname = "ICY PEAK";
            MapToAdd.maptimescale = 3;//how many seconds per move

            MapToAdd.teleportpoints.Add(new TeleportpointClass(208, 149, true, "LEAVE", 49, 35, 0));
            MapToAdd.teleportpoints.Add(new TeleportpointClass(180, 212, true, "LEAVE", 47, 38, 0));
            MapToAdd.teleportpoints.Add(new TeleportpointClass(35, 49, true, "LEAVE", 42, 30, 0));
            MapToAdd.teleportpoints.Add(new TeleportpointClass(33, 223, true, "LEAVE", 40, 34, 0));
            MapToAdd.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
            map_data.Add(MapToAdd);
        }
    }

    private void set_map20_data() //chaos rift
    {
        int mapcounter = 20;
        if (map_data.Count > mapcounter)
        {
            Debug.LogError("map " + mapcounter + " cannot be set as it already exists");
        }
        else
        {
            MapClass MapToAdd = new MapClass();
            MapToAdd.mapid = mapcounter;
            MapToAdd.is_this_a_randomised_map = false;
            MapToAdd.is_this_outdoor_map = false;
            // Maps 20 and 27 are the only maps in this file that set this flag. The others keep
            // whatever MapClass starts with.
            MapToAdd.map_allows_for_sp_regen = false;
            MapToAdd.fight_obstacle_chances = create_intlist(new int[] { 150, 0, 0, 20, 0 });
            MapToAdd.music_id = 12;
            // Map 27 uses the same display name and music, so the name alone cannot tell these two
            // maps apart.
            MapToAdd.mapdisplayname = "CHAOS PLANE";
            MapToAdd.maptimescale = 4;//how many seconds per move

            MapToAdd.teleportpoints.Add(new TeleportpointClass(28, 231, true, "LEAVE", 86, 114, 2));
            MapToAdd.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
            map_data.Add(MapToAdd);
        }
    }

    private void set_map21_data() //icy valley
    {
        int mapcounter = 21;
        if (map_data.Count > mapcounter)
        {
            Debug.LogError("map " + mapcounter + " cannot be set as it already exists");
        }
        else
        {
            MapClass MapToAdd = new MapClass();
            MapToAdd.mapid = mapcounter;
            MapToAdd.is_this_a_randomised_map = false;
            // In this file, only maps 21, 22 and 30 are marked outdoor.
            MapToAdd.is_this_outdoor_map = true;
            MapToAdd.fight_obstacle_chances = create_intlist(new int[] { 150, 0, 0, 20, 0 });
            MapToAdd.music_id = 0;
            MapToAdd.mapdisplayname = "ICY VALLEY";
            // This is the largest time scale in the file; the other maps here use 2 to 5.
            MapToAdd.maptimescale = 10;//how many seconds per move

            MapToAdd.teleportpoints.Add(new TeleportpointClass(225, 107, true, "LEAVE", 195, 73, 31));
            // This point pairs with the first outlaw camp point. Its first two numbers are that
            // point's last coordinates, and its last coordinates and final value (100, 150, 30)
            // are that point's first pair and the outlaw camp id. Moving either point means
            // editing both.
            MapToAdd.teleportpoints.Add(new TeleportpointClass(216, 43, true, "ENTER", 100, 150, 30));
            // This mirrors the first catacombs point, which sits at 48, 95 and leads back to 33,
            // 80 with final value 21, this map's id. Keep the two in step.
            MapToAdd.teleportpoints.Add(new TeleportpointClass(33, 80, true, "DOWN", 48, 95, 24));
            MapToAdd.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
            map_data.Add(MapToAdd);
        }
    }

    private void set_map22_data() //elf city
    {
        int mapcounter = 22;
        if (map_data.Count > mapcounter)
        {
            Debug.LogError("map " + mapcounter + " cannot be set as it already exists");
        }
        else
        {
            MapClass MapToAdd = new MapClass();
            MapToAdd.mapid = mapcounter;
            MapToAdd.is_this_a_randomised_map = false;
            MapToAdd.is_this_outdoor_map = true;
            MapToAdd.fight_obstacle_chances = create_intlist(new int[] { 150, 0, 0, 20, 0 });
            MapToAdd.music_id = 21;
            MapToAdd.mapdisplayname = "ELF CITY";
            MapToAdd.maptimescale = 3;//how many seconds per move

            MapToAdd.teleportpoints.Add(new TeleportpointClass(136, 25, true, "DOWN", 121, 134, 38));
            MapToAdd.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
            map_data.Add(MapToAdd);
        }
    }

    private void set_map23_data() //lower worldtree
    {
        int mapcounter = 23;
        if (map_data.Count > mapcounter)
        {
            Debug.LogError("map " + mapcounter + " cannot be set as it already exists");
        }
        else
        {
            MapClass MapToAdd = new MapClass();
            MapToAdd.mapid = mapcounter;
            MapToAdd.is_this_a_randomised_map = false;
            MapToAdd.is_this_outdoor_map = false;
            MapToAdd.fight_obstacle_chances = create_intlist(new int[] { 150, 0, 0, 20, 0 });
            MapToAdd.music_id = 24;
            MapToAdd.mapdisplayname = "THE CASTLE";
            MapToAdd.maptimescale = 2;//how many seconds per move

            MapToAdd.teleportpoints.Add(new TeleportpointClass(30, 220, true, "UP", 46, 99, 41));
            MapToAdd.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
            map_data.Add(MapToAdd);
        }
    }

    private void set_map24_data() //catacombs
    {
        int mapcounter = 24;
        if (map_data.Count > mapcounter)
        {
            Debug.LogError("map " + mapcounter + " cannot be set as it already exists");
        }
        else
        {
            MapClass MapToAdd = new MapClass();
            MapToAdd.mapid = mapcounter;
            MapToAdd.is_this_a_randomised_map = false;
            MapToAdd.is_this_outdoor_map = false;
            MapToAdd.fight_obstacle_chances = create_intlist(new int[] { 150, 0, 0, 20, 0 });
            MapToAdd.music_id = 16;
            MapToAdd.mapdisplayname = "CATACOMBS";
            MapToAdd.maptimescale = 5;//how many seconds per move

            MapToAdd.teleportpoints.Add(new TeleportpointClass(48, 95, true, "LEAVE", 33, 80, 21));
            // This pairs with the temple point: 208, 172 and 125, 50 swap places between them, and
            // each carries the other map's id (25 here, 24 there).
            MapToAdd.teleportpoints.Add(new TeleportpointClass(208, 172, true, "ENTER", 125, 50, 25));
            MapToAdd.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
            map_data.Add(MapToAdd);
        }
    }

    private void set_map25_data() //temple
    {
        int mapcounter = 25;
        if (map_data.Count > mapcounter)
        {
            Debug.LogError("map " + mapcounter + " cannot be set as it already exists");
        }
        else
        {
            MapClass MapToAdd = new MapClass();
            MapToAdd.mapid = mapcounter;
            MapToAdd.is_this_a_randomised_map = false;
            MapToAdd.is_this_outdoor_map = false;
            MapToAdd.fight_obstacle_chances = create_intlist(new int[] { 150, 0, 0, 20, 0 });
            MapToAdd.music_id = 3;
            MapToAdd.mapdisplayname = "TEMPLE";
            MapToAdd.maptimescale = 3;//how many seconds per move

            // This is the return half of the catacombs pair, so a change to either coordinate pair
            // must be made in both files' entries.
            MapToAdd.teleportpoints.Add(new TeleportpointClass(125, 50, true, "LEAVE", 208, 172, 24));
            MapToAdd.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
            map_data.Add(MapToAdd);
        }
    }

    private void set_map26_data() //keep
    {
        int mapcounter = 26;
        if (map_data.Count > mapcounter)
        {
            Debug.LogError("map " + mapcounter + " cannot be set as it already exists");
        }
        else
        {
            MapClass MapToAdd = new MapClass();
            MapToAdd.mapid = mapcounter;
            MapToAdd.is_this_a_randomised_map = false;
            MapToAdd.is_this_outdoor_map = false;
            MapToAdd.fight_obstacle_chances = create_intlist(new int[] { 150, 0, 0, 20, 0 });
            MapToAdd.music_id = 10;
            MapToAdd.mapdisplayname = "KEEP";
            MapToAdd.maptimescale = 2;//how many seconds per move

            MapToAdd.teleportpoints.Add(new TeleportpointClass(125, 50, true, "LEAVE", 110, 194, 36));
            MapToAdd.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
            map_data.Add(MapToAdd);
        }
    }

    private void set_map27_data() //first chaos rift
    {
        int mapcounter = 27;
        if (map_data.Count > mapcounter)
        {
            Debug.LogError("map " + mapcounter + " cannot be set as it already exists");
        }
        else
        {
            MapClass MapToAdd = new MapClass();
            MapToAdd.mapid = mapcounter;
            MapToAdd.is_this_a_randomised_map = false;
            MapToAdd.is_this_outdoor_map = false;
            // This is the same SP regen switch as map 20. The two chaos plane maps share every
            // setting except their teleport point.
            MapToAdd.map_allows_for_sp_regen = false;
            MapToAdd.fight_obstacle_chances = create_intlist(new int[] { 150, 0, 0, 20, 0 });
            MapToAdd.music_id = 12;
            MapToAdd.mapdisplayname = "CHAOS PLANE";
            MapToAdd.maptimescale = 4;//how many seconds per move

            // This map's only point uses a "TELEPORT" label and different coordinates from map
            // 20's exit, although both end with the value 2.
            MapToAdd.teleportpoints.Add(new TeleportpointClass(144, 54, true, "TELEPORT", 86, 112, 2));
            MapToAdd.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
            map_data.Add(MapToAdd);
        }
    }

    private void set_map30_data() //outlaw camp
    {
        int mapcounter = 30;
        // Since this id skips 28 and 29, the map lands at index 30 only when 30 entries already
        // exist. With 28 entries it would be stored at index 28.
        if (map_data.Count > mapcounter)
        {
            Debug.LogError("map " + mapcounter + " cannot be set as it already exists");
        }
        else
        {
            MapClass MapToAdd = new MapClass();
            MapToAdd.mapid = mapcounter;
            MapToAdd.is_this_a_randomised_map = false;
            MapToAdd.is_this_outdoor_map = true;
            MapToAdd.fight_obstacle_chances = create_intlist(new int[] { 150, 0, 0, 20, 0 });
            MapToAdd.music_id = 22;
            MapToAdd.mapdisplayname = "OUTLAW CAMP";
            MapToAdd.maptimescale = 2;//how many seconds per move

            // This returns to the icy valley point at 216, 43 with that map's id, 21. It is the
            // other half of the pair set up in map 21's "ENTER" point.
            MapToAdd.teleportpoints.Add(new TeleportpointClass(100, 150, true, "LEAVE", 216, 43, 21));
            // This second exit ends at a different map (id 36) and has no partner among the maps
            // built in this file.
            MapToAdd.teleportpoints.Add(new TeleportpointClass(216, 119, true, "LEAVE", 22, 228, 36));
            MapToAdd.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
            map_data.Add(MapToAdd);
        }
    }
}
