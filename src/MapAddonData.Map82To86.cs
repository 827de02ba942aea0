/*
 * Builds the fixed data for five hand-made maps, ids 82 to 86, by filling a new MapClass per map
 * and returning it. Each method sets identity, display text, lighting, teleport points, optional
 * loot tables and a list of quest-gated entry impacts. All but set_map86_data build through class
 * fields shared with the rest of the partial class (thismap, oneimpact, newrdmfind, newchest), so
 * each call overwrites what the previous one left there. Several teleport points pair up across
 * methods: a link out of one map lands on a tile of map 83 that links straight back. Quest 183
 * gates an extra tile change in maps 82, 83, 84 and 86.
 */
using UnityEngine;

public partial class MapAddonData
{
	/// <summary>
	/// Builds map 82 from scratch on every call, so the returned object is new each time, but
	/// thismap still holds it afterwards until the next set_map call replaces it.
	/// </summary>
	public MapClass set_map82_data()
	{
		int mapid=82;

		// Assigns the shared field rather than a local, so any other code reading thismap sees
		// this map from here on.
		thismap=new MapClass();
		thismap.mapid=mapid;
		thismap.is_this_a_randomised_map=false;
		thismap.is_this_outdoor_map=true;
		thismap.music_id=15;
		thismap.mapdisplayname="DRUIDS COVE";
		thismap.walkmessage="The place seems even more 'private' than last time you were here. The clay golems guard the entrance, and only "+
			"Luamhain is greeting you at the gates.";
		// Five zero entries; maps 85 and 86 pass non-zero arrays of the same length, so keep this
		// at five values if it changes.
		thismap.fight_obstacle_chances=create_intlist(new int[]{0,0,0,0,0});
		thismap.maptimescale=2;

		thismap.lightsources.Add(new LightsourceClass(103,181,185));
		thismap.lightsources.Add(new LightsourceClass(111,182,185));
		thismap.lightsources.Add(new LightsourceClass(115,175,185));
		thismap.lightsources.Add(new LightsourceClass(109,171,185));
		thismap.lightsources.Add(new LightsourceClass(104,159,185));
		thismap.lightsources.Add(new LightsourceClass(123,164,185));
		thismap.lightsources.Add(new LightsourceClass(130,177,185));

		// In every teleport point shown in this class, the last argument equals the map's own id
		// for a hop inside the map and another map id for a link out, and the boolean is true
		// exactly when that last argument differs from the map's own id.
		thismap.teleportpoints.Add(new TeleportpointClass(100,199,true,"LEAVE",188,82,81));
		// UP and DOWN form a closed pair: each one's target is the other's source tile, here
		// (127,160) and (125,131).
		thismap.teleportpoints.Add(new TeleportpointClass(125,131,false,"UP",127,160,82));
		thismap.teleportpoints.Add(new TeleportpointClass(127,160,false,"DOWN",125,131,82));

		// Created empty before the impacts are added; the later Add calls would fail on a null
		// list.
		thismap.impacts_on_mapentry=new System.Collections.Generic.List<MapClass.mapentry_impact>();

		// These five lists are parallel and indexed by the same i, so all must keep the same
		// length as questids (twelve entries); a shorter list throws out of range inside the loop.
		System.Collections.Generic.List<int> questids=create_intlist(new int[]{174,175,176,177,178,179,180,181,182,185,186,187});
		System.Collections.Generic.List<int> mapids=create_intlist(new int[]{15,13,14,12,16,17,18,19,23,20,22,21});
		// Written with leading zeros, but C# int literals are plain decimal, so 0353 is 353 and
		// the built string gets no leading zero, for example "2x126x120x9x353".
		System.Collections.Generic.List<int> tilenames=create_intlist(new int[]{0353,0151,0352,0318,0329,0376,0355,0229,0192,0356,0257,0032});
		System.Collections.Generic.List<int> xcoords=create_intlist(new int[]{126,125,127,131,132,124,130,124,129,132,127,129});
		System.Collections.Generic.List<int> ycoords=create_intlist(new int[]{120,120,125,120,121,121,120,122,125,122,119,119});

		// Emits two impacts per quest, so the loop adds 24 entries before the hand-written ones
		// below.
		for(int i=0;i<questids.Count;i++)
		{
			// Gated on the quest being completed but not yet rewarded, and lists the same quest in
			// quests_this_rewards.
			oneimpact=new MapClass.mapentry_impact();
			oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded=create_intlist(new int[]{questids[i]});
			oneimpact.quests_this_rewards=create_intlist(new int[]{questids[i]});
			thismap.impacts_on_mapentry.Add(oneimpact);
			// A fresh object is needed here; reusing the previous one would change the impact
			// already added to the list.
			oneimpact=new MapClass.mapentry_impact();
			// Uses the completed-or-rewarded gate, so these tiles are set both before and after
			// the reward impact above has fired for the quest.
			oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded=create_intlist(new int[]{questids[i]});
			oneimpact.changes_tiles=true;
			// For i = 0 this yields "2x126x120x9x353" and "9x126x120x10x74", the last number being
			// 59 plus mapids[0] = 15; the second and third fields are always xcoords[i] and
			// ycoords[i].
			oneimpact.tiles_it_sets=create_list(new string[]{
				"2x"+xcoords[i]+"x"+ycoords[i]+"x9x"+tilenames[i],
				"9x"+xcoords[i]+"x"+ycoords[i]+"x10x"+(59+mapids[i])
			});
			thismap.impacts_on_mapentry.Add(oneimpact);
		}

		// Removal strings have three x-separated fields and set strings five; here the two entries
		// at (109,179) are removed and two are set one column over at (110,179).
		oneimpact=new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded=create_intlist(new int[]{113});
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_removes=create_list(new string[]{"2x109x179","9x109x179"});
		oneimpact.tiles_it_sets=create_list(new string[]{"2x110x179x9x74","9x110x179x10x60"});
		thismap.impacts_on_mapentry.Add(oneimpact);

		// This impact and the next remove the same three entries, once when quest 130 is completed
		// or rewarded and once when quest 173 is open, so either condition clears them.
		oneimpact=new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded=create_intlist(new int[]{130});
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_removes=create_list(new string[]{"2x124x160","2x122x163","9x122x163"});
		thismap.impacts_on_mapentry.Add(oneimpact);

		oneimpact=new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_open=create_intlist(new int[]{173});
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_removes=create_list(new string[]{"2x124x160","2x122x163","9x122x163"});
		thismap.impacts_on_mapentry.Add(oneimpact);

		// Sets one tile and adds a teleport point at (131,123) together, under the same quest 183
		// gate.
		oneimpact=new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded=create_intlist(new int[]{183});
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_sets=create_list(new string[]{"1x131x123x2x57"});
		oneimpact.adds_teleportpoints=true;
		// The seven @-separated fields follow the argument order of the TeleportpointClass
		// constructor; the target (63,95) on map 83 is itself a teleport point there that leads
		// back to (131,123) on map 82.
		oneimpact.teleports_it_adds=create_list(new string[]{"131@123@true@TELEPORT@63@95@83"});
		thismap.impacts_on_mapentry.Add(oneimpact);

		// Left as an empty list, so this map has no multispawn sets.
		thismap.multispawn_info_sets=new System.Collections.Generic.List<MapData.multispawner>();

		// Only index 1 is filled; other maps in this class fill look_texts from index 1 upward as
		// well.
		thismap.look_texts[1]="** unknown lookID **";

		return(thismap);
	}

	/// <summary>
	/// Same construction pattern as map 82 through the shared fields; the returned object also
	/// stays in thismap.
	/// </summary>
	public MapClass set_map83_data()
	{
		int mapid=83;

		thismap=new MapClass();
		thismap.mapid=mapid;
		thismap.is_this_a_randomised_map=false;
		thismap.is_this_outdoor_map=false;
		thismap.music_id=4;
		thismap.mapdisplayname="ARCHMAGE'S TOWER";
		thismap.walkmessage="Before you started your adventures you would never have dreamed to be stepping inside this tower. "+
			"From a distance it conveys a sense of dominance, and once inside you feel even more insignificant.  "+
			"A grey-haired woman is waiting for you in the hall. She seems to be in charge.";
		thismap.maptimescale=3;

		// The third argument is the same across most of this map's light sources; the entry at
		// (66,103) is the only one with a different value.
		thismap.lightsources.Add(new LightsourceClass(66,116,235));

		thismap.lightsources.Add(new LightsourceClass(62,109,235));
		thismap.lightsources.Add(new LightsourceClass(70,109,235));

		thismap.lightsources.Add(new LightsourceClass(58,107,235));
		thismap.lightsources.Add(new LightsourceClass(74,107,235));

		thismap.lightsources.Add(new LightsourceClass(54,104,235));
		thismap.lightsources.Add(new LightsourceClass(78,104,235));

		thismap.lightsources.Add(new LightsourceClass(62,109,235));
		thismap.lightsources.Add(new LightsourceClass(70,109,235));

		thismap.lightsources.Add(new LightsourceClass(51,100,235));
		thismap.lightsources.Add(new LightsourceClass(81,100,235));

		thismap.lightsources.Add(new LightsourceClass(49,95,235));
		thismap.lightsources.Add(new LightsourceClass(83,95,235));

		thismap.lightsources.Add(new LightsourceClass(49,89,235));
		thismap.lightsources.Add(new LightsourceClass(83,89,235));

		thismap.lightsources.Add(new LightsourceClass(51,84,235));
		thismap.lightsources.Add(new LightsourceClass(81,84,235));

		thismap.lightsources.Add(new LightsourceClass(54,80,235));
		thismap.lightsources.Add(new LightsourceClass(78,80,235));

		thismap.lightsources.Add(new LightsourceClass(58,77,235));
		thismap.lightsources.Add(new LightsourceClass(74,77,235));

		thismap.lightsources.Add(new LightsourceClass(62,75,235));
		thismap.lightsources.Add(new LightsourceClass(70,75,235));

		thismap.lightsources.Add(new LightsourceClass(66,103,265));

		thismap.lightsources.Add(new LightsourceClass(76,91,235));
		thismap.lightsources.Add(new LightsourceClass(56,91,235));

		thismap.lightsources.Add(new LightsourceClass(66,90,235));

		thismap.lightsources.Add(new LightsourceClass(66,84,235));

		thismap.lightsources.Add(new LightsourceClass(42,92,235));
		thismap.lightsources.Add(new LightsourceClass(90,92,235));

		thismap.lightsources.Add(new LightsourceClass(66,69,235));

		// All eight points link out to other maps; (63,92), (63,95) and (69,83) have partners on
		// maps 84, 82 and 86 that target them back.
		thismap.teleportpoints.Add(new TeleportpointClass(66,116,true,"LEAVE",124,46,80));
		thismap.teleportpoints.Add(new TeleportpointClass(63,80,true,"TELEPORT",109,86,79));
		thismap.teleportpoints.Add(new TeleportpointClass(63,83,true,"TELEPORT",120,105,89));
		thismap.teleportpoints.Add(new TeleportpointClass(69,80,true,"TELEPORT",107,125,87));
		thismap.teleportpoints.Add(new TeleportpointClass(69,83,true,"TELEPORT",140,78,86));
		thismap.teleportpoints.Add(new TeleportpointClass(69,89,true,"TELEPORT",162,85,69));
		thismap.teleportpoints.Add(new TeleportpointClass(63,92,true,"TELEPORT",81,155,84));
		thismap.teleportpoints.Add(new TeleportpointClass(63,95,true,"TELEPORT",131,123,82));

		// Impacts are added in a fixed order; the conditions below do not depend on one another
		// except where noted.
		thismap.impacts_on_mapentry=new System.Collections.Generic.List<MapClass.mapentry_impact>();

		oneimpact=new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded=create_intlist(new int[]{130});
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_removes=create_list(new string[]{"2x66x109","9x66x109"});
		thismap.impacts_on_mapentry.Add(oneimpact);

		// Same removal as the quest 130 impact above, so the cells at (66,109) are cleared when
		// quest 173 is open even if 130 is not done.
		oneimpact=new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_open=create_intlist(new int[]{173});
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_removes=create_list(new string[]{"2x66x109","9x66x109"});
		thismap.impacts_on_mapentry.Add(oneimpact);

		// Clears the entries at (66,76) and sets two tiles at (67,80), the same cell as one of the
		// teleport points declared above.
		oneimpact=new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded=create_intlist(new int[]{183});
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_removes=create_list(new string[]{"2x66x76","9x66x76"});
		oneimpact.tiles_it_sets=create_list(new string[]{"9x67x80x10x63","2x67x80x9x197"});
		thismap.impacts_on_mapentry.Add(oneimpact);

		// Both quests 184 and 183 must be completed or rewarded; the tile and teleport at (63,86)
		// appear only when both hold.
		oneimpact=new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded=create_intlist(new int[]{184,183});
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_sets=create_list(new string[]{"1x63x86x2x57"});
		oneimpact.adds_teleportpoints=true;
		oneimpact.teleports_it_adds=create_list(new string[]{"63@86@true@TELEPORT@36@211@78"});
		thismap.impacts_on_mapentry.Add(oneimpact);

		// Complement of the impact above: while quest 184 is not completed or rewarded, the tile
		// and any teleport at (63,86) are removed.
		oneimpact=new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_NOT_completed_or_rewarded=create_intlist(new int[]{184});
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_removes=create_list(new string[]{"1x63x86"});
		oneimpact.removes_teleportpoints=true;
		// Removal strings carry only the two coordinates, matching the first two fields of the
		// added teleport string.
		oneimpact.teleports_it_removes=create_list(new string[]{"63@86"});
		thismap.impacts_on_mapentry.Add(oneimpact);

		thismap.multispawn_info_sets=new System.Collections.Generic.List<MapData.multispawner>();

		thismap.look_texts[1]="** unknown lookID **";

		return(thismap);
	}

	/// <summary>
	/// Besides the usual fields, this map fills four random-find tables and two chest tables
	/// through the shared newrdmfind and newchest fields.
	/// </summary>
	public MapClass set_map84_data()
	{
		int mapid=84;

		thismap=new MapClass();
		thismap.mapid=mapid;
		thismap.is_this_a_randomised_map=false;
		thismap.is_this_outdoor_map=false;
		thismap.music_id=10;
		thismap.mapdisplayname="DWARF CITY";
		thismap.walkmessage="The low ceiling cave system has been fortified and expanded over many years.  "+
			"This is the dwarf city under the mountain. Some of you have been here before as kids, the dwarves "+
			"like to show off at least the entrance to humans and others, and trade in the works of their famous "+
			"craftsmanship. Now times are dark, and there are guards everywhere.";
		thismap.maptimescale=3;

		thismap.lightsources.Add(new LightsourceClass(66,116,235));

		thismap.lightsources.Add(new LightsourceClass(147,123,155));
		thismap.lightsources.Add(new LightsourceClass(149,115,155));

		thismap.lightsources.Add(new LightsourceClass(141,131,155));
		thismap.lightsources.Add(new LightsourceClass(141,135,155));
		thismap.lightsources.Add(new LightsourceClass(138,133,155));

		thismap.lightsources.Add(new LightsourceClass(137,125,155));
		thismap.lightsources.Add(new LightsourceClass(140,122,155));

		thismap.lightsources.Add(new LightsourceClass(132,126,155));
		thismap.lightsources.Add(new LightsourceClass(129,124,155));
		thismap.lightsources.Add(new LightsourceClass(122,125,155));
		thismap.lightsources.Add(new LightsourceClass(121,130,155));
		thismap.lightsources.Add(new LightsourceClass(119,135,155));

		thismap.lightsources.Add(new LightsourceClass(104,141,195));
		thismap.lightsources.Add(new LightsourceClass(104,159,255));

		thismap.lightsources.Add(new LightsourceClass(119,168,155));
		thismap.lightsources.Add(new LightsourceClass(123,168,155));
		thismap.lightsources.Add(new LightsourceClass(95,168,255));
		thismap.lightsources.Add(new LightsourceClass(97,177,155));

		thismap.lightsources.Add(new LightsourceClass(87,162,155));
		thismap.lightsources.Add(new LightsourceClass(77,166,155));
		thismap.lightsources.Add(new LightsourceClass(70,166,255));
		thismap.lightsources.Add(new LightsourceClass(64,167,255));
		thismap.lightsources.Add(new LightsourceClass(62,177,155));

		thismap.lightsources.Add(new LightsourceClass(48,175,255));
		thismap.lightsources.Add(new LightsourceClass(48,168,255));
		thismap.lightsources.Add(new LightsourceClass(45,173,255));
		thismap.lightsources.Add(new LightsourceClass(45,170,255));

		thismap.lightsources.Add(new LightsourceClass(113,105,175));
		thismap.lightsources.Add(new LightsourceClass(120,96,175));
		thismap.lightsources.Add(new LightsourceClass(113,79,125));
		thismap.lightsources.Add(new LightsourceClass(95,78,175));
		thismap.lightsources.Add(new LightsourceClass(98,69,85));
		thismap.lightsources.Add(new LightsourceClass(86,61,135));
		thismap.lightsources.Add(new LightsourceClass(77,69,175));
		thismap.lightsources.Add(new LightsourceClass(66,78,175));
		thismap.lightsources.Add(new LightsourceClass(51,65,175));
		thismap.lightsources.Add(new LightsourceClass(54,58,175));
		thismap.lightsources.Add(new LightsourceClass(50,53,175));
		thismap.lightsources.Add(new LightsourceClass(45,53,175));

		// The second point goes to (63,92) on map 83, which is a teleport point there leading back
		// to (81,155) on this map.
		thismap.teleportpoints.Add(new TeleportpointClass(153,123,true,"LEAVE",94,129,80));
		thismap.teleportpoints.Add(new TeleportpointClass(81,155,true,"TELEPORT",63,92,83));

		// Each table gets a fresh loot_specs object; reusing the field's old object would
		// overwrite the table already stored under the previous index.
		newrdmfind=new MapClass.loot_specs();
		newrdmfind.difficulty_to_get=0;
		newrdmfind.min_rdm_items=2;
		newrdmfind.max_rdm_items=2;
		newrdmfind.rdm_itemspecs.Add(new Lootclass(-1,"jewelry","any","random","random","random","all",1100,14440,100));
		newrdmfind.min_gold=0;
		newrdmfind.max_gold=0;
		newrdmfind.minorspellbooks_chance=0;
		newrdmfind.minorinsignia_chance=0;
		// Stored under index 1; the four random-find tables use indexes 1 to 4 and the two chest
		// tables indexes 1 and 2, leaving 0 unused here.
		thismap.rdmfind_specifics[1]=newrdmfind;

		newrdmfind=new MapClass.loot_specs();
		newrdmfind.difficulty_to_get=0;
		newrdmfind.min_rdm_items=2;
		newrdmfind.max_rdm_items=2;
		newrdmfind.rdm_itemspecs.Add(new Lootclass(-1,"armor","be","random","random","random","all",3100,18440,100));
		newrdmfind.min_gold=0;
		newrdmfind.max_gold=0;
		newrdmfind.minorspellbooks_chance=0;
		newrdmfind.minorinsignia_chance=0;
		thismap.rdmfind_specifics[2]=newrdmfind;

		newrdmfind=new MapClass.loot_specs();
		newrdmfind.difficulty_to_get=0;
		newrdmfind.min_rdm_items=2;
		newrdmfind.max_rdm_items=2;
		newrdmfind.rdm_itemspecs.Add(new Lootclass(-1,"melee weapons","be","random","random","random","all",3100,19440,100));
		newrdmfind.min_gold=0;
		newrdmfind.max_gold=0;
		newrdmfind.minorspellbooks_chance=0;
		newrdmfind.minorinsignia_chance=0;
		thismap.rdmfind_specifics[3]=newrdmfind;

		newrdmfind=new MapClass.loot_specs();
		newrdmfind.difficulty_to_get=0;
		newrdmfind.min_rdm_items=1;
		newrdmfind.max_rdm_items=1;
		newrdmfind.rdm_itemspecs.Add(new Lootclass(-1,"jewelry","any","random","random","random","all",11100,54440,100));
		newrdmfind.min_gold=0;
		newrdmfind.max_gold=0;
		newrdmfind.minorspellbooks_chance=0;
		newrdmfind.minorinsignia_chance=0;
		// This table gives one item where the three before it give two each, with zero gold in all
		// four.
		thismap.rdmfind_specifics[4]=newrdmfind;

		// Chests set min_gold and max_gold to non-zero ranges; minorinsignia_chance is not
		// assigned for either chest.
		newchest=new MapClass.loot_specs();
		newchest.difficulty_to_get=0;
		newchest.min_rdm_items=2;
		newchest.max_rdm_items=3;
		newchest.rdm_itemspecs.Add(new Lootclass(-1,"random","any","random","random","random","all",2250,55500,100));
		newchest.min_gold=4100;
		newchest.max_gold=5125;
		newchest.minorspellbooks_chance=15;
		thismap.chest_specifics[1]=newchest;

		newchest=new MapClass.loot_specs();
		newchest.difficulty_to_get=0;
		newchest.min_rdm_items=2;
		newchest.max_rdm_items=3;
		newchest.rdm_itemspecs.Add(new Lootclass(-1,"random","ba","random","random","random","all",6500,36500,100));
		newchest.min_gold=10000;
		newchest.max_gold=22125;
		newchest.minorspellbooks_chance=0;
		thismap.chest_specifics[2]=newchest;

		thismap.impacts_on_mapentry=new System.Collections.Generic.List<MapClass.mapentry_impact>();

		// Gated on quest 127 being open rather than completed, so this tile is set only while that
		// quest is in progress.
		oneimpact=new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_open=create_intlist(new int[]{127});
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_sets=create_list(new string[]{"9x68x76x10x68"});
		thismap.impacts_on_mapentry.Add(oneimpact);

		// The next two impacts need the quest to be rewarded, not just completed, and each removes
		// two entries from one cell.
		oneimpact=new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_rewarded=create_intlist(new int[]{177});
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_removes=create_list(new string[]{"9x51x168","2x51x168"});
		thismap.impacts_on_mapentry.Add(oneimpact);

		oneimpact=new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_rewarded=create_intlist(new int[]{181});
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_removes=create_list(new string[]{"9x51x62","2x51x62"});
		thismap.impacts_on_mapentry.Add(oneimpact);

		// Same tile string shape as the quest 183 change on map 86, differing only in the
		// coordinates.
		oneimpact=new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded=create_intlist(new int[]{183});
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_sets=create_list(new string[]{"7x81x160x10x100"});
		thismap.impacts_on_mapentry.Add(oneimpact);

		thismap.multispawn_info_sets=new System.Collections.Generic.List<MapData.multispawner>();

		// The leading newline puts the sign text on the lines below.
		thismap.look_texts[1]="\nBURIAL CHAMBER\nKEEP OUT\nWE MEAN IT";

		return(thismap);
	}

	/// <summary>
	/// Builds an indoor map whose teleport points all stay inside it; they form ENTER/LEAVE pairs,
	/// an UP/DOWN pair and three RING pairs.
	/// </summary>
	public MapClass set_map85_data()
	{
		int mapid=85;

		// Five chances in the same layout as map 82's list; non-zero at positions 0 and 3.
		int[] fops=new int[]{100,0,0,70,0};

		thismap=new MapClass();
		thismap.mapid=mapid;
		thismap.is_this_a_randomised_map=false;
		thismap.is_this_outdoor_map=false;
		thismap.fight_obstacle_chances=create_intlist(fops);
		thismap.music_id=13;
		thismap.mapdisplayname="SANDY ISLES";
		thismap.walkmessage="The landscape seems barren and harsh, hardly much vegetation in sight. A dark tower rises in the "+
			"south from between the cliff rocks. The only counter balance to this gloomy island is a jolly old man looking at you.";
		thismap.maptimescale=3;

		thismap.lightsources.Add(new LightsourceClass(129,169,135));
		thismap.lightsources.Add(new LightsourceClass(124,159,105));

		thismap.lightsources.Add(new LightsourceClass(218,222,185));

		thismap.lightsources.Add(new LightsourceClass(223,16,185));
		thismap.lightsources.Add(new LightsourceClass(227,16,185));

		thismap.lightsources.Add(new LightsourceClass(223,220,85));

		thismap.lightsources.Add(new LightsourceClass(83,79,165));

		// The only monster spawner in this class; its numeric arguments are passed as they stand.
		thismap.monsterspawners.Add(new MonsterSpawnerClass("havoc the cat",32,186,"havoc the cat",1,1,70,70,1,1,1,0,0,
			55,55,999,1,999,1));

		// The ENTER point targets (18,207), and both LEAVE tiles at (18,207) and (18,208) target
		// (124,159) back.
		thismap.teleportpoints.Add(new TeleportpointClass(124,159,false,"ENTER",18,207,85));

		thismap.teleportpoints.Add(new TeleportpointClass(18,207,false,"LEAVE",124,159,85));
		thismap.teleportpoints.Add(new TeleportpointClass(18,208,false,"LEAVE",124,159,85));

		// Each RING group is a block of source tiles that all share one target, and that target
		// lies inside the opposite group: (148,135) is in the second block and (132,152) in the
		// first.
		thismap.teleportpoints.Add(new TeleportpointClass(132,152,false,"RING",148,135,85));
		thismap.teleportpoints.Add(new TeleportpointClass(131,152,false,"RING",148,135,85));
		thismap.teleportpoints.Add(new TeleportpointClass(132,151,false,"RING",148,135,85));
		thismap.teleportpoints.Add(new TeleportpointClass(131,151,false,"RING",148,135,85));
		thismap.teleportpoints.Add(new TeleportpointClass(148,135,false,"RING",132,152,85));
		thismap.teleportpoints.Add(new TeleportpointClass(147,135,false,"RING",132,152,85));
		thismap.teleportpoints.Add(new TeleportpointClass(148,134,false,"RING",132,152,85));
		thismap.teleportpoints.Add(new TeleportpointClass(147,134,false,"RING",132,152,85));
		thismap.teleportpoints.Add(new TeleportpointClass(146,134,false,"RING",132,152,85));

		thismap.teleportpoints.Add(new TeleportpointClass(123,145,false,"RING",125,96,85));
		thismap.teleportpoints.Add(new TeleportpointClass(124,145,false,"RING",125,96,85));
		thismap.teleportpoints.Add(new TeleportpointClass(123,144,false,"RING",125,96,85));
		thismap.teleportpoints.Add(new TeleportpointClass(124,144,false,"RING",125,96,85));
		thismap.teleportpoints.Add(new TeleportpointClass(125,97,false,"RING",124,145,85));
		thismap.teleportpoints.Add(new TeleportpointClass(125,96,false,"RING",124,145,85));
		thismap.teleportpoints.Add(new TeleportpointClass(126,97,false,"RING",124,145,85));
		thismap.teleportpoints.Add(new TeleportpointClass(126,96,false,"RING",124,145,85));

		thismap.teleportpoints.Add(new TeleportpointClass(115,90,false,"RING",85,82,85));
		thismap.teleportpoints.Add(new TeleportpointClass(116,90,false,"RING",85,82,85));
		thismap.teleportpoints.Add(new TeleportpointClass(115,89,false,"RING",85,82,85));
		thismap.teleportpoints.Add(new TeleportpointClass(116,89,false,"RING",85,82,85));
		thismap.teleportpoints.Add(new TeleportpointClass(85,83,false,"RING",116,90,85));
		thismap.teleportpoints.Add(new TeleportpointClass(86,83,false,"RING",116,90,85));
		thismap.teleportpoints.Add(new TeleportpointClass(85,82,false,"RING",116,90,85));
		thismap.teleportpoints.Add(new TeleportpointClass(86,82,false,"RING",116,90,85));

		// Another ENTER/LEAVE pair; each point's target is the other's source tile.
		thismap.teleportpoints.Add(new TeleportpointClass(163,127,false,"ENTER",218,219,85));

		thismap.teleportpoints.Add(new TeleportpointClass(218,219,false,"LEAVE",163,127,85));

		thismap.teleportpoints.Add(new TeleportpointClass(121,86,false,"ENTER",225,14,85));

		thismap.teleportpoints.Add(new TeleportpointClass(225,14,false,"LEAVE",121,86,85));

		// UP and DOWN target each other's tile in the same column, x = 32.
		thismap.teleportpoints.Add(new TeleportpointClass(32,198,false,"UP",32,191,85));
		thismap.teleportpoints.Add(new TeleportpointClass(32,191,false,"DOWN",32,198,85));

		thismap.impacts_on_mapentry=new System.Collections.Generic.List<MapClass.mapentry_impact>();

		// Needs quest 174 rewarded, the first quest in map 82's loop, and removes two entries at
		// (81,79).
		oneimpact=new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_rewarded=create_intlist(new int[]{174});
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_removes=create_list(new string[]{"9x81x79","2x81x79"});
		thismap.impacts_on_mapentry.Add(oneimpact);

		// Removes four entries across the two cells (22,207) and (22,208) and sets two new ones at
		// the same cells, next to the LEAVE points at (18,207) and (18,208).
		oneimpact=new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded=create_intlist(new int[]{125});
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_removes=create_list(new string[]{"1x22x208","1x22x207","7x22x208","7x22x207"});
		oneimpact.tiles_it_sets=create_list(new string[]{"0x22x208x1x26","0x22x207x1x26"});
		thismap.impacts_on_mapentry.Add(oneimpact);

		// Empty list as on the other maps; this map's spawning comes from the monster spawner
		// added above.
		thismap.multispawn_info_sets=new System.Collections.Generic.List<MapData.multispawner>();

		thismap.look_texts[1]="You wantem ferry, you killim gong.";
		thismap.look_texts[2]="Room belongs to Havoc the cat.\nDO NOT ENTER!";

		return(thismap);
	}

	/// <summary>
	/// Builds map 86 using only locals, so none of the shared fields are read or changed by this
	/// method.
	/// </summary>
	public MapClass set_map86_data()
	{
		int mapid=86;

		MapClass.loot_specs lootspecs=new MapClass.loot_specs();
		MapClass.loot_specs chestspecs=new MapClass.loot_specs();

		// A local map object, so thismap keeps whatever map the last field-based method built.
		MapClass map86=new MapClass();
		// This local hides the oneimpact field for the whole method.
		MapClass.mapentry_impact oneimpact=new MapClass.mapentry_impact();

		// Same five-slot layout as map 85, with different values at positions 0 and 3.
		int[] fops=new int[]{200,0,0,20,0};

		map86.mapid=mapid;
		map86.is_this_a_randomised_map=false;
		map86.is_this_outdoor_map=true;
		map86.fight_obstacle_chances=create_intlist(fops);
		map86.music_id=24;
		map86.mapdisplayname="THE RIVER CITY";
		map86.walkmessage="The city seems to have recovered from the mercenary siege a few years ago, and despite the army presence there is a fair few folk around.";
		map86.maptimescale=6;

		map86.lightsources.Add(new LightsourceClass(142,63,125));
		map86.lightsources.Add(new LightsourceClass(162,62,65));
		map86.lightsources.Add(new LightsourceClass(148,101,125));
		map86.lightsources.Add(new LightsourceClass(131,57,175));
		map86.lightsources.Add(new LightsourceClass(131,68,175));
		map86.lightsources.Add(new LightsourceClass(148,71,175));
		map86.lightsources.Add(new LightsourceClass(123,97,175));
		map86.lightsources.Add(new LightsourceClass(125,110,175));
		map86.lightsources.Add(new LightsourceClass(168,71,175));

		// LEAVE goes to map 81; UP/DOWN link (102,66) and (53,66) both ways; TELEPORT goes to
		// (69,83) on map 83, which links back to (140,78).
		map86.teleportpoints.Add(new TeleportpointClass(130,50,true,"LEAVE",110,63,81));
		map86.teleportpoints.Add(new TeleportpointClass(102,66,false,"UP",53,66,86));
		map86.teleportpoints.Add(new TeleportpointClass(53,66,false,"DOWN",102,66,86));
		map86.teleportpoints.Add(new TeleportpointClass(140,78,true,"TELEPORT",69,83,83));

		// Keyed by a string built from two numbers joined with x, the same form as the coordinates
		// in the tile strings.
		map86.keys_for_door8s["172x70"]=0;

		// Two item specs go into one table; the third argument of each Lootclass is passed as
		// "any" in both.
		lootspecs=new MapClass.loot_specs();
		lootspecs.difficulty_to_get=20;
		lootspecs.min_rdm_items=1;
		lootspecs.max_rdm_items=2;
		lootspecs.rdm_itemspecs.Add(new Lootclass(-1,"random","any","random","random","random","all",1150,5700,400));
		lootspecs.rdm_itemspecs.Add(new Lootclass(-1,"random","any","random","random","random","all",3150,15700,100));
		lootspecs.min_gold=310;
		lootspecs.max_gold=1825;
		lootspecs.minorspellbooks_chance=0;
		lootspecs.minorinsignia_chance=0;
		map86.rdmfind_specifics[1]=lootspecs;

		lootspecs=new MapClass.loot_specs();
		lootspecs.difficulty_to_get=23;
		lootspecs.min_rdm_items=1;
		lootspecs.max_rdm_items=1;
		// A jewelry-only table with one item and zero gold.
		lootspecs.rdm_itemspecs.Add(new Lootclass(-1,"jewelry","any","random","random","random","all",2150,8700,400));
		lootspecs.min_gold=0;
		lootspecs.max_gold=0;
		lootspecs.minorspellbooks_chance=0;
		lootspecs.minorinsignia_chance=0;
		map86.rdmfind_specifics[2]=lootspecs;

		// Its difficulty_to_get of 44 is the highest value set in this class.
		chestspecs=new MapClass.loot_specs();
		chestspecs.difficulty_to_get=44;
		chestspecs.min_rdm_items=3;
		chestspecs.max_rdm_items=4;
		chestspecs.rdm_itemspecs.Add(new Lootclass(-1,"random","any","random","random","random","all",2250,22900,100));
		chestspecs.min_gold=3000;
		chestspecs.max_gold=15250;
		chestspecs.minorspellbooks_chance=0;
		chestspecs.minorinsignia_chance=8875;
		map86.chest_specifics[1]=chestspecs;

		// Indexes 1 to 6 are filled in order; newlines inside the strings lay the sign text out on
		// separate lines.
		map86.look_texts[1]="<SIGN READS:>\nall the way\nINN\n\n";
		map86.look_texts[2]="Alcohol is not the answer, but it makes you forget the question.";
		map86.look_texts[3]="Camels cannot be trusted, like anyone else claiming to go a week without a drink.";
		map86.look_texts[4]="\nShared room\n20gp\n\n";
		map86.look_texts[5]="FIGHT ARENA\nFamous bouts, famouts shouts.";
		map86.look_texts[6]="Shooters with short barrels and low muzzle velocity HAVE to approach at close range.";

		// Created only after all other fields are set; nothing above adds to it, so the order is
		// free here.
		map86.impacts_on_mapentry=new System.Collections.Generic.List<MapClass.mapentry_impact>();

		// Quest 183 sets one tile in this map, as it does in maps 82, 83 and 84.
		oneimpact=new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded=create_intlist(new int[]{183});
		oneimpact.changes_tiles=true;
		oneimpact.tiles_it_sets=create_list(new string[]{"7x140x72x10x100"});
		map86.impacts_on_mapentry.Add(oneimpact);

		// Returns the local object.
		return(map86);
	}
}
