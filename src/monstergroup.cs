/*
 * Plain data for a roaming monster group: its pursuit and movement numbers, a main monster type
 * and an optional support monster type with count ranges, and display and reward settings. Both
 * full constructors copy each argument into its field unchanged. The shorter one fixes
 * no_flee_fight_of_fate to false, and the parameterless one leaves every field at its C# default
 * of 0, false or null.
 */
using UnityEngine;
using SpriteTile;

public class mgroupclass {
	public string groupname;
	public int picid;
	public int pursuechance_if_noticed;
	public int pursuerange;
	public int perception;
	public int randommove_chance;
	public int main_mon_id;
	public int main_mon_count_min;
	public int main_mon_count_max;
	public int chance_for_supportmonsters;
	public int support_mon_id;
	public int support_mon_count_min;
	public int support_mon_count_max;
	public bool is_main_mon_a_BOSS;
	public int quietness;
	public string displayname;
	/// <summary>
	/// Stored as passed, with no scaling or range check here.
	/// </summary>
	public int in_tenthousand_chance_for_minor_spellbookfind;
	public bool no_flee_fight_of_fate;

	public mgroupclass(string g_name, int g_picid, int g_pursuechance, int p_range, int g_perception, int rdmmove_chance, int main_monID, int main_min, int main_max, int chance_for_support, int support_monID, int support_min, int support_max, bool is_main_BOSS, int quietness_100_max, string display_name, int minor_spellbookchance_in_tenthousand) {
		groupname = g_name;
		picid = g_picid;
		pursuechance_if_noticed = g_pursuechance;
		pursuerange = p_range;
		perception = g_perception;
		randommove_chance = rdmmove_chance;
		main_mon_id = main_monID;
		main_mon_count_min = main_min;
		main_mon_count_max = main_max;
		chance_for_supportmonsters = chance_for_support;
		support_mon_id = support_monID;
		support_mon_count_min = support_min;
		support_mon_count_max = support_max;
		is_main_mon_a_BOSS = is_main_BOSS;
		// Copied from quietness_100_max without clamping.
		quietness = quietness_100_max;
		displayname = display_name;
		in_tenthousand_chance_for_minor_spellbookfind = minor_spellbookchance_in_tenthousand;
		// Only this field differs between the two full constructors; the seventeen-argument form
		// always sets it to false.
		no_flee_fight_of_fate = false;
	}
	public mgroupclass(string g_name, int g_picid, int g_pursuechance, int p_range, int g_perception, int rdmmove_chance, int main_monID, int main_min, int main_max, int chance_for_support, int support_monID, int support_min, int support_max, bool is_main_BOSS, int quietness_100_max, string display_name, int minor_spellbookchance_in_tenthousand, bool no_flee_fight) {
		groupname = g_name;
		picid = g_picid;
		pursuechance_if_noticed = g_pursuechance;
		pursuerange = p_range;
		perception = g_perception;
		randommove_chance = rdmmove_chance;
		main_mon_id = main_monID;
		main_mon_count_min = main_min;
		main_mon_count_max = main_max;
		chance_for_supportmonsters = chance_for_support;
		support_mon_id = support_monID;
		support_mon_count_min = support_min;
		support_mon_count_max = support_max;
		is_main_mon_a_BOSS = is_main_BOSS;
		quietness = quietness_100_max;
		displayname = display_name;
		in_tenthousand_chance_for_minor_spellbookfind = minor_spellbookchance_in_tenthousand;
		no_flee_fight_of_fate = no_flee_fight;
	}
	/// <summary>
	/// groupname and displayname stay null here, so callers must fill every field before the group
	/// is used.
	/// </summary>
	public mgroupclass() {
	}
	
}
