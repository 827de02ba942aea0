/*
 * Answers questions about skills from a per-skill table of levels: which ids are bardsong skills,
 * whether feats or godmode raise a skill's cap to 99 or feats lower it to zero, group names by
 * index, and values that depend on level. max_skilllevel_at_prof turns a proficiency into a level,
 * and next_skilllevel_at_prof, cooldailynumber_for_skillprof and timecost_for_skillprof each call
 * it before reading skilllevel_data. Some out-of-range inputs are logged and given fallback
 * values.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public partial class SkillReferencer : MonoBehaviour {
	public List<string> roman_numbers = new List<string>();

	[HideInInspector]
	public List<string> quick_skillnamelookup;

	[HideInInspector]
	public List<string> skillgroupnames;

	[HideInInspector]
	public List<string> skillgroup_displaynames;

	public List<SkillClass> skills_data;

	public bool bardsong_skill_or_not(int skillid) {
		// The list is rebuilt on every call and covers ids 82 through 97 inclusive.
		var bardsong_skills = create_intlist(new int[] { 82,83,84,85,86,87,88,89,90,91,92,93,94,95,96,97 });
		return bardsong_skills.Contains (skillid);
	}

	public bool does_skillcap_get_raised_to_99(int skill_id, List<string> playerfeats, bool godmode_active) {
		// Starting from godmode means that when it is active the answer is true for every skill;
		// otherwise only the listed ids can turn it true through their feat checks.
		bool result = godmode_active;

		if (skill_id == 53) {
			if (playerfeats.Contains ("TREE HUGGER") | playerfeats.Contains ("AEDUI SENATOR")) {
				result = true;
			}
		}
		else if (skill_id == 14) {
			if (playerfeats.Contains ("DISPLACED")) {
				result = true;
			}
		}
		else if (skill_id == 19 | skill_id == 34 | skill_id == 12) {
			if (playerfeats.Contains ("JUGGERNAUGHT")) {
				result = true;
			}
		}
		else if (skill_id == 54) {
			if (playerfeats.Contains ("DRAGON BLOOD") | playerfeats.Contains("ZOMOK APPRENTICE")) {
				result = true;
			}
		}
		else if (skill_id == 67 | skill_id == 68) {
			if (playerfeats.Contains ("FOUL ONE")) {
				result = true;
			}
		}
		else if (skill_id == 69 | skill_id == 70) {
			if (playerfeats.Contains ("EMITTER")) {
				result = true;
			}
		}
		else if (skill_id == 9) {
			if (playerfeats.Contains ("NERD")) {
				result = true;
			}
		}
		else if (skill_id == 30) {
			if (playerfeats.Contains ("GNOME ANCESTRY") | playerfeats.Contains("HALFLING ANCESTRY")) {
				result = true;
			}
		}
		else if (skill_id == 45) {
			if (playerfeats.Contains ("GNOME ANCESTRY")) {
				result = true;
			}
		}
		else if (skill_id == 21) {
			if (playerfeats.Contains ("DARK LORD")) {
				result = true;
			}
		}
		else if (skill_id == 29 | skill_id == 32) {
			if (playerfeats.Contains ("BOOKWORM")) {
				result = true;
			}
		}

		return result;
	}

	public bool does_skillcap_get_lowered_to_zero(int skill_id, List<string> playerfeats) {
		// Only skills 21, 24 and 39 can be lowered; skill 21 can also be raised by DARK LORD in
		// the method above.
		bool result = false;

		if (skill_id == 21) {
			if (playerfeats.Contains ("AEDUI SENATOR")) {
				result = true;
			}
		}
		else if (skill_id == 24 | skill_id == 39) {
			if (playerfeats.Contains ("SOUL HARVESTER")) {
				result = true;
			}
		}
		return result;
	}

	public string give_skillgroup_name(int groupid) {
		// An index past the end is logged and answered with the "WEAPON SKILLS" fallback.
		if (skillgroupnames.Count > groupid) {
			return skillgroupnames[groupid];
		}
		Debug.LogError ("invalid skillgroup id: " + groupid);
		return "WEAPON SKILLS";
	}

	public string give_skillgroup_displayname(int groupid) {
		if (skillgroup_displaynames.Count > groupid) {
			return skillgroup_displaynames[groupid];
		}
		Debug.LogError ("invalid skillgroup id: " + groupid);
		return "WEAPON SKILLS";
	}


	public int max_skilllevel_at_prof(int skillid, int proficiency) {
		// Skill id 0 is rejected along with ids past the end; both log and return level 1.
		if (skills_data.Count>skillid & skillid>0) {
			// A table with fewer than two entries has no usable levels; -1 tells callers there is
			// no level.
			if (skills_data[skillid].skilllevel_data.Count < 2) {
				return -1;
			}
			if (proficiency == 0) {
				return 0;
			}
			else {
				// Level 1 needs no proficiency, and the loop keeps the last entry from 2 up whose
				// requirement is at most the proficiency; with requirements 10, 25, 40 at entries
				// 2 to 4 and proficiency 30, back becomes 3.
				int back = 1;
				for (int i=2, loopTo=skills_data[skillid].skilllevel_data.Count-1; i<=loopTo; i++) {
					if (skills_data[skillid].skilllevel_data[i].prof_needed_to_reach_this_level>proficiency) {
						continue;
					}
					else {
						back = i;
					}
				}
				return back;
			}

		}
		else {
			Debug.Log("invalid skillid: "+skillid);
			return 1;
		}		
	}

	public int next_skilllevel_at_prof(int skillid, int proficiency) {
		int currentmax = max_skilllevel_at_prof(skillid, proficiency);
		// Zero proficiency makes max level 0, and the method returns 1 at once.
		if (currentmax == 0) {
			return 1;
		}
		if (currentmax > -1) {
			// At the top level there is no next requirement, so 999 is returned instead.
			if (skills_data[skillid].skilllevel_data.Count-1 > currentmax) {
				return skills_data[skillid].skilllevel_data[currentmax+1].prof_needed_to_reach_this_level;
			}
			else {
				return 999;
			}
		}
		else {
			return -1;
		}
	}

	public int cooldailynumber_for_skilllevel(int skillid, int level) {
		if (level < 1) {
			return 0;
		}
		else {
			// A level beyond the table is logged and clamped to the last entry.
			if (skills_data[skillid].skilllevel_data.Count <= level) {
				Debug.LogWarning ("skilllevel claimed too high: "+level);
				level = skills_data[skillid].skilllevel_data.Count - 1;
			}
			return skills_data[skillid].skilllevel_data[level].cooldailynumber;
		}
	}

	public int cooldailynumber_for_skillprof(int skillid, int proficiency) {
		// A level of -1 from max_skilllevel_at_prof falls under level < 1 and yields 0.
		int level = max_skilllevel_at_prof(skillid, proficiency);
		return cooldailynumber_for_skilllevel(skillid, level);
	}

	public int timecost_for_skillprof(int skillid, int proficiency) {
		int level = max_skilllevel_at_prof(skillid, proficiency);
		// This check keeps a -1 level from being used as a list index.
		if (level == -1) {
			return 0;
		}
		else {
			return skills_data[skillid].skilllevel_data[level].timecost_when_used;
		}
	}
}
