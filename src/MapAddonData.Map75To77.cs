/*
 * Builds the fixed definitions for maps 75, 76 and 77, with one method per map that fills a fresh
 * MapClass in the shared thismap field and returns it. Map 75 is a lever and switch puzzle:
 * triggers list quest numbers, and entries in impacts_on_mapentry rewrite tiles, trigger graphics
 * and teleport points depending on whether those quests are open, ungiven, completed or rewarded.
 * Maps 76 and 77 mostly hold lights, teleports and readable texts, and a pair of teleport points
 * links them. The fields thismap, oneimpact and newchest are used as scratch slots. A later call
 * reassigns thismap but leaves an already returned MapClass untouched.
 */
using System.Collections.Generic;

public partial class MapAddonData
{
  /// <summary>
  /// Collections are handled in two ways. trigger_specs and impacts_on_mapentry are given new
  /// containers partway through, so anything added to them before that point would be lost.
  /// monsterspawners, teleportpoints, lightsources and keys_for_door8s are filled in the instances
  /// that come with the new MapClass.
  /// </summary>
  public MapClass set_map75_data()
  {
    // Used only for thismap.mapid; the teleport points below pass 75 as a literal, so changing
    // this value alone would leave them targeting the old id.
    int mapid = 75;
    
    newchest = new MapClass.loot_specs();
    
    // A new MapClass on each call, so the Adds below go into this map's own collections and not
    // into those of a map built earlier.
    thismap = new MapClass();
    
    oneimpact = new MapClass.mapentry_impact();

    thismap.mapid = mapid;

    thismap.is_this_a_randomised_map = false;

    thismap.is_this_outdoor_map = false;

    // The same five-zero list that maps 76 and 77 use.
    thismap.fight_obstacle_chances = create_intlist(0,0,0,0,0);

    //NOTE: The player is dumped here during quests
    thismap.do_encounters_just_teleport = true;
    thismap.where_to_teleport = new SpriteTile.Int2(118, 117);

    thismap.music_id = 20;

    thismap.mapdisplayname = "A DUNGEON OF CHAOS";

    // Map 75 is the only one of the three that sets map_allows_for_sp_regen; 76 and 77 keep
    // whatever a new MapClass holds.
    thismap.map_allows_for_sp_regen = false;

    thismap.walkmessage = "You feel watched, but not in danger. The reaper's advice still ringing in your ears, you make haste to find the exit.";

    // All three maps here use a maptimescale of 2.
    thismap.maptimescale = 2;

    //static zappers
		thismap.monsterspawners.Add(new MonsterSpawnerClass("static zapper", 126, 138, "dormant lurker", 1000, 1000, 16, 12, 1, 1, 9999, 5, 5, 35, 35, 1000, 0, 1000,     0));
		// Same argument list as the static zapper above except for the second and third arguments
		// (128, 142 rather than 126, 138).
		thismap.monsterspawners.Add(new MonsterSpawnerClass("static zapper", 128, 142, "dormant lurker", 1000, 1000, 16, 12, 1, 1, 9999, 5, 5, 35, 35, 1000, 0, 1000,     0));

    //moving zappers
		thismap.monsterspawners.Add(new MonsterSpawnerClass("moving zapper", 141, 150, "moving lurker", 1000, 1000, 16, 12, 1, 1, 9999, 5, 5, 35, 35, 1000, 0, 1000,     0));
		// These last two moving zappers differ from the first, besides their second and third
		// arguments, in two ways: the eighth argument is 1 instead of 12, and the fourteenth and
		// fifteenth are 25 instead of 35.
		thismap.monsterspawners.Add(new MonsterSpawnerClass("moving zapper", 164, 142, "moving lurker", 1000, 1000, 16, 1, 1, 1, 9999, 5, 5, 25, 25, 1000, 0, 1000,     0));
		thismap.monsterspawners.Add(new MonsterSpawnerClass("moving zapper", 161, 131, "moving lurker", 1000, 1000, 16, 1, 1, 1, 9999, 5, 5, 25, 25, 1000, 0, 1000,     0));

    //start teleportations
    thismap.teleportpoints.Add(new TeleportpointClass(133, 148, false, "TELEPORT", 142, 148, 75));
    // Teleport points come in pairs on this same map (last argument 75). Each entry's fifth and
    // sixth values are the other's first two, so (133,148) names (142,148) and (142,148) names
    // (133,148). The four pairs that follow work the same way.
    thismap.teleportpoints.Add(new TeleportpointClass(142, 148, false, "TELEPORT", 133, 148, 75));
    thismap.teleportpoints.Add(new TeleportpointClass(133, 152, false, "TELEPORT", 141, 145, 75));
    thismap.teleportpoints.Add(new TeleportpointClass(141, 145, false, "TELEPORT", 133, 152, 75));
    thismap.teleportpoints.Add(new TeleportpointClass(132, 147, false, "TELEPORT", 138, 149, 75));
    thismap.teleportpoints.Add(new TeleportpointClass(138, 149, false, "TELEPORT", 132, 147, 75));
    thismap.teleportpoints.Add(new TeleportpointClass(131, 152, false, "TELEPORT", 139, 151, 75));
    thismap.teleportpoints.Add(new TeleportpointClass(139, 151, false, "TELEPORT", 131, 152, 75));
    thismap.teleportpoints.Add(new TeleportpointClass(134, 150, false, "TELEPORT", 140, 150, 75));
    thismap.teleportpoints.Add(new TeleportpointClass(140, 150, false, "TELEPORT", 134, 150, 75));
    // (142,150) names (147,150), but no entry in this list names (142,150) in return.
    thismap.teleportpoints.Add(new TeleportpointClass(142, 150, false, "TELEPORT", 147, 150, 75));
		// The only entry here whose third argument is true and whose target map differs (71). The
		// quest 129 entry impact removes it with the key "160@120", built from these first two
		// values.
		thismap.teleportpoints.Add(new TeleportpointClass(160, 120, true, "LEAVE", 181, 130, 71, "Wortasarrival"));
    //end teleportations

    //start doors that cannot normally be opened new
    thismap.keys_for_door8s["142x132"] = 0;
    thismap.keys_for_door8s["143x132"] = 0;
    thismap.keys_for_door8s["144x132"] = 0;
    thismap.keys_for_door8s["145x132"] = 0;
    thismap.keys_for_door8s["146x132"] = 0;

    // The quest 115 entry impact at the end of the method also rewrites this cell, 128x120.
    thismap.keys_for_door8s["128x120"] = 0;//this one is the exit
    //end doors that cannot normally be opened new

    //additional loot in the opened chests

    //start chest no. 1
    newchest = new MapClass.loot_specs();
    // Chest 1 is the only chest here that sets this flag; chest 2 keeps the value of a fresh
    // loot_specs.
    newchest.should_this_give_out_former_equipment = true;
    newchest.difficulty_to_get = 0;
    // Item count range is 8 to 10. The three Lootclass specs below differ only in their eighth and
    // ninth arguments: 2500/8500, 4350/15500 and 5050/22500.
    newchest.min_rdm_items = 8;
    newchest.max_rdm_items = 10;
    newchest.rdm_itemspecs.Add(new Lootclass(-1, 
                                              "random", "any", "random", "random", "random", 
                                              "all", 2500, 8500, 100));
    newchest.rdm_itemspecs.Add(new Lootclass(-1, 
                                              "random", "any", "random", "random", "random", 
                                              "all", 4350, 15500, 100));
    newchest.rdm_itemspecs.Add(new Lootclass(-1, 
                                              "random", "any", "random", "random", "random", 
                                              "all", 5050, 22500, 100));

    newchest.min_gold = 40000;
    newchest.max_gold = 80025;
    // 00 is a plain integer literal, so this is zero.
    newchest.minorspellbooks_chance = 00;
    // Stored under key 1; assigning to key 1 again would replace this chest.
    thismap.chest_specifics[1] = newchest;
    //end chest no. 1

    //start chest no. 2
    newchest = new MapClass.loot_specs();
    newchest.difficulty_to_get = 0;
    newchest.min_rdm_items = 200;
    newchest.max_rdm_items = 220;
    newchest.rdm_itemspecs.Add(new Lootclass(-1, 
                                              "random", "any", "random", "random", "random", 
                                              "all", 500, 4500, 100));
    newchest.rdm_itemspecs.Add(new Lootclass(-1, 
                                              "random", "any", "random", "random", "random", 
                                              "all", 3350, 9500, 100));
    newchest.rdm_itemspecs.Add(new Lootclass(-1, 
                                              "random", "any", "random", "random", "random", 
                                              "all", 5050, 12500, 100));

    newchest.min_gold = 4000;
    newchest.max_gold = 12025;
    newchest.minorspellbooks_chance = 00;
    newchest.minorinsignia_chance = 10000;
    thismap.chest_specifics[2] = newchest;
    //end chest no. 2
  
    //end extra loot in the opened chests

    //start triggers
    thismap.trigger_specs = new Dictionary<int, MapClass.trigger_impact>();

    // Trigger 1's second constructor value, 96, is the number passed first to the lever
    // add_new_triggerstates calls at (137,135). Its quests 100, 102 and 104 are three of the five
    // quests that the loop below ties to cells 142x132 to 146x132.
    thismap.trigger_specs[1]   = new MapClass.trigger_impact( true, 
                                                                  96, 
                                                                          3, 
                                                                            4);
    // Quest 100+i maps to cell (142+i,132), so this list reaches cells 142x132, 144x132 and
    // 146x132.
    thismap.trigger_specs[1].quests_this_toggles      = create_intlist(100, 102, 104);
    thismap.trigger_specs[1].working_text             = "You switch the lever and you hear a rattling movement of the portcullis.";

    
    thismap.trigger_specs[2]   = new MapClass.trigger_impact( true, 
                                                                  97, 
                                                                          3, 
                                                                            4);
    // Quests 100 and 103 give cells 142x132 and 145x132. Numbers 97 and 99, used by triggers 2 and
    // 4, are also the quests that gate cell 131x127 further down.
    thismap.trigger_specs[2].quests_this_toggles      = create_intlist(100, 103);
    thismap.trigger_specs[2].working_text             = "You switch the lever and you hear noise from several directions.";

    
    thismap.trigger_specs[3]   = new MapClass.trigger_impact( true, 
                                                                  98, 
                                                                          3, 
                                                                            4);
    // Quests 101, 103 and 104 give cells 143x132, 145x132 and 146x132. Across triggers 1 to 4,
    // each of quests 100 to 104 appears in exactly two lists.
    thismap.trigger_specs[3].quests_this_toggles      = create_intlist(101, 103, 104);
    thismap.trigger_specs[3].working_text             = "You switch the lever and you hear a rattling movement of the portcullis.";

    
    thismap.trigger_specs[4]   = new MapClass.trigger_impact( true, 
                                                                  99, 
                                                                          3, 
                                                                            4);
    // Quests 101 and 102 give cells 143x132 and 144x132.
    thismap.trigger_specs[4].quests_this_toggles      = create_intlist(101, 102);
    thismap.trigger_specs[4].working_text             = "You switch the lever and you hear noise from several directions.";

    
    // Trigger 5 is the only trigger whose first value is false and whose last two are 1 and 2
    // rather than 3 and 4. Its number, 106, matches the single skull add_new_triggerstates call,
    // which adds only an "on" state.
    thismap.trigger_specs[5]   = new MapClass.trigger_impact( false, 
                                                                  106, 
                                                                          1, 
                                                                            2);
    // Quest 107 gates the sixteen cells rewritten by the two quest 107 entry impacts below.
    thismap.trigger_specs[5].quests_this_toggles      = create_intlist(107);
    thismap.trigger_specs[5].working_text             = "You pull down the skull's jaw and hear a rumbling moving to the left.";

    
    // Number 109 is shared by the twelve lever positions from (156,145) to (164,132). The list
    // names both 107 and 108, so this trigger relates to both the sixteen-cell group and the
    // thirteen-cell group below.
    thismap.trigger_specs[6]   = new MapClass.trigger_impact( true, 
                                                                  109, 
                                                                          3, 
                                                                            4);
    thismap.trigger_specs[6].quests_this_toggles      = create_intlist(107, 108);
    thismap.trigger_specs[6].working_text             = "";
    //end triggers

    //start actual map entry impacts
    thismap.impacts_on_mapentry = new List<MapClass.mapentry_impact>();

    // Five passes, i = 0 to 4. Each pass adds two impacts for quest 100+i and cell (142+i,132),
    // one for the quest being open and one for it being ungiven, so the loop adds ten entries in
    // all.
    for(int i = 0; i < 5; i++)
    {
      // Worked example for i = 2: requires quest 102 open, removes "7x144x132" and sets
      // "1x144x132x1x36". Both strings name cell 144x132, which the string concatenation builds
      // from 142 + 2.
      oneimpact = new MapClass.mapentry_impact();
      oneimpact.quests_that_are_requirements_to_be_open  = create_intlist(100 + i);
      oneimpact.changes_tiles                            = true;
      oneimpact.tiles_it_removes                         = create_list("7x" + (142 + i) + "x132");
      oneimpact.tiles_it_sets                            = create_list("1x" + (142 + i) + "x132x1x36");
      thismap.impacts_on_mapentry.Add(oneimpact);

      // Ungiven branch for i = 2: sets "1x144x132x1x35" and puts back "7x144x132x10x107", the cell
      // entry that the open branch removes. This branch removes nothing.
      oneimpact                                                        = new MapClass.mapentry_impact();
      oneimpact.quests_that_are_requirements_to_be_ungiven             = create_intlist(100 + i);
      oneimpact.changes_tiles                                          = true;
      oneimpact.tiles_it_sets                                          = create_list("1x" + (142 + i) + "x132x1x35",     "7x" + (142 + i) + "x132x10x107");
      thismap.impacts_on_mapentry.Add(oneimpact);
    }
      

    // Each lever gets an "on" and an "off" entry. The first argument is the trigger number (96 to
    // 99 for triggers 1 to 4), and the next two give the lever cell, x 137 to 140 on y 135.
    thismap.impacts_on_mapentry.Add(add_new_triggerstates(96, 137, 135, "lever", "on"));
    thismap.impacts_on_mapentry.Add(add_new_triggerstates(96, 137, 135, "lever", "off"));
    thismap.impacts_on_mapentry.Add(add_new_triggerstates(97, 138, 135, "lever", "on"));
    thismap.impacts_on_mapentry.Add(add_new_triggerstates(97, 138, 135, "lever", "off"));
    thismap.impacts_on_mapentry.Add(add_new_triggerstates(98, 139, 135, "lever", "on"));
    thismap.impacts_on_mapentry.Add(add_new_triggerstates(98, 139, 135, "lever", "off"));
    thismap.impacts_on_mapentry.Add(add_new_triggerstates(99, 140, 135, "lever", "on"));
    thismap.impacts_on_mapentry.Add(add_new_triggerstates(99, 140, 135, "lever", "off"));
    // All twelve positions from here down use 109, the number given to trigger 6, rather than a
    // trigger of their own.
    thismap.impacts_on_mapentry.Add(add_new_triggerstates(109, 156, 145, "lever", "on"));
    thismap.impacts_on_mapentry.Add(add_new_triggerstates(109, 156, 145, "lever", "off"));
    thismap.impacts_on_mapentry.Add(add_new_triggerstates(109, 159, 146, "lever", "on"));
    thismap.impacts_on_mapentry.Add(add_new_triggerstates(109, 159, 146, "lever", "off"));
    thismap.impacts_on_mapentry.Add(add_new_triggerstates(109, 165, 145, "lever", "on"));
    thismap.impacts_on_mapentry.Add(add_new_triggerstates(109, 165, 145, "lever", "off"));
    thismap.impacts_on_mapentry.Add(add_new_triggerstates(109, 162, 143, "lever", "on"));
    thismap.impacts_on_mapentry.Add(add_new_triggerstates(109, 162, 143, "lever", "off"));
    thismap.impacts_on_mapentry.Add(add_new_triggerstates(109, 165, 142, "lever", "on"));
    thismap.impacts_on_mapentry.Add(add_new_triggerstates(109, 165, 142, "lever", "off"));
    thismap.impacts_on_mapentry.Add(add_new_triggerstates(109, 157, 141, "lever", "on"));
    thismap.impacts_on_mapentry.Add(add_new_triggerstates(109, 157, 141, "lever", "off"));
    thismap.impacts_on_mapentry.Add(add_new_triggerstates(109, 162, 139, "lever", "on"));
    thismap.impacts_on_mapentry.Add(add_new_triggerstates(109, 162, 139, "lever", "off"));
    thismap.impacts_on_mapentry.Add(add_new_triggerstates(109, 158, 138, "lever", "on"));
    thismap.impacts_on_mapentry.Add(add_new_triggerstates(109, 158, 138, "lever", "off"));
    thismap.impacts_on_mapentry.Add(add_new_triggerstates(109, 165, 136, "lever", "on"));
    thismap.impacts_on_mapentry.Add(add_new_triggerstates(109, 165, 136, "lever", "off"));
    thismap.impacts_on_mapentry.Add(add_new_triggerstates(109, 160, 135, "lever", "on"));
    thismap.impacts_on_mapentry.Add(add_new_triggerstates(109, 160, 135, "lever", "off"));
    thismap.impacts_on_mapentry.Add(add_new_triggerstates(109, 158, 132, "lever", "on"));
    thismap.impacts_on_mapentry.Add(add_new_triggerstates(109, 158, 132, "lever", "off"));
    thismap.impacts_on_mapentry.Add(add_new_triggerstates(109, 164, 132, "lever", "on"));
    thismap.impacts_on_mapentry.Add(add_new_triggerstates(109, 164, 132, "lever", "off"));

    // With quest 129 open, this removes tile "1x160x120" and the teleport point keyed "160@120",
    // which is the LEAVE point at (160,120). Teleport keys join the coordinates with @, while tile
    // strings use x.
    oneimpact = new MapClass.mapentry_impact();
    oneimpact.quests_that_are_requirements_to_be_open  = create_intlist(129);
    oneimpact.changes_tiles                            = true;
    oneimpact.tiles_it_removes                         = create_list("1x160x120");
    oneimpact.removes_teleportpoints                   = true;
    oneimpact.teleports_it_removes                     = create_list("160@120");
    thismap.impacts_on_mapentry.Add(oneimpact);

    // Once quest 129 is completed or rewarded, a tile is set at 157x120, three columns from the
    // cell the entry above clears.
    oneimpact = new MapClass.mapentry_impact();
    oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded  = create_intlist(129);
    oneimpact.changes_tiles                            = true;
    oneimpact.tiles_it_sets                            = create_list("1x157x120x1x131");
    thismap.impacts_on_mapentry.Add(oneimpact);

    // Cell 131x127 is cleared by one entry that lists both 97 and 99. It is restored by two
    // separate entries, one per quest being ungiven, and both of those set the same
    // "1x131x127x1x282" string.
    oneimpact = new MapClass.mapentry_impact();
    oneimpact.quests_that_are_requirements_to_be_open  = create_intlist(97, 99);
    oneimpact.changes_tiles                            = true;
    oneimpact.tiles_it_removes                         = create_list("1x131x127");
    thismap.impacts_on_mapentry.Add(oneimpact);

    oneimpact = new MapClass.mapentry_impact();
    oneimpact.quests_that_are_requirements_to_be_ungiven  = create_intlist(97);
    oneimpact.changes_tiles                            = true;
    oneimpact.tiles_it_sets                            = create_list("1x131x127x1x282");
    thismap.impacts_on_mapentry.Add(oneimpact);

    oneimpact = new MapClass.mapentry_impact();
    oneimpact.quests_that_are_requirements_to_be_ungiven  = create_intlist(99);
    oneimpact.changes_tiles                            = true;
    oneimpact.tiles_it_sets                            = create_list("1x131x127x1x282");
    thismap.impacts_on_mapentry.Add(oneimpact);

    // Quest 106, the skull trigger's number, clears two cells that are far apart: 129x140 and
    // 134x120.
    oneimpact = new MapClass.mapentry_impact();
    oneimpact.quests_that_are_requirements_to_be_open  = create_intlist(106);
    oneimpact.changes_tiles                            = true;
    oneimpact.tiles_it_removes                         = create_list("1x129x140", "1x134x120");
    thismap.impacts_on_mapentry.Add(oneimpact);

    thismap.impacts_on_mapentry.Add(add_new_triggerstates(106, 148, 141, "skull", "on"));

    // With quest 107 open, each of sixteen cells gets a "1x...x1x36" set and loses its "7x..."
    // entry, the same pattern as the open branch of the quest 100 to 104 loop.
    oneimpact = new MapClass.mapentry_impact();
    oneimpact.quests_that_are_requirements_to_be_open  = create_intlist(107);
    oneimpact.changes_tiles                            = true;
    oneimpact.tiles_it_sets                            = create_list("1x156x142x1x36", "1x157x144x1x36", "1x159x145x1x36", "1x162x146x1x36", 
                                                                      "1x163x144x1x36", "1x164x141x1x36", "1x162x140x1x36", "1x159x139x1x36", 
                                                                      "1x157x138x1x36", "1x158x135x1x36", "1x157x132x1x36", "1x159x131x1x36", 
                                                                      "1x162x130x1x36", "1x163x132x1x36", "1x164x135x1x36", "1x165x137x1x36");
    oneimpact.tiles_it_removes                         = create_list("7x156x142", "7x157x144", "7x159x145", "7x162x146", 
                                                                      "7x163x144", "7x164x141", "7x162x140", "7x159x139", 
                                                                      "7x157x138", "7x158x135", "7x157x132", "7x159x131", 
                                                                      "7x162x130", "7x163x132", "7x164x135", "7x165x137");
    thismap.impacts_on_mapentry.Add(oneimpact);

    // Ungiven 107 restores the same sixteen cells with a "x1x35" set plus a "7x...x10x107" set per
    // cell. The cells listed here must match those in the open entry above, or the two states will
    // leave different cells changed.
    oneimpact = new MapClass.mapentry_impact();
    oneimpact.quests_that_are_requirements_to_be_ungiven   = create_intlist(107);
    oneimpact.changes_tiles                            = true;
    oneimpact.tiles_it_sets                            = create_list("1x156x142x1x35", "1x157x144x1x35", "1x159x145x1x35", "1x162x146x1x35", 
                                                                      "1x163x144x1x35", "1x164x141x1x35", "1x162x140x1x35", "1x159x139x1x35", 
                                                                      "1x157x138x1x35", "1x158x135x1x35", "1x157x132x1x35", "1x159x131x1x35", 
                                                                      "1x162x130x1x35", "1x163x132x1x35", "1x164x135x1x35", "1x165x137x1x35", 

                                                                      "7x156x142x10x107", "7x157x144x10x107", "7x159x145x10x107", "7x162x146x10x107", 
                                                                      "7x163x144x10x107", "7x164x141x10x107", "7x162x140x10x107", "7x159x139x10x107", 
                                                                      "7x157x138x10x107", "7x158x135x10x107", "7x157x132x10x107", "7x159x131x10x107", 
                                                                      "7x162x130x10x107", "7x163x132x10x107", "7x164x135x10x107", "7x165x137x10x107");
    thismap.impacts_on_mapentry.Add(oneimpact);

    // Quest 108 follows the same pattern for a separate group of thirteen cells, placed among the
    // quest 107 cells at x 158 to 163.
    oneimpact = new MapClass.mapentry_impact();
    oneimpact.quests_that_are_requirements_to_be_open  = create_intlist(108);
    oneimpact.changes_tiles                            = true;
    oneimpact.tiles_it_sets                            = create_list("1x161x144x1x36", "1x159x143x1x36", "1x162x142x1x36", "1x158x141x1x36", 
                                                                      "1x160x141x1x36", "1x160x138x1x36", "1x163x138x1x36", "1x159x137x1x36", 
                                                                      "1x162x136x1x36", "1x161x135x1x36", "1x162x134x1x36", "1x159x133x1x36", 
                                                                      "1x161x132x1x36");
    oneimpact.tiles_it_removes                         = create_list("7x161x144", "7x159x143", "7x162x142", "7x158x141", 
                                                                      "7x160x141", "7x160x138", "7x163x138", "7x159x137", 
                                                                      "7x162x136", "7x161x135", "7x162x134", "7x159x133", 
                                                                      "7x161x132");
    thismap.impacts_on_mapentry.Add(oneimpact);

    // Ungiven counterpart for the thirteen quest 108 cells; as with quest 107, its cell list has
    // to stay in step with the open entry.
    oneimpact = new MapClass.mapentry_impact();
    oneimpact.quests_that_are_requirements_to_be_ungiven   = create_intlist(108);
    oneimpact.changes_tiles                            = true;
    oneimpact.tiles_it_sets                            = create_list("1x161x144x1x35", "1x159x143x1x35", "1x162x142x1x35", "1x158x141x1x35", 
                                                                      "1x160x141x1x35", "1x160x138x1x35", "1x163x138x1x35", "1x159x137x1x35", 
                                                                      "1x162x136x1x35", "1x161x135x1x35", "1x162x134x1x35", "1x159x133x1x35", 
                                                                      "1x161x132x1x35", 

                                                                      "7x161x144x10x107", "7x159x143x10x107", "7x162x142x10x107", "7x158x141x10x107", 
                                                                      "7x160x141x10x107", "7x160x138x10x107", "7x163x138x10x107", "7x159x137x10x107", 
                                                                      "7x162x136x10x107", "7x161x135x10x107", "7x162x134x10x107", "7x159x133x10x107", 
                                                                      "7x161x132x10x107");
    thismap.impacts_on_mapentry.Add(oneimpact);

    // Quest 115 rewrites cell 128x120, the one keys_for_door8s lists with 0. This set string
    // begins with 0 instead of 1.
    oneimpact = new MapClass.mapentry_impact();
    oneimpact.quests_that_are_requirements_to_be_open  = create_intlist(115);
    oneimpact.changes_tiles                            = true;
    oneimpact.tiles_it_sets                            = create_list("0x128x120x1x36");
    oneimpact.tiles_it_removes                         = create_list("7x128x120");
    thismap.impacts_on_mapentry.Add(oneimpact);
    //end actual map entry impacts

    return thismap;
  }

  /// <summary>
  /// Builds map 76, an outdoor map with lights, teleports, two entry impacts and readable texts. It
  /// does not reset oneimpact or newchest first; each impact below is created with new before its
  /// fields are set.
  /// </summary>
  public MapClass set_map76_data()
  {
    int mapid = 76;
    
    thismap = new MapClass();

    thismap.mapid = mapid;

    thismap.is_this_a_randomised_map = false;

    thismap.is_this_outdoor_map = true;

    // Of these three maps, only map 76 sets extra_light_added.
    thismap.extra_light_added = 60;

    thismap.fight_obstacle_chances = create_intlist(0,0,0,0,0);

    thismap.music_id = 24;

    thismap.mapdisplayname = "THE CASTLE";

    // \n puts the chapter heading on its own line above the message.
    thismap.walkmessage = "CHAPTER III\nYou were young and inexperienced when you came as an apprentice to this area, and you still remember the day when the attack occured and you were all ushered into the great hall, and through the portal.";

    thismap.maptimescale = 2;

    //start lightsources
    thismap.lightsources.Add(new LightsourceClass(123, 88, 135));
    // The lights here and in the next group of ten use 135 as their third argument, apart from
    // this one, which uses 155.
    thismap.lightsources.Add(new LightsourceClass(123, 94, 155));

    thismap.lightsources.Add(new LightsourceClass(116, 105, 135));
    thismap.lightsources.Add(new LightsourceClass(121, 105, 135));
    thismap.lightsources.Add(new LightsourceClass(125, 105, 135));
    thismap.lightsources.Add(new LightsourceClass(129, 105, 135));
    thismap.lightsources.Add(new LightsourceClass(117, 98, 135));
    thismap.lightsources.Add(new LightsourceClass(107, 96, 135));
    thismap.lightsources.Add(new LightsourceClass(102, 99, 135));
    thismap.lightsources.Add(new LightsourceClass(129, 93, 135));
    thismap.lightsources.Add(new LightsourceClass(139, 93, 135));
    thismap.lightsources.Add(new LightsourceClass(144, 97, 135));


    // This group of eight, at x 137 to 164, uses 225, the highest third argument among this map's
    // lights.
    thismap.lightsources.Add(new LightsourceClass(138, 106, 225));
    thismap.lightsources.Add(new LightsourceClass(145, 106, 225));
    thismap.lightsources.Add(new LightsourceClass(138, 124, 225));
    thismap.lightsources.Add(new LightsourceClass(137, 117, 225));
    thismap.lightsources.Add(new LightsourceClass(148, 127, 225));
    thismap.lightsources.Add(new LightsourceClass(158, 127, 225));
    thismap.lightsources.Add(new LightsourceClass(164, 126, 225));
    thismap.lightsources.Add(new LightsourceClass(164, 114, 225));

    // These two sit near (153,225), the target of the UP point at (153,128), and use 125.
    thismap.lightsources.Add(new LightsourceClass(153, 229, 125));
    thismap.lightsources.Add(new LightsourceClass(145, 224, 125));
    //end lightsources
    
    //start teleportations
    thismap.teleportpoints.Add(new TeleportpointClass(146, 128, true, "DOWN", 142, 158, 77));
		// An UP/DOWN pair inside map 76: (153,128) names (153,225), and (153,225) names (153,128).
		thismap.teleportpoints.Add(new TeleportpointClass(153, 128, false, "UP", 153, 225, 76));
		thismap.teleportpoints.Add(new TeleportpointClass(153, 225, true, "DOWN", 153, 128, 76));
		// Leads to map 78 at (21,229); the DOWN point above leads to map 77 at (142,158), where
		// map 77's only teleport names (146,128) here.
		thismap.teleportpoints.Add(new TeleportpointClass(160, 128, true, "DOWN", 21, 229, 78));

		// LEAVE point to map 79; the quest 110 impact below removes tiles at 123x82, the cell next
		// to this point.
		thismap.teleportpoints.Add(new TeleportpointClass(123, 81, true, "LEAVE", 123, 109, 79));
    //end teleportations

    //start locked doors
    thismap.keys_for_door8s["136x95"] = 0;
    //end locked doors

    //start actual map entry impacts
    thismap.impacts_on_mapentry = new List<MapClass.mapentry_impact>();

    // Applies when quest 110 is rewarded; it uses the rewarded-only list, not the
    // completed_or_rewarded list used for quest 200.
    oneimpact = new MapClass.mapentry_impact();
    oneimpact.quests_that_are_requirements_to_be_rewarded  = create_intlist(110);
    oneimpact.changes_tiles                            = true;
    oneimpact.tiles_it_removes                         = create_list("2x123x82", "9x123x82");
    thismap.impacts_on_mapentry.Add(oneimpact);

    // When quest 200 is completed or rewarded, cell 88x140 loses its "1x" entry and gains "9x" and
    // "2x" sets. These are the same two prefixes that the quest 110 entry removes at 123x82.
    oneimpact = new MapClass.mapentry_impact();
    oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded  = create_intlist(200);
    oneimpact.changes_tiles                            = true;
    oneimpact.tiles_it_removes                         = create_list("1x88x140");
    oneimpact.tiles_it_sets                            = create_list("9x88x140x10x66", "2x88x140x9x53");
    thismap.impacts_on_mapentry.Add(oneimpact);
    //end actual map entry impacts

    thismap.look_texts[1] = "IT READS:\nTo be kept closed, by the order of the warden.";
    // Text keys run from 1 to 34 with no gaps. Each \n starts a new line, so the heading shows
    // above the body.
    thismap.look_texts[2] = "IT READS:\nThe hall of remembrance.";
    thismap.look_texts[3] = "IT READS:\nThe castle cellars. Stay within the lit corridors.";

    // Keys 4 to 20 share this heading line.
    thismap.look_texts[4] = "FOUNDING BRETHREN:\nAlder Quennick, Morrow Bayliss, Tobin Ashgrove, Low Brass Bellows, Orrin Castellane";
    thismap.look_texts[5] = "FOUNDING BRETHREN:\nHollis Varden, Piers Ambrook, Quillon, Nestor Gale, Rowena Thistlewood";
    thismap.look_texts[6] = "FOUNDING BRETHREN:\nCorwin Halloway, Ebbe Larkspur, Fionnlagh Drummore, Idris Penhallow, Lucan Fairweather";
    thismap.look_texts[7] = "FOUNDING BRETHREN:\nBram Oakhurst, Osric Tallow, Wendel Marrick, quillfeather9, Ansel Brightwater, Torvin Ashby";
    thismap.look_texts[8] = "FOUNDING BRETHREN:\nCassius Thorne, Merrit Vayle, Hale Duncombe, Jory Stannard, Emeric Vollan, Lorcan Hesketh";
    thismap.look_texts[9] = "FOUNDING BRETHREN:\nGideon Whitlock, Marvelstone, Ferris Oldcastle, Rhys Tamblyn, Soren Kettleby";
    thismap.look_texts[10] = "FOUNDING BRETHREN:\nUlric Penmarrow, Dorian Ketch, Barnaby Crewe, Alaric Dunmore Fenwick, Brindlemoor";
    thismap.look_texts[11] = "FOUNDING BRETHREN:\nTamsin Rook, Linus Harrowgate, Cedric Vane, Jasper Holloway, Roderick Ames, Ewan Calloway";
    thismap.look_texts[12] = "FOUNDING BRETHREN:\nBenedict Crane, Gareth Lowell, Percival Dunn, Hugh Marlowe, Alaric Dunmore Fenwick";
    thismap.look_texts[13] = "FOUNDING BRETHREN:\nLeopold Ashcombe, Oswin Tate, Aldous Pryce, Ignatius Redfern, Caspian Rowe";
    thismap.look_texts[14] = "FOUNDING BRETHREN:\nEvander K.Strand, Lysander Gault, Tobias Wren, Nullspace, Remy Fontaine, Bertram";
    thismap.look_texts[15] = "FOUNDING BRETHREN:\nMagnus Orwell, Silas Brenner, Arlo Kincaid Sr, grimcoil, Quentin Barlow, ";
    thismap.look_texts[16] = "FOUNDING BRETHREN:\nLeif Sandoval, Horace Pemberton, Anatol Rusk, Gibbonlord, Wandering Lantern Studio";
    thismap.look_texts[17] = "FOUNDING BRETHREN:\nCalder Briggs, Ambrose Whitcombe, Ned, Fletcher Holt, KQT, Owen, drquill";
    thismap.look_texts[18] = "FOUNDING BRETHREN:\nRufus Allard Brimley, Shadowknit, Declan Voss, Milo Treharne, Esteban Morales Quintero";
    thismap.look_texts[19] = "FOUNDING BRETHREN:\nRook Pembury, Willard Cato, Bennett JQ Lo, Ivo Hartnell, Lyle DuMarche";
    thismap.look_texts[20] = "FOUNDING BRETHREN:\nNolan Fairbanks, Tristan Okonkwo, Gilbert Ashdown, Lucien Barrow, Plonkus";
    thismap.look_texts[21] = "<TAG READS>:\nTobiah was ere";
    thismap.look_texts[22] = "www.soundsmith.example";
    thismap.look_texts[23] = "<a small note:>\nMay some financial burden be taken off you.\n<your purse feels lighter>";
    // Keys 24 to 33 share this two-line heading.
    thismap.look_texts[24] = "PERSONAL\nTHANKYOU TO:\nHarlan Quist";
    thismap.look_texts[25] = "PERSONAL\nTHANKYOU TO:\nElias Thornbury";
    thismap.look_texts[26] = "PERSONAL\nTHANKYOU TO:\nConrad Pell";
    thismap.look_texts[27] = "PERSONAL\nTHANKYOU TO:\nReuben Askew 'Vortexa'";
    thismap.look_texts[28] = "PERSONAL\nTHANKYOU TO:\nPale wanderer";
    thismap.look_texts[29] = "PERSONAL\nTHANKYOU TO:\nDamon Kettering";
    thismap.look_texts[30] = "PERSONAL\nTHANKYOU TO:\nEverett Lindqvist";
    thismap.look_texts[31] = "PERSONAL\nTHANKYOU TO:\nOrlaith Venmire";
    thismap.look_texts[32] = "PERSONAL\nTHANKYOU TO:\nTheodore (Teddy) Harwick";
    thismap.look_texts[33] = "PERSONAL\nTHANKYOU TO:\nCallum R.";
    thismap.look_texts[34] = "<TAG READS>:\nHarbor Town Hank is taking a smoke break, be back at 4:20, peace y'all";

    return thismap;
  }

  /// <summary>
  /// Builds map 77, an outdoor hall with twelve lights, one teleport back to map 76 at (146,128),
  /// twelve look texts and an empty entry-impact list.
  /// </summary>
  public MapClass set_map77_data()
  {
    int mapid = 77;
    
    thismap = new MapClass();

    thismap.mapid = mapid;

    thismap.is_this_a_randomised_map = false;

    thismap.is_this_outdoor_map = true;

    thismap.fight_obstacle_chances = create_intlist(0,0,0,0,0);

    thismap.music_id = 22;

    thismap.mapdisplayname = "HALL OF REMEMBRANCE";

    thismap.walkmessage = "This hall has been the topic of many history lessons and old folk songs. It honors a group of knights from several hundred years ago.";

    thismap.maptimescale = 2;

    //start lightsources
    thismap.lightsources.Add(new LightsourceClass(140, 156, 135));
    // The lights form a 4 by 3 grid, with x 140, 146, 152 and 158 on rows 156, 150 and 144, all
    // using 135.
    thismap.lightsources.Add(new LightsourceClass(146, 156, 135));
    thismap.lightsources.Add(new LightsourceClass(152, 156, 135));
    thismap.lightsources.Add(new LightsourceClass(158, 156, 135));

    thismap.lightsources.Add(new LightsourceClass(140, 150, 135));
    thismap.lightsources.Add(new LightsourceClass(146, 150, 135));
    thismap.lightsources.Add(new LightsourceClass(152, 150, 135));
    thismap.lightsources.Add(new LightsourceClass(158, 150, 135));

    thismap.lightsources.Add(new LightsourceClass(140, 144, 135));
    thismap.lightsources.Add(new LightsourceClass(146, 144, 135));
    thismap.lightsources.Add(new LightsourceClass(152, 144, 135));
    thismap.lightsources.Add(new LightsourceClass(158, 144, 135));
    //end lightsources

    //start teleportations
		thismap.teleportpoints.Add(new TeleportpointClass(142, 158, true, "UP", 146, 128, 76));
    //end teleportations

    //start actual map entry impacts
    thismap.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
    //end actual map entry impacts

    thismap.look_texts[1] = "\nSir Aldric Vellum\n";
    // Each name is wrapped in \n on both sides, which puts a blank line above and below it; keys
    // run from 1 to 12.
    thismap.look_texts[2] = "\nLady Merriwen Tocksbury\n";
    thismap.look_texts[3] = "\nHesperon\n";
    thismap.look_texts[4] = "\nTorvald\n";
    thismap.look_texts[5] = "\nSir Edmund Ravel Stroud\n";
    thismap.look_texts[6] = "\nVor Talmerik\n";
    thismap.look_texts[7] = "\nBellomir\n";
    thismap.look_texts[8] = "\nGrund of the Fen\n";
    thismap.look_texts[9] = "\nLord Ovarth of Kellmoor\n";
    thismap.look_texts[10] = "\nStenhal\n";
    thismap.look_texts[11] = "\nOSSRIK the BOLD\n";
    thismap.look_texts[12] = "\nCorentin\n";

    return thismap;
}
}
