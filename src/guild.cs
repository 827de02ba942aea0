/*
 * Plain data for one guild: texts, a quest description and what joining grants. The constructor
 * clears only item_given and no_quest_needed_if_chapter3, so the lists and references stay null
 * until assigned.
 */
using UnityEngine;
using System.Collections.Generic;
using SpriteTile;

public class guildclass {
	public List<int> classes_that_can_change;
	public string guildinfotext;
	public string guildheader;
	public int classid;
	public string questname;
	public int guildquest_picid;
	public string questinfotext;
	public int quest_drawnmap_given;
	public Insignialootclass insignia_given;
	public List<Int2> skillgains_on_join;
	public List<Int2> spellgains_on_join;
	public bool item_given;
	public Lootclass itemspecs;
	public bool no_quest_needed_if_chapter3;
	
	public guildclass() {
		item_given = false;
		no_quest_needed_if_chapter3 = false;
	}
}
