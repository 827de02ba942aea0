/*
 * Builds five NPC definitions, one per method, and returns each as a filled-in NPCclass: identity
 * and picture numbers first, then whatever shop, enhancer, topic, quest-impact and trainer data
 * that NPC has. Every method writes into the shared theNPC field and uses the newtopic and
 * oneimpact fields as scratch while filling lists, so the returned object is also what theNPC
 * holds until the next give_ call replaces it. Topics link to one another by tag: flow-on lists
 * and trailing constructor arguments name tags defined in the same NPC, each paired with a number
 * equal to that target topic's own category. Within each method, NPCpicid has to be set before the
 * shop block, because the shop copies it.
 */
using UnityEngine;
using System.Collections.Generic;

// This file allows storing NPCs as long methods.
// Not pretty to do it this way but we also don't need to look at them much...
public partial class NPCContentAddon
{
	/// <summary>
	/// Builds the dwarven smith: a shop with a broad stock, a short topic chain and no trainers or
	/// quest impacts.
	/// </summary>
	public NPCclass give_map71_NPC5 ()
	{
		// Starting from a fresh instance means nothing set by an earlier give_ call carries into
		// this NPC. Callers should keep the returned reference, because the next give_ call
		// overwrites theNPC.
		theNPC = new NPCclass (); 
		theNPC.displayname = "Toropp";
		theNPC.appearance_if_never_spoken_to = "a dwarven smith";
		theNPC.NPCpicid = 234;
		theNPC.happinessdisplayed = 1;
		theNPC.following_which_leader = 1;

		theNPC.shop_specs = new NPCclass.shopstats ();
		theNPC.shop_specs.shop_active = true;
		// The shop reuses the NPC's own picture number, so this line depends on NPCpicid being
		// assigned above it; moving it earlier would copy whatever value the field held at that
		// point.
		theNPC.shop_specs.picid = theNPC.NPCpicid;
		theNPC.shop_specs.alignment = "all";
		theNPC.shop_specs.displayname = "Port-A-Shop";
		theNPC.shop_specs.description = "The Port-A-Shop is an in-the-field smithy and shop for all those things you need while at war.";
		theNPC.shop_specs.time_for_one_item_to_disappear = 136;
		theNPC.shop_specs.size_of_shopstock = 139;
		theNPC.shop_specs.general_sale_pricelevel = 220;
		theNPC.shop_specs.general_buy_pricelevel = 40;
		theNPC.shop_specs.junk_buy_pricelevel = 16;
		theNPC.shop_specs.premium_buy_pricelevel = 60;
		// This list and id_able_itemclasses further down are independent: this one has "insignia"
		// but not "unarmed" or "offhand", and the other is the reverse. Adding a class to one does
		// not add it to the other.
		theNPC.shop_specs.notjunk_itemclasses = create_list ("1h blade", "2h blade", "1h blunt", "2h blunt", "staff", "2h axe", "ranged", "shield", "armor", "cape", "helm", "gloves", "belt", "boots", "amulet", "ring", "insignia");
		// The three premium lists are left empty here. Toryan's shop, by contrast, fills
		// premium_conditions with the wood names its loot variants use.
		theNPC.shop_specs.premium_conditions = create_list ();
		theNPC.shop_specs.premium_prefix = create_list ();
		theNPC.shop_specs.premium_suffix = create_list ();
		theNPC.shop_specs.message_out_of_money = "\nIt's war, but gold is gold.\n\n";
		theNPC.shop_specs.message_thankyou_for_purchase = "\nThanks.\n\n";
		theNPC.shop_specs.message_when_identifying = "I have seen one of these before, have a look now.";
		theNPC.shop_specs.message_accepting_sale_to_him = "\nDeal.\n\n";
		theNPC.shop_specs.unid_pricelevel = 10;
		theNPC.shop_specs.cursed_pricelevel = 1;
		theNPC.shop_specs.to_id_pricelevel = 3;
		theNPC.shop_specs.id_able_itemclasses = create_list ("1h blade", "2h blade", "1h blunt", "2h blunt", "staff", "2h axe", "ranged", "shield", "armor", "cape", "helm", "gloves", "belt", "boots", "amulet", "ring", "unarmed", "offhand");
		// The list starts empty, and each Add appends one variant in the order written.
		theNPC.shop_specs.itemvariants = new List<Lootclass> ();
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "random", "any", "random", "random", "random", "all", 70, 1400, 3));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "random", "any", "good", "random", "random", "all", 350, 3900, 60));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "random", "any", "good", "random", "random", "all", 1450, 14900, 60));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "random", "any", "good", "random", "random", "all", 2550, 84900, 30));
		// This entry matches the one above except for the third argument, "wa" instead of "any".
		// The same pairing recurs below for the "of holiness" and "of purity" melee variants.
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "random", "wa", "good", "random", "random", "all", 2550, 84900, 30));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "melee weapons and staff", "any", "good", "random", "of holiness", "all", 3550, 84900, 40));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "melee weapons and staff", "wa", "good", "random", "of holiness", "all", 3550, 84900, 20));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "melee weapons and staff", "any", "good", "random", "of purity", "all", 3550, 84900, 30));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "melee weapons and staff", "wa", "good", "random", "of purity", "all", 2550, 84900, 10));
		// This is the only variant here limited to "ranged"; all the others are "random" or "melee
		// weapons and staff".
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "ranged", "any", "good", "random", "of holiness", "all", 3550, 84900, 20));

		// Only the two greeting entries pass true as the third constructor argument; every other
		// topic in this file passes false.
		theNPC.topics = new List<NPCclass.topic> ();
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\n\nGreetings.\n\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\n\nHello again.\n\n\n\n"));
		// Each block starts from a new topic, so no field set for the previous topic carries over
		// into this one.
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "job";
		newtopic.category = 0;
		newtopic.displaytext = "\nI carry weapons and armor to help all these lads stay on top of this war.\n\n";
		// Flow-on tags and categories are parallel lists matched by index. Here index 0 pairs
		// "craft" with 0, which is the category the "craft" topic gets two lines down.
		newtopic.flowon_topic_tags = create_list ("craft");
		newtopic.flowon_topic_category = create_intlist (0);
		theNPC.topics.Add (newtopic);
		// The trailing "city", 0 follows the same tag-and-category pairing as the flow-on lists.
		// "city" is defined in the next block with category 0.
		theNPC.topics.Add (new NPCclass.topic ("craft", 0, false, "No, I would need a proper forge and anvil to do that. I wish I were back at the dwarven city, they do fine craftsmanship indeed!", "city", 0));
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "city";
		newtopic.category = 0;
		newtopic.displaytext = "\nThey are not far from here, follow the path into the mountain, you can't miss it. Worth a visit even if you don't want to buy awesome stuff.\n\n";
		// Empty lists are assigned explicitly for a topic that leads nowhere, rather than left to
		// whatever the constructor sets.
		newtopic.flowon_topic_tags = create_list ();
		newtopic.flowon_topic_category = create_intlist ();
		theNPC.topics.Add (newtopic);
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "Lord Aldrich";
		// Category 3 is used throughout this file for topics named after people: "Lord Aldrich",
		// "warden", "Teente" and "Zalaan". Both of these person topics share the same text.
		newtopic.category = 3;
		newtopic.displaytext = "\n<he just grunts and adjusts his belt>\n\n\n";
		newtopic.flowon_topic_tags = create_list ();
		newtopic.flowon_topic_category = create_intlist ();
		theNPC.topics.Add (newtopic);
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "warden";
		newtopic.category = 3;
		newtopic.displaytext = "\n<he just grunts and adjusts his belt>\n\n\n";
		newtopic.flowon_topic_tags = create_list ();
		newtopic.flowon_topic_category = create_intlist ();
		theNPC.topics.Add (newtopic);
		// Both texts stop mid-sentence with a trailing space.
		theNPC.dontknow_topic_text = "\nWhy would I care about ";
		theNPC.dontknow_person_text = "\nWhy would I care about ";
		// Both lists are assigned even when nothing is added to them, so every NPC built here gets
		// a list in these two fields.
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();
		
		// Every method here assigns -1 as its last step before returning.
		theNPC.leader_for_a_guild = -1;		
		return theNPC;
	}

	/// <summary>
	/// Builds the farmer. No shop_specs is assigned, so that field keeps whatever NPCclass starts
	/// it with.
	/// </summary>
	public NPCclass give_map71_NPC6 ()
	{
		theNPC = new NPCclass (); 
		theNPC.displayname = "Desdelho";
		theNPC.appearance_if_never_spoken_to = "a farmer";
		theNPC.NPCpicid = 39;
		theNPC.happinessdisplayed = 1;
		theNPC.following_which_leader = 1;

		theNPC.topics = new List<NPCclass.topic> ();
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\n\nGreetings.\n\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\n\nHello again.\n\n\n\n"));
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "job";
		newtopic.category = 0;
		newtopic.displaytext = "\nI used to run this as a farm and sell food in the river city up north. Now I can barely produce enough to keep the troops here going.\n\n";
		// "troops" is paired with category 0, the category given to its topic on the line after
		// this block.
		newtopic.flowon_topic_tags = create_list ("troops");
		newtopic.flowon_topic_category = create_intlist (0);
		theNPC.topics.Add (newtopic);
		theNPC.topics.Add (new NPCclass.topic ("troops", 0, false, "They stay here to be quick to react to sightings. I don't like this existence but if they weren't here I would probably have to evacuate"));
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "Lord Aldrich";
		newtopic.category = 3;
		newtopic.displaytext = "\nWas fair and just, and also not too hasty jumping into wars.\n\n\n";
		// This links to "warden" with category 3, matching the category of the "warden" block that
		// follows.
		newtopic.flowon_topic_tags = create_list ("warden");
		newtopic.flowon_topic_category = create_intlist (3);
		theNPC.topics.Add (newtopic);
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "warden";
		newtopic.category = 3;
		newtopic.displaytext = "\nIsn't in the way of the archmages, I think that is what qualified him for the job if you ask me.\n\n\n";
		newtopic.flowon_topic_tags = create_list ();
		newtopic.flowon_topic_category = create_intlist ();
		theNPC.topics.Add (newtopic);
		theNPC.dontknow_topic_text = "\nWhy would I care about ";
		theNPC.dontknow_person_text = "\nWhy would I care about ";
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();
		
		theNPC.leader_for_a_guild = -1;		
		return theNPC;
	}

	/// <summary>
	/// Builds the bowmaker, the only NPC in this file with all three of a shop, an enhancer and
	/// trainer entries.
	/// </summary>
	public NPCclass give_map73_NPC1 ()
	{
		theNPC = new NPCclass (); 
		theNPC.displayname = "Toryan";
		theNPC.appearance_if_never_spoken_to = "a bowmaker";
		theNPC.NPCpicid = 13;
		theNPC.happinessdisplayed = 3;
		theNPC.following_which_leader = 2;
		
		theNPC.shop_specs = new NPCclass.shopstats ();
		theNPC.shop_specs.shop_active = true;
		theNPC.shop_specs.picid = theNPC.NPCpicid;
		theNPC.shop_specs.alignment = "all";
		theNPC.shop_specs.displayname = "The Bowtique (owner: Toryan)";
		theNPC.shop_specs.description = "In the Bowtique you can find fine bows, or sell the same, or enhance yours.";
		theNPC.shop_specs.time_for_one_item_to_disappear = 250;
		theNPC.shop_specs.size_of_shopstock = 35;
		theNPC.shop_specs.general_sale_pricelevel = 220;
		theNPC.shop_specs.general_buy_pricelevel = 22;
		theNPC.shop_specs.junk_buy_pricelevel = 3;
		theNPC.shop_specs.premium_buy_pricelevel = 70;
		theNPC.shop_specs.notjunk_itemclasses = create_list ("ranged");
		// These two names also appear as the fourth Lootclass argument in the numbered variants
		// below, and in the "fine bows" topic text.
		theNPC.shop_specs.premium_conditions = create_list ("ashwood", "oakwood");
		theNPC.shop_specs.premium_prefix = create_list ();
		theNPC.shop_specs.premium_suffix = create_list ();
		theNPC.shop_specs.message_out_of_money = "\nSorry no rainchecks.\n\n";
		theNPC.shop_specs.message_thankyou_for_purchase = "\nYou will be very pleased.\n\n";
		theNPC.shop_specs.message_when_identifying = "I have seen one of these before, have a look now.";
		theNPC.shop_specs.message_accepting_sale_to_him = "\nYou are welcome.\n\n";
		theNPC.shop_specs.unid_pricelevel = 10;
		theNPC.shop_specs.cursed_pricelevel = 1;
		theNPC.shop_specs.to_id_pricelevel = 2;
		theNPC.shop_specs.id_able_itemclasses = create_list ("ranged");
		theNPC.shop_specs.itemvariants = new List<Lootclass> ();
		// The two unnumbered variants come first, followed by pairs for ids 123 to 132.
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "ranged", "any", "good", "random", "random", "all", 50, 900, 300));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "ranged", "any", "random", "random", "random", "all", 50, 4900, 200));
		// Each id from 123 to 132 appears twice, first with "ashwood" and last argument 3, then
		// with "oakwood" and last argument 1. In every pair the oakwood eighth argument is the
		// higher one. For example, 128 has 6900 against 14900.
		theNPC.shop_specs.itemvariants.Add (new Lootclass (123, "ranged", "any", "ashwood", "random", "random", "all", 150, 3900, 3));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (123, "ranged", "any", "oakwood", "random", "random", "all", 150, 4900, 1));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (124, "ranged", "any", "ashwood", "random", "random", "all", 150, 3900, 3));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (124, "ranged", "any", "oakwood", "random", "random", "all", 150, 4900, 1));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (125, "ranged", "any", "ashwood", "random", "random", "all", 150, 4900, 3));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (125, "ranged", "any", "oakwood", "random", "random", "all", 150, 5900, 1));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (126, "ranged", "any", "ashwood", "random", "random", "all", 150, 5900, 3));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (126, "ranged", "any", "oakwood", "random", "random", "all", 150, 6900, 1));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (127, "ranged", "any", "ashwood", "random", "random", "all", 150, 6900, 3));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (127, "ranged", "any", "oakwood", "random", "random", "all", 150, 7900, 1));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (128, "ranged", "any", "ashwood", "random", "random", "all", 150, 6900, 3));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (128, "ranged", "any", "oakwood", "random", "random", "all", 150, 14900, 1));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (129, "ranged", "any", "ashwood", "random", "random", "all", 150, 8900, 3));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (129, "ranged", "any", "oakwood", "random", "random", "all", 150, 18900, 1));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (130, "ranged", "any", "ashwood", "random", "random", "all", 150, 3900, 3));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (130, "ranged", "any", "oakwood", "random", "random", "all", 150, 4900, 1));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (131, "ranged", "any", "ashwood", "random", "random", "all", 150, 4900, 3));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (131, "ranged", "any", "oakwood", "random", "random", "all", 150, 5900, 1));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (132, "ranged", "any", "ashwood", "random", "random", "all", 150, 5900, 3));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (132, "ranged", "any", "oakwood", "random", "random", "all", 150, 7900, 1));
		// A final unnumbered "good" variant is appended after all the wood pairs.
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "ranged", "any", "good", "random", "random", "all", 250, 5900, 20));
		
		theNPC.enhance_specs = new NPCclass.enhancerstats ();
		theNPC.enhance_specs.enhancing_active = true;
		// Unlike the shop's picid, this is a fixed number and is not copied from NPCpicid.
		theNPC.enhance_specs.picid = 2;
		theNPC.enhance_specs.displayname = "BOWMAKER'S BACK ROOM";
		theNPC.enhance_specs.description = "THE BOW YOUR BOW COULD BE LIKE.";
		theNPC.enhance_specs.enhancements = new List<NPCclass.enhancement> ();
		// All three enhancements pass "ranged" as the third argument, the same single class this
		// shop stocks and identifies.
		theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement ("RANGED ACCURACY", 1, "ranged", 0, 1, -1, 460, 0, 0, 0, 0, 0, create_list ("acc@8")));
		theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement ("RANGED IMPACT", 1, "ranged", 1, 0, -1, 780, 0, 0, 0, 0, 0, create_list ("phys@9")));
		theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement ("RANGED RADIUS", 1, "ranged", 1, 0, -1, 640, 0, 0, 0, 0, 0, create_list ("range@1")));
	
		theNPC.topics = new List<NPCclass.topic> ();
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "I am Toryan.  Never seen your faces before around here.  Looking to make an impression from afar?  You have come to the right place."));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\nHi again. What are you after?\n\n"));
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "job";
		newtopic.category = 0;
		newtopic.displaytext = "\nI am a maker, collector and user of fine bows.  Fancy one?\n";
		// There are two tags and two categories, and the lists must stay equal in length so that
		// each tag keeps its category at the same index.
		newtopic.flowon_topic_tags = create_list ("user", "fine bows");
		newtopic.flowon_topic_category = create_intlist (0, 0);
		theNPC.topics.Add (newtopic);
		// This chains to "wood", which is defined on the next line with category 0.
		theNPC.topics.Add (new NPCclass.topic ("fine bows", 0, false, "If you ever come across ashwood or oakwood bows I will offer you a good price for them.  So hard to get that kind of wood nowadays.", "wood", 0));
		theNPC.topics.Add (new NPCclass.topic ("wood", 0, false, "Very hard to get good wood nowadays, too many mutant creatures roaming around."));
		theNPC.topics.Add (new NPCclass.topic ("Teente", 3, false, "\nTop honcho here. Likes ranged weapons, frequent customer of mine.\n\n"));
		// The text prompts TRAIN, which is backed by the trainer list filled at the end of this
		// method. The trailing pair chains on to "craft".
		theNPC.topics.Add (new NPCclass.topic ("user", 0, false, "I am a marksman. I can train you in the use of a bow as well as general perception.\n\n<click TRAIN below>", "craft", 0));
		// The CRAFT prompt is backed by the enhance_specs block above, so the text and that block
		// should change together.
		theNPC.topics.Add (new NPCclass.topic ("craft", 0, false, "I can make bows better, but it is time consuming, and any enhancement is permanent and I personally can't give an item an enhancement beyond their first. Choose wisely...\n\n<click CRAFT below>"));
		theNPC.topics.Add (new NPCclass.topic ("Lord Aldrich", 3, false, "\nYou are very far away from where that name matters.\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("evil forces", 1, false, "\nWhat do you mean, evil forces?  Like, orcs?\n"));
		theNPC.dontknow_topic_text = "\nNot an expert on ";
		theNPC.dontknow_person_text = "\nNot an expert on ";
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();
		// Two trainer entries are added; the TRAIN prompt in the "user" topic relies on this list
		// having entries.
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (8, false, 58, 40));
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (10, false, 52, 18));
		
		theNPC.leader_for_a_guild = -1;		
		return theNPC;
	}

	/// <summary>
	/// Builds the leader figure. This NPC has no shop and no trainers, but has two quest impacts
	/// that unlock the "ally" topic.
	/// </summary>
	public NPCclass give_map73_NPC2 ()
	{
		theNPC = new NPCclass (); 
		theNPC.displayname = "Teente";
		theNPC.appearance_if_never_spoken_to = "a street smart figure";
		theNPC.NPCpicid = 27;
		theNPC.happinessdisplayed = 2;
		theNPC.following_which_leader = 0;
		
		theNPC.topics = new List<NPCclass.topic> ();
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "Hohoho, look what the tide washed ashore AGAIN. The funky bunch is back.\n\n"));
		// Two trailing tag-and-category pairs follow the text. Both "leave" and "dark orcs" are
		// defined below with category 0.
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "Still got business here? Well, what will it be then? You can go after the new orcs if you are man enough ... OR do you want to LEAVE?\n\n", "leave", 0, "dark orcs", 0));
		theNPC.topics.Add (new NPCclass.topic ("Teente", 3, false, "That is my name, thanks for reminding me. Anything else important I can help you with??"));
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "job";
		newtopic.category = 0;
		newtopic.displaytext = "A job?  Don't have a job.  I just make sure supply meets demand.  And pays me a toll along the way.";
		newtopic.flowon_topic_tags = create_list ("supply");
		newtopic.flowon_topic_category = create_intlist (0);
		theNPC.topics.Add (newtopic);
		theNPC.topics.Add (new NPCclass.topic ("supply", 0, false, "You want it, I get it. If you can afford it. And find it worth it.  Gosh, I think I ran out of 'it's there."));
		theNPC.topics.Add (new NPCclass.topic ("Order", 0, false, "I find the abscence of order a much more appealing economic environment.\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("leave", 0, false, "Fine. Talk to Jordon the sailor in the east he will get youa boat back.\n\n"));
		// This chains to "dark orcs", as the "hello" greeting also does.
		theNPC.topics.Add (new NPCclass.topic ("deed", 1, false, "\nThose were the good times, yes. Now we have DARK orcs. Fierce creatures.\n\n", "dark orcs", 0));
		theNPC.topics.Add (new NPCclass.topic ("dark orcs", 0, false, "A few years ago things got worse here. Everything west started to get corrupted. There is definitely a new evil in the old lich' tower ruins, and after some time someone bred a new type of orcs where they used to have their huts."));
		// This topic is not referenced by any flow-on here. It is named only by the quest impacts
		// at the end of this method.
		theNPC.topics.Add (new NPCclass.topic ("ally", 0, false, "Fighting, me? For the greater good? Far away? With risk? For free?\n\nLet me use my detailed adventure checklist ... just one sec ... that is a ... NO, NO, NO, NO and ... NO.\nIt's a NO. But I know someone weird enough to consider it. Artelas, the son of the carpenter. He is ... gifted."));
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "ORB";
		newtopic.category = 1;
		newtopic.displaytext = "That thing? You got it 6 years ago I heard, you have to get over things in life that bother you...";
		theNPC.topics.Add (newtopic);
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "satchel";
		newtopic.category = 1;
		newtopic.displaytext = "Wow, you got good memory. Well, he gets one every now and then from us, in exchange we can cut down a tree or two up there.";
		theNPC.topics.Add (newtopic);
		theNPC.topics.Add (new NPCclass.topic ("Zalaan", 3, false, "Quiet fellow living in solitude. You can find him at the northern tip of the east coast of the island."));
		theNPC.topics.Add (new NPCclass.topic ("Lord Aldrich", 3, false, "<Teente looks annoyed>\n\nWhy do you conjure up foul memories?"));
		theNPC.topics.Add (new NPCclass.topic ("evil forces", 1, false, "\nEvil forces? Like a hellish bowel movement?\n\n"));
		theNPC.dontknow_topic_text = "\nDon't waste thoughts on ";
		theNPC.dontknow_person_text = "\nDon't waste thoughts on ";
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();
		// The two impacts are keyed by the two greeting tags, so both greetings carry the same
		// requirement and the same extra topic. The oneimpact field is renewed before each set of
		// assignments, just as newtopic is.
		oneimpact = new NPCclass.quest_impact ("hellonew", false);
		// Each requirement list holds the single value 173, the same in both impacts here and in
		// Farakk's.
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (173);
		oneimpact.extra_topics_proposed = create_list ("ally");
		// This is parallel to extra_topics_proposed: "ally" at index 0 gets 0, its own category
		// from the topic definition.
		oneimpact.extra_topics_categories = create_intlist (0);
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		oneimpact = new NPCclass.quest_impact ("hello", false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (173);
		oneimpact.extra_topics_proposed = create_list ("ally");
		oneimpact.extra_topics_categories = create_intlist (0);
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();
		
		theNPC.leader_for_a_guild = -1;		
		return theNPC;
	}


	/// <summary>
	/// Builds the rogue: a small shop of offhand items, a topic chain that advertises both the shop
	/// and training, and six trainer entries.
	/// </summary>
	public NPCclass give_map73_NPC3 ()
	{
		theNPC = new NPCclass (); 
		theNPC.displayname = "Farakk";
		theNPC.appearance_if_never_spoken_to = "a fierce looking rogue";
		theNPC.NPCpicid = 108;
		theNPC.happinessdisplayed = 1;
		theNPC.following_which_leader = 2;

		theNPC.shop_specs = new NPCclass.shopstats ();
		theNPC.shop_specs.shop_active = true;
		theNPC.shop_specs.picid = theNPC.NPCpicid;
		theNPC.shop_specs.alignment = "all";
		theNPC.shop_specs.displayname = "The Off-chance (owner: Farakk)";
		theNPC.shop_specs.description = "A rare instance of someone selling and specialising in offhand items.";
		theNPC.shop_specs.time_for_one_item_to_disappear = 450;
		// This shop's stock and sale values differ from the other two shops here, but the same
		// field set is filled in the same order.
		theNPC.shop_specs.size_of_shopstock = 6;
		theNPC.shop_specs.general_sale_pricelevel = 520;
		theNPC.shop_specs.general_buy_pricelevel = 22;
		theNPC.shop_specs.junk_buy_pricelevel = 3;
		theNPC.shop_specs.premium_buy_pricelevel = 70;
		// The sellable and identifiable lists both contain only "offhand", matching every loot
		// variant below.
		theNPC.shop_specs.notjunk_itemclasses = create_list ("offhand");
		theNPC.shop_specs.premium_conditions = create_list ();
		theNPC.shop_specs.premium_prefix = create_list ();
		theNPC.shop_specs.premium_suffix = create_list ();
		theNPC.shop_specs.message_out_of_money = "\nNo money? Puff off.\n\n";
		theNPC.shop_specs.message_thankyou_for_purchase = "\nIt will pay off quickly.\n\n";
		theNPC.shop_specs.message_when_identifying = "I have seen one of these before, have a look now.";
		theNPC.shop_specs.message_accepting_sale_to_him = "\nCool.\n\n";
		theNPC.shop_specs.unid_pricelevel = 10;
		theNPC.shop_specs.cursed_pricelevel = 1;
		theNPC.shop_specs.to_id_pricelevel = 2;
		theNPC.shop_specs.id_able_itemclasses = create_list ("offhand");
		theNPC.shop_specs.itemvariants = new List<Lootclass> ();
		// All three variants share every argument except the first and the last. The unnumbered
		// one ends in 300, and ids 394 and 395 end in 200.
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "offhand", "any", "random", "random", "random", "all", 50, 1900, 300));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (394, "offhand", "any", "random", "random", "random", "all", 50, 1900, 200));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (395, "offhand", "any", "random", "random", "random", "all", 50, 1900, 200));
		
		theNPC.topics = new List<NPCclass.topic> ();
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\n<the rogue just grunts>\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\n<the rogue just grunts>\n\n"));
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "job";
		newtopic.category = 0;
		newtopic.displaytext = "Whatever Teente needs, the boss gets. No man or lock will stand in my way. Got the tools of the trade if you know what I mean.\n";
		// There are four tags and four categories. "Teente" takes 3, matching its person topic
		// below, and the other three take 0.
		newtopic.flowon_topic_tags = create_list ("Teente", "man", "lock", "tools");
		newtopic.flowon_topic_category = create_intlist (3, 0, 0, 0);
		theNPC.topics.Add (newtopic);
		theNPC.topics.Add (new NPCclass.topic ("Teente", 3, false, "\nBest referred to as 'boss'.\n\n"));
		// Both "lock" and "man" prompt TRAIN and "tools" prompts SHOP, so the trainer list and
		// shop_specs must stay non-empty for these prompts to lead anywhere.
		theNPC.topics.Add (new NPCclass.topic ("lock", 0, false, "You keen to pick some locks yourself? For the right price I show you how it is done.\n\n<click TRAIN below>"));
		theNPC.topics.Add (new NPCclass.topic ("tools", 0, false, "As a rogue, I don't like two-handed weapons. But I also don't like shields. I prefer an offhand weapon. They are rare to find, but I can sell you some for the right price.\n\n<click SHOP below>"));
		theNPC.topics.Add (new NPCclass.topic ("man", 0, false, "Have killed many men, monsters, ghost and whatever else comes in my way. Some don't even see me coming. If you want to learn a thing about sneaking and sprinting just let your gold purse talk to me.\n\n<click TRAIN below>"));
		theNPC.topics.Add (new NPCclass.topic ("Zalaan", 3, false, "Weird old man he is.\n\n<he looks slightly concerned as he seems to recall something from his past>"));
		theNPC.topics.Add (new NPCclass.topic ("Lord Aldrich", 3, false, "\n<he just snorts disapprovingly>\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("evil forces", 1, false, "\nYou a preacher or something?\n\n\n"));
		// This is reached only through the quest impacts below, which mirror Teente's: the same
		// greeting tags, the same requirement value and the same proposed "ally" topic.
		theNPC.topics.Add (new NPCclass.topic ("ally", 0, false, "<You explain the challenge ahead>\n\n<He just stares at you, flipping a coin over and over>\n\n\n<finally, he laughs it off>"));
		theNPC.dontknow_topic_text = "\nDon't give a damn about ";
		theNPC.dontknow_person_text = "\nDon't give a damn about ";
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();
		oneimpact = new NPCclass.quest_impact ("hellonew", false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (173);
		oneimpact.extra_topics_proposed = create_list ("ally");
		oneimpact.extra_topics_categories = create_intlist (0);
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		oneimpact = new NPCclass.quest_impact ("hello", false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (173);
		oneimpact.extra_topics_proposed = create_list ("ally");
		oneimpact.extra_topics_categories = create_intlist (0);
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();
		// Six trainer entries are added, each with false as the second argument.
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (30, false, 55, 31));
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (22, false, 50, 22));
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (11, false, 52, 23));
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (39, false, 60, 26));
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (42, false, 42, 56));
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (45, false, 40, 50));
		
		theNPC.leader_for_a_guild = -1;		
		return theNPC;
	}
}
