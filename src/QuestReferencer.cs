/*
 * Builds and holds an in-memory table of quest definitions and answers two lookups on it.
 * initiate_my_stuff fills quest_data by appending entries in one fixed order. Each entry gets the
 * list's Count at that moment as its questid, so an entry's id equals its position in the list.
 * what_is_index_of_questname turns a name into that position by scanning the list, and
 * what_is_gold_and_exp_gain_from_quest_reward reads gold and experience by position. The nested
 * questclass carries each quest's fulfilment conditions, origin NPC, narrative and rewards, with
 * one constructor for player-facing quests and one for hidden trigger trackers. Nothing is built
 * automatically, so the fill must run before either lookup.
 */
using System.Collections.Generic;
using UnityEngine;
using SpriteTile;

/// <summary>
/// The component's only state is quest_data. The list starts empty and is filled only through
/// initiate_my_stuff, since the Unity Start and Update methods here are empty. Until that call, the
/// name lookup returns -1 for every name. The reward lookup logs an error and returns zeros for
/// every id.
/// </summary>
public class QuestReferencer : MonoBehaviour {

	/// <summary>
	/// Position in this list is the quest id, because each entry is created with questid set to
	/// Count just before it is appended. The list is public, so other code can change it. Removing
	/// an entry or inserting one anywhere but the end breaks the id-equals-position rule and moves
	/// every later quest to a new index. The reward lookup indexes this list directly by questid.
	/// </summary>
	public List<questclass> quest_data = new List<questclass>();
	   
    /// <summary>
    /// Adds nothing beyond the base MonoBehaviour constructor. The field initializer on quest_data
    /// still runs, so the list exists, empty, as soon as the component is created.
    /// </summary>
    public QuestReferencer()
	: base()
    {
    }
        
	/// <summary>
	/// Returns the position of the quest whose questname equals qname, or -1 when there is none.
	/// string.Equals compares ordinally and case-sensitively, so names must match character for
	/// character. That includes the trailing spaces in several "DoC 2 riddle 2" names and in the
	/// two "Zomok temple bit" names. Example: "rats" returns 0 once the data is built, while "Rats"
	/// returns -1.
	/// </summary>
	public int what_is_index_of_questname(string qname)
	{
		// -1 has two jobs. It is the "not found" answer, and it marks that no match has been seen
		// yet, which is how the loop recognises a second match.
		int result = -1;

		
		int list_size = quest_data.Count;
		// The loop does not stop at the first match, so every later duplicate is reported too.
		// Each call therefore costs one full pass over the list.
		for (int i=0;i<list_size;i++)
		{
			// Equals is called on the stored name with qname as its argument, so a null qname
			// never matches and the result is -1. A null questname in the list would throw here.
			// Both questclass constructors copy the name straight from their argument.
			if (quest_data[i].questname.Equals(qname))
			{
				// The first match is kept, and every later match only logs. Example: with "x" at
				// positions 3 and 7, the result is 3 and one error is logged for the copy at 7.
				// With three copies, two errors are logged and the first position is still
				// returned.
				if (result == -1)
				{result = i;}
				else
				{Debug.LogError("several quests with the same name: '" + qname + "'");}
			}
		}		
		
		return result;
	}
	
	/// <summary>
	/// Returns a new two-element list: slot 0 holds gold_award and slot 1 holds exp_award_each of
	/// the quest at position questid. This lookup only works because ids equal positions. Example:
	/// id 0, the "rats" entry, gives [300, 25]. A fresh list is built on every call, so a caller
	/// can modify it without touching the quest data.
	/// </summary>
	public List<int> what_is_gold_and_exp_gain_from_quest_reward(int questid)
	{
		List<int> result = new List<int>();
		// Both slots are filled with zero first, so the list always has length two, even when the
		// id is rejected. Callers can always read [0] and [1].
		result.Add(0);
		result.Add(0);
		
		// Ids at or above Count take the error branch. On an empty list, which is the state before
		// initiate_my_stuff runs, id 0 is rejected.
		if (questid < quest_data.Count)
		{
			result[0] = quest_data[questid].gold_award;
			// Entries that never set their rewards return 0 here, because both questclass
			// constructors set both awards to 0. This covers every trigger tracker and entries
			// such as "communication". A [0, 0] result is therefore also valid for real quests
			// like "Secure hero support", so only the log shows that an id was bad.
			result[1] = quest_data[questid].exp_award_each;
		}
		else
		{
			// After logging, execution falls through and the caller still gets [0, 0], so an
			// invalid id grants nothing rather than throwing.
			Debug.LogError("invalid questid for gold and exp reward: " + questid);					
		}
		
		return result;
	}
	
	/// <summary>
	/// Appends every quest definition in one fixed order. Each block reads q from Count, builds the
	/// entry with q as its id, sets its fields and then adds it, so the id always matches the slot
	/// the entry lands in. The order of the blocks is the id assignment. Moving, inserting or
	/// deleting a block renumbers every quest after it. The entries are built at run time by code,
	/// so later edits here change the ids at the next run.
	/// </summary>
	private void initiate_quest_data()
	{
		// One variable is reused for every entry. Each block assigns a new object before writing
		// fields, and after Add the list keeps its own reference. So writes in a later block never
		// reach an entry that was already added.
		questclass local_quest;
		// Holds the id for the entry being built. It has to be re-read from Count after the
		// previous Add and before the next construction, otherwise two entries would get the same
		// id.
		int q;
		
		//0
		q = quest_data.Count;
		// First entry, so the list is empty and q is 0. The arguments are id, name, NPC id and NPC
		// map id. origin_npc stores them map first, so this entry's origin_npc is (2, 1).
		local_quest = new questclass(q,"rats",1,2);
		local_quest.questnarrative = "Find and kill the king of the rats down in the caves below our camp.";
		// The kill-count flag and its list are set together, here and in every kill-count entry
		// below. The four-argument constructor leaves the flag false and the list empty. This
		// entry adds one Int2 with the values 14 and 1.
		local_quest.needs_monsterkillcount_to_fulfil = true;
		local_quest.monsterkillcounts.Add( new Int2(14,1) );
                                                	
		local_quest.gold_award = 300;
		local_quest.exp_award_each = 25;
			
		// Count grows only on Add, which is what gives the next block the id 1.
		quest_data.Add(local_quest);
		q = quest_data.Count;
		local_quest = new questclass(q,"spiders",3,2);
		local_quest.questnarrative = "Kill two spiders and return to me, they live south of our cave.";
		local_quest.needs_monsterkillcount_to_fulfil = true;
		local_quest.monsterkillcounts.Add( new Int2(6,2) );
                                                	
		local_quest.gold_award = 200;
		local_quest.exp_award_each = 35;
			
		quest_data.Add(local_quest);
		q = quest_data.Count;
		local_quest = new questclass(q,"undead",4,2);
		local_quest.questnarrative = "Find the undead's underground tomb to the east and free us of their leader.";
		local_quest.needs_monsterkillcount_to_fulfil = true;
		local_quest.monsterkillcounts.Add( new Int2(12,1) );
                                                	
		local_quest.gold_award = 150;
		local_quest.exp_award_each = 45;
			
		quest_data.Add(local_quest);
	   
		//4
		q = quest_data.Count;
		// Uses a map-entry condition instead of a kill count: the flag is switched on and one map
		// id, 5, is listed. Setting the kill-count flag to false only repeats the constructor
		// default.
		local_quest = new questclass(q,"outside",1,2);
		local_quest.questnarrative = "Find and enter the settlement to the north east and report back to me.";
		local_quest.needs_monsterkillcount_to_fulfil = false;
		local_quest.needs_mapentry_to_fulfil = true;
		local_quest.mapentries_needed.Add(5);
		
		local_quest.gold_award = 120;
		local_quest.exp_award_each = 25;
			
		quest_data.Add(local_quest);	
	   
	   //5
		q = quest_data.Count;
		// Rewards experience only. The reward lookup returns [0, 125] for this entry.
		local_quest = new questclass(q,"deed",2,5);
		local_quest.questnarrative = "Kill at least one of the two orc warlords in their lairs in the west.";
		local_quest.needs_monsterkillcount_to_fulfil = true;
		local_quest.monsterkillcounts.Add( new Int2(21,1) );
                                                	
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 125;
			
		quest_data.Add(local_quest);		
	
	   //6
		q = quest_data.Count;
		// No condition flag is set, so every condition list stays empty. The entry carries only
		// its narrative, its origin_npc (5, 2) and its rewards.
		local_quest = new questclass(q,"satchel",2,5);
		local_quest.questnarrative = "Bring this satchel to Zalaan in the northeast, so he helps you get an ORB.";
		
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 10;
			
		quest_data.Add(local_quest);		       
	   
	   //7
		q = quest_data.Count;
		local_quest = new questclass(q,"ORB",1,2);
		local_quest.questnarrative = "Obtain an ORB with the help of the smuggler.";
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 130;
			
		quest_data.Add(local_quest);
	   
	   //8
		q = quest_data.Count;
		// Hidden tracking entry: displayed_in_partylog is switched off and both rewards are zero,
		// so the entry works as a named state holder rather than a player-facing quest. The other
		// entries whose narrative starts with "<just tracking" use the same layout.
		local_quest = new questclass(q,"holy smite",4,5);	
		local_quest.questnarrative = "<just tracking: has HOLY SMITE book been given?>";
		local_quest.displayed_in_partylog = false;
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 0;			
		quest_data.Add(local_quest);	   

	   	//9
		q = quest_data.Count;
		// NPC map id 0 is passed here, so origin_npc becomes (0, 1). The value 0 is stored as
		// given.
		local_quest = new questclass(q,"The Flame",1,0);
		local_quest.questnarrative = "Zalaan told you to find The Flame in the lava cave in south west and mention him(Zalaan).";
		
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 50;
		quest_data.Add(local_quest);
	   
	   //10
		q = quest_data.Count;
		// A kill-count quest with experience only. The reward lookup gives [0, 185].
		local_quest = new questclass(q,"lich",1,7);
		local_quest.questnarrative = "Extinguish (kill) Xerxe the lich in his tower in the northwest.";
		local_quest.needs_monsterkillcount_to_fulfil = true;
		local_quest.monsterkillcounts.Add( new Int2(23,1) );
                                                	
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 185;
			
		quest_data.Add(local_quest);
       
	   //11
		q = quest_data.Count;
		// Three consecutive hidden entries are named "DEATH - ..."; they differ only in name and
		// narrative. The name lookup matches the full string, including the " - " separator.
		local_quest = new questclass(q,"DEATH - normal",1,2);	
		local_quest.questnarrative = "<just tracking: died and then talking to Parnosz?>";
		local_quest.displayed_in_partylog = false;
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 0;			
		quest_data.Add(local_quest);
		
	   //12
		q = quest_data.Count;
		local_quest = new questclass(q,"DEATH - first chaos rift",1,2);	
		local_quest.questnarrative = "<just tracking: died recently in FIRST chaos teleport?>";
		local_quest.displayed_in_partylog = false;
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 0;			
		quest_data.Add(local_quest);
	   
	   //13
		q = quest_data.Count;
		local_quest = new questclass(q,"DEATH - static chaos rift",1,2);	
		local_quest.questnarrative = "<just tracking: died in static 2nd chaos rift?>";
		local_quest.displayed_in_partylog = false;
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 0;			
		quest_data.Add(local_quest);
	   
       //LORD ALDRICH FOLLOW UP QUESTS START HERE=-1
	   //14
		q = quest_data.Count;
		// Map-entry quest that lists the single map id 20. The kill-count flag is set to its
		// default false before the map-entry flag is turned on, the same order as in the "outside"
		// block.
		local_quest = new questclass(q,"TELEPORT",1,2);
		local_quest.questnarrative = "Enter the portal to reach the castle. Turn back with news from Lord Aldrich, or immediately if anything goes wrong.";
		local_quest.needs_monsterkillcount_to_fulfil = false;
		local_quest.needs_mapentry_to_fulfil = true;
		local_quest.mapentries_needed.Add(20);		
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 45;			
		quest_data.Add(local_quest);
	   
       //15 chaos rift
       q = quest_data.Count;
		local_quest = new questclass(q,"chaos rift",1,2);
		local_quest.questnarrative = "Traverse the new chaos rift and reach the castle.";
		local_quest.needs_monsterkillcount_to_fulfil = false;
		local_quest.needs_mapentry_to_fulfil = true;
		local_quest.mapentries_needed.Add(23);		
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 75;			
		quest_data.Add(local_quest);
       
	   //16
       q = quest_data.Count;
		// The third constructor argument is the NPC id and the fourth is its map, so origin_npc
		// here is (23, 3).
		local_quest = new questclass(q,"ice demon",3,23);
		local_quest.questnarrative = "Defeat an ice demon to be granted guild access (WARRIORS).";
		local_quest.needs_monsterkillcount_to_fulfil = true;
		local_quest.monsterkillcounts.Add( new Int2(35,1) );                                                	
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 100;
		quest_data.Add(local_quest);
                        
	   //17
       q = quest_data.Count;
		local_quest = new questclass(q,"catacombs",4,23);
		local_quest.questnarrative = "Look for JAIMAR the wizard in the catacombs.";
		local_quest.gold_award = 4000;
		local_quest.exp_award_each = 200;
		quest_data.Add(local_quest);
	   
       //18
       q = quest_data.Count;
		local_quest = new questclass(q,"outlaws",4,23);
		local_quest.questnarrative = "Strike a deal with the outlaws and open the way to the valley.";
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 200;
		quest_data.Add(local_quest);
	   
	   //19
       q = quest_data.Count;
		// Hidden entry with zero rewards. It still takes an id and a slot like any other, so it
		// shifts the ids of everything after it.
		local_quest = new questclass(q,"talktoJAIMARafterwards",1,25);
		local_quest.questnarrative = "**invalid, please report to developer**";
		local_quest.displayed_in_partylog = false;
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 0;
		quest_data.Add(local_quest);
                
	   //20
       q = quest_data.Count;
		local_quest = new questclass(q,"elves",4,23);
		local_quest.questnarrative = "Speak to the elf king about their tactics and plans. They will lower a ladder next to the massive trees in the valley's forest.";
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 160;
		quest_data.Add(local_quest);
	   
	   //21
       q = quest_data.Count;
		local_quest = new questclass(q,"elf tactics",3,22);
		local_quest.questnarrative = "Report back to Lord Aldrich and mention the TACTICS and MAGIC the elf king told you about.";
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 100;
		quest_data.Add(local_quest);
	   
	   //22
       q = quest_data.Count;
		local_quest = new questclass(q,"attack",4,23);
		local_quest.questnarrative = "Ask the elves to lead you to the winged creatures, and defeat them.";
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 200;
		quest_data.Add(local_quest);
	   
	   //23
       q = quest_data.Count;
		local_quest = new questclass(q,"sent_by_elf_king",3,22);
		local_quest.questnarrative = "**invalid, please report to developer**";
		local_quest.displayed_in_partylog = false;
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 0;
		quest_data.Add(local_quest);
	   
	   //24
        q = quest_data.Count;
		// This kill-count entry also carries gold. The reward lookup gives [1000, 100].
		local_quest = new questclass(q,"master floaters",5,23);
		local_quest.questnarrative = "Defeat 3 master floaters (WIZARDS).";
		local_quest.needs_monsterkillcount_to_fulfil = true;
		local_quest.monsterkillcounts.Add( new Int2(52,3) );                                                	
		local_quest.gold_award = 1000;
		local_quest.exp_award_each = 100;
		quest_data.Add(local_quest);
		
	   //25
        q = quest_data.Count;
		local_quest = new questclass(q,"dragon",6,23);
		local_quest.questnarrative = "Slay a MATURE dragon (not young, not too powerful). (KNIGHTS).";
		local_quest.needs_monsterkillcount_to_fulfil = true;
		local_quest.monsterkillcounts.Add( new Int2(46,1) );                                                	
		local_quest.gold_award = 1000;
		local_quest.exp_award_each = 160;
		quest_data.Add(local_quest);
		
	   //26
        q = quest_data.Count;
		local_quest = new questclass(q,"retrieve book",7,23);
		local_quest.questnarrative = "Retrieve the FIRE BALL spellbook from the ember orc king. (PRIESTS).";
		local_quest.needs_monsterkillcount_to_fulfil = true;
		local_quest.monsterkillcounts.Add( new Int2(60,1) );                                                	
		local_quest.gold_award = 300;
		local_quest.exp_award_each = 175;
		quest_data.Add(local_quest);
	   
	   //27
        q = quest_data.Count;
		// This is one of the larger gold values in the table. An int holds it, and even the
		// largest value set below, 2500000, is far from the int limit.
		local_quest = new questclass(q,"brother",6,30);
		local_quest.questnarrative = "Enter the keep besieged by minotaurs and find Edwin.";
		local_quest.gold_award = 25000;
		local_quest.exp_award_each = 400;
		quest_data.Add(local_quest);
	   
	   //28
        q = quest_data.Count;
		local_quest = new questclass(q,"favor",9,23);
		local_quest.questnarrative = "Facilitate the release or escape of Daklos, who is held by the outlaws, and report back to Bertelis.";
		local_quest.gold_award = 2500;
		local_quest.exp_award_each = 300;
		quest_data.Add(local_quest);
	   
	   //29
	   q = quest_data.Count;
		// Sets no condition flag and no condition list, only the narrative, origin_npc (30, 14)
		// and rewards.
		local_quest = new questclass(q,"kill score",14,30);
		local_quest.questnarrative = "Kill one each from at least 60 types of opponents. (ASSASSINS)";
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 450;
		quest_data.Add(local_quest);
	   
	   //30
       q = quest_data.Count;
		// Hidden entry that leaves its awards explicitly at zero, in the same way as the trigger
		// constructor would.
		local_quest = new questclass(q,"samurai_revealed",5,36);
		local_quest.questnarrative = "**invalid #29, please report to developer**";
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 0;
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //31
       q = quest_data.Count;
		local_quest = new questclass(q,"Kratos",2,59);
		local_quest.questnarrative = "Defeat Kratos, the evil mountain spirit that overpowered the berserkers. (BERSERKERS).";
		local_quest.needs_monsterkillcount_to_fulfil = true;
		local_quest.monsterkillcounts.Add( new Int2(71,1) );                                                	
		local_quest.gold_award = 3000;
		local_quest.exp_award_each = 360;
		quest_data.Add(local_quest);
	   
	   //32
       q = quest_data.Count;
		local_quest = new questclass(q,"Ryld",5,36);
		local_quest.questnarrative = "Defeat Ryld, the evil knight, who has betrayed Lord Aldrich and taken the river city. (SAMURAI).";
		local_quest.needs_monsterkillcount_to_fulfil = true;
		local_quest.monsterkillcounts.Add( new Int2(54,1) );                                                	
		local_quest.gold_award = 2000;
		local_quest.exp_award_each = 220;
		quest_data.Add(local_quest);
	   
	   //33
       q = quest_data.Count;
		local_quest = new questclass(q,"Kratos' heart",6,59);
		local_quest.questnarrative = "Find three different wise men that can each teach you one power of Kratos' heart.";
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 350;
		quest_data.Add(local_quest);
	   
	   //34
        q = quest_data.Count;
		local_quest = new questclass(q,"Deluon",5,22);
		local_quest.questnarrative = "Defeat Deluon the evil tree spirit, south west of the forest. (MARKSMEN).";
		local_quest.needs_monsterkillcount_to_fulfil = true;
		local_quest.monsterkillcounts.Add( new Int2(57,1) );                                                	
		local_quest.gold_award = 2000;
		local_quest.exp_award_each = 100;
		quest_data.Add(local_quest);
	   
	   //35
       q = quest_data.Count;
		// The three "Kratos' heart function" entries share their NPC, map and layout. Their names
		// differ in the final digit, so the name lookup tells them apart.
		local_quest = new questclass(q,"Kratos' heart function 1",6,59);
		local_quest.questnarrative = "**invalid #34, please report to developer**"; 
		local_quest.displayed_in_partylog = false;                                              	
		quest_data.Add(local_quest);
	   
	   //36
       q = quest_data.Count;
		local_quest = new questclass(q,"Kratos' heart function 2",6,59);
		local_quest.questnarrative = "**invalid #35, please report to developer**"; 
		local_quest.displayed_in_partylog = false;                                             	
		quest_data.Add(local_quest);
	   
	   //37
       q = quest_data.Count;
		local_quest = new questclass(q,"Kratos' heart function 3",6,59);
		local_quest.questnarrative = "**invalid #36, please report to developer**"; 
		local_quest.displayed_in_partylog = false;                                             	
		quest_data.Add(local_quest);
	   
	   //38
        q = quest_data.Count;
		local_quest = new questclass(q,"druid ally",3,22);
		local_quest.questnarrative = "Find out from the druids who their ally was and what he did.";
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 100;
		quest_data.Add(local_quest);
	   
	   //39
       q = quest_data.Count;
		local_quest = new questclass(q,"elf spell gift",12,22);
		local_quest.questnarrative = "**invalid #38, please report to developer**"; 
		local_quest.displayed_in_partylog = false;                                             	
		quest_data.Add(local_quest);
	   
	   //40
        q = quest_data.Count;
		local_quest = new questclass(q,"blessings",2,32);
		local_quest.questnarrative = "Invoke the blessings of at least 6 stone monuments spread across the land.";
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 450;
		quest_data.Add(local_quest);
	   
	   //41
       q = quest_data.Count;
		// Twelve "stonehenge #N" entries follow with identical narratives, NPC and map. Only
		// questname and position distinguish them, so code that needs a particular one has to go
		// by the name or by the id.
		local_quest = new questclass(q,"stonehenge #1",2,32);
		local_quest.questnarrative = "**invalid stonehenge, please report to developer**"; 
		local_quest.displayed_in_partylog = false;                                             	
		quest_data.Add(local_quest);
	   
	   //42 stonehenge #2
       q = quest_data.Count;
		local_quest = new questclass(q,"stonehenge #2",2,32);
		local_quest.questnarrative = "**invalid stonehenge, please report to developer**"; 
		local_quest.displayed_in_partylog = false;                                             	
		quest_data.Add(local_quest);
	   
	   //43 stonehenge #3
       q = quest_data.Count;
		local_quest = new questclass(q,"stonehenge #3",2,32);
		local_quest.questnarrative = "**invalid stonehenge, please report to developer**"; 
		local_quest.displayed_in_partylog = false;                                             	
		quest_data.Add(local_quest);
	   
	   //44
       q = quest_data.Count;
		local_quest = new questclass(q,"stonehenge #4",2,32);
		local_quest.questnarrative = "**invalid stonehenge, please report to developer**"; 
		local_quest.displayed_in_partylog = false;                                             	
		quest_data.Add(local_quest);
	   
	   //45
       q = quest_data.Count;
		local_quest = new questclass(q,"stonehenge #5",2,32);
		local_quest.questnarrative = "**invalid stonehenge, please report to developer**"; 
		local_quest.displayed_in_partylog = false;                                             	
		quest_data.Add(local_quest);
	   
	   //46
       q = quest_data.Count;
		local_quest = new questclass(q,"stonehenge #6",2,32);
		local_quest.questnarrative = "**invalid stonehenge, please report to developer**"; 
		local_quest.displayed_in_partylog = false;                                             	
		quest_data.Add(local_quest);
	   
	   //47
	   q = quest_data.Count;
		local_quest = new questclass(q,"stonehenge #7",2,32);
		local_quest.questnarrative = "**invalid stonehenge, please report to developer**"; 
		local_quest.displayed_in_partylog = false;                                             	
		quest_data.Add(local_quest);
	   
	   //48
       q = quest_data.Count;
		local_quest = new questclass(q,"stonehenge #8",2,32);
		local_quest.questnarrative = "**invalid stonehenge, please report to developer**"; 
		local_quest.displayed_in_partylog = false;                                             	
		quest_data.Add(local_quest);
	   
	   //49
       q = quest_data.Count;
		local_quest = new questclass(q,"stonehenge #9",2,32);
		local_quest.questnarrative = "**invalid stonehenge, please report to developer**"; 
		local_quest.displayed_in_partylog = false;                                             	
		quest_data.Add(local_quest);
	   
	   //50
       q = quest_data.Count;
		local_quest = new questclass(q,"stonehenge #10",2,32);
		local_quest.questnarrative = "**invalid stonehenge, please report to developer**"; 
		local_quest.displayed_in_partylog = false;                                             	
		quest_data.Add(local_quest);
	   
	   //51
       q = quest_data.Count;
		local_quest = new questclass(q,"stonehenge #11",2,32);
		local_quest.questnarrative = "**invalid stonehenge, please report to developer**"; 
		local_quest.displayed_in_partylog = false;                                             	
		quest_data.Add(local_quest);
	   
	   //52
        q = quest_data.Count;
		local_quest = new questclass(q,"stonehenge #12",2,32);
		local_quest.questnarrative = "**invalid stonehenge, please report to developer**"; 
		local_quest.displayed_in_partylog = false;                                             	
		quest_data.Add(local_quest);
	   
	   //53
        q = quest_data.Count;
		// Kill-count quest with ten as the count value in its Int2. It also fills keys_given.
		local_quest = new questclass(q,"ghouls",4,42);
		local_quest.questnarrative = "Defeat 10 ghouls in the battlefield caverns. (EXORCISTS).";
		local_quest.needs_monsterkillcount_to_fulfil = true;
		local_quest.monsterkillcounts.Add( new Int2(63,10) );                                                	
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 320;
		// This is the only entry in the table that adds anything to keys_given. Every other entry
		// keeps the empty list its constructor created.
		local_quest.keys_given.Add("42x0");
		quest_data.Add(local_quest);
	   
	   //54
        q = quest_data.Count;
		local_quest = new questclass(q,"deal",6,30);
		local_quest.questnarrative = "Heryt wants a geomancer's set of crystals for Daklos to be released. And Daklos has to agree to go peacefully.";
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 400;
		quest_data.Add(local_quest);
	   
	   //55
	   q = quest_data.Count;
		local_quest = new questclass(q,"pub",4,30);
		local_quest.questnarrative = "Find Daklos a new pub he can run.";
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 200;
		quest_data.Add(local_quest);
	   
	   //56
        q = quest_data.Count;
		local_quest = new questclass(q,"mentioned tunnels",8,23);
		local_quest.questnarrative = "**invalid #55, please report to developer**"; 
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //57
        q = quest_data.Count;
		local_quest = new questclass(q,"castle tunnels 1",9,23);
		local_quest.questnarrative = "**invalid #56, please report to developer**"; 
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //58
        q = quest_data.Count;
		local_quest = new questclass(q,"castle tunnels 2",9,23);
		local_quest.questnarrative = "**invalid #57, please report to developer**"; 
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //59
        q = quest_data.Count;
		local_quest = new questclass(q,"castle tunnels 3",9,23);
		local_quest.questnarrative = "**invalid #58, please report to developer**"; 
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //60
        q = quest_data.Count;
		local_quest = new questclass(q,"angry tree",1,5);
		local_quest.questnarrative = "Defeat the evil angry tree, in the forest west of the settlement.";
		local_quest.needs_monsterkillcount_to_fulfil = true;
		local_quest.monsterkillcounts.Add( new Int2(15,1) );                                                	
		local_quest.gold_award = 200;
		local_quest.exp_award_each = 75;
		quest_data.Add(local_quest);
		
	   //61
        q = quest_data.Count;
		// The NPC id is -1 here, so origin_npc is (66, -1). Trigger trackers use -1 for both
		// components.
		local_quest = new questclass(q,"ghost state",-1,66);	
		local_quest.questnarrative = "<just tracking: open = you are a ghost.  rewarded = you are normal AFTER being a ghost>";
		local_quest.displayed_in_partylog = false;
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 0;			
		quest_data.Add(local_quest);
	   
	   //62
        q = quest_data.Count;
		// Sets neither reward, so both stay at the constructor's zero even though the entry is
		// visible in the party log.
		local_quest = new questclass(q,"communication",-1,66);	
		local_quest.questnarrative = "Learn more about your ghost condition and abilities.";
		quest_data.Add(local_quest);
	   
	   //63
        q = quest_data.Count;
		local_quest = new questclass(q,"slave traders",3,66);
		local_quest.questnarrative = "Tell the council of Tartessos who was behind the assassination.";
		// 2500000 gold still fits easily in the int field. The reward lookup returns [2500000,
		// 4000].
		local_quest.gold_award = 2500000;
		local_quest.exp_award_each = 4000;
		quest_data.Add(local_quest);
	   
	   //64
        q = quest_data.Count;
		// The two "chaos plane trigger" entries and the "chaos plane GATE" entry are hidden
		// trackers built with the four-argument constructor. So, unlike the trigger trackers, they
		// carry origin_npc (66, -1) and an empty arenawave_parameters list.
		local_quest = new questclass(q,"chaos plane trigger 1",-1,66);	
		local_quest.questnarrative = "<just tracking: unknown = normal trigger state. open = triggered>";
		local_quest.displayed_in_partylog = false;
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 0;			
		quest_data.Add(local_quest);
	  
	   //65
        q = quest_data.Count;
		local_quest = new questclass(q,"chaos plane trigger 2",-1,66);	
		local_quest.questnarrative = "<just tracking: unknown = normal trigger state. open = triggered>";
		local_quest.displayed_in_partylog = false;
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 0;			
		quest_data.Add(local_quest);
	   
	   //66
        q = quest_data.Count;
		local_quest = new questclass(q,"chaos plane GATE",-1,66);	
		local_quest.questnarrative = "<just tracking: unknown vs. open.  MAPIMPACT will do something if OPEN>";
		local_quest.displayed_in_partylog = false;
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 0;			
		quest_data.Add(local_quest);
	   
	   //67
       q = quest_data.Count;
       // Trigger trackers are built in one call with the five-argument constructor. Each one is
       // hidden, has zero rewards and origin_npc (-1, -1), and gets a generated narrative; this
       // one's reads "<trigger only quest tracker, map #72, trigger #1>". q is still refreshed
       // from Count first, as for full entries.
       quest_data.Add(new questclass(true,q,"arch lich entrance trigger #1",72,1));
                                                	
	   //68
       q = quest_data.Count;
       quest_data.Add(new questclass(true,q,"arch lich entrance trigger #2",72,2));
                                                	
	   //69
       q = quest_data.Count;
       quest_data.Add(new questclass(true,q,"arch lich entrance trigger #3",72,3));
                                                	
	   //70
       q = quest_data.Count;
       quest_data.Add(new questclass(true,q,"arch lich entrance trigger #4",72,4));
                                                	
	   //71
       q = quest_data.Count;
       quest_data.Add(new questclass(true,q,"arch lich entrance trigger #5",72,5));
                                                	
	   //72
       q = quest_data.Count;
       quest_data.Add(new questclass(true,q,"arch lich entrance trigger #6",72,6));
                                                	
	   //73
       q = quest_data.Count;
       quest_data.Add(new questclass(true,q,"arch lich entrance trigger #7",72,7));
                                                	
	   //74
       q = quest_data.Count;
       quest_data.Add(new questclass(true,q,"arch lich entrance trigger #8",72,8));
                                                	
	   //75
       q = quest_data.Count;
       quest_data.Add(new questclass(true,q,"arch lich entrance trigger #9",72,9));
                                                	
	   //76
       q = quest_data.Count;
       // The seven gate entries all pass trigger id 1 on map 72. Their generated narratives are
       // therefore identical to each other and to "arch lich entrance trigger #1". Only questname
       // separates them.
       quest_data.Add(new questclass(true,q,"arch lich entrance gate #1",72,1));
                                                	
	   //77
       q = quest_data.Count;
       quest_data.Add(new questclass(true,q,"arch lich entrance gate #2",72,1));
                                                	
	   //78
       q = quest_data.Count;
       quest_data.Add(new questclass(true,q,"arch lich entrance gate #3",72,1));
                                                	
	   //79
       q = quest_data.Count;
       quest_data.Add(new questclass(true,q,"arch lich entrance gate #4",72,1));
                                                	
	   //80
       q = quest_data.Count;
       quest_data.Add(new questclass(true,q,"arch lich entrance gate #5",72,1));
                                                	
	   //81
       q = quest_data.Count;
       quest_data.Add(new questclass(true,q,"arch lich entrance gate #6",72,1));
                                                	
	   //82
       q = quest_data.Count;
       quest_data.Add(new questclass(true,q,"arch lich entrance gate #7",72,1));	   
	   
	   //83
       q = quest_data.Count;
		// Visible quest with a large experience reward and no gold. The reward lookup gives [0,
		// 2000].
		local_quest = new questclass(q,"philosopher's proof",5,66);
		local_quest.questnarrative = "Convince the philosopher that the chaos lord acts unjustly.";
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 2000;
		quest_data.Add(local_quest);
	   
	   //84
		q = quest_data.Count;
		// The two "philosopher discussion" trackers do not set rewards. They rely on the
		// constructor's zeros.
		local_quest = new questclass(q,"chaos plane philosopher discussion #+1",5,66);	
		local_quest.questnarrative = "<just tracking: better proof attempt 1 'prison'>";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //85
        q = quest_data.Count;
		local_quest = new questclass(q,"chaos plane philosopher discussion #+2",5,66);	
		local_quest.questnarrative = "<just tracking: better proof attempt 2 'demon'>";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //86
        q = quest_data.Count;
		local_quest = new questclass(q,"find the reaper",5,66);
		local_quest.questnarrative = "Find Ashgorad, the reaper of souls in the west.";
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 500;
		quest_data.Add(local_quest);
	   
	   //87
       q = quest_data.Count;
		// Another experience-only quest with no condition flags, giving [0, 3000].
		local_quest = new questclass(q,"Knowledge seeker",9,66);
		local_quest.questnarrative = "Get access to the teleportation studies of the lost geomancer.";
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 3000;
		quest_data.Add(local_quest);
	   
	   //88
	   q = quest_data.Count;
		local_quest = new questclass(q,"chaos plane reaper offer",10,66);	
		local_quest.questnarrative = "<just tracking: ready to go?>";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //89 to 93 //  DoC POWER-UPS
       q = quest_data.Count;
		// Five "superhuman power N" trackers follow with the same narrative, NPC and map. Only the
		// trailing digit of the name separates them.
		local_quest = new questclass(q,"superhuman power 1",10,66);	
		local_quest.questnarrative = "<just tracking: did you beef your magical boosters up again?>";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
		
       q = quest_data.Count;
		local_quest = new questclass(q,"superhuman power 2",10,66);	
		local_quest.questnarrative = "<just tracking: did you beef your magical boosters up again?>";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
       q = quest_data.Count;
		local_quest = new questclass(q,"superhuman power 3",10,66);	
		local_quest.questnarrative = "<just tracking: did you beef your magical boosters up again?>";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
       q = quest_data.Count;
		local_quest = new questclass(q,"superhuman power 4",10,66);	
		local_quest.questnarrative = "<just tracking: did you beef your magical boosters up again?>";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
       q = quest_data.Count;
		local_quest = new questclass(q,"superhuman power 5",10,66);	
		local_quest.questnarrative = "<just tracking: did you beef your magical boosters up again?>";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	  	
	   //94
		q = quest_data.Count;
		local_quest = new questclass(q,"learn about superhuman powers",10,66);
		local_quest.questnarrative = "Learn what powers Parnosz gave you.";
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 1000;
		quest_data.Add(local_quest);
	   
	   //95
        q = quest_data.Count;
		// Arena-wave quest: the flag is switched on and arenawave_parameters is replaced by a
		// freshly built list.
		local_quest = new questclass(q,"training",1,2);
		local_quest.questnarrative = "Get some combat training from WORTAS: Defeat his first two wave of rats.";
		local_quest.needs_arenawaves_to_be_completed = true;
		// create_intlist copies the four values in order, so this entry's arenawave_parameters is
		// [2, 3, 0, 2]. This replaces the empty list that the four-argument constructor created.
		local_quest.arenawave_parameters = create_intlist(2,3,0,2);
		local_quest.gold_award = 250;
		local_quest.exp_award_each = 30;
		quest_data.Add(local_quest);
	   
	   //96 to 105 //  do c 1
	   q = quest_data.Count;
		// Map-entry quest whose origin and condition use different maps: origin_npc is (75, 1) and
		// the map listed in mapentries_needed is 71.
		local_quest = new questclass(q,"Find your way through chaos dungeon 1",1,75);	
		local_quest.questnarrative = "Find path through the first dungeon of chaos.";
		local_quest.needs_mapentry_to_fulfil = true;
		local_quest.mapentries_needed.Add(71);
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 1000;
		quest_data.Add(local_quest);
       
       // From here on, trigger entries pass quest_data.Count directly instead of going through q.
       // The argument is evaluated before the constructor runs and before Add, so the id still
       // equals the slot.
       quest_data.Add(new questclass(true,quest_data.Count,"DoC 1 riddle 1 trigger #1",75,1));
       quest_data.Add(new questclass(true,quest_data.Count,"DoC 1 riddle 1 trigger #2",75,2));
       quest_data.Add(new questclass(true,quest_data.Count,"DoC 1 riddle 1 trigger #3",75,3));
       quest_data.Add(new questclass(true,quest_data.Count,"DoC 1 riddle 1 trigger #4",75,4));
                                                	
       // The five gate entries and the exit entry all use trigger 1 on map 75. That gives them the
       // same narrative as "DoC 1 riddle 1 trigger #1".
       quest_data.Add(new questclass(true,quest_data.Count,"DoC 1 riddle 1 gate #1",75,1));
       quest_data.Add(new questclass(true,quest_data.Count,"DoC 1 riddle 1 gate #2",75,1));
	   quest_data.Add(new questclass(true,quest_data.Count,"DoC 1 riddle 1 gate #3",75,1));
	   quest_data.Add(new questclass(true,quest_data.Count,"DoC 1 riddle 1 gate #4",75,1));
	   quest_data.Add(new questclass(true,quest_data.Count,"DoC 1 riddle 1 gate #5",75,1));
       quest_data.Add(new questclass(true,quest_data.Count,"DoC 1 riddle 1 exit",75,1));
                                                	
       // Trigger ids 5, 6 and 7 on map 75 are not used by the riddle-1 triggers, which take 1 to
       // 4. The two "extra loot riddle gates" entries both use 6 and so share one narrative.
       quest_data.Add(new questclass(true,quest_data.Count,"DoC 1 riddle 2 bypass",75,5));
	   
       quest_data.Add(new questclass(true,quest_data.Count,"DoC 1 extra loot riddle gates A",75,6));
       quest_data.Add(new questclass(true,quest_data.Count,"DoC 1 extra loot riddle gates B",75,6));
       quest_data.Add(new questclass(true,quest_data.Count,"DoC 1 extra loot riddle ALL",75,7));
	   
	   ////// MAIN STORYLINE QUESTS
	   
	   //106
        q = quest_data.Count;
		local_quest = new questclass(q,"Speak to Parnosz",2,76);
		local_quest.questnarrative = "Speak to Parnosz before it is too late.";
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 1000;
		quest_data.Add(local_quest);
	   
	   //107
        q = quest_data.Count;
		local_quest = new questclass(q,"learn about balance",2,76);
		local_quest.questnarrative = "Seek the help of the druids to learn about the balance of powers.";
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 3000;
		quest_data.Add(local_quest);
	   
	   //108
       q = quest_data.Count;
		local_quest = new questclass(q,"speak to Zalaan",2,76);
		local_quest.questnarrative = "Seek out Zalaan the hermit, whom you initially met on the island of Bracya. Take a boat.";
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 2000;
		quest_data.Add(local_quest);
	  
	   //109
       q = quest_data.Count;
		local_quest = new questclass(q,"druid cove entry",1,82);
		local_quest.questnarrative = "<just tracking: has access been given?>";
		local_quest.displayed_in_partylog = false;
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 0;
		quest_data.Add(local_quest);
	   
	   //110
       q = quest_data.Count;
		local_quest = new questclass(q,"Enter the chaos dungeons",1,75);
		local_quest.questnarrative = "One day, enter the chaos dungeons to get your old items back.";
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 10000;
		quest_data.Add(local_quest);
	   
	   //111
       q = quest_data.Count;
		local_quest = new questclass(q,"speak to chaos imp so puzzle open",10,66);	
		local_quest.questnarrative = "<just tracking: did you speak to imp yet?>";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //112
       q = quest_data.Count;
		local_quest = new questclass(q,"speak to Wortas about patrols",3,71);	
		local_quest.questnarrative = "<just tracking: did you speak to Wortas re patrols?>";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //113
        q = quest_data.Count;
		local_quest = new questclass(q,"speak to Wortas about Parnosz",3,71);	
		local_quest.questnarrative = "<just tracking: did you speak to Wortas re Parnoz?>";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //114
        q = quest_data.Count;
		local_quest = new questclass(q,"speak to cleric",3,71);	
		local_quest.questnarrative = "<just tracking: did you speak to cleric?>";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //115
        q = quest_data.Count;
		local_quest = new questclass(q,"Speak to the archmages",4,71);
		local_quest.questnarrative = "Travel to the archmages and speak to them.";
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 1000;
		quest_data.Add(local_quest);
	   
	   //116
        q = quest_data.Count;
		local_quest = new questclass(q,"castle to Tartessos boat",2,79);	
		local_quest.questnarrative = "<just tracking: did you ask to get to Tartessos?>";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //117 
        q = quest_data.Count;
		local_quest = new questclass(q,"pass to Bracya",1,69);
		local_quest.questnarrative = "Receive a council pass to allow you to travel by boat from Tartessos to Bracya.";
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 200;
		quest_data.Add(local_quest);
	   
	   //118
        q = quest_data.Count;
		local_quest = new questclass(q,"ask druids about power nodes",1,67);
		local_quest.questnarrative = "Ask the druids for a way to destroy the power node.";
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 500;
		quest_data.Add(local_quest);
	   
	   //119
        q = quest_data.Count;
		local_quest = new questclass(q,"learn from the warlock",4,82);
		local_quest.questnarrative = "Learn from Arpodon the warlock how to corrupt a power node. He lives on the sandy isles. Then return to me.";
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 1200;
		quest_data.Add(local_quest);
	   
	   //120
        q = quest_data.Count;
		local_quest = new questclass(q,"pass to sandy isles",1,69);
		local_quest.questnarrative = "<tracking: Receive a council pass to allow you to travel by boat from Tartessos to the sandy isles.>";
		local_quest.displayed_in_partylog = false;
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 0;
		quest_data.Add(local_quest);
	   
	   //121
        q = quest_data.Count;
		local_quest = new questclass(q,"warlock furniture",2,85);
		local_quest.questnarrative = "Get past the warlock's dining room furniture.";
		local_quest.needs_arenawaves_to_be_completed = true;
		local_quest.arenawave_parameters = create_intlist(85,2,0,1);
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 830;
		quest_data.Add(local_quest);
	   
	   //122
        q = quest_data.Count;
		local_quest = new questclass(q,"draconic demon egg",3,85);
		local_quest.questnarrative = "Get a draconic demon's egg to corrupt the power node, from deep within the dwarven mine in the west of the mountain, and return to Arpodon.";
		local_quest.needs_monsterkillcount_to_fulfil = true;
		local_quest.monsterkillcounts.Add( new Int2(132,4) );                                                	
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 1450;
		quest_data.Add(local_quest);
	   
	   //123
        q = quest_data.Count;
		local_quest = new questclass(q,"pissed off the dwarves",9,84);	
		local_quest.questnarrative = "<tracking: you picked the lock of the burial chamber.>";
		local_quest.displayed_in_partylog = false;
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 0;
		quest_data.Add(local_quest);
	   
	   //124
        q = quest_data.Count;
		local_quest = new questclass(q,"nether dwarf test",7,84);
		local_quest.questnarrative = "Proof you can stand your ground against nether dwarves.";
		local_quest.needs_arenawaves_to_be_completed = true;
		local_quest.arenawave_parameters = create_intlist(84,6,0,1);
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 400;
		quest_data.Add(local_quest);
	   
	   //125 
        q = quest_data.Count;
		local_quest = new questclass(q,"corrupt first power node",4,82);
		local_quest.questnarrative = "Let Ceritae help you get back to the power node to use the egg.";
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 1500;
		quest_data.Add(local_quest);
	   
	   //126
        q = quest_data.Count;
		local_quest = new questclass(q,"visit archmages with druid",9,84);	
		local_quest.questnarrative = "<tracking: you completed the cinematic part.>";
		local_quest.displayed_in_partylog = false;
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 0;
		quest_data.Add(local_quest);
	   
	   //127
        q = quest_data.Count;
		local_quest = new questclass(q,"ever died in ch3",12,89);	
		local_quest.questnarrative = "<tracking: did you die and ended up in elf city.>";
		local_quest.displayed_in_partylog = false;
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 0;
		quest_data.Add(local_quest);
	   
	   //128
        q = quest_data.Count;
		local_quest = new questclass(q,"corrupt second power node",4,82);
		local_quest.questnarrative = "Get teleported to the second power node and corrupt it as well.";
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 2000;
		quest_data.Add(local_quest);
	   
	   //129 to ? // DO C 2
	   q = quest_data.Count;
	   // A hidden tracker built with the four-argument constructor. It does not use the trigger
	   // constructor, so its origin_npc is (90, 1) and not (-1, -1).
	   local_quest = new questclass(q,"speak to chaos imp in dgn 2 so puzzle open",1,90);	
		local_quest.questnarrative = "<just tracking: did you speak to imp yet?>";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
       
       // The six riddle-1 triggers take trigger ids 1 to 6 on map 90, so their generated
       // narratives are distinct.
       quest_data.Add(new questclass(true,quest_data.Count,"DoC 2 riddle 1 trigger #1",90,1));
       quest_data.Add(new questclass(true,quest_data.Count,"DoC 2 riddle 1 trigger #2",90,2));
       quest_data.Add(new questclass(true,quest_data.Count,"DoC 2 riddle 1 trigger #3",90,3));
       quest_data.Add(new questclass(true,quest_data.Count,"DoC 2 riddle 1 trigger #4",90,4));
	   quest_data.Add(new questclass(true,quest_data.Count,"DoC 2 riddle 1 trigger #5",90,5));
	   quest_data.Add(new questclass(true,quest_data.Count,"DoC 2 riddle 1 trigger #6",90,6));
                                                	
       // All eight walls use trigger 1 on map 90. They share one narrative with "DoC 2 riddle 1
       // trigger #1", the mobs, the chest walls and the "Zomok temple bit" entries below.
       quest_data.Add(new questclass(true,quest_data.Count,"DoC 2 riddle 1 wall #1",90,1));
       quest_data.Add(new questclass(true,quest_data.Count,"DoC 2 riddle 1 wall #2",90,1));
	   quest_data.Add(new questclass(true,quest_data.Count,"DoC 2 riddle 1 wall #3",90,1));
	   quest_data.Add(new questclass(true,quest_data.Count,"DoC 2 riddle 1 wall #4",90,1));
	   quest_data.Add(new questclass(true,quest_data.Count,"DoC 2 riddle 1 wall #5",90,1));
	   quest_data.Add(new questclass(true,quest_data.Count,"DoC 2 riddle 1 wall #6",90,1));
	   quest_data.Add(new questclass(true,quest_data.Count,"DoC 2 riddle 1 wall #7",90,1));
	   quest_data.Add(new questclass(true,quest_data.Count,"DoC 2 riddle 1 wall #8",90,1));
	   
       // The riddle-2 triggers continue the numbering at 7 to 14, and the exit takes 15, so none
       // of them repeats a riddle-1 trigger's narrative.
       quest_data.Add(new questclass(true,quest_data.Count,"DoC 2 riddle 2 trigger #1",90,7));
       quest_data.Add(new questclass(true,quest_data.Count,"DoC 2 riddle 2 trigger #2",90,8));
       quest_data.Add(new questclass(true,quest_data.Count,"DoC 2 riddle 2 trigger #3",90,9));
       quest_data.Add(new questclass(true,quest_data.Count,"DoC 2 riddle 2 trigger #4",90,10));
	   quest_data.Add(new questclass(true,quest_data.Count,"DoC 2 riddle 2 trigger #5",90,11));
	   quest_data.Add(new questclass(true,quest_data.Count,"DoC 2 riddle 2 trigger #6",90,12));
	   quest_data.Add(new questclass(true,quest_data.Count,"DoC 2 riddle 2 trigger #7",90,13));
	   quest_data.Add(new questclass(true,quest_data.Count,"DoC 2 riddle 2 trigger #8",90,14));
                                                	
       // The name includes trailing spaces. A name lookup has to pass the string with exactly
       // those spaces, or it returns -1.
       quest_data.Add(new questclass(true,quest_data.Count,"DoC 2 riddle 2 exit      ",90,15));
	   
       // The twelve mob names are padded with spaces in the same way, and the padding differs
       // between one-digit and two-digit numbers. The name lookup needs the exact padded strings.
       quest_data.Add(new questclass(true,quest_data.Count,"DoC 2 riddle 2 mob #1    ",90,1));
       quest_data.Add(new questclass(true,quest_data.Count,"DoC 2 riddle 2 mob #2    ",90,1));
       quest_data.Add(new questclass(true,quest_data.Count,"DoC 2 riddle 2 mob #3    ",90,1));
       quest_data.Add(new questclass(true,quest_data.Count,"DoC 2 riddle 2 mob #4    ",90,1));
	   quest_data.Add(new questclass(true,quest_data.Count,"DoC 2 riddle 2 mob #5    ",90,1));
	   quest_data.Add(new questclass(true,quest_data.Count,"DoC 2 riddle 2 mob #6    ",90,1));
	   quest_data.Add(new questclass(true,quest_data.Count,"DoC 2 riddle 2 mob #7    ",90,1));
	   quest_data.Add(new questclass(true,quest_data.Count,"DoC 2 riddle 2 mob #8    ",90,1));
       quest_data.Add(new questclass(true,quest_data.Count,"DoC 2 riddle 2 mob #9    ",90,1));
       quest_data.Add(new questclass(true,quest_data.Count,"DoC 2 riddle 2 mob #10   ",90,1));
	   quest_data.Add(new questclass(true,quest_data.Count,"DoC 2 riddle 2 mob #11   ",90,1));
	   quest_data.Add(new questclass(true,quest_data.Count,"DoC 2 riddle 2 mob #12   ",90,1));
	   
       // These four names end in a single trailing space. A lookup without it returns -1.
       quest_data.Add(new questclass(true,quest_data.Count,"DoC 2 riddle 2 exit wall ",90,1));
       quest_data.Add(new questclass(true,quest_data.Count,"DoC 2 riddle 2 chest1 wall ",90,1));
       quest_data.Add(new questclass(true,quest_data.Count,"DoC 2 riddle 2 chest2 wall ",90,1));
       quest_data.Add(new questclass(true,quest_data.Count,"DoC 2 riddle 2 chest3 wall ",90,1));
	   
	   //150
        q = quest_data.Count;
		// Visible quest whose rewards are set explicitly to zero, so its reward result is [0, 0].
		local_quest = new questclass(q,"Secure hero support",11,82);
		local_quest.questnarrative = "Convince other heroes to join you in your final battle. As few or many as you can find.";
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 0;
		quest_data.Add(local_quest);
	   
	   //151
        q = quest_data.Count;
		// The "Track:" entries for allies share the same NPC, map and narrative. They differ only
		// in name, so the exact name string, including spacing such as the double space in the
		// Morvath entry, is what identifies each one.
		local_quest = new questclass(q,"Track: Negan the warlock ally",11,82);	
		local_quest.questnarrative = "<just tracking: open=recruited. fulfilled=you left map so he/she is now in druid cove >";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //152
        q = quest_data.Count;
		local_quest = new questclass(q,"Track: Vanedor the dark elf ally",11,82);	
		local_quest.questnarrative = "<just tracking: open=recruited. fulfilled=you left map so he/she is now in druid cove >";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //153
        q = quest_data.Count;
		local_quest = new questclass(q,"Track: Arika the elf marksman",11,82);	
		local_quest.questnarrative = "<just tracking: open=recruited. fulfilled=you left map so he/she is now in druid cove >";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //154
        q = quest_data.Count;
		local_quest = new questclass(q,"Track: Raghmar the dwarf artificer",11,82);	
		local_quest.questnarrative = "<just tracking: open=recruited. fulfilled=you left map so he/she is now in druid cove >";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //155
        q = quest_data.Count;
		local_quest = new questclass(q,"Track: Ozob the warrior",11,82);	
		local_quest.questnarrative = "<just tracking: open=recruited. fulfilled=you left map so he/she is now in druid cove >";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //156
        q = quest_data.Count;
		local_quest = new questclass(q,"Track:  Morvath the exorcist",11,82);	
		local_quest.questnarrative = "<just tracking: open=recruited. fulfilled=you left map so he/she is now in druid cove >";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //157
       q = quest_data.Count;
		local_quest = new questclass(q,"Track: ice troll ally",11,82);	
		local_quest.questnarrative = "<just tracking: open=recruited. fulfilled=you left map so he/she is now in druid cove >";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //158
        q = quest_data.Count;
		local_quest = new questclass(q,"Track: Shattersmash the dwarf knight",11,82);	
		local_quest.questnarrative = "<just tracking: open=recruited. fulfilled=you left map so he/she is now in druid cove >";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //159
        q = quest_data.Count;
		local_quest = new questclass(q,"Track: Sylus the dark wizard",11,82);	
		local_quest.questnarrative = "<just tracking: open=recruited. fulfilled=you left map so he/she is now in druid cove >";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //160
        q = quest_data.Count;
		local_quest = new questclass(q,"Get access to the archmages' portals",11,82);
		local_quest.questnarrative = "Talk to Vadegosr the archmage in the tower to get access to their portals. You may need to gain their trust first.";
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 500;
		quest_data.Add(local_quest);
	   
	   //161
        q = quest_data.Count;
		// NPC id 4 on map 83 gives origin_npc (83, 4). This entry uses a different map from the
		// surrounding ally trackers, which use 82.
		local_quest = new questclass(q,"Open portal to castle depths",4,83);
		local_quest.questnarrative = "Request the portal to the castle depths to be re-activated. You may need to gain their trust first (main storyline).";
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 400;
		quest_data.Add(local_quest);
	   
	   //162
       q = quest_data.Count;
		local_quest = new questclass(q,"Track: Draven Bladesong the samurai",11,82);	
		local_quest.questnarrative = "<just tracking: open=recruited. fulfilled=you left map so he/she is now in druid cove >";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //163
        q = quest_data.Count;
		local_quest = new questclass(q,"Track: Tessaly Quinn geomancer ally",11,82);	
		local_quest.questnarrative = "<just tracking: open=recruited. fulfilled=you left map so he/she is now in druid cove >";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //164
        q = quest_data.Count;
		local_quest = new questclass(q,"Track: a dragonborn ally",11,82);	
		local_quest.questnarrative = "<just tracking: open=recruited. fulfilled=you left map so he/she is now in druid cove >";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //165 to 168
	   quest_data.Add(new questclass(true,quest_data.Count,"arch lich trigger #1",72,10));
	   // Triggers 10 to 13 on map 72 continue after the nine entrance triggers, which use 1 to 9.
	   // Their narratives therefore do not collide with those entries.
	   quest_data.Add(new questclass(true,quest_data.Count,"arch lich trigger #2",72,11));
	   quest_data.Add(new questclass(true,quest_data.Count,"arch lich trigger #3",72,12));
	   quest_data.Add(new questclass(true,quest_data.Count,"arch lich trigger #4",72,13));
	   //169
        q = quest_data.Count;
		// Visible kill-count quest whose rewards are both zero. The reward lookup gives [0, 0].
		local_quest = new questclass(q,"Execute Vanedor the elf assassin",3,89);
		local_quest.questnarrative = "Execute Vanedor the elf assassin in the south west of the elf city.";
		local_quest.needs_monsterkillcount_to_fulfil = true;
		local_quest.monsterkillcounts.Add( new Int2(148,1) );                                                	
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 0;
		quest_data.Add(local_quest);
	   
	   //170
        q = quest_data.Count;
		local_quest = new questclass(q,"Get access to elf city",3,89);
		local_quest.questnarrative = "Be allowed into the inner elf city. Somehow.";
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 1000;
		quest_data.Add(local_quest);
	   
	   //171
        q = quest_data.Count;
		// Visible quest with no condition flag set, so nothing in its data records how it is
		// fulfilled.
		local_quest = new questclass(q,"Re-train your ghostly communication skill fully",18,89);
		local_quest.questnarrative = "Find other ghosts to practice your skills on, so that your communication skill re-establishes fully. Note: this quest cannot be fully completed at the moment.";
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 3000;
		quest_data.Add(local_quest);
	   
	   //172
        q = quest_data.Count;
		local_quest = new questclass(q,"Attempt to change the king's mind",18,89);
		local_quest.questnarrative = "Quote the words of Aeriel the White to the elven king.";
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 1000;
		quest_data.Add(local_quest);
	   
	   //173
	   q = quest_data.Count;
		local_quest = new questclass(q,"Track: has spoken to Gilgamer",18,89);	
		local_quest.questnarrative = "<just tracking: open=spoken. >";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //174	                                          	
	   q = quest_data.Count;
		local_quest = new questclass(q,"Track: chose to kill elf even if preventable",18,89);	
		local_quest.questnarrative = "<just tracking: open=did it. >";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	  
	   //175
	   q = quest_data.Count;
		local_quest = new questclass(q,"creature feature",4,85);
		local_quest.questnarrative = "Prove to Negan that you are a master of creatures by completing the first arena challenge.";
		local_quest.needs_arenawaves_to_be_completed = true;
		// Builds the arena list [85, 5, 0, 2]. The next quest's list, [85, 5, 2, 2], differs only
		// in the third value.
		local_quest.arenawave_parameters = create_intlist(85,5,0,2);
                                                	
		local_quest.gold_award = 2500;
		local_quest.exp_award_each = 1250;
		quest_data.Add(local_quest);
	   
	   //176
        q = quest_data.Count;
		local_quest = new questclass(q,"them critters",7,85);
		local_quest.questnarrative = "Survive the critters, the 3rd challenge in the sandy isles arena. (WARLOCKS).";
		local_quest.needs_arenawaves_to_be_completed = true;
		local_quest.arenawave_parameters = create_intlist(85,5,2,2);        
		local_quest.gold_award = 10000;
		local_quest.exp_award_each = 1400;
		quest_data.Add(local_quest);
	   
	   //177
        q = quest_data.Count;
		local_quest = new questclass(q,"Track: spoken to the humble fisherman about thief",4,76);	
		local_quest.questnarrative = "<just tracking: open=did it. >";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	  
	   //178
        q = quest_data.Count;
		local_quest = new questclass(q,"Track: given holy fireball spellbook",5,79);	
		local_quest.questnarrative = "<just tracking: open=got it. >";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //179
       q = quest_data.Count;
		local_quest = new questclass(q,"no monkey business",11,79);
		local_quest.questnarrative = "Prove to Ozob that you can handle some monks.";
		local_quest.needs_arenawaves_to_be_completed = true;
		local_quest.arenawave_parameters = create_intlist(79,4,0,1);                                                	
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 850;
		quest_data.Add(local_quest);
	   
	   //180
        q = quest_data.Count;
		// Hidden tracker that still carries a kill-count condition. Visibility and conditions are
		// independent fields, so a hidden entry can have any condition.
		local_quest = new questclass(q,"TRACK: legitimately got behind a spectral dragon",2,1);	
		local_quest.questnarrative = "<just tracking: completed = killed one. >";
		local_quest.displayed_in_partylog = false;
		local_quest.needs_monsterkillcount_to_fulfil = true;
		local_quest.monsterkillcounts.Add( new Int2(91,1) );
		quest_data.Add(local_quest);
	   
	   //181 - 183
	   quest_data.Add(new questclass(true,quest_data.Count,"dragon cave trigger #1",31,1));
       // Uses map 90 with trigger 1, so the generated narrative matches the DoC 2 walls and mobs.
       // The name string, with its trailing spaces, is what identifies it.
       quest_data.Add(new questclass(true,quest_data.Count,"Zomok temple bit A, from dragon cave    ",90,1));
       quest_data.Add(new questclass(true,quest_data.Count,"Zomok temple bit B, from temple ghost   ",90,1));
	   
	   //184
        q = quest_data.Count;
		local_quest = new questclass(q,"Track: you know Heryt visits the pub sometimes...",6,94);	
		local_quest.questnarrative = "<just tracking: open=issue known.>";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //185
        q = quest_data.Count;
		local_quest = new questclass(q,"Deal with the frost acolyte",6,94);
		local_quest.questnarrative = "Get rid of the frost acolyte in the icy valley.";
		local_quest.needs_monsterkillcount_to_fulfil = true;
		local_quest.monsterkillcounts.Add( new Int2(181,1) );                                                	
		local_quest.gold_award = 50000;
		local_quest.exp_award_each = 2000;
		quest_data.Add(local_quest);
	   
	   //186
        q = quest_data.Count;
		// Constructor arguments 2 and 1 give origin_npc (1, 2). Several TRACK entries below share
		// this origin.
		local_quest = new questclass(q,"TRACK: revived the ice troll?",2,1);	
		local_quest.questnarrative = "<just tracking: completed = returned hammer to him. >";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //187
        q = quest_data.Count;
		local_quest = new questclass(q,"TRACK: killed a giant ice troll",1,1);	
		local_quest.questnarrative = "<just tracking: completed = killed him. >";
		local_quest.displayed_in_partylog = false;
		local_quest.needs_monsterkillcount_to_fulfil = true;
		local_quest.monsterkillcounts.Add( new Int2(182,1) );
		quest_data.Add(local_quest);
	   
	   //188
       q = quest_data.Count;
		local_quest = new questclass(q,"TRACK: did ghost do his thing?",2,1);	
		local_quest.questnarrative = "<just tracking: open = he flicked the switch. >";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	  
	   //189
       q = quest_data.Count;
		local_quest = new questclass(q,"Find ghost help",10,73);
		local_quest.questnarrative = "Find a way to reactivate your ghost communication skill.";
		local_quest.displayed_in_partylog = false;
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 0;
		quest_data.Add(local_quest);
	   
	   //190
        q = quest_data.Count;
		local_quest = new questclass(q,"TRACK: knight ghost in village?",2,1);	
		local_quest.questnarrative = "<just tracking: open = ghost appears. >";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //191	                                       	
	   q = quest_data.Count;
		local_quest = new questclass(q,"Defeat Chris the crypt keeper",5,84);
		local_quest.questnarrative = "Defeat Chris the crypt keeper in the dwarven mines in the west of the mountain.";
		local_quest.needs_monsterkillcount_to_fulfil = true;
		local_quest.monsterkillcounts.Add( new Int2(134,1) );                                                	
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 1200;
		quest_data.Add(local_quest);
	   
	   //192
        q = quest_data.Count;
		// Repeats the kill condition of the previous entry, the same Int2 values 134 and 1, under
		// a different name, id and origin. Two entries in the list then depend on the same kill.
		local_quest = new questclass(q,"background double tracking: Defeat Chris the crypt keeper",3,89);
		local_quest.questnarrative = "Defeat Chris the crypt keeper in the dwarven mines in the west of the mountain.";
		local_quest.needs_monsterkillcount_to_fulfil = true;
		local_quest.monsterkillcounts.Add( new Int2(134,1) );                                                	
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //193
        q = quest_data.Count;
		local_quest = new questclass(q,"Prevail against an evil ranger",6,87);
		local_quest.questnarrative = "Seek out an evil ranger in the mountain path and win the battle.";
		local_quest.needs_monsterkillcount_to_fulfil = true;
		local_quest.monsterkillcounts.Add( new Int2(180,1) );                                                	
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 700;
		quest_data.Add(local_quest);
	   
	   //194
	   q = quest_data.Count;
		// Repeats the previous entry's Int2 values, 180 and 1, as a hidden duplicate, in the same
		// way as the crypt-keeper pair above.
		local_quest = new questclass(q,"background double tracking: Defeat an evil ranger",6,87);
		local_quest.questnarrative = "Defeat one evil ranger.";
		local_quest.needs_monsterkillcount_to_fulfil = true;
		local_quest.monsterkillcounts.Add( new Int2(180,1) );                                                	
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //195
        q = quest_data.Count;
		// Hidden arena quest with no rewards set, so the reward lookup gives [0, 0] even after its
		// waves are met.
		local_quest = new questclass(q,"Madoc defeat",4,79);
		local_quest.questnarrative = "Beat the arena championship challenge in the castle port.";
		local_quest.displayed_in_partylog = false;
		local_quest.needs_arenawaves_to_be_completed = true;
		// Builds the arena list [79, 4, 5, 1].
		local_quest.arenawave_parameters = create_intlist(79,4,5,1);  		
		quest_data.Add(local_quest);
	   
	   //196
        q = quest_data.Count;
		// Here 90 is passed as the NPC id and 2 as the map id, so origin_npc is (2, 90). The same
		// argument order is used in the following hint trackers.
		local_quest = new questclass(q,"TRACK: asked for hint first",90,2);	
		local_quest.questnarrative = "<just tracking: open = asked before NEVER. >";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //197
        q = quest_data.Count;
		local_quest = new questclass(q,"TRACK: asked for hint second",90,2);	
		local_quest.questnarrative = "<just tracking: open = asked before once. >";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //198
        q = quest_data.Count;
		local_quest = new questclass(q,"TRACK: asked for hint 3x",90,2);	
		local_quest.questnarrative = "<just tracking: open = asked before twice. >";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //199
        q = quest_data.Count;
		local_quest = new questclass(q,"TRACK: asked for hint 4x",90,2);	
		local_quest.questnarrative = "<just tracking: open = asked before 3x. >";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //200
        q = quest_data.Count;
		local_quest = new questclass(q,"TRACK: asked for hint 5x",90,2);	
		local_quest.questnarrative = "<just tracking: open = asked before 4x. >";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //201
        q = quest_data.Count;
		local_quest = new questclass(q,"prove yourself worthy",4,82);	
		local_quest.questnarrative = "Complete the immediate tasks to deal with the powernodes.";
		local_quest.displayed_in_partylog = false;
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 0;
		quest_data.Add(local_quest);
	  
	   //202
        q = quest_data.Count;
		local_quest = new questclass(q,"TRACK: KS 1 fully executed",90,2);	
		local_quest.questnarrative = "<just tracking: completed = triggered. >";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //203
        q = quest_data.Count;
		local_quest = new questclass(q,"TRACK: KS 1 primer 1",90,2);	
		local_quest.questnarrative = "<just tracking: open = primed. >";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //204
        q = quest_data.Count;
		local_quest = new questclass(q,"TRACK: KS 1 primer 2",90,2);	
		local_quest.questnarrative = "<just tracking: open = primed. >";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //205
        q = quest_data.Count;
		// Hidden kill-count tracker with origin_npc (0, 2). Its visible-looking narrative is
		// ordinary data, like any other.
		local_quest = new questclass(q,"background tracking: killed the unicorn?",2,0);
		local_quest.questnarrative = "Kill THE unicorn.";
		local_quest.needs_monsterkillcount_to_fulfil = true;
		local_quest.monsterkillcounts.Add( new Int2(205,1) );                                                	
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //206
        q = quest_data.Count;
		// NPC id 34 on map 69 gives origin_npc (69, 34). The condition requires entry to map 100.
		local_quest = new questclass(q,"Ask Handreo to take you to horse island",34,69);
		local_quest.questnarrative = "Ask Handreo to take you to horse island.";
		local_quest.needs_mapentry_to_fulfil = true;
		local_quest.mapentries_needed.Add(100);
		local_quest.gold_award = 0;
		local_quest.exp_award_each = 400;
		quest_data.Add(local_quest);
	   
	   //207
       q = quest_data.Count;
		local_quest = new questclass(q,"TRACK: assassination mentioned",3,89);	
		local_quest.questnarrative = "<just tracking: open = asked before. >";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //208
	   q = quest_data.Count;
		local_quest = new questclass(q,"TRACK: collector reward",2,90);	
		local_quest.questnarrative = "<just tracking: fulfilled = triggered. >";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //209
	   q = quest_data.Count;
		local_quest = new questclass(q,"TRACK: ever an item given to the dimtaker",2,90);	
		local_quest.questnarrative = "<just tracking: fullfilled = there are some when this game loaded. >";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //210
        q = quest_data.Count;
		local_quest = new questclass(q,"TRACK: ever won chasm fight with dark lord?",90,2);	
		local_quest.questnarrative = "<just tracking: fullfilled = did it. >";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //211
        q = quest_data.Count;
		local_quest = new questclass(q,"TRACK: asked Tobecca to unlock dragon challenges?",9,85);	
		local_quest.questnarrative = "<just tracking: open = did it. >";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
       //212 - 219
	  
       quest_data.Add(new questclass(true,quest_data.Count,"draco lich entrance trigger #1 NW",102,1));
                                                	
       // The four draco lich triggers use trigger ids 1 to 4 on map 102. Each of the four
       // "portion" entries below uses trigger 1, so the portions share their narrative with
       // trigger #1.
       quest_data.Add(new questclass(true,quest_data.Count,"draco lich entrance trigger #2 NE",102,2));
                                                	
       quest_data.Add(new questclass(true,quest_data.Count,"draco lich entrance trigger #3 SE",102,3));
                                                	
       quest_data.Add(new questclass(true,quest_data.Count,"draco lich entrance trigger #4 SW",102,4));
       
       quest_data.Add(new questclass(true,quest_data.Count,"draco lich entrance portion #1",102,1));
       quest_data.Add(new questclass(true,quest_data.Count,"draco lich entrance portion #2",102,1));
       quest_data.Add(new questclass(true,quest_data.Count,"draco lich entrance portion #3",102,1));
       quest_data.Add(new questclass(true,quest_data.Count,"draco lich entrance portion #4",102,1));
       
	   //220
        q = quest_data.Count;
		// Hidden kill-count tracker built in the same layout as the unicorn tracker: origin_npc
		// (0, 2) and no rewards.
		local_quest = new questclass(q,"background tracking: killed the draco lich?",2,0);
		local_quest.questnarrative = "Kill THE draco lich.";
		local_quest.needs_monsterkillcount_to_fulfil = true;
		local_quest.monsterkillcounts.Add( new Int2(221,1) );                                                	
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //221
	   q = quest_data.Count;
		local_quest = new questclass(q,"TRACK: asked knight ghost about chaos lord?",11,73);	
		local_quest.questnarrative = "<just tracking: open = did it. >";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //222
        q = quest_data.Count;
		local_quest = new questclass(q,"TRACK: ghost elf BEFORE fire elemental",11,73);	
		local_quest.questnarrative = "<just tracking: open = did it this way. >";
		local_quest.displayed_in_partylog = false;
		quest_data.Add(local_quest);
	   
	   //223  
        q = quest_data.Count;
		// Last entry. Once it is added, Count is one more than its id, and any further block
		// appended after it gets the next id.
		local_quest = new questclass(q,"pesty slimes",11,23);
		local_quest.questnarrative = "Defeat 3 pestilent slimes in the catacombs (BARDS).";
		local_quest.needs_monsterkillcount_to_fulfil = true;
		local_quest.monsterkillcounts.Add( new Int2(38,3) );                                                	
		local_quest.gold_award = 1000;
		local_quest.exp_award_each = 100;
		quest_data.Add(local_quest);
	}
	
    /// <summary>
    /// The public entry point that fills quest_data, and it has to run before either lookup. A
    /// second call appends the full set again. Ids then continue from the earlier Count, and every
    /// name has a duplicate that the name lookup reports.
    /// </summary>
    public void initiate_my_stuff()
    {
        initiate_quest_data();
    }

	/// <summary>
	/// Copies the params arguments into a new List&lt;string&gt; in the same order. With no
	/// arguments the result is an empty list. Callers can pass separate strings or an existing
	/// string array.
	/// </summary>
	private List<string> create_list(params string[] stringlist)
	{
		List<string> result = new List<string>();
		
		foreach(string s in stringlist)
		{
			result.Add(s);
		}
		
		return result;
	}

	/// <summary>
	/// Copies ints in the same way and is used for arenawave_parameters. For example,
	/// create_intlist(85, 2, 0, 1) gives [85, 2, 0, 1]. Each call returns a new list, so no two
	/// quests share a list object.
	/// </summary>
	private List<int> create_intlist(params int[] intlist)
	{
		List<int> result = new List<int>();
		
		foreach(int s in intlist)
		{
			result.Add(s);
		}
		
		return result;
	}	
    
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
    /// <summary>
    /// Plain data record for one quest. All fields are public and are set directly by the builder
    /// after construction. The four-argument constructor makes a visible entry with every list
    /// allocated. The five-argument one makes a hidden tracker with a generated narrative.
    /// </summary>
    public class questclass
    {
		/// <summary>
		/// Equals the entry's position in quest_data only because the builder passes the current
		/// Count. The class itself does not enforce this.
		/// </summary>
		public int questid;
		public string questname;
		
		/// <summary>
		/// The four-argument constructor sets this to true and the trigger constructor sets it to
		/// false. The builder switches it off afterwards for its hidden entries.
		/// </summary>
		public bool displayed_in_partylog;
		
		/// <summary>
		/// Each needs_ flag is paired with a list: kill counts, map entries, NPCs or arena
		/// parameters. The builder sets a flag and fills its list in the same block.
		/// </summary>
		public bool needs_monsterkillcount_to_fulfil;
		public List<Int2> monsterkillcounts = new List<Int2>(); // which monsterid combos, how many of them
		public bool needs_mapentry_to_fulfil;
		
		/// <summary>
		/// Holds plain map ids. Every map-entry quest in the table lists exactly one.
		/// </summary>
		public List<int> mapentries_needed = new List<int>();	
		
		public bool needs_NPC_to_be_talkedto;
		
		public bool needs_arenawaves_to_be_completed;
		/// <summary>
		/// Has no field initializer. It stays null after the trigger constructor. After the
		/// four-argument constructor it is an empty list until the builder replaces it with a
		/// create_intlist result.
		/// </summary>
		public List<int> arenawave_parameters;
		
		/// <summary>
		/// Nothing in the builder adds to this list, so every entry keeps an empty one.
		/// </summary>
		public List<Int2> NPCs_needed = new List<Int2>();
		
		/// <summary>
		/// The first component is the NPC's map id and the second is the NPC id. Trigger trackers
		/// store (-1, -1).
		/// </summary>
		public Int2 origin_npc;
		public string questnarrative;
		
		/// <summary>
		/// Both constructors assign a new list here, replacing the one made by the initializer. The
		/// result is still one empty list per entry.
		/// </summary>
		public List<string> keys_given = new List<string>();
		
		/// <summary>
		/// The reward lookup returns this in slot 1 and gold_award in slot 0.
		/// </summary>
		public int exp_award_each;
		public int gold_award;
		
		/// <summary>
		/// Builds a hidden trigger tracker. monsterkillcounts, mapentries_needed and NPCs_needed
		/// keep the empty lists from their initializers, and arenawave_parameters stays null. The
		/// map and trigger ids are used only in the narrative text: arguments 72 and 3 give
		/// "&lt;trigger only quest tracker, map #72, trigger #3&gt;".
		/// </summary>
		public questclass(bool this_is_TRIGGER, int qid, string qname, int mapid_for_narrative, int triggerid_for_internal_questname)
		{
			questid = qid;
			questname = qname;
			
			displayed_in_partylog = false;
			
			origin_npc = new Int2(-1,-1);
			needs_monsterkillcount_to_fulfil = false;
			needs_mapentry_to_fulfil = false;
			needs_NPC_to_be_talkedto = false;
			needs_arenawaves_to_be_completed = false;
			
			questnarrative = "<trigger only quest tracker, map #" + mapid_for_narrative + ", trigger #" + triggerid_for_internal_questname + ">";
			gold_award = 0;
			exp_award_each = 0;
			keys_given = new List<string>();
		}
		
		/// <summary>
		/// Builds a visible quest with every condition list, arenawave_parameters included, set to
		/// a new empty list, so none of them is null. The parameters arrive as NPC id and then map
		/// id.
		/// </summary>
		public questclass(int qid, string qname, int npcid, int npc_mapid)
		{
			questid = qid;
			questname = qname;
   
			displayed_in_partylog = true;
		
			// The order is reversed relative to the parameters. For the "rats" call with NPC id 1
			// and map 2, origin_npc becomes (2, 1).
			origin_npc = new Int2(npc_mapid,npcid);
			needs_monsterkillcount_to_fulfil = false;
			monsterkillcounts = new List<Int2>();
			needs_mapentry_to_fulfil = false;
			mapentries_needed = new List<int>();
			needs_NPC_to_be_talkedto = false;
			NPCs_needed = new List<Int2>();
			needs_arenawaves_to_be_completed = false;
			arenawave_parameters = new List<int>();
			
			// Starts empty. The builder sets the narrative after construction.
			questnarrative = string.Empty;
			gold_award = 0;
			exp_award_each = 0;
			keys_given = new List<string>();
		}
    }
	
}
