/*
 * Each of the three private methods in this part of the MapData component builds one fixed map
 * definition, for ids 6, 7 and 15, and appends it to the shared map_data list. All three follow
 * the same order. They first refuse to run when map_data already holds more entries than the id.
 * They then fill a new MapClass with flags, display text, music and time scale, and add light
 * sources, monster spawners and teleport points. Next come the loot specs for random finds and
 * chests, then the map-entry impacts and look texts. Appending to map_data is the last step, so
 * the early-return path leaves the list untouched. The helpers create_intlist, create_list and
 * set_SIMPLE_lootspec turn literal arrays or numbers into the list and loot objects that MapClass
 * fields take.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class MapData : MonoBehaviour {

    /// <summary>
    /// Builds map 6, a cave with no light sources. Because the map is appended rather than stored
    /// by id, it lands at index 6 only when map_data holds exactly six entries at the time of the
    /// call.
    /// </summary>
    private void set_map6_data()
    {
        int my_id = 6;
        // The guard compares only the list count with the id and never reads any stored mapid.
        // With Count 7 or more it logs an error and returns. With Count 6 the map is appended at
        // index 6. With a smaller count it is still appended, at whatever index comes next.
        if (map_data.Count > my_id)  // no need to recreate map if it already exists    
        {
            Debug.LogError("map " + my_id + " cannot be set as it already exists");
            return;
        }

        MapClass.loot_specs lootspecb = new MapClass.loot_specs();
        MapClass.loot_specs lootspec = new MapClass.loot_specs();

        MapClass md = new MapClass();
        md.mapid = my_id;
        md.is_this_a_randomised_map = false;
        md.is_this_outdoor_map = false;
        // Five chance values are passed in order through create_intlist; all three maps here pass
        // exactly five.
        md.fight_obstacle_chances = create_intlist(new int[] { 50, 100, 0, 30, 0 });
        md.music_id = 7;
        md.mapdisplayname = "A DAMP CAVE";
        md.walkmessage = "Your intrepid group bravely enter the dimly lit, squalid damp cave, the constant dripping of water is heard in the distance as is the squeaking of nervous, disturbed bats!";
        md.maptimescale = 4;

        // The six bat spawners share every argument except the second and third, the position
        // values, which change from one entry to the next.
        md.monsterspawners.Add(new MonsterSpawnerClass("bats_unlimited", 92, 98, "vampire bats", 400, 220, 50, 30, 1, 2, 999999, 19, 19, 45, 45, 20, 3, 35, 3));
        md.monsterspawners.Add(new MonsterSpawnerClass("bats_unlimited", 128, 137, "vampire bats", 400, 220, 50, 30, 1, 2, 999999, 19, 19, 45, 45, 20, 3, 35, 3));
        md.monsterspawners.Add(new MonsterSpawnerClass("bats_unlimited", 152, 167, "vampire bats", 400, 220, 50, 30, 1, 2, 999999, 19, 19, 45, 45, 20, 3, 35, 3));
        md.monsterspawners.Add(new MonsterSpawnerClass("bats_unlimited", 134, 166, "vampire bats", 400, 220, 50, 30, 1, 2, 999999, 19, 19, 45, 45, 20, 3, 35, 3));
        md.monsterspawners.Add(new MonsterSpawnerClass("bats_unlimited", 108, 62, "vampire bats", 400, 220, 50, 30, 1, 2, 999999, 19, 19, 45, 45, 20, 3, 35, 3));
        md.monsterspawners.Add(new MonsterSpawnerClass("bats_unlimited", 41, 25, "vampire bats", 400, 220, 50, 30, 1, 2, 999999, 19, 19, 45, 45, 20, 3, 35, 3));
        // Bloated zombie spawners come in two kinds. One passes 999999 as the eleventh argument
        // with 40 and 45 as the sixteenth and eighteenth. The other passes 1 there with 920 and
        // 925. Each 1-entry sits one step from a 999999-entry: 35,35 beside 35,34, and 187,147
        // beside 187,146.
        md.monsterspawners.Add(new MonsterSpawnerClass("bloatedZ_unl", 35, 34, "bloated zombies", 999, 100, 60, 40, 0, 1, 999999, 25, 25, 45, 45, 40, 1, 45, 1));
        md.monsterspawners.Add(new MonsterSpawnerClass("bloatedZ_unl", 35, 35, "bloated zombies", 999, 100, 60, 40, 0, 1, 1, 25, 25, 45, 45, 920, 1, 925, 1));
        md.monsterspawners.Add(new MonsterSpawnerClass("bloatedZ_unl", 129, 82, "bloated zombies", 999, 100, 60, 40, 0, 1, 999999, 25, 25, 45, 45, 40, 1, 45, 1));
        md.monsterspawners.Add(new MonsterSpawnerClass("bloatedZ_unl", 187, 146, "bloated zombies", 999, 100, 60, 40, 0, 1, 999999, 25, 25, 45, 45, 40, 1, 45, 1));
        md.monsterspawners.Add(new MonsterSpawnerClass("bloatedZ_unl", 187, 147, "bloated zombies", 999, 100, 60, 40, 0, 1, 1, 25, 25, 45, 45, 920, 1, 925, 1));
        md.monsterspawners.Add(new MonsterSpawnerClass("unl wyrm", 84, 172, "wyrm", 1, 1, 60, 30, 1, 1, 99999, 15, 15, 45, 45, 44, 1, 44, 1));
        // The map-entry impacts below find this LEAVE point by the key "60@110", which repeats its
        // first two arguments. If its position changes here, those keys must change with it.
        md.teleportpoints.Add(new TeleportpointClass(60, 110, true, "LEAVE", 158, 77, 0));
        // The single named spawners lizard_1 and poison_dr_1 pass 1 as the eleventh argument,
        // while every lizards_unl entry passes 999999.
        md.monsterspawners.Add(new MonsterSpawnerClass("lizard_1", 196, 63, "lizardmen", 400, 220, 40, 40, 1, 1, 1, 14, 14, 45, 45, 900, 1, 900, 1));
        md.monsterspawners.Add(new MonsterSpawnerClass("lizards_unl", 203, 100, "lizardmen", 400, 220, 50, 30, 2, 2, 999999, 19, 19, 45, 45, 45, 3, 45, 3));
        md.monsterspawners.Add(new MonsterSpawnerClass("lizards_unl", 186, 143, "lizardmen", 400, 220, 50, 30, 2, 2, 999999, 19, 19, 45, 45, 45, 3, 45, 3));
        md.monsterspawners.Add(new MonsterSpawnerClass("lizards_unl", 191, 188, "lizardmen", 400, 220, 50, 30, 2, 2, 999999, 19, 19, 45, 45, 45, 3, 45, 3));
        md.monsterspawners.Add(new MonsterSpawnerClass("lizards_unl", 199, 203, "lizardmen", 400, 220, 50, 30, 2, 2, 999999, 19, 19, 45, 45, 45, 3, 45, 3));
        md.monsterspawners.Add(new MonsterSpawnerClass("lizards_unl", 208, 193, "lizardmen", 400, 220, 50, 30, 2, 2, 999999, 19, 19, 45, 45, 45, 3, 45, 3));
        md.monsterspawners.Add(new MonsterSpawnerClass("poison_dr_1", 222, 196, "poison drake", 400, 220, 40, 40, 1, 1, 1, 6, 6, 45, 45, 990, 1, 990, 1));

        // randomfinds
        md.rdmfind_specifics[1] = set_SIMPLE_lootspec(0, 1, 1, 30, 140, 12, 110, 10, 25);

        // specific for reward in
        lootspecb = new MapClass.loot_specs(); 
        // Slot 2 pairs exactly two random items from its one template (min and max are both 2)
        // with one fixed find of item id 5, a "1h blade".
        lootspecb.difficulty_to_get = 0;
        lootspecb.min_rdm_items = 2;
        lootspecb.max_rdm_items = 2;
        lootspecb.rdm_itemspecs.Add(new Lootclass(-1, "random", "kn", "random", "random", "random", "all", 350, 1140, 100));
        lootspecb.fixed_itemfinds.Add(new Lootclass(5, "1h blade", "any", "<blank>", "<blank>", "<blank>", "all", 250, 9700, 100));
        lootspecb.min_gold = 210;
        lootspecb.max_gold = 445;
        // The same 10000 value appears on every line marked guaranteed in this file, so lower
        // values elsewhere, such as 4000 or 300, are not marked as certain.
        lootspecb.minorspellbooks_chance = 10000;       // guaranteed
        lootspecb.minorinsignia_chance = 10000;      // guaranteed

        md.rdmfind_specifics[2] = lootspecb;

        lootspecb = new MapClass.loot_specs();
        lootspecb.difficulty_to_get = 0;
        // Slot 3 sets both random-item counts, both gold bounds and both minor chances to 0. Its
        // only non-zero content is the fixed ring find with item id 346. The random template is
        // still listed even though the count range is 0 to 0.
        lootspecb.min_rdm_items = 0;
        lootspecb.max_rdm_items = 0;
        lootspecb.rdm_itemspecs.Add(new Lootclass(-1, "random", "kn", "random", "random", "random", "all", 350, 1140, 100));
        lootspecb.fixed_itemfinds.Add(new Lootclass(346, "ring", "any", "<blank>", "<blank>", "<blank>", "all", 250, 9700, 100));
        lootspecb.min_gold = 0;     
        lootspecb.max_gold = 0;
        lootspecb.minorspellbooks_chance = 0;
        lootspecb.minorinsignia_chance = 0;

        md.rdmfind_specifics[3] = lootspecb;

        lootspecb = new MapClass.loot_specs();
        lootspecb.difficulty_to_get = 0;
        // Unlike slot 2, both fixed finds in slot 4 use item id -1 with "random" qualities, the
        // same form as the random templates, instead of a specific id with "<blank>" fields.
        lootspecb.min_rdm_items = 2;
        lootspecb.max_rdm_items = 2;
        lootspecb.rdm_itemspecs.Add(new Lootclass(-1, "random", "kn", "random", "random", "random", "all", 650, 1840, 100));
        lootspecb.fixed_itemfinds.Add(new Lootclass(-1, "shield", "kn", "random", "random", "random", "all", 450, 3700, 100));
        lootspecb.fixed_itemfinds.Add(new Lootclass(-1, "helm", "kn", "random", "random", "random", "all", 450, 2700, 100));
        lootspecb.min_gold = 410;
        lootspecb.max_gold = 645;
        lootspecb.minorspellbooks_chance = 10000;       // guaranteed
        lootspecb.minorinsignia_chance = 10000;      // guaranteed

        md.rdmfind_specifics[4] = lootspecb;

        lootspecb = new MapClass.loot_specs();
        lootspecb.difficulty_to_get = 0;
        lootspecb.min_rdm_items = 2;
        lootspecb.max_rdm_items = 2;
        // Slot 5's values are far above the rest of this map's slots; for example, its gold runs
        // from 91410 to 160045 against 410 to 645 in slot 4. Its third Lootclass argument is "pr"
        // instead of "kn".
        lootspecb.rdm_itemspecs.Add(new Lootclass(-1, "random", "pr", "good", "random", "random", "all", 2650, 11840, 100));
        lootspecb.fixed_itemfinds.Add(new Lootclass(10, "1h blade", "pr", "obsidian", "<blank>", "<blank>", "all", 4450, 283700, 100));
        lootspecb.fixed_itemfinds.Add(new Lootclass(230, "helm", "pr", "very good", "random", "random", "all", 10450, 211700, 100));
        lootspecb.min_gold = 91410;
        lootspecb.max_gold = 160045;
        lootspecb.minorspellbooks_chance = 10000;       // guaranteed
        lootspecb.minorinsignia_chance = 10000;      // guaranteed

        md.rdmfind_specifics[5] = lootspecb;

        lootspecb = new MapClass.loot_specs();
        // The map's only chest has a difficulty_to_get of 18, while every random find here uses 0.
        // It draws 2 or 3 items from two templates whose last arguments are 100 and 30.
        lootspecb.difficulty_to_get = 18;
        lootspecb.min_rdm_items = 2;
        lootspecb.max_rdm_items = 3;
        lootspecb.rdm_itemspecs.Add(new Lootclass(-1, "random", "kn", "random", "random", "random", "all", 650, 1400, 100));
        lootspecb.rdm_itemspecs.Add(new Lootclass(-1, "random", "kn", "random", "random", "random", "all", 1650, 3400, 30));
        lootspecb.min_gold = 300;
        lootspecb.max_gold = 525;
        lootspecb.minorspellbooks_chance = 10000;       // guaranteed
        lootspecb.minorinsignia_chance = 4000;

        md.chest_specifics[1] = lootspecb;

        // impacts_on_mapentry is replaced with a new list before any impact is added, so nothing
        // the MapClass constructor put there survives.
        md.impacts_on_mapentry = new List<MapClass.mapentry_impact>();

        MapClass.mapentry_impact mei = new MapClass.mapentry_impact();
        // The first two impacts share quest 60 as a requirement to be completed or rewarded. One
        // removes four tiles and the other swaps the LEAVE teleport. The tile keys are three
        // numbers joined by 'x', passed through create_list as plain strings.
        mei.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[] { 60 });
        mei.changes_tiles = true;
        mei.tiles_it_removes = create_list(new string[] { "1x81x122", "1x81x123", "1x81x124", "1x82x124" });
        md.impacts_on_mapentry.Add(mei);

        mei = new MapClass.mapentry_impact();
        mei.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[] { 60 });
        mei.removes_teleportpoints = true;
        // The added string repeats all seven TeleportpointClass arguments of the LEAVE point,
        // joined by '@' in constructor order, with the last field set to 67 instead of 0.
        mei.teleports_it_removes = create_list(new string[] { "60@110" });
        mei.adds_teleportpoints = true;
        mei.teleports_it_adds = create_list(new string[] { "60@110@true@LEAVE@158@77@67" });
        md.impacts_on_mapentry.Add(mei);   

        mei = new MapClass.mapentry_impact();
        // This impact is the inverse branch: while quest 60 is still ungiven, it re-adds the LEAVE
        // point with its last field set to 0, the same seven values as the constructor call above.
        mei.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[] { 60 });
        mei.removes_teleportpoints = true;
        mei.teleports_it_removes = create_list(new string[] { "60@110" });
        mei.adds_teleportpoints = true;
        mei.teleports_it_adds = create_list(new string[] { "60@110@true@LEAVE@158@77@0" });
        md.impacts_on_mapentry.Add(mei); 



        // Look texts are indexed from 1; map 6 fills slots 1 and 2.
        md.look_texts[1] = "SOMEONE LIVED HERE YEARS AGO. BUT WHERE IS THE BEDROOM?";
        md.look_texts[2] = "IT READS: SO CAREFULLY PLANNED, THEN ONE MISTAKE. <THE REST IS BLOOD SMEARED>";

        // Because appending comes last, the map appears in map_data only after its spawners, loot
        // specs, impacts and look texts are all set.
        map_data.Add(md);
    }

    /// <summary>
    /// Builds map 7, a cave with light sources and stairs, using the same count guard and build
    /// order as map 6. It lands at index 7 only if map_data holds exactly seven entries at the time
    /// of the call.
    /// </summary>
    private void set_map7_data()
    {
        int my_id = 7;
        // This is the same count-only guard: a Count of 8 or more logs an error and returns with
        // no change.
        if (map_data.Count > my_id)  // no need to recreate map if it already exists    
        {
            Debug.LogError("map " + my_id + " cannot be set as it already exists");
            return;
        }

        MapClass.loot_specs lootspec = new MapClass.loot_specs();

        MapClass md = new MapClass();
        // mei is created here, but every impact added below uses a fresh instance assigned just
        // before it is filled.
        MapClass.mapentry_impact mei = new MapClass.mapentry_impact();

        md.mapid = my_id;
        md.is_this_a_randomised_map = false;
        md.is_this_outdoor_map = false;
        md.fight_obstacle_chances = create_intlist(new int[] { 150, 0, 0, 90, 0 });
        md.music_id = 1;
        md.mapdisplayname = "DRY HOT CAVE";
        md.walkmessage = "The mountain itself seems alive and young here. You don't feel the hostility and danger like in the other places you saw so far, but you also feel tiny and vulnerable at the same time.";
        md.maptimescale = 4;

        // Each light source takes three integers. Most here use 195 or 155 as the third, and the
        // cluster at the end of the list uses 75.
        md.lightsources.Add(new LightsourceClass(100, 189, 195));
        md.lightsources.Add(new LightsourceClass(70, 121, 195));
        md.lightsources.Add(new LightsourceClass(87, 122, 175));
        md.lightsources.Add(new LightsourceClass(84, 117, 135));
        md.lightsources.Add(new LightsourceClass(150, 142, 155));
        md.lightsources.Add(new LightsourceClass(147, 139, 155));
        md.lightsources.Add(new LightsourceClass(153, 134, 155));
        md.lightsources.Add(new LightsourceClass(150, 123, 195));
        md.lightsources.Add(new LightsourceClass(157, 127, 195));
        md.lightsources.Add(new LightsourceClass(163, 126, 195));
        md.lightsources.Add(new LightsourceClass(168, 127, 195));
        md.lightsources.Add(new LightsourceClass(174, 125, 195));
        md.lightsources.Add(new LightsourceClass(184, 126, 195));
        md.lightsources.Add(new LightsourceClass(178, 133, 195));
        md.lightsources.Add(new LightsourceClass(185, 138, 155));
        md.lightsources.Add(new LightsourceClass(184, 144, 155));
        md.lightsources.Add(new LightsourceClass(191, 138, 155));
        md.lightsources.Add(new LightsourceClass(200, 146, 195));
        md.lightsources.Add(new LightsourceClass(195, 142, 195));
        md.lightsources.Add(new LightsourceClass(193, 145, 195));
        md.lightsources.Add(new LightsourceClass(188, 119, 195));
        md.lightsources.Add(new LightsourceClass(185, 115, 195));
        md.lightsources.Add(new LightsourceClass(182, 107, 195));
        md.lightsources.Add(new LightsourceClass(175, 110, 195));
        // The five entries using 75 span 38 to 42 by 187 to 191, which falls inside the range of
        // the shadow pixie spawners below (38 to 46 by 184 to 192).
        md.lightsources.Add(new LightsourceClass(40, 191, 75));
        md.lightsources.Add(new LightsourceClass(38, 189, 75));
        md.lightsources.Add(new LightsourceClass(42, 189, 75));
        md.lightsources.Add(new LightsourceClass(39, 187, 75));
        md.lightsources.Add(new LightsourceClass(41, 187, 75));
        
        
        md.monsterspawners.Add(new MonsterSpawnerClass("bats_unlimited", 145, 216, "vampire bats", 400, 220, 50, 30, 1, 2, 999999, 19, 19, 45, 45, 20, 3, 35, 3));
        // Crusher spawners pass 2 and 3 as the ninth and tenth arguments where the bats pass 1 and
        // 2. They also use 35 and 75 as the sixteenth and eighteenth where the bats use 20 and 35.
        md.monsterspawners.Add(new MonsterSpawnerClass("crushers", 117, 153, "crushers", 500, 500, 50, 20, 2, 3, 999999, 18, 18, 45, 45, 35, 2, 75, 2));
        md.monsterspawners.Add(new MonsterSpawnerClass("crushers", 180, 162, "crushers", 500, 500, 50, 20, 2, 3, 999999, 18, 18, 45, 45, 35, 2, 75, 2));
        // One pixie spawner passing 999999 sits at 44,184. Three pixies_once spawners passing 1
        // sit around it, each with 520 and 535 in place of 40 and 55.
        md.monsterspawners.Add(new MonsterSpawnerClass("pixies_unlimited", 44, 184, "shadow pixies", 400, 220, 60, 50, 1, 1, 999999, 19, 19, 45, 45, 40, 3, 55, 3));
        md.monsterspawners.Add(new MonsterSpawnerClass("pixies_once", 46, 192, "shadow pixies", 400, 220, 60, 50, 1, 1, 1, 19, 19, 45, 45, 520, 3, 535, 3));
        md.monsterspawners.Add(new MonsterSpawnerClass("pixies_once", 38, 192, "shadow pixies", 400, 220, 60, 50, 1, 1, 1, 19, 19, 45, 45, 520, 3, 535, 3));
        md.monsterspawners.Add(new MonsterSpawnerClass("pixies_once", 38, 186, "shadow pixies", 400, 220, 60, 50, 1, 1, 1, 19, 19, 45, 45, 520, 3, 535, 3));


        // This LEAVE point passes 0 as its last argument. The quest-60 impacts below find it by
        // "215@231" and re-add it with either 67 or 0.
        md.teleportpoints.Add(new TeleportpointClass(215, 231, true, "LEAVE", 59, 39, 0));

        // The stairs form mutual pairs, and every one passes this map's own id, 7, as its last
        // argument. Each DOWN lands on its partner UP's position and that UP lands back on the
        // DOWN: 181,212 DOWN goes to 161,210, and 161,210 UP goes to 181,212. Moving either end of
        // a pair means editing both entries.
        md.teleportpoints.Add(new TeleportpointClass(181, 212, false, "DOWN", 161, 210, 7));
        md.teleportpoints.Add(new TeleportpointClass(161, 210, false, "UP", 181, 212, 7));
        md.teleportpoints.Add(new TeleportpointClass(136, 200, false, "DOWN", 115, 194, 7));
        md.teleportpoints.Add(new TeleportpointClass(115, 194, false, "UP", 136, 200, 7));
        md.teleportpoints.Add(new TeleportpointClass(80, 167, false, "DOWN", 80, 158, 7));
        md.teleportpoints.Add(new TeleportpointClass(80, 158, false, "UP", 80, 167, 7));


        // randomfinds
        lootspec = new MapClass.loot_specs();
        // Map 7 builds all three random-find slots by hand, each with gold from 210 to 445 and a
        // guaranteed spellbook. Slot 1 draws 2 or 3 items from one "wi" template and has an
        // insignia chance of only 300.
        lootspec.difficulty_to_get = 0;
        lootspec.min_rdm_items = 2;
        lootspec.max_rdm_items = 3;
        lootspec.rdm_itemspecs.Add(new Lootclass(-1, "random", "wi", "random", "random", "random", "all", 350, 1140, 100));
        lootspec.min_gold = 210;
        lootspec.max_gold = 445;
        lootspec.minorspellbooks_chance = 10000;       // guaranteed
        lootspec.minorinsignia_chance = 300;

        md.rdmfind_specifics[1] = lootspec;

        lootspec = new MapClass.loot_specs();
        lootspec.difficulty_to_get = 0;
        // Slots 2 and 3 fix the random count at exactly 1 and add one fixed find each: item 66, a
        // staff, in slot 2, and item 243, a helm with "of blood" as its sixth argument, in slot 3.
        // Slot 3's template uses "ex" rather than "wi".
        lootspec.min_rdm_items = 1;
        lootspec.max_rdm_items = 1;
        lootspec.rdm_itemspecs.Add(new Lootclass(-1, "random", "wi", "random", "random", "random", "all", 650, 3140, 100));
        lootspec.fixed_itemfinds.Add(new Lootclass(66, "staff", "any", "<blank>", "<blank>", "random", "all", 1550, 4700, 100));
        lootspec.min_gold = 210;
        lootspec.max_gold = 445;
        lootspec.minorspellbooks_chance = 10000;       // guaranteed
        lootspec.minorinsignia_chance = 10000;      // guaranteed

        md.rdmfind_specifics[2] = lootspec;

        lootspec = new MapClass.loot_specs();
        lootspec.difficulty_to_get = 0;
        lootspec.min_rdm_items = 1;
        lootspec.max_rdm_items = 1;
        lootspec.rdm_itemspecs.Add(new Lootclass(-1, "random", "ex", "random", "random", "random", "all", 650, 3140, 100));
        lootspec.fixed_itemfinds.Add(new Lootclass(243, "helm", "any", "<blank>", "<blank>", "of blood", "all", 1550, 24700, 100));
        lootspec.min_gold = 210;
        lootspec.max_gold = 445;
        lootspec.minorspellbooks_chance = 10000;       // guaranteed
        lootspec.minorinsignia_chance = 10000;      // guaranteed

        md.rdmfind_specifics[3] = lootspec;

        // Map 7 has no tile-changing impact. Its two impacts mirror map 6's teleport pair, keyed
        // on this map's own LEAVE point.
        md.impacts_on_mapentry = new List<MapClass.mapentry_impact>();

        mei = new MapClass.mapentry_impact();
        // Once quest 60 is completed or rewarded, the LEAVE point is removed and re-added with 67
        // as its last field.
        mei.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[] { 60 });
        mei.removes_teleportpoints = true;
        mei.teleports_it_removes = create_list(new string[] { "215@231" });
        mei.adds_teleportpoints = true;
        mei.teleports_it_adds = create_list(new string[] { "215@231@true@LEAVE@59@39@67" });
        md.impacts_on_mapentry.Add(mei);

        mei = new MapClass.mapentry_impact();
        // While quest 60 is ungiven, the same point is re-added with 0 as its last field, matching
        // the constructor call above.
        mei.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[] { 60 });
        mei.removes_teleportpoints = true;
        mei.teleports_it_removes = create_list(new string[] { "215@231" });
        mei.adds_teleportpoints = true;
        mei.teleports_it_adds = create_list(new string[] { "215@231@true@LEAVE@59@39@0" });
        md.impacts_on_mapentry.Add(mei);


        // The text contains a \n escape, so it holds two lines.
        md.look_texts[1] = "IT READS:\nBEWARE, VAST CAVE SYSTEM";

        // As with map 6, appending is the final step, after all fields are set.
        map_data.Add(md);


    }

    /// <summary>
    /// Builds map 15, a tower with a single boss spawner, many stairs and the largest loot table of
    /// the three, under the same guard. It lands at index 15 only if map_data holds exactly fifteen
    /// entries when called.
    /// </summary>
    private void set_map15_data()
    {
        int my_id = 15;
        if (map_data.Count > my_id)  // no need to recreate map if it already exists    
        {
            Debug.LogError("map " + my_id + " cannot be set as it already exists");
            return;
        }

        // lootspecb holds chest specs and lootspec holds random-find specs. Each is reassigned to
        // a fresh loot_specs before every block that fills it.
        MapClass.loot_specs lootspecb = new MapClass.loot_specs();
        MapClass.loot_specs lootspec = new MapClass.loot_specs();

        MapClass md = new MapClass();
        md.mapid = my_id;
        md.is_this_a_randomised_map = false;
        md.is_this_outdoor_map = false;
        // The fifth chance value is 50 here, while maps 6 and 7 pass 0 in that position.
        md.fight_obstacle_chances = create_intlist(new int[] { 110, 0, 0, 120, 50 });
        md.music_id = 3;
        md.mapdisplayname = "A CURSED TOWER";
        md.walkmessage = "Your brave party enters a dark tower, clearly overrun and engulfed by something terrible. The air tingles with ancient evil magic and the putrid smell of death and rotting flesh.";
        md.maptimescale = 2;

        md.lightsources.Add(new LightsourceClass(23, 221, 135));
        md.lightsources.Add(new LightsourceClass(35, 218, 135));
        md.lightsources.Add(new LightsourceClass(28, 190, 135));
        md.lightsources.Add(new LightsourceClass(40, 190, 135));
        md.lightsources.Add(new LightsourceClass(47, 136, 125));
        md.lightsources.Add(new LightsourceClass(51, 136, 125));
        md.lightsources.Add(new LightsourceClass(45, 130, 135));
        md.lightsources.Add(new LightsourceClass(130, 140, 135));
        md.lightsources.Add(new LightsourceClass(162, 44, 135));
        md.lightsources.Add(new LightsourceClass(162, 35, 135));

        // The boss is the only spawner in the file passing 0 as the twelfth and thirteenth
        // arguments and 55 as the fourteenth and fifteenth. The other spawners on this map use 1
        // and 45.
        md.monsterspawners.Add(new MonsterSpawnerClass("lich boss", 38, 187, "Xerxe", 999, 999, 70, 70, 1, 1, 1, 0, 0, 55, 55, 999, 1, 999, 1));
        // In the spectres_2 and zombies_04 entries, the name's numeric suffix equals the ninth,
        // tenth and eleventh arguments: 2, 2, 2 and 4, 4, 4.
        md.monsterspawners.Add(new MonsterSpawnerClass("spectres_2", 216, 32, "spectres", 100, 100, 50, 40, 2, 2, 2, 1, 1, 45, 45, 999, 1, 999, 1));
        md.monsterspawners.Add(new MonsterSpawnerClass("spectres_2", 190, 30, "spectres", 100, 100, 50, 40, 2, 2, 2, 1, 1, 45, 45, 999, 1, 999, 1));
        md.monsterspawners.Add(new MonsterSpawnerClass("spectres_2", 133, 45, "spectres", 100, 100, 50, 40, 2, 2, 2, 1, 1, 45, 45, 999, 1, 999, 1));
        md.monsterspawners.Add(new MonsterSpawnerClass("spectres_2", 75, 72, "spectres", 100, 100, 50, 40, 2, 2, 2, 1, 1, 45, 45, 999, 1, 999, 1));
        md.monsterspawners.Add(new MonsterSpawnerClass("spectres_2", 49, 130, "spectres", 100, 100, 50, 40, 2, 2, 2, 1, 1, 45, 45, 999, 1, 999, 1));
        // Zombie spawners pass 3 as the seventeenth and nineteenth arguments, where spectres pass
        // 1.
        md.monsterspawners.Add(new MonsterSpawnerClass("zombies_04", 39, 160, "zombies", 100, 100, 50, 40, 4, 4, 4, 1, 1, 45, 45, 999, 3, 999, 3));
        md.monsterspawners.Add(new MonsterSpawnerClass("zombies_04", 54, 100, "zombies", 100, 100, 50, 40, 4, 4, 4, 1, 1, 45, 45, 999, 3, 999, 3));
        md.monsterspawners.Add(new MonsterSpawnerClass("zombies_04", 162, 41, "zombies", 100, 100, 50, 40, 4, 4, 4, 1, 1, 45, 45, 999, 3, 999, 3));
        md.monsterspawners.Add(new MonsterSpawnerClass("zombies_04", 100, 48, "zombies", 100, 100, 50, 40, 4, 4, 4, 1, 1, 45, 45, 999, 3, 999, 3));
        

        // This LEAVE point passes 0. Map 15 sets no map-entry impacts, so unlike maps 6 and 7
        // nothing here swaps it by quest state.
        md.teleportpoints.Add(new TeleportpointClass(225, 26, true, "LEAVE", 28, 196, 0));
        // The first three stair pairs are mutual. For example, 214,33 UP lands on 185,38, and
        // 185,38 DOWN returns to 214,33. Every stair passes this map's id, 15, as its last
        // argument.
        md.teleportpoints.Add(new TeleportpointClass(214, 33, false, "UP", 185, 38, 15));
        md.teleportpoints.Add(new TeleportpointClass(185, 38, false, "DOWN", 214, 33, 15));
        md.teleportpoints.Add(new TeleportpointClass(195, 30, false, "UP", 165, 35, 15));
        md.teleportpoints.Add(new TeleportpointClass(165, 35, false, "DOWN", 195, 30, 15));
        md.teleportpoints.Add(new TeleportpointClass(155, 43, false, "UP", 125, 47, 15));
        md.teleportpoints.Add(new TeleportpointClass(125, 47, false, "DOWN", 155, 43, 15));
        // From here on, links do not always return. 135,39 UP lands on 105,44, but 105,44 DOWN
        // goes on to 80,68. Likewise, 95,52 UP goes to 165,35, while 70,76 DOWN goes to 95,52.
        // This matches the first look text set at the end of the method.
        md.teleportpoints.Add(new TeleportpointClass(135, 39, false, "UP", 105, 44, 15));
        md.teleportpoints.Add(new TeleportpointClass(105, 44, false, "DOWN", 80, 68, 15));
        md.teleportpoints.Add(new TeleportpointClass(95, 52, false, "UP", 165, 35, 15));
        md.teleportpoints.Add(new TeleportpointClass(70, 76, false, "DOWN", 95, 52, 15));
        md.teleportpoints.Add(new TeleportpointClass(80, 68, false, "UP", 59, 96, 15));
        md.teleportpoints.Add(new TeleportpointClass(59, 96, false, "DOWN", 80, 68, 15));
        md.teleportpoints.Add(new TeleportpointClass(49, 104, false, "UP", 44, 134, 15));
        // 44,134 DOWN skips past 49,104, the point whose UP led here, and lands on 34,164. 54,126
        // UP rejoins 59,96, and 44,156 DOWN lands on 54,126.
        md.teleportpoints.Add(new TeleportpointClass(44, 134, false, "DOWN", 34, 164, 15));
        md.teleportpoints.Add(new TeleportpointClass(54, 126, false, "UP", 59, 96, 15));
        md.teleportpoints.Add(new TeleportpointClass(44, 156, false, "DOWN", 54, 126, 15));
        md.teleportpoints.Add(new TeleportpointClass(34, 164, false, "UP", 29, 194, 15));
        md.teleportpoints.Add(new TeleportpointClass(29, 194, false, "DOWN", 34, 164, 15));
        md.teleportpoints.Add(new TeleportpointClass(39, 186, false, "UP", 34, 215, 15));
        md.teleportpoints.Add(new TeleportpointClass(34, 215, false, "DOWN", 39, 186, 15));
        // The last stair, 24,223 DOWN, leads back to 214,33, the first UP point near the LEAVE
        // point. No teleport in this list leads to 24,223.
        md.teleportpoints.Add(new TeleportpointClass(24, 223, false, "DOWN", 214, 33, 15));

        // randomfinds
        md.rdmfind_specifics[1] = set_SIMPLE_lootspec(8, 1, 2, 130, 840, 12, 110, 500, 1025);
        md.rdmfind_specifics[2] = set_SIMPLE_lootspec(8, 1, 2, 330, 1440, 12, 110, 500, 2025);
        md.rdmfind_specifics[3] = set_SIMPLE_lootspec(12, 2, 3, 330, 2640, 162, 410, 580, 2225);

        lootspec = new MapClass.loot_specs();
        lootspec.difficulty_to_get = 0;
        // Slot 4 draws 3 or 4 items from one "wl" template. Its spellbook chance of 1000 is far
        // below the 10000 marked guaranteed elsewhere.
        lootspec.min_rdm_items = 3;
        lootspec.max_rdm_items = 4;
        lootspec.rdm_itemspecs.Add(new Lootclass(-1, "random", "wl", "random", "random", "random", "all", 350, 4140, 100));
        lootspec.min_gold = 210;
        lootspec.max_gold = 445;
        lootspec.minorspellbooks_chance = 1000;  
        lootspec.minorinsignia_chance = 2300;   

        md.rdmfind_specifics[4] = lootspec;

        // specs for the main spell books
        lootspec = new MapClass.loot_specs();
        // Slots 5 to 8 each set the random count, gold and minor chances to 0. Each carries one
        // spellbook_find_specs entry, with first values 8, 16, 19 and 34 and the same 1 and 2
        // after them. Their difficulty_to_get values are 12, 15, 13 and 15. Slot 5 is the only one
        // that also has a fixed ring find with item id -1.
        lootspec.difficulty_to_get = 12;
        lootspec.min_rdm_items = 0;
        lootspec.max_rdm_items = 0;
        lootspec.rdm_itemspecs.Add(new Lootclass(-1, "random", "wi", "random", "random", "random", "all", 650, 3140, 100));
        lootspec.fixed_itemfinds.Add(new Lootclass(-1, "ring", "any", "random", "random", "random", "all", 650, 5140, 100));
        lootspec.fixed_spellbookfinds.Add(new MapClass.spellbook_find_specs( 8, 1, 2));
        lootspec.min_gold = 0;
        lootspec.max_gold = 0;
        lootspec.minorspellbooks_chance = 0; 
        lootspec.minorinsignia_chance = 0;  

        md.rdmfind_specifics[5] = lootspec;

        // the next set of spells
        lootspec = new MapClass.loot_specs();
        lootspec.difficulty_to_get = 15;
        lootspec.min_rdm_items = 0;
        lootspec.max_rdm_items = 0;
        lootspec.rdm_itemspecs.Add(new Lootclass(-1, "random", "wi", "random", "random", "random", "all", 650, 3140, 100));
        lootspec.fixed_spellbookfinds.Add(new MapClass.spellbook_find_specs(16, 1, 2));
        lootspec.min_gold = 0;
        lootspec.max_gold = 0;
        lootspec.minorspellbooks_chance = 0; 
        lootspec.minorinsignia_chance = 0; 

        md.rdmfind_specifics[6] = lootspec;

        lootspec = new MapClass.loot_specs();
        lootspec.difficulty_to_get = 13;
        lootspec.min_rdm_items = 0;
        lootspec.max_rdm_items = 0;
        lootspec.rdm_itemspecs.Add(new Lootclass(-1, "random", "wi", "random", "random", "random", "all", 650, 3140, 100));
        lootspec.fixed_spellbookfinds.Add(new MapClass.spellbook_find_specs(19, 1, 2));
        lootspec.min_gold = 0;
        lootspec.max_gold = 0;
        lootspec.minorspellbooks_chance = 0; 
        lootspec.minorinsignia_chance = 0; 

        md.rdmfind_specifics[7] = lootspec;

        lootspec = new MapClass.loot_specs();
        lootspec.difficulty_to_get = 15;
        lootspec.min_rdm_items = 0;
        lootspec.max_rdm_items = 0;
        lootspec.rdm_itemspecs.Add(new Lootclass(-1, "random", "wi", "random", "random", "random", "all", 650, 3140, 100));
        lootspec.fixed_spellbookfinds.Add(new MapClass.spellbook_find_specs(34, 1, 2));
        lootspec.min_gold = 0;
        lootspec.max_gold = 0;
        lootspec.minorspellbooks_chance = 0; 
        lootspec.minorinsignia_chance = 0; 

        md.rdmfind_specifics[8] = lootspec;

        // chests

        lootspecb = new MapClass.loot_specs();
        // All five chests use difficulty 0 and 2 or 3 random items. Chest 1 draws from one "kn"
        // template with gold from 800 to 1225.
        lootspecb.difficulty_to_get = 0;
        lootspecb.min_rdm_items = 2;
        lootspecb.max_rdm_items = 3;
        lootspecb.rdm_itemspecs.Add(new Lootclass(-1, "random", "kn", "random", "random", "random", "all", 1250, 6500, 100));
        lootspecb.min_gold = 800;
        lootspecb.max_gold = 1225;
        lootspecb.minorspellbooks_chance = 2500;
        lootspecb.minorinsignia_chance = 1500;

        md.chest_specifics[1] = lootspecb;

        lootspecb = new MapClass.loot_specs();
        lootspecb.difficulty_to_get = 0;
        lootspecb.min_rdm_items = 2;
        lootspecb.max_rdm_items = 3;
        // Chest 2 uses the "any" class with lower values: gold from 200 to 625 and a spellbook
        // chance of 500.
        lootspecb.rdm_itemspecs.Add(new Lootclass(-1, "random", "any", "random", "random", "random", "all", 550, 3500, 100));
        lootspecb.min_gold = 200;
        lootspecb.max_gold = 625;
        lootspecb.minorspellbooks_chance = 500;
        lootspecb.minorinsignia_chance = 1500;

        md.chest_specifics[2] = lootspecb;


        lootspecb = new MapClass.loot_specs();
        lootspecb.difficulty_to_get = 0;
        lootspecb.min_rdm_items = 2;
        lootspecb.max_rdm_items = 3;
        lootspecb.rdm_itemspecs.Add(new Lootclass(-1, "random", "any", "random", "random", "random", "all", 1050, 3500, 100));
        // Chest 3 adds a second "any" template with higher values, whose last argument is 20 where
        // the first template's is 100.
        lootspecb.rdm_itemspecs.Add(new Lootclass(-1, "random", "any", "random", "random", "random", "all", 2050, 13500, 20));
        lootspecb.min_gold = 800;
        lootspecb.max_gold = 1225;
        lootspecb.minorspellbooks_chance = 2500;
        lootspecb.minorinsignia_chance = 1500;

        md.chest_specifics[3] = lootspecb;

        lootspecb = new MapClass.loot_specs();
        lootspecb.difficulty_to_get = 0;
        lootspecb.min_rdm_items = 2;
        lootspecb.max_rdm_items = 3;
        // Chests 4 and 5 are identical except for "kn" versus "wl". Each has three templates with
        // last arguments 40, 20 and 10, and value ranges rising from 1050–3500 to 4050–33500.
        lootspecb.rdm_itemspecs.Add(new Lootclass(-1, "random", "kn", "random", "random", "random", "all", 1050, 3500, 40));
        lootspecb.rdm_itemspecs.Add(new Lootclass(-1, "random", "kn", "random", "random", "random", "all", 2050, 13500, 20));
        lootspecb.rdm_itemspecs.Add(new Lootclass(-1, "random", "kn", "random", "random", "random", "all", 4050, 33500, 10));
        lootspecb.min_gold = 800;
        lootspecb.max_gold = 1225;
        lootspecb.minorspellbooks_chance = 2500;
        lootspecb.minorinsignia_chance = 1500;

        md.chest_specifics[4] = lootspecb;

        lootspecb = new MapClass.loot_specs();
        lootspecb.difficulty_to_get = 0;
        lootspecb.min_rdm_items = 2;
        lootspecb.max_rdm_items = 3;
        lootspecb.rdm_itemspecs.Add(new Lootclass(-1, "random", "wl", "random", "random", "random", "all", 1050, 3500, 40));
        lootspecb.rdm_itemspecs.Add(new Lootclass(-1, "random", "wl", "random", "random", "random", "all", 2050, 13500, 20));
        lootspecb.rdm_itemspecs.Add(new Lootclass(-1, "random", "wl", "random", "random", "random", "all", 4050, 33500, 10));
        lootspecb.min_gold = 800;
        lootspecb.max_gold = 1225;
        lootspecb.minorspellbooks_chance = 2500;
        lootspecb.minorinsignia_chance = 1500;

        md.chest_specifics[5] = lootspecb;

        // The new list stays empty, so map 15 defines no map-entry impacts.
        md.impacts_on_mapentry = new List<MapClass.mapentry_impact>();

        // Map 15 fills look text slots 1 and 2.
        md.look_texts[1] = "THE STAIRS ARE CURSED. SOME LEAD DOWN BUT TAKE YOU UP.";
        md.look_texts[2] = "GOOD KARMA COMES TO THOSE WHO LEAVE GAME REVIEWS";

        // The map is appended last, as in maps 6 and 7, once every field has been set.
        map_data.Add(md);

    }
}
