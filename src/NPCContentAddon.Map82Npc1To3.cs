/*
 * Builds the three NPCs of map 82, an old druid guarding a cove and two geomancers, as NPCclass
 * objects filled with dialogue topics, quest-conditioned overrides and trainer entries. Each
 * method writes into the class members theNPC, newtopic and oneimpact rather than locals, so the
 * methods share that state: the last call leaves theNPC pointing at the NPC it returned, and two
 * calls running at once would write the same fields. Topics are added either through
 * multi-argument NPCclass.topic constructors or by filling a fresh topic object field by field.
 * create_list and create_intlist turn arrays into index-aligned tag and category lists. Quest
 * impacts key on a topic tag and pair quest-number requirements with override text, quest starts,
 * rewards, extra proposed topics or spellbooks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public partial class NPCContentAddon
{
        /// <summary>
        /// Returns the druid Luamhain, whose dialogue and quest 113 impacts open the cove to the
        /// party once the "balance" topic has been raised.
        /// </summary>
        public NPCclass give_map82_NPC1()
        {
        
                // A new NPCclass is assigned on every call, so an NPC returned by an earlier call
                // keeps its own object while the shared field moves on to this one.
                theNPC = new NPCclass ();
                theNPC.displayname = "Luamhain";
                theNPC.appearance_if_never_spoken_to = "an old druid";
                theNPC.NPCpicid = 74;
                theNPC.happinessdisplayed = 3;
                theNPC.following_which_leader = 8;
                theNPC.topics = new List<NPCclass.topic> ();
                // After the tag, category, flag and text, the constructor takes extra
                // tag-then-category pairs, here "cove" with 0 and "balance" with 2. These match
                // the categories those topics are given below: "cove" at 0 and "balance" at 2.
                theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "Bountiful is the day that you return alive. We had not dared to hope for such merry tides. The world has darkened further since you left, but maybe now there is hope again.", "cove", 0, "balance", 2));
                theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\nHello again.\n\nDo you have everything you need for your quests?\n\n", "cove", 0, "balance", 2));
                theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "\nI am a druid as you know. We also have many geomancers as part of our brotherhood in this sacred cove.\n\n", "cove", 2));
                // This base text refuses entry. The "cove" impact below replaces it with a text
                // granting entry once quest 113 counts as completed or rewarded.
                theNPC.topics.Add (new NPCclass.topic ("cove", 0, false, "It is an important place, where both natural and artificial elemental constellations exist, that allows us druids to channel elemental powers. We can sense the balance is disturbed. Alas, access is only for our brethren.", "balance", 2));

                // The five-argument form gives "balance" no follow-on pair, so the conversation
                // ends here unless a quest impact on "balance" adds more.
                theNPC.topics.Add (new NPCclass.topic ("balance", 2, false, "<He listens in astonishment and horror as you describe the insight that Parnosz has shared with you>\n\nWe must hurry. I think these circumstances warrant an exception to our rules. You may enter. Speak to Ceritae inside about the balance!"));

                // Field-by-field form: passing empty arrays to create_list and create_intlist sets
                // the follow-on lists to empty lists rather than leaving them unset.
                newtopic = new NPCclass.topic ();
                newtopic.topictag = "chaos";
                newtopic.category = 2;
                newtopic.displaytext = "Chaos is almost like an element.  It has its role to play in the formation of everything. It is strange, but not unheard of, that its influence fluctuates and a peak of influence is what we see at present. ";
                newtopic.flowon_topic_tags = create_list (new String[]{ }); 
                newtopic.flowon_topic_category = create_intlist (new int[]{ });
                theNPC.topics.Add (newtopic); 

                newtopic = new NPCclass.topic ();
                newtopic.topictag = "chaos portal";
                newtopic.category = 0;
                newtopic.displaytext = "\nA strange thing you experienced all those years ago, still not certain what it tells us.\n\n";
                newtopic.flowon_topic_tags = create_list (new String[]{ }); 
                newtopic.flowon_topic_category = create_intlist (new int[]{ });
                theNPC.topics.Add (newtopic); 

                newtopic = new NPCclass.topic ();
                newtopic.topictag = "Altolas";
                newtopic.category = 3;
                newtopic.displaytext = "The old exorcist. I think he finished his mission he set out on so many years ago, but not sure where he ventured to.";
                newtopic.flowon_topic_tags = create_list (new String[]{ }); 
                newtopic.flowon_topic_category = create_intlist (new int[]{ });
                theNPC.topics.Add (newtopic); 

                newtopic = new NPCclass.topic ();
                newtopic.topictag = "evil forces";
                newtopic.category = 1;
                newtopic.displaytext = "Evil they are.  But we think it is not evil that empowered them in the first place.  The imbalance is chaos' influence.";
                newtopic.flowon_topic_tags = create_list (new String[]{ }); 
                newtopic.flowon_topic_category = create_intlist (new int[]{ });
                theNPC.topics.Add (newtopic); 

                newtopic = new NPCclass.topic ();
                newtopic.topictag = "elves";
                newtopic.category = 2;
                newtopic.displaytext = "Proud and steadfast guardians of the forest. History shows we can often benefit from joining our efforts when times are dark.";
                newtopic.flowon_topic_tags = create_list (new String[]{ }); 
                newtopic.flowon_topic_category = create_intlist (new int[]{ });
                theNPC.topics.Add (newtopic); 
                // The next topic object is created straight after the previous Add. This is
                // harmless because the old object is already in the list, and the assignments that
                // follow land on the new one.
                newtopic = new NPCclass.topic ();
        
                newtopic.topictag = "druids";
                newtopic.category = 2;
                newtopic.displaytext = "We are an ancient circle, devoted to upholding the balance. Geomancers are also druids but you would call them 'specialised', like ants have workers and soldiers.";
                // One tag paired with one category by index. "geomancers" with 2 matches the
                // category that topic receives just below.
                newtopic.flowon_topic_tags = create_list (new String[]{ "geomancers" }); 
                newtopic.flowon_topic_category = create_intlist (new int[]{ 2 });
                theNPC.topics.Add (newtopic); 
                newtopic = new NPCclass.topic ();

                newtopic.topictag = "geomancers";
                newtopic.category = 2;
                newtopic.displaytext = "They are specialised in the practical applications of elemental magic.  Our brothers inside can talk to you about the geomancers guild.";
                newtopic.flowon_topic_tags = create_list (new String[]{ }); 
                newtopic.flowon_topic_category = create_intlist (new int[]{ });
                theNPC.topics.Add (newtopic); 

                newtopic = new NPCclass.topic ();
                newtopic.topictag = "Order";
                newtopic.category = 2;
                newtopic.displaytext = "I am amazed you heard of them. The Order was actually made up of 12 avatars, as we would call them, although many referred to them as knights. They were tasked to fight a great evil of their time, and prepared by training both combat and arcane talents.  It is believed there have not been any avatars since.";
                newtopic.flowon_topic_tags = create_list (new String[]{ }); 
                newtopic.flowon_topic_category = create_intlist (new int[]{ });
                theNPC.topics.Add (newtopic); 

                newtopic = new NPCclass.topic ();
                newtopic.topictag = "the One";
                newtopic.category = 3;
                newtopic.displaytext = "He created the evil forces we face. But as odd as it sounds, we think there is something else empowering it. The imbalance of powers may be chaos' evil doing.";
                newtopic.flowon_topic_tags = create_list (new String[]{ }); 
                newtopic.flowon_topic_category = create_intlist (new int[]{ });
                theNPC.topics.Add (newtopic); 

                newtopic = new NPCclass.topic ();
                newtopic.topictag = "Parnosz";
                newtopic.category = 3;
                newtopic.displaytext = "Sad to hear he is gravely ill. We will speak to the elves in case they need any assistance in securing his wellbeing.";  
                // "Parnosz" and "Lord Aldrich" each list the other as their follow-on with
                // category 3, which is the category both are given, so asking about one offers the
                // other.
                newtopic.flowon_topic_tags = create_list (new String[]{ "Lord Aldrich" }); 
                newtopic.flowon_topic_category = create_intlist (new int[]{ 3 });
                theNPC.topics.Add (newtopic); 
          
                newtopic = new NPCclass.topic ();
                newtopic.topictag = "Lord Aldrich";
                newtopic.category = 3;
                newtopic.displaytext = "We heard he has stepped down.  He is a kind man, maybe sadly the politics of the times have no place for kindness.";  
                newtopic.flowon_topic_tags = create_list (new String[]{ "Parnosz" }); 
                newtopic.flowon_topic_category = create_intlist (new int[]{ 3 });
                theNPC.topics.Add (newtopic); 
          
        
                newtopic = new NPCclass.topic ();
                newtopic.topictag = "Zalaan";
                newtopic.category = 3;
                newtopic.displaytext = "<you see him hesitating to answer>\n\nA wise man, not much is known about his past, but that he put an end to his old life and lives a solemn life on the island of Bracya.";  
                newtopic.flowon_topic_tags = create_list (new String[]{ }); 
                newtopic.flowon_topic_category = create_intlist (new int[]{ });
                theNPC.topics.Add (newtopic); 
                       
                newtopic = new NPCclass.topic ();
                newtopic.topictag = "Kratos' heart";
                newtopic.category = 1;
                newtopic.displaytext = "A shame you could not keep it. There may be other ways you could shorten your travels, speak to the archmages and their 'gates' they are rumored to have opened in the last years.";
                newtopic.flowon_topic_tags = create_list (new String[]{ }); 
                newtopic.flowon_topic_category = create_intlist (new int[]{ });
                theNPC.topics.Add (newtopic); 

         
                // Both fallback texts stop at "about " with a trailing space, so whatever is
                // joined after them follows on directly. The same pair of strings is used by all
                // three NPCs.
                theNPC.dontknow_topic_text = "\nSomeone else may be better placed to talk about ";
                theNPC.dontknow_person_text = "\nSomeone else may be better placed to talk about ";  


                // Impacts are added in order. Two of them key on "balance" and two on different
                // tags, and all of them test quest 113.
                theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> (); 
                // Keyed on "cove", the gate is quest 113 being completed or rewarded, which swaps
                // in the permission text in place of the base refusal.
                oneimpact = new NPCclass.quest_impact ("cove", false); 
                oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist (new int[]{113}); 
                oneimpact.overriding_text_to_show = "It is an important place, where both natural and artificial elemental constellations exist, that allows us druids to channel elemental powers. We can sense the balance is disturbed. You are permitted to enter so we can help you in this fight.";
                theNPC.quest_impacts_and_triggers.Add (oneimpact); 

    
                // First of two "balance" impacts: once 113 is completed or rewarded, it only
                // replaces the text with a reminder to see Ceritae and changes no quest state.
                oneimpact = new NPCclass.quest_impact ("balance", false); 
                oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist (new int[]{113}); 
                oneimpact.overriding_text_to_show = "<He still shivers when you give him the detailed suspicion Parnosz revealed to you>\n\nPlease speak to Ceritae inside about the balance!";
                theNPC.quest_impacts_and_triggers.Add (oneimpact); 

      
                // On first greeting, quest 113 is started only if it has not yet been given. With
                // the requirement and the start naming the same quest, a second "hellonew" cannot
                // start it twice.
                oneimpact = new NPCclass.quest_impact ("hellonew", false); 
                oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist (new int[]{113}); 
                oneimpact.quests_this_starts = create_intlist (new int[]{113});  
                theNPC.quest_impacts_and_triggers.Add (oneimpact); 

            
                // Second "balance" impact: while 113 is not yet rewarded, raising "balance"
                // rewards it. Trace: the greeting starts 113, asking about balance rewards it, and
                // from then on the impact at 144 supplies the reminder text.
                oneimpact = new NPCclass.quest_impact ("balance", false); 
                oneimpact.quests_that_are_requirements_to_be_UNrewarded = create_intlist (new int[]{113}); 
                oneimpact.quests_this_rewards = create_intlist (new int[]{113});  
                theNPC.quest_impacts_and_triggers.Add (oneimpact); 


                // An empty trainer list rather than no list, so this NPC is returned with every
                // list field assigned.
                theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();      
        
                // -1 here and for the third NPC, against 17 for the second, marks this NPC as
                // leading no guild.
                theNPC.leader_for_a_guild = -1; 

                return theNPC; 
        }

        /// <summary>
        /// Returns the geomancer Amissio, a trainer and guild leader, with plain dialogue and no
        /// quest impacts.
        /// </summary>
        public NPCclass give_map82_NPC2()
        {
        
                theNPC = new NPCclass ();
                theNPC.displayname = "Amissio";
                theNPC.appearance_if_never_spoken_to = "a geomancer";
                theNPC.NPCpicid = 17;
                theNPC.happinessdisplayed = 3;
                theNPC.following_which_leader = 8;
                theNPC.topics = new List<NPCclass.topic> ();
                // Greeting offers "cove" with 0 and "druids" with 2, matching the categories set
                // on those topics at 182 and 188.
                theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\nWelcome again to the druid's cove, I am Amissio.\n\n\n", "cove", 0, "druids", 2));
                theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\nWelcome again.\n\n\n", "cove", 0, "druids", 2));
                // "job" branches to two follow-ons: "blessings" with 0 and "geomancers" with 2,
                // each pairing agreeing with the category that topic is defined with further down.
                theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "I am a geomancer. I will teach all party members about the blessings, and we have deemed it acceptable to open our geomancer guild to druids in your rank.", "blessings", 0, "geomancers", 2));
                theNPC.topics.Add (new NPCclass.topic ("cove", 0, false, "\nNot only our home, but also our source of power.\n\nThe constellations are very strong here."));
                theNPC.topics.Add (new NPCclass.topic ("chaos rift", 0, false, "\nI remember stories told by the elders.\n\nThey said it is like an arm reaching out to our world."));

                // Category 3, as used for named people in the first NPC, and no follow-on pairs.
                theNPC.topics.Add (new NPCclass.topic ("Altolas", 3, false, "I worked with him on the seal we employed over the water. A very knowledgable and considerate person. It is encouraging that his resolve matches his great powers."));
                theNPC.topics.Add (new NPCclass.topic ("evil forces", 1, false, "I think they can be defeated if a well trained group plans it properly. One would think a mix of professions, from priest to knight to geomancer, would have a good chance."));
                theNPC.topics.Add (new NPCclass.topic ("elves", 2, false, "Proud and steadfast guardians of the forest. History shows we can often benefit from joining our efforts when times are dark."));     
                // A single follow-on pair sends the druid explanation on to "geomancers", whose
                // text describes the guild entry requirement.
                theNPC.topics.Add (new NPCclass.topic ("druids", 2, false, "Druids follow a broad range of duties. Geomancers are more specialised. Druids are also more pure.  Geomancers, to fulfil their tasks, are allowed to use quite dangerous skills. If you prove worthy, I can train you in one of them. We also focus on magic lore and books, unlike pure druids.", "geomancers", 2));

                newtopic = new NPCclass.topic ();
                newtopic.topictag = "geomancers";
                newtopic.category = 2;
                // The guild quest is not started by any impact here, since this NPC's impact list
                // stays empty. The text instead points the player to the GUILD button.
                newtopic.displaytext = "Shall you wish to join the guild, you need to have collected 6 blessings from ancient stone monuments, like the one to the right. Stone monuments exist in many natural places; some close, some far.\n\n<This is a guild quest, click GUILD below to receive it>";
                newtopic.flowon_topic_tags = create_list (new String[]{ }); 
                newtopic.flowon_topic_category = create_intlist (new int[]{ });
                theNPC.topics.Add (newtopic); 

                newtopic = new NPCclass.topic ();
                newtopic.topictag = "blessings";
                newtopic.category = 0;
                // Category 0 and no follow-ons. It is reached through the "job" topic, which lists
                // it.
                newtopic.displaytext = "I have been asked to teach you in the blessings of the stones, which allows you to read the magical carvings.\n\n<He teaches you what the carvings mean>\nTo a layman the stone monuments appear smooth instead. Invoke the carvings of the monument right here, then find more throughout the lands.";
                newtopic.flowon_topic_tags = create_list (new String[]{ }); 
                newtopic.flowon_topic_category = create_intlist (new int[]{ });
                theNPC.topics.Add (newtopic); 


                newtopic = new NPCclass.topic ();
                newtopic.topictag = "Parnosz";
                newtopic.category = 3;
                newtopic.displaytext = "\nMet him once, a wise man from what I can tell.\n\n\n";  
                newtopic.flowon_topic_tags = create_list (new String[]{ }); 
                newtopic.flowon_topic_category = create_intlist (new int[]{ });
                theNPC.topics.Add (newtopic); 
   
                newtopic = new NPCclass.topic ();
                newtopic.topictag = "Lord Aldrich";
                newtopic.category = 3;
                newtopic.displaytext = "\nFrom what I can tell a just leader of his people.\n\n\n";  
                newtopic.flowon_topic_tags = create_list (new String[]{ }); 
                newtopic.flowon_topic_category = create_intlist (new int[]{ });
                theNPC.topics.Add (newtopic); 

             
                theNPC.dontknow_topic_text = "\nSomeone else may be better placed to talk about ";
                theNPC.dontknow_person_text = "\nSomeone else may be better placed to talk about ";  
              
           
                // Left as an empty list: none of this NPC's answers depend on quest state.
                theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();  
        
                theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();  
                // Three trainer entries, each built from four constructor arguments. They are the
                // only trainer data among the three NPCs here and match the job text's offer to
                // teach.
                theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (21, false, 43, 22));
                theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (29, false, 35, 5));
                theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (32, false, 40, 1));
        
                // Unlike the other two NPCs, this one is given a guild number instead of -1, which
                // fits the "geomancers" text sending the player to GUILD.
                theNPC.leader_for_a_guild = 17; 

                return theNPC; 
        }

        /// <summary>
        /// Returns the geomancer Bideaven, whose extra topics appear only while particular quests
        /// are open and whose "studies" answer depends on a second quest.
        /// </summary>
        public NPCclass give_map82_NPC3()
        {
        
                theNPC = new NPCclass ();
                theNPC.displayname = "Bideaven";
                theNPC.appearance_if_never_spoken_to = "a geomancer";
                theNPC.NPCpicid = 40;
                theNPC.happinessdisplayed = 3;
                theNPC.following_which_leader = 8;
                theNPC.topics = new List<NPCclass.topic> ();
                // These short constructor forms carry no follow-on pairs, so the greetings offer
                // nothing further until a quest impact adds topics.
                theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\nGreetings. And welcome to the cove.\n\n"));
                theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\nGreetings again my friends.\n\n\n"));
                // "job" leads to "stones" with 0, matching the category "stones" is defined with
                // on the next line.
                theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "I am specialised in the elemental magic of time and space. A complicated topic, but very fundamental to understand the druid stones for example.", "stones", 0));
                theNPC.topics.Add (new NPCclass.topic ("stones", 0, false, "Many hundred years ago druids were building them to channel those elemental forces, and use them for many things including teleportation."));

                // These two topics exist on the NPC but are not offered by any base follow-on.
                // They become reachable through the impacts below that propose them.
                theNPC.topics.Add (new NPCclass.topic ("power node", 0, false, "Based on what you described, we could locate the disturbances it creates, and we can focus on it like a pointing finger so to speak"));
                theNPC.topics.Add (new NPCclass.topic ("studies", 0, false, "\nI handed them to you already, remember?\n\n\n"));
              
                theNPC.dontknow_topic_text = "\nSomeone else may be better placed to talk about ";
                theNPC.dontknow_person_text = "\nSomeone else may be better placed to talk about ";  

 
                theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> (); 
  
                // The same extra topic is proposed on both "hellonew" and "hello", so it appears
                // whether or not this is the first meeting, as long as quest 129 is open.
                oneimpact = new NPCclass.quest_impact ("hellonew", false); 
                oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[]{129}); 
                // The proposed tags and their categories are index-aligned lists: "power node" is
                // proposed with 2, independent of the category on the topic itself.
                oneimpact.extra_topics_proposed = create_list (new String[]{ "power node" }); 
                oneimpact.extra_topics_categories = create_intlist (new int[]{ 2 }); 
                theNPC.quest_impacts_and_triggers.Add (oneimpact); 

                oneimpact = new NPCclass.quest_impact ("hello", false); 
                oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[]{129}); 
                oneimpact.extra_topics_proposed = create_list (new String[]{ "power node" }); 
                oneimpact.extra_topics_categories = create_intlist (new int[]{ 2 }); 
                theNPC.quest_impacts_and_triggers.Add (oneimpact);  

                // Same pattern for quest 86, proposing "studies" with category 0 on both
                // greetings.
                oneimpact = new NPCclass.quest_impact ("hellonew", false); 
                oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[]{86});
                oneimpact.extra_topics_proposed = create_list (new String[]{ "studies" }); 
                oneimpact.extra_topics_categories = create_intlist (new int[]{ 0 }); 
                theNPC.quest_impacts_and_triggers.Add (oneimpact); 

                oneimpact = new NPCclass.quest_impact ("hello", false); 
                oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[]{86});
                oneimpact.extra_topics_proposed = create_list (new String[]{ "studies" }); 
                oneimpact.extra_topics_categories = create_intlist (new int[]{ 0 }); 
                theNPC.quest_impacts_and_triggers.Add (oneimpact); 

                // Both "studies" impacts require 86 open and split on quest 130. Here 130 must not
                // be completed or rewarded, so the NPC only refuses access to the shrine and hands
                // nothing over.
                oneimpact = new NPCclass.quest_impact ("studies", false);  
                oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[]{86});
                oneimpact.quests_that_are_requirements_to_be_NOT_completed_or_rewarded = create_intlist (new int[]{130}); 
                oneimpact.overriding_text_to_show = "<You tell Bideaven about the soul, their teleportation studies and the notes they left. He walks away and returns after a while>\n\nI had a look at them, if it would work, you would end up in our tumulus shrine. We cannot allow you in there ... yet.";
             
                theNPC.quest_impacts_and_triggers.Add (oneimpact);


                // Counterpart to the previous impact: with 86 open and 130 completed or rewarded,
                // the override hands over the notes.
                oneimpact = new NPCclass.quest_impact ("studies", false);  
                oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[]{86});
                oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist (new int[]{130}); 
                oneimpact.overriding_text_to_show = "<You tell Bideaven about the soul, their teleportation studies and the notes they left>\n\nWe don't usually do studies or make notes. And you have access to the shrine already, so you can have them.\n<you get a spellbook>";
                // The flag and the list are set together. The list holds the single spellbook
                // identifier "54x1", used as is.
                oneimpact.gives_spellbooks = true; 
                oneimpact.spellbooks_to_give = create_list (new String[]{ "54x1" }); 
                // Rewarding quest 86 comes from the same impact that gives the spellbook, tying
                // the reward to the hand-over. The base "studies" text already speaks of the notes
                // as handed over.
                oneimpact.quests_this_rewards = create_intlist (new int[]{86});
                theNPC.quest_impacts_and_triggers.Add (oneimpact);
       
                theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();   
    
                // No guild leadership, as for the first NPC.
                theNPC.leader_for_a_guild = -1; 

                return theNPC; 
        }

}
