/*
 * Builds the six NPC definitions for map 84: a smith with an enhancing service and a shop, a
 * guard, a quest-gated peace keeper, a geomancer with healing and a bookstore, a knight who drives
 * two linked quests, and an NPC tied to an arena. Each give_map84_NPCn method creates a fresh
 * NPCclass, stores it in the shared theNPC field, fills in display data, topics, quest impacts,
 * trainer list and guild value, and returns it. The scratch fields newtopic and oneimpact are also
 * shared and are reassigned for each entry, so only the objects already added to a list persist.
 * Because theNPC is replaced at the start of every method, callers must keep the returned
 * reference rather than read theNPC after a later call.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class NPCContentAddon {

	/// <summary>
	/// Builds the smith: an NPC with an enhancing service, a shop and a two-step topic chain; its
	/// quest impact and trainer lists are created empty.
	/// </summary>
	public NPCclass give_map84_NPC1() {
		theNPC = new NPCclass();
		theNPC.displayname = "Volundr";
		theNPC.appearance_if_never_spoken_to = "a dwarven smith";
		theNPC.NPCpicid = 234;
		theNPC.happinessdisplayed = 1;
		theNPC.following_which_leader = 10;
		
		// Only this method assigns enhance_specs and shop_specs; the other five leave them at
		// whatever NPCclass starts with.
		theNPC.enhance_specs = new NPCclass.enhancerstats();
		theNPC.enhance_specs.enhancing_active = true;
		theNPC.enhance_specs.picid = 11;
		theNPC.enhance_specs.displayname = "VOLUNDR'S SMITHY";
		theNPC.enhance_specs.description = "WE HAVE ONLY THE BEST. YOU WOULD BE AMAZED HOW THEY ARE. WE CAN HARDLY BELIEVE IT OURSELVES.";
		theNPC.enhance_specs.enhancements = new List<NPCclass.enhancement> ();
		// Each enhancement is built positionally from a name, a number, the item class it targets,
		// further numbers and a one-element list holding an '@'-separated string. For each of the
		// three weapon classes an ANCIENT entry with a 'phys@' string, passing 4 as its second
		// argument, is paired with a second entry that passes 3 and uses a 'physgap@' string.
		theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement("ANCIENT FORCE", 4,"blunt weapons",6,1,-1,425000,5,0,0,0,0,create_list(new string[] {"phys@23"}) ));
		theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement("UNITED FORCE", 3,"blunt weapons",5,2,-1,515000,4,0,0,0,0,create_list(new string[] {"physgap@33"}) ));
		theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement("ANCIENT EDGE", 4,"blade weapons",2,5,-1,455000,5,0,0,0,0,create_list(new string[] {"phys@23"}) ));
		theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement("DIVIDING EDGE", 3,"blade weapons",1,6,-1,565000,4,0,0,0,0,create_list(new string[] {"physgap@33"}) ));
		theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement("ANCIENT AXE", 4,"2h axe",5,2,-1,415000,5,0,0,0,0,create_list(new string[] {"phys@22"}) ));
		theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement("DRIVING AXE", 3,"2h axe",2,5,-1,475000,4,0,0,0,0,create_list(new string[] {"physgap@31"}) ));

		// The four defensive entries each target a different item class (armor, shield, helm,
		// offhand) and carry a three-part 'AC@…@…' string instead of the two-part weapon form.
		theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement("ANCIENT HEART", 4,"armor",6,1,-1,370000,4,0,0,0,0,create_list(new string[] {"AC@22@12"}) ));
		theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement("ANCIENT SHIELD",4, "shield",6,1,-1,330000,4,0,0,0,0,create_list(new string[] {"AC@21@10"}) ));
		theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement("ANCIENT SKULL",3,"helm",5,1,-1,490000,3,0,0,0,0,create_list(new string[] {"AC@18@10"}) ));
		theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement("ANCIENT HELPER",3,"offhand",4,1,-1,230000,4,0,0,0,0,create_list(new string[] {"AC@21@7"}) ));

		theNPC.shop_specs = new NPCclass.shopstats();
		theNPC.shop_specs.shop_active = true;
		// Reuses the NPC's own NPCpicid (234) for the shop, whereas the enhancer above uses its
		// own picid of 11.
		theNPC.shop_specs.picid = theNPC.NPCpicid;
		theNPC.shop_specs.alignment = "all";
		theNPC.shop_specs.displayname = "Volundr's smithy";
		theNPC.shop_specs.description = "Volundr crafts many unique and powerful items, and enhances for a steep price.";
		theNPC.shop_specs.time_for_one_item_to_disappear = 236;
		theNPC.shop_specs.size_of_shopstock = 119;
		theNPC.shop_specs.general_sale_pricelevel = 1020;
		theNPC.shop_specs.general_buy_pricelevel = 20;
		theNPC.shop_specs.junk_buy_pricelevel = 16;
		theNPC.shop_specs.premium_buy_pricelevel = 30;
		// notjunk_itemclasses and id_able_itemclasses overlap but are not equal: only this list
		// has 'insignia', only the identify list has 'unarmed' and 'offhand'.
		theNPC.shop_specs.notjunk_itemclasses = create_list(new string[] { "1h blade","2h blade","1h blunt","2h blunt","staff","2h axe","ranged","shield","armor","cape","helm","gloves","belt","boots","amulet","ring","insignia" });
		// The three premium lists are built from empty arrays, so this shop configures no premium
		// conditions, prefixes or suffixes.
		theNPC.shop_specs.premium_conditions = create_list(new string[] {} );
		theNPC.shop_specs.premium_prefix = create_list(new string[] {} );
		theNPC.shop_specs.premium_suffix = create_list(new string[] {} );
		
		// Three of the four shop messages are wrapped in newlines; the identifying message is not.
		theNPC.shop_specs.message_out_of_money="\nTo not have gold is to not have pride.\n\n";
		theNPC.shop_specs.message_thankyou_for_purchase="\nThanks.\n\n";
		theNPC.shop_specs.message_when_identifying="Of course, have a look now.";
		theNPC.shop_specs.message_accepting_sale_to_him="\nDeal.\n\n";
		
		theNPC.shop_specs.unid_pricelevel = 10;
		theNPC.shop_specs.cursed_pricelevel = 1;
		theNPC.shop_specs.to_id_pricelevel = 3;
		
		theNPC.shop_specs.id_able_itemclasses = create_list(new string[] {"1h blade","2h blade","1h blunt","2h blunt","staff","2h axe","ranged","shield","armor","cape","helm","gloves","belt","boots","amulet","ring","unarmed","offhand" } );
		theNPC.shop_specs.itemvariants = new List<Lootclass>();
		
		// Item variants come in two groups of eight with the same category and second-argument
		// pattern; the second group differs only in its two larger numeric arguments and its final
		// number (10 for melee weapons and 3 elsewhere, versus 20, 4 and 6 in this group).
		theNPC.shop_specs.itemvariants.Add( new Lootclass(-1,"melee weapons",	"any",	"very good",	"random","random","all",12325,293300, 20) );
		theNPC.shop_specs.itemvariants.Add( new Lootclass(-1,"all armor",		"any",	"very good",	"random","random","all",12325,293300, 4) );
		theNPC.shop_specs.itemvariants.Add( new Lootclass(-1,"armor",			"any",	"very good",	"random","random","all",12325,293300, 4) );
		theNPC.shop_specs.itemvariants.Add( new Lootclass(-1,"shield",			"any",	"very good",	"random","random","all",12325,293300, 4) );
		theNPC.shop_specs.itemvariants.Add( new Lootclass(-1,"helm",			"wa",	"very good",	"random","random","all",12325,293300, 4) );
		theNPC.shop_specs.itemvariants.Add( new Lootclass(-1,"random",			"wa",	"very good",	"random","random","all",12325,293300, 6) );
		theNPC.shop_specs.itemvariants.Add( new Lootclass(-1,"random",			"kn",	"very good",	"random","random","all",12325,293300, 6) );
		theNPC.shop_specs.itemvariants.Add( new Lootclass(-1,"random",			"be",	"very good",	"random","random","all",12325,293300, 6) );

		theNPC.shop_specs.itemvariants.Add( new Lootclass(-1,"melee weapons",	"any",	"very good",	"random","random","all",32325,993300, 10) );
		theNPC.shop_specs.itemvariants.Add( new Lootclass(-1,"all armor",		"any",	"very good",	"random","random","all",32325,993300, 3) );
		theNPC.shop_specs.itemvariants.Add( new Lootclass(-1,"armor",			"any",	"very good",	"random","random","all",32325,993300, 3) );
		theNPC.shop_specs.itemvariants.Add( new Lootclass(-1,"shield",			"any",	"very good",	"random","random","all",32325,993300, 3) );
		theNPC.shop_specs.itemvariants.Add( new Lootclass(-1,"helm",			"wa",	"very good",	"random","random","all",32325,993300, 3) );
		theNPC.shop_specs.itemvariants.Add( new Lootclass(-1,"random",			"wa",	"very good",	"random","random","all",32325,993300, 3) );
		theNPC.shop_specs.itemvariants.Add( new Lootclass(-1,"random",			"kn",	"very good",	"random","random","all",32325,993300, 3) );
		theNPC.shop_specs.itemvariants.Add( new Lootclass(-1,"random",			"be",	"very good",	"random","random","all",32325,993300, 3) );


		theNPC.topics = new List<NPCclass.topic> ();
		
		// In every method here 'hellonew' and 'hello' pass true as the third argument, while every
		// other topic built with this constructor passes false.
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\n\nGreetings.\n\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\n\nHello again.\n\n\n\n"));
		
		// This topic is assembled field by field; its flowon_topic_tags and flowon_topic_category
		// lists are index-aligned, pairing 'craft' with category 0, and the 'craft' topic added
		// just below supplies that tag.
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "job";
		newtopic.category = 0;
		newtopic.displaytext = "\nWho are you to ask Volundr what he does?\n\n<He seems insulted>\n";
		newtopic.flowon_topic_tags = create_list(new string[] { "craft" });
		newtopic.flowon_topic_category = create_intlist(new int[]   { 0 });
		theNPC.topics.Add (newtopic);
		
		theNPC.topics.Add (new NPCclass.topic ("craft", 0, false , "\nMy forge and my craft is the pride of all dwarves.\n\n\n"));

		// Both don't-know texts are the same string and end in a trailing space with no closing
		// newline; the other NPCs follow the same pattern.
		theNPC.dontknow_topic_text = "\nGo ask someone else about ";
		theNPC.dontknow_person_text = "\nGo ask someone else about ";
		
		// No quest impacts, trainer capabilities or guild leadership: both lists start empty and
		// leader_for_a_guild is -1, the value all six methods use.
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();

		
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();
		
		theNPC.leader_for_a_guild = -1;
		
		return theNPC;
	}
	
	/// <summary>
	/// Builds a guard whose topics are static text; the greetings for 'hellonew' and 'hello' are
	/// identical and no quest impacts are added.
	/// </summary>
	public NPCclass give_map84_NPC2() {
		theNPC = new NPCclass();
		theNPC.displayname = "a guard";
		theNPC.appearance_if_never_spoken_to = "a guard";
		theNPC.NPCpicid = 122;
		theNPC.happinessdisplayed = 1;
		theNPC.following_which_leader = 10;
		
		theNPC.topics = new List<NPCclass.topic> ();
		
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\nMay your axe always hit the mark.\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\nMay your axe always hit the mark.\n\n\n"));
		
		// The two trailing arguments are a topic tag and a category, the same shape as the flowon
		// lists set by hand on the smith's job topic; 'domestic' is defined on the next line so
		// the tag has a matching topic.
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "\n\nI guard the dwarven city. Against all enemies, foreign or domestic.\n\n" , "domestic", 0));
		theNPC.topics.Add (new NPCclass.topic ("domestic", 0, false, "\nWe have to say that to justify all the brawls we take part in.\n\n" ));

		theNPC.dontknow_topic_text = "\nWon't comment on ";
		theNPC.dontknow_person_text = "\nWon't comment on ";
		
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();

		
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();
		
		theNPC.leader_for_a_guild = -1;
		
		return theNPC;
	}
	
	
	/// <summary>
	/// Builds an NPC whose 'mine' topic reaches the player only through quest impacts, and whose
	/// greeting text changes with quest state.
	/// </summary>
	public NPCclass give_map84_NPC3() {
		theNPC = new NPCclass();
		theNPC.displayname = "Breotim";
		theNPC.appearance_if_never_spoken_to = "a mighty dwarf";
		theNPC.NPCpicid = 124;
		theNPC.happinessdisplayed = 1;
		theNPC.following_which_leader = 10;
		
		theNPC.topics = new List<NPCclass.topic> ();
		
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\nMay your axe always hit the mark. What is your business?\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\nMay your axe always hit the mark.\n\n\n"));
		
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "\nI am the peace keeper. Anyone mess with the peace, I become the axe wielder. You lot need to behave in here.\n"));

		// 'mine' carries two tag/category pairs, 'dangerous' with 0 and 'dwarf king' with 3;
		// 'dwarf king' is the only topic in this file with category 3, and both references to it
		// pass 3 to match.
		theNPC.topics.Add (new NPCclass.topic ("mine", 0, false , "\nThe old mine in the west of the mountain is dangerous and closed. If you feel lucky, talk to the king. But I doubt he would want anyone go in there.\n", "dangerous", 0, "dwarf king", 3 ));
		theNPC.topics.Add (new NPCclass.topic ("dangerous", 0, false , "It is very deep. And where the digging stopped, some natural caves and lava flows continued. I doubt anyone has ever been to the bottom. To tell the tale.", "dwarf king",  3));
		theNPC.topics.Add (new NPCclass.topic ("dwarf king", 3, false , "\n\nHe is in the royal hall in the north west.\n\n"));

		theNPC.dontknow_topic_text = "\nWon't be concerned about ";
		theNPC.dontknow_person_text = "\nWon't be concerned about ";
		
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();

		// The 'hellonew' and 'hello' impacts share one requirement, quest 126 open, and both
		// propose 'mine' with category 0, so the same offer is attached to both greeting tags.
		oneimpact = new NPCclass.quest_impact("hellonew", false);
		oneimpact.quests_that_are_requirements_to_be_open  = create_intlist( new []{ 126});
		oneimpact.extra_topics_proposed = create_list( new[] { "mine" });
		oneimpact.extra_topics_categories = create_intlist( new[] { 0 } );
		theNPC.quest_impacts_and_triggers.Add(oneimpact);

		oneimpact = new NPCclass.quest_impact("hello", false);
		oneimpact.quests_that_are_requirements_to_be_open  = create_intlist( new []{ 126});
		oneimpact.extra_topics_proposed = create_list( new[] { "mine" });
		oneimpact.extra_topics_categories = create_intlist( new[] { 0 } );
		theNPC.quest_impacts_and_triggers.Add(oneimpact);

		// This 'hello' impact needs quest 127 open instead and replaces the greeting text without
		// proposing topics; its conditions do not mention 126, so it and the 126-based 'hello'
		// impact are not mutually exclusive by their own requirements.
		oneimpact = new NPCclass.quest_impact("hello", false);
		oneimpact.quests_that_are_requirements_to_be_open  = create_intlist( new []{ 127});
		oneimpact.overriding_text_to_show="\nYou lot are disgraceful! If it weren't for the importance of what you have done in the past, I would cut you down!\n";
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();
		
		theNPC.leader_for_a_guild = -1;
		
		return theNPC;
	}
	
	
	/// <summary>
	/// Builds the geomancer: a bookstore, a healing topic reachable from both greetings and from
	/// 'job', and one impact that attaches healing effects to that topic.
	/// </summary>
	public NPCclass give_map84_NPC4() {
		theNPC = new NPCclass();
		theNPC.displayname = "Gramyth";
		theNPC.appearance_if_never_spoken_to = "a dwarven geomancer";
		theNPC.NPCpicid = 123;
		// happinessdisplayed is 2 here and 1 for the other five NPCs.
		theNPC.happinessdisplayed = 2;
		theNPC.following_which_leader = 10;

		// Bookstore content comes from NPCbookstorecontent instead of being built inline like the
		// smith's shop.
		theNPC.bookstore_specs = NPCbookstorecontent.give_bookstore_for_map84_4();

		theNPC.topics = new List<NPCclass.topic> ();
		
		// Both greetings name 'healing' in their trailing tag/category pair, as does 'job'
		// alongside 'powers', so healing is linked from the first exchange.
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\n\nWelcome. My name is Gramyth.\n\n\n", "healing", 0));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\n\nGreetings.\n\n\n", "healing", 0));

		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "\nI am a dwarven geomancer, I serve the king with my powers.\n\n", "powers", 0, "healing", 0 ));
		theNPC.topics.Add (new NPCclass.topic ("healing", 0, false, "Blessed be you all.\n\n<you are healed>\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("powers", 0, false , "\nElemental spells mostly. I study them. If you have any of the particular books I am after, I will share a copy of mine.\n\n"));
		
		theNPC.dontknow_topic_text = "\nWon't be concerned about ";
		theNPC.dontknow_person_text = "\nWon't be concerned about ";
		
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();

		// Unlike the quest-gated impacts elsewhere in this file, this one sets no quest
		// requirement lists; it turns on heals_hp and resurrects_dead and sets
		// resurrect_penalty_xp_perc to 20.
		oneimpact = new NPCclass.quest_impact("healing", false);
		oneimpact.heals_hp = true;
		oneimpact.resurrects_dead = true;
		oneimpact.resurrect_penalty_xp_perc = 20;
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();

		theNPC.leader_for_a_guild = -1;
		return theNPC;
	}
	
	/// <summary>
	/// Builds the knight, whose impacts drive two quests: 214 is started, completed and rewarded
	/// through 'mission' (rewarding also through 'hello'), and 181 is started and completed through
	/// 'ally' once 214 is completed or rewarded.
	/// </summary>
	public NPCclass give_map84_NPC5() {
		theNPC = new NPCclass();
		theNPC.displayname = "Brim Shattersmash";
		theNPC.appearance_if_never_spoken_to = "a dwarven knight";
		theNPC.NPCpicid = 229;
		theNPC.happinessdisplayed = 1;
		theNPC.following_which_leader = 10;
		
		theNPC.topics = new List<NPCclass.topic> ();
		
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\n\nPuff off. No time for ya bigknobs!\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\n\nStill here?\n\n\n"));
		// 'job' leads to 'useful', which leads to 'mission'; no topic names 'ally', so it reaches
		// the player only through the impacts that propose it.
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false , "\n\nSitting like a duck! Not spliting any skulls! Not able to do anything useful!\n\n",  "useful", 0));
		theNPC.topics.Add (new NPCclass.topic ("useful", 0, false , "I swore an oath to follow the king's orders. But my brother betrayed him and in vengeance the king has punished me. He gave me an impossible mission. A trap!", "mission", 0));
		
		theNPC.topics.Add (new NPCclass.topic ("ally", 0, false, "<You describe the great fight ahead>\n\nGRREAT! A worthy mission for a knight. I will meet you there!\n\n<YOU SECURED AN ALLY!>" 	));
		
		theNPC.topics.Add (new NPCclass.topic ("mission", 0, false, "King gave me the order to ensure Chris the crypt keeper is put to justice.\n\nBut I know it is a trap. If I lay foot into the mines all the nether dwarves will be upon me. Can't risk it, can't risk it.\n<He seems a bit paranoid>" ));
		
		theNPC.dontknow_topic_text = "\nWon't be concerned about ";
		theNPC.dontknow_person_text = "\nWon't be concerned about ";
		
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();
		
		// The two impacts requiring 214 rewarded replace the 'hello' and 'job' texts once that
		// quest is finished.
		oneimpact = new NPCclass.quest_impact("hello", false);
		oneimpact.quests_that_are_requirements_to_be_rewarded  = create_intlist( new []{ 214});
		oneimpact.overriding_text_to_show="Still here? Maybe help me think of a way I can get myself out of this mess and into some proper battles...\n\n";
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		oneimpact = new NPCclass.quest_impact("job", false);
		oneimpact.quests_that_are_requirements_to_be_rewarded  = create_intlist( new []{ 214});
		oneimpact.overriding_text_to_show="Trying to think of a way I can get myself out of this mess and into some proper battles...\n\n";
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		// Rewarding 214 is attached to both 'hello' and 'mission' with the same condition (214
		// completed but unrewarded) and the same text, so either tag can trigger the reward.
		oneimpact = new NPCclass.quest_impact("hello", false);
		oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded  = create_intlist( new []{ 214});
		oneimpact.quests_this_rewards = create_intlist( new []{ 214});
		oneimpact.overriding_text_to_show="You have done it! Oh that is GREAT news! Well, until the king finds a new mission for me ... if only I could get my way occupied elsewhere for now until the dust settles, and before another mission is put onto my oath...";
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		// The 'mission' impacts split on quest 214's state: rewarded (with 173 open and 181
		// ungiven) proposes 'ally'; ungiven starts 214; open with 215 completed or rewarded
		// completes it; completed but unrewarded rewards it. For example, with 214 ungiven only
		// the starting impact's conditions hold; after 215 finishes while 214 is open, only the
		// completing one; then only the rewarding one.
		oneimpact = new NPCclass.quest_impact("mission", false);
		oneimpact.quests_that_are_requirements_to_be_rewarded  = create_intlist( new []{ 214});
		oneimpact.quests_that_are_requirements_to_be_ungiven  = create_intlist( new []{ 181});
		oneimpact.quests_that_are_requirements_to_be_open  = create_intlist( new []{ 173});
		oneimpact.overriding_text_to_show="Well I am still under oath, but no specific mission. So if I go on some fancy battles that are broadly in line with my duties, I am not breaking the oath. Think, think, think ...";
		oneimpact.extra_topics_proposed = create_list( new[] { "ally" });
		oneimpact.extra_topics_categories = create_intlist( new[] { 0 } );
		theNPC.quest_impacts_and_triggers.Add(oneimpact);

		// Sets no overriding text; besides its requirement, its only effect is starting 214.
		oneimpact = new NPCclass.quest_impact("mission", false);
		oneimpact.quests_that_are_requirements_to_be_ungiven  = create_intlist( new []{ 214});
		oneimpact.quests_this_starts = create_intlist( new []{ 214});
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		// Completing 214 depends on a different quest, 215, being completed or rewarded, while 214
		// itself must still be open.
		oneimpact = new NPCclass.quest_impact("mission", false);
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded  = create_intlist( new []{ 215});
		oneimpact.quests_that_are_requirements_to_be_open  = create_intlist( new []{ 214});
		oneimpact.quests_this_completes = create_intlist( new []{ 214});
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		oneimpact = new NPCclass.quest_impact("mission", false);
		oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded  = create_intlist( new []{ 214});
		oneimpact.quests_this_rewards = create_intlist( new []{ 214});
		oneimpact.overriding_text_to_show="You have done it! Oh that is GREAT news! Well, until the king finds a new mission for me ... if only I could get my way occupied elsewhere for now until the dust settles, and before another mission is put onto my oath...";
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		// While 214 is neither completed nor rewarded, the 'ally' text is replaced by the knight's
		// refusal; once 181 is completed or rewarded, the impact two entries below replaces it
		// with the confirmation instead.
		oneimpact = new NPCclass.quest_impact("ally", false);
		oneimpact.quests_that_are_requirements_to_be_NOT_completed_or_rewarded = create_intlist( new []{ 214});
		oneimpact.overriding_text_to_show="My mission given to me by the king is to venture into the mine and defeat Chris the crypt keeper. I cannot go because I know it is a trap, but I also cannot ignore it and go on another mission. I am stuck!";
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		oneimpact = new NPCclass.quest_impact("hello", false);
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist( new []{ 181});
		oneimpact.overriding_text_to_show="\nI will aid you in the final battle, and will meet you at the druid cove. I am sure there will be plenty of skulls to crush!\n\n<He grins>";
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		oneimpact = new NPCclass.quest_impact("ally", false);
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist( new []{ 181});
		oneimpact.overriding_text_to_show="I will aid you in the final battle, and will meet you at the druid cove. I am sure there will be plenty of skulls to crush!\n\n<ALLY ALREADY CONFIRMED>";
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		// Starting 181 needs 214 completed or rewarded, 173 open and 181 ungiven; completing 181
		// in the next impact needs only 181 open.
		oneimpact = new NPCclass.quest_impact("ally", false);
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist( new []{ 214});
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist( new []{ 173});
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist( new []{ 181});
		oneimpact.quests_this_starts = create_intlist( new []{ 181});
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		oneimpact = new NPCclass.quest_impact("ally", false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist( new []{ 181});
		oneimpact.quests_this_completes = create_intlist( new []{ 181});
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		// The greeting impacts propose 'ally' whenever 173 is open and 181 ungiven, without
		// checking 214, so the topic can be offered while the refusal text for an unfinished 214
		// still applies.
		oneimpact = new NPCclass.quest_impact("hellonew", false);
		oneimpact.quests_that_are_requirements_to_be_open   = create_intlist( new []{ 173});
		oneimpact.quests_that_are_requirements_to_be_ungiven= create_intlist( new []{ 181});
		oneimpact.extra_topics_proposed = create_list( new[] { "ally" });
		oneimpact.extra_topics_categories = create_intlist( new[] { 0 } );
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		oneimpact = new NPCclass.quest_impact("hello", false);
		oneimpact.quests_that_are_requirements_to_be_open   = create_intlist( new []{ 173});
		oneimpact.quests_that_are_requirements_to_be_ungiven= create_intlist( new []{ 181});
		oneimpact.extra_topics_proposed = create_list( new[] { "ally" });
		oneimpact.extra_topics_categories = create_intlist( new[] { 0 } );
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();
		
		theNPC.leader_for_a_guild = -1;
		return theNPC;
	}
	
	/// <summary>
	/// Builds an NPC tied to an arena definition, with a 'test' topic proposed on either greeting
	/// while quest 126 is open.
	/// </summary>
	public NPCclass give_map84_NPC6() {
		theNPC = new NPCclass();
		theNPC.displayname = "Barldon";
		theNPC.appearance_if_never_spoken_to = "an old dwarven warrior";
		theNPC.NPCpicid = 231;
		theNPC.happinessdisplayed = 1;
		theNPC.following_which_leader = 10;

		// Arena content comes from NPCarenacontent; the 'test' topic's text directs the player to
		// the arena.
		theNPC.arena_specs = NPCarenacontent.give_map84_arena1();
		
		theNPC.topics = new List<NPCclass.topic> ();
		
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\n\nGreetings. What takes you to our mountain?\n\n" ));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\n\nGreetings.\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "\n\nI serve the dwarven people with my guidance and my axe.\n\n\n" ));

		// No other topic names 'test', so it is reached only through the two impacts below.
		theNPC.topics.Add (new NPCclass.topic ("test", 0, false, "Yes I have been advised you may come to take this test. Step up and be ready.\n\n<Click ARENA>" ));
		
		theNPC.dontknow_topic_text = "\nWon't be concerned about ";
		theNPC.dontknow_person_text = "\nWon't be concerned about ";
		
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();

		// Both greeting impacts require quest 126 open, the same quest that gates 'mine' in
		// give_map84_NPC3, so both offers appear under the same condition.
		oneimpact = new NPCclass.quest_impact("hello", false);
		oneimpact.quests_that_are_requirements_to_be_open  = create_intlist( new []{ 126});
		oneimpact.extra_topics_proposed = create_list( new[] { "test" });
		oneimpact.extra_topics_categories = create_intlist( new[] { 0 } );
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		oneimpact = new NPCclass.quest_impact("hellonew", false);
		oneimpact.quests_that_are_requirements_to_be_open  = create_intlist( new []{ 126});
		oneimpact.extra_topics_proposed = create_list( new[] { "test" });
		oneimpact.extra_topics_categories = create_intlist( new[] { 0 } );
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();
		
		theNPC.leader_for_a_guild = -1;
		return theNPC;
	}
}
