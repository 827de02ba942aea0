/*
 * Generates a random dungeon for the party's current map by stamping room templates, given as rows
 * of characters, onto a square char grid. It then turns that grid into a created_rdm_mapClass of
 * tile codes, light sources, one teleport point and monster spawners. retrieve_dungeon sizes and
 * clears the grid, centres an entry room, then repeatedly joins rooms to free doorways through
 * try_to_attach, fits and place_room. These steps share the grid and three position lists as
 * working state, which dungeon_from_grid reads last. initiate_my_stuff must run first, since it
 * looks up the reference components on DM.
 */
using System.Collections.Generic;
using UnityEngine;
using SpriteTile;

//builds the random dungeon of the current map out of the rooms of DgnRoomReferencer, in the form DgnBuilder lays it into the level.
//room matrices: '.' margin (rooms share it), ' ' not part of the room, 'W'/'N' wall, '#'/'O' wall that can become a door/opening to a neighbour room,
//'F' floor, 'E' entry, 'X'/'$' chest, '*'/'S' hidden find, '?' secret passage, 'D' locked door, '@'/'1'/'2'/'3' monsters, 'Y'/'Z' nasty monsters,
//'!' boss, 'L'/'I' light
public class RdmDgnCreator : MonoBehaviour {
    /// <summary>
    /// DM must carry Gamedata, MapData, DgnRoomReferencer and DgnTypeReferencer components;
    /// WorldMgr must carry WorldInput, which is read when the entry is placed.
    /// </summary>
    public GameObject DM;
    public GameObject WorldMgr;

    DgnRoomReferencer room_ref;
    DgnTypeReferencer type_ref;
    MapData map_ref;

    /// <summary>
    /// Indexed [x, y], whereas room matrices are read as matrix[y][x], one string per row; every
    /// cell starts as ' ' and non-space room cells are copied in.
    /// </summary>
    char[,] grid;
    int gridsize;
    /// <summary>
    /// Grid positions of doorway cells that have margin beside them and are not yet joined;
    /// used_connectors holds joined doorways and corridors the margin cell between each joined
    /// pair. retrieve_dungeon resets all three.
    /// </summary>
    List<Int2> open_connectors;
    List<Int2> used_connectors;
    List<Int2> corridors;

    public created_rdm_mapClass retrieve_dungeon() {
        Partyclass party = DM.GetComponent<Gamedata>().party_data;
        MapClass themap = map_ref.map_data[party.currentmap];
        DgnTypeReferencer.Dgn_type_Class dgntype = type_ref.dgn_types[themap.randommap_dgn_type];

        // A vastness below 4 counts as 4, so the grid is at least 60 by 60; vastness 10 gives 40 +
        // 50 = 90.
        gridsize = 40 + 5 * Mathf.Max(4, themap.randommap_vastness);
        grid = new char[gridsize, gridsize];
        for (int x = 0; x < gridsize; x++) {
            for (int y = 0; y < gridsize; y++) {
                grid[x, y] = ' ';
            }
        }
        open_connectors = new List<Int2>();
        used_connectors = new List<Int2>();
        corridors = new List<Int2>();

        //the entry room in the middle, then rooms hooked onto free doorways until the wanted count is reached
        List<DgnRoomReferencer.Dgn_room_Class> rooms = rooms_of(dgntype.room_categories);
        List<DgnRoomReferencer.Dgn_room_Class> entryrooms = new List<DgnRoomReferencer.Dgn_room_Class>();
        foreach (DgnRoomReferencer.Dgn_room_Class r in rooms) {
            if (r.ok_for_entrypoint) {
                entryrooms.Add(r);
            }
        }
        DgnRoomReferencer.Dgn_room_Class entryroom = pick_room(entryrooms);
        // The entry room is centred without a fits check: a 10-wide, 8-row room on a 60 grid
        // starts at (25, 26). If no room is ok_for_entrypoint, pick_room gets an empty list and
        // throws.
        place_room(entryroom, (gridsize - room_width(entryroom)) / 2, (gridsize - entryroom.matrix.Count) / 2);

        // The int upper bound of Random.Range is exclusive, so the +1 makes randommap_max_rooms
        // reachable.
        int wanted = Random.Range(themap.randommap_min_rooms, themap.randommap_max_rooms + 1);
        bool boss_wanted = themap.randommap_must_contain_bossroom | (themap.randommap_can_contain_bossroom & Random.Range(0, 2) == 0);
        int placed = 1;
        int attempts = 0;
        // The loop stops at the wanted count, after 500 tries counting failures too, or when no
        // doorway is left, so the dungeon can end with fewer rooms than wanted.
        while (placed < wanted && attempts < 500 && open_connectors.Count > 0) {
            attempts++;
            List<DgnRoomReferencer.Dgn_room_Class> choice = rooms;
            // From half the wanted count on, only boss rooms are tried until one attaches; with
            // wanted 9, integer 9 / 2 is 4, so boss rooms are tried from the fifth room on.
            if (boss_wanted && placed >= wanted / 2) {
                choice = rooms_of(dgntype.boss_room_categories);
            }
            if (try_to_attach(pick_room(choice))) {
                placed++;
                // rooms_of builds a new list on every call, so this reference comparison is true
                // only when the boss list was used.
                if (choice != rooms) {
                    boss_wanted = false;
                }
            }
        }

        return dungeon_from_grid(themap, dgntype);
    }

    List<DgnRoomReferencer.Dgn_room_Class> rooms_of(List<string> categories) {
        List<DgnRoomReferencer.Dgn_room_Class> result = new List<DgnRoomReferencer.Dgn_room_Class>();
        // Keeps the order of room_ref.dgn_rooms; a room whose category is not listed is left out.
        foreach (DgnRoomReferencer.Dgn_room_Class r in room_ref.dgn_rooms) {
            if (categories.Contains(r.category)) {
                result.Add(r);
            }
        }
        return result;
    }

    //weighted by the room's probability within its category
    DgnRoomReferencer.Dgn_room_Class pick_room(List<DgnRoomReferencer.Dgn_room_Class> candidates) {
        // Weights below 1 count as 1, so every candidate can be drawn: probabilities 0 and 3 give
        // weights 1 and 3, total 4, and a roll of 0 picks the first while 1 to 3 picks the second.
        int total = 0;
        foreach (DgnRoomReferencer.Dgn_room_Class r in candidates) {
            total += Mathf.Max(1, r.probability_within_category);
        }
        int roll = Random.Range(0, total);
        foreach (DgnRoomReferencer.Dgn_room_Class r in candidates) {
            roll -= Mathf.Max(1, r.probability_within_category);
            if (roll < 0) {
                return r;
            }
        }
        // Reached only for an empty list, since any roll is below total; Random.Range(0, 0) yields
        // 0 and this indexing then throws.
        return candidates[0];
    }

    int room_width(DgnRoomReferencer.Dgn_room_Class r) {
        int w = 0;
        foreach (string line in r.matrix) {
            // Rows may differ in length; the longest row sets the width used for centring.
            w = Mathf.Max(w, line.Length);
        }
        return w;
    }

    char room_char(DgnRoomReferencer.Dgn_room_Class r, int x, int y) {
        // Cells outside the matrix, including past the end of a shorter row, read as ' ' and never
        // as margin.
        if (y < 0 || y >= r.matrix.Count || x < 0 || x >= r.matrix[y].Length) {
            return ' ';
        }
        return r.matrix[y][x];
    }

    //the way out of a doorway: the side where the room's margin lies
    Int2 outward(DgnRoomReferencer.Dgn_room_Class r, int x, int y) {
        // Sides are checked right, left, down, up and the first side with '.' wins; (0, 0) means
        // the doorway has no margin beside it and cannot connect.
        if (room_char(r, x + 1, y) == '.') { return new Int2(1, 0); }
        if (room_char(r, x - 1, y) == '.') { return new Int2(-1, 0); }
        if (room_char(r, x, y + 1) == '.') { return new Int2(0, 1); }
        if (room_char(r, x, y - 1) == '.') { return new Int2(0, -1); }
        return new Int2(0, 0);
    }

    Int2 outward_on_grid(Int2 pos) {
        if (grid_char(pos.x + 1, pos.y) == '.') { return new Int2(1, 0); }
        if (grid_char(pos.x - 1, pos.y) == '.') { return new Int2(-1, 0); }
        if (grid_char(pos.x, pos.y + 1) == '.') { return new Int2(0, 1); }
        if (grid_char(pos.x, pos.y - 1) == '.') { return new Int2(0, -1); }
        return new Int2(0, 0);
    }

    char grid_char(int x, int y) {
        // Off-grid cells read as 'N', never '.', so outward_on_grid never points off the grid.
        if (x < 0 || y < 0 || x >= gridsize || y >= gridsize) {
            return 'N';
        }
        return grid[x, y];
    }

    bool fits(DgnRoomReferencer.Dgn_room_Class r, int ox, int oy) {
        for (int y = 0; y < r.matrix.Count; y++) {
            for (int x = 0; x < r.matrix[y].Length; x++) {
                char c = r.matrix[y][x];
                if (c == ' ') {
                    continue;
                }
                int gx = ox + x;
                int gy = oy + y;
                // Non-space cells must stay inside a one-cell border, at coordinates 1 to gridsize
                // - 2.
                if (gx < 1 || gy < 1 || gx >= gridsize - 1 || gy >= gridsize - 1) {
                    return false;
                }
                // Only margin over margin may overlap, which lets two rooms share the '.' cells
                // between them; any other overlap rejects the spot.
                if (grid[gx, gy] != ' ' && !(grid[gx, gy] == '.' && c == '.')) {
                    return false;
                }
            }
        }
        return true;
    }

    void place_room(DgnRoomReferencer.Dgn_room_Class r, int ox, int oy) {
        for (int y = 0; y < r.matrix.Count; y++) {
            for (int x = 0; x < r.matrix[y].Length; x++) {
                char c = r.matrix[y][x];
                if (c == ' ') {
                    continue;
                }
                // Overwrites what is there; once fits has passed, only overlapping margins reach
                // here.
                grid[ox + x, oy + y] = c;
                // A doorway becomes a connector only if outward finds margin beside it in the room
                // itself; (0, 0) sums to 0 and is skipped.
                if ((c == '#' | c == 'O') && outward(r, x, y).x + outward(r, x, y).y != 0) {
                    open_connectors.Add(new Int2(ox + x, oy + y));
                }
            }
        }
    }

    //a new room whose doorway lies two steps beyond a free doorway, sharing the margin between them
    bool try_to_attach(DgnRoomReferencer.Dgn_room_Class r) {
        // A connector that fails to take a room stays in the list and may be drawn again on a
        // later attempt.
        Int2 from = open_connectors[Random.Range(0, open_connectors.Count)];
        Int2 dir = outward_on_grid(from);
        // A connector with no margin beside it on the grid is dropped so it is not drawn again;
        // this still counts as a failed attempt.
        if (dir.x == 0 && dir.y == 0) {
            open_connectors.Remove(from);
            return false;
        }
        for (int y = 0; y < r.matrix.Count; y++) {
            for (int x = 0; x < r.matrix[y].Length; x++) {
                char c = r.matrix[y][x];
                if (!(c == '#' | c == 'O')) {
                    continue;
                }
                Int2 its_dir = outward(r, x, y);
                // Only doorways facing back toward the chosen one can meet it.
                if (its_dir.x != -dir.x || its_dir.y != -dir.y) {
                    continue;
                }
                // Worked case: from (30, 20) with dir (1, 0) and a doorway at column 0, row 3
                // facing (-1, 0) gives origin (32, 17). The new doorway lands at (32, 20), and
                // cell (31, 20) between them is margin in both rooms.
                int ox = from.x + 2 * dir.x - x;
                int oy = from.y + 2 * dir.y - y;
                if (fits(r, ox, oy)) {
                    // The first matching doorway, in row-major order, whose placement fits is
                    // taken.
                    place_room(r, ox, oy);
                    Int2 to = new Int2(from.x + 2 * dir.x, from.y + 2 * dir.y);
                    open_connectors.Remove(from);
                    // place_room has just registered the new doorway as open, so it is removed
                    // here along with the old one.
                    open_connectors.Remove(to);
                    used_connectors.Add(from);
                    used_connectors.Add(to);
                    corridors.Add(new Int2(from.x + dir.x, from.y + dir.y));
                    return true;
                }
            }
        }
        return false;
    }

    int tilecode(int set, int tile) {
        // Set 3 with tile 120 gives 1003120; a tile of 1000 or more would run into the set digits.
        return 1000000 + set * 1000 + tile;
    }

    created_rdm_mapClass dungeon_from_grid(MapClass themap, DgnTypeReferencer.Dgn_type_Class dgntype) {
        created_rdm_mapClass dgn = new created_rdm_mapClass(gridsize, gridsize);
        dgn.start_x = 0;
        dgn.start_y = 0;
        int floor = tilecode(dgntype.tileset, dgntype.floor_tile);
        int wall = tilecode(dgntype.tileset, dgntype.wall_tile);
        bool entry_found = false;
        int spawnercount = 0;

        // Corridor cells are margin in the grid and are skipped by the loop below, so they get
        // their floor here.
        foreach (Int2 c in corridors) {
            dgn.tiledata["layer0_tiledata"][c.x][c.y] = floor;
        }
        for (int x = 0; x < gridsize; x++) {
            for (int y = 0; y < gridsize; y++) {
                char c = grid[x, y];
                // Empty and margin cells get no tile at all; every other cell gets floor on layer
                // 0 plus whatever its character adds.
                if (c == ' ' || c == '.') {
                    continue;
                }
                dgn.tiledata["layer0_tiledata"][x][y] = floor;
                string groupname = string.Empty;
                switch (c) {
                case 'W':
                case 'N':
                    dgn.tiledata["layer1_tiledata"][x][y] = wall;
                    break;
                case '#':
                case 'O':
                    // Doorways never joined to another room are walled off; a joined 'O' is left
                    // as bare floor.
                    if (!used_connectors.Contains(new Int2(x, y))) {
                        dgn.tiledata["layer1_tiledata"][x][y] = wall;
                    } else if (c == '#') {
                        dgn.tiledata["layer7_tiledata"][x][y] = tilecode(dgntype.tileset, 100); //an unlocked door
                    }
                    break;
                case 'E':
                    // The grid is scanned column by column, so only the 'E' with the lowest x,
                    // then lowest y, becomes the teleport point; any other 'E' is plain floor.
                    if (!entry_found) {
                        entry_found = true;
                        WorldInput w = WorldMgr.GetComponent<WorldInput>();
                        dgn.teleportpoints.Add(new TeleportpointClass(x, y, true, themap.randommap_exitbuttontext, w.rdm_map_entered_FROM_posx, w.rdm_map_entered_FROM_posy, w.rdm_map_entered_FROM_mapid));
                    }
                    break;
                case 'X':
                    dgn.tiledata["layer7_tiledata"][x][y] = tilecode(dgntype.tileset, 120 + Random.Range(0, 3)); //chest of level 1 to 3
                    break;
                case '$':
                    dgn.tiledata["layer7_tiledata"][x][y] = tilecode(dgntype.tileset, 123); //chest of level 4
                    break;
                case '*':
                    dgn.tiledata["layer4_tiledata"][x][y] = tilecode(dgntype.tileset, Random.Range(0, 2)); //hidden find of level 1 or 2
                    break;
                case 'S':
                    dgn.tiledata["layer4_tiledata"][x][y] = tilecode(dgntype.tileset, 2 + Random.Range(0, 2)); //hidden find of level 3 or 4
                    break;
                case '?':
                    dgn.tiledata["layer1_tiledata"][x][y] = wall;
                    dgn.tiledata["layer6_tiledata"][x][y] = tilecode(dgntype.tileset, 140 + Random.Range(0, 4)); //secret passage of difficulty 1 to 4
                    break;
                case 'D':
                    dgn.tiledata["layer7_tiledata"][x][y] = tilecode(dgntype.tileset, 101 + Random.Range(0, 3)); //locked door of difficulty 2 to 4
                    break;
                case 'L':
                    dgn.tiledata["layer1_tiledata"][x][y] = wall;
                    dgn.lightsources.Add(new LightsourceClass(x, y, 6));
                    break;
                case 'I':
                    dgn.lightsources.Add(new LightsourceClass(x, y, 6));
                    break;
                case '@':
                    groupname = dgntype.monstergroups[Random.Range(0, dgntype.monstergroups.Count)];
                    break;
                case '1':
                case '2':
                case '3':
                    // '1' to '3' map to indices 0 to 2, clamped to the last group, so '3' with two
                    // groups uses index 1. An empty group list makes this and the random picks
                    // throw.
                    groupname = dgntype.monstergroups[Mathf.Min(c - '1', dgntype.monstergroups.Count - 1)];
                    break;
                case 'Y':
                case 'Z':
                    groupname = dgntype.nasty_monstergroups[Random.Range(0, dgntype.nasty_monstergroups.Count)];
                    break;
                case '!':
                    groupname = dgntype.boss_monstergroups[Random.Range(0, dgntype.boss_monstergroups.Count)];
                    break;
                }
                // Spawner ids run rdm0, rdm1 and so on in scan order, one per monster character.
                if (!groupname.Equals(string.Empty)) {
                    //one group that stays at its spot until it is beaten
                    dgn.monsterspawners.Add(new MonsterSpawnerClass("rdm" + spawnercount, x, y, groupname, 0, 0, 99, 99, 1, 1, 1, -1, -1, 999, 999, 100, 0, 100, 0));
                    spawnercount++;
                }
            }
        }
        return dgn;
    }

    public void initiate_my_stuff() {
        // Must run before retrieve_dungeon, which reads these three references.
        room_ref = DM.GetComponent<DgnRoomReferencer>();
        type_ref = DM.GetComponent<DgnTypeReferencer>();
        map_ref = DM.GetComponent<MapData>();
    }
}
