/*
 * Builds five fixed NPC definitions, two for map 69 and three for map 71. Each method fills a
 * fresh NPCclass with display data, dialogue topics, optional shop or trainer data and quest
 * triggers, then returns it. Every method writes into the shared theNPC member, and the map 71
 * ones also reuse the shared newtopic and oneimpact members, so each call replaces what the
 * previous one left there; callers should keep the returned reference rather than read theNPC
 * later. Wortas and Asquoar work as a pair on quests 116, 117 and 118, and the impact that offers
 * "YES", which in turn triggers the escort cinematic, needs all three completed or rewarded.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class NPCContentAddon
{

	/// <summary>
	/// Theagenes, a shopkeeper and trainer: the shop identifies only "unarmed" items, and all four
	/// stock entries are of class "unarmed". Four trainer entries are attached, while the quest
	/// list stays empty.
	/// </summary>
	public NPCclass give_map69_NPC36 ()
	{
		// Replaces the shared theNPC with a fresh object, so nothing from the previously built NPC
		// carries over into this one.
		theNPC = new NPCclass ();

		theNPC.displayname = "Theagenes";
		theNPC.appearance_if_never_spoken_to = "a swift, agile man";
		theNPC.NPCpicid = 308;  // male gallic fighter

		// the stats
		theNPC.happinessdisplayed = 3;
		theNPC.following_which_leader = 6;

		// define shop stats

		theNPC.shop_specs = new NPCclass.shopstats ();

		theNPC.shop_specs.shop_active = true;
		// Copies the NPC portrait id, so this line must stay after NPCpicid is assigned; changing
		// the NPC picture also changes the shop picture.
		theNPC.shop_specs.picid = theNPC.NPCpicid;
		theNPC.shop_specs.alignment = "all";
		theNPC.shop_specs.displayname = "The gentle touch";
		theNPC.shop_specs.description = "A shop for those that are hands on...";
		theNPC.shop_specs.time_for_one_item_to_disappear = 400;
		theNPC.shop_specs.size_of_shopstock = 34;
		theNPC.shop_specs.general_sale_pricelevel = 305;
		theNPC.shop_specs.general_buy_pricelevel = 46;
		theNPC.shop_specs.junk_buy_pricelevel = 16;
		theNPC.shop_specs.premium_buy_pricelevel = 70;
		theNPC.shop_specs.notjunk_itemclasses = new List<string> ();
		theNPC.shop_specs.premium_conditions = new List<string> ();
		theNPC.shop_specs.premium_prefix = new List<string> ();
		theNPC.shop_specs.premium_suffix = new List<string> ();
		theNPC.shop_specs.message_out_of_money = "My hands are bound ... not that it would change anything.";
		// The message strings carry their own leading and trailing newlines, so the spacing in the
		// shop dialogue comes from the text itself.
		theNPC.shop_specs.message_thankyou_for_purchase = "\nEnjoy!\n";
		theNPC.shop_specs.message_when_identifying = "Interesting thing, have a look.";
		theNPC.shop_specs.message_accepting_sale_to_him = "\nHere is your gold.\n\n";
		theNPC.shop_specs.unid_pricelevel = 19;
		theNPC.shop_specs.cursed_pricelevel = 6;
		theNPC.shop_specs.to_id_pricelevel = 6;

		// Identification is limited to the same "unarmed" class that every stock entry below uses.
		theNPC.shop_specs.id_able_itemclasses = new List<string> ();
		theNPC.shop_specs.id_able_itemclasses.Add ("unarmed");

		// regular shop items or quest item specs
		theNPC.shop_specs.itemvariants = new List<Lootclass> ();
		// The entries come in two pairs that share an item id and class. Within a pair they differ
		// only in the quality string ("good nonblank nonornate" versus "very good") and in the two
		// larger numbers (225 and 33300 versus 1325 and 93300); every other argument is identical
		// across all four.
		theNPC.shop_specs.itemvariants.Add (new Lootclass (398, "unarmed", "any", "good nonblank nonornate", "random", "random", "all", 225, 33300, 20)); // random magic gloves
		theNPC.shop_specs.itemvariants.Add (new Lootclass (398, "unarmed", "any", "very good", "random", "random", "all", 1325, 93300, 20)); // random exceptional magic gloves
		theNPC.shop_specs.itemvariants.Add (new Lootclass (399, "unarmed", "any", "good nonblank nonornate", "random", "random", "all", 225, 33300, 20)); // random magic boots
		theNPC.shop_specs.itemvariants.Add (new Lootclass (399, "unarmed", "any", "very good", "random", "random", "all", 1325, 93300, 20)); // random exceptional magic boots

		theNPC.topics = new List<NPCclass.topic> ();

		// Every NPC in this file defines both "hellonew" and "hello", and the third constructor
		// argument is true only on those two greetings. Quest impacts and flow-on lists refer to
		// topics by these tags.
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\nWelcome. Are you here to train your unarmed combat skills?\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\nWelcome back. Care for some training now?\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "\nI specialise in unarmed combat. And related accessories...\n\n"));

		// Both fallback texts are the same open phrase ending in a trailing space, not a complete
		// sentence.
		theNPC.dontknow_topic_text = "\n<He just grunts as you mention ";
		theNPC.dontknow_person_text = "\n<He just grunts as you mention ";

		// quests
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();

		// trainer
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();
		// Four trainer entries, all with false as the second argument and 115 as the last; only
		// the first and third arguments vary between them.
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (1, false, 85, 115));
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (39, false, 80, 115));
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (20, false, 90, 115));
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (27, false, 80, 115));

		// guilds
		theNPC.leader_for_a_guild = -1;

		// Returns the object still held in theNPC; the next give_ call points theNPC at a new
		// object and does not touch this one.
		return theNPC;

	}

	/// <summary>
	/// SKLIRO TRAGOUDI runs an insignia shop: the regular item list stays empty and all stock comes
	/// from seven insignia variants. "insignia" is marked both as not-junk and as identifiable, and
	/// there are no trainer entries or quests.
	/// </summary>
	public NPCclass give_map69_NPC37 ()
	{
		theNPC = new NPCclass ();

		theNPC.displayname = "SKLIRO TRAGOUDI";
		theNPC.appearance_if_never_spoken_to = "a bard merchant";
		theNPC.NPCpicid = 20;  // elf bard

		// the stats
		theNPC.happinessdisplayed = 2;
		theNPC.following_which_leader = 0;

		// define shop stats

		theNPC.shop_specs = new NPCclass.shopstats ();

		theNPC.shop_specs.shop_active = true;
		// The shop portrait follows the NPC portrait, the same way as in Theagenes's shop.
		theNPC.shop_specs.picid = theNPC.NPCpicid;
		theNPC.shop_specs.alignment = "all";
		theNPC.shop_specs.displayname = "Instruments of the World";
		theNPC.shop_specs.description = "An impressive array of instruments.";
		theNPC.shop_specs.time_for_one_item_to_disappear = 450;
		theNPC.shop_specs.size_of_shopstock = 111;
		theNPC.shop_specs.general_sale_pricelevel = 795;
		theNPC.shop_specs.general_buy_pricelevel = 48;
		theNPC.shop_specs.junk_buy_pricelevel = 10;
		theNPC.shop_specs.premium_buy_pricelevel = 60;
		theNPC.shop_specs.notjunk_itemclasses = new List<string> ();
		// This is the only NPC in the file with a non-empty notjunk list.
		theNPC.shop_specs.notjunk_itemclasses.Add ("insignia");
		theNPC.shop_specs.premium_conditions = new List<string> ();
		theNPC.shop_specs.premium_prefix = new List<string> ();
		theNPC.shop_specs.premium_suffix = new List<string> ();
		theNPC.shop_specs.message_out_of_money = "Clearly you do not appreciate what this item is...";
		theNPC.shop_specs.message_thankyou_for_purchase = "\nYou won't regret it.\n";
		theNPC.shop_specs.message_when_identifying = "This is interesting, have a look now.";
		theNPC.shop_specs.message_accepting_sale_to_him = "\nWell done.\n\n";
		theNPC.shop_specs.unid_pricelevel = 20;
		theNPC.shop_specs.cursed_pricelevel = 3;
		theNPC.shop_specs.to_id_pricelevel = 5;
		theNPC.shop_specs.id_able_itemclasses = new List<string> ();
		theNPC.shop_specs.id_able_itemclasses.Add ("insignia");

		// Marks the shop as an insignia shop, which matches the empty itemvariants list and the
		// insigniavariants list filled below.
		theNPC.shop_specs.is_this_insignia_shop = true;

		// regular shop items or quest item specs
		theNPC.shop_specs.itemvariants = new List<Lootclass> ();

		// quest insignia items
		theNPC.shop_specs.insigniavariants = new List<Insignialootclass> ();

		// The first six variants share the five-argument form with "bard" and 10 and differ in the
		// second number and in their skill entries. Every boost list in this shop ends with a 20
		// "any_small" entry after its skill entries.
		theNPC.shop_specs.insigniavariants.Add (new Insignialootclass (4, 380, "bard", 10, new Insignialootclass.boost_wish[] {
			new Insignialootclass.boost_wish (50, "skill", 84, 10, 14), // crypt_lore
			new Insignialootclass.boost_wish (50, "skill", 85, 10, 14), // fantocidi_lore
			new Insignialootclass.boost_wish (50, "skill", 91, 10, 14), // lves_lore
			new Insignialootclass.boost_wish (50, "skill", 93, 10, 14), // orcs_lore
			new Insignialootclass.boost_wish (50, "skill", 94, 10, 14), // vorgais_lore
			new Insignialootclass.boost_wish (50, "skill", 96, 10, 14), // trolls_lore
			new Insignialootclass.boost_wish (20, "any_small")
		}));

		theNPC.shop_specs.insigniavariants.Add (new Insignialootclass (4, 360, "bard", 10, new Insignialootclass.boost_wish[] {
			new Insignialootclass.boost_wish (50, "skill", 82, 10, 14), // bear_lore
			new Insignialootclass.boost_wish (50, "skill", 85, 10, 14), // fantocidi_lore
			new Insignialootclass.boost_wish (50, "skill", 94, 10, 14), // undead_lore
			new Insignialootclass.boost_wish (50, "skill", 95, 10, 14), // volcano_lore
			new Insignialootclass.boost_wish (50, "skill", 95, 10, 14), // trolls_lore
			new Insignialootclass.boost_wish (50, "skill", 97, 10, 14), // winters_lore
			new Insignialootclass.boost_wish (20, "any_small")
		}));

		theNPC.shop_specs.insigniavariants.Add (new Insignialootclass (4, 367, "bard", 10, new Insignialootclass.boost_wish[] {
			new Insignialootclass.boost_wish (50, "skill", 84, 10, 14), // crypt_lore
			new Insignialootclass.boost_wish (50, "skill", 90, 10, 14), // giants_lore
			new Insignialootclass.boost_wish (50, "skill", 91, 10, 14), // lves_lore
			new Insignialootclass.boost_wish (50, "skill", 85, 10, 14), // fantocidi_lore
			new Insignialootclass.boost_wish (50, "skill", 92, 10, 14), // trolls_lore
			new Insignialootclass.boost_wish (50, "skill", 86, 10, 14), // goblins_lore
			new Insignialootclass.boost_wish (50, "skill", 89, 10, 14), // sartassians_lore
			new Insignialootclass.boost_wish (20, "any_small")
		}));

		theNPC.shop_specs.insigniavariants.Add (new Insignialootclass (4, 369, "bard", 10, new Insignialootclass.boost_wish[] {
			new Insignialootclass.boost_wish (50, "skill", 82, 10, 14), // bear_lore
			new Insignialootclass.boost_wish (50, "skill", 83, 10, 14), // insect_lore
			new Insignialootclass.boost_wish (50, "skill", 88, 10, 14), // tower_lore
			new Insignialootclass.boost_wish (50, "skill", 85, 10, 14), // fantocidi_lore
			new Insignialootclass.boost_wish (50, "skill", 90, 10, 14), // ogres_lore
			new Insignialootclass.boost_wish (50, "skill", 93, 10, 14), // orcs_lore
			new Insignialootclass.boost_wish (50, "skill", 87, 10, 14), // cyclopses_lore
			new Insignialootclass.boost_wish (20, "any_small")
		}));

		// Unlike its neighbours, this variant gives each of its ten skill entries 30 instead of
		// 50.
		theNPC.shop_specs.insigniavariants.Add (new Insignialootclass (4, 381, "bard", 10, new Insignialootclass.boost_wish[] {
			new Insignialootclass.boost_wish (30, "skill", 82, 10, 14), // bear_lore
			new Insignialootclass.boost_wish (30, "skill", 83, 10, 14), // insect_lore
			new Insignialootclass.boost_wish (30, "skill", 88, 10, 14), // tower_lore
			new Insignialootclass.boost_wish (30, "skill", 85, 10, 14), // fantocidi_lore
			new Insignialootclass.boost_wish (30, "skill", 92, 10, 14), // trolls_lore
			new Insignialootclass.boost_wish (30, "skill", 86, 10, 14), // goblins_lore
			new Insignialootclass.boost_wish (30, "skill", 89, 10, 14), // sartassians_lore
			new Insignialootclass.boost_wish (30, "skill", 93, 10, 14), // orcs_lore
			new Insignialootclass.boost_wish (30, "skill", 94, 10, 14), // vorgais_lore
			new Insignialootclass.boost_wish (30, "skill", 95, 10, 14), // frost_lore
			new Insignialootclass.boost_wish (20, "any_small")
		}));

		// The only variant whose skill entries end in 10, 10 instead of 10, 14.
		theNPC.shop_specs.insigniavariants.Add (new Insignialootclass (4, 368, "bard", 10, new Insignialootclass.boost_wish[] {
			new Insignialootclass.boost_wish (50, "skill", 88, 10, 10), // tower_lore
			new Insignialootclass.boost_wish (50, "skill", 82, 10, 10), // bear_lore
			new Insignialootclass.boost_wish (50, "skill", 85, 10, 10), // fantocidi_lore
			new Insignialootclass.boost_wish (50, "skill", 92, 10, 10), // trolls_lore
			new Insignialootclass.boost_wish (50, "skill", 87, 10, 10), // cyclopses_lore
			new Insignialootclass.boost_wish (20, "any_small")
		}));

		// Uses the four-argument constructor form, without the second number the other variants
		// carry. It has the longest list: skill ids 74 to 79 with 5 each, then every id from 82 to
		// 97 with 20 each.
		theNPC.shop_specs.insigniavariants.Add (new Insignialootclass (-1, "bard", 3, new Insignialootclass.boost_wish[] {
			new Insignialootclass.boost_wish (5, "skill", 74, 10, 14), // slash_expert
			new Insignialootclass.boost_wish (5, "skill", 75, 10, 14), // polearm_expert
			new Insignialootclass.boost_wish (5, "skill", 76, 10, 14), // cleave_expert
			new Insignialootclass.boost_wish (5, "skill", 77, 10, 14), // hafted_expert
			new Insignialootclass.boost_wish (5, "skill", 78, 10, 14), // pierce_expert
			new Insignialootclass.boost_wish (5, "skill", 79, 10, 14), // multiple_expert
			new Insignialootclass.boost_wish (20, "skill", 82, 10, 14), // bear_lore
			new Insignialootclass.boost_wish (20, "skill", 83, 10, 14), // insect_lore
			new Insignialootclass.boost_wish (20, "skill", 84, 10, 14), // crypt_lore
				new Insignialootclass.boost_wish (20, "skill", 85, 10, 14), // fantocidi_lore
				new Insignialootclass.boost_wish (20, "skill", 86, 10, 14), // goblins_lore
				new Insignialootclass.boost_wish (20, "skill", 87, 10, 14), // cyclopses_lore
				new Insignialootclass.boost_wish (20, "skill", 88, 10, 14), // tower_lore
				new Insignialootclass.boost_wish (20, "skill", 89, 10, 14), // sartassians_lore
				new Insignialootclass.boost_wish (20, "skill", 90, 10, 14), // ogres_lore
				new Insignialootclass.boost_wish (20, "skill", 91, 10, 14), // lves_lore
				new Insignialootclass.boost_wish (20, "skill", 92, 10, 14), // trolls_lore
				new Insignialootclass.boost_wish (20, "skill", 93, 10, 14), // orcs_lore
				new Insignialootclass.boost_wish (20, "skill", 94, 10, 14), // vorgais_lore
				new Insignialootclass.boost_wish (20, "skill", 95, 10, 14), // frost_lore
				new Insignialootclass.boost_wish (20, "skill", 96, 10, 14), // trolls_lore
				new Insignialootclass.boost_wish (20, "skill", 97, 10, 14), // winters_lore
				new Insignialootclass.boost_wish (20, "any_small")
			}));


		// topics spoken about
		theNPC.topics = new List<NPCclass.topic> ();

		// After the text, the arguments come in tag and category pairs naming follow-on topics.
		// "instruments" with 0 and "bards" with 2 match the categories those topics are defined
		// with below, so rename or recategorise both sides together.
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\n\nWelcome, friends, to my humble shop.\n\nI trade in the most amazing instruments from all over the realm. Come, have a look...", "instruments", 0, "bards", 2));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\nGreat to see you again.\n\nAre you in search of a nice instrument?\n\n", "instruments", 0));
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "I make instruments, sell instruments, buy instruments.  I just love them. I am a bard myself as well, but just a humble one.", "bards", 2));
		theNPC.topics.Add (new NPCclass.topic ("bards", 2, false, "Clearly the most thought after profession. Although 'thought after' sometimes means people chasing you to give you a good whacking on the head. After all, not everyone has a good musical taste.", "instruments", 0));
		// "instruments" has no follow-on pairs, so both the greeting chain and the "bards" chain
		// end here.
		theNPC.topics.Add (new NPCclass.topic ("instruments", 0, false, "Bards are a composite of three influences: their past, their basic powers, and their instrument powers. Getting drunk is quite important, although I personally focus on the instruments."));

		// what to say when no topic matches and we are sent to no_topic_category
		theNPC.dontknow_topic_text = "\nDon't waste my thoughts on ";
		theNPC.dontknow_person_text = "\nDon't waste my thoughts on ";

		// guilds
		theNPC.leader_for_a_guild = -1;

		// quests
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();

		// trainer
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();

		return theNPC;

	}

	// an NPC for map 71 is created through code
	public NPCclass give_map71_NPC2 ()
	{
		// A guard with dialogue only: no shop_specs is assigned and the trainer and quest lists
		// stay empty. The single flow-on leads from "job" to "portals" in category 2.
		theNPC = new NPCclass ();

		theNPC.displayname = "a junior guard";
		theNPC.appearance_if_never_spoken_to = "a junior guard";
		theNPC.NPCpicid = 110;  // guard

		// the stats
		theNPC.happinessdisplayed = 2;
		theNPC.following_which_leader = 1;


		// topics spoken about
		theNPC.topics = new List<NPCclass.topic> ();

		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\nGreetings!\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\nGreetings!\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "I guard the camp and go on patrol with the veteran guards. Dangerous but absolutely necessary. So many portals with enemies spawning, and it just never stops.", "portals", 2));
		theNPC.topics.Add (new NPCclass.topic ("portals", 2, false, "For many years now evil beings spawn and seek to cause destruction. You came through a different type of portal but we thought it just meant there would be even worse enemies awaiting us."));


		// what to say when no topic matches and we are sent to no_topic_category
		theNPC.dontknow_topic_text = "\nKnow nothing about ";
		// This guard and Asquoar use different topic and person fallbacks; the other three NPCs
		// use the same text for both.
		theNPC.dontknow_person_text = "\nNothing I can say about ";

		// quests
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();

		// trainer
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();

		// guilds
		theNPC.leader_for_a_guild = -1;


		return theNPC;

	}

	public NPCclass give_map71_NPC3 ()
	{
		// Wortas: the dialogue and quest impacts that drive quests 116, 117 and 118 and end in the
		// escort cinematic.
		theNPC = new NPCclass ();

		theNPC.displayname = "Wortas";
		theNPC.appearance_if_never_spoken_to = "a battleworn warrior";
		theNPC.NPCpicid = 46;  // Norse Female with Axe

		// the stats
		theNPC.happinessdisplayed = 2;
		theNPC.following_which_leader = 1;


		// topics spoken about
		theNPC.topics = new List<NPCclass.topic> ();

		// Both greetings lead to "patrols" and "Parnosz". "patrols" opens the chain that reaches
		// "portals", whose impact rewards 116, and the "Parnosz" impact rewards 117.
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\nWelcome back. I never thought I would see you again. As hard as it is to believe, you have may have even more questions than I do. Once I explained things to you we will leave for the castle.", "patrols", 0, "Parnosz", 3));

		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\nG'day mates. Once I explained things to you we will leave for the castle.", "patrols", 0, "Parnosz", 3));
		// Built field by field instead of through the constructor. flowon_topic_tags and
		// flowon_topic_category are index-aligned lists, here holding a single "patrols" with
		// category 0.
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "job";
		newtopic.category = 0;
		newtopic.displaytext = "I am leading this patrol team. We get information from the archmages about portals that are opened, which means some evil mobs have landed that we need to track down.  Been doing these patrols more or less for years now.";
		newtopic.flowon_topic_tags = new List<string> () { "patrols" };
		newtopic.flowon_topic_category = new List<int> () { 0 };
		theNPC.topics.Add (newtopic);

		// Each topic in this chain names the next: patrols to hell, hell to detect, detect to
		// portals. "portals" then branches to "Parnosz" in category 3 and "evil" in category 0.
		theNPC.topics.Add (new NPCclass.topic ("patrols", 0, false, "When you went down the chasm there was a big offensive to track down all the winged creatures and take them out.  Which we managed. But a few days later all hell broke loose.", "hell", 0));
		theNPC.topics.Add (new NPCclass.topic ("hell", 0, false, "First, we did not know where the new enemies were coming from. We tracked them down regardless though.  Then they grew stronger and stronger, and the archmages had to develop ever greater counter measures. They can also now detect intruders.", "detect", 0));
		theNPC.topics.Add (new NPCclass.topic ("detect", 0, false, "The archmages found a way to detect and delay the portals that the enemy uses to send their troops here. Your portal was also detected, although it was a different type which left us wondering.", "portals", 0));
		theNPC.topics.Add (new NPCclass.topic ("portals", 0, false, "They appear with a great thunderous flash, and usually bring fierce evil creatures with them. Over time they seem to grow ever stronger as well. We all wish Parnosz was around to give us guidance.", "Parnosz", 3, "evil", 0));
		theNPC.topics.Add (new NPCclass.topic ("evil", 0, false, "They grow ever stronger. We seem doomed, even with the powerful things the archmages keep conjuring up. I long for Parnosz' guidance in all this.", "Parnosz", 3));
		// Flows on to "leave", whose shown text is replaced by one of the "leave" quest impacts
		// below, depending on quest state.
		theNPC.topics.Add (new NPCclass.topic ("Parnosz", 3, false, "He mysteriously fell into a coma just a few days after you vanished, and a day before the new attacks started. He has been taken to the castle with the elven high priest taking care of him. I am not sure if he could be safely woken up to talk to you, but you should try.", "leave", 0));

		// No topic names "YES" as a flow-on. It is offered only through the "leave" impact that
		// requires 116, 117 and 118 to be completed or rewarded, and its own impact starts the
		// cinematic.
		theNPC.topics.Add (new NPCclass.topic ("YES", 0, false, "\n\nLet's go then.\n\n\n\n"));

		// Asquoar's "Parnosz" topic flows to this same tag. This NPC gives its own answers along
		// the same category 3 chain through "warden" to "archmages".
		theNPC.topics.Add (new NPCclass.topic ("Lord Aldrich", 3, false, "<he sighs>\n\nUnfortunately, he succumbed to the pressure of the archmages and stepped down. He is now leading military missions in the mountains.", "warden", 3));
		theNPC.topics.Add (new NPCclass.topic ("warden", 3, false, "Chosen by the archmages, he does their bidding. They seem to know how to deal with this evil menace but I don't consider them good leaders.", "archmages", 3));
		theNPC.topics.Add (new NPCclass.topic ("archmages", 3, false, "Power hungry is what I would call them. They seem to know how to deal with this evil menace but I don't consider them good leaders."));

		theNPC.topics.Add (new NPCclass.topic ("leave", 0, false, "We will head to the castle when we have talked about all the essential things you need to know. About Parnosz, and the portals we keep watching out for."));


		// what to say when no topic matches and we are sent to no_topic_category
		theNPC.dontknow_topic_text = "\nNo opinion about ";
		theNPC.dontknow_person_text = "\nNo opinion about ";

		// quests
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();

		// Fires on the first greeting only while 116 has never been given, and starts all three
		// quests at once.
		oneimpact = new NPCclass.quest_impact ("hellonew", false);
		oneimpact.quests_that_are_requirements_to_be_ungiven = new List<int> () { 116 };
		oneimpact.quests_this_starts = new List<int> () { 116, 117, 118 };
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		// On later greetings, once all three quests are completed or rewarded, "leave" in category
		// 0 is proposed as an extra topic.
		oneimpact = new NPCclass.quest_impact ("hello", false);
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = new List<int> () { 116, 117, 118 };
		oneimpact.extra_topics_proposed = new List <string> () { "leave" };
		oneimpact.extra_topics_categories = new List <int> () { 0 };
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		// The four "leave" impacts differ in their requirements, text and proposals. With all
		// three quests done, one offers "YES"; with 118 open, one points to Asquoar, who rewards
		// it; with 116 open, one proposes "portals"; with 117 open, one proposes "Parnosz".
		// Several can hold at once, for example right after the first greeting, when all three
		// quests are open.
		oneimpact = new NPCclass.quest_impact ("leave", false);
		oneimpact.overriding_text_to_show = "Ok, I think you are up to speed now and ready to face what you will see in the castle. Are you ready to leave this place now?\n\n";
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = new List<int> () { 116, 117, 118 };
		oneimpact.extra_topics_proposed = new List <string> () { "YES" };
		oneimpact.extra_topics_categories = new List <int> () { 0 };
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		oneimpact = new NPCclass.quest_impact ("leave", false);
		oneimpact.overriding_text_to_show = "I think Asquoar also wants to talk to you.  We will head to the castle after.\n\n";
		oneimpact.quests_that_are_requirements_to_be_open = new List<int> () { 118 };
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		oneimpact = new NPCclass.quest_impact ("leave", false);
		oneimpact.overriding_text_to_show = "We will head to the castle when we have talked about all the essential things you need to know.\n\n";
		oneimpact.quests_that_are_requirements_to_be_open = new List<int> () { 116 };
		oneimpact.extra_topics_proposed = new List <string> () { "portals" };
		oneimpact.extra_topics_categories = new List <int> () { 0 };
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		oneimpact = new NPCclass.quest_impact ("leave", false);
		oneimpact.overriding_text_to_show = "We will head to the castle when we have talked about all the essential things you need to know.\n\n";
		oneimpact.quests_that_are_requirements_to_be_open = new List<int> () { 117 };
		oneimpact.extra_topics_proposed = new List <string> () { "Parnosz" };
		oneimpact.extra_topics_categories = new List <int> () { 3 };
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		// Rewards 116 only while it is UNrewarded, so reaching "portals" again after the reward
		// does nothing further through this impact.
		oneimpact = new NPCclass.quest_impact ("portals", false);
		oneimpact.quests_that_are_requirements_to_be_UNrewarded = new List<int> () { 116 };
		oneimpact.quests_this_rewards = new List<int> () { 116 };
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		// Has no requirement on 117 itself. Whenever this topic is reached while 110 is still
		// ungiven, it rewards 117 and starts 110 at the same time.
		oneimpact = new NPCclass.quest_impact ("Parnosz", false);
		oneimpact.quests_that_are_requirements_to_be_ungiven = new List<int> () { 110 };
		oneimpact.quests_this_starts = new List<int> () { 110 };
		oneimpact.quests_this_rewards = new List<int> () { 117 };
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		// Reaching "YES" sets the cinematic flag with the type "escort to castle".
		oneimpact = new NPCclass.quest_impact ("YES", false);
		oneimpact.triggers_cinematics = true;
		oneimpact.cinematic_type = "escort to castle";
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		// trainer
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();

		// guilds
		theNPC.leader_for_a_guild = -1;


		return theNPC;

	}

	public NPCclass give_map71_NPC4 ()
	{
		// Asquoar, a trainer who shares quest 118 with Wortas: her first greeting starts it if it
		// was never given, and her "archmages" topic rewards it.
		theNPC = new NPCclass ();

		theNPC.displayname = "Asquoar";
		theNPC.appearance_if_never_spoken_to = "a cleric";
		theNPC.NPCpicid = 40;  // Norse Female with Sword

		// the stats
		theNPC.happinessdisplayed = 2;
		theNPC.following_which_leader = 1;


		// topics spoken about
		theNPC.topics = new List<NPCclass.topic> ();

		// Both greetings flow to "Parnosz" in category 3, matching that topic's definition below.
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\nA true blessing to have you back. We feared the worst.\n\n", "Parnosz", 3));

		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\nGood to see you again.\n\n", "Parnosz", 3));

		// Two flow-ons whose lists stay index-aligned: "Parnosz" with 3 and "undead" with 0,
		// matching those topics' own categories.
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "job";
		newtopic.category = 0;
		newtopic.displaytext = "I am putting my cleric abilities into service here with the patrol, fighting the evil that is descending on our land.";
		newtopic.flowon_topic_tags = new List<string> () { "Parnosz", "undead" };
		newtopic.flowon_topic_category = new List<int> () { 3, 0 };
		theNPC.topics.Add (newtopic);

		// Leads to "Lord Aldrich", from which the category 3 chain runs through "warden" to
		// "archmages", the topic that carries two of the quest impacts below.
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "Parnosz";
		newtopic.category = 3;
		newtopic.displaytext = "The elf high priest kept him in a coma for years in order to keep him alive. He is under an evil spell for sure. Very dark times we live in. And you also wouldn't know about Lord Aldrich yet.";
		newtopic.flowon_topic_tags = new List<string> () { "Lord Aldrich" };
		newtopic.flowon_topic_category = new List<int> () { 3 };
		theNPC.topics.Add (newtopic);

		theNPC.topics.Add (new NPCclass.topic ("Lord Aldrich", 3, false, "Lord Aldrich was blamed for the evil onslaught continuing. The archmages insisted that a warden be put in place until this is over, and that they be in charge for now. They have been relentlessly fighting this war.", "warden", 3));
		theNPC.topics.Add (new NPCclass.topic ("warden", 3, false, "A proper servant of the law, but not very inspiring if you ask me. The decisions are really made by the archmages now.", "archmages", 3));
		theNPC.topics.Add (new NPCclass.topic ("archmages", 3, false, "You will meet them soon enough I suspect. Given how curious your return is they will surely want to see you in person."));
		theNPC.topics.Add (new NPCclass.topic ("undead", 0, false, "The evil keeps growing... for many years now. The archmages have to derive ever greater spells, and the priests help us with blessed weapons. The smith has some. And I can maybe help you with training.", "Parnosz", 3));

		// what to say when no topic matches and we are sent to no_topic_category
		theNPC.dontknow_topic_text = "\nI am not familiar with ";
		theNPC.dontknow_person_text = "\nI am not aware of anything interesting to do with ";

		// quests
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();

		// Two impacts share "archmages": with 118 open it rewards 118, and with 119 ungiven it
		// starts 119. Both can hold at once, for example with 118 open and 119 never given.
		oneimpact = new NPCclass.quest_impact ("archmages", false);
		oneimpact.quests_that_are_requirements_to_be_open = new List<int> () { 118 };
		oneimpact.quests_this_rewards = new List<int> () { 118 };
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		oneimpact = new NPCclass.quest_impact ("archmages", false);
		oneimpact.quests_that_are_requirements_to_be_ungiven = new List<int> () { 119 };
		oneimpact.quests_this_starts = new List<int> () { 119 };
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		// Starts 118 on the first greeting only if it was never given. This covers the case where
		// the player reaches Asquoar before Wortas's first greeting has started it.
		oneimpact = new NPCclass.quest_impact ("hellonew", false);
		oneimpact.quests_that_are_requirements_to_be_ungiven = new List<int> () { 118 };
		oneimpact.quests_this_starts = new List<int> () { 118 };
		theNPC.quest_impacts_and_triggers.Add (oneimpact);


		// trainer
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();
		// Three trainer entries, each with false as the second argument; unlike Theagenes's
		// entries, the last argument varies (36, 200, 88).
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (28, false, 72, 36));
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (52, false, 30, 200));
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (25, false, 52, 88));

		// guilds
		theNPC.leader_for_a_guild = -1;


		// Returns this NPC; the next give_ call replaces theNPC, newtopic and oneimpact with new
		// objects and does not alter this one.
		return theNPC;

	}



}
