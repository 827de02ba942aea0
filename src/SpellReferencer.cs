using System.Collections.Generic;
using UnityEngine;

public partial class SpellReferencer : MonoBehaviour {

	public class SpellClass {
		public string displayname;
		public string displayname_nobreak;
		public string spellshortdescription;
		public string spellgroup;
		public int spellrepeatstoadvance;
		public int manacostflat;
		public int manacostperlevel;

		public bool is_this_a_damage_spell;
		public bool spell_usable_in_fight;
		public bool spell_usable_in_mapview;
		public bool spell_needs_target_in_mapview;

		public List<SpellLevelspecs> spelllevel_data;
		public List<int> maxlevel_by_playerclass;
	}

	public class SpellLevelspecs {
		public int prof_needed_to_reach_this_level;
		public int timecost_when_used;

		public SpellLevelspecs(int profneeded, int timecost) {
			prof_needed_to_reach_this_level = profneeded;
			timecost_when_used = timecost;
		}
	}

	public List<SpellClass> spells_data;

	[HideInInspector]
	public List<string> spellbooknames;
	[HideInInspector]
	public List<string> spellgroupinternalnames;
	[HideInInspector]
	public List<string> spellgroupdisplaynames;

	public string give_spellgroup_internal_name(int groupid) {
		if (spellgroupinternalnames.Count > groupid & groupid > -1) {
			return spellgroupinternalnames[groupid];
		}
		Debug.LogError ("invalid spellgroup id: " + groupid);
		return spellgroupinternalnames[0];
	}

	public string give_spellgroup_display_name(int groupid) {
		if (spellgroupdisplaynames.Count > groupid & groupid > -1) {
			return spellgroupdisplaynames[groupid];
		}
		Debug.LogError ("invalid spellgroup id: " + groupid);
		return spellgroupdisplaynames[0];
	}

	public bool is_spell_a_damage_spell(int spellid) {
		if (spells_data.Count > spellid & spellid > 0) {
			return spells_data[spellid].is_this_a_damage_spell;
		}
		Debug.Log("invalid spellid: "+spellid);
		return false;
	}

	//the birth feats that name a spell raise its cap (CARRIE: ignite; DARK LORD: withering ray, summon demon)
	public bool does_spellcap_get_raised_to_99(int spell_id, List<string> playerfeats, bool godmode_active) {
		bool result = godmode_active;

		if (spell_id == 19) {
			if (playerfeats.Contains ("CARRIE")) {
				result = true;
			}
		}
		else if (spell_id == 61 | spell_id == 62) {
			if (playerfeats.Contains ("DARK LORD")) {
				result = true;
			}
		}

		return result;
	}

	public int max_spelllevel_at_prof(int spellid, int proficiency) {
		if (spells_data.Count>spellid & spellid>0) {
			if (spells_data[spellid].spelllevel_data.Count < 2) {
				return -1;
			}
			if (proficiency == 0) {
				return 0;
			}
			else {
				int back = 1;
				for (int i=2; i<spells_data[spellid].spelllevel_data.Count; i++) {
					if (spells_data[spellid].spelllevel_data[i].prof_needed_to_reach_this_level<=proficiency) {
						back = i;
					}
				}
				return back;
			}
		}
		else {
			Debug.Log("invalid spellid: "+spellid);
			return 1;
		}
	}

	public int next_spelllevel_at_prof(int spellid, int proficiency) {
		int currentmax = max_spelllevel_at_prof(spellid, proficiency);
		if (currentmax == 0) {
			return 1;
		}
		if (currentmax > -1) {
			if (spells_data[spellid].spelllevel_data.Count-1 > currentmax) {
				return spells_data[spellid].spelllevel_data[currentmax+1].prof_needed_to_reach_this_level;
			}
			else {
				return 999;
			}
		}
		else {
			return -1;
		}
	}

	//mana cost: a flat part plus a part for each spell level
	public int manacost_by_level(int spellid, int level) {
		if (spells_data.Count>spellid & spellid>0) {
			return spells_data[spellid].manacostflat + spells_data[spellid].manacostperlevel * level;
		}
		Debug.Log("invalid spellid: "+spellid);
		return 0;
	}

	public int timecost_for_spellprof_notlevel(int spellid, int proficiency) {
		int level = max_spelllevel_at_prof(spellid, proficiency);
		if (level < 0 | !(spells_data.Count>spellid & spellid>0)) {
			return 0;
		}
		return spells_data[spellid].spelllevel_data[level].timecost_when_used;
	}

	//a minor book of any spell that exists in a spellgroup
	public MapClass.spellbook_find_specs give_random_minor_spellbook() {
		List<int> candidates = new List<int> ();
		for (int i = 1; i < spells_data.Count; i++) {
			if (spellgroupinternalnames.Contains (spells_data[i].spellgroup)) {
				candidates.Add (i);
			}
		}
		return new MapClass.spellbook_find_specs (candidates[Random.Range (0, candidates.Count)], 1, 2);
	}

	public void initiate_my_stuff() {
		initiate_spell_data ();
	}

	List<string> create_list(params string[] stringlist) {
		List<string> listonetoreturn = new List<string> ();
		foreach (string s in stringlist) {
			listonetoreturn.Add (s);
		}
		return listonetoreturn;
	}

	List<int> create_intlist(params int[] intlist) {
		List<int> listonetoreturn = new List<int> ();
		foreach (int i in intlist) {
			listonetoreturn.Add (i);
		}
		return listonetoreturn;
	}
}
