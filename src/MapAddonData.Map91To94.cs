/*
 * Builds the fixed definitions of four maps, ids 91 to 94: an outdoor snowy valley, an indoor
 * catacomb, an outdoor mountain path and an outdoor camp. Each method creates a new MapClass and
 * fills in its header fields, light sources, monster spawners, teleport points, loot slots,
 * map-entry impacts and look texts, then returns it; none of the results are cached. Teleport
 * points link these maps in both directions (91 with 92 and 94, 93 with 94), so a destination
 * coordinate in one method has to match a source coordinate in another. The methods for maps 91
 * and 94 build their impacts in the class-level oneimpact, and the method for map 93 builds its
 * chest in the class-level newchest, so those fields are overwritten on every call.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public partial class MapAddonData
{
	/// <summary>
	/// Builds map 91, an outdoor, non-randomised map. Its loot goes in find slots 1 to 4, and five
	/// entry impacts depend on quests 210, 209 and 180.
	/// </summary>
	public MapClass set_map91_data()
	{

		// local_MapId is only copied into mapid; the teleport destinations below still write 91
		// literally.
		int local_MapId = 91;			
		MapClass.loot_specs tempspecs = new MapClass.loot_specs();			
		MapClass tempmap = new MapClass();

		tempmap.mapid = local_MapId;
		tempmap.is_this_a_randomised_map = false;
		tempmap.is_this_outdoor_map = true;
		tempmap.fight_obstacle_chances = create_intlist (new int[] {130, 0, 0, 20, 0});
		tempmap.music_id = 0;
		tempmap.mapdisplayname = "ICY VALLEY";
		tempmap.walkmessage = "You remember this icy cold passage, with the snowy valley in the north of it, and the time it takes to traverse this vast landscape to reach the old hidden entrance to the castle depths.";
		tempmap.maptimescale = 10;
		
		// (25,25) is also the source tile of the first teleport point, the ENTER to map 78, so the
		// entrance light sits on that exit. Moving one without the other separates them.
		tempmap.lightsources.Add (new LightsourceClass(25,25,85));//entrance
		tempmap.lightsources.Add (new LightsourceClass(229,151,85));//left tower
		tempmap.lightsources.Add (new LightsourceClass(235,151,85));//right tower
		
		tempmap.monsterspawners.Add(new MonsterSpawnerClass ("spare ice demons", 126, 178, "ice demon", 1,1, 60,40, 1,1, 91, 20,20, 45,45, 5, 4, 5, 4));
		// Eight spawners share the label "unl ice beasts" and differ only in position. The last
		// three also differ in the final four arguments (20,3,20,3 instead of 50,4,50,4), so the
		// label alone does not identify an entry.
		tempmap.monsterspawners.Add(new MonsterSpawnerClass ("unl ice beasts", 100, 170, "ice beast", 51,51, 60,40, 1,1, 9999, 15,15, 45,45, 50, 4, 50, 4));
		tempmap.monsterspawners.Add(new MonsterSpawnerClass ("unl ice beasts", 80, 156, "ice beast", 51,51, 60,40, 1,1, 9999, 15,15, 45,45, 50, 4, 50, 4));
		tempmap.monsterspawners.Add(new MonsterSpawnerClass ("unl ice beasts", 95, 136, "ice beast", 51,51, 60,40, 1,1, 9999, 15,15, 45,45, 50, 4, 50, 4));
		tempmap.monsterspawners.Add(new MonsterSpawnerClass ("unl ice beasts", 151, 170, "ice beast", 51,51, 60,40, 1,1, 9999, 15,15, 45,45, 50, 4, 50, 4));
		tempmap.monsterspawners.Add(new MonsterSpawnerClass ("unl ice beasts", 142, 192, "ice beast", 51,51, 60,40, 1,1, 9999, 15,15, 45,45, 50, 4, 50, 4));
		tempmap.monsterspawners.Add(new MonsterSpawnerClass ("unl ice beasts", 99, 78, "ice beast", 51,51, 60,40, 1,1, 9999, 15,15, 45,45, 20, 3, 20, 3));
		tempmap.monsterspawners.Add(new MonsterSpawnerClass ("unl ice beasts", 141, 92, "ice beast", 51,51, 60,40, 1,1, 9999, 15,15, 45,45, 20, 3, 20, 3));
		tempmap.monsterspawners.Add(new MonsterSpawnerClass ("unl ice beasts", 170, 125, "ice beast", 51,51, 60,40, 1,1, 9999,  15,15, 45,45, 20, 3, 20, 3));
		
		tempmap.monsterspawners.Add(new MonsterSpawnerClass ("aco_once", 232, 155, "frost acolyte and troll", 3,3, 60,50, 1,1, 1,  1,1, 45,45, 999, 0, 999, 0));
		// The "once" and "unl" ice titan spawners sit at neighbouring tiles, (67,51) and (61,52),
		// with the same monster type and identical arguments except the label, the tenth argument
		// and the final four.
		tempmap.monsterspawners.Add(new MonsterSpawnerClass ("ice titan_once", 67, 51, "ice titan", 3,3, 60,50, 1,1, 1,  10,10, 45,45, 999, 0, 999, 0));
		tempmap.monsterspawners.Add(new MonsterSpawnerClass ("ice titan_unl", 61, 52, "ice titan", 3,3, 60,50, 1,1, 999,  10,10, 45,45, 15, 0, 15, 0));
		
		tempmap.monsterspawners.Add(new MonsterSpawnerClass ("unl griffins", 223, 223, "many griffins", 1,1, 50,30, 1,1, 9999,  27,27, 45,45, 39, 4, 39, 4));
		tempmap.monsterspawners.Add(new MonsterSpawnerClass ("unl griffins", 229, 223, "many griffins", 1,1, 50,30, 1,1, 9999,  27,27, 45,45, 39, 4, 39, 4));		
		// This spawner and the "ONE griffin" entry below it are on adjacent tiles, (42,191) and
		// (41,192), and use the same monster type.
		tempmap.monsterspawners.Add(new MonsterSpawnerClass ("unl griffins", 42, 191, "many griffins", 1,1, 50,30, 1,1, 9999,  27,27, 45,45, 39, 4, 39, 4));		
		tempmap.monsterspawners.Add(new MonsterSpawnerClass ("ONE griffin ", 41, 192, "many griffins", 1,1, 50,30, 1,1, 1,  27,27, 45,45, 999, 4, 999, 4));	
		tempmap.monsterspawners.Add(new MonsterSpawnerClass ("ONE griffin ", 55, 84, "many griffins", 1,1, 50,30, 1,1, 1,  27,27, 45,45, 999, 4, 999, 4));			
		//asign the teleport points;

		tempmap.teleportpoints.Add (new TeleportpointClass(25, 25, true, "ENTER", 116, 162, 78));
		// Pairs with map 94's LEAVE at (216,43), which returns to this tile. Changing either
		// coordinate pair means changing the other as well.
		tempmap.teleportpoints.Add (new TeleportpointClass(216, 43, true, "ENTER", 100, 150, 94));
		// Pairs with map 92's LEAVE at (48,95), which returns here to (33,80).
		tempmap.teleportpoints.Add (new TeleportpointClass(33, 80, true, "DOWN", 48, 95, 92));//indoor...	
		// This point and the next one form an in-map round trip: (217,128) leads to (232,140), and
		// (232,140) leads back to (217,128), both on map 91.
		tempmap.teleportpoints.Add (new TeleportpointClass(217, 128, false, "ENTER", 232, 140, 91));//indoor...				
		tempmap.teleportpoints.Add (new TeleportpointClass(232, 140, false, "LEAVE", 217, 128, 91));//indoor...	
		
		
		// The loot_specs from the declaration is replaced here before use. Every slot gets a newly
		// constructed object before its fields are set.
		tempspecs = new MapClass.loot_specs ();
		tempspecs.difficulty_to_get = 20;
		tempspecs.min_rdm_items = 6;
		tempspecs.max_rdm_items = 8;	
		// The codes "mo", "ex" and "ge" each appear twice: first with 950, 5140 and 100, then
		// again with 2950, 25140 and 10.
		tempspecs.rdm_itemspecs.Add (new Lootclass (-1, "random", "mo", "good", "random", "random", "all", 950, 5140, 100));
		tempspecs.rdm_itemspecs.Add (new Lootclass (-1, "random", "ex", "good", "random", "random", "all", 950, 5140, 100));
		tempspecs.rdm_itemspecs.Add (new Lootclass (-1, "random", "ge", "good", "random", "random", "all", 950, 5140, 100));
		tempspecs.rdm_itemspecs.Add (new Lootclass (-1, "random", "mo", "good", "random", "random", "all", 2950, 25140, 10));
		tempspecs.rdm_itemspecs.Add (new Lootclass (-1, "random", "ex", "good", "random", "random", "all", 2950, 25140, 10));
		tempspecs.rdm_itemspecs.Add (new Lootclass (-1, "random", "ge", "good", "random", "random", "all", 2950, 25140, 10));		
		tempspecs.min_gold = 0;
		tempspecs.max_gold = 0;
		tempspecs.minorspellbooks_chance =0;
		tempspecs.minorinsignia_chance = 10000;
		// Slot 1 is the first of the find slots this map fills; the same index is reused by the
		// other methods for their own maps.
		tempmap.rdmfind_specifics [1] = tempspecs;

		
		tempspecs = new MapClass.loot_specs ();
		tempspecs.difficulty_to_get = 2;
		tempspecs.min_rdm_items = 2;
		tempspecs.max_rdm_items = 2;	
		tempspecs.rdm_itemspecs.Add (new Lootclass (-1, "random", "mo", "good", "random", "random", "all", 950, 5140, 100));
		// Slot 2 mixes one random spec with one fixed item: item 73, a "staff" with "snowy" in its
		// fifth field.
		tempspecs.fixed_itemfinds.Add (new Lootclass (73, "staff", "any", "<blank>", "snowy", "<blank>", "all", 950, 995140, 100));	
		tempspecs.min_gold = 0;
		tempspecs.max_gold = 0;
		tempspecs.minorspellbooks_chance =10000;
		tempspecs.minorinsignia_chance = 0;
		tempmap.rdmfind_specifics [2] = tempspecs;
		
		tempspecs = new MapClass.loot_specs ();
		tempspecs.difficulty_to_get = 2;
		tempspecs.min_rdm_items = 2;
		tempspecs.max_rdm_items = 2;	
		tempspecs.rdm_itemspecs.Add (new Lootclass (-1, "random", "any", "good", "random", "random", "all", 950, 5140, 100));
		// Fixed item 191 in slot 3 has "<blank>" in all three text fields after "any", unlike the
		// staff in slot 2.
		tempspecs.fixed_itemfinds.Add (new Lootclass (191, "armor", "any", "<blank>", "<blank>", "<blank>", "all", 950, 95140, 100));	
		tempspecs.min_gold = 0;
		tempspecs.max_gold = 0;
		tempspecs.minorspellbooks_chance =0;
		tempspecs.minorinsignia_chance = 10000;
		tempmap.rdmfind_specifics [3] = tempspecs;
		
		tempspecs = new MapClass.loot_specs ();
		tempspecs.difficulty_to_get = 4;
		tempspecs.min_rdm_items = 2;
		tempspecs.max_rdm_items = 3;	
		tempspecs.rdm_itemspecs.Add (new Lootclass (-1, "random", "mo", "good", "random", "random", "all", 950, 9140, 100));
		tempspecs.min_gold = 0;
		tempspecs.max_gold = 0;
		tempspecs.minorspellbooks_chance =0;
		tempspecs.minorinsignia_chance = 0;
		tempmap.rdmfind_specifics [4] = tempspecs;




		// Replaces whatever list the new MapClass had with an empty one, so only the five entries
		// below are present on map 91.
		tempmap.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
		
		//nobody else can get cloak quest before ng, also male dwardley intro upon map enter
		oneimpact = new MapClass.mapentry_impact();			
		// oneimpact is not a local here; each block assigns it a new mapentry_impact before
		// filling it. This entry requires quest 210 to be ungiven and also starts 210, so once it
		// has started the quest its own requirement no longer holds.
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist (new int[] {210});
		oneimpact.quests_this_starts = create_intlist (new int[] {210});		
		tempmap.impacts_on_mapentry.Add (oneimpact);		
		
		
		//if nguyen die, after helping him, the tile next to ng is replaced
		oneimpact = new MapClass.mapentry_impact();				
		// This entry needs 210 completed or rewarded and 209 not completed or rewarded. The next
		// three entries all need 209 completed or rewarded, so this one and those cannot both meet
		// their conditions on the same entry.
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist (new int[] {210});
		oneimpact.quests_that_are_requirements_to_be_NOT_completed_or_rewarded = create_intlist (new int[] {209});
		oneimpact.changes_tiles = true;
		// This tile string and the first string of the next three entries are identical up to the
		// last segment ("…x60" here, "…x61" there).
		oneimpact.tiles_it_sets = create_list (new string[] {"9x189x136x10x60"});
		tempmap.impacts_on_mapentry.Add (oneimpact);
		
		//North map connection blocked by ARKAN when quest for clientc is not rewarded 
		oneimpact = new MapClass.mapentry_impact();				
		// This entry and the next two are identical except for the state required of quest 180:
		// ungiven, open, or completed but unrewarded. Repeating the entry is how the same two tile
		// strings are tied to any of those three states.
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist (new int[] {209});
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist (new int[] {180});
		oneimpact.changes_tiles = true;
		oneimpact.tiles_it_sets = create_list (new string[] {"9x189x136x10x61", "2x189x136x9x355"});
		tempmap.impacts_on_mapentry.Add (oneimpact);
		
		oneimpact = new MapClass.mapentry_impact();				
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist (new int[] {209});
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[] {180});
		oneimpact.changes_tiles = true;
		oneimpact.tiles_it_sets = create_list (new string[] {"9x189x136x10x61", "2x189x136x9x355"});
		tempmap.impacts_on_mapentry.Add (oneimpact);			
		
		oneimpact = new MapClass.mapentry_impact();				
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist (new int[] {209});
		oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist (new int[] {180});
		oneimpact.changes_tiles = true;
		oneimpact.tiles_it_sets = create_list (new string[] {"9x189x136x10x61", "2x189x136x9x355"});
		tempmap.impacts_on_mapentry.Add (oneimpact);
		
	




		// Look texts fill indices 1 to 3. "\n" splits a text into separate lines.
		tempmap.look_texts[1] = "N - icy valley\nE - green valley\nW - castle";
		tempmap.look_texts[2] = "<The glyph indicates that you cannot pass.  Its power seems to come from a deity rather than a wielder of magic.>";
		tempmap.look_texts[3] = "Reunite me with TROLLOLOL and I will be an ally.\n-Keith";	
		

		return tempmap;
		
	}//end set_map91_data							
	
	
	
	
	/// <summary>
	/// Builds map 92, an indoor, non-randomised map. It fills find slots 1 to 5, has a long chain
	/// of UP/DOWN teleport pairs, and has an empty impact list.
	/// </summary>
	public MapClass set_map92_data()
	{

		int local_MapId = 92;			
		MapClass.loot_specs tempspecs = new MapClass.loot_specs();			
		MapClass tempmap = new MapClass();

		tempmap.mapid = local_MapId;
		tempmap.is_this_a_randomised_map = false;
		tempmap.is_this_outdoor_map = false;
		tempmap.fight_obstacle_chances = create_intlist (new int[] {350, 90, 0, 50, 10});
		tempmap.music_id = 16;
		tempmap.mapdisplayname = "CATACOMBS";
		tempmap.walkmessage = "The air is thick from dust, decay and mold and the ground seems slippery and cold. You remember this place is huge.";
		tempmap.maptimescale = 5;
		
		// The light sits on (208,172), the source tile of the ENTER teleport to map 95.
		tempmap.lightsources.Add (new LightsourceClass(208,172,115));//entrance
		
		// The first five spawners cluster between (139,196) and (163,208), around the single
		// "slime god" at (144,200). Three more slime spawners sit near (131–151, 124–131).
		tempmap.monsterspawners.Add (new MonsterSpawnerClass ("3x slimes", 163, 199, "pest slimes", 51,51, 60,45, 1,1, 3,  19,19, 55,55, 45, 3, 45, 3));
		tempmap.monsterspawners.Add (new MonsterSpawnerClass ("3x slimes", 146, 196, "pest slimes", 51,51, 60,45, 1,1, 3,  19,19, 55,55, 45, 3, 45, 3));
		tempmap.monsterspawners.Add (new MonsterSpawnerClass ("3x slimes", 139, 207, "pest slimes", 51,51, 60,45, 1,1, 3,  19,19, 55,55, 45, 3, 45, 3));
		tempmap.monsterspawners.Add (new MonsterSpawnerClass ("unl slimes", 143, 208, "pest slimes", 51,51, 60,45, 1,1, 9999,  19,19, 55,55, 45, 3, 45, 3));
		tempmap.monsterspawners.Add (new MonsterSpawnerClass ("slime god", 144, 200, "Nosos", 51,51, 60,45, 1,1, 1,  19,19, 55,55, 999, 3, 999, 3));
	
		tempmap.monsterspawners.Add (new MonsterSpawnerClass ("3x slimes", 146, 131, "pest slimes", 51,51, 60,45, 1,1, 3,  19,19, 55,55, 45, 3, 45, 3));
		tempmap.monsterspawners.Add (new MonsterSpawnerClass ("3x slimes", 151, 124, "pest slimes", 51,51, 60,45, 1,1, 3,  19,19, 55,55, 45, 3, 45, 3));
		tempmap.monsterspawners.Add (new MonsterSpawnerClass ("unl slimes", 131, 124, "pest slimes", 51,51, 60,45, 1,1, 9999,  19,19, 55,55, 45, 3, 45, 3));
		
		// Exit to map 78 at (115,155); map 91's first teleport enters map 78 at (116,162), a
		// different tile.
		tempmap.teleportpoints.Add (new TeleportpointClass(42, 211,true, "LEAVE", 115, 155, 78));
		
		tempmap.teleportpoints.Add (new TeleportpointClass(208, 172,true, "ENTER", 125, 50, 95));				
		// This point and the next one form a round trip between (208,161) and (204,120) on this
		// map.
		tempmap.teleportpoints.Add (new TeleportpointClass(208, 161, false, "UP", 204, 120, 92));				
		tempmap.teleportpoints.Add (new TeleportpointClass(204, 120,false, "DOWN", 208, 161, 92));	
		
		// From here on, each pair moves 5 tiles along row 95. For example, UP at (99,95) lands on
		// (94,95), and DOWN at (94,95) returns to (99,95). The source tiles step down by 8 each
		// pair: 99, 91, 83, … 59. The chain ends at (54,95), near the LEAVE tile at (48,95).
		tempmap.teleportpoints.Add (new TeleportpointClass(102, 100, false, "UP", 102, 95, 92));								
		tempmap.teleportpoints.Add (new TeleportpointClass(102, 95,false, "DOWN", 102, 100, 92));	
		tempmap.teleportpoints.Add (new TeleportpointClass(99, 95, false, "UP", 94, 95, 92));								
		tempmap.teleportpoints.Add (new TeleportpointClass(94, 95,false, "DOWN", 99, 95, 92));	
		tempmap.teleportpoints.Add (new TeleportpointClass(91, 95, false, "UP", 86, 95, 92));								
		tempmap.teleportpoints.Add (new TeleportpointClass(86, 95,false, "DOWN", 91, 95, 92));
		tempmap.teleportpoints.Add (new TeleportpointClass(83, 95, false, "UP", 78, 95, 92));								
		tempmap.teleportpoints.Add (new TeleportpointClass(78, 95,false, "DOWN", 83, 95, 92));	
		tempmap.teleportpoints.Add (new TeleportpointClass(75, 95, false, "UP", 70, 95, 92));								
		tempmap.teleportpoints.Add (new TeleportpointClass(70, 95,false, "DOWN", 75, 95, 92));	
		tempmap.teleportpoints.Add (new TeleportpointClass(67, 95, false, "UP", 62, 95, 92));								
		tempmap.teleportpoints.Add (new TeleportpointClass(62, 95,false, "DOWN", 67, 95, 92));	
		tempmap.teleportpoints.Add (new TeleportpointClass(59, 95, false, "UP", 54, 95, 92));								
		tempmap.teleportpoints.Add (new TeleportpointClass(54, 95,false, "DOWN", 59, 95, 92));	
		
		// Pairs with map 91's DOWN at (33,80), which lands on this tile.
		tempmap.teleportpoints.Add (new TeleportpointClass(48, 95,true, "LEAVE", 33, 80, 91));
		
		
		// Slot 1 and slot 5 use the same gold range (10 to 1200) and spellbook chance (800). They
		// differ in difficulty_to_get only by being equal at 10, and they differ in item counts,
		// the random spec's ranges and the insignia chance (1200 vs 3200).
		tempspecs = new MapClass.loot_specs ();
		tempspecs.difficulty_to_get = 10;
		tempspecs.min_rdm_items = 1;
		tempspecs.max_rdm_items = 2;	
		tempspecs.rdm_itemspecs.Add (new Lootclass (-1, "random", "any", "good", "random", "random", "all", 250, 4140, 100));
		tempspecs.min_gold = 10;
		tempspecs.max_gold = 1200;
		tempspecs.minorspellbooks_chance = 800;
		tempspecs.minorinsignia_chance = 1200;
		tempmap.rdmfind_specifics [1] = tempspecs;
		
		tempspecs = new MapClass.loot_specs ();
		tempspecs.difficulty_to_get = 23;
		// Both random-item counts and both gold values are zero, so the fixed staff (item 65,
		// "toxic") is the only loot set in slot 2.
		tempspecs.min_rdm_items = 0;
		tempspecs.max_rdm_items = 0;	
		tempspecs.fixed_itemfinds.Add (new Lootclass (65, "staff", "any", "<blank>", "toxic", "<blank>", "all", 1950, 85140, 10));
		tempspecs.min_gold = 0;
		tempspecs.max_gold = 0;
		tempspecs.minorspellbooks_chance =0;
		tempspecs.minorinsignia_chance = 0;
		tempmap.rdmfind_specifics [2] = tempspecs;
		
		tempspecs = new MapClass.loot_specs ();
		tempspecs.difficulty_to_get = 3;
		tempspecs.min_rdm_items = 2;
		tempspecs.max_rdm_items = 3;	
		tempspecs.rdm_itemspecs.Add (new Lootclass (-1, "random", "wi", "good", "random", "random", "all", 550, 8140, 100));
		// The fixed belt, item 278, is the only fixed item here with all three text fields filled:
		// "<blank>", "flashing" and "of energy".
		tempspecs.fixed_itemfinds.Add (new Lootclass (278, "belt", "any", "<blank>", "flashing", "of energy", "all", 1950, 285140, 10));
		tempspecs.min_gold = 0;
		tempspecs.max_gold = 0;
		tempspecs.minorspellbooks_chance =10000;
		tempspecs.minorinsignia_chance = 0;
		tempmap.rdmfind_specifics [3] = tempspecs;
		
		tempspecs = new MapClass.loot_specs ();
		tempspecs.difficulty_to_get = 3;
		tempspecs.min_rdm_items = 2;
		tempspecs.max_rdm_items = 3;	
		tempspecs.rdm_itemspecs.Add (new Lootclass (-1, "random", "mm", "good", "random", "random", "all", 550, 8140, 100));
		tempspecs.fixed_itemfinds.Add (new Lootclass (142, "ranged", "any", "<blank>", "<blank>", "<blank>", "all", 1950, 285140, 10));
		// Slot 4 is the only slot on this map whose gold range starts above 10: from 600 to 1200.
		tempspecs.min_gold = 600;
		tempspecs.max_gold = 1200;
		tempspecs.minorspellbooks_chance =0;
		tempspecs.minorinsignia_chance = 0;
		tempmap.rdmfind_specifics [4] = tempspecs;
		
		tempspecs = new MapClass.loot_specs ();
		tempspecs.difficulty_to_get = 10;
		tempspecs.min_rdm_items = 2;
		tempspecs.max_rdm_items = 3;	
		tempspecs.rdm_itemspecs.Add (new Lootclass (-1, "random", "any", "good", "random", "random", "all", 850, 4140, 100));
		tempspecs.min_gold = 10;
		tempspecs.max_gold = 1200;
		tempspecs.minorspellbooks_chance = 800;
		tempspecs.minorinsignia_chance = 3200;
		tempmap.rdmfind_specifics [5] = tempspecs;
		
		
		
		// Reset to an empty list and left empty, so map 92 has no entry impacts.
		tempmap.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
		

		// These three texts fill indices 1 to 3, matching the index range used on the other maps.
		tempmap.look_texts[1] = "Unstable walls, water stream. STAY OUT! ";
		tempmap.look_texts[2] = "In case someone needs to come after me, I could not open the door, I am trying further down the stream. signed: JAIMAR";
		tempmap.look_texts[3] = "I have ventured through the rubble. There is something there. signed: JAIMAR";	
		
		return tempmap;
		
	}//end set_map92_data				
		
	
	
	
	/// <summary>
	/// Builds map 93, an outdoor map. It fills find slot 1 and chest slot 1, and it adds two entry
	/// impacts to the list MapClass starts with rather than a freshly created one.
	/// </summary>
	public MapClass set_map93_data()
	{

		int local_MapId = 93;			
		MapClass.loot_specs tempspecs = new MapClass.loot_specs();			
		MapClass tempmap = new MapClass();
		// This first instance is never filled; it is replaced at the first impact block before
		// anything is set.
		MapClass.mapentry_impact oneimpact1 = new MapClass.mapentry_impact();

		tempmap.mapid = local_MapId;
		tempmap.is_this_a_randomised_map = false;
		tempmap.is_this_outdoor_map = true;
		tempmap.fight_obstacle_chances = create_intlist (new int[] {100, 10, 0, 20, 0});
		tempmap.music_id = 22;
		tempmap.mapdisplayname = "MOUNTAIN PATH";
		tempmap.walkmessage = "The dominant presence of raw nature and mountain ranges is calming. Although even here you see signs of occassional fierce battles. The rogue guards seem to have abandoned their posts a long time ago.";
		tempmap.maptimescale = 10;
		
		// The entrance light is at (132,208), the source of this map's in-map ENTER teleport to
		// (210,40).
		tempmap.lightsources.Add (new LightsourceClass(132,208,65));//entrance
		tempmap.lightsources.Add (new LightsourceClass(209,54,225));//towers
		
		tempmap.monsterspawners.Add (new MonsterSpawnerClass ("evil ranger", 60, 160, "evil ranger", 400,400, 99,30, 1,1, 1,  20,20, 75,75, 999, 2, 999, 3));
		
		// The three "arctodus_unl" entries share every argument except position. The two
		// "arctodus_single" entries below them sit three tiles apart on row 95.
		tempmap.monsterspawners.Add (new MonsterSpawnerClass ("arctodus_unl", 36, 174, "arctodus", 400,400, 99,30, 1,1,99999,  20,20, 75,75, 40, 2, 120, 3));
		tempmap.monsterspawners.Add (new MonsterSpawnerClass ("arctodus_unl", 127, 159, "arctodus", 400,400, 99,30, 1,1, 99999,  20,20, 75,75, 40, 2, 120, 3));
		tempmap.monsterspawners.Add (new MonsterSpawnerClass ("arctodus_unl", 199, 176, "arctodus", 400,400, 99,30, 1,1,99999,  20,20, 75,75, 40, 2, 120, 3));
		
		tempmap.monsterspawners.Add (new MonsterSpawnerClass ("arctodus_single", 74, 95, "arctodus", 400,400, 99,30, 1,1,1,  20,20, 75,75, 999, 2, 999, 3));
		tempmap.monsterspawners.Add (new MonsterSpawnerClass ("arctodus_single", 77, 95, "arctodus", 400,400, 99,30, 1,1,1,  20,20, 75,75, 999, 2, 999, 3));
		
		
		// This spawner and the "ONE griffin" entry are on vertically adjacent tiles, (155,218) and
		// (155,217).
		tempmap.monsterspawners.Add (new MonsterSpawnerClass ("unl griffins", 155, 218, "many griffins", 1,1, 50,30, 1,1, 9999,  27,27, 45,45, 39, 4, 39, 4));
		tempmap.monsterspawners.Add (new MonsterSpawnerClass ("ONE griffin ", 155, 217, "many griffins", 1,1, 50,30, 1,1, 1,  27,27, 45,45, 999, 4, 999, 4));
		tempmap.monsterspawners.Add (new MonsterSpawnerClass ("unl griffins", 76, 208, "many griffins", 1,1, 50,30, 1,1, 9999,  27,27, 45,45, 39, 4, 39, 4));
		
		
		// The ROC spawner at (162,222) is a few tiles from the griffin pair at (155,217–218).
		tempmap.monsterspawners.Add (new MonsterSpawnerClass ("the ROC", 162, 222, "ROC", 400,400,99,30,  1,1, 1, 20,20, 75,75,999, 1,999,1));
		
		//asign the teleport points;

		tempmap.teleportpoints.Add (new TeleportpointClass(22, 228,true, "ENTER",216,119,94));		
		// Enters map 102 at (125,50); map 92's ENTER goes to map 95 at the same coordinates, so
		// only the map id tells the two apart.
		tempmap.teleportpoints.Add (new TeleportpointClass(110, 194,true, "ENTER",125,50,102));		
		
		// Round trip inside map 93: (132,208) leads to (210,40) and back.
		tempmap.teleportpoints.Add (new TeleportpointClass(132, 208,false, "ENTER",210,40,93));		
		tempmap.teleportpoints.Add (new TeleportpointClass(210, 40,false, "LEAVE",132,208,93));	

		// Leads to map 81 at (210,219); there is no matching return point among these four maps.
		tempmap.teleportpoints.Add (new TeleportpointClass(78, 158,true, "SOUTH",210,219,81));		
		
		//pois to other maps or submaps
		tempmap.teleportpoints.Add (new TeleportpointClass(88, 230,true, "ENTER",186,133,31));
		
		// A second in-map round trip, between (56,163) and (56,101).
		tempmap.teleportpoints.Add (new TeleportpointClass(56, 163,false, "ENTER",56,101,93));
		tempmap.teleportpoints.Add (new TeleportpointClass(56, 101,false, "LEAVE",56,163,93));
		
		//chest code
		tempspecs = new MapClass.loot_specs ();
		// Slot 1 spawns random items with code "kn" plus 1000 to 2000 gold.
		tempspecs.difficulty_to_get = 10;
		tempspecs.min_rdm_items = 2;
		tempspecs.max_rdm_items = 2;	
		tempspecs.rdm_itemspecs.Add (new Lootclass (-1, "random", "kn", "good", "random", "random", "all", 2950, 11140, 100)); 
		tempspecs.min_gold = 1000;
		tempspecs.max_gold = 2000;
		tempspecs.minorspellbooks_chance =10000;
		tempspecs.minorinsignia_chance = 0;
		tempmap.rdmfind_specifics [1] = tempspecs;
		
		// newchest is a class-level field, not a local. Its loot goes to chest_specifics rather
		// than rdmfind_specifics, so chest slot 1 and find slot 1 are separate.
		newchest = new MapClass.loot_specs ();
		newchest.difficulty_to_get = 27;
		newchest.min_rdm_items = 4;
		newchest.max_rdm_items = 5;
		newchest.rdm_itemspecs.Add (new Lootclass (-1, "random", "any", "random", "random", "random", "all", 2850, 22700, 100));
		newchest.min_gold = 0;
		newchest.max_gold = 0;
		newchest.minorspellbooks_chance = 0;
		newchest.minorinsignia_chance = 0;
		tempmap.chest_specifics [1] = newchest;
		
		
		// Sets two tile strings when quest 29 is open. Their coordinate segments (209,51) lie near
		// the "towers" light at (209,54).
		oneimpact1 = new MapClass.mapentry_impact();			
		oneimpact1.quests_that_are_requirements_to_be_open = create_intlist (new int[] {29});
		oneimpact1.changes_tiles = true;
		oneimpact1.tiles_it_sets = create_list (new string[] {"2x209x51x9x11", "9x209x51x10x64"});
		tempmap.impacts_on_mapentry.Add (oneimpact1);
		
		// Same pattern as quest 210 on map 91: the entry requires 217 ungiven and starts 217, so
		// its own requirement fails once it has run.
		oneimpact1 = new MapClass.mapentry_impact();			
		oneimpact1.quests_that_are_requirements_to_be_ungiven = create_intlist (new int[] {217});
		oneimpact1.quests_this_starts = create_intlist (new int[] {217});
		tempmap.impacts_on_mapentry.Add (oneimpact1);
		
		
		
		// "\n" separates the four direction lines of this sign.
		tempmap.look_texts[1] = "<WEST>Icy path\n<SOUTH>The Valley\n<NORTH>Keep of Duke Merath\n<EAST>The old mines";
		tempmap.look_texts[2] = "<you cannot make out any readable words, it has been scratched off>";
		tempmap.look_texts[3] = "<you can only make out something about ember orcs in the east>";		
		
		return tempmap;
	}
	
	
	//outlaw camp
	public MapClass set_map94_data()
	{

		// Builds map 94, an outdoor camp. It has many light sources, only two teleports, one find
		// slot, and one entry impact tied to quest 232.
		int local_MapId = 94;			
		MapClass.loot_specs tempspecs = new MapClass.loot_specs();			
		MapClass tempmap = new MapClass();

		tempmap.mapid = local_MapId;
		tempmap.is_this_a_randomised_map = false;
		tempmap.is_this_outdoor_map = true;
		tempmap.fight_obstacle_chances = create_intlist (new int[] {150, 0, 0, 20, 0});
		tempmap.music_id = 22;
		tempmap.mapdisplayname = "outlaw camp";
		tempmap.walkmessage = "As you enter the outlaw village, you notice that some things haven't changed, but there is clearly more people here now, you can see a berserker camp in particular.";
		// maptimescale is 2 here, against 10 on maps 91 and 93 and 5 on map 92.
		tempmap.maptimescale = 2;
		
		// The third argument is constant within each commented group: 125 for the first light, 145
		// for the named spots and the "fire" run, 105 for the tent fires and 75 for the bonfires.
		tempmap.lightsources.Add (new LightsourceClass(111,184,125));//savier evant tree
		tempmap.lightsources.Add (new LightsourceClass(103,155,145));//slaves
		tempmap.lightsources.Add (new LightsourceClass(131,150,145));//noblemle enal tree
		tempmap.lightsources.Add (new LightsourceClass(126,147,145));//museum ent
		tempmap.lightsources.Add (new LightsourceClass(143,150,145));//bazaar ent
		tempmap.lightsources.Add (new LightsourceClass(151,146,145));//outlaw team
		tempmap.lightsources.Add (new LightsourceClass(155,135,145));//bonfire amnis
		tempmap.lightsources.Add (new LightsourceClass(163,139,145));//guard
		tempmap.lightsources.Add (new LightsourceClass(170,135,145));//herbal
		tempmap.lightsources.Add (new LightsourceClass(178,139,145));//guards
		tempmap.lightsources.Add (new LightsourceClass(185,135,145));//honour ent
		tempmap.lightsources.Add (new LightsourceClass(194,139,145));//fury
		tempmap.lightsources.Add (new LightsourceClass(195,119,145));//ember ent
		tempmap.lightsources.Add (new LightsourceClass(213,117,145));//gate
		
		tempmap.lightsources.Add (new LightsourceClass(155,122,145));//fire catch
		tempmap.lightsources.Add (new LightsourceClass(155,114,145));//fire
		tempmap.lightsources.Add (new LightsourceClass(151,105,145));//fire
		tempmap.lightsources.Add (new LightsourceClass(139,105,145));//fire
		tempmap.lightsources.Add (new LightsourceClass(135,96,145));//fire
		tempmap.lightsources.Add (new LightsourceClass(133,86,145));//fire
		tempmap.lightsources.Add (new LightsourceClass(135,110,145));//fire
		tempmap.lightsources.Add (new LightsourceClass(131,114,145));//fire
		tempmap.lightsources.Add (new LightsourceClass(131,121,145));//fire
		tempmap.lightsources.Add (new LightsourceClass(127,133,145));//fire
		
		tempmap.lightsources.Add (new LightsourceClass(123,71,105));//tent fire
		tempmap.lightsources.Add (new LightsourceClass(125,77,105));//tent fire			
		tempmap.lightsources.Add (new LightsourceClass(131,73,105));//tent fire
		tempmap.lightsources.Add (new LightsourceClass(134,68,105));//tent fire
		tempmap.lightsources.Add (new LightsourceClass(136,75,105));//tent fire
		tempmap.lightsources.Add (new LightsourceClass(128,166,105));//tent fire
		tempmap.lightsources.Add (new LightsourceClass(134,166,105));//tent fire
		tempmap.lightsources.Add (new LightsourceClass(132,161,105));//tent fire
		
		tempmap.lightsources.Add (new LightsourceClass(185,144,105));//tent fire	
		tempmap.lightsources.Add (new LightsourceClass(192,156,105));//tent fire	
		tempmap.lightsources.Add (new LightsourceClass(193,151,105));//tent fire	
		tempmap.lightsources.Add (new LightsourceClass(198,156,105));//tent fire	
		tempmap.lightsources.Add (new LightsourceClass(198,145,105));//tent fire	
		tempmap.lightsources.Add (new LightsourceClass(205,152,105));//tent fire	
		
		tempmap.lightsources.Add (new LightsourceClass(195,128,105));//tent fire	
		tempmap.lightsources.Add (new LightsourceClass(162,105,105));//tent fire	
		tempmap.lightsources.Add (new LightsourceClass(173,112,105));//tent fire	
		tempmap.lightsources.Add (new LightsourceClass(175,112,105));//tent fire	
		tempmap.lightsources.Add (new LightsourceClass(186,112,105));//tent fire	
		
		tempmap.lightsources.Add (new LightsourceClass(175,95,105));//tent fire	
		tempmap.lightsources.Add (new LightsourceClass(180,95,105));//tent fire	
		tempmap.lightsources.Add (new LightsourceClass(176,90,105));//tent fire	
		tempmap.lightsources.Add (new LightsourceClass(178,90,105));//tent fire	
		
		
		tempmap.lightsources.Add (new LightsourceClass(169,106,75));//bon fire
		tempmap.lightsources.Add (new LightsourceClass(185,105,75));//bon fire
		tempmap.lightsources.Add (new LightsourceClass(176,102,75));//bon fire
		tempmap.lightsources.Add (new LightsourceClass(174,99,75));//bon fire
		tempmap.lightsources.Add (new LightsourceClass(169,97,75));//bon fire
		tempmap.lightsources.Add (new LightsourceClass(186,97,75));//bon fire
		
		
		
		// Returns to map 91 at (216,43), the tile whose ENTER brings the player here at (100,150).
		tempmap.teleportpoints.Add (new TeleportpointClass(100,150,true, "LEAVE",216,43,91));		
		// Returns to map 93 at (22,228), whose ENTER lands on this tile at (216,119).
		tempmap.teleportpoints.Add (new TeleportpointClass(216,119,true, "LEAVE",22,228,93));		
		
		// Slot 1 of this map has difficulty_to_get 0 and a gold range of 10 to 25.
		tempspecs = new MapClass.loot_specs ();		
		tempspecs.difficulty_to_get = 0;
		tempspecs.min_rdm_items = 0;
		tempspecs.max_rdm_items = 0;	
		tempspecs.rdm_itemspecs.Add (new Lootclass (-1, "random", "any", "random", "random", "random", "all", 850, 2700, 100));
		tempspecs.min_gold = 10;
		tempspecs.max_gold = 25;
		tempspecs.minorspellbooks_chance = 0;
		tempspecs.minorinsignia_chance = 0;
		tempmap.rdmfind_specifics [1] = tempspecs;		
		
		
		// Replaced by an empty list, so the single impact below is the only one on this map.
		tempmap.impacts_on_mapentry = new List<MapClass.mapentry_impact>();

		//if cave combat quest is completed or rewarded, the rm vault items will differ:		
		oneimpact = new MapClass.mapentry_impact();				
		// Requires quest 232 to be completed or rewarded, then sets one tile string with
		// coordinate segments (113,185), next to the first light at (111,184).
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist (new int[] {232});
		oneimpact.changes_tiles = true;
		oneimpact.tiles_it_sets = create_list (new string[] {"9x113x185x10x77"});
		tempmap.impacts_on_mapentry.Add (oneimpact);
			
		// Look texts fill indices 1 to 3, with "\n" as the line break in texts 2 and 3.
		tempmap.look_texts[1] = "Odd. The note talks about some sort of store and how leaving reviews brings good karma.";
		tempmap.look_texts[2] = "HOUSE RULES:\n1. You clear jug, you make more!\n2. No 'determination' during food fights.";
		tempmap.look_texts[3] = "JAKE\nHe didn't believe computer games could turn you into a zombie";
		

		return tempmap;
		
	}//end set_map94_data		
}
