/*
 * Builds the fixed data for maps 41, 42, 43, 58, 59 and 60, one private method per map, as part of
 * MapData. Each method checks map_data for an existing entry at its number, then fills a new
 * MapClass with display text, music, lights, monster spawners, teleport points, loot slots and
 * quest-driven changes applied on map entry, and finally appends it to map_data. The map is
 * appended, not stored at its index, so its mapid matches its list position only when map_data
 * already holds exactly that many entries. That makes the order of the calls matter: each method
 * has to run after all lower-numbered maps. The methods share only map_data and the static create_
 * list helpers.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class MapData : MonoBehaviour {

	/// <summary>
	/// Builds map 41, an indoor map full of floater spawners linked by paired DOWN/UP teleports,
	/// with an exit whose destination is replaced on entry depending on quest 60.
	/// </summary>
	private void set_map41_data()
	{
		int i_th=41;
		// map_data is filled in map order, so Count > 41 means index 41 is already taken and the
		// method logs and returns. With Count exactly 41 (maps 0 to 40 present) it passes, and the
		// Add at the end lands at index 41, matching mapid. With a smaller Count it still passes
		// and is appended at a lower index.
		if(map_data.Count>i_th){Debug.LogError("map "+i_th+" cannot be set as it already exists"); return;}

		MapClass.loot_specs loot_specs_boss_1=new MapClass.loot_specs();
		MapClass new_map=new MapClass();
		MapClass.mapentry_impact mapentry_impact_1;

		new_map.mapid=i_th;
		new_map.is_this_a_randomised_map=false;
		new_map.is_this_outdoor_map=false;
		// Five chance values passed as a list, in the same five-slot layout used by every map in
		// this file that sets it.
		new_map.fight_obstacle_chances=MapData.create_intlist(new int[]{100,10,0,120,20});

		new_map.music_id=19;

		new_map.mapdisplayname="AN ABYSS";  
		new_map.walkmessage="You have heard stories about this place. Floaters are said to live deep inside the earth and in places where there are deep holes leading down there, they emerge and even build nests.  A very dangerous place to be.";
		new_map.maptimescale=4;

		#region spawners
		// Arguments are positional: a spawner name, two coordinates, a monster group name, then
		// fifteen numbers. The plain floater and master floater lines share the same fifteen
		// numbers.
		new_map.monsterspawners.Add(new MonsterSpawnerClass("floater_unl",203,223,"floater",300,300,60,40,1,1,9999,16,16,45,45,75,1,75,1));
		new_map.monsterspawners.Add(new MonsterSpawnerClass("floater_unl",199,211,"floater",300,300,60,40,1,1,9999,16,16,45,45,75,1,75,1));
		new_map.monsterspawners.Add(new MonsterSpawnerClass("floater_unl",199,211,"floater",300,300,60,40,1,1,9999,16,16,45,45,75,1,75,1));

		new_map.monsterspawners.Add(new MonsterSpawnerClass("mas fl_unl",204,119,"master floater",300,300,60,40,1,1,9999,16,16,45,45,75,1,75,1));
		new_map.monsterspawners.Add(new MonsterSpawnerClass("mas fl_unl",208,98,"master floater",300,300,60,40,1,1,9999,16,16,45,45,75,1,75,1));
		new_map.monsterspawners.Add(new MonsterSpawnerClass("floater_unl",200,107,"floater",300,300,60,40,1,1,9999,16,16,45,45,75,1,75,1));
		new_map.monsterspawners.Add(new MonsterSpawnerClass("mas fl_unl",212,77,"master floater",300,300,60,40,1,1,9999,16,16,45,45,75,1,75,1));
		new_map.monsterspawners.Add(new MonsterSpawnerClass("mas fl_unl",216,61,"master floater",300,300,60,40,1,1,9999,16,16,45,45,75,1,75,1));

		new_map.monsterspawners.Add(new MonsterSpawnerClass("anc fl_unl",214,64,"ancient floater",300,300,60,40,1,1,9999,16,16,45,45,75,1,75,1));
		new_map.monsterspawners.Add(new MonsterSpawnerClass("anc fl_unl",197,51,"ancient floater",300,300,60,40,1,1,9999,16,16,45,45,75,1,75,1));
		new_map.monsterspawners.Add(new MonsterSpawnerClass("anc fl_unl",188,60,"ancient floater",300,300,60,40,1,1,9999,16,16,45,45,75,1,75,1));

		new_map.monsterspawners.Add(new MonsterSpawnerClass("floater_unl",42,121,"floater",300,300,60,40,1,1,9999,16,16,45,45,75,1,75,1));
		new_map.monsterspawners.Add(new MonsterSpawnerClass("floater_unl",141,212,"floater",300,300,60,40,1,1,9999,16,16,45,45,75,1,75,1));
		new_map.monsterspawners.Add(new MonsterSpawnerClass("floater_unl",129,168,"floater",300,300,60,40,1,1,9999,16,16,45,45,75,1,75,1));
		new_map.monsterspawners.Add(new MonsterSpawnerClass("floater_unl",48,151,"floater",300,300,60,40,1,1,9999,16,16,45,45,75,1,75,1));
		new_map.monsterspawners.Add(new MonsterSpawnerClass("floater_unl",52,97,"floater",300,300,60,40,1,1,9999,16,16,45,45,75,1,75,1));
		// Matches the other master floater lines except the sixteenth and eighteenth arguments,
		// which are 15 instead of 75.
		new_map.monsterspawners.Add(new MonsterSpawnerClass("mas fl_unl",36,96,"master floater",300,300,60,40,1,1,9999,16,16,45,45,15,1,15,1));

		// Baby floater spawners differ from the floater lines only in the eleventh argument, 1
		// instead of 9999, the same value the _once spawners on map 43 use.
		new_map.monsterspawners.Add(new MonsterSpawnerClass("baby_fl_unl",40,116,"baby floaters",300,300,60,40,1,1,1,16,16,45,45,75,1,75,1));
		new_map.monsterspawners.Add(new MonsterSpawnerClass("baby_fl_unl",48,105,"baby floaters",300,300,60,40,1,1,1,16,16,45,45,75,1,75,1));
		new_map.monsterspawners.Add(new MonsterSpawnerClass("baby_fl_unl",38,96,"baby floaters",300,300,60,40,1,1,1,16,16,45,45,75,1,75,1));
		#endregion

		#region teleportpoints and keys
		// Arguments are a position, a flag, a label, a destination position and a destination map
		// id. This LEAVE point at (40,215) leads to (229,132) on map 38, and it is exactly the
		// point the map-entry impacts below remove and re-add.
		new_map.teleportpoints.Add(new TeleportpointClass(40,215,true,"LEAVE",229,132,38));

		// DOWN and UP points come in mirrored pairs on map 41 itself. The DOWN at (110,213)
		// targets (120,213), and the UP there targets (110,213). Moving either end means updating
		// its partner's destination as well.
		new_map.teleportpoints.Add(new TeleportpointClass(110,213,false,"DOWN",120,213,41));
		new_map.teleportpoints.Add(new TeleportpointClass(120,213,false,"UP",110,213,41));

		new_map.teleportpoints.Add(new TeleportpointClass(156,219,false,"DOWN",164,220,41));
		new_map.teleportpoints.Add(new TeleportpointClass(164,220,false,"UP",156,219,41));

		new_map.teleportpoints.Add(new TeleportpointClass(192,208,false,"DOWN",185,191,41));
		new_map.teleportpoints.Add(new TeleportpointClass(185,191,false,"UP",192,208,41));

		new_map.teleportpoints.Add(new TeleportpointClass(163,176,false,"DOWN",153,175,41));
		new_map.teleportpoints.Add(new TeleportpointClass(153,175,false,"UP",163,176,41));

		new_map.teleportpoints.Add(new TeleportpointClass(91,168,false,"DOWN",86,164,41));
		new_map.teleportpoints.Add(new TeleportpointClass(86,164,false,"UP",91,168,41));

		new_map.teleportpoints.Add(new TeleportpointClass(70,136,false,"DOWN",73,129,41));
		new_map.teleportpoints.Add(new TeleportpointClass(73,129,false,"UP",70,136,41));

		new_map.teleportpoints.Add(new TeleportpointClass(156,104,false,"DOWN",163,104,41));
		new_map.teleportpoints.Add(new TeleportpointClass(163,104,false,"UP",156,104,41));
		#endregion
		#region itemfinds
		loot_specs_boss_1=new MapClass.loot_specs();
		loot_specs_boss_1.difficulty_to_get=0;
		loot_specs_boss_1.min_rdm_items=1;
		loot_specs_boss_1.max_rdm_items=2;
		// One to two random items are drawn under three specs that differ only in their last three
		// numbers. The third spec has the highest values in its middle two numbers and the
		// smallest last value.
		loot_specs_boss_1.rdm_itemspecs.Add(new Lootclass(-1,"random","any","random","random","random","all",150,1700,400));
		loot_specs_boss_1.rdm_itemspecs.Add(new Lootclass(-1,"random","any","random","random","random","all",150,4700,100));
		loot_specs_boss_1.rdm_itemspecs.Add(new Lootclass(-1,"random","any","random","random","random","all",2050,14700,10));
		loot_specs_boss_1.min_gold=10;
		loot_specs_boss_1.max_gold=825;
		loot_specs_boss_1.minorspellbooks_chance=2000;
		loot_specs_boss_1.minorinsignia_chance=500;
		// The key, 1 here, is chosen per map rather than by insertion order; map 59 uses 12.
		new_map.rdmfind_specifics[1]=loot_specs_boss_1;
		#endregion

		#region on mapentry impact
		// A fresh list is assigned before impacts are added, so whatever MapClass starts with is
		// replaced.
		new_map.impacts_on_mapentry=new List<MapClass.mapentry_impact>();

		mapentry_impact_1=new MapClass.mapentry_impact();
		// When quest 60 is completed or rewarded, the LEAVE point at 40,215 is removed and
		// re-added with the same fields except the last: 81 instead of 38, so the exit then
		// targets map 81.
		mapentry_impact_1.quests_that_are_requirements_to_be_completed_or_rewarded=create_intlist(new int[]{60});
		mapentry_impact_1.removes_teleportpoints=true;
		// Removal entries name a point by "x@y". Add entries carry all seven values, joined by '@'
		// in the same order as the TeleportpointClass constructor arguments.
		mapentry_impact_1.teleports_it_removes=create_list(new string[]{"40@215"});
		mapentry_impact_1.adds_teleportpoints=true;
		mapentry_impact_1.teleports_it_adds=create_list(new string[]{"40@215@true@LEAVE@229@132@81"});
		new_map.impacts_on_mapentry.Add(mapentry_impact_1);

		mapentry_impact_1=new MapClass.mapentry_impact();
		// The other case is quest 60 not yet given. Here the point is replaced by a copy identical
		// to the LEAVE point built in the teleport region, still ending in 38.
		mapentry_impact_1.quests_that_are_requirements_to_be_ungiven=create_intlist(new int[]{60});
		mapentry_impact_1.removes_teleportpoints=true;
		mapentry_impact_1.teleports_it_removes=create_list(new string[]{"40@215"});
		mapentry_impact_1.adds_teleportpoints=true;
		mapentry_impact_1.teleports_it_adds=create_list(new string[]{"40@215@true@LEAVE@229@132@38"});
		new_map.impacts_on_mapentry.Add(mapentry_impact_1);
		#endregion

		// Map 41 has no multi-spawn sets, but the list is still assigned empty.
		new_map.multispawn_info_sets=new List<MapData.multispawner>();

		map_data.Add(new_map);
	}
	/// <summary>
	/// Builds map 42, an outdoor outpost with lights, four enterable buildings, chained DOWN/UP
	/// pairs, door keys and signs. It has no spawners.
	/// </summary>
	private void set_map42_data()
	{
		int i_th=42;
		if(map_data.Count>i_th){Debug.LogError("map "+i_th+" cannot be set as it already exists"); return;}

		MapClass.loot_specs loot_specs_boss_1=new MapClass.loot_specs();
		MapClass new_map=new MapClass();

		new_map.mapid=i_th;
		new_map.is_this_a_randomised_map=false;
		// Unlike every other map in this file, this one assigns neither fight_obstacle_chances nor
		// multispawn_info_sets, so both keep whatever MapClass gives them by default.
		new_map.is_this_outdoor_map=true;

		new_map.music_id=15;

		new_map.mapdisplayname="AN OUTPOST";  
		new_map.walkmessage="A small outpost, spared from any fighting it seems. Nevertheless a lot of injured people seem to have gathered here, you can see and hear them in what used to be a tavern. The tavern and the church were the main reason for people dropping by when travelling between the valley and the mountains.";
		new_map.maptimescale=5;
		// Each light takes two coordinates and a third number. The lights around x 110 to 125 use
		// 125, and those around x 72 to 83 use 85.
		new_map.lightsources.Add(new LightsourceClass(118,105,125));
		new_map.lightsources.Add(new LightsourceClass(125,112,125));
		new_map.lightsources.Add(new LightsourceClass(124,105,125));
		new_map.lightsources.Add(new LightsourceClass(110,131,125));
		new_map.lightsources.Add(new LightsourceClass(77,130,85));
		new_map.lightsources.Add(new LightsourceClass(83,130,85));
		new_map.lightsources.Add(new LightsourceClass(74,175,85));
		new_map.lightsources.Add(new LightsourceClass(74,190,85));
		new_map.lightsources.Add(new LightsourceClass(74,204,85));
		new_map.lightsources.Add(new LightsourceClass(74,216,85));
		new_map.lightsources.Add(new LightsourceClass(72,231,85));
		new_map.lightsources.Add(new LightsourceClass(75,231,85));
		new_map.lightsources.Add(new LightsourceClass(72,225,85));
		new_map.lightsources.Add(new LightsourceClass(75,225,85));
		new_map.lightsources.Add(new LightsourceClass(79,228,85));



		#region teleportpoints and keys
		// The exit leads to (219,200) on map 38, the same destination map as the exits of maps 41,
		// 43 and 58.
		new_map.teleportpoints.Add(new TeleportpointClass(100,100,true,"LEAVE",219,200,38));

		// Four ENTER points, each leading to (100,100) on its own map, 54 to 57. This map's own
		// LEAVE point also sits at (100,100).
		new_map.teleportpoints.Add(new TeleportpointClass(79,230,true,"ENTER",100,100,54));
		new_map.teleportpoints.Add(new TeleportpointClass(79,226,true,"ENTER",100,100,55));
		new_map.teleportpoints.Add(new TeleportpointClass(81,229,true,"ENTER",100,100,56));
		new_map.teleportpoints.Add(new TeleportpointClass(81,227,true,"ENTER",100,100,57));

		// Five mirrored pairs, as on map 41, stepping from y 131 down to y 220 along x 74 and then
		// x 72.
		new_map.teleportpoints.Add(new TeleportpointClass(74,131,false,"DOWN",74,174,42));
		new_map.teleportpoints.Add(new TeleportpointClass(74,174,false,"UP",74,131,42));

		new_map.teleportpoints.Add(new TeleportpointClass(74,176,false,"DOWN",74,188,42));
		new_map.teleportpoints.Add(new TeleportpointClass(74,188,false,"UP",74,176,42));

		new_map.teleportpoints.Add(new TeleportpointClass(74,192,false,"DOWN",74,202,42));
		new_map.teleportpoints.Add(new TeleportpointClass(74,202,false,"UP",74,192,42));

		new_map.teleportpoints.Add(new TeleportpointClass(74,206,false,"DOWN",74,214,42));
		new_map.teleportpoints.Add(new TeleportpointClass(74,214,false,"UP",74,206,42));

		new_map.teleportpoints.Add(new TeleportpointClass(72,217,false,"DOWN",72,220,42));
		new_map.teleportpoints.Add(new TeleportpointClass(72,220,false,"UP",72,217,42));

		// Door keys are stored under "XxY" strings. These three doors at x 77, y 227 to 229, sit
		// beside the ENTER points at x 79 and 81.
		new_map.keys_for_door8s["77x229"]=0;
		new_map.keys_for_door8s["77x228"]=0;
		new_map.keys_for_door8s["77x227"]=0;
		#endregion

		#region itemfinds
		loot_specs_boss_1=new MapClass.loot_specs();
		loot_specs_boss_1.difficulty_to_get=0;
		loot_specs_boss_1.min_rdm_items=1;
		loot_specs_boss_1.max_rdm_items=1;
		// A single amulet spec with an item count of exactly one. The spellbook and insignia
		// chances are both 0.
		loot_specs_boss_1.rdm_itemspecs.Add(new Lootclass(-1,"amulet","ra","random","random","random","all",1150,5700,400));
		loot_specs_boss_1.min_gold=10;
		loot_specs_boss_1.max_gold=825;
		loot_specs_boss_1.minorspellbooks_chance=0;
		loot_specs_boss_1.minorinsignia_chance=0;
		new_map.rdmfind_specifics[1]=loot_specs_boss_1;
		#endregion

		#region look texts
		// Look texts are keyed by number, and '\n' breaks each sign into lines.
		new_map.look_texts[1]="PROVISIONAL\nHOSPITAL\n\nQUIET!";
		new_map.look_texts[2]="SUNDAY\nSERVICE\n\n9am - 10am";
		#endregion

		#region on mapentry impact
		// An empty list, so entering this map triggers no changes.
		new_map.impacts_on_mapentry=new List<MapClass.mapentry_impact>();
		#endregion

		map_data.Add(new_map);
	}
	/// <summary>
	/// Builds map 43, a raided city with one-time spawners, three loot slots and entry changes
	/// driven by quests 31, 53 and 54.
	/// </summary>
	private void set_map43_data()
	{
		int i_th=43;
		if(map_data.Count>i_th){Debug.LogError("map "+i_th+" cannot be set as it already exists"); return;}

		MapClass.loot_specs loot_rdm_1=new MapClass.loot_specs();
		MapClass.loot_specs loot_boss_1=new MapClass.loot_specs();
		MapClass.loot_specs loot_chest_1=new MapClass.loot_specs();
		MapClass new_map=new MapClass();
		MapClass.mapentry_impact mapentry_impact_1;

		new_map.mapid=i_th;
		new_map.is_this_a_randomised_map=false;
		new_map.is_this_outdoor_map=true;
		new_map.fight_obstacle_chances=MapData.create_intlist(new int[]{200,0,0,20,0});

		new_map.music_id=17;

		new_map.mapdisplayname="A RAIDED CITY";  
		new_map.walkmessage="You can see signs of battle everywhere, and if you are not mistaken the sounds indicate that there is trouble around still.  You also note that everything looks looted and disturbed.";
		new_map.maptimescale=6;
		new_map.lightsources.Add(new LightsourceClass(142,63,125));
		new_map.lightsources.Add(new LightsourceClass(162,62,65));
		new_map.lightsources.Add(new LightsourceClass(148,101,125));

		#region monsterspawners
		// Ryld followed by eight mercenary spawners, all with 1 in the eleventh argument and names
		// ending in _once. Ryld's seventeenth and nineteenth arguments are 0 where the mercenaries
		// have 1.
		new_map.monsterspawners.Add(new MonsterSpawnerClass("Ryld_once",146,97,"Ryld",3,3,60,50,1,1,1,1,1,45,45,975,0,975,0));
		new_map.monsterspawners.Add(new MonsterSpawnerClass("merc_once",119,55,"mercenaries",35,35,60,50,1,1,1,13,13,45,45,875,1,875,1));
		new_map.monsterspawners.Add(new MonsterSpawnerClass("merc_once",143,62,"mercenaries",35,35,60,50,1,1,1,13,13,45,45,875,1,875,1));
		new_map.monsterspawners.Add(new MonsterSpawnerClass("merc_once",143,59,"mercenaries",35,35,60,50,1,1,1,13,13,45,45,875,1,875,1));
		new_map.monsterspawners.Add(new MonsterSpawnerClass("merc_once",161,77,"mercenaries",35,35,60,50,1,1,1,13,13,45,45,875,1,875,1));
		new_map.monsterspawners.Add(new MonsterSpawnerClass("merc_once",140,91,"mercenaries",35,35,60,50,1,1,1,13,13,45,45,875,1,875,1));
		new_map.monsterspawners.Add(new MonsterSpawnerClass("merc_once",142,97,"mercenaries",35,35,60,50,1,1,1,13,13,45,45,875,1,875,1));
		new_map.monsterspawners.Add(new MonsterSpawnerClass("merc_once",150,96,"mercenaries",35,35,60,50,1,1,1,13,13,45,45,875,1,875,1));
		new_map.monsterspawners.Add(new MonsterSpawnerClass("merc_once",139,95,"mercenaries",35,35,60,50,1,1,1,13,13,45,45,875,1,875,1));

		#endregion

		#region teleportpoints and keys
		// The exit leads to (110,63) on map 38.
		new_map.teleportpoints.Add(new TeleportpointClass(130,50,true,"LEAVE",110,63,38));

		// A single mirrored pair, in which the UP at (102,66) and the DOWN at (53,66) target each
		// other.
		new_map.teleportpoints.Add(new TeleportpointClass(102,66,false,"UP",53,66,43));
		new_map.teleportpoints.Add(new TeleportpointClass(53,66,false,"DOWN",102,66,43));


		new_map.keys_for_door8s["172x70"]=0;

		#endregion

		#region itemfinds
		// The three slots rise in difficulty_to_get: 20 for random finds, 23 for the jewelry slot
		// and 44 for the chest.
		loot_rdm_1.difficulty_to_get=20;
		loot_rdm_1.min_rdm_items=1;
		loot_rdm_1.max_rdm_items=2;
		loot_rdm_1.rdm_itemspecs.Add(new Lootclass(-1,"random","any","random","random","random","all",1150,5700,400));
		loot_rdm_1.rdm_itemspecs.Add(new Lootclass(-1,"random","any","random","random","random","all",3150,15700,100));
		loot_rdm_1.min_gold=310;
		loot_rdm_1.max_gold=1825;
		loot_rdm_1.minorspellbooks_chance=0;
		loot_rdm_1.minorinsignia_chance=0;
		new_map.rdmfind_specifics[1]=loot_rdm_1;

		loot_boss_1.difficulty_to_get=23;
		loot_boss_1.min_rdm_items=1;
		loot_boss_1.max_rdm_items=1;
		// One jewelry item with min and max gold both 0, so this slot's gold range is empty.
		loot_boss_1.rdm_itemspecs.Add(new Lootclass(-1,"jewelry","any","random","random","random","all",2150,8700,400));
		loot_boss_1.min_gold=0;
		loot_boss_1.max_gold=0;
		loot_boss_1.minorspellbooks_chance=0;
		loot_boss_1.minorinsignia_chance=0;
		new_map.rdmfind_specifics[2]=loot_boss_1;


		// Chest loot goes into chest_specifics, a different field from rdmfind_specifics, so key 1
		// here does not overwrite the random-find key 1.
		loot_chest_1=new MapClass.loot_specs();
		loot_chest_1.difficulty_to_get=44;
		loot_chest_1.min_rdm_items=3;
		loot_chest_1.max_rdm_items=4;
		loot_chest_1.rdm_itemspecs.Add(new Lootclass(-1,"random","any","random","random","random","all",2250,22900,100));
		loot_chest_1.min_gold=3000;
		loot_chest_1.max_gold=5250;
		loot_chest_1.minorspellbooks_chance=0;
		loot_chest_1.minorinsignia_chance=8875;
		new_map.chest_specifics[1]=loot_chest_1;
		#endregion

		// Five look texts keyed 1 to 5. Each number refers to a look spot on the map.
		new_map.look_texts[1]="<SIGN READS:>\nall the way\nINN\n\n";
		new_map.look_texts[2]="Alcohol is not the answer, but it makes you forget the question.";
		new_map.look_texts[3]="Camels cannot be trusted, like anyone else claiming to go a week without a drink.";
		new_map.look_texts[4]="\nShared room\n20gp\n\n";
		new_map.look_texts[5]="FIGHT ARENA\nClosed, until pub is back in action.";

		#region on mapentry impact
		new_map.impacts_on_mapentry=new List<MapClass.mapentry_impact>();

		mapentry_impact_1=new MapClass.mapentry_impact();
		// After quest 31 is completed or rewarded, spawners 1 to 8 are deactivated. If those
		// numbers index monsterspawners from zero, they are the eight mercenaries, and Ryld at
		// position 0 stays active.
		mapentry_impact_1.quests_that_are_requirements_to_be_completed_or_rewarded=create_intlist(new int[]{31});
		mapentry_impact_1.deactivate_spawners=true;
		mapentry_impact_1.deactivate_what_spawners=create_intlist(new int[]{1,2,3,4,5,6,7,8});
		new_map.impacts_on_mapentry.Add(mapentry_impact_1);

		mapentry_impact_1=new MapClass.mapentry_impact();
		// Lists two quests, 54 and 53. The impact sets five tiles and removes two.
		mapentry_impact_1.quests_that_are_requirements_to_be_completed_or_rewarded=create_intlist(new int[]{54,53});
		mapentry_impact_1.changes_tiles=true;
		// Set entries hold five 'x'-separated numbers and removal entries hold three. The 172x69
		// in the removals is next to the door key 172x70 set above.
		mapentry_impact_1.tiles_it_sets=create_list(new string[]{"2x145x61x9x37","9x145x61x10x61","9x144x61x10x61","2x171x69x9x169","9x171x69x10x62"});
		mapentry_impact_1.tiles_it_removes=create_list(new string[]{"1x172x69","10x172x69"});
		new_map.impacts_on_mapentry.Add(mapentry_impact_1);

		#endregion

		new_map.multispawn_info_sets=new List<MapData.multispawner>();

		map_data.Add(new_map);
	}



	/// <summary>
	/// Builds map 58, a chasm with one boss spawner, three DESCEND points onto one landing tile, an
	/// ESCAPE to map 2 and a very large chest.
	/// </summary>
	private void set_map58_data()
	{
		int i_th=58;
		if(map_data.Count>i_th){Debug.LogError("map "+i_th+" cannot be set as it already exists"); return;}


		MapClass.loot_specs loot_chest_1=new MapClass.loot_specs();
		MapClass new_map=new MapClass();
		MapClass.mapentry_impact mapentry_impact_1 = new MapClass.mapentry_impact();

		new_map.mapid=i_th;
		new_map.is_this_a_randomised_map=false;
		new_map.is_this_outdoor_map=true;
		new_map.fight_obstacle_chances=MapData.create_intlist(new int[]{10,0,0,120,160});

		new_map.music_id=20;

		new_map.mapdisplayname="A CHASM";
		new_map.walkmessage="As you walk into this cave, you have the strange feeling that far away people are watching you.  Friendly people as well as unfriendly.  And you can't help but feel that they are holding their breath.";
		new_map.maptimescale=2;
		new_map.lightsources.Add(new LightsourceClass(148,146,185));

		#region monsterspawners
		// The only spawner on this map. Its fifth, sixth, twelfth and thirteenth arguments are 0,
		// unlike the spawners on the other maps.
		new_map.monsterspawners.Add(new MonsterSpawnerClass("pair of winged evil",141,160,"pair of winged evil",0,0,200,200,1,1,1,0,0,175,175,999,0,999,0));
		#endregion

		#region teleportpoints and keys
		// The exit leads to (20,76) on map 38.
		new_map.teleportpoints.Add(new TeleportpointClass(200,100,true,"LEAVE",20,76,38));

		// Three DESCEND points side by side at y 111 all land on (140,160), one tile from the
		// spawner at (141,160).
		new_map.teleportpoints.Add(new TeleportpointClass(139,111,false,"DESCEND",140,160,58));
		new_map.teleportpoints.Add(new TeleportpointClass(140,111,false,"DESCEND",140,160,58));
		new_map.teleportpoints.Add(new TeleportpointClass(141,111,false,"DESCEND",140,160,58));
		// ESCAPE leads out to (98,100) on map 2.
		new_map.teleportpoints.Add(new TeleportpointClass(162,174,true,"ESCAPE",98,100,2));
		#endregion

		#region itemfinds
		loot_chest_1=new MapClass.loot_specs();
		loot_chest_1.difficulty_to_get=4;
		// Gives 200 to 220 random items, against 3 to 4 in map 43's chest, with the same item spec
		// and gold range. The insignia chance is 10000 instead of 8875.
		loot_chest_1.min_rdm_items=200;
		loot_chest_1.max_rdm_items=220;
		loot_chest_1.rdm_itemspecs.Add(new Lootclass(-1,"random","any","random","random","random","all",2250,22900,100));
		loot_chest_1.min_gold=3000;
		loot_chest_1.max_gold=5250;
		loot_chest_1.minorspellbooks_chance=0;
		loot_chest_1.minorinsignia_chance=10000;
		new_map.chest_specifics[1]=loot_chest_1;
		#endregion

		#region on mapentry impact
		new_map.impacts_on_mapentry=new List<MapClass.mapentry_impact>();
		mapentry_impact_1=new MapClass.mapentry_impact();
		// Two states of quest 22 remove different tile pairs. Not yet given removes both entries
		// at 139,109; open removes both at 140,107.
		mapentry_impact_1.quests_that_are_requirements_to_be_ungiven=create_intlist(new int[]{22});
		mapentry_impact_1.changes_tiles=true;
		mapentry_impact_1.tiles_it_removes=create_list(new string[]{"9x139x109","2x139x109"});
		new_map.impacts_on_mapentry.Add(mapentry_impact_1);

		mapentry_impact_1=new MapClass.mapentry_impact();
		mapentry_impact_1.quests_that_are_requirements_to_be_open=create_intlist(new int[]{22});
		mapentry_impact_1.changes_tiles=true;
		mapentry_impact_1.tiles_it_removes=create_list(new string[]{"9x140x107","2x140x107"});
		new_map.impacts_on_mapentry.Add(mapentry_impact_1);
		#endregion

		new_map.multispawn_info_sets=new List<MapData.multispawner>();

		new_map.look_texts[1]="you were meant to die, or enter the Epilogue after-game scene. please report this to the developer.";

		map_data.Add(new_map);
	}

	/// <summary>
	/// Builds map 59, a mine with one Kratos spawner, an exit to map 36 and a DOWN THE RABBIT HOLE
	/// point to map 23 that has no matching UP on this map.
	/// </summary>
	private void set_map59_data()
	{
		int i_th=59;
		if(map_data.Count>i_th){Debug.LogError("map "+i_th+" cannot be set as it already exists"); return;}


		MapClass.loot_specs loot_rdm_1=new MapClass.loot_specs();
		MapClass new_map=new MapClass();
		MapClass.mapentry_impact mapentry_impact_1 = new MapClass.mapentry_impact();

		new_map.mapid=i_th;
		new_map.is_this_a_randomised_map=false;
		new_map.is_this_outdoor_map=true;
		new_map.fight_obstacle_chances=MapData.create_intlist(new int[]{100,40,0,20,0});

		new_map.music_id=3;

		new_map.mapdisplayname="BERSERKER MINE";
		new_map.walkmessage="You can see the group of berserkers in the distance, they look tired, which is really an odd sight given they are one of the strongest folks you have ever encountered.";
		new_map.maptimescale=2;
		new_map.lightsources.Add(new LightsourceClass(148,146,185));
		new_map.lightsources.Add(new LightsourceClass(154,143,185));
		new_map.lightsources.Add(new LightsourceClass(146,141,185));
		new_map.lightsources.Add(new LightsourceClass(153,138,185));

		#region monsterspawners
		// The seventeenth and nineteenth arguments are 0, as on Ryld and the map 58 boss, where
		// ordinary spawners have 1.
		new_map.monsterspawners.Add(new MonsterSpawnerClass("Kratos",60,84,"Kratos",1,1,100,55,1,1,1,0,0,75,75,925,0,925,0));
		#endregion

		#region teleportpoints and keys
		// The exit leads to (183,141) on map 36.
		new_map.teleportpoints.Add(new TeleportpointClass(150,150,true,"LEAVE",183,141,36));

		// One mirrored pair, the DOWN at (144,116) and the UP at (149,111).
		new_map.teleportpoints.Add(new TeleportpointClass(144,116,false,"DOWN",149,111,59));
		new_map.teleportpoints.Add(new TeleportpointClass(149,111,false,"UP",144,116,59));

		new_map.teleportpoints.Add(new TeleportpointClass(46,99,false,"DOWN THE RABBIT HOLE",30,220,23));
		#endregion

		#region itemfinds
		// Every range here is zero, 0 to 0 items and 0 to 0 gold, although one item spec is still
		// listed. It is stored under key 12, not 1.
		loot_rdm_1.difficulty_to_get=0;
		loot_rdm_1.min_rdm_items=0;
		loot_rdm_1.max_rdm_items=0;
		loot_rdm_1.rdm_itemspecs.Add(new Lootclass(-1,"random","any","random","random","random","all",50,700,100));
		loot_rdm_1.min_gold=0;
		loot_rdm_1.max_gold=0;
		loot_rdm_1.minorspellbooks_chance=0;
		loot_rdm_1.minorinsignia_chance=0;
		new_map.rdmfind_specifics[12]=loot_rdm_1;
		#endregion

		#region on mapentry impact
		new_map.impacts_on_mapentry=new List<MapClass.mapentry_impact>();
		mapentry_impact_1=new MapClass.mapentry_impact();
		// Before quest 30 is given, three tiles are set around x 137 to 139, y 140 to 141.
		mapentry_impact_1.quests_that_are_requirements_to_be_ungiven=create_intlist(new int[]{30});
		mapentry_impact_1.changes_tiles=true;
		mapentry_impact_1.tiles_it_sets=create_list(new string[]{"1x137x141x5x37","1x139x141x5x37","1x137x140x5x37"});
		new_map.impacts_on_mapentry.Add(mapentry_impact_1);

		mapentry_impact_1=new MapClass.mapentry_impact();
		// Once quest 30 is completed or rewarded, two tiles at 60,84 are set, the same coordinates
		// as the Kratos spawner.
		mapentry_impact_1.quests_that_are_requirements_to_be_completed_or_rewarded=create_intlist(new int[]{30});
		mapentry_impact_1.changes_tiles=true;
		mapentry_impact_1.tiles_it_sets=create_list(new string[]{"1x60x84x6x195","4x60x84x10x11"});
		new_map.impacts_on_mapentry.Add(mapentry_impact_1);

		#endregion

		new_map.multispawn_info_sets=new List<MapData.multispawner>();

		new_map.look_texts[1]="Well, well. A creative one, aren't we? Get down the rabbit hole when you get bored of this cave.";

		map_data.Add(new_map);
	}

	/// <summary>
	/// Builds map 60, a quiet outdoor map with one exit to map 0 and a multi-spawn set that
	/// describes an entrance to map 61 with a list of candidate positions.
	/// </summary>
	private void set_map60_data()
	{
		int i_th=60;
		if(map_data.Count>i_th){Debug.LogError("map "+i_th+" cannot be set as it already exists"); return;}


		MapClass.loot_specs loot_rdm_1=new MapClass.loot_specs();
		MapClass new_map=new MapClass();

		new_map.mapid=i_th;
		new_map.is_this_a_randomised_map=false;
		new_map.is_this_outdoor_map=true;
		new_map.fight_obstacle_chances=MapData.create_intlist(new int[]{100,10,0,20,0});

		new_map.music_id=0;

		new_map.mapdisplayname="Bracya north";
		new_map.walkmessage="You emerge out of a straight tunnel that takes you to the northern tip of this island, beyond the mountain range.  You can hear muttering and swearing to the north.  Apart from that it feels very peaceful here.";
		new_map.maptimescale=8;
		new_map.lightsources.Add(new LightsourceClass(189,48,135));

		#region teleportpoints and keys
		// The exit leads to (144,234) on map 0.
		new_map.teleportpoints.Add(new TeleportpointClass(192,35,true,"LEAVE",144,234,0));


		#endregion

		#region itemfinds
		loot_rdm_1.difficulty_to_get=0;
		loot_rdm_1.min_rdm_items=0;
		loot_rdm_1.max_rdm_items=0;
		loot_rdm_1.rdm_itemspecs.Add(new Lootclass(-1,"random","any","random","random","random","all",50,700,100));
		// The item count is 0 to 0, but gold still ranges from 10 to 25.
		loot_rdm_1.min_gold=10;
		loot_rdm_1.max_gold=25;
		loot_rdm_1.minorspellbooks_chance=0;
		loot_rdm_1.minorinsignia_chance=0;
		new_map.rdmfind_specifics[1]=loot_rdm_1;
		#endregion

		#region on mapentry impact
		new_map.impacts_on_mapentry=new List<MapClass.mapentry_impact>();
		#endregion

		new_map.multispawn_info_sets=new List<MapData.multispawner>();

		// The only multi-spawn set in this file. It holds destination map 61, an entrance tile
		// image given as the Int2 value (0,18), and three timers.
		MapData.multispawner ms_1=new MapData.multispawner();
		ms_1.destination_mapid=61;
		ms_1.entrance_tile_image=new SpriteTile.Int2(0,18);
		// The visited and respawn timers are both 120, while the unvisited timer is 2200, over
		// eighteen times longer.
		ms_1.time_required_till_visited_map_disappears=120;
		ms_1.time_required_till_disappeared_map_spawns_new=120;
		ms_1.time_required_till_unvisited_map_disappears=2200;
		// A flat array of 36 numbers written as 18 x,y pairs, starting (173,69), (171,68). Every
		// position lies between x 156 and 178 and y 51 and 69.
		ms_1.possible_positions=create_Int2list(new int[]{173,69,171,68,175,68,162,66,168,65,166,64,176,64,177,64,178,64,175,62,176,62,171,61,156,57,159,57,160,56,161,56,158,51,159,51});
		new_map.multispawn_info_sets.Add(ms_1);

		// Appended only after the multi-spawn set is attached, so the stored map already holds it.
		map_data.Add(new_map);
	}

}
