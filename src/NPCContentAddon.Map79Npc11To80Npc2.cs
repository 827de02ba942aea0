/*
 * Builds the NPC definitions for map 79 (entries 11 to 19) and the first two guards of map 80, one
 * factory method per NPC. Each method assigns a fresh NPCclass to the shared theNPC member, fills
 * in its display data, topic list, quest impact list, optional shop and an empty trainer list,
 * sets leader_for_a_guild to -1 and returns that object. Quest impacts are built one at a time in
 * the shared oneimpact member and appended with List.Add, so each NPC's impacts stay in the order
 * written. Two of these NPCs, Ozob and Sylus, hold a chain of ally-recruitment impacts gated on
 * quest 173, and every map 79 NPC except the bartender and the merchant carries the same pair of
 * reset impacts for quests 226 and 227.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class NPCContentAddon
    {




	//TARTESSOS STUFF (the city of the ending battle)


    

    public NPCclass give_map79_NPC11 () //ending ally fighter
        {


        // A new NPCclass is created on every call, so callers get a separate object each time,
        // while theNPC keeps pointing at the last NPC built until another factory method
        // overwrites it.
        theNPC = new NPCclass();
        theNPC.displayname = "Ozob";
        theNPC.appearance_if_never_spoken_to = "a bulky warrior";
        theNPC.NPCpicid = 329;
        theNPC.happinessdisplayed = 2;
        theNPC.following_which_leader = 10;
        theNPC.topics = new List<NPCclass.topic>();
        // The two trailing arguments link the greeting to the "adventurers" topic with category 0,
        // the same shape the hello entry below uses, so that topic is tied to both greetings
        // rather than only reachable by asking.
        theNPC.topics.Add (new NPCclass.topic ("hellonew",0,true,"\n<He grunts happily>\n\nThe adventurers, finally.\n","adventurers",0));
        theNPC.topics.Add (new NPCclass.topic ("hello",0,true,"\nHello again adventurers.\n\n\n","adventurers",0));
        theNPC.topics.Add (new NPCclass.topic ("job",0,false,"\nI train new recruits, and old veterans too. Everyone can still learn something from ol' Ozob and his axe.\n\n"));
        theNPC.topics.Add (new NPCclass.topic ("adventurers",0,false,"\nYou have quite a reputation. For being dead above all, hahaha !!\n\n"));
        // This is the ally topic's base text with the secured-ally marker; the impacts below
        // attach other conditions and, for some quest states, overriding text to the same "ally"
        // key, so edits to the recruitment wording may need to touch both places.
        theNPC.topics.Add (new NPCclass.topic ("ally",0,false,"Fair is fair. You proved you can hold your ground. I will come and fight on your side.\n\n<YOU SECURED AN ALLY!>"));
        theNPC.dontknow_topic_text = "\nNot familiar with ";
        theNPC.dontknow_person_text = "\nNot familiar with ";

        // Impacts are appended in the order written below; each one names the topic it hangs on,
        // the quest states it requires and the quest changes or text it carries, and several share
        // the same topic key.
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();

        // When quest 226 is open, greeting this NPC sends it back to ungiven. The identical block
        // for 227 follows, and the same two blocks are repeated in most of the map 79 NPCs, so a
        // change to this pair has to be made in each of them.
        oneimpact = new NPCclass.quest_impact ("hello",false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[1]{226});
        oneimpact.quests_this_resets_to_ungiven = create_intlist (new int[1]{226});
        theNPC.quest_impacts_and_triggers.Add (oneimpact);

        oneimpact = new NPCclass.quest_impact ("hello",false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[1]{227});
        oneimpact.quests_this_resets_to_ungiven = create_intlist (new int[1]{227});
        theNPC.quest_impacts_and_triggers.Add (oneimpact);

        // Keyed to hello rather than ally: once quest 178 is completed but not yet rewarded, the
        // greeting is replaced with the promise to meet at the druid cove.
        oneimpact = new NPCclass.quest_impact ("hello",false);
        oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist (new int[1]{178});
        oneimpact.overriding_text_to_show = "\nI will aid you in the final battle, and will meet you at the druid cove. My axe is thirsty for their blood! If they have blood ...\n\n<He thinks for a while>";
        theNPC.quest_impacts_and_triggers.Add (oneimpact);

        // Once 178 counts as completed or rewarded, asking about ally shows this confirmation text
        // and lists no quest changes, so repeat questions leave the quest state as it is.
        oneimpact = new NPCclass.quest_impact ("ally",false);
        oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist (new int[1]{178});
        oneimpact.overriding_text_to_show = "I will aid you in the final battle, and will meet you at the druid cove. I am sure there will be enough demons for everyone!My axe is thirsty for their blood!\n\n<ALLY ALREADY CONFIRMED>";        
        theNPC.quest_impacts_and_triggers.Add (oneimpact);

        // This is where quest 202 is rewarded: greeting Ozob while 202 is completed but unrewarded
        // hands out the reward and shows the praise text, which is what moves 202 into the
        // completed-or-rewarded state that the recruitment step further down requires.
        oneimpact = new NPCclass.quest_impact ("hello",false);
        oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist (new int[1]{202});
        oneimpact.quests_this_rewards = create_intlist (new int[1]{202});        
        oneimpact.overriding_text_to_show = "\nFair is fair, you did well.\n\nIf you still need me, let me know.\n";
        theNPC.quest_impacts_and_triggers.Add (oneimpact);

        // Asking about ally while 202 is ungiven starts 202. On the same first ask the next block
        // also fits, with 173 open, 202 not completed and 178 ungiven, and supplies the arena
        // challenge text, so the player gets the quest and its explanation together.
        oneimpact = new NPCclass.quest_impact ("ally",false);
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist (new int[1]{202});        
        oneimpact.quests_this_starts = create_intlist (new int[1]{202});             
        theNPC.quest_impacts_and_triggers.Add (oneimpact);

        // Worked case: 173 open, 202 ungiven, 178 ungiven gives the challenge speech; once 202 is
        // completed or rewarded, this block no longer fits because its NOT-completed requirement
        // fails, and the following block takes over.
        oneimpact = new NPCclass.quest_impact ("ally",false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[1]{173});
        oneimpact.quests_that_are_requirements_to_be_NOT_completed_or_rewarded = create_intlist (new int[1]{202});        
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist (new int[1]{178});        
        oneimpact.overriding_text_to_show = "A battle challenge? Hmm. I will fight this great evil with you, if you prove you can hold your ground. There is a fight club in the west. Finish the first arena challenge, the monkey one.\n\n<He grins>";
        theNPC.quest_impacts_and_triggers.Add (oneimpact);

        // Second stage of recruitment: with the arena quest 202 completed or rewarded, 173 still
        // open and 178 ungiven, asking about ally starts 178.
        oneimpact = new NPCclass.quest_impact ("ally",false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[1]{173});
        oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist (new int[1]{202});        
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist (new int[1]{178});        
        oneimpact.quests_this_starts = create_intlist (new int[1]{178});           
        theNPC.quest_impacts_and_triggers.Add (oneimpact);

        // Third stage: the list this block ends up requiring open is built from 178, and asking
        // about ally then completes 178, which is the state the hello and ally confirmation blocks
        // above check for.
        oneimpact = new NPCclass.quest_impact ("ally",false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[1]{173});
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[1]{178});
        oneimpact.quests_this_completes = create_intlist (new int[1]{178});     
        theNPC.quest_impacts_and_triggers.Add (oneimpact);

        // While 173 is open and 178 has not been given, a first greeting offers "ally" as an extra
        // topic in category 0; the two lists are parallel, so the first category belongs to the
        // first topic name.
        oneimpact = new NPCclass.quest_impact ("hellonew",false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[1]{173});
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist (new int[1]{178});        
        oneimpact.extra_topics_proposed = create_list (new string[1]{"ally"});     
        oneimpact.extra_topics_categories = create_intlist (new int[1]{0});     
        theNPC.quest_impacts_and_triggers.Add (oneimpact);

        // Same offer on later greetings, so the ally topic is still proposed if the player did not
        // take it up at first contact; it stops once 178 leaves the ungiven state.
        oneimpact = new NPCclass.quest_impact ("hello",false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[1]{173});
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist (new int[1]{178});        
        oneimpact.extra_topics_proposed = create_list (new string[1]{"ally"});   
        oneimpact.extra_topics_categories = create_intlist (new int[1]{0});    
        theNPC.quest_impacts_and_triggers.Add (oneimpact);


        // Ozob trains nobody and leads no guild here; the empty trainer list and -1 guild value
        // are set the same way in every factory in this file.
        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
        theNPC.leader_for_a_guild = -1;
		return theNPC;

        }




    /// <summary>
    /// A plain talk NPC whose only quest behaviour is the shared 226 and 227 reset on greeting; the
    /// greeting texts are deliberately slurred dialogue.
    /// </summary>
    public NPCclass give_map79_NPC12 () //info NPC
        {
        theNPC = new NPCclass();
        theNPC.displayname = "a drunk woman";
        theNPC.appearance_if_never_spoken_to = "a drunk woman";
        theNPC.NPCpicid = 273;
        theNPC.happinessdisplayed = 3;
        theNPC.following_which_leader = 0;
        theNPC.topics = new List<NPCclass.topic>();
        theNPC.topics.Add (new NPCclass.topic ("hellonew",0,true,"\neexcUUUse me ... ohallooolovely. Whole SIX of you. Well well well well. You doo th'mathth."));
        theNPC.topics.Add (new NPCclass.topic ("hello",0,true,"\n\nStll'ere??\n\n\n"));
        theNPC.topics.Add (new NPCclass.topic ("job",0,false,"\nIamnindpendnt WOMAN! ssimportnt. istndmground.\n\n\n"));
        // Unlike most NPCs here, unknown topics and unknown persons get different opening words,
        // "Whats" and "Whos".
        theNPC.dontknow_topic_text = "\nWhats ";
        theNPC.dontknow_person_text = "\nWhos ";

        // The same two reset blocks as Ozob: greeting with 226 or 227 open returns that quest to
        // ungiven.
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();

        oneimpact = new NPCclass.quest_impact ("hello",false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[1]{226});
        oneimpact.quests_this_resets_to_ungiven = create_intlist (new int[1]{226});
        theNPC.quest_impacts_and_triggers.Add (oneimpact);

        oneimpact = new NPCclass.quest_impact ("hello",false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[1]{227});
        oneimpact.quests_this_resets_to_ungiven = create_intlist (new int[1]{227});
        theNPC.quest_impacts_and_triggers.Add (oneimpact);

        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
        theNPC.leader_for_a_guild = -1;
		return theNPC;

        }



    public NPCclass give_map79_NPC13 () //info NPC
        {
        // Same build as the previous drunk woman apart from portrait 274, happiness 2 and leader
        // 6.
        theNPC = new NPCclass();
        theNPC.displayname = "a drunk woman";
        theNPC.appearance_if_never_spoken_to = "a drunk woman";
        theNPC.NPCpicid = 274;
        theNPC.happinessdisplayed = 2;
        theNPC.following_which_leader = 6;
        theNPC.topics = new List<NPCclass.topic>();
        theNPC.topics.Add (new NPCclass.topic ("hellonew",0,true,"\nItdassnnt MATTER! I can EASLLYY do that. No problem.\n\n\n"));
        theNPC.topics.Add (new NPCclass.topic ("hello",0,true,"\nI said it DOESNTMATTER!! DONTYAGETIT? hopelSSS. Jst hopeless.\n\n\n"));
        // The job topic is registered with an empty reply string.
        theNPC.topics.Add (new NPCclass.topic ("job",0,false,""));
        theNPC.dontknow_topic_text = "\nNo fun in ";
        theNPC.dontknow_person_text = "\nNo fun in ";

        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();

        oneimpact = new NPCclass.quest_impact ("hello",false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[1]{226});
        oneimpact.quests_this_resets_to_ungiven = create_intlist (new int[1]{226});
        theNPC.quest_impacts_and_triggers.Add (oneimpact);

        oneimpact = new NPCclass.quest_impact ("hello",false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[1]{227});
        oneimpact.quests_this_resets_to_ungiven = create_intlist (new int[1]{227});
        theNPC.quest_impacts_and_triggers.Add (oneimpact);

        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
        theNPC.leader_for_a_guild = -1;
		return theNPC;

        }


    /// <summary>
    /// Another drunk woman with portrait 275; besides the 226 and 227 resets she only has flavour
    /// topics.
    /// </summary>
    public NPCclass give_map79_NPC14 () //info NPC
        {
        theNPC = new NPCclass();
        theNPC.displayname = "a drunk woman";
        theNPC.appearance_if_never_spoken_to = "a drunk woman";
        theNPC.NPCpicid = 275;
        theNPC.happinessdisplayed = 2;
        theNPC.following_which_leader = 6;
        theNPC.topics = new List<NPCclass.topic>();
        theNPC.topics.Add (new NPCclass.topic ("hellonew",0,true,"\nOh thatss my SONG!! Turn it UP!!! Oh my god!!! DANCE EVERYONE!\n\n<she throws up>"));
        theNPC.topics.Add (new NPCclass.topic ("hello",0,true,"\nI am not drunk. Don't say I AM DRUNK! I am not drunk. No way Jose.\n\n"));
        theNPC.topics.Add (new NPCclass.topic ("job",0,false,"\nI fight the neverending threat of general dehydration.\n\nI run the best pub in Tartessos mate!"));
        theNPC.dontknow_topic_text = "\nNo fun in ";
        theNPC.dontknow_person_text = "\nNo fun in ";

        // Same 226 and 227 reset pair on the hello topic as the other patrons.
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();

        oneimpact = new NPCclass.quest_impact ("hello",false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[1]{226});
        oneimpact.quests_this_resets_to_ungiven = create_intlist (new int[1]{226});
        theNPC.quest_impacts_and_triggers.Add (oneimpact);

        oneimpact = new NPCclass.quest_impact ("hello",false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[1]{227});
        oneimpact.quests_this_resets_to_ungiven = create_intlist (new int[1]{227});
        theNPC.quest_impacts_and_triggers.Add (oneimpact);

        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
        theNPC.leader_for_a_guild = -1;
		return theNPC;

        }




    public NPCclass give_map79_NPC15 () //info NPC
        {
        // Drunk man with portrait 277; his topic and reset setup mirrors the drunk women above.
        theNPC = new NPCclass();
        theNPC.displayname = "a drunk man";
        theNPC.appearance_if_never_spoken_to = "a drunk man";
        theNPC.NPCpicid = 277;
        theNPC.happinessdisplayed = 2;
        theNPC.following_which_leader = 6;
        theNPC.topics = new List<NPCclass.topic>();
        theNPC.topics.Add (new NPCclass.topic ("hellonew",0,true,"\nMan, this place is nice. So nice. Could not be better. Just ... so good!\n\n\n"));
        theNPC.topics.Add (new NPCclass.topic ("hello",0,true,"\nThe other day, that that ... thing ... that was awesome. The best. so good.\n\n\n"));
        theNPC.topics.Add (new NPCclass.topic ("job",0,false,"\nJob! Oh man, don't let me think about my ... you know ... thing ... job! Yes, job.\n"));
        theNPC.dontknow_topic_text = "\nNothing to say about ";
        theNPC.dontknow_person_text = "\nNothing to say about ";

        // Greeting resets 226 or 227 to ungiven when either is open, as for the other patrons.
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();

        oneimpact = new NPCclass.quest_impact ("hello",false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[1]{226});
        oneimpact.quests_this_resets_to_ungiven = create_intlist (new int[1]{226});
        theNPC.quest_impacts_and_triggers.Add (oneimpact);

        oneimpact = new NPCclass.quest_impact ("hello",false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[1]{227});
        oneimpact.quests_this_resets_to_ungiven = create_intlist (new int[1]{227});
        theNPC.quest_impacts_and_triggers.Add (oneimpact);

        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
        theNPC.leader_for_a_guild = -1;
		return theNPC;

        }




    public NPCclass give_map79_NPC16 () //info NPC
        {
        // For this NPC the first and the repeat greeting carry identical text, so the player sees
        // no change after the first talk.
        theNPC = new NPCclass();
        theNPC.displayname = "a drunk woman";
        theNPC.appearance_if_never_spoken_to = "a drunk woman";
        theNPC.NPCpicid = 306;
        theNPC.happinessdisplayed = 2;
        theNPC.following_which_leader = 6;
        theNPC.topics = new List<NPCclass.topic>();
        theNPC.topics.Add (new NPCclass.topic ("hellonew",0,true,"\nWhy did he DO THAT? I mean ... you know ... snotrightinnit?\n\n"));
        theNPC.topics.Add (new NPCclass.topic ("hello",0,true,"\nWhy did he DO THAT? I mean ... you know ... snotrightinnit?\n\n"));
        theNPC.topics.Add (new NPCclass.topic ("job",0,false,"\nJooooooob. You sound funny.\n\n<she starts to laugh hysterically>"));
        theNPC.dontknow_topic_text = "\nNothing to say about ";
        theNPC.dontknow_person_text = "\nNothing to say about ";

        // Same 226 and 227 reset pair as the other patrons.
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();

        oneimpact = new NPCclass.quest_impact ("hello",false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[1]{226});
        oneimpact.quests_this_resets_to_ungiven = create_intlist (new int[1]{226});
        theNPC.quest_impacts_and_triggers.Add (oneimpact);

        oneimpact = new NPCclass.quest_impact ("hello",false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[1]{227});
        oneimpact.quests_this_resets_to_ungiven = create_intlist (new int[1]{227});
        theNPC.quest_impacts_and_triggers.Add (oneimpact);

        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
        theNPC.leader_for_a_guild = -1;
		return theNPC;

        }





    public NPCclass give_map79_NPC17 () //info NPC
        {
        // The bartender has neither reset impacts nor a shop, even though her job text talks about
        // making drinks; her impact list is left empty.
        theNPC = new NPCclass();
        theNPC.displayname = "Ragoral";
        theNPC.appearance_if_never_spoken_to = "a topless bartender";
        theNPC.NPCpicid = 194;
        theNPC.happinessdisplayed = 2;
        theNPC.following_which_leader = 6;
        theNPC.topics = new List<NPCclass.topic>();
        // Both greetings link to the "topless" topic with category 0, matching the topic
        // registered two lines below.
        theNPC.topics.Add (new NPCclass.topic ("hellonew",0,true,"\nHellooooothere! Care for a drink?\n\n\n","topless",0));
        theNPC.topics.Add (new NPCclass.topic ("hello",0,true,"\nHellooooothere! Care for a drink?\n\n\n","topless",0));
        theNPC.topics.Add (new NPCclass.topic ("job",0,false,"\nI run this joint, I rule this party, I make the drinks!\n\nDon't face this day sober!"));
        theNPC.topics.Add (new NPCclass.topic ("topless",0,false,"\nFor the LADIEEEES! Yeah!\nOnly pub where the BARTENDER is TENDER!\n\n<the ladies start to whistle and cheer>"));
        theNPC.dontknow_topic_text = "\nNothing funny to say about ";
        theNPC.dontknow_person_text = "\nNothing funny to say about ";
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
        theNPC.leader_for_a_guild = -1;
		return theNPC;

        }





    public NPCclass give_map79_NPC18 () //thiefy sylus
        {

        // Sylus repeats Ozob's recruitment chain without the arena step: quest 182 plays the role
        // of 178 and there is no 202 gate, so one ally question with 173 open starts 182 and the
        // next completes it.
        theNPC = new NPCclass();
        theNPC.displayname = "Sylus";
        theNPC.appearance_if_never_spoken_to = "a wizard";
        theNPC.NPCpicid = 192;
        theNPC.happinessdisplayed = 2;
        theNPC.following_which_leader = 6;
        theNPC.topics = new List<NPCclass.topic>();
        theNPC.topics.Add (new NPCclass.topic ("hellonew",0,true,"\nGreetings. I am Sylus the dark wizard.\n\n","dark",0));
        theNPC.topics.Add (new NPCclass.topic ("hello",0,true,"\nGreetings again and welcome to the home of Sylus the dark wizard.","dark",0));
        theNPC.topics.Add (new NPCclass.topic ("job",0,false,"\nI study magic, and occassionally put my fighting force in the ring where it is needed.\n\n"));
        theNPC.topics.Add (new NPCclass.topic ("dark",0,false,"\nIsn't that obvious? Are you trying to be funny?\n\n\n"));
        // The only topic in this file with category 3 instead of 0, filed under a person's name
        // rather than a subject.
        theNPC.topics.Add (new NPCclass.topic ("Jaimar",3,false,"\nGood neighbour, from across the road.\n\n"));
        theNPC.topics.Add (new NPCclass.topic ("ally",0,false,"<You describe the great fight ahead>\n\nA mighty challenge. Calls for great allies. I will join you in this battle!\n\n<YOU SECURED AN ALLY!>"));
        theNPC.dontknow_topic_text = "\nNothing important to say about ";
        theNPC.dontknow_person_text = "\nNothing important to say about ";

        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();

        oneimpact = new NPCclass.quest_impact ("hello",false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[1]{226});
        oneimpact.quests_this_resets_to_ungiven = create_intlist (new int[1]{226});
        theNPC.quest_impacts_and_triggers.Add (oneimpact);

        oneimpact = new NPCclass.quest_impact ("hello",false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[1]{227});
        oneimpact.quests_this_resets_to_ungiven = create_intlist (new int[1]{227});
        theNPC.quest_impacts_and_triggers.Add (oneimpact);

        // With 182 completed but unrewarded, the greeting is replaced by his promise to come to
        // the druid cove, as Ozob's hello does for 178.
        oneimpact = new NPCclass.quest_impact ("hello",false);
        oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist (new int[1]{182});
        oneimpact.overriding_text_to_show = "\nI will aid you in the final battle, and will meet you at the druid cove.\nA wizard in your team could sway the fate of this battle!";
        theNPC.quest_impacts_and_triggers.Add (oneimpact);

        // After 182 counts as completed or rewarded, the ally topic just confirms the alliance and
        // changes no quest.
        oneimpact = new NPCclass.quest_impact ("ally",false);
        oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist (new int[1]{182});
        oneimpact.overriding_text_to_show = "I will aid you in the final battle, and will meet you at the druid cove.\nA wizard in your team could sway the fate of this battle!\n\n<ALLY ALREADY CONFIRMED>";        
        theNPC.quest_impacts_and_triggers.Add (oneimpact);

        // First recruitment step: 173 open and 182 ungiven, so asking about ally starts 182.
        oneimpact = new NPCclass.quest_impact ("ally",false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[1]{173});
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist (new int[1]{182});        
        oneimpact.quests_this_starts = create_intlist (new int[1]{182});           
        theNPC.quest_impacts_and_triggers.Add (oneimpact);

        // Second step: once 182 is open, the next ally question completes it. Trace: ask once, 182
        // goes ungiven to open; ask again, it is completed; the confirmation block above then fits
        // from the third ask onward.
        oneimpact = new NPCclass.quest_impact ("ally",false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[1]{182});
        oneimpact.quests_this_completes = create_intlist (new int[1]{182});     
        theNPC.quest_impacts_and_triggers.Add (oneimpact);

        // While 173 is open and 182 not given, a first greeting proposes "ally" in category 0.
        oneimpact = new NPCclass.quest_impact ("hellonew",false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[1]{173});
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist (new int[1]{182});        
        oneimpact.extra_topics_proposed = create_list (new string[1]{"ally"});       
        oneimpact.extra_topics_categories = create_intlist (new int[1]{0});      
        theNPC.quest_impacts_and_triggers.Add (oneimpact);

        // The same offer on repeat greetings, ending once 182 is given.
        oneimpact = new NPCclass.quest_impact ("hello",false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[1]{173});
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist (new int[1]{182});        
        oneimpact.extra_topics_proposed = create_list (new string[1]{"ally"});   
        oneimpact.extra_topics_categories = create_intlist (new int[1]{0});    
        theNPC.quest_impacts_and_triggers.Add (oneimpact);


        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
        theNPC.leader_for_a_guild = -1;
		return theNPC;

        }



    public NPCclass give_map79_NPC19 () // travelling potion merchant
        {

        // A shop NPC with no quest impacts; following_which_leader is 0, the same as the first
        // drunk woman.
        theNPC = new NPCclass();
        theNPC.displayname = "Vect0r0";
        theNPC.appearance_if_never_spoken_to = "a merchant";
        theNPC.NPCpicid = 232;
        theNPC.happinessdisplayed = 2;
        theNPC.following_which_leader = 0;
        theNPC.topics = new List<NPCclass.topic>();
        theNPC.topics.Add (new NPCclass.topic ("hellonew",0,true,"\nWelcome, welcome. Glad you found your way here.\n\n\n"));
        theNPC.topics.Add (new NPCclass.topic ("hello",0,true,"\nGreetings again and welcome to the VIP shop.\n\n\n"));
        theNPC.topics.Add (new NPCclass.topic ("job",0,false,"\nI am a VIP merchant. Very Interesting Prices for Very Important People.\n\n"));

        // A shopstats object is only created for NPCs that sell, so shop_specs is set here and
        // nowhere else in this file.
        theNPC.shop_specs = new NPCclass.shopstats();
        theNPC.shop_specs.shop_active = true;
        // The shop's picture is copied from the NPC portrait, 232, so changing NPCpicid above
        // before this line also changes the shop image.
        theNPC.shop_specs.picid = theNPC.NPCpicid;
        theNPC.shop_specs.alignment = "all"; 
        theNPC.shop_specs.displayname = "Vect0r0's shop"; 
        theNPC.shop_specs.description = "Vect0r0 buys at great prices, and sells all sorts of stuff from cheap to expensive, and swaps out stock very fast."; 



        // These six numbers are the shop's stock and pricing knobs; all three buy levels are set
        // to the same 70, so junk, normal and premium goods are bought at one level.
        theNPC.shop_specs.time_for_one_item_to_disappear = 26;
        theNPC.shop_specs.size_of_shopstock = 269;
        theNPC.shop_specs.general_sale_pricelevel = 350;
        theNPC.shop_specs.general_buy_pricelevel = 70;
        theNPC.shop_specs.junk_buy_pricelevel = 70;
        theNPC.shop_specs.premium_buy_pricelevel = 70;
        // The non-junk, premium-condition, prefix and suffix lists are built from empty arrays,
        // giving empty lists rather than null.
        theNPC.shop_specs.notjunk_itemclasses = create_list (new string[0]); 
        theNPC.shop_specs.premium_conditions = create_list (new string[0]);
        theNPC.shop_specs.premium_prefix = create_list (new string[0]);
        theNPC.shop_specs.premium_suffix = create_list (new string[0]);
        theNPC.shop_specs.message_out_of_money = "\nTo not have gold is to not have pride.\n\n"; 
        theNPC.shop_specs.message_thankyou_for_purchase = "\nThanks.\n\n"; 
        theNPC.shop_specs.message_when_identifying = "Of course, have a look now."; 
        theNPC.shop_specs.message_accepting_sale_to_him = "\nDeal.\n\n"; 
        // Unidentified items have their own level, 50, while cursed items and the identification
        // price both use 1.
        theNPC.shop_specs.unid_pricelevel = 50;
        theNPC.shop_specs.cursed_pricelevel = 1;
        theNPC.shop_specs.to_id_pricelevel = 1;
        // Identification is offered for 18 item classes, the array size given in the literal; a
        // new class has to be added here and the size raised with it.
        theNPC.shop_specs.id_able_itemclasses = create_list (new string[18]{"1h blade","2h blade","1h blunt","2h blunt","staff","2h axe", "ranged", "shield", "armor", "cape","helm","gloves","belt","boots","amulet","ring","unarmed","offhand"});


        // Stock is drawn from five random-generation variants. Three use the 500 and 99999 bounds
        // and differ only in the quality string and the last argument (30, 10, 30); two use 5000
        // and 999999 with "very good" or "random" quality.
        theNPC.shop_specs.itemvariants = new List<Lootclass>(); //random gen shopping
        theNPC.shop_specs.itemvariants.Add (new Lootclass (-1,"random","any","random","random","random","all",500,99999,30 )); 
        theNPC.shop_specs.itemvariants.Add (new Lootclass (-1,"random","any","good","random","random","all",500,99999,10 )); 
        theNPC.shop_specs.itemvariants.Add (new Lootclass (-1,"random","any","good nonblank nonornate","random","random","all",500,99999,30 )); 
        theNPC.shop_specs.itemvariants.Add (new Lootclass (-1,"random","any","very good","random","random","all",5000,999999,30 )); 
        theNPC.shop_specs.itemvariants.Add (new Lootclass (-1,"random","any","random","random","random","all",5000,999999,30 )); 


        // Both unknown-text fields share one prefix here.
        theNPC.dontknow_topic_text = "\nNothing important to say about ";
        theNPC.dontknow_person_text = "\nNothing important to say about ";

        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
        theNPC.leader_for_a_guild = -1;
		return theNPC;
        }




	//ARCHMAGES STUFF (the second to last storyline ending battle)


    

    public NPCclass give_map80_NPC1 () //imperial guards
        {

        // Plain guard for map 80 with no quests, shop or training; happiness 1 and leader 3 are
        // shared with the elite guard below.
        theNPC = new NPCclass();
        theNPC.displayname = "an imperial guard";
        theNPC.appearance_if_never_spoken_to = "an imperial guard";
        theNPC.NPCpicid = 52;
        theNPC.happinessdisplayed = 1;
        theNPC.following_which_leader = 3;
        theNPC.topics = new List<NPCclass.topic>();
        theNPC.topics.Add (new NPCclass.topic ("hellonew",0,true,"\nGreetings.\n\n\n"));
        theNPC.topics.Add (new NPCclass.topic ("hello",0,true,"\nGreetings.\n\n\n"));
        // The job reply has no leading newline, unlike the greetings, so it starts directly where
        // the game places it.
        theNPC.topics.Add (new NPCclass.topic ("job",0,false,"I guard the realm and watch out for evil hordes appearing. They sometimes teleport right into the midth of it all. Where we have cities and settlements, we need guards."));        
        theNPC.dontknow_topic_text = "\nI can't comment on ";
        theNPC.dontknow_person_text = "\nI can't comment on ";
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
        theNPC.leader_for_a_guild = -1;
		return theNPC;

        }





    public NPCclass give_map80_NPC2 () //elite guard
        {

        // Elite guard with the same structure as the imperial guard, differing only in name,
        // portrait 170 and job text.
        theNPC = new NPCclass();
        theNPC.displayname = "an elite guard";
        theNPC.appearance_if_never_spoken_to = "an elite guard";
        theNPC.NPCpicid = 170;
        theNPC.happinessdisplayed = 1;
        theNPC.following_which_leader = 3;
        theNPC.topics = new List<NPCclass.topic>();
        theNPC.topics.Add (new NPCclass.topic ("hellonew",0,true,"\nGreetings.\n\n\n"));
        theNPC.topics.Add (new NPCclass.topic ("hello",0,true,"\nGreetings.\n\n\n"));
        theNPC.topics.Add (new NPCclass.topic ("job",0,false,"We protect the archmages' tower. Not that it needs much protection to be honest. Anything evil coming even close gets roasted right at the fork in the road usually."));        
        theNPC.dontknow_topic_text = "\nI can't comment on ";
        theNPC.dontknow_person_text = "\nI can't comment on ";

        // No quest impacts or trainer entries, so talking to this guard never changes quest state.
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
        theNPC.leader_for_a_guild = -1;
		return theNPC;

        }








}
