/*
 * Holds two name lists filled by initiate_my_stuff: 22 class names looked up by id through
 * give_classname, and 24 names in playerrandomnames, copied in order by create_list.
 */
using System.Collections.Generic;
using UnityEngine;

public class NameReferencer : MonoBehaviour {

	[HideInInspector]
	public List<string> playerrandomnames;
	List<string> playerclassnames;

	public string give_classname(int classid) {
		// Ids 0 to 21 return a name, for example 21 gives "Archmage"; -1 or 22 logs an error and
		// returns "Adventurer". Before initiate_my_stuff runs, the list is null and this line
		// throws.
		if (classid > -1 & playerclassnames.Count > classid) {
			return playerclassnames[classid];
		}
		Debug.LogError ("invalid playerclass id: " + classid);
		return "Adventurer";
	}

	void initiate_classnames() {
		//same order as the playerclass ids in Gamedata
		playerclassnames = create_list ("Fighter", "Barbarian", "Ranger", "Archer", "Rogue", "Monk", "Cleric", "Mage", "Druid",
			"Warrior", "Knight", "Samurai", "Berserker", "Marksman", "Assassin", "Priest", "Exorcist", "Geomancer", "Wizard", "Warlock",
			"Bard", "Archmage");
	}

	void initiate_randomnames() {
		playerrandomnames = create_list ("Aldric", "Brenna", "Cedric", "Dara", "Edwin", "Freya", "Gareth", "Helga", "Ivor", "Jorun",
			"Kendra", "Leif", "Mira", "Nolan", "Orla", "Piet", "Quinn", "Rowena", "Sigurd", "Tilda", "Ulric", "Vera", "Wendel", "Ysolde");
	}

	public void initiate_my_stuff() {
		initiate_classnames ();
		initiate_randomnames ();
	}

	List<string> create_list(params string[] stringlist) {
		List<string> listonetoreturn = new List<string> ();
		foreach (string s in stringlist) {
			listonetoreturn.Add (s);
		}
		return listonetoreturn;
	}
}
