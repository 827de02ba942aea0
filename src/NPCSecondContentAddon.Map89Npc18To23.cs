/*
 * Builds six NPC definitions for map 89, numbered 18 through 23, each as a fresh NPCclass filled
 * with display data, dialogue topics, quest-gated dialogue entries and, for some of them, a shop,
 * an arena or trainer entries. Every builder writes into the theNPC member rather than into a
 * local, and returns it, so the returned object is the one held in theNPC until the next builder
 * runs. The quest entries of the builders for NPC 18 and NPC 20 likewise pass through the shared
 * oneimpact member before each Add. Dialogue is wired by string keys, so topic names, follow-up
 * names and the topics proposed by quest entries must match exactly within each builder.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class NPCSecondContentAddon
{
    /// <summary>
    /// Builds the spirit NPC whose dialogue starts, completes or rewards quests 194, 195, 196 and
    /// 212, starts 245, and reads the states of 192 and 230. Most of its length is quest entries
    /// keyed to the topics defined first.
    /// </summary>
    public NPCclass give_map89_NPC18()
    {
        // theNPC is assigned, not declared, so this replaces whatever the previous builder left in
        // the member, and every later line writes to this new object.
        theNPC = new NPCclass();
        theNPC.displayname = "Gilgamer";
        theNPC.appearance_if_never_spoken_to = "an elven soul";
        theNPC.NPCpicid = 71;
        theNPC.happinessdisplayed = 2;
        // This builder is the only one here that sets 0; the other five use 5.
        theNPC.following_which_leader = 0;
        theNPC.topics = new List<NPCclass.topic>();
        // Topics built with six arguments name a follow-up topic in the fifth, and each such name
        // here (talent, ancestors, potential, fade) is itself a key in this list. That gives the
        // chain job, ancestors, talent, potential, fade, which hellonew joins at talent. Renaming
        // a key means renaming every follow-up and quest entry that uses it.
        theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "\n\nHello there, ghost friend. What a strange talent you have.\n\n", "talent", 0));
        theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\n\nHello again, what ails you, friend?\n\n"));
        theNPC.topics.Add(new NPCclass.topic("job", 0, false, "\nI am one of the elven ancestors. My spirit is young, which is why you seem to be able to communicate with me. Seems you were a ghost yourself not long ago.\n", "ancestors", 0));
        theNPC.topics.Add(new NPCclass.topic("ancestors", 0, false, "\nOur spirits watch over the living, acting as guardians to our family lines.\n", "talent", 0));
        theNPC.topics.Add(new NPCclass.topic("talent", 0, false, "<You explain your bodiless past>\n\nYou are alive again, nevertheless the talent to speak with free souls is not completely gone yet. You may be able to sustain it or even regain its full potential.", "potential", 0));
        theNPC.topics.Add(new NPCclass.topic("potential", 0, false, "Souls will thin out and disappear unless they have a strong power behind them. I myself am not yet meant to fade into the tree as yet. But humans usually fade immediately.", "fade", 0));
        // fade ends the chain with no follow-up; asking it is what the three fade quest entries
        // below react to.
        theNPC.topics.Add(new NPCclass.topic("fade", 0, false, "You did not detect any souls besides me because I am still strong. Now that you know your skill is still accessible, you may with some effort find others not quite as strong. And if you keep finding more, you will get better and detect even more faded ones."));
        // prevent is not the follow-up of any topic; it reaches the player only through the
        // Vanedor quest entries below, which propose it.
        theNPC.topics.Add(new NPCclass.topic("prevent", 0, false, "Maybe it is fate that you come here at this very time. Tell the king that 'if this deed is right, then it is the rightful DUTY of the king to perform the act'. Those are the words of Aeriel the White."));
        // Vanedor and Gilgamer carry 3 as their second argument where the rest carry 0. The
        // entries below that propose Vanedor pass 3 in extra_topics_categories to match, and those
        // proposing prevent or talent pass 0, so a topic's value and its proposals should change
        // together.
        theNPC.topics.Add(new NPCclass.topic("Vanedor", 3, false, "I am shocked that the king would consider an assassination acceptable. Elven principles do not condone finding loopholes in our laws to achieve what is forbidden."));
        theNPC.topics.Add(new NPCclass.topic("Gilgamer", 3, false, "I was a member of the elven council. And an advisor to the young king."));
        theNPC.dontknow_topic_text = "\nI no longer deal with matters like ";
        theNPC.dontknow_person_text = "\nDon't know much about ";


        // Each quest_impact pairs a topic key with quest-id lists in requirement and effect
        // fields. Several entries share a key (hellonew in four, hello, Vanedor and fade in three
        // each) with different requirement fields, so each one covers a different quest state.
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
        // oneimpact is reassigned to a new object before each Add, so no two entries in the list
        // share fields. Here quest 196 is both the id that must be ungiven and the id started; the
        // same pairing is used for 194, 195 and 212.
        oneimpact = new NPCclass.quest_impact("hellonew",false);
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(196);
        oneimpact.quests_this_starts = create_intlist(196);
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        // talent is the follow-up of hellonew and ancestors, and it is proposed again by the 195
        // reward entry, so this entry can be reached by several routes. The ungiven requirement
        // ties the start of 194 to the state where it has not yet been given.
        oneimpact = new NPCclass.quest_impact("talent",false);
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(194);
        oneimpact.quests_this_starts = create_intlist(194);
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        // The three hellonew entries from here propose Vanedor for three states: 192 completed or
        // rewarded, 192 open, and 192 ungiven while 230 is open. For example, with 192 ungiven and
        // 230 not open, none of the three requirement sets holds.
        oneimpact = new NPCclass.quest_impact("hellonew", false);
        oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(192);
        // extra_topics_proposed and extra_topics_categories are filled in pairs, one name and one
        // category, so their lengths agree in every entry in this file.
        oneimpact.extra_topics_proposed = create_list("Vanedor");
        oneimpact.extra_topics_categories = create_intlist(3);
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        oneimpact = new NPCclass.quest_impact("hellonew", false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(192);
        oneimpact.extra_topics_proposed = create_list("Vanedor");
        oneimpact.extra_topics_categories = create_intlist(3);
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        oneimpact = new NPCclass.quest_impact("hellonew", false);
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(192);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(230);
        oneimpact.extra_topics_proposed = create_list("Vanedor");
        oneimpact.extra_topics_categories = create_intlist(3);
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        // The hello entries repeat the Vanedor proposal for return visits, but only for 192
        // completed or rewarded and for 192 open. Unlike hellonew, there is no case for 192
        // ungiven with 230 open.
        oneimpact = new NPCclass.quest_impact("hello", false);
        oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(192);
        oneimpact.extra_topics_proposed = create_list("Vanedor");
        oneimpact.extra_topics_categories = create_intlist(3);
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        oneimpact = new NPCclass.quest_impact("hello", false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(192);
        oneimpact.extra_topics_proposed = create_list("Vanedor");
        oneimpact.extra_topics_categories = create_intlist(3);
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        
        // Once 192 is completed or rewarded, this entry supplies overriding text for Vanedor, and
        // the two entries below, which propose prevent, cover only the states before that.
        oneimpact = new NPCclass.quest_impact("Vanedor",false);
        oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(192);
        oneimpact.overriding_text_to_show = "\nWhat a sad outcome. What has become of our kind if we seek for loopholes in our laws to achieve what is forbidden.\n";
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        // This entry and the next propose prevent under the same two unfinished states of 192 that
        // hellonew covers: ungiven with 230 open, or 192 open. The category 0 matches the prevent
        // topic's definition.
        oneimpact = new NPCclass.quest_impact("Vanedor", false);
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(192);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(230);
        oneimpact.extra_topics_proposed = create_list("prevent");
        oneimpact.extra_topics_categories = create_intlist(0);
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        oneimpact = new NPCclass.quest_impact("Vanedor", false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(192);
        oneimpact.extra_topics_proposed = create_list("prevent");
        oneimpact.extra_topics_categories = create_intlist(0);
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        // Asking prevent starts 195 while it is ungiven; the reward for 195 sits on the hello
        // entry below, so it comes on a later greeting.
        oneimpact = new NPCclass.quest_impact("prevent",false);
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(195);
        oneimpact.quests_this_starts = create_intlist(195);
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        // A greeting with 195 completed but unrewarded rewards 195, swaps in the text, and
        // proposes talent with category 0, pointing back to the topic that starts 194.
        oneimpact = new NPCclass.quest_impact("hello",false);
        oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist(195);
        oneimpact.quests_this_rewards = create_intlist(195);
        oneimpact.overriding_text_to_show = "\nYou did well, elf friend. Now go and practice your talent, there may be other souls you can reach and deeds you can do.\n";
        oneimpact.extra_topics_proposed = create_list("talent");
        oneimpact.extra_topics_categories = create_intlist(0);
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        // Three fade entries walk quest 212 through its states. With 212 ungiven, asking fade
        // starts both 212 and 245. While 212 is open, asking again completes it. Then, with 245
        // open and 212 completed but unrewarded, a third ask rewards 212. No entry here completes
        // or rewards 245.
        oneimpact = new NPCclass.quest_impact("fade", false);
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(212);
        oneimpact.quests_this_starts = create_intlist(212, 245);
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        // Requires 212 open and completes it; the reward waits for the next entry's conditions.
        oneimpact = new NPCclass.quest_impact("fade", false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(212);
        oneimpact.quests_this_completes = create_intlist(212);
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        // The reward also requires 245 to be open, so it depends on both ids started together by
        // the first fade entry.
        oneimpact = new NPCclass.quest_impact("fade", false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(245);
        oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist(212);
        oneimpact.quests_this_rewards = create_intlist(212);
        theNPC.quest_impacts_and_triggers.Add(oneimpact);


        // Every builder here assigns this list and quest_impacts_and_triggers a new list, even an
        // empty one, so neither field is null on the returned object.
        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();

        // -1 is set in each of the six builders in this file.
        theNPC.leader_for_a_guild = -1;
        return theNPC;
    }

    /// <summary>
    /// Builds a trainer with no quest entries; its only dialogue chain runs from job to skills.
    /// </summary>
    public NPCclass give_map89_NPC19()
    {
        theNPC = new NPCclass();
        theNPC.displayname = "Aquinoa";
        theNPC.appearance_if_never_spoken_to = "an elven trainer";
        theNPC.NPCpicid = 351;
        theNPC.happinessdisplayed = 2;
        theNPC.following_which_leader = 5;
        theNPC.topics = new List<NPCclass.topic>();
        theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "I am Aquinoa.  I am the high master of the marksman lore."));
        theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\nHello again. What is on your mind?\n\n"));
        // job hands off to skills, the only other non-greeting topic, and skills has no follow-up.
        theNPC.topics.Add(new NPCclass.topic("job", 0, false, "\nAs marksmen, we don't just shoot wooden projectiles. We have a deep connection to the craft through our ancestors, and they grant us magic-like skills.\n", "skills", 0));
        theNPC.topics.Add(new NPCclass.topic("skills", 0, false, "\nThe ancestral skills aide us to defeat our enemies in various ways.\n\nIf you are a marksman of the elven guild and can pay for my time, then I can TRAIN you."));
        theNPC.dontknow_topic_text = "\nNot an expert on ";
        theNPC.dontknow_person_text = "\nNot an expert on ";

        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
        
        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
        // There are seven trainerstats entries, each with false as its second argument. Their
        // first arguments (8, 13, 41, 43, 44, 49, 50) are all distinct.
        theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats(8, false, 99, 540));
        theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats(13, false, 82, 664));
        theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats(41, false, 99, 597));
        theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats(43, false, 65, 740));
        theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats(44, false, 70, 640));
        theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats(49, false, 99, 494));
        theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats(50, false, 50, 894));

        theNPC.leader_for_a_guild = -1;
        return theNPC;
    }

    /// <summary>
    /// Builds a marksman leader whose three quest entries all depend on quest 176 being completed
    /// but unrewarded.
    /// </summary>
    public NPCclass give_map89_NPC20()
    {
        theNPC = new NPCclass();
        theNPC.displayname = "Arika";
        theNPC.appearance_if_never_spoken_to = "an elven markswoman";
        theNPC.NPCpicid = 352;
        theNPC.happinessdisplayed = 2;
        theNPC.following_which_leader = 5;
        theNPC.topics = new List<NPCclass.topic>();
        theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "\nI am Arika.  Welcome to our inner city.  Pleased to meet you.\n\n"));
        theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\n\nHello again.\n\n\n"));
        theNPC.topics.Add(new NPCclass.topic("job", 0, false, "\nI am the leader of the marksmen that perform the most important tasks for our king.\n", "tasks", 0));
        theNPC.topics.Add(new NPCclass.topic("tasks", 0, false, "\nIn these dark times, there are many threats to deal with. The evil forest spirits have arisen, and other dark forces roam through our land."));
        // No topic here names ally as a follow-up, so the player reaches it only by raising it
        // directly.
        theNPC.topics.Add(new NPCclass.topic("ally", 0, false, "\nYou need to talk to the elf king. I do not make such decisions.\n\n"));
        theNPC.dontknow_topic_text = "\nNot an expert on ";
        theNPC.dontknow_person_text = "\nNot an expert on ";

        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();


        // The same overriding text is set for ally, hellonew and hello. Whichever of the three the
        // player opens with while 176 is completed but unrewarded, the reply is the same, so a
        // wording change must be made in all three.
        oneimpact = new NPCclass.quest_impact("ally", false);
        oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist(176);
        oneimpact.overriding_text_to_show = "\nI have been given instructions by the king to aide you in your battle. I will meet you at the druid cove. My bow will not fail to make a mark.\n";
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        oneimpact = new NPCclass.quest_impact("hellonew", false);
        oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist(176);
        oneimpact.overriding_text_to_show = "\nI have been given instructions by the king to aide you in your battle. I will meet you at the druid cove. My bow will not fail to make a mark.\n";
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        oneimpact = new NPCclass.quest_impact("hello", false);
        oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist(176);
        oneimpact.overriding_text_to_show = "\nI have been given instructions by the king to aide you in your battle. I will meet you at the druid cove. My bow will not fail to make a mark.\n";
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();

        theNPC.leader_for_a_guild = -1;
        return theNPC;
    }

    /// <summary>
    /// Builds an insignia vendor. The shop block comes before the topics, and nothing in it reads
    /// them.
    /// </summary>
    public NPCclass give_map89_NPC21()
    {
        theNPC = new NPCclass();
        theNPC.displayname = "Oery";
        theNPC.appearance_if_never_spoken_to = "an elven tradesman";
        theNPC.NPCpicid = 347;
        theNPC.happinessdisplayed = 2;
        theNPC.following_which_leader = 5;

        theNPC.shop_specs = new NPCclass.shopstats();
        theNPC.shop_specs.shop_active = true;
        // This copies NPCpicid, so it must stay after NPCpicid is set above; moved earlier, it
        // would copy the field's default instead.
        theNPC.shop_specs.picid = theNPC.NPCpicid;
        theNPC.shop_specs.alignment = "all";
        theNPC.shop_specs.displayname = "Hits the Mark";
        theNPC.shop_specs.description = "Oery sells the finest marksman insignia.";
        theNPC.shop_specs.time_for_one_item_to_disappear = 810;
        theNPC.shop_specs.size_of_shopstock = 41;

        // The buy-side levels 48, 10 and 60 match the harp vendor below, while the sale level
        // differs (1235 here, 395 there).
        theNPC.shop_specs.general_sale_pricelevel = 1235;
        theNPC.shop_specs.general_buy_pricelevel = 48;
        theNPC.shop_specs.junk_buy_pricelevel = 10;
        theNPC.shop_specs.premium_buy_pricelevel = 60;
        

        // insignia is listed both as not-junk and as identifiable in id_able_itemclasses below, in
        // line with is_this_insignia_shop being true.
        theNPC.shop_specs.notjunk_itemclasses = create_list("insignia");
        theNPC.shop_specs.premium_conditions = create_list();
        theNPC.shop_specs.premium_prefix = create_list();
        theNPC.shop_specs.premium_suffix = create_list();

        theNPC.shop_specs.message_out_of_money = "Was always bound to cost you...";
        theNPC.shop_specs.message_thankyou_for_purchase = "\nYou won't regret it!\n";
        theNPC.shop_specs.message_when_identifying = "This is interesting, have a look now.";
        theNPC.shop_specs.message_accepting_sale_to_him = "\nNice.\n\n";

        theNPC.shop_specs.unid_pricelevel = 20;
        theNPC.shop_specs.cursed_pricelevel = 3;
        theNPC.shop_specs.to_id_pricelevel = 5;
        theNPC.shop_specs.id_able_itemclasses = create_list("insignia");
        theNPC.shop_specs.is_this_insignia_shop = true;

        // The plain item list is left empty; every stock entry this builder defines is an insignia
        // variant.
        theNPC.shop_specs.itemvariants = new List<Lootclass>();

        theNPC.shop_specs.insigniavariants = new List<Insignialootclass>();

        // Eleven marksman variants follow. The first nine cycle through three wish sets: six
        // wishes ending any_small, any_small, any_med; six ending any_small, any_med, any_med; and
        // five ending any_med, any_big. Each cycle keeps that order and changes only the second
        // constructor argument: 10, 10, 10, then 110, 80, 60, then 170, 120, 90.
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass("marksman", 10, new Insignialootclass.boost_wish[]
        { new Insignialootclass.boost_wish(100,"random", -1,4,8) , new Insignialootclass.boost_wish(50,"random", -1,6,10) ,
            new Insignialootclass.boost_wish(20,"random", -1,9,13) , new Insignialootclass.boost_wish(100, "any_small") , new Insignialootclass.boost_wish(40, "any_small") ,
            new Insignialootclass.boost_wish(15, "any_med")
        }));
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass("marksman", 10, new Insignialootclass.boost_wish[]
        { new Insignialootclass.boost_wish(100,"random", -1,4,8) , new Insignialootclass.boost_wish(50,"random", -1,6,10) ,
            new Insignialootclass.boost_wish(20,"random", -1,9,13) , new Insignialootclass.boost_wish(100, "any_small") , new Insignialootclass.boost_wish(40, "any_med") ,
            new Insignialootclass.boost_wish(15, "any_med")
        }));
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass("marksman", 10, new Insignialootclass.boost_wish[]
        { new Insignialootclass.boost_wish(100,"random", -1,4,8) , new Insignialootclass.boost_wish(50,"random", -1,6,10) ,
            new Insignialootclass.boost_wish(20,"random", -1,9,13) , new Insignialootclass.boost_wish(100, "any_med") , new Insignialootclass.boost_wish(40, "any_big")
        }));

        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass("marksman", 110, new Insignialootclass.boost_wish[]
        { new Insignialootclass.boost_wish(100,"random", -1,4,8) , new Insignialootclass.boost_wish(50,"random", -1,6,10) ,
            new Insignialootclass.boost_wish(20,"random", -1,9,13) , new Insignialootclass.boost_wish(100, "any_small") , new Insignialootclass.boost_wish(40, "any_small") ,
            new Insignialootclass.boost_wish(15, "any_med")
        }));
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass("marksman", 80, new Insignialootclass.boost_wish[]
        { new Insignialootclass.boost_wish(100,"random", -1,4,8) , new Insignialootclass.boost_wish(50,"random", -1,6,10) ,
            new Insignialootclass.boost_wish(20,"random", -1,9,13) , new Insignialootclass.boost_wish(100, "any_small") , new Insignialootclass.boost_wish(40, "any_med") ,
            new Insignialootclass.boost_wish(15, "any_med")
        }));
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass("marksman", 60, new Insignialootclass.boost_wish[]
        { new Insignialootclass.boost_wish(100,"random", -1,4,8) , new Insignialootclass.boost_wish(50,"random", -1,6,10) ,
            new Insignialootclass.boost_wish(20,"random", -1,9,13) , new Insignialootclass.boost_wish(100, "any_med") , new Insignialootclass.boost_wish(40, "any_big")
        }));
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass("marksman", 170, new Insignialootclass.boost_wish[]
        { new Insignialootclass.boost_wish(100,"random", -1,4,8) , new Insignialootclass.boost_wish(50,"random", -1,6,10) ,
            new Insignialootclass.boost_wish(20,"random", -1,9,13) , new Insignialootclass.boost_wish(100, "any_small") , new Insignialootclass.boost_wish(40, "any_small") ,
            new Insignialootclass.boost_wish(15, "any_med")
        }));
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass("marksman", 120, new Insignialootclass.boost_wish[]
        { new Insignialootclass.boost_wish(100,"random", -1,4,8) , new Insignialootclass.boost_wish(50,"random", -1,6,10) ,
            new Insignialootclass.boost_wish(20,"random", -1,9,13) , new Insignialootclass.boost_wish(100, "any_small") , new Insignialootclass.boost_wish(40, "any_med") ,
            new Insignialootclass.boost_wish(15, "any_med")
        }));
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass("marksman", 90, new Insignialootclass.boost_wish[]
        { new Insignialootclass.boost_wish(100,"random", -1,4,8) , new Insignialootclass.boost_wish(50,"random", -1,6,10) ,
            new Insignialootclass.boost_wish(20,"random", -1,9,13) , new Insignialootclass.boost_wish(100, "any_med") , new Insignialootclass.boost_wish(40, "any_big")
        }));

        // The last two variants share one wish set that differs from the five-wish set above in
        // the first argument of the second and third random wishes and of the any_big wish (90, 80
        // and 80 instead of 50, 20 and 40). Only their second constructor arguments, 20 and 5,
        // differ.
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass("marksman", 20, new Insignialootclass.boost_wish[]
        { new Insignialootclass.boost_wish(100,"random", -1,4,8) , new Insignialootclass.boost_wish(90,"random", -1,6,10) ,
            new Insignialootclass.boost_wish(80,"random", -1,9,13) , new Insignialootclass.boost_wish(100, "any_med") , new Insignialootclass.boost_wish(80, "any_big")
        }));
       theNPC.shop_specs.insigniavariants.Add(new Insignialootclass("marksman", 5, new Insignialootclass.boost_wish[]
       { new Insignialootclass.boost_wish(100,"random", -1,4,8) , new Insignialootclass.boost_wish(90,"random", -1,6,10) ,
            new Insignialootclass.boost_wish(80,"random", -1,9,13) , new Insignialootclass.boost_wish(100, "any_med") , new Insignialootclass.boost_wish(80, "any_big")
        }));


        // The topics are created after the shop block. job has no follow-up, so this vendor's
        // dialogue is three unlinked topics.
        theNPC.topics = new List<NPCclass.topic>();
        theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "\nWelcome. Nice to see elf friends. Are you in need of a marksman insignia?\n\n"));
        theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\n\nHello again.\n\n\n"));
        theNPC.topics.Add(new NPCclass.topic("job", 0, false, "\nI craft the finest marksman insignia, with powerful boosts if desired.\n"));
        theNPC.dontknow_topic_text = "\nNot an expert on ";
        theNPC.dontknow_person_text = "\nNot an expert on ";

        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();

        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();

        theNPC.leader_for_a_guild = -1;
        return theNPC;
    }

    /// <summary>
    /// Builds the arena master; besides dialogue, its only content comes from the static arena
    /// call.
    /// </summary>
    public NPCclass give_map89_NPC22()
    {
        theNPC = new NPCclass();
        theNPC.displayname = "Majyrr";
        theNPC.appearance_if_never_spoken_to = "an elf beastmaster";
        theNPC.NPCpicid = 147;
        // This builder sets 1 here; the other five builders set 2.
        theNPC.happinessdisplayed = 1;
        theNPC.following_which_leader = 5;

        // arena_specs comes from NPCarenacontent.give_map89_arena22 rather than being built inline
        // like the shop blocks, so changing the arena means editing that method, not this one.
        theNPC.arena_specs = NPCarenacontent.give_map89_arena22();

        theNPC.topics = new List<NPCclass.topic>();
        // Both greetings and job lead to circle, which has no follow-up, so every route through
        // this dialogue ends at circle.
        theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "\nWelcome elf friends to our circle of honor.\n\n\n", "circle", 0));
        theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\n\nWelcome again adventurers.\n\n", "circle", 0));
        theNPC.topics.Add(new NPCclass.topic("job", 0, false, "They call me the beastmaster. I control the battles that are held in the circle for training purposes.", "circle", 0));
        theNPC.topics.Add(new NPCclass.topic("circle", 0, false, "Combat training is very important, and so is honor and self control and all the other things you can learn in the circle. We test the contestants to their limits. But not beyond, trust me.\n\n<he smiles>"));
        theNPC.dontknow_topic_text = "\nNo opinion on ";
        theNPC.dontknow_person_text = "\nNo opinion on ";

        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();

        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();

        theNPC.leader_for_a_guild = -1;
        return theNPC;
    }







    /// <summary>
    /// Builds a harp vendor that also trains. It uses the same shop layout as the marksman vendor,
    /// with bard insignia variants and one trainer entry.
    /// </summary>
    public NPCclass give_map89_NPC23()
{
	theNPC=new NPCclass();
	theNPC.displayname="Laryoh";
	theNPC.appearance_if_never_spoken_to="an elven bard";
	theNPC.NPCpicid=224;
	theNPC.happinessdisplayed=2;
	theNPC.following_which_leader=5;
	
    
    theNPC.shop_specs = new NPCclass.shopstats();
    theNPC.shop_specs.shop_active = true;
    // As in the marksman shop, this copy must follow the NPCpicid assignment.
    theNPC.shop_specs.picid = theNPC.NPCpicid;
    theNPC.shop_specs.alignment = "all";
    theNPC.shop_specs.displayname = "Forest Harps";
    theNPC.shop_specs.description = "Intricately designed harps with mysticl powers.";
    theNPC.shop_specs.time_for_one_item_to_disappear = 450;
    theNPC.shop_specs.size_of_shopstock = 21;

    theNPC.shop_specs.general_sale_pricelevel = 395;
    theNPC.shop_specs.general_buy_pricelevel = 48;
    theNPC.shop_specs.junk_buy_pricelevel = 10;
    theNPC.shop_specs.premium_buy_pricelevel = 60;
    
    theNPC.shop_specs.notjunk_itemclasses = create_list("insignia");
    theNPC.shop_specs.premium_conditions = create_list();
    theNPC.shop_specs.premium_prefix = create_list();
    theNPC.shop_specs.premium_suffix = create_list();

    theNPC.shop_specs.message_out_of_money = "Clearly you do not appreciate what this item is...";
    theNPC.shop_specs.message_thankyou_for_purchase = "\nYou won't regret it.\n";
    theNPC.shop_specs.message_when_identifying = "This is interesting, have a look now.";
    theNPC.shop_specs.message_accepting_sale_to_him = "\nWell done.\n\n";

    theNPC.shop_specs.unid_pricelevel = 20;
    theNPC.shop_specs.cursed_pricelevel = 3;
    theNPC.shop_specs.to_id_pricelevel = 5;
    theNPC.shop_specs.id_able_itemclasses = create_list("insignia");
    theNPC.shop_specs.is_this_insignia_shop = true;

    theNPC.shop_specs.itemvariants = new List<Lootclass>();
    theNPC.shop_specs.insigniavariants = new List<Insignialootclass>();

    // Twelve bard variants follow, using two constructor overloads. This first one takes four
    // arguments in all, three before the wish array. The rest take five, with an extra leading 10
    // or 20 placed before 380, and every variant keeps 380 and bard.
    theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(380, "bard", 20, new Insignialootclass.boost_wish[]
        { new Insignialootclass.boost_wish(80,"random", -1,8,13) , new Insignialootclass.boost_wish(40, "any_med") }));
    theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(10,380, "bard", 10, new Insignialootclass.boost_wish[]
        { new Insignialootclass.boost_wish(80,"random", -1,4,9) , new Insignialootclass.boost_wish(60, "any_small") }));
    theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(10, 380, "bard", 40, new Insignialootclass.boost_wish[]
        { new Insignialootclass.boost_wish(90, "any_small") }));
    theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(10, 380, "bard", 10, new Insignialootclass.boost_wish[]
        { new Insignialootclass.boost_wish(90,"random", -1,4,9) }));

    // Six variants from here share one pattern: two skill wishes naming the same id (84, 85, 91,
    // 93, 94 and 96 in turn) with first arguments 50 and 100, then an any_small wish at 20. Adding
    // another such variant means repeating its id in both skill wishes.
    theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20, 380, "bard", 10, new Insignialootclass.boost_wish[]
        { new Insignialootclass.boost_wish(50,"skill", 84,10,10),new Insignialootclass.boost_wish(100,"skill" , 84,10,10) ,
            new Insignialootclass.boost_wish(20, "any_small") }));
    theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20, 380, "bard", 10, new Insignialootclass.boost_wish[]
        { new Insignialootclass.boost_wish(50,"skill", 85,10,10),new Insignialootclass.boost_wish(100,"skill" , 85,10,10) ,
            new Insignialootclass.boost_wish(20, "any_small") }));
    theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20, 380, "bard", 10, new Insignialootclass.boost_wish[]
        { new Insignialootclass.boost_wish(50,"skill", 91,10,10),new Insignialootclass.boost_wish(100,"skill" , 91,10,10) ,
            new Insignialootclass.boost_wish(20, "any_small") }));
    theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20, 380, "bard", 10, new Insignialootclass.boost_wish[]
        { new Insignialootclass.boost_wish(50,"skill", 93,10,10),new Insignialootclass.boost_wish(100,"skill" , 93,10,10) ,
            new Insignialootclass.boost_wish(20, "any_small") }));
    theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20, 380, "bard", 10, new Insignialootclass.boost_wish[]
        { new Insignialootclass.boost_wish(50,"skill", 94,10,10),new Insignialootclass.boost_wish(100,"skill" , 94,10,10) ,
            new Insignialootclass.boost_wish(20, "any_small") }));
    theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20, 380, "bard", 10, new Insignialootclass.boost_wish[]
        { new Insignialootclass.boost_wish(50,"skill", 96,10,10),new Insignialootclass.boost_wish(100,"skill" , 96,10,10) ,
            new Insignialootclass.boost_wish(20, "any_small") }));

    theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20, 380, "bard", 30, new Insignialootclass.boost_wish[]
        { new Insignialootclass.boost_wish(70, "any_small") }));
    // This variant passes an empty wish array, so it carries no wishes at all.
    theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20, 380, "bard", 10, new Insignialootclass.boost_wish[] { }));

    // The topics follow the shop block. Every topic except harps names harps as its follow-up, so
    // all dialogue routes end there.
    theNPC.topics = new List<NPCclass.topic>();
	theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "\nBlessed be the day. Might I interest you in some fine elvish instruments? We make some fine harps.\n\n", "harps", 0));
	theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\n\nBlessed be the day.\nAre you in need of a masterfully crafted harp?\n\n", "harps", 0));
	theNPC.topics.Add(new NPCclass.topic("job", 0, false, "\nI am a devoted bard.  I practice the mystical bard powers, and am crafting harps myself.  The magic of the forest is retained in the fine wood we use for them.", "harps", 0));
	theNPC.topics.Add(new NPCclass.topic("harps", 0, false, "\n\nThe most beautiful of all instruments.  Heavenly, delicate, fine.\n\n"));
	theNPC.dontknow_topic_text="\nCannot help you with ";
	theNPC.dontknow_person_text="\nCannot help you with ";


	theNPC.quest_impacts_and_triggers=new List<NPCclass.quest_impact>();

	
	theNPC.any_trainer_capabilities=new List<NPCclass.trainerstats>();
	// This single trainer entry means this builder both sells and trains, unlike the marksman
	// trainer, which has no shop.
	theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats(74,false,70,100));

	theNPC.leader_for_a_guild=-1;
	return theNPC;
}
}
