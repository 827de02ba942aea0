/*
 * Builds the fixed definitions of maps 72, 73 and 74 as MapClass objects, one method per map. Each
 * method fills the map's identity, display text, music and time scale, then adds spawners, light
 * sources, teleport points, loot tables, trigger behaviour and the tile changes applied on entry
 * according to quest states. The methods share the class fields thismap, newchest, newrdmfind and
 * oneimpact as scratch slots. Each method assigns a new object to a field before filling it, so
 * every returned map, loot spec and impact is a separate object, while the fields keep pointing at
 * the last ones built. Map 72 links its sections by shared numbers: trigger ids, quest ids, door
 * key coordinates and tile coordinates line up across them.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class MapAddonData
{
    /// <summary>
    /// Returns map 72, an interior map with group and boss spawners, stair teleports within the
    /// map, and a skull-lever puzzle. Its triggers toggle quests 75 to 81, and its entry impacts
    /// redraw tiles from the states of those quests.
    /// </summary>
    public MapClass set_map72_data()
    {
        // infocode is copied into mapid, and the same number 72 appears as the last argument of
        // the in-map teleport points below.
        int infocode = 72;

        newchest = new MapClass.loot_specs();
        thismap = new MapClass();
        oneimpact = new MapClass.mapentry_impact();

        thismap.mapid = infocode;
        thismap.is_this_a_randomised_map = false;
        thismap.is_this_outdoor_map = false;

        thismap.fight_obstacle_chances = create_intlist(new int[] { 110, 0, 0, 120, 50 });
        thismap.music_id = 3;
        thismap.mapdisplayname = "A RUINED TOWER";
        thismap.walkmessage = "You enter the remnants of the lich tower. Everything is in ruins and only the ground floor remains. But you notice an opening that wasn't there years ago. You can actually feel some evil and mad influence has taken hold and changed this place.";
        thismap.maptimescale = 2; //days every move

     

        // Each spawner gets a label, a tile position, a monster group name and fifteen numbers.
        // Most group spawners here share the tail 100, 100, 70, 40, 2, 2, 2, 5, 5, 25, 25, 950, 1,
        // 950, 1, and the "1 group" entries differ only in the three count slots (1, 1, 1).
        thismap.monsterspawners.Add(new MonsterSpawnerClass("und knights_2 groups", 138, 49, "undead knights", 100, 100, 70, 40, 2, 2, 2, 5, 5, 25, 25, 950, 1, 950, 1));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("neth speheres_2 groups", 132, 61, "nether spheres", 100, 100, 70, 40, 2, 2, 2, 5, 5, 25, 25, 950, 1, 950, 1));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("evil for spirit_2 groups", 151, 108, "evil forest spirit", 100, 100, 70, 40, 2, 2, 2, 5, 5, 25, 25, 950, 1, 950, 1));
        // This label repeats "evil for spirit_2 groups" at a second position (151,108 and
        // 151,121), so a label does not identify one spawner. The hunter spider and undead knight
        // labels repeat the same way.
        thismap.monsterspawners.Add(new MonsterSpawnerClass("evil for spirit_2 groups", 151, 121, "evil forest spirit", 100, 100, 70, 40, 2, 2, 2, 5, 5, 25, 25, 950, 1, 950, 1));

        // Both boss spawners, this one and the archlich at 101,109, use a different tail: 1, 1
        // where groups use 100, 100, single counts, zeros in the fifth pair, 45, 45, and 999, 0
        // where groups use 950, 1.
        thismap.monsterspawners.Add(new MonsterSpawnerClass("spider boss", 142, 134, "Tzoahl's Mother", 1, 1, 50, 30, 1, 1, 1, 0, 0, 45, 45, 999, 0, 999, 0));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("hunt spiders_2 groups", 142, 129, "hunter spiders_lots", 100, 100, 70, 40, 2, 2, 2, 5, 5, 25, 25, 950, 1, 950, 1));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("hunt spiders_2 groups", 142, 122, "hunter spiders_lots", 100, 100, 70, 40, 2, 2, 2, 5, 5, 25, 25, 950, 1, 950, 1));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("hunt spiders_2 groups", 142, 103, "hunter spiders_lots", 100, 100, 70, 40, 2, 2, 2, 5, 5, 25, 25, 950, 1, 950, 1));

        thismap.monsterspawners.Add(new MonsterSpawnerClass("und knights_2 groups", 122, 101, "undead knights", 100, 100, 70, 40, 2, 2, 2, 5, 5, 25, 25, 950, 1, 950, 1));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("und knights_2 groups", 118, 111, "undead knights", 100, 100, 70, 40, 2, 2, 2, 5, 5, 25, 25, 950, 1, 950, 1));

        thismap.monsterspawners.Add(new MonsterSpawnerClass("lost souls_1 group", 132, 108, "lost souls", 100, 100, 70, 40, 1, 1, 1, 5, 5, 25, 25, 950, 1, 950, 1));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("lost souls_1 group", 132, 119, "lost souls", 100, 100, 70, 40, 1, 1, 1, 5, 5, 25, 25, 950, 1, 950, 1));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("lost souls_1 group", 132, 133, "lost souls", 100, 100, 70, 40, 1, 1, 1, 5, 5, 25, 25, 950, 1, 950, 1));

        thismap.monsterspawners.Add(new MonsterSpawnerClass("archlich boss", 101, 109, "archlich", 1, 1, 50, 30, 1, 1, 1, 0, 0, 45, 45, 999, 0, 999, 0));

        thismap.monsterspawners.Add(new MonsterSpawnerClass("rats_mimic_2 groups", 130, 76, "rats mimic", 100, 100, 70, 40, 2, 2, 2, 5, 5, 25, 25, 950, 1, 950, 1));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("wolves_mimic_2 groups", 133, 82, "wolves mimic", 100, 100, 70, 40, 2, 2, 2, 5, 5, 25, 25, 950, 1, 950, 1));
        // The lesser demon spawner is the only one on this map with its own tail (1, 1, 1, 10, 10,
        // 50, 40, 50, 0, 50, 0), so editing the shared group tail elsewhere does not change it.
        thismap.monsterspawners.Add(new MonsterSpawnerClass("lesser_de_one", 151, 90, "lesser demons", 100, 100, 70, 40, 1, 1, 1, 10, 10, 50, 40, 50, 0, 50, 0));

        thismap.monsterspawners.Add(new MonsterSpawnerClass("vampires_1 group", 122, 125, "vampires", 100, 100, 70, 40, 1, 1, 1, 5, 5, 25, 25, 950, 1, 950, 1));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("vampires_1 group", 120, 132, "vampires", 100, 100, 70, 40, 1, 1, 1, 5, 5, 25, 25, 950, 1, 950, 1));

        // Only the LEAVE point passes true. The DOWN/UP points come in mirrored pairs: DOWN at
        // 212,34 names 205,34 and UP at 205,34 names 212,34, both with map id 72. Moving one end
        // of a pair means editing the coordinates stored on the other end too.
        thismap.teleportpoints.Add(new TeleportpointClass(225, 26, true, "LEAVE", 28, 196, 67));
        thismap.teleportpoints.Add(new TeleportpointClass(212, 34, false, "DOWN", 205, 34, 72));
        thismap.teleportpoints.Add(new TeleportpointClass(205, 34, false, "UP", 212, 34, 72));
        thismap.teleportpoints.Add(new TeleportpointClass(186, 46, false, "DOWN", 158, 48, 72));
        thismap.teleportpoints.Add(new TeleportpointClass(158, 48, false, "UP", 186, 46, 72));
       

        // The nine door keys use the same "XxY" positions as the nine skull trigger states added
        // below for ids 66 to 74 (191,59 through 196,56), and each is set to 0.
        thismap.keys_for_door8s["191x59"] = 0;
        thismap.keys_for_door8s["188x59"] = 0;
        thismap.keys_for_door8s["183x56"] = 0;
        thismap.keys_for_door8s["179x49"] = 0;
        thismap.keys_for_door8s["179x43"] = 0;
        thismap.keys_for_door8s["187x35"] = 0;
        thismap.keys_for_door8s["193x35"] = 0;
        thismap.keys_for_door8s["200x46"] = 0;
        thismap.keys_for_door8s["196x56"] = 0;

        // Slot 1 comes from set_SIMPLE_lootspec with nine numbers, while slot 2 is built field by
        // field. Both the find and chest tables are keyed from 1.
        thismap.rdmfind_specifics[1] = set_SIMPLE_lootspec(8, 1, 2, 530, 8840, 912, 3110, 0, 0);

        // Find 2 yields exactly two items, because min and max are both 2, from one "armor"/"kn"
        // spec. It gives no gold, spellbook or insignia chance because all of those fields are 0.
        newrdmfind = new MapClass.loot_specs();
        newrdmfind.difficulty_to_get = 0;
        newrdmfind.min_rdm_items = 2;
        newrdmfind.max_rdm_items = 2;
        newrdmfind.rdm_itemspecs.Add(new Lootclass(-1, "armor", "kn", "random", "random", "random", "all", 3100, 38440, 100));
        newrdmfind.min_gold = 0;
        newrdmfind.max_gold = 0;
        newrdmfind.minorspellbooks_chance = 0;
        newrdmfind.minorinsignia_chance = 0;
        thismap.rdmfind_specifics[2] = newrdmfind;

        // Chest 1 rolls two or three items from one "kn" spec bounded by 1250 and 6500, and gives
        // gold between 800 and 1225.
        newchest = new MapClass.loot_specs();
        newchest.difficulty_to_get = 0;
        newchest.min_rdm_items = 2;
        newchest.max_rdm_items = 3;
        newchest.rdm_itemspecs.Add(new Lootclass(-1, "random", "kn", "random", "random", "random", "all", 1250, 6500, 100));
        newchest.min_gold = 800;
        newchest.max_gold = 1225;
        newchest.minorspellbooks_chance = 2500;
        newchest.minorinsignia_chance = 1500;
        thismap.chest_specifics[1] = newchest;

        // Chest 2 gives a single "ex" item and a larger gold range of 4800 to 6225, with no
        // spellbook or insignia chance.
        newchest = new MapClass.loot_specs();
        newchest.difficulty_to_get = 0;
        newchest.min_rdm_items = 1;
        newchest.max_rdm_items = 1;
        newchest.rdm_itemspecs.Add(new Lootclass(-1, "random", "ex", "random", "random", "random", "all", 5250, 46500, 100));
        newchest.min_gold = 4800;
        newchest.max_gold = 6225;
        newchest.minorspellbooks_chance = 0;
        newchest.minorinsignia_chance = 0;
        thismap.chest_specifics[2] = newchest;

        // Chest 3 is the only chest on this map with a nonzero difficulty_to_get (57). Its random
        // item counts are 0, and besides gold of 140000 to 350000 it holds a fixed spellbook find
        // built from (53, 1, 1).
        newchest = new MapClass.loot_specs();
        newchest.difficulty_to_get = 57;
        newchest.min_rdm_items = 0;
        newchest.max_rdm_items = 0;
        newchest.rdm_itemspecs.Add(new Lootclass(-1, "staff", "any", "<blank>", "flaming", "<blank>", "all", 1650, 81400, 100));
        newchest.min_gold = 140000;
        newchest.max_gold = 350000;
        newchest.minorspellbooks_chance = 0;
        newchest.minorinsignia_chance = 0;
        newchest.fixed_spellbookfinds.Add(new MapClass.spellbook_find_specs(53, 1, 1));
        thismap.chest_specifics[3] = newchest;


     

        thismap.trigger_specs = new Dictionary<int, MapClass.trigger_impact>();//for each trigger interaction (without the TYPE)

        // C# has no octal literals, so keys written 001 to 013 are the plain ints 1 to 13.
        // Triggers 1 to 9 pass ids 66 to 74, the same ids given to add_new_triggerstates for the
        // skull positions. Each of these triggers lists the quests among 75 to 81 that it toggles,
        // so one pull can flip several at once; trigger 2, for example, toggles 75, 76 and 80.
        thismap.trigger_specs[001] = new MapClass.trigger_impact(true, 66, 1,2);
        thismap.trigger_specs[001].quests_this_toggles = create_intlist(new int[] {75});
        thismap.trigger_specs[001].working_text = "You pull the jaw down, and the skull glows red and you hear a rattling movement of the portcullis.";

        thismap.trigger_specs[002] = new MapClass.trigger_impact(true, 67, 1, 2);
        thismap.trigger_specs[002].quests_this_toggles = create_intlist(new int[] { 75, 76, 80 });
        thismap.trigger_specs[002].working_text = "You pull the jaw down, and the skull glows red and you hear a rattling movement of the portcullis.";

        thismap.trigger_specs[003] = new MapClass.trigger_impact(true, 68, 1, 2);
        thismap.trigger_specs[003].quests_this_toggles = create_intlist(new int[] { 76, 77, 78 });
        thismap.trigger_specs[003].working_text = "You pull the jaw down, and the skull glows red and you hear a rattling movement of the portcullis.";

        thismap.trigger_specs[004] = new MapClass.trigger_impact(true, 69, 1, 2);
        thismap.trigger_specs[004].quests_this_toggles = create_intlist(new int[] { 78, 79, 81 });
        thismap.trigger_specs[004].working_text = "You pull the jaw down, and the skull glows red and you hear a rattling movement of the portcullis.";

        thismap.trigger_specs[005] = new MapClass.trigger_impact(true, 70, 1, 2);
        thismap.trigger_specs[005].quests_this_toggles = create_intlist(new int[] { 77, 78, 81 });
        thismap.trigger_specs[005].working_text = "You pull the jaw down, and the skull glows red and you hear a rattling movement of the portcullis.";

        thismap.trigger_specs[006] = new MapClass.trigger_impact(true, 71, 1, 2);
        thismap.trigger_specs[006].quests_this_toggles = create_intlist(new int[] { 77, 80 });
        thismap.trigger_specs[006].working_text = "You pull the jaw down, and the skull glows red and you hear a rattling movement of the portcullis.";

        thismap.trigger_specs[007] = new MapClass.trigger_impact(true, 72, 1, 2);
        thismap.trigger_specs[007].quests_this_toggles = create_intlist(new int[] { 79, 80 });
        thismap.trigger_specs[007].working_text = "You pull the jaw down, and the skull glows red and you hear a rattling movement of the portcullis.";

        thismap.trigger_specs[008] = new MapClass.trigger_impact(true, 73, 1, 2);
        thismap.trigger_specs[008].quests_this_toggles = create_intlist(new int[] { 79 });
        thismap.trigger_specs[008].working_text = "You pull the jaw down, and the skull glows red and you hear a rattling movement of the portcullis.";

        thismap.trigger_specs[009] = new MapClass.trigger_impact(true, 74, 1, 2);
        thismap.trigger_specs[009].quests_this_toggles = create_intlist(new int[] { 78, 79, 80 });
        thismap.trigger_specs[009].working_text = "You pull the jaw down, and the skull glows red and you hear a rattling movement of the portcullis.";

        // Triggers 10 to 13 pass false and ids 188 to 191, and have empty toggle lists, so they
        // change no portcullis quest. The four ids reappear together as the requirement of the
        // last impact in this method.
        thismap.trigger_specs[010] = new MapClass.trigger_impact(false, 188, 1, 2);
        thismap.trigger_specs[010].quests_this_toggles = create_intlist(new int[] { });
        thismap.trigger_specs[010].working_text = "You pull the jaw down, and it locks into place. No sound is heard elsewhere.";

        thismap.trigger_specs[011] = new MapClass.trigger_impact(false, 189, 1, 2);
        thismap.trigger_specs[011].quests_this_toggles = create_intlist(new int[] { });
        thismap.trigger_specs[011].working_text = "You pull the jaw down, and it locks into place. No sound is heard elsewhere.";

        thismap.trigger_specs[012] = new MapClass.trigger_impact(false, 190, 1, 2);
        thismap.trigger_specs[012].quests_this_toggles = create_intlist(new int[] { });
        thismap.trigger_specs[012].working_text = "You pull the jaw down, and it locks into place. No sound is heard elsewhere.";

        thismap.trigger_specs[013] = new MapClass.trigger_impact(false, 191, 1, 2);
        thismap.trigger_specs[013].quests_this_toggles = create_intlist(new int[] { });
        thismap.trigger_specs[013].working_text = "You pull the jaw down, and it locks into place. No sound is heard elsewhere.";

        // The entry impacts are built as a new list in this order: portcullis tiles, skull states,
        // tiles on row 135, then the combined skull result.
        thismap.impacts_on_mapentry = new List<MapClass.mapentry_impact>();

        // i runs from 1 to 7, tying quest 74+i (75 to 81, exactly the quests toggled by triggers 1
        // to 9) to tile column 187+i (188 to 194) on row 46. For i = 1, while quest 75 is open,
        // "7x188x46" is removed and "1x188x46x1x36" is set.
        for (int i = 1; i<8;i++)
        {
            oneimpact = new MapClass.mapentry_impact();
            oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] { (74+i) });
            oneimpact.changes_tiles = true;
            oneimpact.tiles_it_removes = create_list(new string[] { "7x" + (187 + i) + "x46"});
            oneimpact.tiles_it_sets = create_list(new string[] { "1x" + (187 + i) + "x46x1x36" });
            thismap.impacts_on_mapentry.Add(oneimpact);

            // The second impact of each pair applies while the quest is ungiven. It sets
            // "1x...x46x1x35" and a "7x..." entry at the same spot the open case removes; for i =
            // 1 these are "1x188x46x1x35" and "7x188x46x10x107".
            oneimpact = new MapClass.mapentry_impact();
            oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[] { (74 + i) });
            oneimpact.changes_tiles = true;
            oneimpact.tiles_it_sets = create_list(new string[] { "1x" + (187+i) + "x46x1x35", "7x" + (187 + i) + "x46x10x107"});
            thismap.impacts_on_mapentry.Add(oneimpact);
        }


        // Each skull gets an "on" and an "off" state through add_new_triggerstates, using its id
        // and position. The positions for ids 66 to 74 match the keys_for_door8s entries above, so
        // a moved skull needs both places edited.
        thismap.impacts_on_mapentry.Add(add_new_triggerstates(66, 191, 59, "skull", "on"));
        thismap.impacts_on_mapentry.Add(add_new_triggerstates(66, 191, 59, "skull", "off"));

        thismap.impacts_on_mapentry.Add(add_new_triggerstates(67, 188, 59, "skull", "on"));
        thismap.impacts_on_mapentry.Add(add_new_triggerstates(67, 188, 59, "skull", "off"));

        thismap.impacts_on_mapentry.Add(add_new_triggerstates(68, 183, 56, "skull", "on"));
        thismap.impacts_on_mapentry.Add(add_new_triggerstates(68, 183, 56, "skull", "off"));

        thismap.impacts_on_mapentry.Add(add_new_triggerstates(69, 179, 49, "skull", "on"));
        thismap.impacts_on_mapentry.Add(add_new_triggerstates(69, 179, 49, "skull", "off"));

        thismap.impacts_on_mapentry.Add(add_new_triggerstates(70, 179, 43, "skull", "on"));
        thismap.impacts_on_mapentry.Add(add_new_triggerstates(70, 179, 43, "skull", "off"));

        thismap.impacts_on_mapentry.Add(add_new_triggerstates(71, 187, 35, "skull", "on"));
        thismap.impacts_on_mapentry.Add(add_new_triggerstates(71, 187, 35, "skull", "off"));

        thismap.impacts_on_mapentry.Add(add_new_triggerstates(72, 193, 35, "skull", "on"));
        thismap.impacts_on_mapentry.Add(add_new_triggerstates(72, 193, 35, "skull", "off"));

        thismap.impacts_on_mapentry.Add(add_new_triggerstates(73, 200, 46, "skull", "on"));
        thismap.impacts_on_mapentry.Add(add_new_triggerstates(73, 200, 46, "skull", "off"));

        thismap.impacts_on_mapentry.Add(add_new_triggerstates(74, 196, 56, "skull", "on"));
        thismap.impacts_on_mapentry.Add(add_new_triggerstates(74, 196, 56, "skull", "off"));

        // Ids 188 to 191 belong to triggers 10 to 13 and sit at 150,127, 142,136, 134,135 and
        // 119,133. None of these positions has a door key entry.
        thismap.impacts_on_mapentry.Add(add_new_triggerstates(188, 150, 127, "skull", "on"));
        thismap.impacts_on_mapentry.Add(add_new_triggerstates(188, 150, 127, "skull", "off"));
        thismap.impacts_on_mapentry.Add(add_new_triggerstates(189, 142, 136, "skull", "on"));
        thismap.impacts_on_mapentry.Add(add_new_triggerstates(189, 142, 136, "skull", "off"));
        thismap.impacts_on_mapentry.Add(add_new_triggerstates(190, 134, 135, "skull", "on"));
        thismap.impacts_on_mapentry.Add(add_new_triggerstates(190, 134, 135, "skull", "off"));
        thismap.impacts_on_mapentry.Add(add_new_triggerstates(191, 119, 133, "skull", "on"));
        thismap.impacts_on_mapentry.Add(add_new_triggerstates(191, 119, 133, "skull", "off"));


        // i runs from 0 to 3, tying quests 96 to 99 to columns 137 to 140 on row 135. For i = 0,
        // quest 96 open sets "1x137x135x2x81" and ungiven sets "1x137x135x2x80". These impacts
        // only set tiles and remove none.
        for (int i = 0; i < 4; i++)
        {
            oneimpact = new MapClass.mapentry_impact();
            oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] { (96 + i) });
            oneimpact.changes_tiles = true;
            oneimpact.tiles_it_sets = create_list(new string[] { "1x" + (137 + i) + "x135x2x81" });
            thismap.impacts_on_mapentry.Add(oneimpact);

            oneimpact = new MapClass.mapentry_impact();
            oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[] { (96 + i) });
            oneimpact.changes_tiles = true;
            oneimpact.tiles_it_sets = create_list(new string[] { "1x" + (137 + i) + "x135x2x80" });
            thismap.impacts_on_mapentry.Add(oneimpact);
        }

        // The requirement list holds all four ids 188 to 191 at once, the ids of the four silent
        // skulls. Its single tile entry is at 105,87, away from those skulls.
        oneimpact = new MapClass.mapentry_impact();
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] { 188, 189, 190, 191 });
        oneimpact.changes_tiles = true;
        oneimpact.tiles_it_sets = create_list(new string[] { "7x105x87x10x100" });
        thismap.impacts_on_mapentry.Add(oneimpact);


        // thismap still refers to the returned object until the next set_mapNN_data call replaces
        // the field.
        return thismap;
    }



    /// <summary>
    /// Returns map 73, an outdoor village with light sources, two exits, signpost texts, four
    /// random-find specs and three quest-driven entry impacts. It adds no spawners or chests.
    /// </summary>
    public MapClass set_map73_data()
    {
        int infocode = 73;
        newrdmfind = new MapClass.loot_specs();

        thismap = new MapClass();

        thismap.mapid = infocode;
        thismap.is_this_a_randomised_map = false;
        // This is the outdoor map of the three, and it assigns no fight_obstacle_chances.
        thismap.is_this_outdoor_map = true;

        thismap.music_id = 2;
        thismap.mapdisplayname = "AIGBURTH";
        thismap.walkmessage = "The little smuggler village seemed to have expanded somewhat. There is more trade, but also MUCH more fortifications.";


        thismap.maptimescale = 2; //days every move

        // Each light source gets a position and a third number, which is 145, 125 or 135 on this
        // map.
        thismap.lightsources.Add(new LightsourceClass(121, 107, 145));
        thismap.lightsources.Add(new LightsourceClass(112, 117, 145));

        thismap.lightsources.Add(new LightsourceClass(115, 135, 125));
        thismap.lightsources.Add(new LightsourceClass(115, 131, 125));

        thismap.lightsources.Add(new LightsourceClass(109, 148, 135));
        thismap.lightsources.Add(new LightsourceClass(73, 173, 145));
        thismap.lightsources.Add(new LightsourceClass(84, 118, 145));
        thismap.lightsources.Add(new LightsourceClass(104, 117, 135));
        thismap.lightsources.Add(new LightsourceClass(92, 130, 135));


        // Both exits lead to the same spot, 201,150 on map 67, from two different positions,
        // 100,100 and 135,124.
        thismap.teleportpoints.Add(new TeleportpointClass(100, 100, true, "LEAVE", 201, 150, 67));
        thismap.teleportpoints.Add(new TeleportpointClass(135, 124, true, "LEAVE", 201, 150, 67));

        //SETNIG THE SIGNPOST TEXTS:
        thismap.look_texts[1] = "\nThe Bowtique\n";
        // look_texts is keyed from 1, and the \n sequences put blank lines around the shorter sign
        // texts.
        thismap.look_texts[2] = "The Big Stash\n\nNO LAYBY's!";
        thismap.look_texts[3] = "\nI told you I was sick.\n";
        thismap.look_texts[4] = "\nI'll be back.\n";
        thismap.look_texts[5] = "\nGone but not forgotten.\n";
        thismap.look_texts[6] = "\nShit happens\n";


        // Find 1 combines two random "ra" items with a fixed item find whose first argument is
        // 108. Every other spec on this map passes -1 there.
        newrdmfind = new MapClass.loot_specs();
        newrdmfind.difficulty_to_get = 0;
        newrdmfind.min_rdm_items = 2;
        newrdmfind.max_rdm_items = 2;
        newrdmfind.rdm_itemspecs.Add(new Lootclass(-1,"random", "ra", "random", "random", "random", "all", 150, 300, 100));
        newrdmfind.fixed_itemfinds.Add(new Lootclass(108, "random", "any", "<blank>", "<blank>", "<blank>", "all", 50, 11700, 100));
        newrdmfind.min_gold = 200;
        newrdmfind.max_gold = 350;
        newrdmfind.minorspellbooks_chance = 0;
        newrdmfind.minorinsignia_chance = 200;
        thismap.rdmfind_specifics[1] = newrdmfind;
        // Find 2 comes from set_SIMPLE_lootspec, like find 1 on map 72.
        thismap.rdmfind_specifics[2] = set_SIMPLE_lootspec(7, 2, 3, 230, 1360, 542, 1580, 140, 465);

        // Find 3 has zero random items, leaving the fixed "staff"/"mo"/"good" spec and the two
        // chances of 10000 each. These are the largest chance values set in these three maps.
        newrdmfind = new MapClass.loot_specs();
        newrdmfind.difficulty_to_get = 0;
        newrdmfind.min_rdm_items = 0;
        newrdmfind.max_rdm_items = 0;
        newrdmfind.rdm_itemspecs.Add(new Lootclass(-1, "random", "wi", "random", "random", "random", "all", 150, 1300, 100));
        newrdmfind.fixed_itemfinds.Add(new Lootclass(-1, "staff", "mo", "good", "random", "random", "all", 2850, 8700, 100));
        newrdmfind.min_gold = 0;
        newrdmfind.max_gold = 0;
        newrdmfind.minorspellbooks_chance = 10000;
        newrdmfind.minorinsignia_chance = 10000;
        thismap.rdmfind_specifics[3] = newrdmfind;

        // Find 4 holds only a fixed knight insignia, and its list is created here before Add. The
        // insignia has one skill wish (100, "skill", 63, 5, 6) and one "any_big" wish.
        newrdmfind = new MapClass.loot_specs();
        newrdmfind.difficulty_to_get = 0;
        newrdmfind.min_rdm_items = 0;
        newrdmfind.max_rdm_items = 0;
        newrdmfind.fixed_insigniafinds = new List<Insignialootclass>();
        newrdmfind.fixed_insigniafinds.Add(new Insignialootclass("knight", 1, new Insignialootclass.boost_wish[] { new Insignialootclass.boost_wish(100, "skill", 63, 5, 6), new Insignialootclass.boost_wish(100, "any_big") }));
        newrdmfind.min_gold = 0;
        newrdmfind.max_gold = 0;
        newrdmfind.minorspellbooks_chance = 0;
        newrdmfind.minorinsignia_chance = 0;
        thismap.rdmfind_specifics[4] = newrdmfind;



        // This map has three independent impacts, each keyed on one quest: 213 open, 187 rewarded
        // and 244 open.
        thismap.impacts_on_mapentry = new List<MapClass.mapentry_impact>();

        // While quest 213 is open, "9x130x146x10x70" is set. Nothing is removed, and no ungiven
        // counterpart is defined.
        oneimpact = new MapClass.mapentry_impact();
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] { 213 });
        oneimpact.changes_tiles = true;
        oneimpact.tiles_it_sets = create_list(new string[] { "9x130x146x10x70" });
        thismap.impacts_on_mapentry.Add(oneimpact);


        // This is the only impact in these maps keyed on a rewarded quest. It removes "9x95x131"
        // and "2x95x131", two entries at the same position 95,131, and sets nothing in their
        // place.
        oneimpact = new MapClass.mapentry_impact();
        oneimpact.quests_that_are_requirements_to_be_rewarded = create_intlist(new int[] { 187 });
        oneimpact.changes_tiles = true;
        oneimpact.tiles_it_removes = create_list(new string[] { "9x95x131", "2x95x131" });
        thismap.impacts_on_mapentry.Add(oneimpact);



        // While quest 244 is open, "4x129x145x10x3" is set, close to the position used by the
        // quest 213 impact.
        oneimpact = new MapClass.mapentry_impact();
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] { 244 });
        oneimpact.changes_tiles = true;
        oneimpact.tiles_it_sets = create_list(new string[] { "4x129x145x10x3" });
        thismap.impacts_on_mapentry.Add(oneimpact);

        return thismap;
    }


    /// <summary>
    /// Returns map 74, an interior lair with orc, ogre and undead spawners, two named single
    /// spawners, three stair pairs, one random-find spec and one chest. It has no entry impacts.
    /// </summary>
    public MapClass set_map74_data()
    {
        int infocode = 74;

        newrdmfind = new MapClass.loot_specs();
        thismap = new MapClass();

        // These five values differ from map 72's (110, 0, 0, 120, 50).
        thismap.fight_obstacle_chances = create_intlist(new int[] { 150, 30, 0, 50, 0 });//orcs
        thismap.mapid = infocode;
        thismap.is_this_a_randomised_map = false;
        thismap.is_this_outdoor_map = false;

        thismap.music_id = 1;
        thismap.mapdisplayname = "A STRANGE LAIR";
        thismap.walkmessage = "This seems much more elaborate and serious than the orc lairs you remember, even compared to the ember orcs you sense a lot more danger and evil power at work.";


        // maptimescale is 3 here, against 2 on maps 72 and 73.
        thismap.maptimescale = 3; //days every move

        thismap.lightsources.Add(new LightsourceClass(171, 149, 145));
        thismap.lightsources.Add(new LightsourceClass(209, 133, 95));
        thismap.lightsources.Add(new LightsourceClass(206, 133, 95));

        thismap.lightsources.Add(new LightsourceClass(218, 138, 145));
        thismap.lightsources.Add(new LightsourceClass(218, 121, 145));
        thismap.lightsources.Add(new LightsourceClass(213, 105, 185));




        thismap.monsterspawners.Add(new MonsterSpawnerClass("old beta        ", 2, 2, "dark orcs", 100, 100, 70, 40, 2, 2, 0, 1, 1, 10, 10, 50, 3, 50, 3));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("dark_orcs_3", 217, 121, "dark orcs", 100, 100, 70, 40, 3, 3, 3, 4, 4, 50, 40, 999, 3, 999, 3));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("dark_orcs_3", 217, 138, "dark orcs", 100, 100, 70, 40, 3, 3, 3, 4, 4, 50, 40, 999, 3, 999, 3));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("und_knight_guard", 200, 131, "undead knight guards", 100, 100, 70, 40, 1, 1, 1, 2, 2, 50, 40, 999, 0, 999, 0));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("und_knight_guard", 200, 127, "undead knight guards", 100, 100, 70, 40, 1, 1, 1, 2, 2, 50, 40, 999, 0, 999, 0));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("war_ogres_2", 164, 155, "war ogres", 100, 100, 70, 40, 2, 2, 2, 4, 4, 50, 40, 999, 3, 999, 3));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("war_ogres_2", 171, 151, "war ogres", 100, 100, 70, 40, 2, 2, 2, 4, 4, 50, 40, 999, 3, 999, 3));
        // The two "_unl" spawners put 9999 in the third count slot, where the others use 1 to 3,
        // and use 14, 14 and 9, 3 in later slots. Each stands beside a capped spawner of the same
        // group: the ogres at 172,151 beside 171,151, and the orcs at 215,119 near 217,121.
        thismap.monsterspawners.Add(new MonsterSpawnerClass("war_ogres_unl", 172, 151, "war ogres", 100, 100, 70, 40, 2, 2, 9999, 14, 14, 50, 40, 9, 3, 9, 3));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("dark_orcs_unl", 215, 119, "dark orcs", 100, 100, 70, 40, 2, 2, 9999, 14, 14, 50, 40, 9, 3, 9, 3));
        // The single spawners for Ryld and Ramath use counts of 1 and 999, 0 like the knight
        // guards, and they keep 100, 100 rather than the 1, 1 of map 72's bosses.
        thismap.monsterspawners.Add(new MonsterSpawnerClass("the undead Ryld", 159, 125, "undead Ryld", 100, 100, 70, 40, 1, 1, 1, 2, 2, 50, 40, 999, 0, 999, 0));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("und knights_2 groups", 198, 117, "undead knights", 100, 100, 70, 40, 2, 2, 2, 5, 5, 25, 25, 950, 1, 950, 1));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("und knights_2 groups", 199, 112, "undead knights", 100, 100, 70, 40, 2, 2, 2, 5, 5, 25, 25, 950, 1, 950, 1));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("und knights_2 groups", 198, 108, "undead knights", 100, 100, 70, 40, 2, 2, 2, 5, 5, 25, 25, 950, 1, 950, 1));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("the necromancer", 214, 106, "Ramath", 100, 100, 70, 40, 1, 1, 1, 2, 2, 50, 40, 999, 0, 999, 0));

        // The teleports follow the pairing pattern of map 72: three DOWN/UP pairs carry map id 74,
        // for example DOWN at 186,127 names 179,127 and UP there names 186,127. LEAVE names 51,118
        // on map 67.
        thismap.teleportpoints.Add(new TeleportpointClass(223, 129, true, "LEAVE", 51, 118, 67));
        thismap.teleportpoints.Add(new TeleportpointClass(198, 129, false, "DOWN", 192, 129, 74));
        thismap.teleportpoints.Add(new TeleportpointClass(192, 129, false, "UP", 198, 129, 74));
        thismap.teleportpoints.Add(new TeleportpointClass(186, 127, false, "DOWN", 179, 127, 74));
        thismap.teleportpoints.Add(new TeleportpointClass(179, 127, false, "UP", 186, 127, 74));
        thismap.teleportpoints.Add(new TeleportpointClass(188, 126, false, "DOWN", 188, 121, 74));
        thismap.teleportpoints.Add(new TeleportpointClass(188, 121, false, "UP", 188, 126, 74));


        // The single random find rolls one to three items from an "any" spec bounded by 2650 and
        // 14140, plus gold between 100 and 4500.
        newrdmfind = new MapClass.loot_specs();
        newrdmfind.difficulty_to_get = 0;
        newrdmfind.min_rdm_items = 1;
        newrdmfind.max_rdm_items = 3;
        newrdmfind.rdm_itemspecs.Add(new Lootclass(-1, "random", "any", "random", "random", "random", "all", 2650, 14140, 100));
        newrdmfind.min_gold = 100;
        newrdmfind.max_gold = 4500;
        newrdmfind.minorspellbooks_chance = 0;
        newrdmfind.minorinsignia_chance = 0;
        thismap.rdmfind_specifics[1] = newrdmfind;

        // The chest has difficulty_to_get 50 and rolls exactly three "very good" "kn" items. It
        // also holds a fixed "divine" shield with first argument 164 and last argument 400, where
        // other specs use 100, and gold of 410000 to 512500.
        newchest = new MapClass.loot_specs();
        newchest.difficulty_to_get = 50;
        newchest.min_rdm_items = 3;
        newchest.max_rdm_items = 3;
        newchest.rdm_itemspecs.Add(new Lootclass(-1, "random", "kn", "very good", "random", "random", "all", 5250, 255500, 100));
        newchest.fixed_itemfinds.Add(new Lootclass(164, "shield", "kn", "divine", "random", "random", "all", 9150, 315700, 400));
        // The knight insignia has one skill wish (100, "skill", 48, 16, 18) and two "any_big"
        // wishes, one more than the insignia on map 73.
        newchest.fixed_insigniafinds.Add(new Insignialootclass("knight", 1, new Insignialootclass.boost_wish[] { new Insignialootclass.boost_wish(100, "skill", 48, 16, 18), new Insignialootclass.boost_wish(100, "any_big"), new Insignialootclass.boost_wish(100, "any_big")}));
        newchest.min_gold = 410000;
        newchest.max_gold = 512500;
        newchest.minorspellbooks_chance = 0;
        thismap.chest_specifics[1] = newchest;

        // The entry-impact list is assigned empty, so entering map 74 changes no tiles based on
        // quest state.
        thismap.impacts_on_mapentry = new List<MapClass.mapentry_impact>();

        return thismap;
    }


}
