using System;
using System.Collections.Generic;
using UnityEngine;
using System.Text;

public class AchievementReferencer{

	//the achievements list is the thing that will be serialized by the savegamereferencer into the actual savefiles...
	//the master data reference of the achievements is right below...
	public List<string> achievements;
	public List<string> special_achievements;

	//here is the master data list of achievements that are defined in-dev:
	private Dictionary<string,Ach_details> ach_masterdata;

	private int index;
		
	public AchievementReferencer(){
		achievements = new List<string> ();
		special_achievements = new List<string> ();
		set_data ();
	}
		
	public void sync_achievements_to_steam(string specialtag){
	}

	public void morph_all_prior_achievements(string specialtag){
		Debug.Log ("morphing...");
		foreach(KeyValuePair<string,Ach_details> beachie in ach_masterdata){
			int result_i = -1;
			for (int countA = achievements.Count, a = 0; a < countA; a++) {
				if(achievements[a].Contains(beachie.Key+"_")){
					result_i = a;
					a = 1000;
				}
			}
			if(result_i > -1){
				//the key of the master-data pair is found as the startstring of this achievement:
				string resulter = in_morph_a_string(achievements[result_i], specialtag);
				Debug.Log("morphing old ach string: '"+achievements[result_i]+"' into '"+resulter+"'");
				achievements[result_i] = resulter+string.Empty;
				Debug.Log("re-toggle gives: '"+ex_morph_a_string(resulter, specialtag)+"'");
			}
		}
	}

	public string in_morph_a_string(string input, string specialtag){
		if (specialtag.Equals (string.Empty)) {
			return input;
		}
		StringBuilder returner = new StringBuilder (string.Empty);
		for(int resulter = 0; resulter < input.Length; resulter++){
			byte rawbyte = (byte)((((byte)input[resulter])+((byte)specialtag[resulter%specialtag.Length]))-4);
			returner.Append((char)rawbyte); //I guess this deals with char automatically_differently in .NET?	
		}
		return returner.ToString();
	}

	public string ex_morph_a_string(string input, string specialtag){
		if (specialtag.Equals (string.Empty)) {
			return input;
		}
		StringBuilder returner = new StringBuilder (string.Empty);
		for(int resulter = 0; resulter < input.Length; resulter++){
			byte rawbyte = (byte)((((byte)input[resulter])-((byte)specialtag[resulter%specialtag.Length]))+4);
			returner.Append((char)rawbyte); //I guess this deals with char automatically_differently in .NET?	
		}
		return returner.ToString();
	}

	public bool is_specific_achievement_complete(string the_ach_name, string specialtag, bool default_to_true_if_no_such_ach){
		bool result = true;
		bool has_done_nameseek = false;
		foreach(KeyValuePair<string,Ach_details> beachie in ach_masterdata){
			if(beachie.Value.set_name.Equals(string.Empty+the_ach_name)){
				//this SETNAME must be part of the datalist...
				has_done_nameseek=true;
				if(!do_achievements_contain_string(beachie.Key+"_true", specialtag)){
					//first failure results in instant failure:
					result = false;
				}
			}
		}
		if(!has_done_nameseek){
			if (lastfault.Equals (the_ach_name)) {
			} else {
				Debug.LogWarning("there were NO achievements that have this name: "+the_ach_name);
				lastfault = string.Empty+the_ach_name;
			}
			return default_to_true_if_no_such_ach;
		}
		return result;
	}

	private string lastfault = string.Empty;

	public bool is_endboss_achievement_triggered(bool override_if_false, string specialtag){
		bool count = do_achievements_contain_string ("defeat chaos lord_true", specialtag);
		if ((!count) & (override_if_false == true)) {
			index = give_indexof_achievement_with_name ("defeat chaos lord_false", specialtag);
			if (index > -1) {
				set_achievement_to (index,"defeat chaos lord_true", specialtag);
			} else {
				add_to_achievements ("defeat chaos lord_true", specialtag);
			}
		}
		return count;
	}

	public void supplement_all_achievements(string specialtag){
		//just a utility hack in case there were changes to the achievement masterlist...
		foreach (KeyValuePair<string,Ach_details> beachie in ach_masterdata) {
			if (beachie.Value.ach_type.Equals ("random treasure") | beachie.Value.ach_type.Equals ("chest") 
				| beachie.Value.ach_type.Equals ("monster killcount") | beachie.Value.ach_type.Equals ("species")
				| beachie.Value.ach_type.Equals ("arena waves") | beachie.Value.ach_type.Equals ("player deaths")
			    | beachie.Value.ach_type.Equals ("purchase count") | beachie.Value.ach_type.Equals ("quests") 
			    | beachie.Value.ach_type.Equals ("skill proficiency") | beachie.Value.ach_type.Equals ("instrument song power") 
			    | beachie.Value.ach_type.Equals ("manual") | beachie.Value.ach_type.Equals ("fixedparty")) {
				bool add_it = true;
				for (int countA = achievements.Count, a = 0; a < countA; a++) {
					string cll = string.Empty + achievements [a];
					if (cll.Contains (beachie.Key)) {
						add_it = false;
					}
				}
				if (add_it) {
					Debug.Log ("need to add new achievement: " + beachie.Key);
					add_to_achievements (beachie.Key + "_false", specialtag);
				}
			} else {
				Debug.LogWarning ("cannot prepare achievement " + beachie.Key + " because its an unknown type: " + beachie.Value.ach_type);
			}
		}
	}

	public void establish_clean_special_achievements(){
		special_achievements = new List<string> ();
	}
		
	public void establish_clean_achievements(string specialtag){
		//make possible all achievements - set their default values
		Debug.Log ("CLEARING achievements...");
		achievements = new List<string> ();
		foreach (KeyValuePair<string,Ach_details> beachie in ach_masterdata) {
			//now add one FALSE counterpart for each achievement:
			if (beachie.Value.ach_type.Equals ("random treasure") | beachie.Value.ach_type.Equals ("manual") 
			    | beachie.Value.ach_type.Equals ("quests") | beachie.Value.ach_type.Equals ("chest") 
			    | beachie.Value.ach_type.Equals ("purchase count") | beachie.Value.ach_type.Equals ("player deaths") 
			    | beachie.Value.ach_type.Equals ("monster killcount") | beachie.Value.ach_type.Equals ("arena waves") 
			    | beachie.Value.ach_type.Equals ("skill proficiency") | beachie.Value.ach_type.Equals ("instrument song power") 
			    | beachie.Value.ach_type.Equals ("species") | beachie.Value.ach_type.Equals ("fixedparty")) {
				add_to_achievements (beachie.Key + "_false", specialtag);
			} else {
				Debug.LogWarning ("cannot prepare achievement " + beachie.Key + " because its an unknown type: " + beachie.Value.ach_type);
			}
		}
	}

	private string[] stringparts = new string[1];

	private int give_indexof_achievement_with_name(string searchstring, string specialtag) {
		string was = string.Empty + searchstring;
		return achievements.IndexOf (was);
	}

	private bool do_achievements_contain_string(string searchstring, string specialtag) {
		string was = string.Empty + searchstring;
		return achievements.Contains(was);
	}

	private bool does_specific_achievement_contain(int index, string searchstring, string specialtag){
		return achievements[index].Contains(searchstring);
	}

	private void set_achievement_to(int index, string newstring, string specialtag){
		achievements [index] = string.Empty+newstring;
	}

	private void add_to_achievements(string addition, string specialtag){
		achievements.Add (addition);
	}

	public List<string> tell_me_all_positions_for_which_chest_is_unopened(string specialtag){
		List<string> result = new List<string> ();
		foreach (KeyValuePair<string,Ach_details> beachie in ach_masterdata) {
			if (beachie.Value.ach_type.Equals ("chest") && ! do_achievements_contain_string(beachie.Key+"_true", specialtag)) {
				//is a chest-type and is NOT done:
				result.Add ("" + beachie.Value.mapid+"x"+beachie.Value.posx+"x"+beachie.Value.posy);
			}
		}
		return result;
	}

	public List<string> tell_me_all_positions_for_which_treasure_is_unfound(string specialtag){
		List<string> result = new List<string> ();
		foreach (KeyValuePair<string,Ach_details> beachie in ach_masterdata) {
			if (beachie.Value.ach_type.Equals ("random treasure") && ! do_achievements_contain_string(beachie.Key+"_true", specialtag)) {
				//is a treasure-find-type and is NOT done:
				result.Add ("" + beachie.Value.mapid+"x"+beachie.Value.posx+"x"+beachie.Value.posy);
			}
		}
		return result;
	}

	public List<int> tell_me_all_monid_for_which_killcount_is_unachieved(string specialtag) {
		List<int> result = new List<int> ();
		foreach (KeyValuePair<string,Ach_details> beachie in ach_masterdata) {
			if (beachie.Value.ach_type.Equals ("monster killcount") && ! do_achievements_contain_string(beachie.Key+"_true", specialtag)) {
				//is a monkill-count-type and is NOT done:
				result.Add (beachie.Value.mid);
			}
		}
		return result;
	}

	private void set_data(){
		ach_masterdata = new Dictionary<string,Ach_details> ();
		//the achievements the game names: the end boss, the species counts, and one for each reward set the game reads
		register_monster_killcount_ach ("defeat chaos lord", "ACCESS TO SPECIAL PARTY CHALLENGES", 1, 136, 1, "CHAOS LORD DEFEATED", "You defeated the Chaos Demon Lord.");
		register_species_ach ("defeat 66 species", "nothing", 2, 66, "66 SPECIES DEFEATED", "You defeated 66 different kinds of monsters.");
		register_species_ach ("defeat 82 species", "nothing", 2, 82, "82 SPECIES DEFEATED", "You defeated 82 different kinds of monsters.");
		register_species_ach ("defeat 100 species", "nothing", 2, 100, "100 SPECIES DEFEATED", "You defeated 100 different kinds of monsters.");
		register_species_ach ("defeat 125 species", "nothing", 2, 125, "125 SPECIES DEFEATED", "You defeated 125 different kinds of monsters.");
		register_monster_killcount_ach ("defeat xerxe", "BIRTH FEAT CATEGORY SELECTOR", 3, 23, 1, "XERXE DEFEATED", "You defeated Xerxe the lich.");
		register_monster_killcount_ach ("defeat orc warlord", "ALL LOOT VALUE +10%", 4, 21, 1, "ORC WARLORD DEFEATED", "You defeated an orc warlord.");
		register_monster_killcount_ach ("defeat golden dragon", "ALL LOOT VALUE +25%", 5, 88, 1, "GOLDEN DRAGON DEFEATED", "You defeated the golden dragon.");
	}

	public int how_many_achievements(){
		return achievements.Count;
	}

	public string state_achievement_name(int aid, string specialtag){
		if (achievements.Count > aid) {
			stringparts = achievements [aid].Split ('_');
			return stringparts [0];
		}
		Debug.LogError ("invalid achievement id: " + aid);
		return "wutz";
	}

	public int pic_for_achievement(string aname){
		if (ach_masterdata.ContainsKey (aname)) {
			return ach_masterdata [aname].picid;
		}
		Debug.LogError ("invalid achievement name: " + aname);
		return 0;
	}

	public string state_title_text(string aname){
		//uses the masterdata...
		if (ach_masterdata.ContainsKey (aname)) {
			return ach_masterdata [aname].header;
		}
		Debug.LogError ("invalid achievement name: " + aname);
		return "achievement " + aname + " not found.";
	}

	public string state_long_text(string aname){
		//uses the masterdata...
		if (ach_masterdata.ContainsKey (aname)) {
			return ach_masterdata [aname].longtext;
		}
		Debug.LogError ("invalid achievement name: " + aname);
		return "achievement " + aname + " not found.";
	}

	public string state_progress(string aname, int aid, string specialtag){
		if (ach_masterdata.ContainsKey (aname) & achievements.Count > aid) {
			if (achievements [aid].Contains ("_true")) {
				return "COMPLETE";
			}
			//IF ISNT DONE:
			if (achievements [aid].Contains ("_false")) {
				//this is a DEATH type:
				if (ach_masterdata [aname].ach_type.Equals ("player deaths")) {
					return "STORY POINT NOT REACHED YET";
				}

				//this is a counter type:
				if (ach_masterdata [aname].targetcounter > 1) {
					return "0 of " + ach_masterdata [aname].targetcounter + " ACHIEVED";
				}

				return "NOT ACHIEVED";
			} else {
				//this is a counter type:
				int result = 0;
				stringparts = achievements [aid].Split ('_');
				if (int.TryParse (stringparts [1], out result)) {

					//death type:
					if (ach_masterdata [aname].ach_type.Equals ("player deaths")) {
						if (result == 1) {
							return "BEST RESULT YET: " + result + " PLAYER DEATH";	
						} else {
							return "BEST RESULT YET: " + result + " PLAYER DEATHS";	
						}
					}

					//quests type:
					if (ach_masterdata [aname].ach_type.Equals ("quests")) {
						if (result == 1) {
							return "BEST RESULT YET: " + result + " ALLY";	
						} else {
							return "BEST RESULT YET: " + result + " ALLIES";	
						}
					}

					//count type:
					if (result >= ach_masterdata [aname].targetcounter) {
						//saveFAIL:
						Debug.LogError ("had to manually save achievement that was NOT true but counter exceeded: " + achievements [aid]);
						achievements [aid] = aname + "_true";
						return "COMPLETE";
					}
					return result + " of " + ach_masterdata [aname].targetcounter + " ACHIEVED";
				} else {
					Debug.LogError ("achievement " + aname + " did NOT have a readable counter: " + stringparts [1]);
					return "NOT ACHIEVED (error " + stringparts [1] + ")";
				}
			}
		}
		Debug.LogError ("invalid achievement name: " + aname+" or invalid aid: "+aid);
		return "NOT ACHIEVED (error " + aname + " and " + aid + ")";
	}

	public string state_set_progress(string aname, int aid, string specialtag){
		if (ach_masterdata.ContainsKey (aname) & achievements.Count > aid) {
			string entirename = ach_masterdata [aname].set_name;

			//set also is a counter type:
			int count_total_sets = 0;
			int count_achieved_sets = 0;

			if (entirename.Equals (string.Empty) | entirename.Equals ("nothing") | entirename.Equals ("undefined")) {
				return "NO EFFECT\n(JUST BRAGGING RIGHTS)";
			}

			foreach (KeyValuePair<string,Ach_details> beechie in ach_masterdata) {
				if (beechie.Value.set_name.Equals (entirename)) {
					count_total_sets++;
					if (do_achievements_contain_string (beechie.Key + "_true", specialtag)) {
						count_achieved_sets++;
					}
				}
			}

			if (count_total_sets <= count_achieved_sets) {
				return entirename + "\n(COMPLETE + IN EFFECT)";	
			} else {
				return entirename + "\n(" + count_achieved_sets + " OUT OF " + count_total_sets + " COMPLETE)";
			}

		}
		Debug.LogError ("invalid achievement name: " + aname+" or invalid aid: "+aid);
		return "SET NOT ACHIEVED\n(error " + aname + " and " + aid + ")";
	}
		
	//SET/REWARD effect calculators below...
	public int is_lootvalue_reward_triggered(string specialtag){
		int result = 0;
		bool count25 = true;
		bool count10 = true;
		foreach (KeyValuePair<string, Ach_details> beachie in ach_masterdata) {
			if(beachie.Value.set_name.Equals("ALL LOOT VALUE +25%")){
				if(! do_achievements_contain_string(beachie.Key+"_true", specialtag)){
					count25 = false;
				}
			}else if(beachie.Value.set_name.Equals("ALL LOOT VALUE +10%")){
				if(! do_achievements_contain_string(beachie.Key+"_true", specialtag)){
					count10 = false;
				}
			}
		}
		if (count10) {
			result += 10;
		}
		if (count25) {
			result += 25;
		}
		return result;
	}
		
	public void trigger_collector_reward(){
		if (!is_collector_reward_triggered ()) {
			//completing collector delivery triggers this:
			special_achievements.Add ("collector reward");
		}
	}

	public bool is_collector_reward_triggered(){
		return special_achievements.Contains ("collector reward");
	}

	public void trigger_kickstarter_reward1(){
		if (!is_kickstarter_reward1_triggered ()) {
			special_achievements.Add ("kickstarter ingame reward 1");
		}
	}

	public bool is_kickstarter_reward1_triggered(){
		return special_achievements.Contains ("kickstarter ingame reward 1");
	}

	public bool is_shopdiscount_reward_triggered(string specialtag){
		bool result = true;
		bool has_done_nameseek = false;
		foreach (KeyValuePair<string, Ach_details> beachie in ach_masterdata) {
			if (beachie.Value.set_name.Equals ("'FAMOUS CHAMPION' BIRTH FEAT")) {
				has_done_nameseek = true;
				if (!do_achievements_contain_string (beachie.Key + "_true", specialtag)) {
					result = false;
				}
			} 
		}
		return result & has_done_nameseek;
	}

	public bool is_displaced_reward_triggered(string specialtag){
		bool result = true;
		bool has_done_nameseek = false;
		foreach (KeyValuePair<string, Ach_details> beachie in ach_masterdata) {
			if (beachie.Value.set_name.Equals ("'DISPLACED' BIRTH FEAT")) {
				has_done_nameseek = true;
				if (!do_achievements_contain_string (beachie.Key + "_true", specialtag)) {
					result = false;
				}
			} 
		}
		return result & has_done_nameseek;
	}

	public bool is_juggernaught_reward_triggered(string specialtag){
		bool result = true;
		bool has_done_nameseek = false;
		foreach (KeyValuePair<string, Ach_details> beachie in ach_masterdata) {
			if (beachie.Value.set_name.Equals ("'JUGGERNAUGHT' BIRTH FEAT")) {
				has_done_nameseek = true;
				if (!do_achievements_contain_string (beachie.Key + "_true", specialtag)) {
					result = false;
				}
			} 
		}
		return result & has_done_nameseek;
	}

	public bool is_bloodlust_reward_triggered(string specialtag){
		bool result = true;
		bool has_done_nameseek = false;
		foreach (KeyValuePair<string, Ach_details> beachie in ach_masterdata) {
			if (beachie.Value.set_name.Equals ("'BLOOD LUST' BIRTH FEAT")) {
				has_done_nameseek = true;
				if (!do_achievements_contain_string (beachie.Key + "_true", specialtag)) {
					result = false;
				}
			} 
		}
		return result & has_done_nameseek;
	}

	public bool is_featcat_reward_triggered(string specialtag){
		bool result = true;
		bool has_done_nameseek = false;
		foreach (KeyValuePair<string, Ach_details> beachie in ach_masterdata) {
			if (beachie.Value.set_name.Equals ("BIRTH FEAT CATEGORY SELECTOR")) {
				has_done_nameseek = true;
				if (!do_achievements_contain_string (beachie.Key + "_true", specialtag)) {
					result = false;
				}
			} 
		}
		return result & has_done_nameseek;
	}

	public bool is_goldobsession_reward_triggered(string specialtag){
		bool result = true;
		bool has_done_nameseek = false;
		foreach (KeyValuePair<string, Ach_details> beachie in ach_masterdata) {
			if (beachie.Value.set_name.Equals ("'OBSESSED DWARF' BIRTH FEAT")) {
				has_done_nameseek = true;
				if (!do_achievements_contain_string (beachie.Key + "_true", specialtag)) {
					result = false;
				}
			} 
		}
		return result & has_done_nameseek;
	}

	public bool is_bookworm_reward_triggered(string specialtag){
		bool result = true;
		bool has_done_nameseek = false;
		foreach (KeyValuePair<string, Ach_details> beachie in ach_masterdata) {
			if (beachie.Value.set_name.Equals ("'BOOKWORM' BIRTH FEAT")) {
				has_done_nameseek = true;
				if (!do_achievements_contain_string (beachie.Key + "_true", specialtag)) {
					result = false;
				}
			} 
		}
		return result & has_done_nameseek;
	}

	public bool is_darklord_reward_triggered(string specialtag){
		bool result = true;
		bool has_done_nameseek = false;
		foreach (KeyValuePair<string, Ach_details> beachie in ach_masterdata) {
			if (beachie.Value.set_name.Equals ("'DARK LORD' BIRTH FEAT")) {
				has_done_nameseek = true;
				if (!do_achievements_contain_string (beachie.Key + "_true", specialtag)) {
					result = false;
				}
			} 
		}
		return result & has_done_nameseek;
	}

	public bool is_apothecary_reward_triggered(string specialtag){
		bool result = true;
		bool has_done_nameseek = false;
		foreach (KeyValuePair<string, Ach_details> beachie in ach_masterdata) {
			if (beachie.Value.set_name.Equals ("'APOTHECARY' BIRTH FEAT")) {
				has_done_nameseek = true;
				if (!do_achievements_contain_string (beachie.Key + "_true", specialtag)) {
					result = false;
				}
			} 
		}
		return result & has_done_nameseek;
	}

	public bool is_gifted_reward_triggered(string specialtag){
		bool result = true;
		bool has_done_nameseek = false;
		foreach (KeyValuePair<string, Ach_details> beachie in ach_masterdata) {
			if (beachie.Value.set_name.Equals ("'GIFTED' BIRTH FEAT")) {
				has_done_nameseek = true;
				if (!do_achievements_contain_string (beachie.Key + "_true", specialtag)) {
					result = false;
				}
			} 
		}
		return result & has_done_nameseek;
	}

	public bool is_dragonblood_reward_triggered(string specialtag){
		bool result = true;
		bool has_done_nameseek = false;
		foreach (KeyValuePair<string, Ach_details> beachie in ach_masterdata) {
			if (beachie.Value.set_name.Equals ("'DRAGON BLOOD' BIRTH FEAT")) {
				has_done_nameseek = true;
				if (!do_achievements_contain_string (beachie.Key + "_true", specialtag)) {
					result = false;
				}
			} 
		}
		return result & has_done_nameseek;
	}

	public int is_an_exp_reward_triggered(string specialtag, int xp_fixed_cap){
		//will return 0 if there is no effective reward triggered...
		bool has_easystreet = true;
		bool has_done_nameseek = false;
		int result = 0;
		foreach (KeyValuePair<string, Ach_details> beachie in ach_masterdata) {
			if (beachie.Value.set_name.Equals ("EASY STREET: FIGHT XP+200%")) {
				has_done_nameseek = true;
				if (!do_achievements_contain_string (beachie.Key + "_true", specialtag)) {
					has_easystreet = false;
				}
			} 
		}
		if (has_easystreet & has_done_nameseek) {
			result = 200;
		} else if (do_achievements_contain_string ("defeat 125 species_true", specialtag)) {
			result = 50;
		} else if (do_achievements_contain_string ("defeat 100 species_true", specialtag)) {
			result = 40;
		} else if (do_achievements_contain_string ("defeat 82 species_true", specialtag)) {
			result = 25;
		} else if (do_achievements_contain_string ("defeat 66 species_true", specialtag)) {
			result = 15;
		} else {
			result = 0;
		}
		if (xp_fixed_cap > -1) {
			result = Mathf.Min (xp_fixed_cap, result);
		}
		return result;
	}

	//ACHIEVEMENT-CHECKERS below...
	//this updates the grand total of unique monsters killed:
	public string check_species_defeats(int species_count, string specialtag) {
		string returning = string.Empty;
		foreach (KeyValuePair<string,Ach_details> beachie in ach_masterdata) {
			if (beachie.Value.ach_type.Equals ("species")) {
				if (do_achievements_contain_string (beachie.Key + "_false", specialtag)) {
					//currently not done...
					index = give_indexof_achievement_with_name(beachie.Key+"_false", specialtag);
					if (beachie.Value.targetcounter <= species_count) {
						//complete it!
						set_achievement_to (index, beachie.Key + "_true", specialtag);
						returning = beachie.Value.header + "\n" +  beachie.Value.longtext;
						Debug.Log ("logged achievement " + beachie.Key + " as fulfilled because species count of "+species_count+" is meeting target of "+beachie.Value.targetcounter);
					} else {
						//log achievement progress into this case
						set_achievement_to (index, beachie.Key + "_" + species_count, specialtag);
						Debug.Log ("logged partial achievement progress to "+species_count+" for "+beachie.Key+".");
					}
				} else if (do_achievements_contain_string (beachie.Key + "_true", specialtag)) {
					//no ch since done
				} else {
					///currently not done...
					index = -1;
					for (int countA = achievements.Count, a = 0; a < countA; a++) {
						if(does_specific_achievement_contain(a, beachie.Key+"_", specialtag)){
							index = a;
						}
					}
					if (index > -1) {
						//WAS done before, with lower count...
						int result = 0;
						stringparts = achievements [index].Split ('_');
						if (int.TryParse (stringparts [1], out result)) {
							if (beachie.Value.targetcounter <= species_count) {
								//complete it!
								set_achievement_to (index, beachie.Key + "_true", specialtag);
								returning = beachie.Value.header + "\n" +  beachie.Value.longtext;
							} else if (species_count > result) {
								//log achievement progress into this case
								set_achievement_to (index, beachie.Key + "_" + species_count, specialtag);
							}
						} else {
							//count was invalid, so just override it...
							set_achievement_to (index, beachie.Key + "_" + species_count, specialtag);
							Debug.LogError ("achievement " + beachie.Key + " did NOT have a readable counter: " + stringparts [1] + ".  changed to new defeat counter of " + species_count+" now because it was triggered and exists in master data");
						
						}
					} else {
						//IF I reach here go and find out why the achievement array needed was not found:
						add_to_achievements (beachie.Key + "_" + species_count, specialtag);
						Debug.LogWarning ("achievement " + beachie.Key + " did NOT exist in achievements.  added species count of " + species_count+" now because it was triggered and exists in master data");
					}
				}
			}
		}

		return returning;
	}

	//the super-function to run after a successful encounter with IDs of gained quests:
	public string check_if_achieved_quests_trigger_something(List<int> completed_or_rewarded_quests, string specialtag){
		//returns WHICHEVER first info gets reported aka highest rank is news-reported first...
		string result = string.Empty;

		if (completed_or_rewarded_quests.Contains (225)) {
			if (!is_kickstarter_reward1_triggered ()) {
				trigger_kickstarter_reward1 ();
				result = "<SECRET>\nVIP SHOP";
			}
		}

		if (completed_or_rewarded_quests.Contains (27)) {
			if (!is_collector_reward_triggered ()) {
				trigger_collector_reward ();
				result = "CROSS-DIMENSIONAL\nCOURIER ARRIVED SOMEWHERE...";
			}
		}

		foreach (KeyValuePair<string,Ach_details> beachie in ach_masterdata) {
			if (beachie.Value.ach_type.Equals ("quests")) {
				int count = 0;
				foreach(int keynum in beachie.Value.required_quests){
					if(completed_or_rewarded_quests.Contains(keynum)){
						count++;
					}
				}
				if (do_achievements_contain_string (beachie.Key + "_false", specialtag)) {
					//currently not done...
					//is the achievement now done?
					if(count == 0){
						//if we have 0 of needed, dont do ANYTYHING even if its a name-change only
					}else if(count < beachie.Value.required_quests.Count){
						//there is progress.
						index = give_indexof_achievement_with_name(beachie.Key+"_false", specialtag);
						set_achievement_to (index, beachie.Key + "_" + count, specialtag);
						Debug.Log ("logged partial quests achievement progress UP to " + count + " for " + beachie.Key + ".");
					}else{
						//complete it!
						index = give_indexof_achievement_with_name(beachie.Key+"_false", specialtag);
						set_achievement_to (index, beachie.Key + "_true", specialtag);
						result = beachie.Value.header + "\n" +  beachie.Value.longtext;
						Debug.Log ("logged quests achievement " + beachie.Key + " as fulfilled with counted "+count+" versus request of "+beachie.Value.required_quests.Count+".");
					}
				} else if (do_achievements_contain_string (beachie.Key + "_true", specialtag)) {
					//no change since done
				} else {
					///currently not done...
					index = -1;
					for (int countA = achievements.Count, a = 0; a < countA; a++) {
						if(does_specific_achievement_contain(a, beachie.Key+"_", specialtag)){
							index = a;
						}
					}
					if (index > -1) {
						//WAS done before, with lower count...
						int result_i = 0;
						stringparts = achievements [index].Split ('_');
						if (int.TryParse (stringparts [1], out result_i)) {
							if(result_i < count){
								if(count >= beachie.Value.required_quests.Count){
									//complete it!
									set_achievement_to (index, beachie.Key + "_true", specialtag);
									result = beachie.Value.header + "\n" +  beachie.Value.longtext;
									Debug.Log ("logged quests achievement " + beachie.Key + " as fulfilled.");
								}else{
									//log achievement progress into this case
									set_achievement_to (index, beachie.Key + "_" + count, specialtag);
									Debug.Log ("logged partial quests achievement progress to " + count + " for " + beachie.Key + ".");
								}
							}
						} else {
							//count was invalid, so just override it...
							set_achievement_to (index, beachie.Key + "_true", specialtag);
							result = beachie.Value.header + "\n" +  beachie.Value.longtext;
							Debug.LogError ("quests achievement " + beachie.Key + " did NOT have a readable counter: " + stringparts [1] + ".  added a TRUE one now because it was triggered and exists in master data");
						}
					} else {
						//IF I reach here go and find out why the achievement array needed was not found:
						Debug.LogError ("with index of " + index + " I shall NOT try and put value into that achievement array...");
					}
				}
			}
		}
		return result;
	}

	//gets called after people push the open chest button and succeed in unlocking stuff:
	public string check_after_chest_opened(int mapid, int posx, int posy, string specialtag){
		string result = string.Empty;
		foreach (KeyValuePair<string,Ach_details> beachie in ach_masterdata) {
			if (beachie.Value.ach_type.Equals ("chest")) {
				if ((beachie.Value.mapid == mapid) & (beachie.Value.posx == posx) & (beachie.Value.posy == posy)) {
					if (do_achievements_contain_string (beachie.Key + "_false", specialtag)) {
						//currently not done...
						index = give_indexof_achievement_with_name(beachie.Key+"_false", specialtag);
						set_achievement_to (index, beachie.Key + "_true", specialtag);
						result = beachie.Value.header + "\n" +  beachie.Value.longtext;
						Debug.Log ("logged achievement " + beachie.Key + " as fulfilled.");
					} else if (do_achievements_contain_string (beachie.Key + "_true", specialtag)) {
						//no ch since done
					} else {
						//IF I reach here go and find out why achievement array contains nothing for this precious chest type
						Debug.LogWarning ("achievement " + beachie.Key + " did NOT exist in achievements.  added a TRUE one now because it was triggered and exists in master data");
					}
				}
			}
		}
		return result;
	}
		
	public string check_playerdeaths(int deathssofar, string specialtag){
		string result = string.Empty;
		foreach (KeyValuePair<string,Ach_details> beachie in ach_masterdata) {
			if (beachie.Value.ach_type.Equals ("player deaths")) {
				if (do_achievements_contain_string (beachie.Key + "_false", specialtag)) {
					//currently not done...
					if(beachie.Value.targetcounter < deathssofar){
						//if player-deaths-target is breached, lose the achievement forever:
						index = give_indexof_achievement_with_name(beachie.Key+"_false", specialtag);
						set_achievement_to (index, beachie.Key + "_"+deathssofar, specialtag);
					}else{
						index = give_indexof_achievement_with_name(beachie.Key+"_false", specialtag);
						set_achievement_to (index, beachie.Key + "_true", specialtag);
						result = beachie.Value.header + "\n" +  beachie.Value.longtext;
					}
				} else if (do_achievements_contain_string (beachie.Key + "_true", specialtag)) {
					//no ch since done
				} else {
					///the dead count will be UNDER THE TARGET COUNT OR BE A FAIL HERE:
					index = -1;
					for (int countA = achievements.Count, a = 0; a < countA; a++) {
						if(does_specific_achievement_contain(a, beachie.Key+"_", specialtag)){
							index = a;
						}
					}
					if (index > -1) {
						//WAS done before, with lower count...
						int result_i = 0;
						stringparts = achievements [index].Split ('_');
						if (int.TryParse (stringparts [1], out result_i)) {

							//only if count is larger, we update count automatically...
							if(result_i > deathssofar){
								//NOTE: you can never UNDO a player dying, or the game will severely break!!  only use secret debug keys to fool achievements...
								if(beachie.Value.targetcounter >= deathssofar){
									//complete it!
									set_achievement_to (index, beachie.Key + "_true", specialtag);
									result = beachie.Value.header + "\n" +  beachie.Value.longtext;
									Debug.Log ("logged achievement " + beachie.Key + " as fulfilled.");
								}else{
									//log achievement progress into this case
									set_achievement_to (index, beachie.Key + "_" + deathssofar, specialtag);
									Debug.Log ("logged partial achievement progress to " + deathssofar + " for " + beachie.Key + ".");
								}
							}
						} else {
							//count was invalid, so just override it...
							set_achievement_to (index, beachie.Key + "_true", specialtag);
							result = beachie.Value.header + "\n" +  beachie.Value.longtext;
							Debug.LogError ("achievement " + beachie.Key + " did NOT have a readable counter: " + stringparts [1] + ".  added a TRUE one now because it was triggered and exists in master data");
						}
					} else {
						//IF I reach here go and find out why the achievement array needed was not found:
						Debug.LogError ("with index of " + index + " I shall NOT try and put value into that achievement array...");
					}
				}
			}
		}
		return result;
	}

	//for positive outcome of purchasing machines, a checkup of the NO PURCHASE achievement will happen below:
	public string check_no_purchase_achievement(string specialtag){
		string result = string.Empty;
		foreach (KeyValuePair<string,Ach_details> beachie in ach_masterdata) {
			if (beachie.Value.ach_type.Equals ("purchase count")) {
				if (do_achievements_contain_string (beachie.Key + "_false", specialtag)) {
					//currently not done...
					index = give_indexof_achievement_with_name(beachie.Key+"_false", specialtag);
					set_achievement_to (index, beachie.Key + "_true", specialtag);
					result = beachie.Value.header + "\n" +  beachie.Value.longtext;
					Debug.Log ("logged achievement " + beachie.Key + " as fulfilled.");
				} else if (do_achievements_contain_string (beachie.Key + "_true", specialtag)) {
					//no ch since done
				} else {
					//IF I reach here go and find out why achievement array contains nothing for this achievement
					Debug.LogWarning ("achievement " + beachie.Key + " did NOT exist in achievements.  added a TRUE one now because it was triggered and exists in master data");
				}
			}
		}
		return result;
	}
		
	//checks for SHIPS / FIXED PARTY gamestartsettings UPDATE on game completion only:
	public string check_after_game_finished_with_partysetting(string fixedpartytag, string specialtag){
		string result = string.Empty;
		foreach (KeyValuePair<string,Ach_details> beachie in ach_masterdata) {
			if (beachie.Value.ach_type.Equals ("fixedparty")) {
				if (beachie.Value.fixedparty_tag.Equals(fixedpartytag)) {
					
					if (do_achievements_contain_string (beachie.Key + "_false", specialtag)) {
						//currently not done...
						index = give_indexof_achievement_with_name(beachie.Key+"_false", specialtag);
						set_achievement_to (index, beachie.Key + "_true", specialtag);
						result = beachie.Value.header + "\n" +  beachie.Value.longtext;
						Debug.Log ("logged achievement " + beachie.Key + " as fulfilled.");
					} else if (do_achievements_contain_string (beachie.Key + "_true", specialtag)) {
						//no ch since done
					} else {
						//IF I reach here go and find out why achievement array contains nothing for this achievement
						Debug.LogWarning ("achievement " + beachie.Key + " did NOT exist in achievements.");
					}
					
				}
			}
		}
		return result;
	}

	//gets called after people find and recieve random tresure
	public string check_after_random_treasure_found(int mapid, int posx, int posy, string specialtag){
		string result = string.Empty;
		foreach (KeyValuePair<string,Ach_details> beachie in ach_masterdata) {
			if (beachie.Value.ach_type.Equals ("random treasure")) {
				if ((beachie.Value.mapid == mapid) & (beachie.Value.posx == posx) & (beachie.Value.posy == posy)) {
					if (do_achievements_contain_string (beachie.Key + "_false", specialtag)) {
						//currently not done...
						index = give_indexof_achievement_with_name(beachie.Key+"_false", specialtag);
						set_achievement_to (index, beachie.Key + "_true", specialtag);
						result = beachie.Value.header + "\n" +  beachie.Value.longtext;
					} else if (do_achievements_contain_string (beachie.Key + "_true", specialtag)) {
						//no ch since done
					} else {
						//IF I reach here go and find out why achievement array contains nothing for this treasure
						Debug.LogWarning ("achievement " + beachie.Key + " did NOT exist in achievements.  added a TRUE one now because it was triggered and exists in master data");
					}
				}
			}
		}
		return result;
	}

	//gets called after people win a wave of any arena style encounter
	public string check_after_arena_wave_done(int mapID, int NPCID, int challengeID, bool just_check, int wave_count, string specialtag){
		string result = string.Empty;
		foreach (KeyValuePair<string,Ach_details> beachie in ach_masterdata) {
			if (beachie.Value.ach_type.Equals ("arena waves")) {
				if ((beachie.Value.mapid == mapID) & (beachie.Value.NPCid == NPCID) & (beachie.Value.challengeID == challengeID)) {
					if (!just_check) {
						if (do_achievements_contain_string (beachie.Key + "_false", specialtag)) {
							//currently not done...
							if (beachie.Value.targetcounter <= wave_count) {
								//complete it!
								index = give_indexof_achievement_with_name(beachie.Key+"_false", specialtag);
								set_achievement_to (index, beachie.Key + "_true", specialtag);
								result = beachie.Value.header +"\n"+ beachie.Value.longtext;
								Debug.Log ("logged achievement " + beachie.Key + " as fulfilled.");
							} else {
								//log achievement progress into this case
								index = give_indexof_achievement_with_name(beachie.Key+"_false", specialtag);
								set_achievement_to (index, beachie.Key + "_" + wave_count, specialtag);
								Debug.Log ("logged partial achievement progress to "+wave_count+" for "+beachie.Key+".");
							}
						} else if (do_achievements_contain_string (beachie.Key + "_true", specialtag)) {
							//no ch since done
						} else {
							///currently not done...
							index = -1;
							for (int countA = achievements.Count, a = 0; a < countA; a++) {
								if(does_specific_achievement_contain(a, beachie.Key+"_", specialtag)){
									index = a;
								}
							}
							if (index > -1) {
								//WAS done before, with lower count...
								int result_i = 0;
								stringparts = achievements [index].Split ('_');
								if (int.TryParse (stringparts [1], out result_i)) {
									
									//this is only danger and never gets solved, so we always increase --- we dont care about normal sanity, its JUST protection agaisnt an early game cheating player...
									if(result_i < wave_count){
										if(beachie.Value.targetcounter <= wave_count){
											//complete it!
											set_achievement_to (index, beachie.Key + "_true", specialtag);
											result = beachie.Value.header + "\n" +  beachie.Value.longtext;
											Debug.Log ("logged achievement " + beachie.Key + " as fulfilled.");
										}else{
											//log achievement progress into this case
											set_achievement_to (index, beachie.Key + "_" + wave_count, specialtag);
											Debug.Log ("logged partial achievement progress to "+wave_count+" for "+beachie.Key+".");
										}
									}
								} else {
									//count was invalid, so just override it...
									set_achievement_to (index, beachie.Key + "_true", specialtag);
									result = beachie.Value.header + "\n" +  beachie.Value.longtext;
									Debug.LogError ("achievement " + beachie.Key + " did NOT have a readable counter: " + stringparts [1] + ".  added a TRUE one now because it was triggered and exists in master data");

								}
							} else {
								//IF I reach here go and find out why the achievement array needed was not found:
								Debug.LogError ("with index of " + index + " I shall NOT try and put value into that achievement array...");
							}
						}
					} else {
						//we are just checking for the achievement in achievements array...
						if (do_achievements_contain_string (beachie.Key + "_false", specialtag)) {
							//currently not done...
							if (beachie.Value.targetcounter <= wave_count) {
								//complete it!
								index = give_indexof_achievement_with_name(beachie.Key+"_false", specialtag);
								set_achievement_to (index, beachie.Key + "_true", specialtag);
								result = beachie.Value.header + "\n" +  beachie.Value.longtext;
								Debug.Log ("logged achievement " + beachie.Key + " as fulfilled.");
							} else if(wave_count > 0){
								//log achievement progress into this case
								index = give_indexof_achievement_with_name(beachie.Key+"_false", specialtag);
								set_achievement_to (index, beachie.Key + "_" + wave_count, specialtag);
								Debug.Log ("logged partial achievement progress to "+wave_count+" for "+beachie.Key+".");
							}
						} else if (do_achievements_contain_string (beachie.Key + "_true", specialtag)) {
							//no ch since done
						} else {	
							//just check automatically returns false...
						}

					}
				}
			}
		}
		return result;
	}

	//gets called when equip on an instrument...
	public string check_after_instrument_equip(int check_count, string specialtag){
		string result = string.Empty;
		foreach (KeyValuePair<string,Ach_details> beachie in ach_masterdata) {
			if (beachie.Value.ach_type.Equals ("instrument song power")) {
				//NOTE: all our achievements that trigger on instruments are achievable already on SONG 1(of whatever songs exist).  if new ones with higher specs are made, that would need an extra design step here that treats NEW instruments and PRIOR ones differently
				if (do_achievements_contain_string (beachie.Key + "_false", specialtag)) {
					//currently not done...
					if (beachie.Value.targetcounter <= check_count) {
						//complete it!
						index = give_indexof_achievement_with_name(beachie.Key+"_false", specialtag);
						set_achievement_to (index, beachie.Key + "_true", specialtag);
						result = beachie.Value.header + "\n" +  beachie.Value.longtext;
						Debug.Log ("logged achievement " + beachie.Key + " as fulfilled.");
					} else {
						//log achievement progress into this case
						index = give_indexof_achievement_with_name(beachie.Key+"_false", specialtag);
						set_achievement_to (index, beachie.Key + "_" + check_count, specialtag);
						Debug.Log ("logged partial achievement progress to "+check_count+" for "+beachie.Key+".");
					}
				} else if (do_achievements_contain_string (beachie.Key + "_true", specialtag)) {
					//no ch since done
				} else {
					///currently not done...
					index = -1;
					for (int countA = achievements.Count, a = 0; a < countA; a++) {
						if(does_specific_achievement_contain(a, beachie.Key+"_", specialtag)){
							index = a;
						}
					}
					if (index > -1) {
						//WAS done before, with lower count...
						int result_i = 0;
						stringparts = achievements [index].Split ('_');
						if (int.TryParse (stringparts [1], out result_i)) {
							//this value can also decrease and not tick over to true, if the song is replaced...
							if(beachie.Value.targetcounter <= check_count){
								//complete it!
								set_achievement_to (index, beachie.Key + "_true", specialtag);
								result = beachie.Value.header + "\n" +  beachie.Value.longtext;
								Debug.Log ("logged achievement " + beachie.Key + " as fulfilled.");
							}else if(check_count > result_i){
								//log achievement progress into this case if it INCREASED
								set_achievement_to (index, beachie.Key + "_" + check_count, specialtag);
								Debug.Log ("overwrote partial achievement progress to "+check_count+" for "+beachie.Key+".");
							}
						} else {
							//count was invalid, so just override it...
							set_achievement_to (index, beachie.Key + "_true", specialtag);
							result = beachie.Value.header + "\n" +  beachie.Value.longtext;
							Debug.LogError ("achievement " + beachie.Key + " did NOT have a readable counter: " + stringparts [1] + ".  added a TRUE one now because it was triggered and exists in master data");
						}
					} else {
						//IF I reach here go and find out why the achievement array needed was not found:
						if(beachie.Value.targetcounter <= check_count){
							//complete it! (this case is never achievable unless the there are more than 1 songs in the game...)
							add_to_achievements (beachie.Key + "_true", specialtag);
							result = beachie.Value.header + "\n" +  beachie.Value.longtext;
							Debug.LogWarning ("achievement " + beachie.Key + " did NOT exist in achievements.  added a TRUE one now because it was triggered and exists in master data");
						}else{
							//this actually saves the progress...
							add_to_achievements (beachie.Key + "_" + check_count, specialtag);
							Debug.LogWarning ("achievement " + beachie.Key + " did NOT exist in achievements.  added a _"+check_count+" now because it was triggered and exists in master data");
						}
					}
				}
			}
		}
		return result;
	}

	//gets called after people level up their heros...
	public string check_after_skill_increase(int skillid, int check_count, string specialtag){
		//trigger anything that needs to
		string result = string.Empty;
		foreach (KeyValuePair<string,Ach_details> beachie in ach_masterdata) {
			if (beachie.Value.ach_type.Equals ("skill proficiency")) {
				if (beachie.Value.thespecID ==skillid) {
					//this is the right skill.. now ready to count it...
					if (do_achievements_contain_string (beachie.Key + "_false", specialtag)) {
						//currently not done...
						if (beachie.Value.targetcounter <= check_count) {
							//complete it!
							index = give_indexof_achievement_with_name(beachie.Key+"_false", specialtag);
							set_achievement_to (index, beachie.Key + "_true", specialtag);
							result = beachie.Value.header + "\n" +  beachie.Value.longtext;
							Debug.Log ("logged achievement " + beachie.Key + " as fulfilled.");
						} else {
							//log achievement progress into this case
							index = give_indexof_achievement_with_name(beachie.Key+"_false", specialtag);
							set_achievement_to (index, beachie.Key + "_" + check_count, specialtag);
							Debug.Log ("logged partial achievement progress to "+check_count+" for "+beachie.Key+".");
						}
					} else if (do_achievements_contain_string (beachie.Key + "_true", specialtag)) {
						//no ch since done
					} else {
						///currently not done...
						index = -1;
						for (int countA = achievements.Count, a = 0; a < countA; a++) {
							if(does_specific_achievement_contain(a, beachie.Key+"_", specialtag)){
								index = a;
							}
						}
						if (index > -1) {
							//WAS done before, with lower count...
							int result_i = 0;
							stringparts = achievements [index].Split ('_');
							if (int.TryParse (stringparts [1], out result_i)) {
								//NOTE: this achievement cannot go down... but this can save a higher progress for highscore/maxthing...
								if(beachie.Value.targetcounter <= check_count){
									//complete it!
									set_achievement_to (index, beachie.Key + "_true", specialtag);
									result = beachie.Value.header + "\n" +  beachie.Value.longtext;
									Debug.Log ("logged achievement " + beachie.Key + " as fulfilled.");
								}else if(check_count > result_i){
									//log achievement progress into this case (NOT THAT COUNT AGRESSES, UNLIKE LIKE KILLS)
									set_achievement_to (index, beachie.Key + "_" + check_count, specialtag);
									Debug.Log ("overwrote partial achievement progress to "+check_count+" for "+beachie.Key+".");
								}
							} else {
								//count was invalid, so just override it...
								set_achievement_to (index, beachie.Key + "_true", specialtag);
								result = beachie.Value.header + "\n" +  beachie.Value.longtext;
								Debug.LogError ("achievement " + beachie.Key + " did NOT have a readable counter: " + stringparts [1] + ".  added a TRUE one now because it was triggered and exists in master data");
							}
						} else {
							//IF I reach here go and find out why the achievement array needed was not found:
							if(beachie.Value.targetcounter <= check_count){
								//complete it!
								add_to_achievements (beachie.Key + "_true", specialtag);
								result = beachie.Value.header + "\n" +  beachie.Value.longtext;
								Debug.LogWarning ("achievement " + beachie.Key + " did NOT exist in achievements.  added a TRUE one now because it was triggered and exists in master data");
							}else{
								//this actually saves the progress...
								add_to_achievements (beachie.Key + "_" + check_count, specialtag);
								Debug.LogWarning ("achievement " + beachie.Key + " did NOT exist in achievements.  added a _"+check_count+" now because it was triggered and exists in master data");
							}
						}
					}
				}
			}
		}
		return result;
	}

	//gets called when a person defeats a monster in battle:
	public string check_after_monster_kill(int monid, bool just_check, int check_count, string specialtag){
		//trigger anything that needs to
		string result = string.Empty;
		foreach (KeyValuePair<string,Ach_details> beachie in ach_masterdata) {
			if (beachie.Value.ach_type.Equals ("monster killcount")) {
				if (beachie.Value.mid == monid) {
					//this is the right monster.. now ready to count it...
					if (just_check) {
						//we are just checking for the achievement in achievements array...
						if (do_achievements_contain_string (beachie.Key + "_false", specialtag)) {
							//currently not done...
							if (beachie.Value.targetcounter <= check_count) {
								//complete it!
								index = give_indexof_achievement_with_name(beachie.Key+"_false", specialtag);
								set_achievement_to (index, beachie.Key + "_true", specialtag);
								result = beachie.Value.header + "\n" +  beachie.Value.longtext;
								Debug.Log ("logged achievement " + beachie.Key + " as fulfilled.");
							} else if(check_count > 0){
								//log achievement progress into this case
								index = give_indexof_achievement_with_name(beachie.Key+"_false", specialtag);
								set_achievement_to (index, beachie.Key + "_" + check_count, specialtag);
								Debug.Log ("logged partial achievement progress to 1 for "+beachie.Key+".");
							}
						} else if (do_achievements_contain_string (beachie.Key + "_true", specialtag)) {
							//no ch since done
						} else {
							///currently not done...
							index = -1;
							for (int countA = achievements.Count, a = 0; a < countA; a++) {
								if(does_specific_achievement_contain(a, beachie.Key+"_", specialtag)){
									index = a;
								}
							}
							if (index > -1) {
								//WAS done before, with lower count...
								int result_i = 0;
								stringparts = achievements [index].Split ('_');
								Debug.Log("dissecting achievement: "+achievements [index]);
								if (int.TryParse (stringparts [1], out result_i)) {

									//only a higher count gets taken over:
									if(result_i < check_count){
										result_i = check_count;
										if(beachie.Value.targetcounter == result_i){
											//complete it!
											set_achievement_to (index, beachie.Key + "_true", specialtag);
											result = beachie.Value.header + "\n" +  beachie.Value.longtext;
											Debug.Log ("logged achievement " + beachie.Key + " as fulfilled.");
										}else{
											//log achievement progress into this case
											set_achievement_to (index, beachie.Key + "_" + result_i, specialtag);
											Debug.Log ("logged partial achievement progress to "+result_i+" for "+beachie.Key+".");
										}
									}
								} else {
									//count was invalid, so just override it...
									set_achievement_to (index, beachie.Key + "_true", specialtag);
									result = beachie.Value.header + "\n" +  beachie.Value.longtext;
									Debug.LogError ("achievement " + beachie.Key + " did NOT have a readable counter: " + stringparts [1] + ".  added a TRUE one now because it was triggered and exists in master data");
								}
							} else {
								//IF I reach here go and find out why the achievement array needed was not found:
								if(beachie.Value.targetcounter == 1){
									//complete it!
									add_to_achievements (beachie.Key + "_true", specialtag);
									result = beachie.Value.header + "\n" +  beachie.Value.longtext;
									Debug.LogWarning ("achievement " + beachie.Key + " did NOT exist in achievements.  added a TRUE one now because it was triggered and exists in master data");
								}else{
									add_to_achievements (beachie.Key + "_1", specialtag);
									Debug.LogWarning ("achievement " + beachie.Key + " did NOT exist in achievements.  added a _1 now because it was triggered and exists in master data");
								}
							}
						}
					} else {
						//execute this normally as part of achievement-marking, for when a player kills a monster...
						if (do_achievements_contain_string (beachie.Key + "_false", specialtag)) {
							//currently not done...
							if (beachie.Value.targetcounter == 1) {
								//complete it!
								index = give_indexof_achievement_with_name(beachie.Key+"_false", specialtag);
								set_achievement_to (index, beachie.Key + "_true", specialtag);
								result = beachie.Value.header + "\n" +  beachie.Value.longtext;
								Debug.Log ("logged achievement " + beachie.Key + " as fulfilled.");
							} else {
								//log achievement progress into this case
								index = give_indexof_achievement_with_name(beachie.Key+"_false", specialtag);
								set_achievement_to (index, beachie.Key + "_1", specialtag);
								Debug.Log ("logged partial achievement progress to 1 for "+beachie.Key+".");
							}
						} else if (do_achievements_contain_string (beachie.Key + "_true", specialtag)) {
							//no ch since done
						} else {
							///currently not done...
							index = -1;
							for (int countA = achievements.Count, a = 0; a < countA; a++) {
								if(does_specific_achievement_contain(a, beachie.Key+"_", specialtag)){
									index = a;
								}
							}
							if (index > -1) {
								//WAS done before, with lower count...
								int result_i = 0;
								stringparts = achievements [index].Split ('_');
								if (int.TryParse (stringparts [1], out result_i)) {
									
									//ADD ONE to count. (semi-backup gets logged in this scope)
									result_i += 1;
									if(beachie.Value.targetcounter == result_i){
										//complete it!
										set_achievement_to (index, beachie.Key + "_true", specialtag);
										result = beachie.Value.header + "\n" +  beachie.Value.longtext;
										Debug.Log ("logged achievement " + beachie.Key + " as fulfilled.");
									}else{
										//log achievement progress into this case
										set_achievement_to (index, beachie.Key + "_" + result_i, specialtag);
										Debug.Log ("logged partial achievement progress to "+result_i+" for "+beachie.Key+".");
									}
								} else {
									//count was invalid, so just override it...
									set_achievement_to (index, beachie.Key + "_true", specialtag);
									result = beachie.Value.header + "\n" +  beachie.Value.longtext;
									Debug.LogError ("achievement " + beachie.Key + " did NOT have a readable counter: " + stringparts [1] + ".  added a TRUE one now because it was triggered and exists in master data");
								}
							} else {
								//IF I reach here go and find out why the achievement array needed was not found:
								if(beachie.Value.targetcounter == 1){
									//complete it!
									add_to_achievements (beachie.Key + "_true", specialtag);
									result = beachie.Value.header + "\n" +  beachie.Value.longtext;
									Debug.LogWarning ("achievement " + beachie.Key + " did NOT exist in achievements.  added a TRUE one now because it was triggered and exists in master data");
								}else{
									add_to_achievements (beachie.Key + "_1", specialtag);
									Debug.LogWarning ("achievement " + beachie.Key + " did NOT exist in achievements.  added a _1 now because it was triggered and exists in master data");
								}
							}
						}
					}
				}
			}
		}
		return result;
	}

	private void register_manual_ach(string ach_name, string setname, int picid, string header, string longtext){
		ach_masterdata [ach_name] = new Ach_details (ach_name);
		ach_masterdata [ach_name].ach_type = "manual";
		ach_masterdata [ach_name].set_name = setname;
		ach_masterdata [ach_name].picid = picid;
		ach_masterdata [ach_name].header = header;
		ach_masterdata [ach_name].longtext = longtext;
	}
	private void register_quests_ach(string ach_name, string setname, int picid, string header, string longtext, params int[] questlist){
		ach_masterdata [ach_name] = new Ach_details (ach_name);
		ach_masterdata [ach_name].ach_type = "quests";
		ach_masterdata [ach_name].set_name = setname;
		ach_masterdata [ach_name].picid = picid;
		ach_masterdata [ach_name].header = header;
		ach_masterdata [ach_name].longtext = longtext;
		ach_masterdata [ach_name].required_quests = create_intlist (questlist);
	}
	private void register_chest_ach(string ach_name, string setname, int picid, int mapid, int posx, int posy, string header, string longtext){
		ach_masterdata [ach_name] = new Ach_details (ach_name);
		ach_masterdata [ach_name].ach_type = "chest";
		ach_masterdata [ach_name].set_name = setname;
		ach_masterdata [ach_name].picid = picid;
		ach_masterdata [ach_name].header = header;
		ach_masterdata [ach_name].longtext = longtext;
		ach_masterdata [ach_name].posx = posx;
		ach_masterdata [ach_name].posy = posy;
		ach_masterdata [ach_name].mapid = mapid;
	}
	private void register_random_treasure_ach(string ach_name, string setname, int picid, int mapid, int posx, int posy, string header, string longtext){
		ach_masterdata [ach_name] = new Ach_details (ach_name);
		ach_masterdata [ach_name].ach_type = "random treasure";
		ach_masterdata [ach_name].set_name = setname;
		ach_masterdata [ach_name].picid = picid;
		ach_masterdata [ach_name].header = header;
		ach_masterdata [ach_name].longtext = longtext;
		ach_masterdata [ach_name].posx = posx;
		ach_masterdata [ach_name].posy = posy;
		ach_masterdata [ach_name].mapid = mapid;
	}
	private void register_fixedparty_ach(string ach_name, string setname, int picid, string fixedparty_thetag, string header, string longtext){
		ach_masterdata [ach_name] = new Ach_details (ach_name);
		ach_masterdata [ach_name].ach_type = "fixedparty";
		ach_masterdata [ach_name].set_name = setname;
		ach_masterdata [ach_name].picid = picid;
		ach_masterdata [ach_name].fixedparty_tag = fixedparty_thetag;
		ach_masterdata [ach_name].header = header;
		ach_masterdata [ach_name].longtext = longtext;
	}
	private void register_arena_waves_ach(string ach_name, string setname, int picid, int map_ID, int NPCid, int challengeID, int targetcount, string header, string longtext){
		ach_masterdata [ach_name] = new Ach_details (ach_name);
		ach_masterdata [ach_name].ach_type = "arena waves";
		ach_masterdata [ach_name].set_name = setname;
		ach_masterdata [ach_name].picid = picid;
		ach_masterdata [ach_name].mapid = map_ID;
		ach_masterdata [ach_name].NPCid = NPCid;
		ach_masterdata [ach_name].challengeID = challengeID;
		ach_masterdata [ach_name].targetcounter = targetcount;
		ach_masterdata [ach_name].header = header;
		ach_masterdata [ach_name].longtext = longtext;
	}
	private void register_purchases_ach(string ach_name, string setname, int picid, string header, string longtext){
		ach_masterdata [ach_name] = new Ach_details (ach_name);
		ach_masterdata [ach_name].ach_type = "purchase count";
		ach_masterdata [ach_name].set_name = setname;
		ach_masterdata [ach_name].picid = picid;
		ach_masterdata [ach_name].header = header;
		ach_masterdata [ach_name].longtext = longtext;
	}
	private void register_playerdeaths_ach(string ach_name, string setname, int picid, int deathcount, string header, string longtext){
		ach_masterdata [ach_name] = new Ach_details (ach_name);
		ach_masterdata [ach_name].ach_type = "player deaths";
		ach_masterdata [ach_name].set_name = setname;
		ach_masterdata [ach_name].picid = picid;
		ach_masterdata [ach_name].targetcounter = deathcount;
		ach_masterdata [ach_name].header = header;
		ach_masterdata [ach_name].longtext = longtext;
	}
	private void register_instrument_songpower_ach(string ach_name, string setname, int picid, int targetcount, string header, string longtext){
		ach_masterdata [ach_name] = new Ach_details (ach_name);
		ach_masterdata [ach_name].ach_type = "instrument song power";
		ach_masterdata [ach_name].set_name = setname;
		ach_masterdata [ach_name].picid = picid;
		ach_masterdata [ach_name].targetcounter = targetcount;
		ach_masterdata [ach_name].header = header;
		ach_masterdata [ach_name].longtext = longtext;
	}
	private void register_skill_topcount_ach(string ach_name, string setname, int picid, int skill_ID, int targetcount, string header, string longtext){
		ach_masterdata [ach_name] = new Ach_details (ach_name);
		ach_masterdata [ach_name].ach_type = "skill proficiency";
		ach_masterdata [ach_name].set_name = setname;
		ach_masterdata [ach_name].picid = picid;
		ach_masterdata [ach_name].thespecID = skill_ID;
		ach_masterdata [ach_name].targetcounter = targetcount;
		ach_masterdata [ach_name].header = header;
		ach_masterdata [ach_name].longtext = longtext;
	}
	private void register_monster_killcount_ach(string ach_name, string setname, int picid, int mon_ID, int targetcount, string header, string longtext){
		ach_masterdata [ach_name] = new Ach_details (ach_name);
		ach_masterdata [ach_name].ach_type = "monster killcount";
		ach_masterdata [ach_name].set_name = setname;
		ach_masterdata [ach_name].picid = picid;
		ach_masterdata [ach_name].mid = mon_ID;
		ach_masterdata [ach_name].targetcounter = targetcount;
		ach_masterdata [ach_name].header = header;
		ach_masterdata [ach_name].longtext = longtext;
	}
	private void register_species_ach(string ach_name, string setname, int picid, int targetcount, string header, string longtext){
		ach_masterdata [ach_name] = new Ach_details (ach_name);
		ach_masterdata [ach_name].ach_type = "species";
		ach_masterdata [ach_name].set_name = setname;
		ach_masterdata [ach_name].picid = picid;
		ach_masterdata [ach_name].targetcounter = targetcount;
		ach_masterdata [ach_name].header = header;
		ach_masterdata [ach_name].longtext = longtext;
	}

	public class Ach_details{
		public string name;
		public string ach_type;
		public int picid;
		public string set_name;
		public string fixedparty_tag;
		public string header;
		public string longtext;
		//for map-triggered random chest and treasure achievements:
		public int posx;
		public int posy;
		public int mapid;
		//for npc arena type (may sometimes use a few generic ones for the rest)
		//and also for battle arena type:
		public int NPCid;
		public int challengeID;
		public int waves_required;
		//for ones that need a manual save event for completion...
		public bool done;
		//for monster kill type:
		public int mid;
		//for character skill type:
		public int thespecID;
		//for counter type:
		public int targetcounter;
		//for completion of all quests in dialogues section type:
		public List<int> required_quests;

		//clean-room constructor:
		public Ach_details(string ach_name){
			name = ach_name;
			ach_type = "undefined";
			set_name = "undefined";
			fixedparty_tag = "N/A"; //this is meant to be compared by exact string-content so be careful here..
			picid = 1;
			posx = 0;
			posy = 0;
			mapid = 0;
			NPCid = -1;
			challengeID = 0;
			waves_required = 1;
			thespecID = -1;
			header = "empty";
			longtext = "empty";
			done = false;
			mid = 0; //0 IS INVALID
			targetcounter = 0;
			required_quests = new List<int> ();
		}
	}
		
	private List<int> result_cil = new List<int>();
	private List<int> create_intlist(params int[] intlist) {
		result_cil = new List<int>();
		foreach (int item in intlist) {
			result_cil.Add(item);
		}
		return result_cil;
	}

	private List<string> result_cl = new List<string>();
	private List<string> create_list(params string[] stringlist) {
		result_cl = new List<string>();
		foreach (string item in stringlist) {
			result_cl.Add(item);
		}
		return result_cl;
	}

	public void debug_all_achievements(){
		Debug.Log ("listing all achievements:");
		foreach (string aidee in achievements) {
			Debug.Log ("achievement: " + aidee + "");
		}
	}

}
