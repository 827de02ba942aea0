/*
 * Builds the dialogue data for seven NPCs. Each method creates a fresh NPCclass and fills in its
 * display fields, its list of topics, its texts for unknown topics and persons, and a list of
 * quest_impact entries, then returns it. The methods share the theNPC and oneimpact members,
 * reassigning theNPC at the start and oneimpact before each entry, so every entry must be fully
 * filled and added before the next new quest_impact. Conditions and effects are written only as
 * quest numbers, so NPCs coordinate through shared numbers such as 110, which the warden, Parnosz
 * and Faelon all test or change. Nothing here runs the dialogue; these methods only return data.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using static NPCclass;

public partial class NPCContentAddon
{
    /// <summary>
    /// Artelas reaches his ally topic only through quest entries: both greetings propose "ally"
    /// while quest 173 is open, and the ally entries then choose between a confirmation, a refusal
    /// and an acceptance text.
    /// </summary>
    public NPCclass give_map73_NPC12()
    {
        // theNPC is a member rather than a local, so the next give_ method replaces it; a caller
        // keeps this NPC only through the returned reference.
        theNPC = new NPCclass();
        theNPC.displayname = "Artelas";
        theNPC.appearance_if_never_spoken_to = "a young fighter";
        theNPC.NPCpicid = 32;
        theNPC.happinessdisplayed = 3;
        theNPC.following_which_leader = 0;
        theNPC.topics = new List<topic>();
        // Each topic takes a name, a number, a flag and its text, plus an optional trailing name;
        // every trailing name used in this method, such as "adventures", "talents" and "dragon
        // blood", is itself a topic defined in this same list, so renames must change both places.
        theNPC.topics.Add(new topic("hellonew", 0, true, "\n\nGreetings! I hear you went on great adventures.\n\n", "adventures"));
        theNPC.topics.Add(new topic("hello", 0, true, "\n\nWell met again.\n\n\n", "adventures"));
        theNPC.topics.Add(new topic("job", 0, false, "\nI have completed my figher training and I want to fight evil!\n\n", "adventures"));
        theNPC.topics.Add(new topic("adventures", 0, false, "\nFoul times again we are in. I completed my training, much to the disapproval of my father the carpenter, but now I am ready. And I have my talents.\n", "talents"));
        // "ally" names no follow-up, and its own text can be replaced by overriding_text_to_show
        // on the "ally" quest entries below.
        theNPC.topics.Add(new topic("ally", 0, false, "<You describe the great fight ahead>\n\n<He looks you deep in the eyes for a long time, then speaks>\n\nI will meet you there."));
        theNPC.topics.Add(new topic("talents", 0, false, "My father does not like it if I talk about it, but I have to be open about it. I have two strange birth gifts. I can tell if people are lying, and I have dragon blood in me!", "dragon blood"));
        theNPC.topics.Add(new topic("dragon blood", 0, false, "My father is quiet about how that happened.  I never knew my mother ... but there is something magical in his past for sure."));
        theNPC.dontknow_topic_text = "\nI don't have much to say about ";
        theNPC.dontknow_person_text = "\nI don't have much to say about ";
        // Several entries can carry the same topic name: "ally" has four here, each with a
        // different set of conditions.
        theNPC.quest_impacts_and_triggers = new List<quest_impact>();
        // The proposed topics and their categories are parallel lists with one value each; "ally"
        // is paired with 0, the same number the ally topic is created with above.
        oneimpact = new quest_impact("hellonew");
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] { 173 });
        oneimpact.extra_topics_proposed = create_list(new string[] { "ally" });
        oneimpact.extra_topics_categories = create_intlist(new int[] { 0 });
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        oneimpact = new quest_impact("hello");
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] { 173 });
        oneimpact.extra_topics_proposed = create_list(new string[] { "ally" });
        oneimpact.extra_topics_categories = create_intlist(new int[] { 0 });
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        // Once quest 179 is completed or rewarded, this entry swaps in a confirmation text and has
        // no other condition or effect.
        oneimpact = new quest_impact("ally");
        oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[] { 179 });
        oneimpact.overriding_text_to_show = "I will aid you in the final battle, and will meet you at the druid cove. I am sure there will be great need for my dragon and me!\n\n<ALLY ALREADY CONFIRMED>";
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        // This entry and the next share the 173-open and 187-ungiven conditions and the same
        // location, map 5 at x 126, y 109. They differ only in which looted flag is set, so the
        // looted state of that spot is what separates the refusal here from the acceptance next.
        oneimpact = new quest_impact("ally");
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] { 173 });
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[] { 187 });
        // The refusal starts no quest, so 187 stays ungiven and both branches remain testable on a
        // later visit.
        oneimpact.needs_rdmfind_looted = true;
        oneimpact.rdmfind_map = 5;
        oneimpact.rdmfind_x = 126;
        oneimpact.rdmfind_y = 109;
        oneimpact.overriding_text_to_show = "<You describe the great fight ahead. He looks you deep in the eyes for a long time, then speaks>\n\nYou are not honest people. You stole my father's axe six years ago. I cannot trust you.";
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        oneimpact = new quest_impact("ally");
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] { 173 });
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[] { 187 });
        // Only the not-looted branch starts 187; once 187 is given, the 187-ungiven condition
        // shared by both branches no longer holds.
        oneimpact.quests_this_starts = create_intlist(new int[] { 187 });
        oneimpact.needs_rdmfind_NOT_looted= true;
        oneimpact.rdmfind_map = 5;
        oneimpact.rdmfind_x = 126;
        oneimpact.rdmfind_y = 109;
        oneimpact.overriding_text_to_show = "<You describe the great fight ahead. He looks you deep in the eyes for a long time, then speaks>\n\nI can trust you, I will aid you in this battle and meet you at the druid's cove.\n<YOU SECURED AN ALLY!>";
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        // With 187 open, this entry marks it completed; it sets no text, so the ally text shown
        // comes from elsewhere.
        oneimpact = new quest_impact("ally");
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] { 187 });
        oneimpact.quests_this_completes = create_intlist(new int[] { 187 });
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        // Artelas trains nothing; the trainer list is still created empty rather than left unset,
        // as in every method here.
        theNPC.any_trainer_capabilities = new List<trainerstats>();
        theNPC.leader_for_a_guild = -1;
        return theNPC;
    }

    /// <summary>
    /// The chaos imp's greeting starts up to two quests, 95 and 115, and rewards 95 once it is
    /// completed, while an open quest 129 changes his "hello" and "way" answers.
    /// </summary>
    public NPCclass give_map75_NPC1()
    {
        theNPC = new NPCclass();
        theNPC.displayname = "chaos imp";
        theNPC.appearance_if_never_spoken_to = "a strange imp";
        theNPC.NPCpicid = 125;
        theNPC.happinessdisplayed = 3;
        theNPC.following_which_leader = 6;
        theNPC.topics = new List<topic>();
        theNPC.topics.Add(new topic("hellonew", 0, true, "<the little imp speaks incredibly fast. And confusing.>\n\nA strange traveller you are. Or maybe not. Death is not your fate, or maybe it is. Actively helping you escape? We builders cannot. But you could just solve the puzzles. Puzzles are always permitted.\n<he opens the gate>", "builders"));
        theNPC.topics.Add(new topic("hello", 0, true, "\n\nYour path is long and winding.\n\n"));
        theNPC.topics.Add(new topic("job", 0, false, "\n\nWe build passages, we get rid of things, we find stuff,or not. We store stuff. Sometimes.\n\n\n", "builders"));
        theNPC.topics.Add(new topic("builders", 0, false, "\nWe built these passageways. Others refer to them as dungeons. Or they don't. But they are not dangerous, they are just the winding paths through your journey. Everyone needs to find their way. Or not?\n", "way"));
        // "way" leads to "items" and then "places", and "reaper" below also leads back to "way",
        // so both chains end at "places".
        theNPC.topics.Add(new topic("way", 0, false, "There is a path home for you, and paths to some of the things we store. And sometimes paths elsewhere. But all paths have riddles. And lurkers. Some move, some don't. You touch them, and your path reset.", "items"));
        theNPC.topics.Add(new topic("items", 0, false, "Pretty things. We thought you don't need them anymore.  Do you? They are now scattered across our places, of which this is but one.  If you can solve the puzzles you may find the chests along the way.", "places"));
        theNPC.topics.Add(new topic("places", 0, false, "Hmm, in a hurry you are. Deal with the puzzles here, and one day return to the other places. Everyone always returns to the chaos. Or not. They probably love our puzzles."));
        // Topic names need not be single lower-case words; "NESZATILAANOS", "chaos lord" and
        // "reaper" are created with 3 where the imp's other topics use 0.
        theNPC.topics.Add(new topic("NESZATILAANOS", 3, false, "\n\nSome come and go, some come and stay. He did both.\n\nHe is very good with puzzles!\n"));
        theNPC.topics.Add(new topic("chaos lord", 3, false, "\nA warden. He does not command, he does not control. But he guides the chaos for the time being.\n\n"));
        theNPC.topics.Add(new topic("reaper", 3, false, "\nOld as time. He has chosen this plane although he could be elsewhere. He said you should live. But find your way you have to do yourself. Good luck. Or bad.\n\n", "way"));

        theNPC.dontknow_topic_text = "\nWe builders don't deal with ";
        theNPC.dontknow_person_text = "\nWe builders don't interact with ";
        theNPC.quest_impacts_and_triggers = new List<quest_impact>();
        // The three hellonew entries test different conditions: 95 ungiven, 115 ungiven, and 95
        // completed but unrewarded. The first two concern separate quests, so on a first greeting
        // both can hold at once.
        oneimpact = new quest_impact("hellonew");
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[] { 95 });
        oneimpact.quests_this_starts = create_intlist(new int[] { 95 });
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        oneimpact = new quest_impact("hellonew");
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[] { 115 });
        oneimpact.quests_this_starts = create_intlist(new int[] { 115 });
        // Only this entry sets must_retrigger_mapentry_tilechanges, so that flag goes with the
        // start of quest 115, not 95.
        oneimpact.must_retrigger_mapentry_tilechanges = true;
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        // Rewarding 95 sits on both hellonew and hello, so the reward depends on the state of 95
        // and not on whether the imp was greeted before.
        oneimpact = new quest_impact("hellonew");
        oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist(new int[] { 95 });
        oneimpact.quests_this_rewards = create_intlist(new int[] { 95 });
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        oneimpact = new quest_impact("hello");
        oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist(new int[] { 95 });
        oneimpact.quests_this_rewards = create_intlist(new int[] { 95 });
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        // This entry and the "way" entry below test only that 129 is open; they change text and
        // start, complete or reward nothing.
        oneimpact = new quest_impact("hello");
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] { 129 });
        oneimpact.overriding_text_to_show = "\nQuestions? We are not good with those. Puzzles, yes. Puzzles R us!\n\n";
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        oneimpact = new quest_impact("way");
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] { 129 });
        oneimpact.overriding_text_to_show = "<he pauses his otherwise fast speech>\n\nFunny, that. Not sure what way you are looking for? The eyes have closed the portal out. Hope you brought your own!";
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        theNPC.any_trainer_capabilities = new List<trainerstats>();
        theNPC.leader_for_a_guild = -1;
        return theNPC;
    }

    /// <summary>
    /// The warden gives quest 110 on "hello" while it is ungiven; once 110 is completed or
    /// rewarded, his hello, hellonew and journey answers are replaced with directions east.
    /// </summary>
    public NPCclass give_map76_NPC1()
    {
        theNPC = new NPCclass();
        theNPC.displayname = "the warden";
        theNPC.appearance_if_never_spoken_to = "the warden";
        theNPC.NPCpicid = 139;
        theNPC.happinessdisplayed = 2;
        theNPC.following_which_leader = 1;
        theNPC.topics = new List<topic>();
        theNPC.topics.Add(new topic("hellonew", 0, true, "Of course, if you have any other question please ask.  You have been away for a considerable time.", "time"));
        // Unlike hellonew, hello names no follow-up; "time" is offered with it only through the
        // quest entry below, once 110 is completed or rewarded.
        theNPC.topics.Add(new topic("hello", 0, true, "Of course, if you have any other question please ask.  You have been away for a considerable time."));
        theNPC.topics.Add(new topic("job", 0, false, "What an odd question. I serve the realm by directing our war efforts, making administrative decisions and looking after any other matters as needed."));
        // The trailing 3 after "archmages" equals the number the archmages topic is created with
        // on the next line.
        theNPC.topics.Add(new topic("time", 0, false, "Six years have passed since you were lost. The onslaught of evil got far worse shortly after. Lucky for us the archmages have kept pace.", "archmages", 3));
        theNPC.topics.Add(new topic("archmages", 3, false, "They felt ever more motivated to counter the power of the evil forces, and have deployed many offsensive and protective measures.", "journey"));
        // Until 110 is completed or rewarded, journey tells the player to see Parnosz first; the
        // journey entry below replaces this text afterwards.
        theNPC.topics.Add(new topic("journey", 0, false, "Speak to Parnosz first then I will let you travel east, which will take you to the archmage tower in the most southern part of the valley."));

        theNPC.topics.Add(new topic("Lord Aldrich", 3, false, "A great servant to the realm, he has chosen to lead the defenses in the mountains."));
        theNPC.topics.Add(new topic("chaos lord", 3, false, "\nThese things you best advise the archmages of.\n\n"));
        theNPC.topics.Add(new topic("Parnosz", 3, false, "\nA wise and powerful mage, like all the archmages.\n\n"));
        theNPC.topics.Add(new topic("VAR", 3, false, "\nAn important deity and protector of our people.\n\n"));

        theNPC.dontknow_topic_text = "\nI am not sure what there is to say about ";
        theNPC.dontknow_person_text = "\nI am not sure what there is to say about ";
        theNPC.quest_impacts_and_triggers = new List<quest_impact>();
        oneimpact = new quest_impact("hello");
        oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[] { 110 });
        oneimpact.overriding_text_to_show = "Parnosz' fate is grim news. Ever more reason to make haste and seek out the archmages. Leave the castle and follow the road east through the city and over the bridge, and through the southern valley until it bends south.";
        // The pairing is "time" with 0, the number the time topic itself uses.
        oneimpact.extra_topics_proposed = create_list(new string[] {"time"});
        oneimpact.extra_topics_categories = create_intlist(new int[] { 0 });
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        // Same text as the hello entry above but with no proposed topic, since hellonew already
        // names "time" as its follow-up.
        oneimpact = new quest_impact("hellonew");
        oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[] { 110 });
        oneimpact.overriding_text_to_show = "Parnosz' fate is grim news. Ever more reason to make haste and seek out the archmages. Leave the castle and follow the road east through the city and over the bridge, and through the southern valley until it bends south.";
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        oneimpact = new quest_impact("journey");
        oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[] { 110 });
        oneimpact.overriding_text_to_show = "\nYou have some important things to attend to, the guard on the bridge will let you through now.\n\n";
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        // Only "hello" starts 110 here; the warden's hellonew starts nothing, so a first greeting
        // leaves 110 as it was.
        oneimpact = new quest_impact("hello");
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[] { 110 });
        oneimpact.quests_this_starts = create_intlist(new int[] { 110 });
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        theNPC.any_trainer_capabilities = new List<trainerstats>();
        theNPC.leader_for_a_guild = -1;
        return theNPC;
    }
    /// <summary>
    /// Parnosz leads through hellonew or hello, then time, what, second, help and asleep, changing
    /// quest state along the way: 110 starts on hellonew, 111 on what, 112 together with the
    /// completion of 110 on second, and the reward of 110 on help.
    /// </summary>
    public NPCclass give_map76_NPC2()
    {
        theNPC = new NPCclass();
        theNPC.displayname = "Parnosz";
        theNPC.appearance_if_never_spoken_to = "a dying archmage";
        theNPC.NPCpicid = 72;
        theNPC.happinessdisplayed = 1;
        theNPC.following_which_leader = 0;
        theNPC.topics = new List<topic>();
        // Both greetings here pass false as the flag, as Faelon's do, while the other NPCs in this
        // file pass true.
        theNPC.topics.Add(new topic("hellonew", 0, false, "<You are shocked how frail and old Parnosz looks>\n\nYou made it.\n\nWe have little time. The chaos lord will use my own powers against me.", "time"));
        theNPC.topics.Add(new topic("hello", 0, false, "\nYou need to listen, I don't have much time left. The chaos lord will use my own powers against me.", "time"));
        theNPC.topics.Add(new topic("time", 0, false, "I had safeguarded you from death with my powers. The same powers the chaos lord has now stolen and is using against me. My life it may cost me, but his mind will open itself to me. I believe I know what we can do to defeat him.", "what"));
        theNPC.topics.Add(new topic("what", 0, false, "He feeds off the imbalance of power. Your first goal is to tell the druids and find a way to restore balance. Learn from them what you can about the balance.", "second"));
        theNPC.topics.Add(new topic("second", 0, false, "Secondly, find Zalaan. I saw what you saw. He is known to the chaos lord, he can be of great help. Take a boat to Bracya.\n\n<suddenly, Parnosz starts to tremor>", "help"));
        // The help step is where 110 is rewarded, through the paired "help" entries below.
        theNPC.topics.Add(new topic("help", 0, false, "\n<Faelon the elven priest pushes you aside hastily. He casts some spells, and Parnosz stops shaking and falls back, unconscious>", "asleep"));
        theNPC.topics.Add(new topic("asleep", 0, false, "\n<Faelon speaks>\n\nI had to put him in a deep coma, he was about to die. Someone or something was about to kill him from the inside. We cannot risk to wake him."));

        theNPC.dontknow_topic_text = "\n<Parnosz is not in a state to talk about ";
        theNPC.dontknow_person_text = "\n<Parnosz is not in a state to talk about ";
        theNPC.quest_impacts_and_triggers = new List<quest_impact>();
        // Only hellonew starts 110 for Parnosz; his hello has no starting entry.
        oneimpact = new quest_impact("hellonew");
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[] { 110 });
        oneimpact.quests_this_starts = create_intlist(new int[] { 110 });
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        // Once 110 is completed or rewarded, hello, time, what and second each show the same coma
        // text; hellonew and asleep get no such entry.
        oneimpact = new quest_impact("hello");
        oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[] { 110 });
        oneimpact.overriding_text_to_show = "\n<Parnosz is in a coma. Faelon confirms he will not be awoken unless we know it would be safe.>\n\n";
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        oneimpact = new quest_impact("time");
        oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[] { 110 });
        oneimpact.overriding_text_to_show = "\n<Parnosz is in a coma. Faelon confirms he will not be awoken unless we know it would be safe.>\n\n";
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        oneimpact = new quest_impact("what");
        oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[] { 110 });
        oneimpact.overriding_text_to_show = "\n<Parnosz is in a coma. Faelon confirms he will not be awoken unless we know it would be safe.>\n\n";
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        oneimpact = new quest_impact("second");
        oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[] { 110 });
        oneimpact.overriding_text_to_show = "\n<Parnosz is in a coma. Faelon confirms he will not be awoken unless we know it would be safe.>\n\n";
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        // help is handled differently: its coma text needs 110 rewarded, while the next entry
        // rewards 110 when it is completed but not yet rewarded. Right after second completes 110,
        // only the rewarding entry's conditions hold; after the reward, only this one's do.
        oneimpact = new quest_impact("help");
        oneimpact.quests_that_are_requirements_to_be_rewarded = create_intlist(new int[] { 110 });
        oneimpact.overriding_text_to_show = "\n<Parnosz is in a coma. Faelon confirms he will not be awoken unless we know it would be safe.>\n\n";
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        oneimpact = new quest_impact("help");
        oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[] { 110 });
        // This uses the member quests_that_are_requirements_to_be_UNrewarded together with the
        // completed-or-rewarded list, not the
        // quests_that_are_requirements_to_be_completed_but_unrewarded member the chaos imp uses.
        oneimpact.quests_that_are_requirements_to_be_UNrewarded = create_intlist(new int[] { 110 });
        oneimpact.quests_this_rewards = create_intlist(new int[] { 110 });
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        // 111 starts on "what" only while ungiven, so that condition stops holding after the first
        // start.
        oneimpact = new quest_impact("what");
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[] { 111 });
        oneimpact.quests_this_starts = create_intlist(new int[] { 111 });
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        // second starts 112 and completes 110, with 112 ungiven as its only condition; the state
        // of 110 is not tested here.
        oneimpact = new quest_impact("second");
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[] { 112 });
        oneimpact.quests_this_starts = create_intlist(new int[] { 112 });
        oneimpact.quests_this_completes = create_intlist(new int[] { 110 });
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        theNPC.any_trainer_capabilities = new List<trainerstats>();
        theNPC.leader_for_a_guild = -1;
        return theNPC;
    }
    /// <summary>
    /// Faelon follows Parnosz on quest 110: after 110 is completed or rewarded, his greetings
    /// switch to coma news and propose "attack", his hellonew can reward 110, and his archmages
    /// topic starts 119.
    /// </summary>
    public NPCclass give_map76_NPC3()
    {
        theNPC = new NPCclass();
        theNPC.displayname = "Faelon";
        theNPC.appearance_if_never_spoken_to = "an elven priest";
        theNPC.NPCpicid = 148;
        theNPC.happinessdisplayed = 2;
        theNPC.following_which_leader = 1;
        theNPC.topics = new List<topic>();
        // These base greetings urge talking to Parnosz and apply until the 110 entries below
        // replace them.
        theNPC.topics.Add(new topic("hellonew", 0, false, "Parnosz is awake, but I do not know how much time he has, he is even weaker than before, speak to him quickly."));
        theNPC.topics.Add(new topic("hello", 0, false, "You really need to talk to Parnosz right away, then we can discuss any other matter."));
        theNPC.topics.Add(new topic("attack", 0, false, "Hearing the conversation you had, I think the chaos lord realised Parnosz was trying to get involved again and used his essence to poison his mind.", "essence"));
        theNPC.topics.Add(new topic("job", 0, false, "\nI have aided Parnosz since he fell sick many years ago.\n\n"));
        theNPC.topics.Add(new topic("essence", 0, false, "While I don't understand the archmages' powers that well, I do know that a lot of what they do is aimed at enhancing the human potential.", "potential"));
        theNPC.topics.Add(new topic("potential", 0, false, "He himself would have spent many years gaining more and more abilities and powers, far beyond just the casting of spells. He gave some to you.", "powers"));
        theNPC.topics.Add(new topic("powers", 0, false, "He instilled part of his 'essence', his personal powers into you. That is what allowed him to warp you back out of dangerous situations, and allowed you to become stronger.", "stronger"));
        // stronger leads to archmages with the same 3 that the archmages topic is created with.
        theNPC.topics.Add(new topic("stronger", 0, false, "I am no expert, best to ask the archmages, however I understand the archmages' most common trait is that they break down the natural boundaries of how strong and fast and resistant they would otherwise be.", "archmages", 3));
        theNPC.topics.Add(new topic("archmages", 3, false, "Their intentions are good, but we elves fear that the archmages have always jumped too quickly towards the expansion of their own power. Even though this time, it seems to be devoted to defeating the evil.", "evil"));
        // evil names two follow-ups, each with the 3 that druids and chaos lord are created with,
        // and druids leads back to evil, so the two topics point at each other.
        theNPC.topics.Add(new topic("evil", 0, false, "I am not sure how the evil hordes that we are facing are connected to the chaos lord that you and Parnosz focus on. Hopefully the druids and archmages can help you with that.", "druids", 3, "chaos lord", 3));
        theNPC.topics.Add(new topic("druids", 3, false, "They have not changed over the years, they are as constant as the elements they worship.", "evil"));
        theNPC.topics.Add(new topic("Lord Aldrich", 3, false, "A humble servant to the realm, alas he has lost some key supporters in the archmage council."));
        theNPC.topics.Add(new topic("chaos lord", 3, false, "\nThese things you best discuss with the archmages.\n\n"));
        theNPC.topics.Add(new topic("Parnosz", 3, false, "\nA wise and powerful mage, like all the archmages.\n\n"));
        theNPC.topics.Add(new topic("VAR", 3, false, "\nAn important deity and protector of our people.\n\n"));

        theNPC.dontknow_topic_text = "\nI am not sure what there is to say about ";
        theNPC.dontknow_person_text = "\nI am not sure what there is to say about ";
        theNPC.quest_impacts_and_triggers = new List<quest_impact>();
        oneimpact = new quest_impact("hellonew");
        oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[] { 110 });
        oneimpact.overriding_text_to_show = "I wish we would have met again under better circumstances. I have put him in a coma, and I doubt he would survive it if he would be awake any longer. He was mentally under attack.";
        oneimpact.extra_topics_proposed = create_list(new string[] {"attack"});
        oneimpact.extra_topics_categories = create_intlist(new int[] { 0 });
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        // Faelon's hellonew can reward 110 under the same completed-or-rewarded plus UNrewarded
        // pair as Parnosz's help entry. Whichever of the two is reached first after 110 is
        // completed gives the reward; after that the UNrewarded condition fails for both.
        oneimpact = new quest_impact("hellonew");
        oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[] { 110 });
        oneimpact.quests_that_are_requirements_to_be_UNrewarded = create_intlist(new int[] { 110 });
        oneimpact.quests_this_rewards = create_intlist(new int[] { 110 });
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        oneimpact = new quest_impact("hello");
        oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[] { 110 });
        oneimpact.overriding_text_to_show = "Parnosz is near death, I hope my coma can keep him stable. He was mentally under attack.";
        oneimpact.extra_topics_proposed = create_list(new string[] {"attack"});
        oneimpact.extra_topics_categories = create_intlist(new int[] { 0 });
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        // Only archmages starts 119, and it can be reached by asking directly or as the follow-up
        // of stronger.
        oneimpact = new quest_impact("archmages");
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[] { 119 });
        oneimpact.quests_this_starts = create_intlist(new int[] { 119 });
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        theNPC.any_trainer_capabilities = new List<trainerstats>();
        theNPC.leader_for_a_guild = -1;
        return theNPC;
    }
    /// <summary>
    /// Erodok introduces Snerphy: asking about Snerphy starts quest 200 when it is ungiven and
    /// completes it when it is open, and once 200 is completed or rewarded the whistling text is
    /// replaced by a short pointer to the gnome.
    /// </summary>
    public NPCclass give_map76_NPC4()
    {
        theNPC = new NPCclass();
        theNPC.displayname = "Erodok";
        theNPC.appearance_if_never_spoken_to = "an ailing fisherman";
        theNPC.NPCpicid = 56;
        theNPC.happinessdisplayed = 2;
        theNPC.following_which_leader = 1;
        theNPC.topics = new List<topic>();
        // Both greetings lead to graffiti, which leads on to Snerphy, the only topic with quest
        // entries here.
        theNPC.topics.Add(new topic("hellonew", 0, true, "\nOh, I wasn't expecting anyone. Greetings.\n\n", "graffiti"));
        theNPC.topics.Add(new topic("hello", 0, true, "\n\nGreetings again.\n\n\n", "graffiti"));
        theNPC.topics.Add(new topic("job", 0, false, "I am but a humble fisherman. I have been cursed with many illnesses but blessed with the strength to get me through each day.", "illness"));
        // illness leads to humble, so job, illness and humble form a chain apart from the Snerphy
        // one.
        theNPC.topics.Add(new topic("illness", 0, false, "I feel dizzy some days, and my joints all ache. But I consider this just the way my body reminds me that I am alive, for which I should be grateful.", "humble"));
        theNPC.topics.Add(new topic("graffiti", 0, false, "Oh, that is just Snerphy. A gnome thief. Watch your pockets when you read the graffiti, he likes shiny coins.", "Snerphy", 3));
        theNPC.topics.Add(new topic("Snerphy", 3, false, "A good soul, even though he repossesses coins. Do you want to talk to him? I will let him know. He is shy.\n\n<He whistles and a gnome appears next to Erodok, out of thin air>"));
        theNPC.topics.Add(new topic("archmages", 3, false, "\n\nBig ego doing big things.\n\n\n"));
        theNPC.topics.Add(new topic("humble", 0, false, "I think there is nothing good in being superior to your fellow man; true greatness is being superior to your former self."));
        theNPC.topics.Add(new topic("Lord Aldrich", 3, false, "A very nice man. Sometimes when he had the time he used to join me and watch the boats come in. He knows that listening is caring."));

        theNPC.dontknow_topic_text = "\nI am not sure what there is to say about ";
        theNPC.dontknow_person_text = "\nI am not sure what there is to say about ";
        theNPC.quest_impacts_and_triggers = new List<quest_impact>();
        oneimpact = new quest_impact("Snerphy");
        oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[] { 200 });
        oneimpact.overriding_text_to_show = "\nI told him you are nice folks, go talk to him if you wish.\n\n";
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        // The start and complete entries test 200 ungiven and 200 open, which are different states
        // of 200; the override above tests completed or rewarded.
        oneimpact = new quest_impact("Snerphy");
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[] { 200 });
        oneimpact.quests_this_starts = create_intlist(new int[] { 200 });
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        oneimpact = new quest_impact("Snerphy");
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] { 200 });
        oneimpact.quests_this_completes = create_intlist(new int[] { 200 });
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        theNPC.any_trainer_capabilities = new List<trainerstats>();
        theNPC.leader_for_a_guild = -1;
        return theNPC;
    }
    /// <summary>
    /// The imperial guard has only greetings and job, and his quest list is created empty rather
    /// than left unset, so nothing he says changes quest state.
    /// </summary>
    public NPCclass give_map76_NPC5()
    {
        theNPC = new NPCclass();
        theNPC.displayname = "an imperial guard";
        theNPC.appearance_if_never_spoken_to = "an imperial guard";
        theNPC.NPCpicid = 52;
        theNPC.happinessdisplayed = 1;
        theNPC.following_which_leader = 3;
        theNPC.topics = new List<topic>();
        theNPC.topics.Add(new topic("hellonew", 0, true, "\nGreetings.\n\n\n"));
        theNPC.topics.Add(new topic("hello", 0, true, "\nGreetings.\n\n\n"));
        theNPC.topics.Add(new topic("job", 0, false, "I guard this castle with my life. Since the archmages are tracking the evil hordes, hardly any enemies make it this far."));

        theNPC.dontknow_topic_text = "\nI can't comment on ";
        theNPC.dontknow_person_text = "\nI can't comment on ";
        theNPC.quest_impacts_and_triggers = new List<quest_impact>();
        // As with every NPC here, no trainer abilities and -1 for leader_for_a_guild.
        theNPC.any_trainer_capabilities = new List<trainerstats>();
        theNPC.leader_for_a_guild = -1;
        return theNPC;
    }

}
