/*
 * Holds the fixed setups of maps 78 to 81, one method each, which builds a new MapClass and
 * returns it. Each method works through the shared fields thismap, newrdmfind, newchest and
 * oneimpact: map identity and walk-in text, light sources, monster spawners, teleport points,
 * random-find and chest loot specs, quest-dependent changes on map entry, timed multispawn
 * entrances and sign texts. Every loot spec and impact is newly created before it is filled and
 * stored. Several teleports pair up, across these maps and within map 78, so a coordinate change
 * on one side has to be repeated on the other.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SpriteTile;
public partial class MapAddonData {  

	
	/// <summary>
	/// Map 78 is indoor and non-random, with eight spawners, internal stair pairs, five finds and
	/// four chests.
	/// </summary>
	public MapClass set_map78_data() {//78
		// this_mapid goes into thismap.mapid, so the returned map carries its own number.
		int this_mapid=78;
		
		thismap = new MapClass();
		thismap.mapid = this_mapid;
		thismap.is_this_a_randomised_map=false;
		thismap.is_this_outdoor_map=false;
		// Five values, as in every map here; 78 and 81 use nonzero values, while the port and the
		// southern valley use all zeros.
		thismap.fight_obstacle_chances = create_intlist(new int[]{50,10,0,30,20});
		thismap.music_id = 22;
		thismap.mapdisplayname="CASTLE DEPTHS";
		thismap.walkmessage="You know the smell of this place.  The castle shelter that hosted Lord Aldrich's men must be very close.";  
		thismap.maptimescale=3;
		
		thismap.lightsources.Add(new LightsourceClass(68,151,135));
		thismap.lightsources.Add(new LightsourceClass(70,151,135));
		thismap.lightsources.Add(new LightsourceClass(22,224,175));
		thismap.lightsources.Add(new LightsourceClass(20,220,175));
		
		// The six war ogre spawners share one argument list and differ only in position, so tuning
		// them means editing each line.
		thismap.monsterspawners.Add(new MonsterSpawnerClass("war_ogres_2",56,137,"war ogres",100,100,70,40,2,2,2,4,4,50,40,999,1,999,1));
		thismap.monsterspawners.Add(new MonsterSpawnerClass("war_ogres_2",74,137,"war ogres",100,100,70,40,2,2,2,4,4,50,40,999,1,999,1));
		thismap.monsterspawners.Add(new MonsterSpawnerClass("und knights_2 groups",149,103,"undead knights",100,100,70,40,2,2,2,5,5,25,25,950,1,950,1));
		thismap.monsterspawners.Add(new MonsterSpawnerClass("manticore",169,103,"manticore",1,1,70,70,1,1,1,1,1,95,95,989,0,989,0));
		thismap.monsterspawners.Add(new MonsterSpawnerClass("war_ogres_2",44,108,"war ogres",100,100,70,40,2,2,2,4,4,50,40,999,1,999,1));
		thismap.monsterspawners.Add(new MonsterSpawnerClass("war_ogres_2",69,90,"war ogres",100,100,70,40,2,2,2,4,4,50,40,999,1,999,1));
		thismap.monsterspawners.Add(new MonsterSpawnerClass("war_ogres_2",78,117,"war ogres",100,100,70,40,2,2,2,4,4,50,40,999,1,999,1));
		thismap.monsterspawners.Add(new MonsterSpawnerClass("war_ogres_2",103,115,"war ogres",100,100,70,40,2,2,2,4,4,50,40,999,1,999,1));
		
		// The last number is the target map: 76 here, 91 and 92 below, while the stair pairs that
		// follow use 78 and stay on this map.
		thismap.teleportpoints.Add(new TeleportpointClass(21,229,true,"UP",160,128,76));    
		thismap.teleportpoints.Add(new TeleportpointClass(116,162,true,"LEAVE",25,25,91));  
		thismap.teleportpoints.Add(new TeleportpointClass(115,155,true,"DOWN",42,211,92));     
		// Each DOWN lands on the tile of its UP partner and the reverse, e.g. 109,154 goes to
		// 103,144 and 103,144 back to 109,154; moving one stair means editing both lines.
		thismap.teleportpoints.Add(new TeleportpointClass(109,154,false,"DOWN",103,144,78));       
		thismap.teleportpoints.Add(new TeleportpointClass(103,144,false,"UP",109,154,78));      
		thismap.teleportpoints.Add(new TeleportpointClass(78,140,false,"DOWN",84,138,78));     
		thismap.teleportpoints.Add(new TeleportpointClass(84,138,false,"UP",78,140,78));   
		thismap.teleportpoints.Add(new TeleportpointClass(65,135,false,"DOWN",65,125,78));     
		thismap.teleportpoints.Add(new TeleportpointClass(65,125,false,"UP",65,135,78));   
		thismap.teleportpoints.Add(new TeleportpointClass(92,132,false,"DOWN",92,122,78));     
		thismap.teleportpoints.Add(new TeleportpointClass(92,122,false,"UP",92,132,78));   
		
		
		// Keyed by coordinate text such as "94x172", each door gets its own number 0 to 3; map 80
		// below has a single door numbered 0.
		thismap.keys_for_door8s["94x172"]=0;
		thismap.keys_for_door8s["93x169"]=1;
		thismap.keys_for_door8s["94x193"]=2;
		thismap.keys_for_door8s["90x168"]=3;
		
		// Finds are stored by number starting at 1, and each gets its own new loot_specs.
		newrdmfind=new MapClass.loot_specs();
		newrdmfind.difficulty_to_get = 40;
		newrdmfind.min_rdm_items = 1;
		newrdmfind.max_rdm_items=1;
		// "ra", and "am" on the next line, are short playerclass names from ItemReferencer.data's
		// list.
		newrdmfind.rdm_itemspecs.Add(new Lootclass(-1,"amulet","ra","random","random","random","all",2150,15700,400));   //-1, no random probability
		// 71 falls in the staff block of the item type list, ids 60 to 74, matching the "staff"
		// beside it.
		newrdmfind.fixed_itemfinds.Add(new Lootclass(71,"staff","am","random","random","of wizardry","all",2150,215700,400));
		newrdmfind.min_gold=1000;
		newrdmfind.max_gold=4825;
		newrdmfind.minorspellbooks_chance=0;
		newrdmfind.minorinsignia_chance=0;
		thismap.rdmfind_specifics[1]=newrdmfind;					
		newrdmfind=new MapClass.loot_specs();
		newrdmfind.difficulty_to_get = 1;
		// With random items and gold all at 0, finds 2 and 3 ask for no random items and no gold,
		// leaving their fixed amulet or ring.
		newrdmfind.min_rdm_items = 0;
		newrdmfind.max_rdm_items=0;
		newrdmfind.rdm_itemspecs.Add(new Lootclass(-1,"amulet","ra","random","random","random","all",2150,15700,400));   //-1, no random probability
		// 315 lies in the amulet block (301 to 330) and 345 below in the ring block (331 to 359);
		// "<blank>" is the same marker InsigniaCreator writes into empty condition, prefix and
		// suffix.
		newrdmfind.fixed_itemfinds.Add(new Lootclass(315,"amulet","any","<blank>","random","random","all",12150,145700,400));
		newrdmfind.min_gold=0;
		newrdmfind.max_gold=0;
		newrdmfind.minorspellbooks_chance=0;
		newrdmfind.minorinsignia_chance=0;
		thismap.rdmfind_specifics[2]=newrdmfind;									
		newrdmfind=new MapClass.loot_specs();
		newrdmfind.difficulty_to_get = 1;
		newrdmfind.min_rdm_items = 0;
		newrdmfind.max_rdm_items=0;
		newrdmfind.rdm_itemspecs.Add(new Lootclass(-1,"amulet","ra","random","random","random","all",2150,15700,400));   //-1, no random probability
		newrdmfind.fixed_itemfinds.Add(new Lootclass(345,"ring","any","<blank>","random","random","all",12150,145700,400));
		newrdmfind.min_gold=0;
		newrdmfind.max_gold=0;
		newrdmfind.minorspellbooks_chance=0;
		newrdmfind.minorinsignia_chance=0;
		thismap.rdmfind_specifics[3]=newrdmfind;	
		newrdmfind=new MapClass.loot_specs();
		newrdmfind.difficulty_to_get = 0;
		// Finds 4 and 5 have no fixed item; min and max bound the count of random items, 3 to 4
		// here and 2 to 4 in find 5.
		newrdmfind.min_rdm_items = 3;
		newrdmfind.max_rdm_items= 4;
		// "kn" is another short playerclass name from ItemReferencer.data's list.
		newrdmfind.rdm_itemspecs.Add(new Lootclass(-1,"random","kn","random","random","random","all",4650,39140,100));   //-1, no random probability
		newrdmfind.min_gold=3100;
		newrdmfind.max_gold=5945;
		newrdmfind.minorspellbooks_chance=0;
		newrdmfind.minorinsignia_chance=0;
		thismap.rdmfind_specifics[4]=newrdmfind;
		newrdmfind=new MapClass.loot_specs();
		newrdmfind.difficulty_to_get = 0;
		newrdmfind.min_rdm_items = 2;
		newrdmfind.max_rdm_items= 4;
		// Two random templates with different price ranges and last values, 100 and 25; "any"
		// admits every class.
		newrdmfind.rdm_itemspecs.Add(new Lootclass(-1,"random","any","random","random","random","all",4650,29140,100));   //-1, no random probability
		newrdmfind.rdm_itemspecs.Add(new Lootclass(-1,"random","any","random","random","random","all",7650,69140,25));   //-1, no random probability
		newrdmfind.min_gold=1100;
		newrdmfind.max_gold=15945;
		newrdmfind.minorspellbooks_chance=0;
		newrdmfind.minorinsignia_chance=0;
		thismap.rdmfind_specifics[5]=newrdmfind;		
		//*RDM CHEST**
		newchest=new MapClass.loot_specs();
		newchest.difficulty_to_get = 18;
		newchest.min_rdm_items = 2;
		newchest.max_rdm_items= 2;		
		// Chest 1 asks for two random "armor" items; chests 2 to 4 use "all armor", which is not
		// one of ItemReferencer.data's block names.
		newchest.rdm_itemspecs.Add(new Lootclass(-1,"armor","any","random","random","random","all",24250,74900,100));   //-1, no random probability
		newchest.min_gold=88300;
		newchest.max_gold=111525;
		newchest.minorspellbooks_chance=0;
		newchest.minorinsignia_chance=0;
		thismap.chest_specifics[1]=newchest;		
		//*RDM CHEST**
		//chests - all armor + fixeditem
		newchest=new MapClass.loot_specs();
		// Chests 2 and 3 pair one random item with a fixed find and less gold than chest 1; chest
		// 4 asks for three random items.
		newchest.difficulty_to_get = 18;
		newchest.min_rdm_items = 1;
		newchest.max_rdm_items= 1;		
		newchest.rdm_itemspecs.Add(new Lootclass(-1,"all armor","any","random","random","random","all",24250,74900,100));   //-1, no random probability
		// 298 lies in the boots block (281 to 300) and 265 below in the gloves block (251 to 270).
		newchest.fixed_itemfinds.Add(new Lootclass(298,"boots","any","ancient","<blank>","<blank>","all",2150,11111111,400));
		newchest.min_gold=58300;
		newchest.max_gold=71525;
		newchest.minorspellbooks_chance=0;
		newchest.minorinsignia_chance=0;
		thismap.chest_specifics[2]=newchest;		
		//*RDM CHEST**
		//chests - all armor + fixeditem
		newchest=new MapClass.loot_specs();
		newchest.difficulty_to_get = 28;
		newchest.min_rdm_items = 1;
		newchest.max_rdm_items= 1;		
		newchest.rdm_itemspecs.Add(new Lootclass(-1,"all armor","any","random","random","random","all",24250,74900,100));   //-1, no random probability
		newchest.fixed_itemfinds.Add(new Lootclass(265,"gloves","any","<blank>","<blank>","<blank>","all",22150,11111111,400));
		newchest.min_gold=38300;
		newchest.max_gold=41525;
		newchest.minorspellbooks_chance=0;
		newchest.minorinsignia_chance=0;
		thismap.chest_specifics[3]=newchest;		
		//*RDM CHEST**
		//chests
		newchest=new MapClass.loot_specs();
		newchest.difficulty_to_get = 16;
		newchest.min_rdm_items = 3;
		newchest.max_rdm_items= 3;		
		newchest.rdm_itemspecs.Add(new Lootclass(-1,"all armor","any","random","random","random","all",24250,74900,100));   //-1, no random probability
		newchest.min_gold=88300;
		newchest.max_gold=91525;
		newchest.minorspellbooks_chance=0;
		newchest.minorinsignia_chance=0;
		thismap.chest_specifics[4]=newchest;
		
		// Each impact carries its own quest condition; both here name quests 184 and 183.
		thismap.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[]{184,183});
		oneimpact.changes_tiles = true;
		oneimpact.tiles_it_sets=create_list(new string[]{"7x29x211x10x100"}); 	
		thismap.impacts_on_mapentry.Add(oneimpact);
		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[]{184,183});
		oneimpact.changes_tiles = true;
		// The second and third fields, 36x211, are the coordinates of the teleport this impact
		// adds.
		oneimpact.tiles_it_sets=create_list(new string[]{"1x36x211x2x57"});
		oneimpact.adds_teleportpoints = true;
		// The "@"-separated text holds the same seven values in the same order as a
		// TeleportpointClass constructor: position, flag, label, target position and target map.
		oneimpact.teleports_it_adds = create_list(new string[]{"36@211@true@TELEPORT@63@86@83"});
		thismap.impacts_on_mapentry.Add(oneimpact);
		
		thismap.look_texts[1]="<A perfect golden statue. You seem to make out markings, but cannot seem to focus on them. You feel uneasy and look away.>";
		thismap.look_texts[2]="SEALED TUNNELS\n\n    NO ENTRY";
		thismap.look_texts[3]="IT READS:\nTO THE ICY VALLEY";
		thismap.look_texts[4]="IT READS:\nTO THE CATACOMBS";
		thismap.look_texts[5]="IT READS:\nKEEP CLOSED AT ALL TIMES";
		thismap.look_texts[6]="IT READS:\nCAVES AND TUNNELS";
		thismap.look_texts[7]="<A beautiful altar, devoted to fallen heroes. There is no engraving, just strong symbolism.>";
		thismap.look_texts[8]="ROOM TO REMAIN SEALED BY ORDER OF THE ARCHMAGES";
		thismap.look_texts[9]="IT READS:\nDANGER. KEEP CLOSED AT ALL TIMES";
		thismap.look_texts[10]="IT READS:\nTHIS PASSAGE IS CLOSED.\nAND NARROW.\nFOR GOOD REASONS!";
		
		// Ties look text 8 to quest 184, one of the quests the entry impacts above name.
		thismap.look_quest_to_be_opened[8]=184;
		
		
		
		
		return thismap;
	}	
	
	/// <summary>
	/// Map 79 is outdoor with no spawners, no finds, no chests and no fight obstacles; it holds
	/// lights, three teleports, four quest impacts and seventeen sign texts.
	/// </summary>
	public MapClass set_map79_data() {
		int this_mapid=79;
				
		thismap = new MapClass();
		thismap.mapid = this_mapid;
		thismap.is_this_a_randomised_map=false;
		thismap.is_this_outdoor_map=true;
		thismap.fight_obstacle_chances = create_intlist(new int[]{0,0,0,0,0});
		thismap.music_id=24;
		thismap.mapdisplayname="CASTLE PORT";
		thismap.walkmessage="Life is bustling here, but you still see guards everywhere and partially cleaned up destruction from what must have been continuous assaults. You see ships anchored in the south.";		
		thismap.maptimescale=5;
		
		// Most lights share the third value 135; the one at 109,86 uses 105 and sits on the tile
		// of the TELEPORT point below.
		thismap.lightsources.Add(new LightsourceClass(123,76,135));
		thismap.lightsources.Add(new LightsourceClass(128,71,135));
		thismap.lightsources.Add(new LightsourceClass(117,74,135));
		thismap.lightsources.Add(new LightsourceClass(110,67,135));
		thismap.lightsources.Add(new LightsourceClass(131,65,135));
		thismap.lightsources.Add(new LightsourceClass(126,61,135));
		thismap.lightsources.Add(new LightsourceClass(109,64,135));
		thismap.lightsources.Add(new LightsourceClass(125,100,135));
		thismap.lightsources.Add(new LightsourceClass(139,97,135));
		thismap.lightsources.Add(new LightsourceClass(155,97,135));
		thismap.lightsources.Add(new LightsourceClass(172,97,135));
		thismap.lightsources.Add(new LightsourceClass(190,95,135));
		thismap.lightsources.Add(new LightsourceClass(190,79,135));
		thismap.lightsources.Add(new LightsourceClass(208,79,135));
		thismap.lightsources.Add(new LightsourceClass(222,75,135));
		thismap.lightsources.Add(new LightsourceClass(186,70,135));
		thismap.lightsources.Add(new LightsourceClass(170,70,135));
		thismap.lightsources.Add(new LightsourceClass(154,70,135));
		thismap.lightsources.Add(new LightsourceClass(137,70,135));
		thismap.lightsources.Add(new LightsourceClass(105,70,135));
		thismap.lightsources.Add(new LightsourceClass(92,70,135));
		thismap.lightsources.Add(new LightsourceClass(76,70,135));
		thismap.lightsources.Add(new LightsourceClass(121,58,135));
		thismap.lightsources.Add(new LightsourceClass(117,46,135));
		thismap.lightsources.Add(new LightsourceClass(65,48,135));
		thismap.lightsources.Add(new LightsourceClass(73,78,135));
		thismap.lightsources.Add(new LightsourceClass(117,95,135));
		thismap.lightsources.Add(new LightsourceClass(108,95,135));
		thismap.lightsources.Add(new LightsourceClass(91,95,135));
		thismap.lightsources.Add(new LightsourceClass(73,95,135));
		thismap.lightsources.Add(new LightsourceClass(60,95,135));
		thismap.lightsources.Add(new LightsourceClass(46,101,135));
		thismap.lightsources.Add(new LightsourceClass(109,86,105));
		
		thismap.teleportpoints.Add(new TeleportpointClass(123,109,true,"ENTER",123,81,76));
		// Paired with map 80's LEAVE point at 20,66, which leads back to 226,77 here.
		thismap.teleportpoints.Add(new TeleportpointClass(226,77,true,"LEAVE",20,66,80)); 
		thismap.teleportpoints.Add(new TeleportpointClass(109,86,true,"TELEPORT",63,80,83));
				
		
		thismap.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
		oneimpact = new MapClass.mapentry_impact();
		// The first two impacts set a tile once quest 183 or 225 is completed or rewarded; the
		// last two remove tile entries once 179 or 178 is rewarded.
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[]{183});
		oneimpact.changes_tiles = true;
		oneimpact.tiles_it_sets=create_list(new string[]{"7x114x86x10x100"}); 	
		thismap.impacts_on_mapentry.Add(oneimpact);
		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[]{225});
		oneimpact.changes_tiles = true;
		oneimpact.tiles_it_sets=create_list(new string[]{"7x128x91x10x100"}); 	
		thismap.impacts_on_mapentry.Add(oneimpact);
		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_rewarded = create_intlist(new int[]{179});
		oneimpact.changes_tiles = true;
		// Both strings in each remove list share the coordinates and differ only in the first
		// field, e.g. 79x63 with 9 and with 2.
		oneimpact.tiles_it_removes=create_list(new string[]{"9x79x63","2x79x63"}); 	
		thismap.impacts_on_mapentry.Add(oneimpact);
		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_rewarded = create_intlist(new int[]{178});
		oneimpact.changes_tiles = true;
		oneimpact.tiles_it_removes=create_list(new string[]{"9x178x86","2x178x86"}) ; 	
		thismap.impacts_on_mapentry.Add(oneimpact);
				
		thismap.look_texts[1]="Here lies Bren,\nhe fought the fight till he couldn’t fight no more ...";
		thismap.look_texts[2]="Ivo Marsh\n\nOK, jokes over. You can let me out now.";
		thismap.look_texts[3]="He never found a vampire bat.\nHe didn't know there was a video for that.";
		thismap.look_texts[4]="Here lies Halvard,\nIt was truly a shame,\nWhen his wife set her ultimatum,\nHe chose to play a game...";
		thismap.look_texts[5]="Warden Q, Lord of the Deep Halls\nA thousand miles have I walked, with my family at my side.";
		thismap.look_texts[6]="Mira\n\nEven though you chose to stay away, you were always missed.";
		thismap.look_texts[7]="www.bandpage.example";		
		thismap.look_texts[8]="www.bandpage.example";
		thismap.look_texts[9]="\n\nElsa\n\n";
		thismap.look_texts[10]="Tomas\n\nGone too soon.";
		thismap.look_texts[11]="No enemy is as dangerous to you as yourself.";
		thismap.look_texts[12]="Keep telling yourself it is worth the XP.";
		thismap.look_texts[13]="Train! You are fat!\n\nDon't sugarcoat it, or you will eat that, too.";
		thismap.look_texts[14]="You can't photoshop ambition and perseverance.";
		thismap.look_texts[15]="Many die from alcohol. But many are also born because of it!";
		thismap.look_texts[16]="A balanced diet?\nSure, let's hold two beers.";
		thismap.look_texts[17]="Alcohol is a perfect solvent: It dissolves marriages, families and careers.";
		
		
		return thismap;
	}
	/// <summary>
	/// Map 80 is outdoor with one spawner, five teleports, one door, one find, one quest impact and
	/// two multispawn entrances.
	/// </summary>
	public MapClass set_map80_data() {
		int this_mapid=80;		
		newrdmfind=new MapClass.loot_specs();
		
		thismap = new MapClass();
		thismap.mapid = this_mapid;
		thismap.is_this_a_randomised_map=false;
		thismap.is_this_outdoor_map=true;
		thismap.fight_obstacle_chances = create_intlist(new int[]{0,0,0,0,0});
		thismap.music_id = 22;
		thismap.mapdisplayname="VALLEY SOUTH";
		thismap.walkmessage="The lower part of the valley is dominated by the massive towers of the archmages looming in its south, and the mountain range north of the river.";  
		thismap.maptimescale=2;
		
		thismap.monsterspawners.Add(new MonsterSpawnerClass("unl griffins",27,163,"many griffins",1,1,50,30,1,1,9999,27,27,45,45,39,4,39,4)); 		 //rare 
		
		// The LEAVE and NORTH points pair with map 79's point at 226,77 and map 81's SOUTH point
		// at 111,51, which both lead back here.
		thismap.teleportpoints.Add(new TeleportpointClass(20,66,true,"LEAVE",226,77,79));  
		thismap.teleportpoints.Add(new TeleportpointClass(111,174,true,"NORTH",111,51,81));     
		thismap.teleportpoints.Add(new TeleportpointClass(124,46,true,"ENTER",66,116,83));     
		thismap.teleportpoints.Add(new TeleportpointClass(94,129,true,"ENTER",153,123,84));     
		thismap.teleportpoints.Add(new TeleportpointClass(59,139,true,"ENTER",50,50,88));   
				
		thismap.keys_for_door8s["58x137"]=0;
		
		
		newrdmfind=new MapClass.loot_specs();
		newrdmfind.difficulty_to_get = 40;
		newrdmfind.min_rdm_items = 1;
		newrdmfind.max_rdm_items=1;
		newrdmfind.rdm_itemspecs.Add(new Lootclass(-1,"jewelry","any","random","random","random","all",2150,15700,400));   //-1, no random probability
		// 6 lies in the 1h blade block, ids 0 to 20, and "am" is a short playerclass name.
		newrdmfind.fixed_itemfinds.Add(new Lootclass(6,"1h blade","am","<blank>","radiating","<blank>","all",2150,315700,400));  
		newrdmfind.min_gold=1000;
		newrdmfind.max_gold=4825;
		newrdmfind.minorspellbooks_chance=0;
		newrdmfind.minorinsignia_chance=0;
		thismap.rdmfind_specifics[1]=newrdmfind;	
				
		
		
		thismap.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
		oneimpact = new MapClass.mapentry_impact();
		// The condition and the reward name the same quest, 177, pairing "completed but
		// unrewarded" with rewarding it on entry; map 81 does the same with 175 and 176.
		oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist(new int[]{177});
		oneimpact.quests_this_rewards = create_intlist(new int[]{177});
		thismap.impacts_on_mapentry.Add(oneimpact);
			
			
		
		// Each multispawner ties a destination map to candidate positions, an entrance image and
		// three timers; both here share the image and timers and differ in map id and positions.
		thismap.multispawn_info_sets=new List<MapData.multispawner>();  
		MapData.multispawner one_multispawner=new MapData.multispawner(); 			
		one_multispawner.destination_mapid=103;  //this specific map has map gen set up
		one_multispawner.entrance_tile_image=new Int2(2,148);	
		one_multispawner.time_required_till_visited_map_disappears=0;
		one_multispawner.time_required_till_disappeared_map_spawns_new=0;
		one_multispawner.time_required_till_unvisited_map_disappears=360;
		// The flat array is laid out as x,y pairs, giving six candidate positions.
		one_multispawner.possible_positions=create_Int2list(new int[]{170,134
																		,162,132
																		,156,138
																		,160,148
																		,169,147
																		,174,141});	
		thismap.multispawn_info_sets.Add(one_multispawner);
		one_multispawner=new MapData.multispawner();  
		one_multispawner.destination_mapid=104;  //this specific map has map gen set up
		one_multispawner.entrance_tile_image=new Int2(2,148);			
		one_multispawner.time_required_till_visited_map_disappears=0;
		one_multispawner.time_required_till_disappeared_map_spawns_new=0;
		one_multispawner.time_required_till_unvisited_map_disappears=360;
		one_multispawner.possible_positions=create_Int2list(new int[]{173,136
																		,167,132
																		,160,134
																		,159,142
																		,165,146
																		,171,145});	
		thismap.multispawn_info_sets.Add(one_multispawner);
			
		thismap.look_texts[1]="<The post carries the banner of the archmages, and the remains of slain enemies have been left around it.>";	
		thismap.look_texts[2]="<NORTH: river city\n WEST: castle\n SOUTH: tower>";
		thismap.look_texts[3]="MINE CLOSED\nBY ORDER OF\nTHE DWARVES";	
		thismap.look_texts[4]="<NORTH: river city\n WEST: dwarven city\n SOUTH: tower, castle>";
		
		return thismap;
		
	}
	/// <summary>
	/// Map 81 is outdoor with eight spawners, seven teleports, one find, one chest, five quest
	/// impacts and one multispawn entrance.
	/// </summary>
	public MapClass set_map81_data() {
		int this_mapid=81;		
		thismap = new MapClass();
		
		
		newchest=new MapClass.loot_specs();
		oneimpact = new MapClass.mapentry_impact();
		
		thismap.mapid = this_mapid;
		thismap.is_this_a_randomised_map=false;
		thismap.is_this_outdoor_map=true;
		thismap.fight_obstacle_chances = create_intlist(new int[]{100,10,0,20,0});  
		
		thismap.music_id = 22;
		
		
		thismap.mapdisplayname="VALLEY NORTH";
		thismap.walkmessage="The northern valley looks very familiar, not much has changed here, which feels like a relief. You can see the river city is bustling again, despite the dangers there is some traffic on the roads again as well. To the far east is the druid's swamp and to the north looms the huge elven forest.";  
		thismap.maptimescale=10;
		
		// Three of these lights, at 110,63, 188,82 and 219,200, sit on the tiles of ENTER
		// teleports below.
		thismap.lightsources.Add(new LightsourceClass(22,77,145));
		thismap.lightsources.Add(new LightsourceClass(110,63,125));
		thismap.lightsources.Add(new LightsourceClass(188,82,85));
		thismap.lightsources.Add(new LightsourceClass(219,200,125));
		// The three common forest spirit spawners share one argument list and differ only in
		// position; the rare one below differs from them in two values, 0 instead of 50 and 30
		// instead of 90.
		thismap.monsterspawners.Add(new MonsterSpawnerClass("for_spirit_unl",135,167,"evil forest spirit",100,100,40,1,1,3,9999,12,12,40,40,50,5,90,6));  //common		
		thismap.monsterspawners.Add(new MonsterSpawnerClass("for_spirit_unl",118,175,"evil forest spirit",100,100,40,1,1,3,9999,12,12,40,40,50,5,90,6));  //common		
		thismap.monsterspawners.Add(new MonsterSpawnerClass("for_spirit_unl",96,170,"evil forest spirit",100,100,40,1,1,3,9999,12,12,40,40,50,5,90,6));  //common		
		
		thismap.monsterspawners.Add(new MonsterSpawnerClass("for_spirit_rare",134,84,"evil forest spirit",100,100,40,1,1,3,9999,12,12,40,40,0,5,30,6));  //rare	
		thismap.monsterspawners.Add(new MonsterSpawnerClass("Deluon",65,108,"Deluon",1,1,50,30,1,1,1,0,0,45,45,999,0,999,0));
		// The "_unl" drop bear spawner and the two "_one" spawners share every number except one,
		// 9999 versus 1; the same split shows between the forest spirit spawners and the single
		// Deluon.
		thismap.monsterspawners.Add(new MonsterSpawnerClass("dropbears_unl",70,111,"drop bear",990,990,6,13,1,1,9999,0,0,2,2,50,0,50,0));
		thismap.monsterspawners.Add(new MonsterSpawnerClass("dropbears_one",67,105,"drop bear",990,990,6,13,1,1,1,0,0,2,2,50,0,50,0));
		thismap.monsterspawners.Add(new MonsterSpawnerClass("dropbears_one",72,106,"drop bear",990,990,6,13,1,1,1,0,0,2,2,50,0,50,0));
		
		thismap.teleportpoints.Add(new TeleportpointClass(210,219,true,"NORTH",78,159,93));  
		thismap.teleportpoints.Add(new TeleportpointClass(219,200,true,"ENTER",100,100,87));   
		thismap.teleportpoints.Add(new TeleportpointClass(229,132,true,"ENTER",40,215,41));   
		thismap.teleportpoints.Add(new TeleportpointClass(188,82,true,"ENTER",100,199,82)); 
		thismap.teleportpoints.Add(new TeleportpointClass(110,63,true,"ENTER",130,50,86)); 
		// Paired with map 80's NORTH point, which leads to 111,51 here.
		thismap.teleportpoints.Add(new TeleportpointClass(111,51,true,"SOUTH",111,174,80)); 
		thismap.teleportpoints.Add(new TeleportpointClass(121,134,true,"UP",136,25,89)); 
		
		
		// set_SIMPLE_lootspec builds find 1 from its numbers in one call instead of the
		// field-by-field pattern used elsewhere.
		thismap.rdmfind_specifics[1]=set_SIMPLE_lootspec(0,1,2,230,1140,112,310,10,25);
		newchest=new MapClass.loot_specs();
		newchest.difficulty_to_get = 18;
		newchest.min_rdm_items = 3;
		newchest.max_rdm_items= 3;		
		// Two rogue ("ro") templates in separate price ranges; this is the only loot spec in these
		// maps with a nonzero minorspellbooks_chance.
		newchest.rdm_itemspecs.Add(new Lootclass(-1,"random","ro","random","random","random","all",4250,14900,100));   //-1, no random probability
		newchest.rdm_itemspecs.Add(new Lootclass(-1,"random","ro","random","random","random","all",14250,42900,20));   //-1, no random probability
		newchest.min_gold=8300;
		newchest.max_gold=11525;
		newchest.minorspellbooks_chance=10000;
		newchest.minorinsignia_chance=0;
		thismap.chest_specifics[1]=newchest;
		
		
		thismap.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
		oneimpact = new MapClass.mapentry_impact();
		// The two quest 19 impacts differ only in their condition, one for the quest being open
		// and one for completed or rewarded, so the same tomb tile and teleport are set under
		// either condition.
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{19});
		oneimpact.changes_tiles = true;
		oneimpact.tiles_it_sets=create_list(new string[]{"1x121x134x2x26"});  //tutorial tomb
		oneimpact.adds_teleportpoints = true;
		// Its first two values, 121,134, match both the tile string set by this impact and the
		// position of the fixed UP point above.
		oneimpact.teleports_it_adds=create_list(new string[]{"121@134@true@UP@136@25@22"});
		thismap.impacts_on_mapentry.Add(oneimpact);
		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[]{19});
		oneimpact.changes_tiles = true;
		oneimpact.tiles_it_sets=create_list(new string[]{"1x121x134x2x26"});  //tutorial tomb		
		oneimpact.adds_teleportpoints = true;
		oneimpact.teleports_it_adds=create_list(new string[]{"121@134@true@UP@136@25@22"});
		thismap.impacts_on_mapentry.Add(oneimpact);
		
		
		
		
		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist(new int[]{175});
		oneimpact.quests_this_rewards = create_intlist(new int[]{175});		
		thismap.impacts_on_mapentry.Add(oneimpact);
		
		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist(new int[]{176});
		oneimpact.quests_this_rewards = create_intlist(new int[]{176});		
		thismap.impacts_on_mapentry.Add(oneimpact);
		
		
		oneimpact = new MapClass.mapentry_impact();
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[]{33});
		oneimpact.deactivate_spawners = true;
		oneimpact.deactivate_what_spawners = create_intlist(new int[]{4});		
		thismap.impacts_on_mapentry.Add(oneimpact);
		////multispawn	
		thismap.multispawn_info_sets=new List<MapData.multispawner>();
		MapData.multispawner one_multispawner=new MapData.multispawner(); 
		one_multispawner.destination_mapid=63;  
		one_multispawner.entrance_tile_image=new Int2(0,18);
		
		
		one_multispawner.time_required_till_visited_map_disappears=520;
		one_multispawner.time_required_till_disappeared_map_spawns_new=120;
		one_multispawner.time_required_till_unvisited_map_disappears=360;
		// Seven candidate positions, laid out as x,y pairs.
		one_multispawner.possible_positions=create_Int2list(new int[]{198,172
																		,194,169
																		,187,169
																		,185,166
																		,180,169
																		,175,160
																		,171,160});
		thismap.multispawn_info_sets.Add(one_multispawner);
		
		
		thismap.look_texts[1]="BEWARE\n\nANCIENT\nTREE\nSPIRIT";	
		return thismap;		
	}
	
}
