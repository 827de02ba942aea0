/*
 * Builds one NPC for map 82 and five for map 83. Each give_ method fills a fresh NPCclass with a
 * name, portrait, dialogue topics, quest hooks and trainer entries, plus a shop, arena or
 * bookstore where it has one, and then returns it. Every method writes into the class-level theNPC
 * member rather than a local. The methods with quest hooks also reuse the shared oneimpact member.
 * So a caller must keep each method's return value, because the next give_ call overwrites theNPC.
 * Topics point to each other by name, and quest impacts attach to those same names to swap text,
 * propose topics, or start, complete and reward quests by number.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public partial class NPCContentAddon
{
	// Handler for adding NPCs to the game and connecting them to quests they are involved in
	// as well as the quests they have as a reward/prerequisite

	public NPCclass give_map82_NPC24()
	{
		// Replaces whatever NPC the shared theNPC member held before; every field set below
		// configures this new instance, which the method returns at its end.
		theNPC = new NPCclass ();
		theNPC.displayname = "Patrivcee";
		theNPC.appearance_if_never_spoken_to = "a druidic bard";
		// The portrait id is reused as the shop picture further down, so it has to be set before
		// shop_specs.picid reads it.
		theNPC.NPCpicid = 264;
		theNPC.happinessdisplayed = 3;
		theNPC.following_which_leader = 0;
//		----------------------

		theNPC.shop_specs = new NPCclass.shopstats ();
		theNPC.shop_specs.shop_active = true;
		// Copies the portrait id (264 here) instead of repeating the literal, so changing NPCpicid
		// changes the shop picture too.
		theNPC.shop_specs.picid = theNPC.NPCpicid;
		theNPC.shop_specs.alignment = "all";

		theNPC.shop_specs.displayname = "FLUTES FOR LIFE";
		theNPC.shop_specs.description = "Flutes created by a talented druidic bard.";

		// Written as a sum: 350 + 300 evaluates to 650, the value the trailing comment records.
		theNPC.shop_specs.time_for_one_item_to_disappear = 350+300; //650;
		theNPC.shop_specs.size_of_shopstock = 28;

		// 350 + 155 evaluates to 505, well above the buy levels of 48, 10 and 60 set on the next
		// lines.
		theNPC.shop_specs.general_sale_pricelevel = 350+155; //505;
		theNPC.shop_specs.general_buy_pricelevel = 48;
		theNPC.shop_specs.junk_buy_pricelevel = 10;
		// 55 + 5 gives 60, which puts the premium buy level above the general buy level of 48.
		theNPC.shop_specs.premium_buy_pricelevel = 55+5; //60
		// Only insignia count as non-junk here. The three premium lists are built from empty
		// arrays, so they exist as empty lists rather than being left unset.
		theNPC.shop_specs.notjunk_itemclasses = create_list (new string[] {"insignia"});
		theNPC.shop_specs.premium_conditions  = create_list (new string[] {});
		theNPC.shop_specs.premium_prefix  = create_list (new string[] {});
		theNPC.shop_specs.premium_suffix  = create_list (new string[] {});

		// The shop messages carry their own leading and trailing newlines, so the spacing around
		// them in the dialogue comes from these strings.
		theNPC.shop_specs.message_out_of_money = "Clearly you do not appreciate what this item is...";
		theNPC.shop_specs.message_thankyou_for_purchase = "\nYou won't regret it.\n";
		theNPC.shop_specs.message_when_identifying = "This is interesting, have a look now.";
		theNPC.shop_specs.message_accepting_sale_to_him = "\nWell done.\n\n";

		theNPC.shop_specs.unid_pricelevel = 20;
		theNPC.shop_specs.cursed_pricelevel = 3;
		theNPC.shop_specs.to_id_pricelevel = 5;
		// Identification is offered for the same single item class that the non-junk list names.
		theNPC.shop_specs.id_able_itemclasses = create_list (new string[] {"insignia"});
		theNPC.shop_specs.is_this_insignia_shop = true;

		// The plain item list is created but left empty. Every stock entry this method defines
		// goes into insigniavariants instead, in line with is_this_insignia_shop being true.
		theNPC.shop_specs.itemvariants = new List<Lootclass> ();



		// Each entry below pairs constructor arguments with an array of boost_wish values. The
		// first pitch-pipe entry uses the four-argument constructor, the other pitch-pipe entries
		// use five arguments with a leading 10, and all flute entries use five arguments with a
		// leading 20.
		theNPC.shop_specs.insigniavariants = new List<Insignialootclass> ();


//		<!--pitch pipes-->
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ( 367, "bard", 20, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish (80, "random", -1, 8, 13), new Insignialootclass.boost_wish (40, "any_med")}  ));
		// Shares 367 and "bard" with the entry above, but narrows the random range from 8–13 to
		// 4–9 and swaps any_med for any_small.
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ( 10, 367, "bard", 10, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish (80, "random", -1, 4, 9), new Insignialootclass.boost_wish (60, "any_small")}  ));

		// This entry and the next each carry a single wish at 90: one any_small, the other a
		// random 4–9.
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ( 10, 367, "bard", 40, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish (90, "any_small")}  ));
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ( 10, 367, "bard", 10, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish (90, "random", -1, 4, 9)}  ));

//		<!--full flutes-->
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ( 20, 367, "bard", 10, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish (50, "skill", 84, 10, 14), new Insignialootclass.boost_wish (100, "skill", 84, 10, 14), new Insignialootclass.boost_wish (20, "any_small")}  )); //strike>meaning
		// Each full-flute entry lists the same skill id twice, at 50 and at 100, both with the
		// range 10 to 14, then an any_small wish at 20. Only the skill id changes across these
		// seven lines, so both ids on a line must be changed together.
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ( 20, 367, "bard", 10, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish (50, "skill", 90, 10, 14), new Insignialootclass.boost_wish (100, "skill", 90, 10, 14), new Insignialootclass.boost_wish (20, "any_small")}  )); //inspiration
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ( 20, 367, "bard", 10, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish (50, "skill", 91, 10, 14), new Insignialootclass.boost_wish (100, "skill", 91, 10, 14), new Insignialootclass.boost_wish (20, "any_small")}  )); //tales

		// Skill ids 85, 92 and 86 follow the same two-wish pattern as the lines above.
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ( 20, 367, "bard", 10, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish (50, "skill", 85, 10, 14), new Insignialootclass.boost_wish (100, "skill", 85, 10, 14), new Insignialootclass.boost_wish (20, "any_small")}  )); //encourage
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ( 20, 367, "bard", 10, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish (50, "skill", 92, 10, 14), new Insignialootclass.boost_wish (100, "skill", 92, 10, 14), new Insignialootclass.boost_wish (20, "any_small")}  )); //fanfare
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ( 20, 367, "bard", 10, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish (50, "skill", 86, 10, 14), new Insignialootclass.boost_wish (100, "skill", 86, 10, 14), new Insignialootclass.boost_wish (20, "any_small")}  )); //applause

		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ( 20, 367, "bard", 10, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish (50, "skill", 89, 10, 14), new Insignialootclass.boost_wish (100, "skill", 89, 10, 14), new Insignialootclass.boost_wish (20, "any_small")}  )); //power spirit
		// Breaks the skill pattern: a single any_small wish at 70, with 30 in the fourth position
		// where the others have 10.
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ( 20, 367, "bard", 30, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish (70, "any_small")}  ));
		// An empty wish array, so this variant is defined with no boosts at all.
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ( 20, 367, "bard", 10, new Insignialootclass.boost_wish[] {}  ));



		//topics

		theNPC.topics = new List<NPCclass.topic> ();
		// The first-meeting and repeat greetings carry identical text and both offer the flutes
		// topic. Their third argument is true, while every other topic passes false.
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\nMay the earth grant you luck on your journey. Have you come in search of mystical instruments?" + "I craft beautiful flutes." + "\n\n"
		                                      , "flutes", 0));

		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\nMay the earth grant you luck on your journey. Have you come in search of mystical instruments?" + "I craft beautiful flutes." + "\n\n"
		                                      , "flutes", 0));

		// The trailing string-and-number pairs after the text name follow-up topics. Here flutes
		// is offered with 0, the same value the flutes topic is registered with below.
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "\nI have chosen to live a bardic life, but kept true to my druidic roots. I use ancient materials to make flutes of various mystical abilities." 
		                                      , "flutes", 0));
		                                      

		// No follow-up pairs come after this text, so the dialogue chain ends at this topic.
		theNPC.topics.Add (new NPCclass.topic ("flutes", 0, false, "\n\nThe best of all instruments." + "  Clear, sharp, inspiring." + "\n\n" 
		                                      ));



		theNPC.dontknow_topic_text = "\nCannot help you with ";
		theNPC.dontknow_person_text = "\nCannot help you with ";


		// This NPC has no quest hooks; the list is still created, just empty.
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();

		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();

		// A single trainer entry for skill 78. The inline labels mark 70 as the print-only price
		// and 140, twice that, as the material price.
		theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats (78/*skillid*/, false/*is_this_offense*/, 70/*lumpygold_print_only_for_this*/, 140/*lumpygold_for_material*/));


		theNPC.leader_for_a_guild = -1; // or roomnro or -1 = no.

		return theNPC;

	}


	public NPCclass give_map83_NPC1()
	{
		// Starts a new NPC in the shared theNPC member. An NPC built by an earlier give_ call
		// stays reachable only through the value that call returned.
		theNPC = new NPCclass ();
		theNPC.displayname = "Loherna";
		theNPC.appearance_if_never_spoken_to = "an old female archmage";
		theNPC.NPCpicid = 198;
		theNPC.happinessdisplayed = 1;
		// Set to 1, as in all five map 83 NPCs, where the map 82 NPC uses 0.
		theNPC.following_which_leader = 1;
//		----------------------

		//topics

		theNPC.topics = new List<NPCclass.topic> ();
		// Unlike the map 82 NPC, the first-meeting and repeat greetings here differ in text, and
		// neither one offers a follow-up topic.
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\nWelcome, adventurers. At last we meet. You have done so much for our cause." + "\n\n"
		                                      ));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\n\nWelcome again to our tower." + "\n\n\n"
		                                      ));

		// Offers three follow-ups. Parnosz is paired with 3 while tower and guild use 0.
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "I lead the council of the archmages. I will spare you the finer political details but you can see some of our work in the main tower right here." 
		                                      , "tower", 0, "guild", 0, "Parnosz", 3));
		                                      

		theNPC.topics.Add (new NPCclass.topic ("portals", 0, false, "In order to react swiftly to any disturbances we have opened some portals but they are strictly for archmages' use." 
		                                      ));

		// Leads on to portals, so the dialogue path runs job, tower, portals.
		theNPC.topics.Add (new NPCclass.topic ("tower", 0, false, "Feel free to discover the library and the insignia collection. But we cannot let you into the portal room or the other areas.", "portals", 0
		                                      ));

		theNPC.topics.Add (new NPCclass.topic ("guild", 0, false, "We archmages don't have a common path that would lead to accepting someone in our guild." + "\n\nMaybe in the future you will prove worthy for consideration."
		                                      ));

//		<!--Parnosz powers-->
		theNPC.topics.Add (new NPCclass.topic ("Parnosz", 0, false, "<Her behaviour changes. Instead of making you feel like an annoying tourist she now appears defensive>" + "\n\nYes, Parnosz did whatever he could." , "powers", 0
		                                      ));

		// Branches to safety and potential. Safety also points to potential, which leads to limits
		// and then to without, so both branches of this chain end at the without topic.
		theNPC.topics.Add (new NPCclass.topic ("powers", 0, false, "He tried to secure the wellbeing of the people placed under his guard. He granted you safety from death, and near limitless bodily potential.", "safety", 0, "potential", 0
		                                      ));

		theNPC.topics.Add (new NPCclass.topic ("safety", 0, false, "By embedding a part of his mind and magic in each of you, he could intervene when death was imminent. A very self-less and strenuous sacrifice.", "potential", 0
		                                      ));
		theNPC.topics.Add (new NPCclass.topic ("potential", 0, false, "Archmages find ways to overcome the natural limits of human ability. Speed, evasion, those things have limits.", "limits", 0
		                                      ));
		theNPC.topics.Add (new NPCclass.topic ("limits", 0, false, "As you became more experienced, your resistances and speed and evasion would have progressed without limit. Without his powers, such progress becomes ever more miniscule.", "without", 0
		                                      ));

		theNPC.topics.Add (new NPCclass.topic ("without", 0, false, "The path to break down those limits is long. Maybe in the future you will prove eligible to be taught in it. I have important matters to attend to now." 
		                                      ));



		// The topic and person fallbacks use the same wording here and in the other four map 83
		// NPCs.
		theNPC.dontknow_topic_text = "\nSomeone else may be better placed to talk about ";
		theNPC.dontknow_person_text = "\nSomeone else may be better placed to talk about ";


		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();

		// Hooked to the job topic: while quest 119 is open, asking about the job completes and
		// rewards it in one step.
		oneimpact = new NPCclass.quest_impact ("job", false/*quest_door_states_influences*/);
				oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[] {119/*Xianthun here*/});
				oneimpact.quests_this_completes = create_intlist (new int[] {119});
				oneimpact.quests_this_rewards = create_intlist (new int[] {119});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		// Same pattern for quest 93 on the powers topic, which this dialogue offers only from the
		// Parnosz topic.
		oneimpact = new NPCclass.quest_impact ("powers", false/*quest_door_states_influences*/);
				oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[] {93/*Parnosz here*/});
				oneimpact.quests_this_completes = create_intlist (new int[] {93});
				oneimpact.quests_this_rewards = create_intlist (new int[] {93});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();


		theNPC.leader_for_a_guild = -1; // or roomnro or -1 = no.

		return theNPC;

	}



	public NPCclass give_map83_NPC2()
	{
		theNPC = new NPCclass ();
		theNPC.displayname = "Merizar";
		theNPC.appearance_if_never_spoken_to = "a female archmage";
		theNPC.NPCpicid = 298;
		theNPC.happinessdisplayed = 2;
		theNPC.following_which_leader = 1;

		// The arena definition comes from a separate content class. No shop_specs is set on this
		// NPC, and its greetings, job and arena topics form the whole dialogue.
		theNPC.arena_specs = NPCarenacontent.give_map83_arena2 ();
//		----------------------

		//topics

		theNPC.topics = new List<NPCclass.topic> ();
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "Greetings adventurers. I have heard of your deeds and adventures. Do you want to try your might on some exotic magical beings?"
										, "arena", 0));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "Greetings again. Do you want to try your might on some exotic magical beings today?"
		                                      , "arena", 0));

		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "I study the conjuration and control of magical creatures. Officially for science, inofficially the arena fights are everyone's favourite lunchtime event." 
		                                      , "arena", 0));
		                                      

		// The arena topic lists no follow-ups, so every path through this dialogue ends here.
		theNPC.topics.Add (new NPCclass.topic ("arena", 0, false, "\nI can conjure magical beings in a controlled environment.\n"
		                                      ));

		theNPC.dontknow_topic_text = "\nSomeone else may be better placed to talk about ";
		theNPC.dontknow_person_text = "\nSomeone else may be better placed to talk about ";


		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();

		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();


		theNPC.leader_for_a_guild = -1; // or roomnro or -1 = no.

		return theNPC;

	}


	public NPCclass give_map83_NPC3()
	{
		theNPC = new NPCclass ();
		theNPC.displayname = "Poy";
		theNPC.appearance_if_never_spoken_to = "a happy archmage";
		theNPC.NPCpicid = 316;
		theNPC.happinessdisplayed = 3;
		theNPC.following_which_leader = 1;
//		----------------------

		theNPC.shop_specs = new NPCclass.shopstats ();
		theNPC.shop_specs.shop_active = true;
		// As in the map 82 shop, the shop picture copies the portrait id set above (316 here).
		theNPC.shop_specs.picid = theNPC.NPCpicid;
		theNPC.shop_specs.alignment = "all";

		theNPC.shop_specs.displayname = "Bound to Please";
		theNPC.shop_specs.description = "Poy sells a fine collection of insignia for archmages, wizards, and even some for mages.";

		// 510 + 300 evaluates to 810, longer than the 650 used by the map 82 shop.
		theNPC.shop_specs.time_for_one_item_to_disappear = 510+300; //810;
		theNPC.shop_specs.size_of_shopstock = 61;

		// Given as a plain number, unlike the summed values around it. At 1435 it is almost three
		// times the 505 of the map 82 flute shop.
		theNPC.shop_specs.general_sale_pricelevel = 1435;
		theNPC.shop_specs.general_buy_pricelevel = 48;
		theNPC.shop_specs.junk_buy_pricelevel = 10;
		theNPC.shop_specs.premium_buy_pricelevel = 55+5; //60
		theNPC.shop_specs.notjunk_itemclasses = create_list (new string[] {"insignia"});
		theNPC.shop_specs.premium_conditions  = create_list (new string[] {});
		theNPC.shop_specs.premium_prefix  = create_list (new string[] {});
		theNPC.shop_specs.premium_suffix  = create_list (new string[] {});

		theNPC.shop_specs.message_out_of_money = "Was always bound to cost you...";
		theNPC.shop_specs.message_thankyou_for_purchase = "\nYou won't regret it!\n";
		theNPC.shop_specs.message_when_identifying = "This is interesting, have a look now.";
		theNPC.shop_specs.message_accepting_sale_to_him = "\nNice.\n\n";

		theNPC.shop_specs.unid_pricelevel = 20;
		theNPC.shop_specs.cursed_pricelevel = 3;
		theNPC.shop_specs.to_id_pricelevel = 5;
		theNPC.shop_specs.id_able_itemclasses = create_list (new string[] {"insignia"});
		theNPC.shop_specs.is_this_insignia_shop = true;

		// Left empty like the map 82 shop. The eleven insignia entries below make up everything
		// this shop is given to stock.
		theNPC.shop_specs.itemvariants = new List<Lootclass> ();



		// Every entry here uses the three-argument constructor. All of them open with the same
		// three random wishes, at -1 with ranges 4–8, 6–10 and 9–13. They differ in class name,
		// material value and the trailing any_small, any_med and any_big wishes.
		theNPC.shop_specs.insigniavariants = new List<Insignialootclass> ();


		//<!--Mage, Mage, Mage-->


		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ( "mage", 10/*lumpygold_for_material*/, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish (100/*boost_percentage*/, "random", -1, 4, 8), new Insignialootclass.boost_wish (50/*boost_percentage*/, "random", -1, 6, 10), new Insignialootclass.boost_wish (20/*boost_percentage*/, "random", -1, 9, 13),
																																																																										  new Insignialootclass.boost_wish (100, "any_small"), new Insignialootclass.boost_wish (40, "any_small"), new Insignialootclass.boost_wish (15, "any_med")}  ));

		// Second mage tier: same random wishes as the first mage entry, with the middle trailing
		// wish raised from any_small to any_med.
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ( "mage", 10/*lumpygold_for_material*/, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish (100/*boost_percentage*/, "random", -1, 4, 8), new Insignialootclass.boost_wish (50/*boost_percentage*/, "random", -1, 6, 10), new Insignialootclass.boost_wish (20/*boost_percentage*/, "random", -1, 9, 13),
																																																																										  new Insignialootclass.boost_wish (100, "any_small"), new Insignialootclass.boost_wish (40, "any_med"), new Insignialootclass.boost_wish (15, "any_med")}  ));

		// Third tier drops to two trailing wishes: any_med at 100 and any_big at 40.
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ( "mage", 10/*lumpygold_for_material*/, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish (100/*boost_percentage*/, "random", -1, 4, 8), new Insignialootclass.boost_wish (50/*boost_percentage*/, "random", -1, 6, 10), new Insignialootclass.boost_wish (20/*boost_percentage*/, "random", -1, 9, 13),
																																																																										  new Insignialootclass.boost_wish (100, "any_med"), new Insignialootclass.boost_wish (40, "any_big")}  ));

		//wizards
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ( "wizard", 110/*lumpygold_for_material*/, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish (100/*boost_percentage*/, "random", -1, 4, 8), new Insignialootclass.boost_wish (50/*boost_percentage*/, "random", -1, 6, 10), new Insignialootclass.boost_wish (20/*boost_percentage*/, "random", -1, 9, 13),
																																																																											  new Insignialootclass.boost_wish (100, "any_small"), new Insignialootclass.boost_wish (40, "any_small"), new Insignialootclass.boost_wish (15, "any_med")}  ));

		// The wizard tiers repeat the three mage wish layouts exactly. Their material values are
		// 110, 80 and 60, falling as the trailing wishes grow.
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ( "wizard", 80/*lumpygold_for_material*/, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish (100/*boost_percentage*/, "random", -1, 4, 8), new Insignialootclass.boost_wish (50/*boost_percentage*/, "random", -1, 6, 10), new Insignialootclass.boost_wish (20/*boost_percentage*/, "random", -1, 9, 13),
																																																																										  new Insignialootclass.boost_wish (100, "any_small"), new Insignialootclass.boost_wish (40, "any_med"), new Insignialootclass.boost_wish (15, "any_med")}  ));

		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ( "wizard", 60/*lumpygold_for_material*/, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish (100/*boost_percentage*/, "random", -1, 4, 8), new Insignialootclass.boost_wish (50/*boost_percentage*/, "random", -1, 6, 10), new Insignialootclass.boost_wish (20/*boost_percentage*/, "random", -1, 9, 13),
																																																																										  new Insignialootclass.boost_wish (100, "any_med"), new Insignialootclass.boost_wish (40, "any_big")}  ));

		// The archmage tiers reuse the same three layouts at 170, 120 and 90.
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ( "archmage", 170/*lumpygold_for_material*/, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish (100/*boost_percentage*/, "random", -1, 4, 8), new Insignialootclass.boost_wish (50/*boost_percentage*/, "random", -1, 6, 10), new Insignialootclass.boost_wish (20/*boost_percentage*/, "random", -1, 9, 13),
																																																																											  new Insignialootclass.boost_wish (100, "any_small"), new Insignialootclass.boost_wish (40, "any_small"), new Insignialootclass.boost_wish (15, "any_med")}  ));

		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ( "archmage", 120/*lumpygold_for_material*/, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish (100/*boost_percentage*/, "random", -1, 4, 8), new Insignialootclass.boost_wish (50/*boost_percentage*/, "random", -1, 6, 10), new Insignialootclass.boost_wish (20/*boost_percentage*/, "random", -1, 9, 13),
																																																																											  new Insignialootclass.boost_wish (100, "any_small"), new Insignialootclass.boost_wish (40, "any_med"), new Insignialootclass.boost_wish (15, "any_med")}  ));

		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ( "archmage", 90/*lumpygold_for_material*/, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish (100/*boost_percentage*/, "random", -1, 4, 8), new Insignialootclass.boost_wish (50/*boost_percentage*/, "random", -1, 6, 10), new Insignialootclass.boost_wish (20/*boost_percentage*/, "random", -1, 9, 13),
																																																																										  new Insignialootclass.boost_wish (100, "any_med"), new Insignialootclass.boost_wish (40, "any_big")}  ));

		// A fourth archmage entry raises the second and third random wishes from 50 and 20 to 90
		// and 80, and any_big from 40 to 80, yet carries the low material value of 20.
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ( "archmage", 20/*lumpygold_for_material*/, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish (100/*boost_percentage*/, "random", -1, 4, 8), new Insignialootclass.boost_wish (90/*boost_percentage*/, "random", -1, 6, 10), new Insignialootclass.boost_wish (80/*boost_percentage*/, "random", -1, 9, 13),
																																																																										  new Insignialootclass.boost_wish (100, "any_med"), new Insignialootclass.boost_wish (80, "any_big")}  ));

		// The matching high-chance wizard entry has the same wishes with a material value of 5. It
		// sits after the archmage lines rather than with the other wizard entries.
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ( "wizard", 5/*lumpygold_for_material*/, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish (100/*boost_percentage*/, "random", -1, 4, 8), new Insignialootclass.boost_wish (90/*boost_percentage*/, "random", -1, 6, 10), new Insignialootclass.boost_wish (80/*boost_percentage*/, "random", -1, 9, 13),
																																																																										  new Insignialootclass.boost_wish (100, "any_med"), new Insignialootclass.boost_wish (80, "any_big")}  ));



		//topics

		theNPC.topics = new List<NPCclass.topic> ();
		// The greetings offer no follow-ups; only job points on, to the insignia topic.
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\nWelcome! Are you in need of a mage or wizard insignia?" + "\n\n"
		                                      ));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\n\n\nWelcome again!" + "\n\n\n"
		                                      ));

		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "I sell a fine collection of insignia for archmages, wizards, and even some for mages." 
		                                      , "insignia", 0));
		                                      

		theNPC.topics.Add (new NPCclass.topic ("insignia", 0, false, "A good spellcaster never stops searching for new spells and higher spell levels. Insignia are a good alternative to the good ol' spellbook grinding or purchasing."
		                                      ));

		theNPC.dontknow_topic_text = "\nSomeone else may be better placed to talk about ";
		theNPC.dontknow_person_text = "\nSomeone else may be better placed to talk about ";


		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();

		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();


		theNPC.leader_for_a_guild = -1; // or roomnro or -1 = no.

		return theNPC;

	}



	public NPCclass give_map83_NPC4()
	{
		theNPC = new NPCclass ();
		theNPC.displayname = "Vadegosr";
		theNPC.appearance_if_never_spoken_to = "a fancy archmage";
		theNPC.NPCpicid = 197;
		theNPC.happinessdisplayed = 3;
		theNPC.following_which_leader = 1;
//		----------------------
		//topics

		theNPC.topics = new List<NPCclass.topic> ();
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\n\nGreetings. I trust you find our tower impressive?" + "\n\n"
		                                      ));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\n\nGreetings." + "\n\n\n"
		                                      ));

		// The default chain runs job, portals, access, then Loherna, with the last one paired with
		// 3 instead of 0.
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "\nI specialise in teleportation and am the keymaster to all archmage portals.\n\n" 
										, "portals", 0));

		theNPC.topics.Add (new NPCclass.topic ("portals", 0, false, "We have established permanent portals to many convenient and strategic locations. Not an inexpensive task, but needed in order to react quickly to the appearance of evil hordes."
		                                      , "access", 0));

		theNPC.topics.Add (new NPCclass.topic ("access", 0, false, "Alas, our portals are for strict use for council matters. Loherna is not known for granting exceptions."
		                                      , "Loherna", 3));

		// No topic's follow-up list offers castle depth. It enters the dialogue through the quest
		// 184 hook on hello below, and its reply is replaced or acted on by the three castle depth
		// impacts, depending on the state of quests 183 and 184.
		theNPC.topics.Add (new NPCclass.topic ("castle depth", 0, false, "Ah, you saw the portal room in the castle depths. We don't need it active, but if you do, fine." + "  I have it activated right away."
		                                      ));

		// Registered with 3, the same value the access topic uses when it offers Loherna.
		theNPC.topics.Add (new NPCclass.topic ("Loherna", 3, false, "\nThe head of our council. Very driven and effective, a great leader for us." 
		                                      ));



		theNPC.dontknow_topic_text = "\nSomeone else may be better placed to talk about ";
		theNPC.dontknow_person_text = "\nSomeone else may be better placed to talk about ";


		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();

		// Once quest 184 is completed or rewarded, castle depth shows this fixed reply instead of
		// its default text.
		oneimpact = new NPCclass.quest_impact ("castle depth", false/*quest_door_states_influences*/);
				oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist (new int[] {184/*given from Xelidus*/});
				oneimpact.overriding_text_to_show = "I already activated that upon your request. It is on the left side, third from the door.";
		theNPC.quest_impacts_and_triggers.Add (oneimpact);




		// While quest 183 is open, the first-meeting greeting proposes access.
		// extra_topics_proposed and extra_topics_categories are filled in step, one category value
		// per proposed name.
		oneimpact = new NPCclass.quest_impact ("hellonew", false/*quest_door_states_influences*/);
				oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[] {183}); //Alexios here
				oneimpact.extra_topics_proposed = create_list (new string[] {"access"});
				oneimpact.extra_topics_categories = create_intlist (new int[] { 0 });
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		// The same hook for the repeat greeting, so access is proposed from either greeting while
		// 183 is open.
		oneimpact = new NPCclass.quest_impact ("hello", false/*quest_door_states_influences*/);
				oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[] {183});
				oneimpact.extra_topics_proposed = create_list (new string[] {"access"});
				oneimpact.extra_topics_categories = create_intlist (new int[] { 0 });
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		// A second hello hook keyed on quest 184. hellonew has no such hook, so among these hooks
		// only hello proposes castle depth.
		oneimpact = new NPCclass.quest_impact ("hello", false/*quest_door_states_influences*/);
				oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[] {184});
				oneimpact.extra_topics_proposed = create_list (new string[] {"castle depth"});
				oneimpact.extra_topics_categories = create_intlist (new int[] { 0 });
		theNPC.quest_impacts_and_triggers.Add (oneimpact);



		// With 183 completed or rewarded and 184 open, asking about castle depth completes and
		// rewards 184 together, and the topic's default text announces the activation.
		oneimpact = new NPCclass.quest_impact ("castle depth", false/*quest_door_states_influences*/);
				oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist (new int[] {183});
				oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[] {184});
				oneimpact.quests_this_completes = create_intlist (new int[] {184});
				oneimpact.quests_this_rewards = create_intlist (new int[] {184});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		// While 183 is neither completed nor rewarded, castle depth answers with the same refusal
		// the access topic uses by default.
		oneimpact = new NPCclass.quest_impact ("castle depth", false/*quest_door_states_influences*/);
				oneimpact.quests_that_are_requirements_to_be_NOT_completed_or_rewarded = create_intlist (new int[] {183});
				oneimpact.overriding_text_to_show = "Alas, our portals are for strict use for council matters. Loherna is not known for granting exceptions.";
		theNPC.quest_impacts_and_triggers.Add (oneimpact);






		// The access hooks split on the state of quest 183. Completed or rewarded gives this
		// confirmation text.
		oneimpact = new NPCclass.quest_impact ("access", false/*quest_door_states_influences*/);
				oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist (new int[] {183});
				oneimpact.overriding_text_to_show = "You have free access to this portal hall now, and to the portal rooms in the target locations.";
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		// Completed but not yet rewarded hands out the reward for 183 without setting an override
		// text.
		oneimpact = new NPCclass.quest_impact ("access", false/*quest_door_states_influences*/);
				oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist (new int[] {183});
				oneimpact.quests_this_rewards = create_intlist (new int[] {183});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);



		// Quest 183 is started from the repeat greeting, and only when 173 is open and 183 itself
		// is still ungiven.
		oneimpact = new NPCclass.quest_impact ("hello", false/*quest_door_states_influences*/);
				oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[] {173});
				oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist (new int[] {183});
				oneimpact.quests_this_starts = create_intlist (new int[] {183});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		// While 183 is open, asking about access completes and rewards it at once and replaces the
		// default refusal with this grant text. Together with the start hook above, the order is
		// hello first, then access.
		oneimpact = new NPCclass.quest_impact ("access", false/*quest_door_states_influences*/);
				oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[] {183});
				oneimpact.quests_this_completes = create_intlist (new int[] {183});
				oneimpact.quests_this_rewards = create_intlist (new int[] {183});
				oneimpact.overriding_text_to_show = "A great honour for you to be receiving this level of access. And trust. The portal rooms will now recognise you and let you in and out.\n<he makes way and steps inside the room>";
		theNPC.quest_impacts_and_triggers.Add (oneimpact);



		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();


		theNPC.leader_for_a_guild = -1; // or roomnro or -1 = no.

		return theNPC;

	}


	public NPCclass give_map83_NPC5()
	{
		theNPC = new NPCclass ();
		theNPC.displayname = "Miramy";
		theNPC.appearance_if_never_spoken_to = "an old archmage";
		theNPC.NPCpicid = 317;
		theNPC.happinessdisplayed = 2;
		theNPC.following_which_leader = 1;

		// The bookstore contents come from a separate content class. The greetings and the job
		// topic all offer books and lore.
		theNPC.bookstore_specs = NPCbookstorecontent.give_bookstore_for_map83_5 ();
//		----------------------
		//topics

		theNPC.topics = new List<NPCclass.topic> ();
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\n\nWelcome, seeker of knowledge." + "\n\n\n"
		                                     , "books", 0, "lore", 0));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\n\nWelcome again. Do you bring some new books for me?" + "\n\n"
		                                      , "books", 0, "lore", 0));

		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "\nI preserve and grow the arcane knowledge of this council, by collection, copying and distributing spell books." + "\n\n"
		                                      , "books", 0, "lore", 0));

		theNPC.topics.Add (new NPCclass.topic ("books", 0, false, "I can show you many spells. You can get a copy of a spell book in exchange for providing us something we have no copy of. We trade using swap points. For minor spells, gold will do." + "\n" 
		                                      ));

		// This lore topic is the dialogue side of the trainer entry added below.
		theNPC.topics.Add (new NPCclass.topic ("lore", 0, false, "Yes I can also train you in high magical lore, but my time is precious so a fair bit of gold is requested." + "\n" 
		                                      ));



		theNPC.dontknow_topic_text = "\nSomeone else may be better placed to talk about ";
		theNPC.dontknow_person_text = "\nSomeone else may be better placed to talk about ";


		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();


		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();

		// Trainer entry for skill 29. The inline labels put the print-only price at 99 and the
		// material price at 1800, far above the 140 of the map 82 trainer.
		theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats (29/*skillid*/, false/*is_this_offense*/, 99/*lumpygold_print_only_for_this*/, 1800/*lumpygold_for_material*/));


		theNPC.leader_for_a_guild = -1; // or roomnro or -1 = no.

		return theNPC;

	}




	//map83 end

}
