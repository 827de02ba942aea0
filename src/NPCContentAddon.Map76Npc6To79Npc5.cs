/*
 * Builds the dialogue and service data for eight non-player characters, one factory method each,
 * and does nothing beyond filling objects. Each method follows the same order. It creates a fresh
 * NPCclass in the shared theNPC field and sets identity and display fields. It may then attach a
 * shop, arena or blessing service, adds topics, the fallback texts, quest impacts and trainer
 * entries, and returns that same object. The shared fields theNPC, oneimpact and newtopic are
 * overwritten on every call, so callers must keep the returned reference rather than read the
 * field later. In every method, each flow-on tag and each quest impact tag names a topic defined
 * in that same method.
 */
using System.Collections.Generic;

public partial class NPCContentAddon {


/// <summary>
/// Bridge guard. The topic texts below are the defaults, and the impacts further down supply
/// overriding_text_to_show for job and hello, each gated on quest 110.
/// </summary>
public NPCclass give_map76_NPC6() {
    // Each call assigns a new object to the shared field, so an object returned by an earlier call
    // is not touched by this one.
    theNPC = new NPCclass ();
	theNPC.displayname = "an imperial guard";
	theNPC.appearance_if_never_spoken_to = "an imperial guard";
	theNPC.NPCpicid = 52;
	theNPC.happinessdisplayed = 1;
    theNPC.following_which_leader = 3;

    theNPC.topics = new List<NPCclass.topic> ();
    // The third constructor argument is true only on the two greeting topics, hellonew and hello,
    // in every method of this file.
    theNPC.topics.Add ( new NPCclass.topic ( "hellonew", 0, true, "\nGreetings.\n\n\n")) ;
    theNPC.topics.Add ( new NPCclass.topic ( "hello", 0, true, "\nGreetings.\n\n\n")) ;
    theNPC.topics.Add ( new NPCclass.topic ( "job", 0, false, "I guard this bridge to the castle. We let very few through to keep things simple. The warden has said that you are not yet to leave the castle. Something to do with the archmage in the chambers.")) ;
	// Both fallback strings end with a trailing space and have no closing text, so they read as
	// the start of a sentence.
	theNPC.dontknow_topic_text = "\nI can't comment on ";
	theNPC.dontknow_person_text = "\nI can't comment on ";

	theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();
	// Every quest_impact in this file passes false as its second argument.
	oneimpact = new NPCclass.quest_impact ("job", false);
	// Once quest 110 is completed or rewarded, the job reply swaps to the free-to-pass text that
	// points at the LEAVE button.
	oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist (new int[] {110});
	oneimpact.overriding_text_to_show = "I guard this bridge to the castle. We let very few through to keep things simple. The warden has just advised me that you are free to pass.\n\n<click the LEAVE button in map mode>";
	theNPC.quest_impacts_and_triggers.Add (oneimpact);
	oneimpact = new NPCclass.quest_impact ("hello", false);
	oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist (new int[] {110});
	oneimpact.overriding_text_to_show = "\nGreetings. The warden has advised me that you are free to pass.\n\n";
	theNPC.quest_impacts_and_triggers.Add (oneimpact);
	oneimpact = new NPCclass.quest_impact ("hello", false);
	oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist (new int[] {110});
	oneimpact.overriding_text_to_show = "\nGreetings. The warden has just advised me that you are free to pass.\n\n";
	theNPC.quest_impacts_and_triggers.Add (oneimpact);
	
    // The trainer list is allocated but left empty. leader_for_a_guild is -1 here, as in every
    // method except the bard (20) and the priest (15).
    theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();
    theNPC.leader_for_a_guild = -1;
        
    return theNPC;
}


/// <summary>
/// Gnome thief with no quest impacts and three trainer entries. Its job topic flows on to coins and
/// train.
/// </summary>
public NPCclass give_map76_NPC7() {
    theNPC = new NPCclass ();
	theNPC.displayname = "Snerphy";
	theNPC.appearance_if_never_spoken_to = "a gnome thief";
	theNPC.NPCpicid = 53;
	theNPC.happinessdisplayed = 2;
    theNPC.following_which_leader = 3;

    theNPC.topics = new List<NPCclass.topic> ();
    theNPC.topics.Add ( new NPCclass.topic ( "hellonew", 0, true, "\nG'day mates. How's it goin, you alright?\n\n\n")) ;
    theNPC.topics.Add ( new NPCclass.topic ( "hello", 0, true, "\nG'day mates. How's it goin, you alright?\n\n\n")) ;
    // After the text, the constructor takes tag and category pairs. Here there are two flow-on
    // pairs, coins/0 and train/0, and both name topics defined just below.
    theNPC.topics.Add ( new NPCclass.topic ( "job", 0, false, "Don't need no job. I surf, I find some coins, have a cold one ... all one needs really?", "coins", 0, "train",0)) ;
    theNPC.topics.Add ( new NPCclass.topic ( "coins", 0, false, "Well, certain graffiti of mine is commercially licensed, feel free to read it for an immediately deducted gold donation.")) ;
    theNPC.topics.Add ( new NPCclass.topic ( "train", 0, false, "Sharing the love? No worries, mate.\n\nJust share some coins in return, will ya? Cheers.")) ;
	theNPC.dontknow_topic_text = "\nI can't comment on ";
	theNPC.dontknow_person_text = "\nI can't comment on ";

	// Allocated but left empty, so no impact is attached to any of this character's topics.
	theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();

    theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();
    // Each trainerstats entry takes an id, a flag and two numbers by position. The flag is false
    // in every entry in this file.
    theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats (14, false, 99, 2500));
    theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats (10, false, 99, 900));
    theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats (11, false, 99, 1800));

    theNPC.leader_for_a_guild = -1;
        
    return theNPC;
}





/// <summary>
/// Bard shopkeeper and guild leader. It builds an insignia-only shop first, then topics, then six
/// trainer entries.
/// </summary>
public NPCclass give_map76_NPC8() {
    theNPC = new NPCclass ();
	theNPC.displayname = "Tin Anghyfreithlon";
	theNPC.appearance_if_never_spoken_to = "a bard";
	theNPC.NPCpicid = 180;
	theNPC.happinessdisplayed = 3;
    theNPC.following_which_leader = 0;
    // Created before the assignments below, which all go through shop_specs.
    theNPC.shop_specs = new NPCclass.shopstats ();
    theNPC.shop_specs.shop_active = true;
    // Copies the picture id set above, so NPCpicid must be assigned before this line for the shop
    // and character to match.
    theNPC.shop_specs.picid = theNPC.NPCpicid;
    theNPC.shop_specs.alignment = "all";
    theNPC.shop_specs.displayname = "Finest Instruments";
    theNPC.shop_specs.description =  "A small but fine collection of musical instruments with bard powers.";
    theNPC.shop_specs.time_for_one_item_to_disappear = 450;
    theNPC.shop_specs.size_of_shopstock = 11;
    // Under these percentages, an item valued 200 is offered at 390 and bought from the player at
    // 96, or at 20 as junk and 120 at the premium level.
    theNPC.shop_specs.general_sale_pricelevel = 195; // overal percentage for multiplying item prices to reach actual sales price, excluding the slowly added shop stock.
    theNPC.shop_specs.general_buy_pricelevel = 48; // overall percentage by which prices of items sold by the PC is multiplied (with possibility of individual overrides)
    theNPC.shop_specs.junk_buy_pricelevel = 10; // overal percentage for multiplying item prices to reach actual purchase price of junk.
    theNPC.shop_specs.premium_buy_pricelevel = 60; // overal percentage for multiplying item prices to reach actual purchase price.

    // in shop mode one can sell all items in bags, but items of these types will be ignored ("junk"), but one can see their worth and add them to the shop selection, when they are shown 
    theNPC.shop_specs.notjunk_itemclasses = create_list (new string[] {"insignia"});

    // when a sold item fits all the specified conditions, it is added to the short term sale stock, which is only evaluated when one actually identifies the items - therefore set conditions to prefixes and suffixes
    theNPC.shop_specs.premium_conditions = create_list (new string[] {});

    theNPC.shop_specs.premium_prefix = create_list (new string[] {});

    theNPC.shop_specs.premium_suffix = create_list (new string[] {});


	theNPC.shop_specs.message_out_of_money = "Clearly you do not appreciate what this item is...";
	theNPC.shop_specs.message_thankyou_for_purchase = "\nYou won't regret it.\n";
	theNPC.shop_specs.message_when_identifying = "This is interesting, have a look now.";
	theNPC.shop_specs.message_accepting_sale_to_him = "\nWell done.\n\n";

    // Read as percentages like the levels above: an item valued 200 would come to 40 unidentified
    // and 6 cursed, with a fee of 10 to identify.
    theNPC.shop_specs.unid_pricelevel = 20;
    theNPC.shop_specs.cursed_pricelevel = 3;  
	theNPC.shop_specs.to_id_pricelevel = 5;  
    // Matches notjunk_itemclasses, so insignia is the one class the shop both values and
    // identifies.
    theNPC.shop_specs.id_able_itemclasses = create_list (new string[] {  "insignia"});

    // Because this is an insignia shop, itemvariants is allocated but left empty and the stock is
    // described only through insigniavariants.
    theNPC.shop_specs.is_this_insignia_shop = true;
    theNPC.shop_specs.itemvariants = new List<Lootclass> ();
    theNPC.shop_specs.insigniavariants = new List<Insignialootclass> ();

    // Two bard variants with the same second argument. The first carries two boost wishes, a
    // random one with extra numeric arguments and an any_small one. The second carries a single
    // random wish with a different first value.
    theNPC.shop_specs.insigniavariants.Add (new Insignialootclass ( "bard", 100, 
                                                                    new Insignialootclass.boost_wish[] {
                                                                        new Insignialootclass.boost_wish(20, "random", -1, 4, 9),
                                                                        new Insignialootclass.boost_wish(20, "any_small")                                                                     
                                                                                                      }  ));
    theNPC.shop_specs.insigniavariants.Add (new Insignialootclass ( "bard", 100, 
                                                                    new Insignialootclass.boost_wish[] {
                                                                        new Insignialootclass.boost_wish(10, "random", -1, 4, 9)                                                                    
                                                                                                       }  ));

    // The bards topic has category 2, and every flow-on that points at it also passes 2, which
    // keeps tag and category in step.
    theNPC.topics = new List<NPCclass.topic> ();
    theNPC.topics.Add ( new NPCclass.topic ( "hellonew", 0, true, "Hello again!  Haven't seen you in years, you must have had huge adventures. Hopefully one day you can tell me all of them over a beer. In the meantime if you need some basic instruments or bard training, you now know where to find me.", "bards", 2)) ;
    theNPC.topics.Add ( new NPCclass.topic ( "hello", 0, true, "\nGreat to see you again.\n\nAre you in search of a nice instrument?\n\n", "instruments", 0)) ;
    theNPC.topics.Add ( new NPCclass.topic ( "job", 0, false, "I train bards, and trade instruments. Essentially, everything remotely bard related and you have come to the right spot. Am also the guild master.", "bards",2, "guild",0)) ;
    theNPC.topics.Add ( new NPCclass.topic ( "bards", 2, false, "Clearly the most thought after profession. Although 'thought after' sometimes means people chasing you to give you a good whacking on the head. After all, not everyone has a good musical taste.", "instruments",0)) ;
    theNPC.topics.Add ( new NPCclass.topic ( "instruments", 0, false, "Bards are a composite of three influences: their past, their basic powers, and their instrument powers. Sounds complicated? Well that is the reason we like to be drunk, too.", "drunk",0)) ;
    theNPC.topics.Add ( new NPCclass.topic ( "drunk", 0, false, "All the bard things we do are MUCH more powerful if done drunk. At least that is what we think, when we are drunk. Hence we have a special skill to get drunk instantly if we want to. Don't forget to use it!")) ;
    theNPC.topics.Add ( new NPCclass.topic ( "guild", 0, false, "Well, for a small favour I can help any basic class to become a bard. I REALLY need someone to clear out some of the pestilent slimes in the catacombs. Lord Aldrich may open the door to the catacombs if you have business for him there as well.")) ;

	theNPC.dontknow_topic_text = "\nDon't waste my thoughts on ";
	theNPC.dontknow_person_text = "\nDon't waste my thoughts on ";

    // A non-negative guild value, which goes with the guild topic above. The priest uses 15 and
    // all others use -1.
    theNPC.leader_for_a_guild = 20;

    theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();

    theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();
    // Six trainer entries with consecutive ids 74 to 79. The third argument drops from 55 to 45
    // after the first two.
    theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats (74, false, 55, 120));
    theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats (75, false, 55, 110));
    theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats (76, false, 45, 180));
    theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats (77, false, 45, 280));
    theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats (78, false, 45, 200));
    theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats (79, false, 45, 90));
      
    return theNPC;
}

/// <summary>
/// Port guard. It has the same picture, mood, leader value and greetings as the bridge guard and
/// differs only in its job text and in having no quest impacts.
/// </summary>
public NPCclass give_map79_NPC1() {
    theNPC = new NPCclass ();
	theNPC.displayname = "an imperial guard";
	theNPC.appearance_if_never_spoken_to = "an imperial guard";
	theNPC.NPCpicid = 52;
	theNPC.happinessdisplayed = 1;
    theNPC.following_which_leader = 3;

    theNPC.topics = new List<NPCclass.topic> ();
    theNPC.topics.Add ( new NPCclass.topic ( "hellonew", 0, true, "\nGreetings.\n\n\n")) ;
    theNPC.topics.Add ( new NPCclass.topic ( "hello", 0, true, "\nGreetings.\n\n\n")) ;
    theNPC.topics.Add ( new NPCclass.topic ( "job", 0, false, "I guard this castle and the port with my life. Since the archmages are tracking the evil hordes, hardly any ships are allowed in and out. But you can reach Tartessos and go from there.  Just ask the old white haired man in the south.")) ;
	theNPC.dontknow_topic_text = "\nI can't comment on ";
	theNPC.dontknow_person_text = "\nI can't comment on ";

	theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();

    theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();
    theNPC.leader_for_a_guild = -1;
        
    return theNPC;
}



/// <summary>
/// Dock foreman whose dialogue drives quest 120 and the ship cinematic. The first greeting starts
/// 120 if it is ungiven, and asking about Tartessos while 120 is open completes it. After
/// completion, later greetings propose Tartessos again, and answering YES triggers the castle to
/// Tartessos cinematic.
/// </summary>
public NPCclass give_map79_NPC2() {
    theNPC = new NPCclass ();
	theNPC.displayname = "Stevedore";
	theNPC.appearance_if_never_spoken_to = "a man shouting at the longshoremen";
	theNPC.NPCpicid = 279;
	// happinessdisplayed is 0 here, the lowest value set anywhere in this file.
	theNPC.happinessdisplayed = 0;
    theNPC.following_which_leader = 1;

    theNPC.topics = new List<NPCclass.topic> ();
    // Both greetings flow on to Bracya, which leads to Tartessos and then to YES, so the ship
    // offer is reachable from the first exchange.
    theNPC.topics.Add ( new NPCclass.topic ( "hellonew", 0, true, "What? Don't you see I am busy? So much stuff to unload, no ship wants to be close to shore too long, life is much safer out at sea.", "Bracya", 0)) ;
    theNPC.topics.Add ( new NPCclass.topic ( "hello", 0, true, "\n\nYou again? Am I supposed to smile or something?\n\n\n\n", "Bracya", 0)) ;
    theNPC.topics.Add ( new NPCclass.topic ( "Bracya", 0, false, "We are not taking people to those far away places, but we can drop you off at Tartessos and you take a caravel from there.", "Tartessos",0)) ;
    theNPC.topics.Add ( new NPCclass.topic ( "Tartessos", 0, false, "Fabulous port, many traders and pubs and ships and anything you could ask for. We would never stop the ships to and from there. Ready to go NOW?", "YES", 0)) ;
	// YES is the end of that chain and has no flow-on. Its impact below carries the cinematic.
	theNPC.topics.Add ( new NPCclass.topic ( "YES", 0, false, "\n\nSo be it.\n\n\n\n\n"));

    theNPC.topics.Add ( new NPCclass.topic ( "job", 0, false, "I make sure all longshoremen do what they are told, and use all their arms and legs and return home with them still attached.", "longshoremen", 0)) ;
    theNPC.topics.Add ( new NPCclass.topic ( "longshoremen", 0, false, "You think this is an easy job? Far from it! They need to be strong, listen exactly to what I say and operate machinery. Most underpaid job ever! Apart from gamedev of course, no argument there."));
    // Category 3 appears in this file only on the Lord Aldrich, VAR, Gilgamer and elf king topics.
    theNPC.topics.Add ( new NPCclass.topic ( "Lord Aldrich", 3, false, "\n\n\nBignobs. No opinion.\n\n\n\n"));
    theNPC.topics.Add ( new NPCclass.topic ( "VAR", 3, false, "\n\nPray to VAR but row to shore.\n\n\n\n"));
	
	theNPC.dontknow_topic_text = "\nNo opinion on ";
	theNPC.dontknow_person_text = "\nNo opinion on ";

	theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();
	// Once 120 is completed or rewarded, hello proposes Tartessos again. extra_topics_categories
	// pairs with extra_topics_proposed by position, so both lists need the same length.
	oneimpact = new NPCclass.quest_impact ("hello", false);
	oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist (new int[] {120});
	oneimpact.extra_topics_proposed = create_list (new string[] {"Tartessos"});
	oneimpact.extra_topics_categories = create_intlist (new int[] {0});
	theNPC.quest_impacts_and_triggers.Add (oneimpact);
	// Completes 120 only while it is open, so a visit after completion fails this requirement.
	oneimpact = new NPCclass.quest_impact ("Tartessos", false);
	oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[] {120});
	oneimpact.quests_this_completes = create_intlist (new int[] {120});
	theNPC.quest_impacts_and_triggers.Add (oneimpact);
	// Starts 120 on the first greeting. The ungiven requirement stops a second start once 120 is
	// open.
	oneimpact = new NPCclass.quest_impact ("hellonew", false);
	oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist (new int[] {120});
	oneimpact.quests_this_starts = create_intlist (new int[] {120});
	theNPC.quest_impacts_and_triggers.Add (oneimpact);
	
	// Unlike the three impacts above, this one sets no quest requirement, only the cinematic flag
	// and its type string.
	oneimpact = new NPCclass.quest_impact ("YES", false);
	oneimpact.triggers_cinematics = true;
	oneimpact.cinematic_type = "castle to Tartessos";
	theNPC.quest_impacts_and_triggers.Add (oneimpact);
	
    theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();
    theNPC.leader_for_a_guild = -1;
        
    return theNPC;
}


/// <summary>
/// Half-elf bow trainer with a long chain of lore topics and seven trainer entries, but no quest
/// impacts.
/// </summary>
public NPCclass give_map79_NPC3() {
    theNPC = new NPCclass ();
	theNPC.displayname = "Piatro";
	theNPC.appearance_if_never_spoken_to = "an elvish looking man";
	theNPC.NPCpicid = 333;
	theNPC.happinessdisplayed = 3;
    theNPC.following_which_leader = 5;

    theNPC.topics = new List<NPCclass.topic> ();
    // Both greetings flow into stories, which leads on through elf city, inner city, Gilgamer and
    // rest to elf king. The elven skills topic reached from job joins the same chain at inner
    // city.
    theNPC.topics.Add ( new NPCclass.topic ( "hellonew", 0, true, "A warm greeting to you, traveller. I heard stories about you.", "stories", 0)) ;
    theNPC.topics.Add ( new NPCclass.topic ( "hello", 0, true, "\n\nHello again traveller.\n\n\n\n", "stories", 0)) ;
    theNPC.topics.Add ( new NPCclass.topic ( "job", 0, false, "I train our troops with the bow.\n\nAnd if anyone is markman, I can even try and teach you the elven skills.", "elven skills", 0)) ;
    theNPC.topics.Add ( new NPCclass.topic ( "elven skills", 0, false, "Only the basics, else you would need to see the elven trainers in the inner elven city.", "inner city", 0)) ;

    theNPC.topics.Add ( new NPCclass.topic ( "stories", 0, false, "That you travelled far and fought the evils we face. You have been to the elf city I heard.", "elf city", 0)) ;
    theNPC.topics.Add ( new NPCclass.topic ( "elf city", 0, false, "Beautiful it is, sitting in the canopies. And I treasure the company of the elves. I am half-elf myself, which is rare. allows me to be in the inner city.", "inner city", 0)) ;
    theNPC.topics.Add ( new NPCclass.topic ( "inner city", 0, false, "The norther half of the elven city. Even as a half-elf I had a hard time getting permission to get in there once in a while. It was only for Gilgamer.", "Gilgamer", 3)) ;
    theNPC.topics.Add ( new NPCclass.topic ( "Gilgamer", 3, false, "A great elven council member. Alas, he passed away in the battles two years ago. He is one of the decorated elves put to rest in the trees.", "rest", 0)) ;
    theNPC.topics.Add ( new NPCclass.topic ( "rest", 0, false, "You can see the graveyeard trees as I call them in the south east, the part you are allowed to be in. If he were still alive, he would talk some sense into the king.", "elf king", 3)) ;
    theNPC.topics.Add ( new NPCclass.topic ( "elf king", 3, false, "\n\nI shouldn't comment.\n\n\n")) ;

	theNPC.dontknow_topic_text = "\nNo opinion on ";
	theNPC.dontknow_person_text = "\nNo opinion on ";

	theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();

    theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();
    // Seven trainer entries. Ids 43 and 44 share the same last two values.
    theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats (8, false, 99, 77));
    theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats (10, false, 77, 40));
    theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats (13, false, 75, 64));
    theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats (41, false, 85, 97));
    theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats (43, false, 10, 140));
    theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats (44, false, 10, 140));
    theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats (49, false, 80, 94));

    theNPC.leader_for_a_guild = -1;
        
    return theNPC;
}



/// <summary>
/// Arena master. Its arena data comes from a separate factory, its impacts reset two quests, and
/// hello and hammer texts change after quest 218.
/// </summary>
public NPCclass give_map79_NPC4() {
    theNPC = new NPCclass ();
	theNPC.displayname = "Madoc";
	theNPC.appearance_if_never_spoken_to = "a fierce berserker";
	theNPC.NPCpicid = 359;
	theNPC.happinessdisplayed = 1;
    theNPC.following_which_leader = 3; 
    // The only method here that fills arena_specs. The arena content is built by the
    // NPCarenacontent call rather than inline.
    theNPC.arena_specs = NPCarenacontent.give_map79_arena4 ();

    theNPC.topics = new List<NPCclass.topic> ();
    // Both greetings carry the same two flow-on pairs, arena/0 and hammer/0.
    theNPC.topics.Add ( new NPCclass.topic ( "hellonew", 0, true, "Bear witness to the arrival of the famous adventurers. Many people have waited for you to visit our humble arena. Including me.\n<he laughs deeply>", "arena", 0, "hammer", 0)) ;
    theNPC.topics.Add ( new NPCclass.topic ( "hello", 0, true, "\n\nHello again famous adventurers.\n\n", "arena", 0, "hammer", 0)) ;
    theNPC.topics.Add ( new NPCclass.topic ( "job", 0, false, "I run the arena in this place, to the great satisfaction of both the participants and the audience, may I say. And myself if people dare.\n<he laughs deeply>", "arena", 0));
    theNPC.topics.Add ( new NPCclass.topic ( "arena", 0, false, "Combat training is very important, you know. And the audience is also nicely entertained. Many parties, of all backgrounds, test their skill against each other in non-lethal challenges in what we call the ... FIGHT CLUB!", "club", 0, "hammer", 0));
    theNPC.topics.Add ( new NPCclass.topic ( "club", 0, false, "It used to be the Thesaurus Club. But people violated the rules too much. Because you CANNOT talk, discuss, converse, speak, chat, confer, deliberate, gab, or gossip about Thesaurus Club.")) ;
    theNPC.topics.Add ( new NPCclass.topic ( "hammer", 0, false, "If ever someone beats me, he will earn it.\n\n<he adds quietly:>\nI have a less powerful replica I would carry afterwards if that were ever to happen, so I can keep my face.")) ;


	theNPC.dontknow_topic_text = "\nNo opinion on ";
	theNPC.dontknow_person_text = "\nNo opinion on ";

	theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();
	// If quest 226 or 227 is open when the party greets this character, the matching impact sets
	// it back to ungiven. The priest below carries the identical pair.
	oneimpact = new NPCclass.quest_impact ("hello", false);
	oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[] {226});
	oneimpact.quests_this_resets_to_ungiven = create_intlist (new int[] {226});
	theNPC.quest_impacts_and_triggers.Add (oneimpact);
	oneimpact = new NPCclass.quest_impact ("hello", false);
	oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[] {227});
	oneimpact.quests_this_resets_to_ungiven = create_intlist (new int[] {227});
	theNPC.quest_impacts_and_triggers.Add (oneimpact);
	// After quest 218 is completed or rewarded, hello and hammer switch to override texts, and the
	// hammer text speaks as though the party now carries the weapon.
	oneimpact = new NPCclass.quest_impact ("hello", false);
	oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist (new int[] {218});
	oneimpact.overriding_text_to_show = "\n\nHello champions!\n\n\n";
	theNPC.quest_impacts_and_triggers.Add (oneimpact);
	oneimpact = new NPCclass.quest_impact ("hammer", false);
	oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist (new int[] {218});
	oneimpact.overriding_text_to_show = "Hah, you carry a replica yourself, would like to have the real thing like me, heh?.\n\n<he whispers>\n\nDon't tell anyone you got the real one.";
	theNPC.quest_impacts_and_triggers.Add (oneimpact);

    theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();

    theNPC.leader_for_a_guild = -1;
        
    return theNPC;
}


/// <summary>
/// Priest with a blessing service, healing and resurrection on the healing topic, a spellbook
/// handout tied to quest 201, four trainer entries and guild value 15.
/// </summary>
public NPCclass give_map79_NPC5() {
    theNPC = new NPCclass ();
	theNPC.displayname = "Sonegar";
	theNPC.appearance_if_never_spoken_to = "a priest";
	theNPC.NPCpicid = 130;
	theNPC.happinessdisplayed = 3;
    theNPC.following_which_leader = 3;

    // Created before its fields, as the shop is above. Its picid of 10 is set directly, whereas
    // the shop copies NPCpicid.
    theNPC.enhance_specs = new NPCclass.enhancerstats ();
    theNPC.enhance_specs.enhancing_active = true;
    theNPC.enhance_specs.picid = 10;
    theNPC.enhance_specs.displayname = "SONEGAR'S BLESSINGS";
    theNPC.enhance_specs.description = "SHE CAN BLESS IN EXCHANGE FOR OFFERINGS.";

    theNPC.enhance_specs.enhancements = new List<NPCclass.enhancement>();
    // The enhancement constructor is positional: a name, a number, a slot string, several numbers,
    // then a list of strings whose parts are separated by @. The three LIGHT entries share this
    // shape, so keep the argument order when adding another.
    theNPC.enhance_specs.enhancements.Add ( new NPCclass.enhancement("FEEL THE LIGHT", 3, "all weapons and offhand",    0, 1, -1, 7500, 2, 0, 0, 0, 0,
                                                                     create_list (new string[] {"undead@10"}))  );
    theNPC.enhance_specs.enhancements.Add ( new NPCclass.enhancement("CARRY THE LIGHT", 3, "all weapons no offhand", 0, 2, -1, 17500, 3, 0, 0, 0, 0,
                                                                     create_list (new string[] {"undead@25"}))  );
    theNPC.enhance_specs.enhancements.Add ( new NPCclass.enhancement("SHINE THE LIGHT", 3, "all weapons no offhand", 1, 4, -1, 87500, 4, 0, 0, 0, 0,
                                                                     create_list (new string[] {"undead@37"}))  );
    // FEAR NO EVIL uses the random slot string and a three-part resevil string instead of the
    // two-part undead strings.
    theNPC.enhance_specs.enhancements.Add ( new NPCclass.enhancement("FEAR NO EVIL"   , 2, "random" , 0, 0, -1, 5000 , 1, 0, 0, 0, 0,
                                                                     create_list (new string[] {"resevil@10@40"}))  );
    

    theNPC.topics = new List<NPCclass.topic> ();
    theNPC.topics.Add ( new NPCclass.topic ( "hellonew", 0, true, "<You are greeted with a hug>\n\nAt last, a sign of hope in these desperate times!", "times", 0)) ;
    theNPC.topics.Add ( new NPCclass.topic ( "hello", 0, true, "\nWhat ails you in those dark times my friends?\n\n", "times", 0));
    // job is built field by field to give it three flow-on tags. The tag and category lists pair
    // by position, so evil forces goes with 1, healing with 2 and craft with 0, and both lists
    // must stay the same length.
    newtopic = new NPCclass.topic ( );
    newtopic.topictag = "job";
    newtopic.category = 0;
    newtopic.displaytext = "I have sworn my life to the light.  I grant his blessings to our people fighting this evil.  I provide healing, even remove the darkness from the fallen.  I can also train you in some related skills, or provide an offering to ask for an item to be blessed.";
    newtopic.flowon_topic_tags = create_list (new string[] {"evil forces", "healing", "craft" });
    newtopic.flowon_topic_category = create_intlist (new int[] {1,2,0});
    theNPC.topics.Add ( newtopic);
    // The healing topic is also the tag of the impact below that sets heals_hp and
    // resurrects_dead.
    theNPC.topics.Add ( new NPCclass.topic ( "healing", 0, false, "Embrace the light!\n\n<you are healed>\n\nFor priests, I can also teach you how to resurrect the fallen.", "resurrect", 0)) ;
    theNPC.topics.Add ( new NPCclass.topic ( "craft", 0, false, "\nThe god of light will look very favourably to those parting with their worldly possessions.\n\n"));
    theNPC.topics.Add ( new NPCclass.topic ( "times", 0, false, "The challenges have become greater, and we all need to do what we can to fight it. I have finished my studies of fire ball magic, and combined it into an evil-busting spell for our priests to use!", "spell", 0)) ;
    theNPC.topics.Add ( new NPCclass.topic ( "spell", 0, false, "It casts a weak fireball, but has added holy plasma that sticks to the targets and inflicts ongoing holy damage.")) ;
    theNPC.topics.Add ( new NPCclass.topic ( "resurrect", 0, false, "\nVery few classes are able to learn this spell.\n\n")) ;
    theNPC.topics.Add ( new NPCclass.topic ( "Lord Aldrich", 3, false, "\nThe light does not shine as bright upon him anymore.\n\n\n")) ;
    theNPC.topics.Add ( new NPCclass.topic ( "evil forces", 1, false, "<Her eyes seem to glow from the inside>\n\nA long and ever more sinister test to our faith and devotion.")) ;
    theNPC.topics.Add ( new NPCclass.topic ( "priests", 2, false, "If you want to become a priest, let me know. You have well deserved it.")) ;
    
	// Unlike the other characters, this one has different fallback texts for topics and for
	// persons.
	theNPC.dontknow_topic_text = "\nDon't know much about ";
	theNPC.dontknow_person_text = "\nNever met ";

	theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();
	// The same 226/227 reset pair as the arena master, so greeting either character resets
	// whichever of the two is open.
	oneimpact = new NPCclass.quest_impact ("hello", false);
	oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[] {226});
	oneimpact.quests_this_resets_to_ungiven = create_intlist (new int[] {226});
	theNPC.quest_impacts_and_triggers.Add (oneimpact);
	oneimpact = new NPCclass.quest_impact ("hello", false);
	oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[] {227});
	oneimpact.quests_this_resets_to_ungiven = create_intlist (new int[] {227});
	theNPC.quest_impacts_and_triggers.Add (oneimpact);
	// healing has no quest requirement. It sets both heal and resurrect flags, with
	// resurrect_penalty_xp_perc at 15 as a percentage.
	oneimpact = new NPCclass.quest_impact ("healing", false);
	oneimpact.heals_hp = true;
	oneimpact.resurrects_dead = true;
	oneimpact.resurrect_penalty_xp_perc = 15;
	theNPC.quest_impacts_and_triggers.Add (oneimpact);
	// Requires quest 201 to be ungiven and also starts 201, so the override text and the book go
	// together with the first start. Once 201 has started, the ungiven requirement no longer
	// holds.
	oneimpact = new NPCclass.quest_impact ("spell", false);
	oneimpact.overriding_text_to_show = "It casts a weak fireball, but has added holy plasma that sticks to the targets and inflicts ongoing holy damage. Here is a copy of the spellbook we created.\n<You got a book>";
	oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist (new int[] {201});
	oneimpact.quests_this_starts = create_intlist (new int[] {201});
	oneimpact.gives_spellbooks = true;
	oneimpact.spellbooks_to_give = create_list (new string[] {"66x2"});
	theNPC.quest_impacts_and_triggers.Add (oneimpact);

    theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();
    // Four trainer entries whose ids are not in ascending order: 52 comes before 28.
    theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats (17, false, 55, 410));
    theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats (25, false, 80, 230));
    theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats (52, false, 35, 370));
    theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats (28, false, 90, 220));
        
    // 15 is the only non-negative guild value besides the bard's 20.
    theNPC.leader_for_a_guild = 15;
        
    return theNPC;
}






}
