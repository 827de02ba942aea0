/*
 * Builds the definitions of five characters for map 69, one method per character. Each method puts
 * a new NPCclass into the shared theNPC field, fills in its display data, dialogue topics and
 * quest hooks, adds any shop, enhancement, trainer or arena data, and returns the object. Dialogue
 * is driven by keywords: a topic holds a reply and the follow-up keywords it offers. A
 * quest_impact keyed on the same keyword adds quest-number conditions that can start or reward
 * quests, replace the reply, offer more keywords or fire a travel cinematic. Only the first method
 * fills quest hooks; the other four create empty hook lists. The methods do not depend on each
 * other, but each one overwrites theNPC, so after a call that field holds the character built most
 * recently.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class NPCContentAddon {

	/// <summary>
	/// Builds the ship-travel keeper, the only character in this file with quest logic. There are
	/// two chains. Asking about travel starts quest 121, and asking about the pass later rewards it
	/// and offers the Bracya trip. If quest 123 is open, asking about travel starts 124, which
	/// unlocks the sandy isles trip. Each trip is a keyword whose hook fires a cinematic.
	/// </summary>
	public NPCclass give_map69_NPC1(){
		// Radalghe
		theNPC = new NPCclass ();
		theNPC.displayname = "Radalghe";
		theNPC.appearance_if_never_spoken_to = "a determined woman";
		theNPC.NPCpicid = 277;
		theNPC.happinessdisplayed = 1;
		theNPC.following_which_leader = 6; //leader number for guilds (global across all maps)

		//keywords_expandable has to exist in any case
		//ALWAYS CHECK spelling for the keywords in other NPCs associated with the topics, and ALWAYS check the NPCs marked as potential target


		theNPC.topics = new List<NPCclass.topic> ();
		// Both greetings name "travel" as their follow-up keyword (with number 0), so every
		// conversation points the player at the entry that most of the quest hooks below are keyed
		// on.
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\nSalutations! Welcome to Tartessos. Do you want to travel further by ship? Then you have come to the right place.\n", "travel", 0));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\nSalutations! Would you like to travel by ship today?\n\n", "travel", 0));
		// Offers two follow-ups, "pass" and "castle". The castle branch has no quest condition
		// anywhere in this method, so it gives a way out even before any pass exists.
		theNPC.topics.Add (new NPCclass.topic ("travel", 0, false, "Since the realm has been under siege, travel has been reduced to a minimum to keep everyone as safe as possible. You need a pass from the council, which confirms your travel is required.", "pass", 0, "castle", 0));
		theNPC.topics.Add (new NPCclass.topic ("council", 0, false, "The council chambers are in the centre of Tartessos, you can't miss it. Just make sure you bring gold. Gold rules this city."));
		// Leads to the "TO CASTLE" action keyword. That keyword's hook further down has no quest
		// requirement, so the return trip is always open once this topic has been reached.
		theNPC.topics.Add (new NPCclass.topic ("castle", 0, false, "Well, yes you can go back to the castle without a pass because you have come with their endorsement I guess.  Want to go now?", "TO CASTLE", 0));
		// The topic text alone never offers a trip. The "TO SANDY I." follow-up comes only from
		// the sandy isles hook, once quest 124 is completed or rewarded.
		theNPC.topics.Add (new NPCclass.topic ("sandy isles", 0, false, "Hah, that nasty place? Not many people go there, ever. Or return for that matter. We have a supply boat that could take you, you just need the pass from council as always."));
		theNPC.topics.Add (new NPCclass.topic ("Bracya", 0, false, "An interesting island. Political warmongering never reached that far, so things are a bit wild and unregulated out there.", "travel", 0));
		theNPC.topics.Add (new NPCclass.topic ("Tartessos", 0, false, "What an exciting city, isn't it?  You can see fine exquisite goods from far away, or even fierce foes in the arena", "arena", 0));
		theNPC.topics.Add (new NPCclass.topic ("arena", 0, false, "\nNot advertised, but still a real attraction for every traveller. It is in the far north.\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "I organise people travel from Tartessos to pretty much any other place. For anyone with the right pass.", "pass", 0));
		theNPC.topics.Add (new NPCclass.topic ("pass", 0, false, "Because times are dangerous, the council is keeping travel to a minimum. Clearly a noble approach. No monetary interests involved. You want to go somewhere, ask them for a pass."));
		//this covers what he says about dangerous non-topics, and about political factions
		theNPC.topics.Add (new NPCclass.topic ("Lord Aldrich", 3, false, "\n\n\nFar away politics. No opinion.\n\n\n\n"));
		// The three upper-case entries are action keywords with a short reply. The real effect is
		// the cinematic hook keyed on each one below. Each string must match exactly in three
		// places: this topic, the hook key and the extra_topics_proposed entry that offers it.
		theNPC.topics.Add (new NPCclass.topic ("TO BRACYA", 0, false, "Let's go then."));
		theNPC.topics.Add (new NPCclass.topic ("TO SANDY I.", 0, false, "Let's go then."));
		theNPC.topics.Add (new NPCclass.topic ("TO CASTLE", 0, false, "Let's go then."));
		// Both texts end in an open sentence with a trailing space. Keep that shape if the wording
		// is changed.
		theNPC.dontknow_topic_text = "\nNot really interested in ";
		theNPC.dontknow_person_text = "\nNot really interested in ";


		//add specific quest impacts

		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();
		// hello after quest
		oneimpact = new NPCclass.quest_impact ("hello", false);
		// Once quest 121 is completed or rewarded, the greeting also offers "pass", so a returning
		// player is led straight to the hook that rewards or uses the pass.
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist (new int[]{121});
		oneimpact.extra_topics_proposed = create_list (new string[]{ "pass" });
		// This list runs parallel to extra_topics_proposed, one number per proposed keyword.
		// Adding a keyword there means adding a matching entry here.
		oneimpact.extra_topics_categories = create_intlist (new int[]{ 0 });
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		// travel to to start quest
		oneimpact = new NPCclass.quest_impact ("travel", false);
		// Requiring 121 to be ungiven and then starting 121 makes this hook stop matching after
		// its own effect has happened once.
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist (new int[]{121}); //exists not
		oneimpact.quests_this_starts = create_intlist (new int[]{121});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		// travel to to start if quest is open
		oneimpact = new NPCclass.quest_impact ("travel", false);
		// Quest 123 is only read here, never started in this file. Requiring 124 to be ungiven and
		// then starting it is the same self-limiting pattern as the 121 hook above.
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[]{123}); //exists and open
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist (new int[]{124}); //exists not
		oneimpact.quests_this_starts = create_intlist (new int[]{124}); //make quest exist
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		// ask about travel after quest
		oneimpact = new NPCclass.quest_impact ("travel", false);
		// Together with the next hook, this covers quest 124 from the moment it starts: open here,
		// then completed or rewarded there. Either way, travel offers "sandy isles".
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[]{124}); //exists and open
		oneimpact.extra_topics_proposed = create_list (new string[]{ "sandy isles" });
		oneimpact.extra_topics_categories = create_intlist (new int[]{ 0 });
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		// ask about travel after quest (just in case)
		oneimpact = new NPCclass.quest_impact ("travel", false);
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist (new int[]{124}); //exists
		oneimpact.extra_topics_proposed = create_list (new string[]{ "sandy isles" });
		oneimpact.extra_topics_categories = create_intlist (new int[]{ 0 });
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		// ask about needing a pass for travel
		oneimpact = new NPCclass.quest_impact ("pass", false);
		// Worked path: the player asks about travel (121 starts) and finishes it. Asking about the
		// pass while 121 is still unrewarded then rewards it. From then on, the
		// completed-or-rewarded condition in the next hook holds.
		oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist (new int[]{121}); //need quest
		oneimpact.quests_this_rewards = create_intlist (new int[]{121});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		//ask about pass after quest
		oneimpact = new NPCclass.quest_impact ("pass", false);
		// Replaces the plain pass reply with a confirmation and offers the Bracya trip keyword. A
		// player who has finished 121 gets this on every later question about the pass.
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist (new int[]{ 121 }); //need quest
		oneimpact.overriding_text_to_show = "\nI see you have a pass to be taken to Bracya. Very well.\n\nAre you ready now?\n\n";
		oneimpact.extra_topics_proposed = create_list (new string[]{ "TO BRACYA" });
		oneimpact.extra_topics_categories = create_intlist (new int[]{ 0 });
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		//ask about pass after quest
		oneimpact = new NPCclass.quest_impact ("pass", false);
		// Uses the same keyword and condition kind as the previous hook, but for 124. A player
		// with both 121 and 124 finished meets the conditions of both pass hooks, which matches
		// the "several passes" wording.
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist (new int[]{ 124 }); //need quest
		oneimpact.overriding_text_to_show = "\nI see you have several passes. Very well.\n\nAre you ready to go places?\n\n";
		oneimpact.extra_topics_proposed = create_list (new string[]{ "TO SANDY I." });
		oneimpact.extra_topics_categories = create_intlist (new int[]{ 0 });
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		//ask about sandy isles after quest
		oneimpact = new NPCclass.quest_impact ("sandy isles", false);
		// Gives the sandy isles topic its own route to the trip. A player with 124 done can
		// therefore reach "TO SANDY I." from either "pass" or "sandy isles".
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist (new int[]{ 124 }); //need quest
		oneimpact.overriding_text_to_show = "\nI see you have the pass. Very well.\n\nAre you ready to go to an 'interesting' place?\n\n";
		oneimpact.extra_topics_proposed = create_list (new string[]{ "TO SANDY I." });
		oneimpact.extra_topics_categories = create_intlist (new int[]{ 0 });
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		// TRIGGER CINEMATIC
		oneimpact = new NPCclass.quest_impact ("TO BRACYA", false);
		// These three hooks carry no quest lists. Within this method, their keywords are offered
		// only by the castle topic and by the pass and sandy isles hooks above, so those offers
		// are what gate the trips.
		oneimpact.triggers_cinematics = true;
		oneimpact.cinematic_type = "Tartessos to Bracya";
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		// TRIGGER CINEMATIC
		oneimpact = new NPCclass.quest_impact ("TO CASTLE", false);
		oneimpact.triggers_cinematics = true;
		oneimpact.cinematic_type = "Tartessos to castle";
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		// TRIGGER CINEMATIC
		oneimpact = new NPCclass.quest_impact ("TO SANDY I.", false);
		oneimpact.triggers_cinematics = true;
		oneimpact.cinematic_type = "Tartessos to sandy isles";
		theNPC.quest_impacts_and_triggers.Add (oneimpact);


		//trainer specs if he can train [the arrays will be initialised elsewhere]

		//set them up like talent [index = talent-1]

		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();


		//leader to which he might belong, for guilds!

		theNPC.leader_for_a_guild = -1;


		// The returned object is also left in theNPC. The next builder call replaces the field but
		// not this object.
		return theNPC;
	}



	/// <summary>
	/// Builds the arena host, who talks about the arena and trains one talent. There are no quest
	/// hooks, and the hook list is left empty rather than null.
	/// </summary>
	public NPCclass give_map69_NPC2(){
		// Rewoll
		theNPC = new NPCclass ();
		theNPC.displayname = "Rewoll";
		theNPC.appearance_if_never_spoken_to = "a strange hunched man";
		theNPC.NPCpicid = 272;
		theNPC.happinessdisplayed = 3;
		theNPC.following_which_leader = 6; //leader number for guilds (global across all maps)
		// This is the only character in the file with arena data. It is taken from
		// NPCarenacontent.give_map69_arena2, a static call that pairs map 69 with arena 2.
		theNPC.arena_specs = NPCarenacontent.give_map69_arena2 ();

		//keywords_expandable has to exist in any case
		//ALWAYS CHECK spelling for the keywords in other NPCs associated with the topics, and ALWAYS check the NPCs marked as potential target


		theNPC.topics = new List<NPCclass.topic> ();
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\n\nWelcome, welcome. Looks like you heard about our famous attraction...\n\n\n", "arena", 0));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\n\nWelcome again, are you looking for a challenge?\n\n\n", "arena", 0));
		// The reply chains into two follow-ups, "creatures" and "people". Those two, along with
		// "learn" below, set the third argument to true, as the greetings do.
		theNPC.topics.Add (new NPCclass.topic ("arena", 0, false, "The interested and inquisitive people know that in fact three and not two things get shipped to Tartessos: goods in the north west, people in the south west, and creatures ... to me.", "creatures", 0, "people", 0));
		theNPC.topics.Add (new NPCclass.topic ("people", 0, true, "We have many people of many different paths looking for a challenge, and many come through this neck of the woods to have a go at each other. In a good way."));
		theNPC.topics.Add (new NPCclass.topic ("creatures", 0, true, "We get many exciting and challenging beast. If you are willing to face them in battle, you can earn fame and rewards, and the applause of the audience even if you lose."));
		// Leads to "learn", whose reply advertises the training that the single trainerstats entry
		// below provides.
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "That should be obvious by now. I converted this old slaughter house into ... a different kind of slaughter house. One with spectators and prizes. You can learn a lot about creatures as well.", "learn", 0));
		theNPC.topics.Add (new NPCclass.topic ("learn", 0, true, "Knowing the different creatures means you can tell when even the weirdest of them is hurt. I can train you if you want a bit of a boost."));
		//this covers what he says about dangerous non-topics, and about political factions
		theNPC.topics.Add (new NPCclass.topic ("Lord Aldrich", 3, false, "\n\n\nFar away politics. No opinion.\n\n\n\n"));
		theNPC.dontknow_topic_text = "\nNot really interested in ";
		theNPC.dontknow_person_text = "\nNot really interested in ";


		//add specific quest impacts

		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();


		//trainer specs if he can train [the arrays will be initialised elsewhere]

		//set them up like talent [index = talent-1]

		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();

		// Under the index rule stated above (index = talent-1), the first value 32 corresponds to
		// index 31.
		theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats (32, false, 99, 50));



		//leader to which he might belong, for guilds!

		theNPC.leader_for_a_guild = -1;


		return theNPC;
	}





	/// <summary>
	/// Builds the axe smith, who combines a shop, an enhancement service and one trainer entry, all
	/// focused on two-handed axes. Shop data is set first, then enhancements, then dialogue.
	/// </summary>
	public NPCclass give_map69_NPC3(){
		// Prakhan
		theNPC = new NPCclass ();
		theNPC.displayname = "Prakhan";
		theNPC.appearance_if_never_spoken_to = "a bulky berserker smith";
		theNPC.NPCpicid = 332;
		theNPC.happinessdisplayed = 1;
		theNPC.following_which_leader = 6; //leader number for guilds (global across all maps)
		theNPC.shop_specs = new NPCclass.shopstats();
		theNPC.shop_specs.shop_active = true;
		// The shop picture is copied from NPCpicid, so changing NPCpicid above this line also
		// changes the shop picture.
		theNPC.shop_specs.picid = theNPC.NPCpicid;
		theNPC.shop_specs.alignment = "all";
		theNPC.shop_specs.displayname = "Axeeding Expectations";
		theNPC.shop_specs.description = "An experienced axe smith and trainer.";
		// The shops in this file differ in disappearance time, stock size and sale level (385
		// here, 985 and 515 for the others). The three buy levels 46, 16 and 70 are the same in
		// all three shops.
		theNPC.shop_specs.time_for_one_item_to_disappear = 300;
		theNPC.shop_specs.size_of_shopstock = 121;
		theNPC.shop_specs.general_sale_pricelevel = 385;
		theNPC.shop_specs.general_buy_pricelevel = 46;
		theNPC.shop_specs.junk_buy_pricelevel = 16;
		theNPC.shop_specs.premium_buy_pricelevel = 70;
		// Here the not-junk classes and the identifiable classes both contain only "2h axe". If
		// one list is widened, check whether the other should follow.
		theNPC.shop_specs.notjunk_itemclasses = create_list (new string[]{
			"2h axe"
		});
		// The premium lists are created empty rather than left null, the same in all three shops.
		theNPC.shop_specs.premium_conditions = create_list (new string[]{ });
		theNPC.shop_specs.premium_prefix = create_list (new string[]{ });
		theNPC.shop_specs.premium_suffix = create_list (new string[]{ });
		theNPC.shop_specs.message_out_of_money = "The only thing for free is to FEEL my axe";
		theNPC.shop_specs.message_thankyou_for_purchase = "\nAxellent\n";
		theNPC.shop_specs.message_when_identifying = "Interesting axe, have a look.";
		theNPC.shop_specs.message_accepting_sale_to_him = "\nHere is your gold.\n\n";
		theNPC.shop_specs.unid_pricelevel = 19;
		theNPC.shop_specs.cursed_pricelevel = 6;
		theNPC.shop_specs.to_id_pricelevel = 6;
		theNPC.shop_specs.id_able_itemclasses = create_list (new string[]{
			"2h axe"
		});
		theNPC.shop_specs.itemvariants = new List<Lootclass> ();
		// The six variants are all "2h axe": three rows "good nonblank nonornate", then three
		// "very good". Within each group, the two large numbers rise from row to row (3325/33300,
		// 8325/83300, 18325/193300), while the last value varies on its own (20, 100, 50).
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "2h axe", "any", "good nonblank nonornate", "random", "random", "all", 3325, 33300, 20));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "2h axe", "any", "good nonblank nonornate", "random", "random", "all", 8325, 83300, 100));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "2h axe", "any", "good nonblank nonornate", "random", "random", "all", 18325, 193300, 50));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "2h axe", "any", "very good", "random", "random", "all", 8325, 43300, 40));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "2h axe", "any", "very good", "random", "random", "all", 12325, 133300, 60));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "2h axe", "any", "very good", "random", "random", "all", 18325, 293300, 20));
		// Unlike the shop, the enhancer does not copy NPCpicid. It uses its own picture number.
		theNPC.enhance_specs = new NPCclass.enhancerstats ();
		theNPC.enhance_specs.enhancing_active = true;
		theNPC.enhance_specs.picid = 12; //axe
		theNPC.enhance_specs.displayname = "PRAKHAN'S ANVIL";
		theNPC.enhance_specs.description = "EVERYTHING AN AXE CAN WISH FOR.";
		theNPC.enhance_specs.enhancements = new List<NPCclass.enhancement> (); //for use by var enhancingactive
		// Going by the trailing comments, the second argument is complexity, the fourth is quality
		// and the fifth is the slot count. For example, AXXESSIVE passes 2, 4, 2: complexity 2,
		// quality 4, 2 slots. All four enhancements target "2h axe", the same class the shop
		// sells.
		theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement ("AXXESSIVE", 2, "2h axe", 4, 2, -1, 29000, 3, 0, 0, 0, 0, create_list (new string[]{
			"phys@17"
		}))); //2 slots for complexity 2 and quality 4
		theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement ("AXEASPERATED", 2, "2h axe", 3, 3, -1, 19000, 2, 0, 0, 0, 0, create_list (new string[]{
			"physgap@20"
		}))); //3 slots for complexity 2 and quality 3
		theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement ("AXCELLENT", 4, "2h axe", 5, 2, -1, 168000, 4, 0, 0, 0, 0, create_list (new string[]{ 
			"phys@20"
		}))); //2 slots for complexity 4 and quality 5
		theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement ("AXCITING", 4, "2h axe", 3, 4, -1, 117000, 3, 0, 0, 0, 0, create_list (new string[]{
			"physgap@25"
		}))); //4 slots for complexity 4 and quality 3




		theNPC.topics = new List<NPCclass.topic> ();
		// Neither greeting names a follow-up keyword, so this smith offers no dialogue chain
		// beyond "job".
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\n\n<A tall white haired berserker is nodding briefly as you enter>\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\n\n<He is nodding briefly as you enter>\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "\nAxes.\n\nMaking them, improving them, handling them.\n"));
		theNPC.dontknow_topic_text = "\n<He just grunts as you mention ";
		theNPC.dontknow_person_text = "\n<He just grunts as you mention ";


		//add specific quest impacts

		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();


		//trainer specs if he can train [the arrays will be initialised elsewhere]

		//set them up like talent [index = talent-1]

		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();

		// Under the index rule above, the first value 4 corresponds to index 3.
		theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats (4, false, 85, 70));




		//leader to which he might belong, for guilds!

		theNPC.leader_for_a_guild = -1;


		return theNPC;
	}




	/// <summary>
	/// Builds the rare-weapon trader: a shop with a long item lifetime, a small stock and the
	/// highest sale level in the file, plus one trainer entry.
	/// </summary>
	public NPCclass give_map69_NPC4(){
		//Fiothyn
		theNPC = new NPCclass ();
		theNPC.displayname = "Fiothyn";
		theNPC.appearance_if_never_spoken_to = "a well dressed gnome";
		theNPC.NPCpicid = 268;
		theNPC.happinessdisplayed = 2;
		theNPC.following_which_leader = 6; //leader number for guilds (global across all maps)
		theNPC.shop_specs = new NPCclass.shopstats();
		theNPC.shop_specs.shop_active = true;
		theNPC.shop_specs.picid = theNPC.NPCpicid;
		theNPC.shop_specs.alignment = "all";
		theNPC.shop_specs.displayname = "Priceless Possession";
		theNPC.shop_specs.description = "A trader in only the rarest melee weapons.";
		theNPC.shop_specs.time_for_one_item_to_disappear = 900;
		theNPC.shop_specs.size_of_shopstock = 32; // not every day such high quality
		theNPC.shop_specs.general_sale_pricelevel = 985;
		theNPC.shop_specs.general_buy_pricelevel = 46;
		theNPC.shop_specs.junk_buy_pricelevel = 16;
		theNPC.shop_specs.premium_buy_pricelevel = 70;
		theNPC.shop_specs.notjunk_itemclasses = create_list (new string[]{
			"1h blade",
			"2h blade",
			"1h blunt",
			"2h blunt",
			"staff",
			"2h axe"
		});
		theNPC.shop_specs.premium_conditions = create_list (new string[]{ });
		theNPC.shop_specs.premium_prefix = create_list (new string[]{ });
		theNPC.shop_specs.premium_suffix = create_list (new string[]{ });
		theNPC.shop_specs.message_out_of_money = "Priceless does not mean no gold...";
		theNPC.shop_specs.message_thankyou_for_purchase = "\nSo it is.\n";
		theNPC.shop_specs.message_when_identifying = "Interesting weapon, have a look.";
		theNPC.shop_specs.message_accepting_sale_to_him = "\nHere is your gold.\n\n";
		theNPC.shop_specs.unid_pricelevel = 19;
		theNPC.shop_specs.cursed_pricelevel = 6;
		theNPC.shop_specs.to_id_pricelevel = 6;
		// This list includes "unarmed" and "offhand", which the not-junk list above does not. The
		// shop can identify two classes more than it treats as not junk.
		theNPC.shop_specs.id_able_itemclasses = create_list (new string[]{
			"1h blade",
			"2h blade",
			"1h blunt",
			"2h blunt",
			"staff",
			"2h axe",
			"unarmed",
			"offhand"
		});
		theNPC.shop_specs.itemvariants = new List<Lootclass> ();
		// The first row is broad: first argument -1, class "melee weapons", last value 400. The
		// remaining seven rows each name a specific first argument and class, share the range 2325
		// to 493300, and end in 2 or 3.
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "melee weapons", "any", "very good", "random", "random", "all", 12325, 493300, 400));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (115, "2h axe", "any", "very good", "random", "random", "all", 2325, 493300, 3));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (118, "2h axe", "any", "very good", "random", "random", "all", 2325, 493300, 3));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (17, "1h blade", "any", "very good", "random", "random", "all", 2325, 493300, 2));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (31, "2h blade", "any", "very good", "random", "random", "all", 2325, 493300, 3));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (33, "2h blade", "any", "very good", "random", "random", "all", 2325, 493300, 3));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (34, "2h blade", "any", "very good", "random", "random", "all", 2325, 493300, 3));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (55, "1h blunt", "any", "very good", "random", "random", "all", 2325, 493300, 3));

		theNPC.topics = new List<NPCclass.topic> ();
		// Both greetings offer "exotic", which is also marked true like the follow-up entries of
		// the arena host.
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\n\nGreetings. I sense you are a connosseur of exotic weapons?\n\n\n", "exotic", 0));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\n\n<He is smiling gently as you enter>\n\nLooking for an exotic weapon today?\n", "exotic", 0));
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "\nI take care of the exotic weapons for a consortium of local owners.\n"));
		theNPC.topics.Add (new NPCclass.topic ("exotic", 0, true, "\nTartessos has a long tradition of accumulating the finest items. If you have enough gold, one of them could be yours!\n"));

		theNPC.dontknow_topic_text = "\n<He shrugs gently as you mention ";
		theNPC.dontknow_person_text = "\n<He shrugs gently as you mention ";


		//add specific quest impacts

		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();


		//trainer specs if he can train [the arrays will be initialised elsewhere]

		//set them up like talent [index = talent-1]

		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();

		// Under the index rule above, the first value 9 corresponds to index 8.
		theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats (9, false, 99, 62));



		//leader to which he might belong, for guilds!

		theNPC.leader_for_a_guild = -1;


		return theNPC;
	}



	/// <summary>
	/// Builds the staff seller, a shop-only character. It has no trainer entry and no quest hooks;
	/// both lists are created empty.
	/// </summary>
	public NPCclass give_map69_NPC5(){
		//Wolqlohr
		theNPC = new NPCclass ();
		theNPC.displayname = "Wolqlohr";
		theNPC.appearance_if_never_spoken_to = "a well dressed wizard";
		theNPC.NPCpicid = 247;
		theNPC.happinessdisplayed = 2;
		theNPC.following_which_leader = 6; //leader number for guilds (global across all maps)
		theNPC.shop_specs = new NPCclass.shopstats();
		theNPC.shop_specs.shop_active = true;
		theNPC.shop_specs.picid = theNPC.NPCpicid;
		theNPC.shop_specs.alignment = "all";
		theNPC.shop_specs.displayname = "The wizard's knob";
		theNPC.shop_specs.description = "A wizard with only the best staves. All with knobs.";
		theNPC.shop_specs.time_for_one_item_to_disappear = 700;
		theNPC.shop_specs.size_of_shopstock = 42; // not every day such high quality
		theNPC.shop_specs.general_sale_pricelevel = 515;
		theNPC.shop_specs.general_buy_pricelevel = 46;
		theNPC.shop_specs.junk_buy_pricelevel = 16;
		theNPC.shop_specs.premium_buy_pricelevel = 70;
		theNPC.shop_specs.notjunk_itemclasses = create_list (new string[]{
			"staff"
		});
		theNPC.shop_specs.premium_conditions = create_list (new string[]{ });
		theNPC.shop_specs.premium_prefix = create_list (new string[]{ });
		theNPC.shop_specs.premium_suffix = create_list (new string[]{ });
		theNPC.shop_specs.message_out_of_money = "If you want to stuff a staff into your bad, gold has to go the other way...";
		theNPC.shop_specs.message_thankyou_for_purchase = "\nSo it is.\n";
		theNPC.shop_specs.message_when_identifying = "Interesting staff, have a look.";
		theNPC.shop_specs.message_accepting_sale_to_him = "\nHere is your gold.\n\n";
		theNPC.shop_specs.unid_pricelevel = 19;
		theNPC.shop_specs.cursed_pricelevel = 6;
		theNPC.shop_specs.to_id_pricelevel = 6;
		theNPC.shop_specs.id_able_itemclasses = create_list (new string[]{
			"staff"
		});
		theNPC.shop_specs.itemvariants = new List<Lootclass> ();
		// The eight rows are all "staff" and vary in their second string and sixth field. The last
		// three rows repeat the first three, with "mana" instead of "random" in the sixth field
		// and the same numbers, except the last value, which changes from 50 to 85, stays at 30,
		// and changes from 10 to 15.
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "staff", "wi", "good nonblank nonornate", "random", "random", "all", 6325, 193300, 50));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "staff", "am", "good nonblank nonornate", "random", "random", "all", 8325, 293300, 30));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "staff", "wl", "good nonblank nonornate", "random", "random", "all", 4325, 143300, 10));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "staff", "wi", "very good", "random", "random", "all", 12325, 293300, 10));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "staff", "am", "very good", "random", "random", "all", 14325, 353300, 10));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "staff", "wi", "good nonblank nonornate", "random", "mana", "all", 6325, 193300, 85));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "staff", "am", "good nonblank nonornate", "random", "mana", "all", 8325, 293300, 30));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "staff", "wl", "good nonblank nonornate", "random", "mana", "all", 4325, 143300, 15));

		theNPC.topics = new List<NPCclass.topic> ();
		// Both greetings offer "knob", whose entry repeats the shop's display name theme.
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\n\nWelcome to the wizard's knob.\n\n\n", "knob", 0));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\n\nWelcome again to the wizard's knob.\n\n\n", "knob", 0));
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "\nFine magical staves for the sophisticated spellcaster, that is my speciality.\n"));
		theNPC.topics.Add (new NPCclass.topic ("knob", 0, true, "\nSurely you know that the wizard's staff has a knob on the end? Thought so.\n"));

		theNPC.dontknow_topic_text = "\n<He shrugs gently as you mention ";
		theNPC.dontknow_person_text = "\n<He shrugs gently as you mention ";


		//add specific quest impacts

		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();


		//trainer specs if he can train [the arrays will be initialised elsewhere]

		//set them up like talent [index = talent-1]

		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();




		//leader to which he might belong, for guilds!

		theNPC.leader_for_a_guild = -1;


		// Like the other builders, this returns the object just stored in theNPC.
		return theNPC;
	}


}
