/*
 * Builds the fixed data for maps 95, 100, 101 and 102, along with small helpers that turn
 * arguments into lists, loot specs and entry impacts. Each set_mapN_data method creates a new
 * MapClass, fills in its flags, music, texts, light sources, spawners, teleport points, loot
 * specs, look texts and entry impacts, and returns it without keeping it here. Loot specs and look
 * texts are stored under small integer keys counting from 1. The list helpers and the newchest and
 * oneimpact variables are not locals, so each call reassigns that shared member while the caller
 * keeps the returned reference.
 */
using System.Collections.Generic;
using SpriteTile;

public partial class MapAddonData
{
    /// <summary>
    /// Returns a new map 95 object on every call. It has one area-find spec, two chest specs and
    /// two look texts, and no monster spawners or entry impacts are added.
    /// </summary>
    public MapClass set_map95_data ()
    {   int mapid_to_set = 95;
        MapClass.loot_specs temp_newspecs = new MapClass.loot_specs();
        MapClass.loot_specs temp_newspecs2 = new MapClass.loot_specs();
        MapClass thismap = new MapClass();
        thismap.mapid = mapid_to_set;
        thismap.is_this_a_randomised_map = false;
        thismap.is_this_outdoor_map = false;
        // Five chance values are passed in order; map 101 passes all zeros and map 102 passes (50,
        // 0, 0, 20, 10), so the position of each value matters.
        thismap.fight_obstacle_chances = create_intlist(15, 0, 0, 20, 0);
        thismap.music_id = 3;
        thismap.mapdisplayname = "TEMPLE";
        thismap.walkmessage = "This temple has recently been looted. It looks empty and there is rubble everywhere..";
        thismap.maptimescale = 3;
        // Eleven light sources are added. Each takes three integers, and the first two follow the
        // same x, y pattern used by the teleport points.
        thismap.lightsources.Add(new LightsourceClass(125, 63, 225));
        thismap.lightsources.Add(new LightsourceClass(125, 61, 225));
        thismap.lightsources.Add(new LightsourceClass(121, 80, 225));
        thismap.lightsources.Add(new LightsourceClass(129, 80, 225));
        thismap.lightsources.Add(new LightsourceClass(119, 85, 225));
        thismap.lightsources.Add(new LightsourceClass(131, 85, 225));
        thismap.lightsources.Add(new LightsourceClass(125, 91, 75));
        thismap.lightsources.Add(new LightsourceClass(108, 98, 75));
        thismap.lightsources.Add(new LightsourceClass(116, 105, 185));
        thismap.lightsources.Add(new LightsourceClass(130, 104, 185));
        thismap.lightsources.Add(new LightsourceClass(136, 99, 185));
        // The last argument, 92, is not this map's id. The teleport points in maps 100 and 102
        // that jump within their own map pass their own id there instead.
        thismap.teleportpoints.Add(new TeleportpointClass(125, 50, true, "LEAVE",  208,  172, 92));
        // The door entry is keyed by the exact text "108x99", so a lookup only matches if it
        // builds the same string.
        thismap.keys_for_door8s["108x99"] = 0;

        // WEAKENED GREAT RED DRAGON

        temp_newspecs2 = new MapClass.loot_specs();

        // This find gives no random items and no gold, because both min and max are 0; its only
        // reward is the fixed spellbook entry below.
        temp_newspecs2.difficulty_to_get = 10;
        temp_newspecs2.min_rdm_items = 0;
        temp_newspecs2.max_rdm_items = 0;
        temp_newspecs2.min_gold = 0;
        temp_newspecs2.max_gold = 0;
        temp_newspecs2.minorspellbooks_chance = 0;
        temp_newspecs2.fixed_spellbookfinds.Add(new MapClass.spellbook_find_specs(56, 3, 5));
        temp_newspecs2.minorinsignia_chance = 0;
        // rdmfind_specifics and chest_specifics have separate key spaces, so key 1 here does not
        // clash with chest_specifics[1] below.
        thismap.rdmfind_specifics[1] = temp_newspecs2;

        // BIG CHEST 1

        temp_newspecs = new MapClass.loot_specs();

        temp_newspecs.difficulty_to_get = 27;
        temp_newspecs.min_rdm_items = 1;
        temp_newspecs.max_rdm_items = 1;
        // With min_rdm_items = max_rdm_items = 1, exactly one item is drawn, and this single spec
        // is the only source it can come from.
        temp_newspecs.rdm_itemspecs.Add(new Lootclass(26, "2h blade", "any", "<blank>", "burning", "<blank>", "all", 1650, 31400, 100));
        temp_newspecs.min_gold = 0;
        temp_newspecs.max_gold = 0;
        temp_newspecs.minorspellbooks_chance = 0;
        temp_newspecs.minorinsignia_chance = 0;
        thismap.chest_specifics[1] = temp_newspecs;

        // CHEST 2

        temp_newspecs = new MapClass.loot_specs();
        temp_newspecs.difficulty_to_get = 17;
        temp_newspecs.min_rdm_items = 1;
        temp_newspecs.max_rdm_items = 1;
        temp_newspecs.rdm_itemspecs.Add(new Lootclass(96, "2h blunt", "any", "<blank>", "flaming", "<blank>", "all", 1650, 81400, 100));
        temp_newspecs.min_gold = 0;
        temp_newspecs.max_gold = 0;
        temp_newspecs.minorspellbooks_chance = 0;
        temp_newspecs.minorinsignia_chance = 0;
        // Chest 2 combines its one random item with a fixed spellbook find, unlike chest 1, which
        // has no spellbook.
        temp_newspecs.fixed_spellbookfinds.Add(new MapClass.spellbook_find_specs(16, 3, 6));
        thismap.chest_specifics[2] = temp_newspecs;

        // The look text keys 1 and 2 are the ids that in-map objects must use to show these texts.
        thismap.look_texts[1] = "<An ancient dragon, portraying harsh natural power, neither hateful nor merciful.>";
        thismap.look_texts[2] = "<The glyph indicates that you cannot pass.  Its power seems to come from a deity rather than a wielder of magic.>";

        return thismap;
    }

    /// <summary>
    /// Returns a new map 100 object with six spawners, two internal teleport points, two area finds
    /// and one chest.
    /// </summary>
    public MapClass set_map100_data ()
    {   int mapid_to_set = 100;
        MapClass.loot_specs temp_newspecs = new MapClass.loot_specs ();
       
        MapClass thismap = new MapClass();

        /* - FULLY FIXED MAP ID 100 */

        thismap.mapid = mapid_to_set;
        thismap.is_this_a_randomised_map = false;
        thismap.is_this_outdoor_map = false;
        thismap.fight_obstacle_chances = create_intlist(0, 50, 400, 500, 100);
        thismap.music_id = 21;
        // The name is written in its source form and uppercased on the next line with the current
        // culture's casing rules; under common cultures the result is MORIÖLGII.
        thismap.mapdisplayname = "moriölgii";
        thismap.mapdisplayname = thismap.mapdisplayname.ToUpper ();
        thismap.walkmessage = "You are not certain what to make of the scary stories people tell about this island. It certainly does not look like anyone was here in a long time, or that there is a big evil menace assembling an army. ";
        thismap.maptimescale = 5;

        thismap.lightsources.Add(new LightsourceClass(41, 28, 65));
        thismap.lightsources.Add(new LightsourceClass(37, 28, 85));
        thismap.lightsources.Add(new LightsourceClass(45, 82, 135));
        thismap.lightsources.Add(new LightsourceClass(38, 149, 145));
        thismap.lightsources.Add(new LightsourceClass(41, 145, 145));
        thismap.lightsources.Add(new LightsourceClass(43, 149, 225));
        thismap.lightsources.Add(new LightsourceClass(46, 145, 225));

        // Each "def." or single spawner has 1 in the eleventh argument where its "unl_"
        // counterpart has 999999. Copy the whole pattern from the matching line when adding a
        // similar spawner.
        thismap.monsterspawners.Add(new MonsterSpawnerClass("def. kelpie", 104, 74, "kelpie", 51, 51, 90, 55, 1, 1, 1, 0, 0, 45, 45, 999, 0, 999, 0));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("unl_kelpie", 106, 77, "kelpie", 40, 40, 50, 30, 1, 1, 999999, 16, 16, 45, 45, 15, 1, 15, 1));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("def. nightm", 35, 140, "nightmares", 51, 51, 90, 55, 1, 1, 1, 0, 0, 65, 65, 999, 0, 999, 0));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("unl_nightm", 36, 144, "nightmares", 40, 40, 50, 30, 1, 1, 999999, 13, 13, 65, 65, 35, 1, 35, 1));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("unl_unicorn", 71, 53, "unicorn", 40, 40, 50, 30, 1, 1, 999999, 13, 13, 45, 45, 6, 1, 6, 1));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("grey steed", 46, 136, "grey steed", 51, 51, 90, 55, 1, 1, 1, 0, 0, 65, 65, 999, 0, 999, 0));

        // These two points name each other's coordinates, (46, 85) and (46, 123), and both pass
        // this map's id 100, so together they form a round trip inside the map.
        thismap.teleportpoints.Add(new TeleportpointClass(46,  85, false, "ENTER", 46, 123, 100));
        thismap.teleportpoints.Add(new TeleportpointClass(46, 123, false, "LEAVE", 46, 85, 100));

        temp_newspecs = new MapClass.loot_specs ();
        // Area find 1 works like map 95's: no items or gold, only the fixed spellbook.
        temp_newspecs.difficulty_to_get = 30;
        temp_newspecs.min_rdm_items = 0;
        temp_newspecs.max_rdm_items = 0;
        temp_newspecs.min_gold = 0;
        temp_newspecs.max_gold = 0;
        temp_newspecs.minorspellbooks_chance = 0;
        temp_newspecs.fixed_spellbookfinds.Add(new MapClass.spellbook_find_specs(51, 4, 5));
        temp_newspecs.minorinsignia_chance = 0;
        thismap.rdmfind_specifics[1] = temp_newspecs;

        temp_newspecs = new MapClass.loot_specs ();
        temp_newspecs.difficulty_to_get = 40;
        temp_newspecs.min_rdm_items = 0;
        temp_newspecs.max_rdm_items = 0;
        // A fixed item find with zero random items: the reward comes only from fixed_itemfinds,
        // not from rdm_itemspecs.
        temp_newspecs.fixed_itemfinds.Add(new Lootclass(115, "2h axe", "any", "diamond", "<blank>", "<blank>", "all", 10250, 9000000, 100));
        temp_newspecs.min_gold = 0;
        temp_newspecs.max_gold = 0;
        temp_newspecs.minorspellbooks_chance = 0;
        temp_newspecs.minorinsignia_chance = 0;
        thismap.rdmfind_specifics[2] = temp_newspecs;

        // newchest is not a local variable, so it is reassigned here and still refers to this
        // chest after the method returns.
        newchest = new MapClass.loot_specs (); 
        newchest.difficulty_to_get = 77;
        newchest.min_rdm_items = 2;
        newchest.max_rdm_items = 2;
        // Two random items are drawn (min and max are both 2), both from this one spec. The fixed
        // 2h blade is listed separately in fixed_itemfinds.
        newchest.rdm_itemspecs.Add(new Lootclass(-1, "random", "kn", "random", "random", "random", "all", 10100, 54440, 100));
        newchest.fixed_itemfinds.Add(new Lootclass(39, "2h blade", "any", "<blank>", "<blank>", "<blank>", "all", 5250, 1900000, 100));
        // Gold is drawn from the range 90000 to 140000.
        newchest.min_gold = 90000;
        newchest.max_gold = 140000;
        newchest.minorspellbooks_chance = 0;
        newchest.minorinsignia_chance = 0;
        thismap.chest_specifics[1] = newchest;

        return thismap;
    }

    /// <summary>
    /// Returns a new map 101 object with no loot, spawners or entry impacts, one light source and
    /// one teleport point.
    /// </summary>
    public MapClass set_map101_data ()
    {   int mapid_to_set = 101;
        MapClass thismap = new MapClass();

        thismap.mapid = mapid_to_set;
        thismap.is_this_a_randomised_map = false;
        thismap.is_this_outdoor_map = false;
        // All five chance values are zero.
        thismap.fight_obstacle_chances = create_intlist(0, 0, 0, 0, 0);
        thismap.music_id = 29;
        thismap.mapdisplayname = "A DESERTED CHAOTIC PLACE";
        // This is the only map in this code that sets map_allows_for_sp_regen, and it sets it to
        // false; the other maps leave it at MapClass's default.
        thismap.map_allows_for_sp_regen = false;
        thismap.walkmessage = "You remember the look of these ... this one feels somewhat deserted. It must have been kept open because of all the magic directed back and forth over time.  There is a shapeless being nearby, similar to the one you met in the chaos realm.";
        thismap.maptimescale = 2;
        thismap.lightsources.Add(new LightsourceClass(74, 193, 135));
        // The teleport point sits on the same coordinates, (74, 193), as the map's only light
        // source.
        thismap.teleportpoints.Add(new TeleportpointClass(74, 193, true, "TELEPORT", 87, 113, 70));

        // The list is replaced with a new empty one, so this map has no entry impacts.
        thismap.impacts_on_mapentry = new List<MapClass.mapentry_impact>();

        return thismap;
    }

    /// <summary>
    /// Returns a new map 102 object. It has one area find, one chest, fourteen spawners and
    /// teleport points, plus quest-driven entry impacts and four tile triggers that together drive
    /// the heart puzzle.
    /// </summary>
    public MapClass set_map102_data ()
    {   int mapid_to_set = 102;
        MapClass.loot_specs temp_newspecs = new MapClass.loot_specs();
        MapClass.loot_specs temp_newspecs2 = new MapClass.loot_specs();
        MapClass thismap = new MapClass();

        thismap.mapid = mapid_to_set;
        thismap.is_this_a_randomised_map = false;
        thismap.is_this_outdoor_map = false;
        // The first chance value here is 50, against 15 on map 95.
        thismap.fight_obstacle_chances = create_intlist(50, 0, 0, 20, 10);
        thismap.music_id = 10;
        thismap.mapdisplayname = "DESTROYED KEEP";
        thismap.walkmessage = "This place has seen years of battles, destruction and neglect. But you feel like there is still something or someone here that radiates power...";
        thismap.maptimescale = 2;

        // The single draco lich spawner uses 100 in the seventh argument and 1000 in the sixteenth
        // and eighteenth, the same as the finite minotaur spawners below.
        thismap.monsterspawners.Add(new MonsterSpawnerClass("draco lich", 141, 203, "draco lich", 51, 51, 100, 55, 1, 1, 1, 0, 0, 40, 40, 1000, 0, 1000, 0));

        // Nine of the ten finite minotaur spawners share every argument except their name-position
        // coordinates. The "4 und minotaur" at (88, 103) differs only in three count arguments set
        // to 4 instead of 2.
        thismap.monsterspawners.Add(new MonsterSpawnerClass("2 und minotaur", 135, 54, "undead minotaurs", 51, 51, 100, 55, 2, 2, 2, 4, 4, 28, 28, 1000, 0, 1000, 0));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("2 und minotaur", 125, 61, "undead minotaurs", 51, 51, 100, 55, 2, 2, 2, 4, 4, 28, 28, 1000, 0, 1000, 0));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("2 und minotaur", 116, 51, "undead minotaurs", 51, 51, 100, 55, 2, 2, 2, 4, 4, 28, 28, 1000, 0, 1000, 0));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("2 und minotaur", 100, 53, "undead minotaurs", 51, 51, 100, 55, 2, 2, 2, 4, 4, 28, 28, 1000, 0, 1000, 0));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("2 und minotaur", 99, 66, "undead minotaurs", 51, 51, 100, 55, 2, 2, 2, 4, 4, 28, 28, 1000, 0, 1000, 0));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("2 und minotaur", 91, 70, "undead minotaurs", 51, 51, 100, 55, 2, 2, 2, 4, 4, 28, 28, 1000, 0, 1000, 0));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("2 und minotaur", 89, 80, "undead minotaurs", 51, 51, 100, 55, 2, 2, 2, 4, 4, 28, 28, 1000, 0, 1000, 0));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("2 und minotaur", 90, 86, "undead minotaurs", 51, 51, 100, 55, 2, 2, 2, 4, 4, 28, 28, 1000, 0, 1000, 0));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("4 und minotaur", 88, 103, "undead minotaurs", 51, 51, 100, 55, 4, 4, 4, 4, 4, 28, 28, 1000, 0, 1000, 0));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("2 und minotaur", 104, 118, "undead minotaurs", 51, 51, 100, 55, 2, 2, 2, 4, 4, 28, 28, 1000, 0, 1000, 0));

        // The four "unl" spawners pass 9999 in the eleventh argument, where the finite ones above
        // pass 2 or 4.
        thismap.monsterspawners.Add(new MonsterSpawnerClass("unl und minotaur", 153, 83, "undead minotaurs", 51, 51, 100, 55, 1, 1, 9999, 12, 12, 38, 38, 40, 2, 40, 2));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("unl und minotaur", 96, 59, "undead minotaurs", 51, 51, 100, 55, 1, 1, 9999, 12, 12, 38, 38, 40, 2, 40, 2));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("unl und minotaur", 86, 85, "undead minotaurs", 51, 51, 100, 55, 1, 1, 9999, 12, 12, 38, 38, 40, 2, 40, 2));
        thismap.monsterspawners.Add(new MonsterSpawnerClass("unl und minotaur", 124, 97, "undead minotaurs", 51, 51, 100, 55, 1, 1, 9999, 12, 12, 38, 38, 40, 2, 40, 2));

        // The exit leads to map 93 and shares its starting coordinates (125, 50) with map 95's
        // exit, which leads to map 92.
        thismap.teleportpoints.Add(new TeleportpointClass(125, 50, true, "LEAVE", 110, 194, 93));

        // UP and DOWN points come in mirrored pairs that name each other's coordinates and pass
        // this map's id 102, so each pair is a two-way link; change both lines together.
        thismap.teleportpoints.Add(new TeleportpointClass(212, 120, false, "DOWN", 166, 120, 102));
        thismap.teleportpoints.Add(new TeleportpointClass(166, 120, false, "UP", 212, 120, 102));
        thismap.teleportpoints.Add(new TeleportpointClass(35, 120, false, "DOWN", 81, 120, 102));
        thismap.teleportpoints.Add(new TeleportpointClass(81, 120, false, "UP", 35, 120, 102));

        thismap.teleportpoints.Add(new TeleportpointClass(212, 53, false, "DOWN", 166, 53, 102));
        thismap.teleportpoints.Add(new TeleportpointClass(166, 53, false, "UP", 212, 53, 102));
        thismap.teleportpoints.Add(new TeleportpointClass(35, 53, false, "DOWN", 81, 53, 102));
        thismap.teleportpoints.Add(new TeleportpointClass(81, 53, false, "UP", 35, 53, 102));

        // This point lands on (125, 50) in map 102, the same tile as the LEAVE point above.
        thismap.teleportpoints.Add(new TeleportpointClass(216, 85, false, "BUG.EXIT", 125, 50, 102));

        thismap.teleportpoints.Add(new TeleportpointClass(131, 123, false, "DOWN", 131, 220, 102));
        thismap.teleportpoints.Add(new TeleportpointClass(131, 220, false, "UP", 131, 123, 102));

        // sergeants
        temp_newspecs = new MapClass.loot_specs ();
        // Sergeant loot draws 1 to 3 random items from three specs that differ in value range and
        // last argument (10, 50, 20). The spellbook and insignia chances are 800 and 1000.
        temp_newspecs.difficulty_to_get = 6;
        temp_newspecs.min_rdm_items = 1;
        temp_newspecs.max_rdm_items = 3;
        temp_newspecs.rdm_itemspecs.Add(new Lootclass(-1, "random", "any", "random", "random", "random", "all", 50, 700, 10));
        temp_newspecs.rdm_itemspecs.Add(new Lootclass(-1, "random", "any", "random", "random", "random", "all", 550, 3700, 50));
        temp_newspecs.rdm_itemspecs.Add(new Lootclass(-1, "random", "any", "random", "random", "random", "all", 950, 9700, 20));
        temp_newspecs.min_gold = 10;
        temp_newspecs.max_gold = 750;
        temp_newspecs.minorspellbooks_chance = 800;
        temp_newspecs.minorinsignia_chance = 1000;
        thismap.rdmfind_specifics[1] = temp_newspecs;


        // The chest draws exactly 5 random items from one "very good" spec and adds two fixed
        // items. Gold ranges from 1000000 to 1500000.
        temp_newspecs = new MapClass.loot_specs ();
        temp_newspecs.difficulty_to_get = 77;
        temp_newspecs.min_rdm_items = 5;
        temp_newspecs.max_rdm_items = 5;
        temp_newspecs.rdm_itemspecs.Add(new Lootclass(-1, "random", "any", "very good", "random", "random", "all", 9650, 414000, 100));
        // The two fixed items pass 200 as their last argument, where most other loot lines in this
        // code pass 100.
        temp_newspecs.fixed_itemfinds.Add(new Lootclass(175, "shield", "any", "ancient", "<blank>", "<blank>", "all", 5000, 10000000, 200));
        temp_newspecs.fixed_itemfinds.Add(new Lootclass(208, "armor", "any", "hellforged", "<blank>", "<blank>", "all", 5000, 10000000, 200));
        temp_newspecs.min_gold = 1000000;
        temp_newspecs.max_gold = 1500000;
        temp_newspecs.minorspellbooks_chance = 0;
        temp_newspecs.minorinsignia_chance = 0;
        thismap.chest_specifics[1] = temp_newspecs;

        // This replaces the list with a new empty one before the Add calls below, so only the
        // impacts added in this method are present.
        thismap.impacts_on_mapentry = new List<MapClass.mapentry_impact>();

        // PRE QUEST STATES

        oneimpact = new MapClass.mapentry_impact();
        // Requires all four heart quests 239 to 242 to be open before it sets its tile string; the
        // tile string is used as written.
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(239, 240, 241, 242);
        oneimpact.changes_tiles = true;
        oneimpact.tiles_it_sets = create_list(new string[] {"7x131x211x10x100"});
        thismap.impacts_on_mapentry.Add(oneimpact);

        oneimpact = new MapClass.mapentry_impact();
        // This tile change applies once quest 243 is completed or rewarded. Its tile string
        // differs from the previous impact's.
        oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(243);
        oneimpact.changes_tiles = true;
        oneimpact.tiles_it_sets = create_list(new string[] {"7x145x203x10x100"});
        thismap.impacts_on_mapentry.Add(oneimpact);

        oneimpact = new MapClass.mapentry_impact();
        // When quest 243 has not been given yet, this entry starts it.
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(243);
        oneimpact.quests_this_starts = create_intlist(243); // because we cant have an ungiven quest experienced outside the "quest given" state
        thismap.impacts_on_mapentry.Add(oneimpact);

        // OPERATING QUEST STATES

        thismap.trigger_specs = new Dictionary<int, MapClass.trigger_impact>(); // one key can always check one tile. any tile trigger id must have an entry not repeated once in the list
        // Trigger keys 1 to 4 each toggle one of the quests 239 to 242. The quest ids must match
        // those in the add_new_triggerstates calls below, or touching a heart will not change the
        // tile drawn for it.
        thismap.trigger_specs[1] = new MapClass.trigger_impact(true, 235, 5, 6);
        thismap.trigger_specs[1].quests_this_toggles = create_intlist(239);
        thismap.trigger_specs[1].working_text = "You touch the pulsating heart, and it changes colour.";

        thismap.trigger_specs[2] = new MapClass.trigger_impact(true, 236, 5, 6);
        thismap.trigger_specs[2].quests_this_toggles = create_intlist(240);
        thismap.trigger_specs[2].working_text = "You touch the pulsating heart, and it changes colour.";

        thismap.trigger_specs[3] = new MapClass.trigger_impact(true, 237, 5, 6);
        thismap.trigger_specs[3].quests_this_toggles = create_intlist(241);
        thismap.trigger_specs[3].working_text = "You touch the pulsating heart, and it changes colour.";

        thismap.trigger_specs[4] = new MapClass.trigger_impact(true, 238, 5, 6);
        thismap.trigger_specs[4].quests_this_toggles = create_intlist(242);
        thismap.trigger_specs[4].working_text = "You touch the pulsating heart, and it changes colour.";

        // Each heart gets an "on" impact (graphic 85, requires the quest to be open) and an "off"
        // impact (graphic 84, requires it to be ungiven). For example, quest 239 at (31, 126)
        // yields "1x31x126x2x85" or "1x31x126x2x84". A quest in any other state matches neither.
        thismap.impacts_on_mapentry.Add(add_new_triggerstates(239,  31, 126, "heart", "on"));
        thismap.impacts_on_mapentry.Add(add_new_triggerstates(239,  31, 126, "heart", "off"));
        thismap.impacts_on_mapentry.Add(add_new_triggerstates(240, 211, 129, "heart", "on"));
        thismap.impacts_on_mapentry.Add(add_new_triggerstates(240, 211, 129, "heart", "off"));
        thismap.impacts_on_mapentry.Add(add_new_triggerstates(241, 208,  59, "heart", "on"));
        thismap.impacts_on_mapentry.Add(add_new_triggerstates(241, 208,  59, "heart", "off"));
        thismap.impacts_on_mapentry.Add(add_new_triggerstates(242,  31,  54, "heart", "on"));
        thismap.impacts_on_mapentry.Add(add_new_triggerstates(242,  31,  54, "heart", "off"));

        // Look texts 1 to 4 use "\n" to split the occupant and crime lines; entry 1 ends after
        // "Crime:\n " with nothing more.
        thismap.look_texts[1] = "Current occupant:\n free\nCrime:\n ";
        thismap.look_texts[2] = "Current occupant:\n vampire\nCrime:\n He sucks.";
        thismap.look_texts[3] = "Current occupant:\n Hawkeye\nCrime:\n overbooked";
        thismap.look_texts[4] = "Current occupant:\n cute bunny\nCrime:\n Mass Genocide!";
        thismap.look_texts[5] = "<detailed notes about how a dark adept searched for the tomb of something long buried here>";
        thismap.look_texts[6] = "<detailed plans about reestablishing a stronghold. Something about magic seals in each tower>";

        return thismap;
    }

    /// <summary>
    /// Builds one entry impact that sets a single tile from a quest state. "on" requires questid to
    /// be open; any other value requires it to be ungiven. The tile string is
    /// "1x{posx}x{posy}x2x{graphic}", where graphic is the base id plus 1 when on.
    /// </summary>
    MapClass.mapentry_impact add_new_triggerstates(int questid, int posx, int posy, string levertype, string on_or_off)
    {
        MapClass.mapentry_impact temp_impact = new MapClass.mapentry_impact();

        temp_impact = new MapClass.mapentry_impact();
        // graphic_id stays 80 when levertype is neither "lever" nor "heart".
        int on_or_off_id = 0; int graphic_id = 80;

        // The comparison is case-sensitive, so "On" or "ON" falls into the ungiven branch.
        if (on_or_off.Equals ("on")) 
        { on_or_off_id = 1;
            temp_impact.quests_that_are_requirements_to_be_open = create_intlist(questid);
        }
        else 
        {
            temp_impact.quests_that_are_requirements_to_be_ungiven = create_intlist(questid);
        }

        // Base ids: lever 82, heart 84, anything else 80. Adding on_or_off_id gives for example
        // heart on = 85 and lever off = 82.
        if (levertype.Equals ("lever"))
        { graphic_id = 82; } 
        else if (levertype.Equals("heart"))
        { graphic_id = 84; }

        temp_impact.changes_tiles = true;
        // String concatenation turns the ints into decimal text. posx 211, posy 129, heart on
        // gives "1x211x129x2x85".
        temp_impact.tiles_it_sets = create_list(new string[] {"1x" + posx + "x" + posy + "x2x" + (graphic_id + on_or_off_id)});

        return temp_impact;
    }

    /// <summary>
    /// Builds a loot spec with a single random-item line covering value range minvalue to maxvalue
    /// with last argument 100. For example, (6, 1, 3, 50, 700, 10, 750, 800, 1000) matches the
    /// sergeant spec's counts, gold and chances, but with one item line instead of three.
    /// </summary>
    MapClass.loot_specs set_SIMPLE_lootspec(int difficulty, int minitems, int maxitems, int minvalue, int maxvalue, int mingold, int maxgold, int chance_in_tenthousand_for_minor_spellbook, int chance_in_tenthousand_for_minor_insignia)
    {
        MapClass.loot_specs myspecs = new MapClass.loot_specs();

        myspecs.difficulty_to_get = difficulty;
        myspecs.min_rdm_items = minitems;
        myspecs.max_rdm_items = maxitems;
        // Every spec built here has exactly one rdm_itemspecs entry and no fixed finds.
        myspecs.rdm_itemspecs.Add(new Lootclass(-1, "random", "any", "random", "random", "random", "all", minvalue, maxvalue, 100));
        myspecs.min_gold = mingold;
        myspecs.max_gold = maxgold;
        myspecs.minorspellbooks_chance = chance_in_tenthousand_for_minor_spellbook;
        myspecs.minorinsignia_chance = chance_in_tenthousand_for_minor_insignia;
        return myspecs;
    }

    /// <summary>
    /// Reads the arguments as x, y pairs in order. (3, 4, 5, 6, 7) gives [(3,4), (5,6)]; the
    /// trailing 7 is only stored in first_crl and never added, and no arguments give an empty list.
    /// </summary>
    List<SpriteTile.Int2> create_Int2list(params int[] intlist)
    {
        result_crl = new List<SpriteTile.Int2>();
        first_crl = 0; doing_first_crl = true;
        foreach (int i in intlist)
        {
            if (doing_first_crl)
            { first_crl = i; }
            else
            { result_crl.Add(new SpriteTile.Int2(first_crl, i)); }

            // Flipping the flag after every value makes even positions the first element of a pair
            // and odd positions complete it.
            doing_first_crl = !doing_first_crl;
        }

        return result_crl;
    }

    /// <summary>
    /// Copies the arguments into a new List&lt;int&gt; in order. No arguments give an empty list,
    /// and duplicates are kept.
    /// </summary>
    List<int> create_intlist(params int[] intlist)
    {
        result_cil = new List<int>();
        foreach (int i in intlist)
        { result_cil.Add(i); }

        return result_cil;
    }

    /// <summary>
    /// Copies the strings into a new List&lt;string&gt; in order, keeping duplicates and any null
    /// entries as they are.
    /// </summary>
    List<string> create_list(params string[] stringlist)
    {
        result_cl = new List<string>();
        foreach (string i in stringlist)
        { result_cl.Add(i); }

        return result_cl;
    }
}
