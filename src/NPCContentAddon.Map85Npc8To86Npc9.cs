/*
 * Builds fixed NPC definitions for two maps: each public give_ method takes no input, assigns a
 * new NPCclass to the shared theNPC field, fills in its name, portrait, dialogue topics, quest
 * impacts and any shop, bookstore, arena or enhancement specs, and returns that object. Dialogue
 * is a set of tagged topics, most built through the NPCclass.topic constructor with follow-on tag
 * and category pairs; a few are assembled field by field. Quest impacts refer back to those tags,
 * so a tag here and its impact must be spelled alike. The builders also reuse the oneimpact and
 * newtopic fields as scratch space. A caller should therefore keep each returned object, since the
 * next give_ call points theNPC at a new NPC.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public partial class NPCContentAddon : MonoBehaviour
{
    //--------------------------------------------------
    public NPCclass give_map85_NPC8()
    {
        // A fresh object is required because theNPC is a shared field; without this line the
        // previous builder's topics, shop and impacts would leak into this NPC.
        theNPC = new NPCclass();

        // displayname is the name once known, while appearance_if_never_spoken_to is the
        // description used before the party has talked to him.
        theNPC.displayname = "Roylance";
        theNPC.appearance_if_never_spoken_to = "a seasoned warlock";

        // NPCpicid must be set before shop_specs.picid copies it below; moving this line later
        // would copy the unset default into the shop.
        theNPC.NPCpicid = 19;
        theNPC.happinessdisplayed = 1;
        theNPC.following_which_leader = 10;

        // The bookstore content comes from a separate builder keyed to this map and NPC slot,
        // which matches the spellbook trading his "books" topic describes.
        theNPC.bookstore_specs = NPCbookstorecontent.give_bookstore_for_map85_8();

        // Every shop field is set explicitly on a new shopstats object, so nothing depends on that
        // type's defaults apart from those left unset.
        theNPC.shop_specs = new NPCclass.shopstats();
        theNPC.shop_specs.shop_active = true;
        // Copying the NPC portrait id keeps the shop screen showing the same picture as the
        // dialogue screen.
        theNPC.shop_specs.picid = theNPC.NPCpicid;
        theNPC.shop_specs.alignment = "all";
        theNPC.shop_specs.displayname = "All your insignia are belong to us";
        theNPC.shop_specs.description = "Roylance sells the coolest warlock insignia.";
        theNPC.shop_specs.time_for_one_item_to_disappear = 810;
        theNPC.shop_specs.size_of_shopstock = 36;
        theNPC.shop_specs.general_sale_pricelevel = 1535;
        theNPC.shop_specs.general_buy_pricelevel = 48;
        theNPC.shop_specs.junk_buy_pricelevel = 10;
        theNPC.shop_specs.premium_buy_pricelevel = 60;
        // Only "insignia" is listed as not-junk, matching the single item class in
        // id_able_itemclasses below; both lists are fresh List instances.
        theNPC.shop_specs.notjunk_itemclasses = (new List<string> { "insignia" } ).ToList();
        // The premium condition, prefix and suffix lists are empty but not null, so this shop
        // defines no premium matches.
        theNPC.shop_specs.premium_conditions = (new List<string> { } ).ToList();
        theNPC.shop_specs.premium_prefix = (new List<string> {} ).ToList();
        theNPC.shop_specs.premium_suffix = (new List<string> {} ).ToList();
        theNPC.shop_specs.message_out_of_money = "Was always bound to cost you...";
        theNPC.shop_specs.message_thankyou_for_purchase = "\nYou won't regret it.\n";
        theNPC.shop_specs.message_when_identifying = "This is interesting, have a look now.";
        theNPC.shop_specs.message_accepting_sale_to_him = "\nNice.\n\n";
        theNPC.shop_specs.unid_pricelevel = 20;
        theNPC.shop_specs.cursed_pricelevel = 3;
        theNPC.shop_specs.to_id_pricelevel = 5;
        theNPC.shop_specs.id_able_itemclasses = (new List<string> { "insignia" }).ToList();
        // This flag goes with the insigniavariants list filled below, while itemvariants is left
        // as an empty list.
        theNPC.shop_specs.is_this_insignia_shop = true;

        // Set to an empty list rather than left unassigned, so the shop has a Lootclass list that
        // holds zero entries.
        theNPC.shop_specs.itemvariants = new List<Lootclass>();

        // Eleven warlock variants follow. Each starts with three "random" wishes over the ranges 4
        // to 8, 6 to 10 and 9 to 13, then adds size-tagged wishes; the second constructor argument
        // differs per variant.
        theNPC.shop_specs.insigniavariants = new List<Insignialootclass>();

        // The first nine variants come in three groups of three, each group cycling the same
        // tails: any_small 100, any_small 40, any_med 15; then any_small 100, any_med 40, any_med
        // 15; then any_med 100, any_big 40. The second argument is 10 for all of the first group,
        // 110, 80 and 60 for the second, and 170, 120 and 90 for the third.
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass("warlock", 10, new Insignialootclass.boost_wish[] { new Insignialootclass.boost_wish(100, "random", -1, 4, 8),
                                                                                                                                             new Insignialootclass.boost_wish(50, "random", -1, 6, 10), new Insignialootclass.boost_wish(20, "random", -1, 9, 13),
                                                                                                                                            new Insignialootclass.boost_wish(100, "any_small"), new Insignialootclass.boost_wish(40, "any_small"), new Insignialootclass.boost_wish(15, "any_med")  }));
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass("warlock", 10, new Insignialootclass.boost_wish[] { new Insignialootclass.boost_wish(100, "random", -1, 4, 8),
                                                                                                                                             new Insignialootclass.boost_wish(50, "random", -1, 6, 10), new Insignialootclass.boost_wish(20, "random", -1, 9, 13),
                                                                                                                                            new Insignialootclass.boost_wish(100, "any_small"), new Insignialootclass.boost_wish(40, "any_med"), new Insignialootclass.boost_wish(15, "any_med")  }));
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass("warlock", 10, new Insignialootclass.boost_wish[] { new Insignialootclass.boost_wish(100, "random", -1, 4, 8),
                                                                                                                                             new Insignialootclass.boost_wish(50, "random", -1, 6, 10), new Insignialootclass.boost_wish(20, "random", -1, 9, 13),
                                                                                                                                            new Insignialootclass.boost_wish(100, "any_med"), new Insignialootclass.boost_wish(40, "any_big")  }));
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass("warlock", 110, new Insignialootclass.boost_wish[] { new Insignialootclass.boost_wish(100, "random", -1, 4, 8),
                                                                                                                                             new Insignialootclass.boost_wish(50, "random", -1, 6, 10), new Insignialootclass.boost_wish(20, "random", -1, 9, 13),
                                                                                                                                            new Insignialootclass.boost_wish(100, "any_small"), new Insignialootclass.boost_wish(40, "any_small"), new Insignialootclass.boost_wish(15, "any_med")  }));
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass("warlock", 80, new Insignialootclass.boost_wish[] { new Insignialootclass.boost_wish(100, "random", -1, 4, 8),
                                                                                                                                             new Insignialootclass.boost_wish(50, "random", -1, 6, 10), new Insignialootclass.boost_wish(20, "random", -1, 9, 13),
                                                                                                                                            new Insignialootclass.boost_wish(100, "any_small"), new Insignialootclass.boost_wish(40, "any_med"), new Insignialootclass.boost_wish(15, "any_med")  }));
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass("warlock", 60, new Insignialootclass.boost_wish[] { new Insignialootclass.boost_wish(100, "random", -1, 4, 8),
                                                                                                                                             new Insignialootclass.boost_wish(50, "random", -1, 6, 10), new Insignialootclass.boost_wish(20, "random", -1, 9, 13),
                                                                                                                                            new Insignialootclass.boost_wish(100, "any_med"), new Insignialootclass.boost_wish(40, "any_big")  }));
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass("warlock", 170, new Insignialootclass.boost_wish[] { new Insignialootclass.boost_wish(100, "random", -1, 4, 8),
                                                                                                                                             new Insignialootclass.boost_wish(50, "random", -1, 6, 10), new Insignialootclass.boost_wish(20, "random", -1, 9, 13),
                                                                                                                                            new Insignialootclass.boost_wish(100, "any_small"), new Insignialootclass.boost_wish(40, "any_small"), new Insignialootclass.boost_wish(15, "any_med")  }));
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass("warlock", 120, new Insignialootclass.boost_wish[] { new Insignialootclass.boost_wish(100, "random", -1, 4, 8),
                                                                                                                                             new Insignialootclass.boost_wish(50, "random", -1, 6, 10), new Insignialootclass.boost_wish(20, "random", -1, 9, 13),
                                                                                                                                             new Insignialootclass.boost_wish(100, "any_small"), new Insignialootclass.boost_wish(40, "any_med"), new Insignialootclass.boost_wish(15, "any_med")  }));
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass("warlock", 90, new Insignialootclass.boost_wish[] { new Insignialootclass.boost_wish(100, "random", -1, 4, 8),
                                                                                                                                             new Insignialootclass.boost_wish(50, "random", -1, 6, 10), new Insignialootclass.boost_wish(20, "random", -1, 9, 13),
                                                                                                                                            new Insignialootclass.boost_wish(100, "any_med"), new Insignialootclass.boost_wish(40, "any_big")  }));
        // The last two variants raise the second and third "random" wishes from 50 and 20 to 90
        // and 80 and end with any_med 100 and any_big 80; they differ from each other only in the
        // second argument, 20 against 5.
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass("warlock", 20, new Insignialootclass.boost_wish[] { new Insignialootclass.boost_wish(100, "random", -1, 4, 8),
                                                                                                                                             new Insignialootclass.boost_wish(90, "random", -1, 6, 10), new Insignialootclass.boost_wish(80, "random", -1, 9, 13),
                                                                                                                                            new Insignialootclass.boost_wish(100, "any_med"), new Insignialootclass.boost_wish(80, "any_big")  }));
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass("warlock", 5, new Insignialootclass.boost_wish[] { new Insignialootclass.boost_wish(100, "random", -1, 4, 8),
                                                                                                                                             new Insignialootclass.boost_wish(90, "random", -1, 6, 10), new Insignialootclass.boost_wish(80, "random", -1, 9, 13),
                                                                                                                                            new Insignialootclass.boost_wish(100, "any_med"), new Insignialootclass.boost_wish(80, "any_big")  }));


        // The topic chain runs hellonew to "famous", and "famous" passes two follow-on tags,
        // "books" and "insignia", each of which ends its branch; "job" stands alone.
        theNPC.topics = new List<NPCclass.topic>();

        theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "\nHere you are then. The fancy adventurers. Got famous yet?\n\n", "famous", 0));
        // The returning greeting has no follow-on tag, unlike hellonew, so a repeat visit does not
        // point back at "famous".
        theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\n\nYes, what still?\n\n\n\n"));
        // No topic here passes "ally" as a follow-on; it is only offered through the two quest
        // impacts below.
        theNPC.topics.Add(new NPCclass.topic("ally", 0, false, "<He rolls his eyes at you>\n\nLet me translate the term 'warlock' for you. I have crazy thoughts. But the chance that your crazy thoughts equal my crazy thoughts are ... slim."));
        theNPC.topics.Add(new NPCclass.topic("famous", 0, false, "Someone points at baddies, you chase baddies. You are either a hunting dog or you are after fame and fortune. Now, fortune ... I could understand.", "books", 0, "insignia", 0));
        theNPC.topics.Add(new NPCclass.topic("books", 0, false, "\nYes, I collect specific spellbooks. If you bring me one I am after, you can copy one of those I have.\n\n"));
        theNPC.topics.Add(new NPCclass.topic("insignia", 0, false, "\nThe tools of our craft, yes I sell those if you want to have a look.\n\n"));
        theNPC.topics.Add(new NPCclass.topic("job", 0, false, "Four things keep me occupied: trading rare spellbooks, selling warlock insignia, fending off stupid questions from random people wandering into my keep, and oldschool magic tricks. Love those."));

        // Both fallback strings are identical and end in a space, so the unknown topic or person
        // name can follow directly.
        theNPC.dontknow_topic_text = "\nNot really interested in ";
        theNPC.dontknow_person_text = "\nNot really interested in ";

        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();

        // This impact on the first greeting lists quest 173 under
        // quests_that_are_requirements_to_be_open and proposes "ally" with category 0, the
        // category the "ally" topic is declared with.
        oneimpact = new NPCclass.quest_impact("hellonew", false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] {173});
        oneimpact.extra_topics_proposed = (new string[] { "ally" }).ToList();
        oneimpact.extra_topics_categories = create_intlist(new int[] { 0 });
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        // The same impact is repeated for "hello", so a party that met him before quest 173 opened
        // is still offered "ally" on a later visit.
        oneimpact = new NPCclass.quest_impact("hello", false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] { 173 });
        oneimpact.extra_topics_proposed = (new string[] { "ally" }).ToList();
        oneimpact.extra_topics_categories = create_intlist(new int[] { 0 });
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        // An empty trainer list and a guild leader value of -1 are set here as in most builders of
        // this file.
        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
        theNPC.leader_for_a_guild = -1;

        // The returned reference is the same object theNPC points to until the next builder call
        // replaces it.
        return theNPC;
    }

    //--------------------------------------------------
    public NPCclass give_map85_NPC9()
    {
        // Tobecca has no shop or bookstore; her only service is the arena data attached below.
        theNPC = new NPCclass();

        theNPC.displayname = "Tobecca";
        theNPC.appearance_if_never_spoken_to = "a small white dragon";

        theNPC.NPCpicid = 184;
        theNPC.happinessdisplayed = 2;
        theNPC.following_which_leader = 10;

        // The arena definition comes from a separate builder keyed to this map and NPC slot; the
        // "try" topic's closing line announces it to the player.
        theNPC.arena_specs = NPCarenacontent.give_map85_arena9();

        theNPC.topics = new List<NPCclass.topic>();

        // Both greetings and the "job" topic pass "dragons" as their follow-on, so every entry
        // point funnels into the same chain: dragons, then control, then dragon blood and Zomok.
        theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "\n\nVisitors!\n\n<She trots up to you with a genuine expression of excitement>\n\n", "dragons", 0));
        theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\n\nYou are back!\n\n<She trots up to you with a genuine expression of excitement>\n\n", "dragons", 0));
        theNPC.topics.Add(new NPCclass.topic("job", 0, false, "\nJob? I am a dragon! What a funny question. Humans seek purpose, but dragons ... are DRAGONS!\n\n<She stomps around happily, farting sparkles in the process>\n", "dragons", 0));
        // Like the greetings, this topic is created with the third argument true, unlike the other
        // topics of this NPC.
        theNPC.topics.Add(new NPCclass.topic("dragons", 0, true, "\nDragons are the best! We fly, we stomp, we do whatever we feel like!\n\n<She stomps around happily, farting sparkles in the process>\n", "control", 0));
        // The two follow-on pairs use different categories: "dragon blood" with 0 and "Zomok" with
        // 3, matching the category given to the hand-built topic that follows.
        theNPC.topics.Add(new NPCclass.topic("control", 0, false, "\nOh yes, there are some that can call for the help of the dragons. Those that have dragon blood in them, or those who Zomok took as their apprentice!\n\n\n", "dragon blood", 0, "Zomok", 3));

        // This topic is assembled field by field instead of through the constructor; its tag is
        // written in capitals while the follow-on tag above is "Zomok".
        newtopic = new NPCclass.topic();
        newtopic.topictag = "ZOMOK";
        newtopic.category = 3;
        newtopic.displaytext = "Zomok empowers all dragons. He can take many forms, and takes no side, and wages no wars.  But still I would not want to be between him and those that displease him...";
        // Both flow-on lists are set to empty lists so the topic ends the branch without leaving
        // either list null.
        newtopic.flowon_topic_tags = new List<string>();
        newtopic.flowon_topic_category = new List<int>();
        theNPC.topics.Add(newtopic);

        // The chain continues from "dragon blood" to "ritual trials" and then to "try", where it
        // ends.
        theNPC.topics.Add(new NPCclass.topic("dragon blood", 0, false, "\nVery rarely a human is born with that birth feat. I only know because my uncle Zmaj told me. He conducts ritual trials for them.\n\n", "ritual trials", 0));
        theNPC.topics.Add(new NPCclass.topic("ritual trials", 0, false, "\nA fancy term for 'he will try to bite your head off for sport, but if you prevail he gives you a reward'.\n\n\n", "try", 0));
        theNPC.topics.Add(new NPCclass.topic("try", 0, false, "He likes a good sparing contest. I can fly you over to his secret lair. If you win a challenge, he will give you some gold probably, and only(!) if one of you is a dragon blood he will also increase their summon dragon skill.\n\n<arena is unlocked now>"));

        theNPC.dontknow_topic_text = "\n<She just happily farts sparkles when you mention  ";
        theNPC.dontknow_person_text = "\n<She just happily farts sparkles when you mention  ";

        // The list gets one impact tied to the "try" topic, the last step of the dragon chain.
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
        // Quest 234 appears both as a requirement to be ungiven and as the quest this impact
        // starts, so the start is tied to a quest that has not been handed out yet.
        oneimpact = new NPCclass.quest_impact("try", false);
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[] { 234 });
        oneimpact.quests_this_starts = create_intlist(new int[] { 234 });
        theNPC.quest_impacts_and_triggers.Add(oneimpact);


        theNPC.leader_for_a_guild = -1;

        return theNPC;
    }

    //--------------------------------------------------
    public NPCclass give_map86_NPC1()
    {
        // Torbanos is a dialogue-only NPC with a two-step chain from "job" to "busy".
        theNPC = new NPCclass();

        theNPC.displayname = "Torbanos";
        theNPC.appearance_if_never_spoken_to = "a prison guard";

        theNPC.NPCpicid = 46;
        theNPC.happinessdisplayed = 3;
        theNPC.following_which_leader = 3;

        theNPC.topics = new List<NPCclass.topic>();

        // Both greetings carry the same text, so first and later visits read alike.
        theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "\nG'day to you.\n\n\n"));
        theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\nG'day to you.\n\n\n"));
        theNPC.topics.Add(new NPCclass.topic("job", 0, false, "I am in charge of the prison. Not much going on today, probably good that way. Folks are busy I suppose.", "busy", 0));
        theNPC.topics.Add(new NPCclass.topic("busy", 0, false, "Those that have too much adrenalin nowadays just go to the arena to get their kicks. Fine with me!"));

        theNPC.dontknow_topic_text = "\nDon't spend too much thinking about ";
        theNPC.dontknow_person_text = "\nDon't spend too much thinking about ";

        // An empty impact list, not null, means no quest state changes anything this NPC says.
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();


        theNPC.leader_for_a_guild = -1;

        return theNPC;
    }
    //--------------------------------------------------
    public NPCclass give_map86_NPC2()
    {
        // Daklos is the pub owner whose greeting and pub topic change once quests 54 and 53 are
        // done.
        theNPC = new NPCclass();

        theNPC.displayname = "Daklos";
        theNPC.appearance_if_never_spoken_to = "a pub owner";

        theNPC.NPCpicid = 37;
        theNPC.happinessdisplayed = 3;
        theNPC.following_which_leader = 0;

        theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "\nG'day to you folks, can I interest you in a beer?\n\n\n"));
        theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\nG'day to you folks, can I interest you in a beer?\n\n\n"));
        // "job" passes "pub" with category 0 as its follow-on.
        theNPC.topics.Add(new NPCclass.topic("job", 0, false, "Not many people ask me that question, and those that do are the ones where they get a very rare reaction from me ... I refuse them another beer because they probably had a hundred.", "pub", 0));
        // The "pub" topic is built by hand with category 1 and empty flow-on lists, so it ends the
        // branch.
        newtopic = new NPCclass.topic();
        newtopic.topictag = "pub";
        newtopic.category = 1;
        newtopic.displaytext = "\n\nIt's a beauty, isn't it?\n\nLove the quotes on the walls...\n\n";
        newtopic.flowon_topic_tags = new List<string>();
        newtopic.flowon_topic_category = new List<int>();
        theNPC.topics.Add(newtopic);
        // "Heryt" is built by hand with category 3; no topic here passes it as a follow-on, so it
        // is only reached by asking about that name.
        newtopic = new NPCclass.topic();
        newtopic.topictag = "Heryt";
        newtopic.category = 3;
        newtopic.displaytext = "\n\nIs he still a thing?\n\n\n";
        newtopic.flowon_topic_tags = new List<string>();
        newtopic.flowon_topic_category = new List<int>();
        theNPC.topics.Add(newtopic);

        theNPC.dontknow_topic_text = "\nNot my business to think about ";
        // Unlike most builders here, the person fallback differs from the topic fallback, so
        // unknown people and unknown topics get different replies.
        theNPC.dontknow_person_text = "\nNever met ";

        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
        // The first greeting impact sets forget_NPCknown and lists "43x2" in NPCs_to_forget, with
        // no quest requirement attached.
        oneimpact = new NPCclass.quest_impact("hellonew", false);
        oneimpact.forget_NPCknown = true;
        oneimpact.NPCs_to_forget = (new string[] { "43x2" }).ToList();
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        // A second impact on the same hellonew tag requires quests 54 and 53 to be completed or
        // rewarded and swaps in a different greeting; both impacts stay in the list in this order.
        oneimpact = new NPCclass.quest_impact("hellonew", false);
        oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[] { 54, 53 });
        oneimpact.overriding_text_to_show = "\nMate! Never thought I see you lot again! Come have a beer or six.\n\n";
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        // The same quest pair gates a replacement text for the "pub" topic, so the hand-built pub
        // text is the one shown before those quests are done.
        oneimpact = new NPCclass.quest_impact("pub", false);
        oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[] { 54, 53 });
        oneimpact.overriding_text_to_show = "\nThanks to you I have been running this joint happily for six years!\n\n";
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
        theNPC.leader_for_a_guild = -1;

        return theNPC;
    }

    //--------------------------------------------------
    public NPCclass give_map86_NPC3()
    {
        // Ironface runs the arena; his arena data comes from the map 86 arena builder.
        theNPC = new NPCclass();

        theNPC.displayname = "Ironface";
        theNPC.appearance_if_never_spoken_to = "a heavy brawler";

        theNPC.NPCpicid = 241;
        theNPC.happinessdisplayed = 2;
        theNPC.following_which_leader = 0;

        theNPC.arena_specs = NPCarenacontent.give_map86_arena3();

        theNPC.topics = new List<NPCclass.topic>();

        // The first greeting, later greetings and "job" all pass "Glonk" as their follow-on, so
        // the previous owner can be reached from any of them.
        theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "\nHowdy! Come along for some good clean fingerlicking good fighting fun!\n\n", "Glonk", 0));
        theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\n\nReady for an arena fight?\n\n\n\n", "Glonk", 0));
        theNPC.topics.Add(new NPCclass.topic("job", 0, false, "\nI run this magnificent location of glory, blood and gore. Lots of gore.\n\n", "Glonk", 0));
        // "Glonk" has no follow-on and closes every branch of this NPC.
        theNPC.topics.Add(new NPCclass.topic("Glonk", 0, false, "<He looks a bit uneasy as you mention the previous owner of the arena>\n\nWork accident. A few bunnies involved if you know what I mean ..."));

        theNPC.dontknow_topic_text = "\nDon't care about ";
        theNPC.dontknow_person_text = "\nNever met ";

        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
        theNPC.leader_for_a_guild = -1;

        return theNPC;
    }
    //--------------------------------------------------
    public NPCclass give_map86_NPC4()
    {
        // This NPC has no personal name, so displayname repeats the appearance text and the name
        // shown does not change after talking.
        theNPC = new NPCclass();

        theNPC.displayname = "a drunk woman";
        theNPC.appearance_if_never_spoken_to = "a drunk woman";

        theNPC.NPCpicid = 273;
        theNPC.happinessdisplayed = 3;
        theNPC.following_which_leader = 0;

        theNPC.topics = new List<NPCclass.topic>();

        theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "\neexcUUUse me ... ohallooolovely. Whole SIX of you. Well well well well. You doo th'mathth."));
        theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\n\nStll'ere??\n\n\n"));
        theNPC.topics.Add(new NPCclass.topic("job", 0, false, "\nIamnindpendnt WOMAN! ssimportnt. istndmground.\n\n\n"));

        // The fallbacks are split into a "what" form for topics and a "who" form for people,
        // written in the same slurred style as her lines.
        theNPC.dontknow_topic_text = "\nWhats ";
        theNPC.dontknow_person_text = "\nWhos ";

        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
        theNPC.leader_for_a_guild = -1;

        return theNPC;
    }
    //--------------------------------------------------
    public NPCclass give_map86_NPC5()
    {
        // Halietra leads the city guard; her dialogue is a two-step chain from "job" to "arena".
        theNPC = new NPCclass();

        theNPC.displayname = "Halietra";
        theNPC.appearance_if_never_spoken_to = "a fierce woman";

        theNPC.NPCpicid = 195;
        theNPC.happinessdisplayed = 3;
        theNPC.following_which_leader = 0;

        theNPC.topics = new List<NPCclass.topic>();

        theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "\nWelcome strangers. Have not seen you here before.\n\n"));
        theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\n\nHello again.\n\n\n"));
        // The job text names Ironface and the arena, and passes "arena" as its only follow-on.
        theNPC.topics.Add(new NPCclass.topic("job", 0, false, "I lead the city guards. Against enemies foreign and domesicated.\n\nHahaha.\nNo, seriously, we either have trouble with the evil enemies outside or the weird stuff that Ironface uses in his arena.", "arena", 0));
        theNPC.topics.Add(new NPCclass.topic("arena", 0, false, "Dangerous place, even if most come out alive, others don't come out unscathed when handling the participants. Glonk, the previous owner, mishandled a bunny. BAD mistake."));

        // These fallback strings are the same pair used by Anthonius below.
        theNPC.dontknow_topic_text = "\nNot interested in ";
        theNPC.dontknow_person_text = "\nNothing important to say about ";

        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
        theNPC.leader_for_a_guild = -1;

        return theNPC;
    }
    //--------------------------------------------------
    public NPCclass give_map86_NPC6()
    {
        // Anthonius runs the inn; like Halietra his "job" topic passes "arena" as its follow-on.
        theNPC = new NPCclass();

        theNPC.displayname = "Anthonius";
        theNPC.appearance_if_never_spoken_to = "a small man";

        theNPC.NPCpicid = 267;
        theNPC.happinessdisplayed = 3;
        theNPC.following_which_leader = 0;

        theNPC.topics = new List<NPCclass.topic>();

        theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "\nWelcome travellers to this lovely city.\n\n"));
        theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\n\nHello again.\n\n\n"));
        theNPC.topics.Add(new NPCclass.topic("job", 0, false, "I run this inn for people that need to stay overnight. Either long travels or more likely bruises from the arena.  Ahahaha.", "arena", 0));
        theNPC.topics.Add(new NPCclass.topic("arena", 0, false, "\nExciting place. Many odd cretures, daring adventurers and huge cash prizes!\n\n"));

        theNPC.dontknow_topic_text = "\nNot interested in ";
        theNPC.dontknow_person_text = "\nNothing important to say about ";

        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
        theNPC.leader_for_a_guild = -1;

        return theNPC;
    }
    //--------------------------------------------------
    public NPCclass give_map86_NPC7()
    {
        // Qoario offers paid item enhancements instead of a shop, set up before his dialogue
        // topics.
        theNPC = new NPCclass();

        theNPC.displayname = "Qoario";
        theNPC.appearance_if_never_spoken_to = "a shady creature";

        theNPC.NPCpicid = 159;
        theNPC.happinessdisplayed = 1;
        theNPC.following_which_leader = 0;

        // enhance_specs is a new enhancerstats object whose enhancement list is filled right after
        // it is created.
        theNPC.enhance_specs = new NPCclass.enhancerstats();
        theNPC.enhance_specs.enhancing_active = true;
        // The enhancement screen uses picture 18, not a copy of NPCpicid 159 as the shops here do.
        theNPC.enhance_specs.picid = 18;
        theNPC.enhance_specs.displayname = "QOARIO'S EXPERIMENTS";
        theNPC.enhance_specs.description = "QOARIO CAN DO SOME NASTY THINGS...";
        theNPC.enhance_specs.enhancements = new List<NPCclass.enhancement>();
        // Three enhancements are offered, each naming the item classes it applies to and carrying
        // a one-entry string list; DARK FLOW is the only one with nonzero ninth and tenth
        // arguments, 5 and 200.
        theNPC.enhance_specs.enhancements.Add(new NPCclass.enhancement("EVEN FLOW", 3, "melee weapons and staff and offhand", 2, 10, -1, 275000,10,0,0,0,0, new List<string> { "lifesteal@2" }));
        theNPC.enhance_specs.enhancements.Add(new NPCclass.enhancement("DARK FLOW", 2, "melee weapons and staff", 3, 15, -1, 825000,10,5,200,0,0, new List<string> { "lifesteal@4" }));
        theNPC.enhance_specs.enhancements.Add(new NPCclass.enhancement("FLYING LINK", 2, "ranged", 2, 13, -1, 540000,10,0,0,0,0, new List<string> { "lifesteal@2" }));

        theNPC.topics = new List<NPCclass.topic>();

        theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "\n\nYes?\n\n\n\n"));
        theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\n\nYes?\n\n\n\n"));
        // "job" passes "craft" as its follow-on; "craft" ends the chain.
        theNPC.topics.Add(new NPCclass.topic("job", 0, false, "I study.\n\n<after a long pause he adds:>\n\nOh, and to finance it I offer my crafting expertise.", "craft", 0));
        theNPC.topics.Add(new NPCclass.topic("craft", 0, false, "\nNothing special. Just transfer of life force. I have to involve some dark magic and mechanical detail ... but for a decent price I am willing to do that.\n\n"));

        theNPC.dontknow_topic_text = "\nDon't know much about ";
        theNPC.dontknow_person_text = "\nNever met ";

        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
        theNPC.leader_for_a_guild = -1;

        return theNPC;
    }
    //--------------------------------------------------
    public NPCclass give_map86_NPC8()
    {
        // Antilia runs a shield shop built the same way as Roylance's shop, but with ordinary
        // Lootclass variants instead of insignia.
        theNPC = new NPCclass();

        theNPC.displayname = "Antilia";
        theNPC.appearance_if_never_spoken_to = "a female smith";

        theNPC.NPCpicid = 191;
        theNPC.happinessdisplayed = 2;
        theNPC.following_which_leader = 0;

        theNPC.shop_specs = new NPCclass.shopstats();
        theNPC.shop_specs.shop_active = true;
        // NPCpicid is set above, so this copy gives the shop screen the same portrait as the
        // dialogue.
        theNPC.shop_specs.picid = theNPC.NPCpicid;
        theNPC.shop_specs.alignment = "all";
        theNPC.shop_specs.displayname = "THE SHIELDMAIDEN  (shopkeeper: Antilia)";
        theNPC.shop_specs.description = "Shields, shields, shields.";
        theNPC.shop_specs.time_for_one_item_to_disappear = 220;
        theNPC.shop_specs.size_of_shopstock = 168;
        theNPC.shop_specs.general_sale_pricelevel = 490;
        theNPC.shop_specs.general_buy_pricelevel = 23;
        theNPC.shop_specs.junk_buy_pricelevel = 23;
        theNPC.shop_specs.premium_buy_pricelevel = 70;
        // "shield" is the only not-junk and identifiable item class, so both lists hold the same
        // single entry.
        theNPC.shop_specs.notjunk_itemclasses = (new List<string> { "shield" }).ToList();
        theNPC.shop_specs.premium_conditions = (new List<string> { } ).ToList();
        theNPC.shop_specs.premium_prefix = (new List<string> {} ).ToList();
        theNPC.shop_specs.premium_suffix = (new List<string> {} ).ToList();
        theNPC.shop_specs.message_out_of_money = "\nAlas, the price is the price.\n\n";
        theNPC.shop_specs.message_thankyou_for_purchase = "\nYou will be very pleased.\n\n";
        theNPC.shop_specs.message_when_identifying = "I have seen one of these before, have a look now.";
        theNPC.shop_specs.message_accepting_sale_to_him = "\nYou are welcome.\n\n";
        theNPC.shop_specs.unid_pricelevel = 10;
        theNPC.shop_specs.cursed_pricelevel = 1;
        theNPC.shop_specs.to_id_pricelevel = 2;
        theNPC.shop_specs.id_able_itemclasses = (new List<string> { "shield" }).ToList();

        // Two Lootclass variants fill the stock list: both are shields with any, random and all
        // settings, differing in the quality string, "good" against "very good", and in their
        // three trailing numbers.
        theNPC.shop_specs.itemvariants = new List<Lootclass>();
        theNPC.shop_specs.itemvariants.Add(new Lootclass(-1, "shield", "any", "good", "random", "random", "all", 5150, 230000, 200));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(-1, "shield", "any", "very good", "random", "random", "all", 9970, 551400, 30));




        theNPC.topics = new List<NPCclass.topic>();

        // Both greetings carry the same text, and no topic of this NPC passes a follow-on tag.
        theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "\n\n<she just nods as you come in, and looks at your gear>\n\n\n"));
        theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\n\n<she just nods as you come in, and looks at your gear>\n\n\n"));
        theNPC.topics.Add(new NPCclass.topic("job", 0, false, "\n\nShields. Who would have guessed, right?\n\n\n\n"));

        theNPC.dontknow_topic_text = "\nNot interested in ";
        theNPC.dontknow_person_text = "\nNot interested in ";

        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
        theNPC.leader_for_a_guild = -1;

        return theNPC;
    }

    //--------------------------------------------------
    public NPCclass give_map86_NPC9()
    {
        // Varangian is a plain dialogue NPC with three topics and no services.
        theNPC = new NPCclass();

        theNPC.displayname = "Varangian";
        theNPC.appearance_if_never_spoken_to = "a stiff red knight";

        theNPC.NPCpicid = 199;
        theNPC.happinessdisplayed = 2;
        theNPC.following_which_leader = 0;

        theNPC.topics = new List<NPCclass.topic>();

        // The greeting, return greeting and "job" texts have no follow-on tags, so the
        // conversation has no chain beyond them.
        theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "\nWelcome travellers to the river city.\n\n"));
        theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\n\nHello again.\n\n\n"));
        theNPC.topics.Add(new NPCclass.topic("job", 0, false, "\nI am in charge of securing the safety of this city.\n\n"));

        // Unknown topics and unknown people get different fallback replies here.
        theNPC.dontknow_topic_text = "\nNot concerned with ";
        theNPC.dontknow_person_text = "\nNothing important to say about ";

        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
        theNPC.leader_for_a_guild = -1;

        return theNPC;
    }

}
