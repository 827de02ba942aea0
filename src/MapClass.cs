/*
 * Holds the settings for one map: flags, teleport and random-map options, quest triggers, effects
 * applied on map entry, loot and chest specs, and door and secret-passage difficulty tables. The
 * MapClass constructor resets most fields and fills the two difficulty tables with Unity random
 * values, so each new instance gets its own rolls. Door8 keys are looked up by a coordinate string
 * built from x and y. MonsterSpawnerClass stores a spawner's day and night settings and checks
 * whether the party stands inside the spawner's day or night distance band.
 */
using UnityEngine;
using System.Collections.Generic;

using SpriteTile;

public class MapClass {
	
	public int mapid;
	public bool is_this_a_randomised_map = false;
	
	/// <summary>
	/// The initializer sets true, but the constructor sets this back to false, so a freshly built
	/// map starts out not multispawned.
	/// </summary>
	public bool am_I_a_multispawned_map = true;
	public List<MapData.multispawner> multispawn_info_sets = new List<MapData.multispawner>();
	public List<int> fight_obstacle_chances = new List<int>();
	
	public bool do_encounters_just_teleport = false;
	/// <summary>
	/// The constructor assigns the same (100,100) value again, as it does with the teleport message
	/// and exit button text below.
	/// </summary>
	public Int2 where_to_teleport = new Int2(100,100);
	public string teleport_message = "AS SOON AS YOU TOUCH THE CREATURE, YOU ARE TELEPORTED.";
	public string randommap_exitbuttontext = "LEAVE";
	
	public int randommap_dgn_type = 0;
	public bool randommap_can_contain_bossroom = false;
	public bool randommap_must_contain_bossroom = false;
	public int randommap_min_rooms;
	public int randommap_max_rooms;
	public int randommap_vastness;
	
	public int music_id = 0;
	public bool is_this_outdoor_map = false;
	public int extra_light_added = 0;
	
	public bool dense_fightarena = false;
	public bool map_allows_for_sp_regen = true;
	
	
	public List<LightsourceClass> lightsources = new List<LightsourceClass>();
	public List<TeleportpointClass> teleportpoints = new List<TeleportpointClass>();
	public List<MonsterSpawnerClass> monsterspawners = new List<MonsterSpawnerClass>();
	public List<TiledangerClass> tiledangers = new List<TiledangerClass>();
	
	
	public string mapdisplayname = string.Empty;
	public string walkmessage = string.Empty;
	/// <summary>
	/// Defaults to 10, and the constructor sets it to 10 again.
	/// </summary>
	public int maptimescale = 10;
	
	
	//map Questing
	public Dictionary<int, string> look_texts = new Dictionary<int, string>();
	public Dictionary<int, int> look_quest_to_be_opened = new Dictionary<int, int>();
	
	
	/// <summary>
	/// Groups requirement lists (quest states that must hold) with effect lists (quests this
	/// starts, completes, rewards, toggles or resets), plus texts, a sound and before and after
	/// picture ids. Both constructors set the same four core fields. The second one also replaces
	/// working_text, and the refusal and already-used texts keep their defaults.
	/// </summary>
	public class trigger_impact {
		public bool reversable;
		public int questid;
		
		public List<int> quests_that_are_requirements_to_be_ungiven = new List<int>();
		public List<int> quests_that_are_requirements_to_be_open = new List<int>();
		public List<int> quests_that_are_requirements_to_be_completed_but_unrewarded = new List<int>();
		public List<int> quests_that_are_requirements_to_be_rewarded = new List<int>();
		public List<int> quests_that_are_requirements_to_be_UNrewarded = new List<int>();
		public List<int> quests_that_are_requirements_to_be_completed_or_rewarded = new List<int>();
		
		public string refusal_text = "This trigger is currently inactive.";
		public string already_used_text = "You already triggered this switch.";
		public string working_text = "You flick the switch and hear a creaking noise close by";
		
		
		public string soundname = "step";
		
		public int picid_before;
		public int picid_after;
		
		
		public List<int> quests_this_toggles = new List<int>();
		public List<int> quests_this_resets_to_ungiven = new List<int>();
		public List<int> quests_this_starts = new List<int>();
		public List<int> quests_this_completes = new List<int>();
		public List<int> quests_this_rewards = new List<int>();
		
		public trigger_impact (bool can_be_reversed, int quest_id, int pic_id_before, int pic_id_after) {
			reversable = can_be_reversed;
			questid = quest_id;
			picid_before = pic_id_before;
			picid_after = pic_id_after;
			// Repeats the field initializer, so soundname is "step" unless it is changed after
			// construction.
			soundname = "step";
		}
		
		public trigger_impact (bool can_be_reversed, int quest_id, int pic_id_before, int pic_id_after, string triggertext) {
			reversable = can_be_reversed;
			questid = quest_id;
			picid_before = pic_id_before;
			picid_after = pic_id_after;
			working_text = triggertext;
			soundname = "step";
		}
		
	}
	
	/// <summary>
	/// Maps an int key to its trigger settings. The constructor does not reassign this, so it keeps
	/// its initializer's empty dictionary.
	/// </summary>
	public Dictionary<int, trigger_impact> trigger_specs = new Dictionary<int, trigger_impact>();
	
	/// <summary>
	/// Has no constructor, so every list starts empty and every flag starts false until the map
	/// data fills them in.
	/// </summary>
	public class mapentry_impact {
		
		public List<int> quests_that_are_requirements_to_be_ungiven = new List<int>();
		public List<int> quests_that_are_requirements_to_be_open = new List<int>();
		public List<int> quests_that_are_requirements_to_be_completed_but_unrewarded = new List<int>();
		public List<int> quests_that_are_requirements_to_be_rewarded = new List<int>();
		public List<int> quests_that_are_requirements_to_be_UNrewarded = new List<int>();
		public List<int> quests_that_are_requirements_to_be_completed_or_rewarded = new List<int>();
		public List<int> quests_that_are_requirements_to_be_NOT_completed_or_rewarded = new List<int>();
		
		public List<int> quests_this_starts = new List<int>();
		public List<int> quests_this_completes = new List<int>();
		public List<int> quests_this_rewards = new List<int>();
		
		public bool changes_tiles = false;
		public List<string> tiles_it_removes = new List<string>();
		public List<string> tiles_it_sets = new List<string>();
		
		public bool deactivate_spawners = false;
		public List<int> deactivate_what_spawners = new List<int>();
		
		public bool adds_lightsources = false;
		public List<string> lightsources_it_adds = new List<string>();
		public bool adds_teleportpoints = false;
		public List<string> teleports_it_adds = new List<string>();
		public bool removes_teleportpoints = false;
		public List<string> teleports_it_removes = new List<string>();
	}
	public List<mapentry_impact> impacts_on_mapentry = new List<mapentry_impact>();
	
	
	/// <summary>
	/// Defaults give no random items or spellbooks, a gold range of 1 to 10 and a difficulty of 10.
	/// </summary>
	public class loot_specs {
		public int min_rdm_items = 0;
		public int max_rdm_items = 0;
		public List<Lootclass> rdm_itemspecs = new List<Lootclass>();
		public List<Lootclass> fixed_itemfinds = new List<Lootclass>();
		public List<Insignialootclass> fixed_insigniafinds = new List<Insignialootclass>();
		
		public int min_gold = 1;
		public int max_gold = 10;
		
		public int difficulty_to_get = 10;
		
		public string appearance = string.Empty;
		
		public int min_rdm_spellbooks = 0;
		public int max_rdm_spellbooks = 0;
		public int spellbooks_chancebyitem = 0;
		public List<spellbook_find_specs> rdm_spellbookspecs = new List<spellbook_find_specs>();
		public List<spellbook_find_specs> fixed_spellbookfinds = new List<spellbook_find_specs>();
		
		public bool should_this_give_out_former_equipment = false;
		
		public int minorspellbooks_chance = 0;
		public int minorinsignia_chance = 0;
	}
	
	public Dictionary<int, loot_specs> rdmfind_specifics = new Dictionary<int, loot_specs>();
	public class spellbook_find_specs {
		public int spellid;
		public int min_spellbook_level;
		public int max_spellbook_level;
		
		public spellbook_find_specs (int spell_id, int minlevel, int maxlevel) {
			spellid = spell_id;
			min_spellbook_level = minlevel;
			max_spellbook_level = maxlevel;
		}
	}
	
	/// <summary>
	/// Declares no fields, so an instance carries no data.
	/// </summary>
	public class trap_specs {
		public trap_specs () {
			
		}
	}
	
	/// <summary>
	/// Filled by the constructor for keys 2 through 8.
	/// </summary>
	public Dictionary<int, int> door_difficulties = new Dictionary<int, int>();
	/// <summary>
	/// Filled by the constructor for keys 1 through 4.
	/// </summary>
	public Dictionary<int, int> secretpassage_difficulties = new Dictionary<int, int>();
	/// <summary>
	/// Keys are "XxY" coordinate strings, for example "5x12", as built in
	/// what_key_needed_for_door8.
	/// </summary>
	public Dictionary<string, int> keys_for_door8s = new Dictionary<string, int>();
	public Dictionary<int, loot_specs> chest_specifics = new Dictionary<int, loot_specs>();
	
	/// <summary>
	/// Fields this constructor does not touch, such as tiledangers, trigger_specs and secretpassage
	/// rolls outside keys 1 to 4, keep their initializer values.
	/// </summary>
	public MapClass () {
		map_allows_for_sp_regen = true;
		am_I_a_multispawned_map = false;
		multispawn_info_sets = new List<MapData.multispawner>();
		fight_obstacle_chances = new List<int>();
		
		do_encounters_just_teleport = false;
		where_to_teleport = new Int2(100, 100);
		teleport_message = "AS SOON AS YOU TOUCH THE CREATURE, YOU ARE TELEPORTED.";
		extra_light_added = 0;
		randommap_exitbuttontext = "LEAVE";
		
		
		lightsources = new List<LightsourceClass>();
		teleportpoints = new List<TeleportpointClass>();
		monsterspawners = new List<MonsterSpawnerClass>();
		
		mapdisplayname = "";
		walkmessage = "";
		maptimescale = 10;
		
		impacts_on_mapentry = new List<mapentry_impact>();
		
		
		look_texts = new Dictionary<int, string>();
		look_quest_to_be_opened = new Dictionary<int, int>();
		
		rdmfind_specifics = new Dictionary<int, loot_specs>();
		chest_specifics = new Dictionary<int, loot_specs>();
		
		keys_for_door8s = new Dictionary<string, int>();
		
		door_difficulties = new Dictionary<int, int>();
		// Random.Range with int arguments excludes the upper bound, so each entry is 8*i plus 0, 1
		// or 2. For example, key 2 gets 16 to 18 and key 8 gets 64 to 66.
		for (int i=2; i<9; i++) {
			door_difficulties[i] = (8*i + Random.Range(0, 3));
		}
		secretpassage_difficulties = new Dictionary<int, int>();
		for (int i=1; i<5; i++) {
			// Gives 4 + 8*i plus 0 to 2. For example, key 1 gets 12 to 14 and key 4 gets 36 to 38.
			secretpassage_difficulties[i] = (4 + 8*i + Random.Range(0, 3));
		}
	}
	
	/// <summary>
	/// Returns the key id stored for the door8 at the given tile, or 0 when none is stored.
	/// </summary>
	public int what_key_needed_for_door8 (int xcoord, int ycoord) {
		int returnkey = 0;
		// Builds the same "XxY" form used as keys in keys_for_door8s. For example, (5,12) becomes
		// "5x12", and any other spacing or order will not match.
		string door8string = string.Empty + xcoord + "x" + ycoord;
		if (keys_for_door8s.ContainsKey(door8string)) {
			returnkey = keys_for_door8s[door8string];
		} else {
			// A missing entry is not an error: the method logs a warning and falls back to 0.
			Debug.LogWarning("no key defined for door8 in map " + mapid + " at pos " + xcoord + "," + ycoord + ". using 0.");
		}
		return returnkey;
	}
}

public class MonsterSpawnerClass {
	public string tag;
	public bool spawner_active;
	public int posx;
	public int posy;
	
	public string monstergroupname;
	
	public int despawn_DAY_chance;
	public int despawn_NIGHT_chance;
	public int despawn_min_distance_party_to_spawn;
	public int despawn_min_distance_party_to_mgroup;
	
	public int max_around_at_one_time_DAY;
	public int max_around_at_one_time_NIGHT;
	public int maxever_spawnedgroups;
	
	public int spawn_too_close_to_spawn_DAY;
	public int spawn_too_far_to_spawn_DAY;
	public int spawn_too_close_to_spawn_NIGHT;
	public int spawn_too_far_to_spawn_NIGHT;
	
	public int spawn_change_DAY;
	public int spawn_radius_DAY;
	public int spawn_change_NIGHT;
	public int spawn_radius_NIGHT;
	
	/// <summary>
	/// The constructor's parameters list both too-close values (day, night) before both too-far
	/// values. That order differs from the order the fields are declared in, so callers must pass
	/// arguments in parameter order. Every new spawner starts active.
	/// </summary>
	public MonsterSpawnerClass (string thetag,
	                                  int theposx, int theposy,
	                                  string mgroupname,
	                                  int de_DAY_chance, int de_NIGHT_chance,
	                                  int de_min_dist_to_spawn, int de_min_dist_to_mgroup,
	                                  int max_atonce_DAY, int max_atonce_NIGHT,
	                                  int max_EVER,
	                                  int too_close_to_spawn_DAY, int too_close_to_spawn_NIGHT,
	                                  int too_far_to_spawn_DAY, int too_far_to_spawn_NIGHT,
	                                  int sp_chance_DAY, int sp_radius_DAY, int sp_chance_NIGHT, int sp_radius_NIGHT
	                                  ) {
		spawner_active = true;
		tag = thetag;
		posx = theposx;
		posy = theposy;
		monstergroupname = mgroupname;
		despawn_DAY_chance = de_DAY_chance;
		despawn_NIGHT_chance = de_NIGHT_chance;
		
		despawn_min_distance_party_to_spawn = de_min_dist_to_spawn;
		despawn_min_distance_party_to_mgroup = de_min_dist_to_mgroup;
		
		max_around_at_one_time_DAY = max_atonce_DAY;
		max_around_at_one_time_NIGHT = max_atonce_NIGHT;
		maxever_spawnedgroups = max_EVER;
		
		spawn_too_close_to_spawn_DAY = too_close_to_spawn_DAY;
		spawn_too_far_to_spawn_DAY = too_far_to_spawn_DAY;
		spawn_too_close_to_spawn_NIGHT = too_close_to_spawn_NIGHT;
		spawn_too_far_to_spawn_NIGHT = too_far_to_spawn_NIGHT;
		
		// The sp_chance arguments are stored in the spawn_change fields.
		spawn_change_DAY = sp_chance_DAY;
		spawn_radius_DAY = sp_radius_DAY;
		spawn_change_NIGHT = sp_chance_NIGHT;
		spawn_radius_NIGHT = sp_radius_NIGHT;
	}

	/// <summary>
	/// Returns true only when the spawner is active and the party lies strictly inside the current
	/// time's distance band. An inactive spawner returns false without checking distance.
	/// </summary>
	public bool is_spawner_active_and_closeby (int partyposx, int partyposy, bool daytime) {
		bool mayreturn = true;
		if (!spawner_active) {
			mayreturn = false;
		} else {
			int ming = 0;
			int maxg = 0;
			// Uses Manhattan distance, with no diagonal shortcut. For example, the party at (10,4)
			// and the spawner at (7,8) give 3 + 4 = 7.
			int corrected_distance = Mathf.Abs(partyposx - posx) + Mathf.Abs(partyposy - posy);
			if (daytime) {
				ming = spawn_too_close_to_spawn_DAY;
				maxg = spawn_too_far_to_spawn_DAY;
			} else {
				ming = spawn_too_close_to_spawn_NIGHT;
				maxg = spawn_too_far_to_spawn_NIGHT;
			}
			// Both bounds are exclusive. For example, with a too-close value of 5 and a too-far
			// value of 7, only a distance of 6 passes. If the too-far value is at most the
			// too-close value plus 1, no distance passes.
			if (!(corrected_distance>ming && corrected_distance<maxg)) {
				mayreturn = false;
			}
		}
		return mayreturn;
	}
}
