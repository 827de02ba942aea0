/*
 * initiate_my_stuff sets up WorldInput's shared state in one pass. It fills two lists of
 * god_teleportpoint entries, each a number, two coordinates and a label. It builds a short string
 * cycle and a list of gold amounts, and resets several flags. It looks up helper components on DM,
 * SceneMgr and this object and passes many of them to LogMgr and to a new WorldFunctions. It then
 * sets pathfinding bounds and the four step directions, groups the per-player map-spell UI objects
 * by player index, and defines the map note colors with their IDs. flip_all_setactives switches a
 * fixed set of buttons and panels on or off unless SceneManagement's avoid_visual_flipping is
 * true.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SpriteTile;

public partial class WorldInput : MonoBehaviour
{
	public void initiate_my_stuff()
	{
		// Both lists are built anew on every call, so calling initiate_my_stuff again replaces the
		// teleport points instead of appending a second copy to the old ones.
		ch12_teleports = new List<god_teleportpoint>();
		ch3_teleports = new List<god_teleportpoint>();
		// Each point takes a number, an x and y map coordinate and a label. In the later groups
		// the number matches the one in the preceding ch comment; this first block uses 0.
		ch12_teleports.Add(new god_teleportpoint(0,139,68, "In front of the starter cave"));
		ch12_teleports.Add(new god_teleportpoint(0,127,83, "Hollow tree with undead stash"));
		ch12_teleports.Add(new god_teleportpoint(0,126,40, "Spider cave"));
		ch12_teleports.Add(new god_teleportpoint(0,196,49, "Undead tomb in the woods"));
		ch12_teleports.Add(new god_teleportpoint(0,61,39, "Lava cave"));
		ch12_teleports.Add(new god_teleportpoint(0,37,25, "Dragon mine"));
		ch12_teleports.Add(new god_teleportpoint(0,45,37, "Icy peak"));
		ch12_teleports.Add(new god_teleportpoint(0,66,113, "Orc huts"));
		ch12_teleports.Add(new god_teleportpoint(0,202,150, "Smuggler village"));
		ch12_teleports.Add(new god_teleportpoint(0,228,232, "Zalaan the hermit"));
		ch12_teleports.Add(new god_teleportpoint(0,73,173, "Ant queen nest"));
		ch12_teleports.Add(new god_teleportpoint(0,30,196, "Lich tower"));
		ch12_teleports.Add(new god_teleportpoint(0,146,232, "To the gnome hills"));
			
		// ch 1: 
		ch12_teleports.Add(new god_teleportpoint(1,67,134, "Approaching the strange rat"));
			
		// ch 2: parnosz
		ch12_teleports.Add(new god_teleportpoint(2,91,112, "Parnosz"));
			
		// ch 3: 
		ch12_teleports.Add(new god_teleportpoint(3,147,123, "Spider queen hall"));
		
		// ch 4:
		ch12_teleports.Add(new god_teleportpoint(4,83,100, "Hall of the undead wizard"));
		ch12_teleports.Add(new god_teleportpoint(4,102,163, "Spectres' realm"));
		ch12_teleports.Add(new god_teleportpoint(4,159,193, "To the wyrms"));
		ch12_teleports.Add(new god_teleportpoint(4,133,217, "Old treasure"));
			
		// ch5: 
		ch12_teleports.Add(new god_teleportpoint(5,73,136, "Teente the smuggler boss"));
		ch12_teleports.Add(new god_teleportpoint(5,106,123, "Village shops"));
			
		// ch6
		ch12_teleports.Add(new god_teleportpoint(6,52,127, "Cave entrance"));
		ch12_teleports.Add(new god_teleportpoint(6,197,67, "Lizardmen"));
		ch12_teleports.Add(new god_teleportpoint(6,206,198, "Poison drake"));
		ch12_teleports.Add(new god_teleportpoint(6,178,26, "Hidden house"));
			
		// ch 7:
		ch12_teleports.Add(new god_teleportpoint(7,215,224, "Lava cave entrance"));
		ch12_teleports.Add(new god_teleportpoint(7,54,190, "Pixies"));
		ch12_teleports.Add(new god_teleportpoint(7,187,110, "The Flame"));
			
		// ch 15:
		ch12_teleports.Add(new god_teleportpoint(15,223,26, "Entrance floor"));
		ch12_teleports.Add(new god_teleportpoint(15,29,193, "Lichfloor"));
		ch12_teleports.Add(new god_teleportpoint(15,30,218, "Top floor"));
			
		// ch 18: 
		ch12_teleports.Add(new god_teleportpoint(18,201,95, "Dragon room"));
			
		// ch 19: 
		ch12_teleports.Add(new god_teleportpoint(19,205,151, "Entrance"));
		ch12_teleports.Add(new god_teleportpoint(19,59,214, "Frozen corpse"));
			
		// ch 21: 
		ch12_teleports.Add(new god_teleportpoint(21,32,27, "Western path"));
		ch12_teleports.Add(new god_teleportpoint(21,47,93, "Isolated area"));
		ch12_teleports.Add(new god_teleportpoint(21,65,226, "Icy altar"));
		ch12_teleports.Add(new god_teleportpoint(21,128,179, "Middle of the woods"));
		ch12_teleports.Add(new god_teleportpoint(21,188,137, "Tombstone"));
		ch12_teleports.Add(new god_teleportpoint(21,222,108, "Dragon cave"));
		ch12_teleports.Add(new god_teleportpoint(21,214,43, "Outlaw camp"));
			
		// ch 22: 
		ch12_teleports.Add(new god_teleportpoint(22,136,27, "First platform"));
		ch12_teleports.Add(new god_teleportpoint(22,128,98, "King's platform"));
		ch12_teleports.Add(new god_teleportpoint(22,118,70, "Bow shop"));
		ch12_teleports.Add(new god_teleportpoint(22,165,54, "Bow trainer"));
		ch12_teleports.Add(new god_teleportpoint(22,191,42, "Graveyard"));
		ch12_teleports.Add(new god_teleportpoint(22,152,110, "Green shop"));
		ch12_teleports.Add(new god_teleportpoint(22,96,76, "Healer"));
		ch12_teleports.Add(new god_teleportpoint(22,100,101, "Sword trainer"));
			
		// ch 23: 
		ch12_teleports.Add(new god_teleportpoint(23,30,216, "Entrance portal"));
		ch12_teleports.Add(new god_teleportpoint(23,55,181, "Main hall"));
		ch12_teleports.Add(new god_teleportpoint(23,72,164, "Smith"));
		ch12_teleports.Add(new god_teleportpoint(23,74,181, "Insignia shop"));
		ch12_teleports.Add(new god_teleportpoint(23,91,172, "Doors"));
			
		// ch 24: 
		ch12_teleports.Add(new god_teleportpoint(24,45,210, "Entrance stairs"));
		ch12_teleports.Add(new god_teleportpoint(24,140,194, "Toxic pools"));
		ch12_teleports.Add(new god_teleportpoint(24,74,119, "Vampire"));
		ch12_teleports.Add(new god_teleportpoint(24,51,95, "Icy stairs"));
		ch12_teleports.Add(new god_teleportpoint(24,208,120, "Old temple stairs"));
		ch12_teleports.Add(new god_teleportpoint(24,169,209, "Poison altar"));
			
		// ch 25: 
		ch12_teleports.Add(new god_teleportpoint(25,125,53, "Entrance hallway"));
		ch12_teleports.Add(new god_teleportpoint(25,135,99, "Jaimar's room"));
			
		// ch 26: 
		ch12_teleports.Add(new god_teleportpoint(26,125,51, "Entrance door"));
		ch12_teleports.Add(new god_teleportpoint(26,129,123, "Cellar stairs"));
		ch12_teleports.Add(new god_teleportpoint(26,124,95, "Throne room"));
			
		// ch 27
		ch12_teleports.Add(new god_teleportpoint(27,199,50, "Start portal"));
		ch12_teleports.Add(new god_teleportpoint(27,144,54, "End portal"));
			
		// ch 30: 
		ch12_teleports.Add(new god_teleportpoint(30,104,150, "Entrance"));
		ch12_teleports.Add(new god_teleportpoint(30,130,161, "Loot locker"));
		ch12_teleports.Add(new god_teleportpoint(30,138,99, "Carver shop"));
		ch12_teleports.Add(new god_teleportpoint(30,183,110, "Outlaw boss"));
			
		// ch 31: 
		ch12_teleports.Add(new god_teleportpoint(31,148,135, "Lava start"));
		ch12_teleports.Add(new god_teleportpoint(31,84,54, "Dragon hall and pets"));
			
		// ch 32: 
		ch12_teleports.Add(new god_teleportpoint(32,110,183, "Cove entrance"));
			
		// ch 36: 
		ch12_teleports.Add(new god_teleportpoint(36,29,223, "Western end"));
		ch12_teleports.Add(new god_teleportpoint(36,76,163, "Valley gate"));
		ch12_teleports.Add(new god_teleportpoint(36,134,207, "Hermit"));
		ch12_teleports.Add(new god_teleportpoint(36,200,224, "Ember orc caves"));	
			
		// ch 38: 
		ch12_teleports.Add(new god_teleportpoint(38,214,206, "Northern end"));
		ch12_teleports.Add(new god_teleportpoint(38,110,59, "Southern river"));
		ch12_teleports.Add(new god_teleportpoint(38,77,109, "Great barrier reef"));
			
		// ch 42, 43:
		ch12_teleports.Add(new god_teleportpoint(42,100,112, "Outpost centre"));
		ch12_teleports.Add(new god_teleportpoint(42,73,225, "Exorcist room"));
		ch12_teleports.Add(new god_teleportpoint(43,130,69, "City centre"));
			
		// ch 58: 
		ch12_teleports.Add(new god_teleportpoint(58,140,104, "Chasm edge"));
			
		// ch 59: 
		ch12_teleports.Add(new god_teleportpoint(59,153,140, "Berserker group"));
			
		// undeads:
		ch12_teleports.Add(new god_teleportpoint(41,40,117, "Breeding pit"));
		// The 41 group closes both lists with identical coordinates and labels, so these three
		// points can be reached from either list.
		ch12_teleports.Add(new god_teleportpoint(41,201,70, "Ancient abyss"));
		ch12_teleports.Add(new god_teleportpoint(41,199,174, "DEATH'S DOOR"));
			
		/// CHAPTER 3 =========
		ch3_teleports.Add(new god_teleportpoint(69,170,123, "Instrument shop"));
		ch3_teleports.Add(new god_teleportpoint(69,49,114, "Boat guy"));
		ch3_teleports.Add(new god_teleportpoint(69,204,94, "Southeast shops"));
		ch3_teleports.Add(new god_teleportpoint(69,204,196, "Curiosity shop"));
		ch3_teleports.Add(new god_teleportpoint(69,101,218, "City Arena"));
		ch3_teleports.Add(new god_teleportpoint(69,169,94, "Inner shops"));
		ch3_teleports.Add(new god_teleportpoint(69,168,178, "Unarmed shop"));
		ch3_teleports.Add(new god_teleportpoint(69,84,128, "Pub bridge"));
		ch3_teleports.Add(new god_teleportpoint(69,131,142, "Council chambers"));
		// These thirteen points repeat the first thirteen of ch12_teleports, with the same
		// coordinates and labels in the same order, but use 67 as the first argument instead of 0.
		ch3_teleports.Add(new god_teleportpoint(67,139,68, "In front of the starter cave"));
		ch3_teleports.Add(new god_teleportpoint(67,127,83, "Hollow tree with undead stash"));
		ch3_teleports.Add(new god_teleportpoint(67,126,40, "Spider cave"));
		ch3_teleports.Add(new god_teleportpoint(67,196,49, "Undead tomb in the woods"));
		ch3_teleports.Add(new god_teleportpoint(67,61,39, "Lava cave"));
		ch3_teleports.Add(new god_teleportpoint(67,37,25, "Dragon mine"));
		ch3_teleports.Add(new god_teleportpoint(67,45,37, "Icy peak"));
		ch3_teleports.Add(new god_teleportpoint(67,66,113, "Orc huts"));
		ch3_teleports.Add(new god_teleportpoint(67,202,150, "Smuggler village"));
		ch3_teleports.Add(new god_teleportpoint(67,228,232, "Zalaan the hermit"));
		ch3_teleports.Add(new god_teleportpoint(67,73,173, "Ant queen nest"));
		ch3_teleports.Add(new god_teleportpoint(67,30,196, "Lich tower"));
		ch3_teleports.Add(new god_teleportpoint(67,146,232, "To the gnome hills"));
			
		// ch 70: 
		ch3_teleports.Add(new god_teleportpoint(70,91,112, "Shelter main room"));
			
		// ch 72:
		ch3_teleports.Add(new god_teleportpoint(72,147,49, "Archlich base"));
			
		// ch 74:
		ch3_teleports.Add(new god_teleportpoint(74,221,129, "Entrance"));
			
		// ch 76:
		ch3_teleports.Add(new god_teleportpoint(76,123,106, "Throne room"));
		ch3_teleports.Add(new god_teleportpoint(76,91,137, "Graffiti"));
		ch3_teleports.Add(new god_teleportpoint(76,140,105, "Eastern sign room"));
		ch3_teleports.Add(new god_teleportpoint(76,146,223, "Parnosz"));
			
		// ch 79:
		ch3_teleports.Add(new god_teleportpoint(79,61,114, "Jaimar's tower"));
		ch3_teleports.Add(new god_teleportpoint(79,74,68, "Arena and shops"));
		ch3_teleports.Add(new god_teleportpoint(79,183,87, "Training hall"));
		ch3_teleports.Add(new god_teleportpoint(79,61,114, "Jaimar's tower"));
		ch3_teleports.Add(new god_teleportpoint(79,61,114, "Jaimar's tower"));
			
		// ch 80:
		ch3_teleports.Add(new god_teleportpoint(80,57,134, "Deep mine"));
		ch3_teleports.Add(new god_teleportpoint(80,124,49, "Archmage tower"));
		ch3_teleports.Add(new god_teleportpoint(80,97,129, "Dwarf city"));
		ch3_teleports.Add(new god_teleportpoint(80,165,139, "Temple ruins"));
			
		// ch 83:
		ch3_teleports.Add(new god_teleportpoint(83,66,105, "Book shop"));
		ch3_teleports.Add(new god_teleportpoint(83,49,92, "Archmage arena"));
		ch3_teleports.Add(new god_teleportpoint(83,66,75, "Portal chamber"));
		ch3_teleports.Add(new god_teleportpoint(83,78,92, "Insignia shop"));
			
		// ch 84:
		ch3_teleports.Add(new god_teleportpoint(84,150,123, "Entrance hall"));
		ch3_teleports.Add(new god_teleportpoint(84,119,168, "Dwarf arena"));
		ch3_teleports.Add(new god_teleportpoint(84,50,171, "Dwarf King"));
		ch3_teleports.Add(new god_teleportpoint(84,68,74, "Smithy"));
		ch3_teleports.Add(new god_teleportpoint(84,53,60, "Southwest hall"));
			
		// ch 85:
		ch3_teleports.Add(new god_teleportpoint(85,126,162, "Main tower"));
		ch3_teleports.Add(new god_teleportpoint(85,177,143, "Dragon"));
		ch3_teleports.Add(new god_teleportpoint(85,222,222, "Warlock guild"));
		ch3_teleports.Add(new god_teleportpoint(85,83,81, "Zoo"));
		ch3_teleports.Add(new god_teleportpoint(85,136,90, "Weird altar"));
			
		// CH 3:
		ch3_teleports.Add(new god_teleportpoint(3,147,123, "Spider queen hall"));
			
		// ch 73: 
		ch3_teleports.Add(new god_teleportpoint(73,111,144, "An old fiery friend"));
		ch3_teleports.Add(new god_teleportpoint(73,106,123, "Village shops"));
		ch3_teleports.Add(new god_teleportpoint(73,124,119, "Boat trip back"));
			
		// ch6
		ch3_teleports.Add(new god_teleportpoint(6,52,127, "Cave entrance"));
		// These four 6 points, like the 31 and 41 groups further down, are exact copies of entries
		// in ch12_teleports.
		ch3_teleports.Add(new god_teleportpoint(6,197,67, "Lizardmen"));
		ch3_teleports.Add(new god_teleportpoint(6,206,198, "Poison drake"));
		ch3_teleports.Add(new god_teleportpoint(6,178,26, "Hidden house"));
			
		// ch 91: 
		ch3_teleports.Add(new god_teleportpoint(91,32,27, "Western path"));
		ch3_teleports.Add(new god_teleportpoint(91,65,226, "Icy altar"));
		ch3_teleports.Add(new god_teleportpoint(91,128,179, "Middle of the woods"));
		ch3_teleports.Add(new god_teleportpoint(91,188,137, "Tombstone"));
		ch3_teleports.Add(new god_teleportpoint(91,215,128, "Ice temple"));
		ch3_teleports.Add(new god_teleportpoint(91,214,43, "Outlaw camp"));	
			
		// ch 89: 
		ch3_teleports.Add(new god_teleportpoint(89,136,27, "First platform"));
		// The first eight 89 points repeat the ch 22 points of ch12_teleports. After them come
		// four more 89 points and two points that use 78, although they sit under the ch 89
		// heading.
		ch3_teleports.Add(new god_teleportpoint(89,128,98, "King's platform"));
		ch3_teleports.Add(new god_teleportpoint(89,118,70, "Bow shop"));
		ch3_teleports.Add(new god_teleportpoint(89,165,54, "Bow trainer"));
		ch3_teleports.Add(new god_teleportpoint(89,191,42, "Graveyard"));
		ch3_teleports.Add(new god_teleportpoint(89,152,110, "Green shop"));
		ch3_teleports.Add(new god_teleportpoint(89,96,76, "Healer"));
		ch3_teleports.Add(new god_teleportpoint(89,100,101, "Sword trainer"));
		ch3_teleports.Add(new god_teleportpoint(89,65,196, "Arena and shop"));
		ch3_teleports.Add(new god_teleportpoint(89,104,226, "Archery master"));
		ch3_teleports.Add(new god_teleportpoint(89,92,197, "Bow shop II"));
		ch3_teleports.Add(new god_teleportpoint(89,208,181, "Insignia shop"));
		ch3_teleports.Add(new god_teleportpoint(78,21,156, "Storage area"));
		ch3_teleports.Add(new god_teleportpoint(78,120,103, "Narrow hallways"));
			
		// ch 92:
		ch3_teleports.Add(new god_teleportpoint(92,45,210, "Entrance stairs"));
		ch3_teleports.Add(new god_teleportpoint(92,169,209, "Poison altar"));
			
		// ch 102: 
		ch3_teleports.Add(new god_teleportpoint(102,125,51, "Entrance door"));
			
		// ch 94: 
		ch3_teleports.Add(new god_teleportpoint(94,104,150, "Entrance"));
		// The first three 94 points match the first three ch 30 points of ch12_teleports. The
		// fourth point there, at 183,110, is replaced by two new points, one of them at 183,99.
		ch3_teleports.Add(new god_teleportpoint(94,130,161, "Loot locker"));
		ch3_teleports.Add(new god_teleportpoint(94,138,99, "Carver shop"));
		ch3_teleports.Add(new god_teleportpoint(94,183,99, "Bard in pub"));
		ch3_teleports.Add(new god_teleportpoint(94,157,148, "Poison shop"));
			
		// ch 31:
		ch3_teleports.Add(new god_teleportpoint(31,148,135, "Lava start"));
		ch3_teleports.Add(new god_teleportpoint(31,84,54, "Dragon hall and pets"));
			
		// ch 82: 
		ch3_teleports.Add(new god_teleportpoint(82,110,183, "Cove entrance"));
		ch3_teleports.Add(new god_teleportpoint(82,128,173, "Altars and bard"));
		ch3_teleports.Add(new god_teleportpoint(82,117,158, "Arena"));
		ch3_teleports.Add(new god_teleportpoint(82,128,119, "Sanctum"));
			
		// ch 93:
		ch3_teleports.Add(new god_teleportpoint(93,29,223, "Western end"));
		// The first three 93 points match the ch 36 points of ch12_teleports; the last two are
		// new.
		ch3_teleports.Add(new god_teleportpoint(93,76,163, "Valley gate"));
		ch3_teleports.Add(new god_teleportpoint(93,134,207, "Hermit"));
		ch3_teleports.Add(new god_teleportpoint(93,55,161, "Ranger / bear cave"));
		ch3_teleports.Add(new god_teleportpoint(93,86,225, "Dragon cave entrance"));
			
		// ch 81:
		ch3_teleports.Add(new god_teleportpoint(81,214,206, "Northern end"));
		// These three 81 points have the same coordinates and labels as the three ch 38 points of
		// ch12_teleports.
		ch3_teleports.Add(new god_teleportpoint(81,110,59, "Southern river"));
		ch3_teleports.Add(new god_teleportpoint(81,77,109, "Great barrier reef"));
			
		// ch 86, 87, 88, 100:
		ch3_teleports.Add(new god_teleportpoint(87,100,112, "Outpost centre"));
		// The numbers in this block follow the heading: two points use 87, two use 86, and one
		// each uses 88 and 100.
		ch3_teleports.Add(new god_teleportpoint(87,70,124, "Bard"));
		ch3_teleports.Add(new god_teleportpoint(86,128,97, "Shady enhancer"));
		ch3_teleports.Add(new god_teleportpoint(86,138,61, "Pub"));
		ch3_teleports.Add(new god_teleportpoint(88,50,52, "Entrance"));
		ch3_teleports.Add(new god_teleportpoint(100,42,29, "Boat guy"));
			
		// undeads:
		ch3_teleports.Add(new god_teleportpoint(41,40,117, "Breeding pit"));
		ch3_teleports.Add(new god_teleportpoint(41,201,70, "Ancient abyss"));
		ch3_teleports.Add(new god_teleportpoint(41,199,174, "DEATH'S DOOR"));
			
		// The ten six-character strings move the colon one place right, from the first to the
		// sixth position, then back left through the fifth to the second. Reading them in order
		// and wrapping from the last string to the first gives a smooth back-and-forth sweep.
		header_r = create_list(new string[]{":.....", ".:....", "..:...", "...:..", 
			"....:.", ".....:", 
			"....:.", "...:..", "..:...", ".:...."});
		// Seven amounts in ascending order, from 100 to 1600, passed to create_intlist.
		obsessed_dwarf_gold_bonus = create_intlist(new int[]{100, 500, 800, 1000, 1200, 1400, 1600});
		
		// These values and flags are reset on every call, so a repeated call also clears the
		// map-scale setup flag and daylightoff_processed, turns option_safety_on back on and sets
		// any_WARP to 0.
		camsize_for_map_anchorvalue = 23.0f;
		done_the_appstart_mapscale_config = false;
		option_safety_on = true;
		daylightoff_processed = false;
		any_WARP = 0;
		
		init_monument_location_texts_and_coords();	
		// The version label is built as the word version, a space and SaveLoadScript's DoC_version
		// string on DM.
		string vtext = DM.GetComponent<SaveLoadScript>().DoC_version;
		VersionText.GetComponent<UnityEngine.UI.Text>().text = "version "+vtext;
		
		// line_of_sight_script and LogViewManager come from this object, MusicMgr comes from
		// SceneMgr, and the other helpers come from DM. Each lookup needs that component to exist
		// on the named object.
		LOS_script = this.GetComponent<line_of_sight_script>();
		// LogMgr must be fetched before the lines below write its pic_ref, NPC_ref, map_ref,
		// mon_ref, Music_mgr, party, skill_ref and quest_ref fields. Moving those assignments
		// above this line would dereference an unset LogMgr.
		LogMgr = this.GetComponent<LogViewManager>();
		item_creator = DM.GetComponent<ItemCreator>();
		insignia_creator = DM.GetComponent<InsigniaCreator>();
		rdm_dgn_creator = DM.GetComponent<RdmDgnCreator>();
		dgn_builder = DM.GetComponent<DgnBuilder>();
		pic_ref = DM.GetComponent<ImageReferencer>();
		LogMgr.pic_ref = pic_ref;
		NPC_ref = DM.GetComponent<NPCReferencer>();
		LogMgr.NPC_ref = NPC_ref;
		map_ref = DM.GetComponent<MapData>();
		LogMgr.map_ref = map_ref;
		mon_ref = DM.GetComponent<MonsterReferencer>();
		LogMgr.mon_ref = mon_ref;
		Music_mgr = SceneMgr.GetComponent<MusicMgr>();
		LogMgr.Music_mgr = Music_mgr;
		Wiki_mgr = DM.GetComponent<WikiManager>();
		// party and players are read from Gamedata's party_data and player_data fields. party goes
		// on to LogMgr and players goes on to w_functions.
		party = DM.GetComponent<Gamedata>().party_data;
		LogMgr.party = party;
		players = DM.GetComponent<Gamedata>().player_data;
		spell_ref = DM.GetComponent<SpellReferencer>();
		skill_ref = DM.GetComponent<SkillReferencer>();
		quest_ref = DM.GetComponent<QuestReferencer>();
		LogMgr.skill_ref = skill_ref;
		// This repeats the QuestReferencer lookup on DM instead of reusing quest_ref. GetComponent
		// returns the first component of that type, so both fields refer to the same component.
		LogMgr.quest_ref = DM.GetComponent<QuestReferencer>();
		
		// w_functions is created here and given DM, the scene and the players gathered above.
		// players must already be set, so this block has to stay after the Gamedata lookups.
		w_functions = new WorldFunctions();
		w_functions.DM = DM;
		// Both w_functions and LOS_script get the WorldInput component found on WorldMgr, not
		// this.
		w_functions.w_scene = WorldMgr.GetComponent<WorldInput>();
		w_functions.players = players;
		LOS_script.w_scene = WorldMgr.GetComponent<WorldInput>();

		// Defaults apply only when a bound is still 0, so a nonzero value set beforehand is kept.
		if(pathfindboundary_x == 0)
		{	pathfindboundary_x = 12;}
		if(pathfindboundary_y == 0)
		{	pathfindboundary_y = 7;}
		// With the defaults this gives 12 + 7 - 1 = 18.
		pathfindboundary_absolut = pathfindboundary_x + pathfindboundary_y - 1;
		// Four orthogonal unit steps, (0,1), (0,-1), (1,0) and (-1,0), with no diagonals.
		all_possible_directions = new List<Int2>();
		all_possible_directions.Add(new Int2(0,1));
		all_possible_directions.Add(new Int2(0,-1));
		all_possible_directions.Add(new Int2(1,0));
		all_possible_directions.Add(new Int2(-1,0));
		define_usable_tiles();
		
		// Switching everything on and then off leaves these objects inactive. Activating a
		// GameObject once also lets Unity run Awake and OnEnable on the components of objects that
		// started inactive. When avoid_visual_flipping is true, both calls do nothing.
		flip_all_setactives(true);
		flip_all_setactives(false);
		mapmode_flipped_before = false;
		
		zoomed_in = false;
		
		// Each of these four lists holds six entries in player order, so index i gives player i's
		// buttons, pictures, levels or charges.
		ChooseMapSpellBtns = new List<List<GameObject>>();
		ChooseMapSpellBtns.Add(Player0_mapspellBtns);
		ChooseMapSpellBtns.Add(Player1_mapspellBtns);
		ChooseMapSpellBtns.Add(Player2_mapspellBtns);
		ChooseMapSpellBtns.Add(Player3_mapspellBtns);
		ChooseMapSpellBtns.Add(Player4_mapspellBtns);
		ChooseMapSpellBtns.Add(Player5_mapspellBtns);
		
		ChooseMapSpellPics = new List<List<GameObject>>();
		ChooseMapSpellPics.Add(Player0_mapspellPics);
		ChooseMapSpellPics.Add(Player1_mapspellPics);
		ChooseMapSpellPics.Add(Player2_mapspellPics);
		ChooseMapSpellPics.Add(Player3_mapspellPics);
		ChooseMapSpellPics.Add(Player4_mapspellPics);
		ChooseMapSpellPics.Add(Player5_mapspellPics);
		
		ChooseMapSpellLevel = new List<List<GameObject>>();
		ChooseMapSpellLevel.Add(Player0_mapspellLevel);
		ChooseMapSpellLevel.Add(Player1_mapspellLevel);
		ChooseMapSpellLevel.Add(Player2_mapspellLevel);
		ChooseMapSpellLevel.Add(Player3_mapspellLevel);
		ChooseMapSpellLevel.Add(Player4_mapspellLevel);
		ChooseMapSpellLevel.Add(Player5_mapspellLevel);
		
		ChooseMapSpellCharges = new List<List<GameObject>>();
		ChooseMapSpellCharges.Add(Player0_mapspellCharges);
		ChooseMapSpellCharges.Add(Player1_mapspellCharges);
		ChooseMapSpellCharges.Add(Player2_mapspellCharges);
		ChooseMapSpellCharges.Add(Player3_mapspellCharges);
		ChooseMapSpellCharges.Add(Player4_mapspellCharges);
		ChooseMapSpellCharges.Add(Player5_mapspellCharges);
		
		choose_button_sizes();
		
		// All five colors use alpha 124 of 255, just under half opacity. The dictionary is
		// recreated here, so Add cannot hit a duplicate key from an earlier call.
		mapnote_colors = new Dictionary<string, Color>();
		mapnote_colors.Add("blue", new Color32((byte)83,(byte)98,(byte)255,(byte)124));
		mapnote_colors.Add("green", new Color32((byte)121,(byte)255,(byte)183,(byte)124));
		mapnote_colors.Add("yellow", new Color32((byte)255,(byte)223,(byte)121,(byte)124));
		mapnote_colors.Add("red", new Color32((byte)255,(byte)121,(byte)135,(byte)124));
		mapnote_colors.Add("white", new Color32((byte)255,(byte)255,(byte)255,(byte)124));
		
		// mapnote_colors_ID is indexed here but never constructed in this method, so it must
		// already exist. Indexer assignment overwrites earlier values, and the ID order, red 0 to
		// white 4, differs from the insertion order of mapnote_colors.
		mapnote_colors_ID["red"] = 0;
		mapnote_colors_ID["blue"] = 1;
		mapnote_colors_ID["green"] = 2;
		mapnote_colors_ID["yellow"] = 3;
		mapnote_colors_ID["white"] = 4;
		
	}
	
	/// <summary>
	/// Sets every listed button and panel to value in one pass. The whole body is skipped when
	/// SceneManagement on SceneMgr has avoid_visual_flipping set to true, so in that case no object
	/// changes state.
	/// </summary>
	private void flip_all_setactives(bool value)
	{
		if(SceneMgr.GetComponent<SceneManagement>().avoid_visual_flipping == false)
		{
			OptionsBtn.SetActive(value);
			UseBtn.SetActive(value);
			TalkBtn.SetActive(value);
			OpenBtn.SetActive(value);
			CastBtn.SetActive(value);
			LookBtn.SetActive(value);
			SearchBtn.SetActive(value);
			StopLookBtn.SetActive(value);
			RestBtn.SetActive(value);
			HelpBtn.SetActive(value);
			TeleportBtn.SetActive(value);
			RestingPanel.SetActive(value);
			RestingProgressPanel.SetActive(value);
			RestingChoicePanel.SetActive(value);
			// The loop uses fixed indexes 0 to 5, so RestChoiceBtns, RestChoiceTickmarks and
			// RestChoiceRedCrosses each need at least six entries, or indexing fails.
			for(int i=0; i<6; i++)
			{
				RestChoiceBtns[i].SetActive(value);
				RestChoiceTickmarks[i].SetActive(value);
				RestChoiceRedCrosses[i].SetActive(value);
			}
			// The remaining popups and panels, including GodTeleportPanel, are toggled the same
			// way. An object not listed here keeps its current state.
			FightPopupPanel.SetActive(value);
			MultiChoicePanel.SetActive(value);
			ChooseMapSpellPanel.SetActive(value);
			ChooseMapSpellTargetPanel.SetActive(value);
			MapOptionsPanel.SetActive(value);
			PowerAPanel.SetActive(value);
			PowerBPanel.SetActive(value);
			PowerCPanel.SetActive(value);
			MapNoteListPanel.SetActive(value);
			MapNoteActionPanel.SetActive(value);
			MapNoteDetailEntryPanel.SetActive(value);
			PowerNodePanel.SetActive(value);
			GodTeleportPanel.SetActive(value);
			PartyLogPanel.SetActive(value);
			SavingPopupPanel.SetActive(value);
			LoadingPopupPanel.SetActive(value);
			RecallingMapPopupPanel.SetActive(value);
			CreateRdmDgnPanel.SetActive(value);
		}
	}
}
