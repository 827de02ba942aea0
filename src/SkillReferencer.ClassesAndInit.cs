using System.Collections.Generic;
using UnityEngine;

public partial class SkillReferencer : MonoBehaviour {

	public class SkillClass {
		public string skillname;
		public string displayname;
		public string displayname_nobreak;
		public string skilldescription;
		public string skillshortdescription;
		public string skillunknowndescription;
		public string skillgroup;
		public string skilltype;
		public int skillrepeatstoadvance;
		
		public bool skill_usable_in_mapview;
		public bool skill_needs_target_in_mapview;
		
		public List<SkillLevelspecs> skilllevel_data;
		public List<int> maxlevel_by_playerclass;
	}
	
	public class SkillLevelspecs {
		public int prof_needed_to_reach_this_level;
		public int timecost_when_used;
		public int cooldailynumber;
		
		/// <summary>
		/// Sets all three level values at once.
		/// </summary>
		public SkillLevelspecs(int profneeded, int timecost, int cooldailynr) {
			prof_needed_to_reach_this_level = profneeded;
			timecost_when_used = timecost;
			cooldailynumber = cooldailynr;
		}
	}
	
	/// <summary>
	/// Indexes roman_numbers, so initiate_my_stuff must have run first; 4 gives "IV" and 16 gives
	/// "XVI". Out-of-range input logs a warning and returns the plain digits "0" or "16" rather
	/// than a numeral.
	/// </summary>
	public string what_is_roman_number(int number) {
		if (number < 0) {
			Debug.LogWarning(number + " is not a valid roman number");
			return "0";
		}
		if (number > 16) {
			Debug.LogWarning (number + " is beyond my roman numbers");
			return "16";
		}
		return roman_numbers[number];
	}
	
	void initiate_roman_numbers() {
		// The entry at index n is the numeral for n, with "0" at index 0, so the list has 17
		// entries covering 0 to 16.
		roman_numbers = create_list ("0","I","II","III","IV","V","VI","VII","VIII","IX","X","XI","XII","XIII","XIV","XV","XVI");
	}

	/// <summary>
	/// Fills the skill data, then the numeral table, which what_is_roman_number reads.
	/// </summary>
	public void initiate_my_stuff() {
		initiate_skill_data ();
		initiate_roman_numbers ();
	}
	

	/// <summary>
	/// Copies the arguments into a new list in their given order; no arguments yield an empty list.
	/// </summary>
	List<string> create_list(params string[] stringlist) {
		List<string> listonetoreturn = new List<string> ();
		foreach (string s in stringlist) {
			listonetoreturn.Add (s);
		}
		return listonetoreturn;
	}

	/// <summary>
	/// Same as create_list, for integers.
	/// </summary>
	List<int> create_intlist(params int[] intlist) {
		List<int> listonetoreturn = new List<int> ();
		foreach (int i in intlist) {
			listonetoreturn.Add (i);
		}
		return listonetoreturn;
	}
	
	void Start () {
		
	}
	
	void Update () {
		
	}
}
