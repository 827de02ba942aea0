/*
 * Builds the dialogue, quest and crafting setup for eight NPCs on maps 90 to 93, with each give_
 * method filling one NPCclass object and returning it. The methods write through the fields
 * theNPC, oneimpact and newtopic, which none of them declare. Each call first points theNPC at a
 * fresh object, so calls can come in any order. A later call repoints the field but leaves objects
 * already returned with their callers. Every quest impact is built with a string that equals one
 * of the same NPC's topic tags. Quest IDs and shared tags tie NPCs together: KEITH's YES reply
 * narrates WORSTELL rising, and the hermit and Tomoe both define Tomoe, samurai and evil forces
 * with the same categories.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class NPCSecondContentAddon {
    
	/// <summary>
	/// Builds the chaos imp: a four-step topic chain under category 0, three category 3 topics, and
	/// one quest impact on the first greeting.
	/// </summary>
	public NPCclass give_map90_NPC1 () {
		theNPC = new NPCclass ();
		theNPC.displayname = "chaos imp";
		theNPC.appearance_if_never_spoken_to = "a strange imp";
		theNPC.NPCpicid = 125;
		theNPC.happinessdisplayed = 3;
		// The automaton and Tomoe also use 6 here; every other NPC built in these methods uses 0.
		theNPC.following_which_leader = 6;
		theNPC.topics = new List<NPCclass.topic>();
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "I knew you like our puzzles. Right? More we have. Maybe some items you can find if you are good at it. Or maybe you just want to reach the node? Man, that made the eyes angry what you did there...\n<he opens the gate>"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\n\nYour path is long and winding.\n\n"));
		// The job reply chains through builders, way and items, because each topic's trailing tag
		// and number name the next topic. items carries no trailing pair, so the chain stops
		// there.
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "\n\nWe build passages, we get rid of things, we find stuff,or not. We store stuff. Sometimes.\n\n\n","builders",0));
		theNPC.topics.Add (new NPCclass.topic ("builders", 0, false, "\nWe built these passageways. Others refer to them as dungeons. Or they don't. But they are not dangerous, they are just the winding paths through your journey. Everyone needs to find their way. Or not?\n","way",0));
		theNPC.topics.Add (new NPCclass.topic ("way", 0, false, "There is a path home for you, and paths to some of the things we store. And sometimes paths elsewhere. But all paths have riddles. And lurkers. Some move, some don't. You touch them, and your path reset.","items",0));
		theNPC.topics.Add (new NPCclass.topic ("items", 0, false, "Pretty things. We thought you don't need them anymore.  Do you? If you can solve the puzzles you may find the chests along the way."));
		
		// These three topics use category 3 instead of 0; reaper points back into the way topic of
		// the job chain rather than starting a new one.
		theNPC.topics.Add (new NPCclass.topic ("NESZATILAANOS", 3, false, "\n\nSome come and go, some come and stay. He did both.\n\nHe is very good with puzzles!\n"));
		theNPC.topics.Add (new NPCclass.topic ("chaos lord", 3, false, "\nA warden. He does not command, he does not control. But he guides the chaos for the time being.\nHe was really angry about what you did in the other dungeon...\n"));
		theNPC.topics.Add (new NPCclass.topic ("reaper", 3, false, "\nOld as time. He has chosen this plane although he could be elsewhere. He said you should live. But find your way you have to do yourself. Good luck. Or bad.\n\n","way",0));
		
		// Like every dontknow prefix in these methods, this one ends in a space.
		theNPC.dontknow_topic_text = "\nWe builders don't deal with ";
		theNPC.dontknow_person_text = "\nWe builders don't interact with ";
				
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();
		
		// This is the only impact in these methods that sets must_retrigger_mapentry_tilechanges.
		// It hangs on hellonew, whose reply narrates the gate opening. It lists 133 as required to
		// be ungiven, and it starts both 133 and 140 in one step.
		oneimpact = new NPCclass.quest_impact ("hellonew",false);
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[]{133});
		oneimpact.quests_this_starts = create_intlist(new int[]{133,140});
		oneimpact.must_retrigger_mapentry_tilechanges = true;
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
	

		//trainer specs
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();	
		// Every NPC here gets -1 except Tomoe, who gets 11.
		theNPC.leader_for_a_guild = -1;
		
		return theNPC;
	}
	
	/// <summary>
	/// Builds the automaton. Its hint and hello topics drive a five-stage quest chain, 219 through
	/// 223, with the stages listed from last to first. At each stage N, hint starts N once N-1 is
	/// completed or rewarded, and hello completes N while N is open.
	/// </summary>
	public NPCclass give_map90_NPC2 () {
		theNPC = new NPCclass ();
		theNPC.displayname = "an automaton";
		theNPC.appearance_if_never_spoken_to = "an automaton";
		theNPC.NPCpicid = 185;
		theNPC.happinessdisplayed = 1;
		theNPC.following_which_leader = 6;
		theNPC.topics = new List<NPCclass.topic>();
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\n\nH.E.L.L.O.\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\n\nH.E.L.L.O.\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "\n\nI.G.I.V.E.H.I.N.T.S.\n\n","hint",0));
		theNPC.topics.Add (new NPCclass.topic ("hint", 0, false, "\nL.O.G.T.H.E.M.O.B.S.T.O.E.X.I.T.T.H.E.R.O.O.M.\n\nC.O.M.P.U.T.E.\nF.A.B.C.A.B.\nF.O.R.3.C.H.E.S.T.S.\n"));
		theNPC.topics.Add (new NPCclass.topic ("mob help", 0, false, "O.P.E.N.Y.O.U.R.L.O.G.\n\nF.O.E.S.\n\nN.O.T.E.T.H.E.O.R.D.E.R.\nM.A.T.C.H.I.T.\n\nS.T.I.L.L.L.O.S.T?\nF.A.C.E.B.O.O.K.G.R.O.U.P."));
		theNPC.topics.Add (new NPCclass.topic ("chests", 0, false, "\nHEX.TO.BINARY\n\nI.F.I.N.D.O.U.B.T.T.H.E.R.E.I.S.A.V.I.D.E.O.F.O.R.T.H.A.T.\n"));
		
		theNPC.dontknow_topic_text = "\nD.O.E.S.N.O.T.C.O.M.P.U.T.E: ";
		theNPC.dontknow_person_text = "\nD.O.E.S.N.O.T.C.O.M.P.U.T.E: ";
				
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();
		// End state of the chain. With 223 completed or rewarded, hello shows the not-working-out
		// text and proposes mob help and chests, both defined in the topic list above.
		oneimpact = new NPCclass.quest_impact ("hello",false);
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[]{223});
		oneimpact.overriding_text_to_show = "\nH.E.L.L.O.\nT.H.I.S.I.S.N.O.T.W.O.R.K.I.N.G.O.U.T.F.O.R.Y.O.U.I.S.I.T?\n";
		oneimpact.extra_topics_proposed = create_list(new string[]{"mob help","chests"});
		// This list stays the same length as extra_topics_proposed, one category per proposed
		// topic: two zeros for two topics.
		oneimpact.extra_topics_categories = create_intlist(new int[]{0,0});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		// Completion step for the last stage: while 223 is open, hello shows six dots after
		// H.E.L.L.O and completes 223.
		oneimpact = new NPCclass.quest_impact ("hello",false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{223});
		oneimpact.overriding_text_to_show = "\n\nH.E.L.L.O......\n\n\n";
		oneimpact.quests_this_completes = create_intlist(new int[]{223});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		// Starts 223 when it is ungiven and 222 is completed or rewarded, so 223 cannot begin
		// before the stage before it is done.
		oneimpact = new NPCclass.quest_impact ("hint",false);
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[]{223});
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[]{222});
		oneimpact.quests_this_starts = create_intlist(new int[]{223});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		
		oneimpact = new NPCclass.quest_impact ("hello",false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{222});
		// The dots after H.E.L.L.O grow by one per stage: two for 219, three for 220, four for
		// 221, five for 222 and six for 223.
		oneimpact.overriding_text_to_show = "\n\nH.E.L.L.O.....\n\n\n";
		oneimpact.quests_this_completes = create_intlist(new int[]{222});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		// Example: with 221 completed and 222 ungiven, asking hint fits this entry and starts 222.
		// Greeting then fits the hello entry above it, which completes 222. That in turn satisfies
		// the hint entry for 223.
		oneimpact = new NPCclass.quest_impact ("hint",false);
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[]{222});
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[]{221});
		oneimpact.quests_this_starts = create_intlist(new int[]{222});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		
		oneimpact = new NPCclass.quest_impact ("hello",false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{221});
		oneimpact.overriding_text_to_show = "\n\nH.E.L.L.O....\n\n\n";
		oneimpact.quests_this_completes = create_intlist(new int[]{221});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		oneimpact = new NPCclass.quest_impact ("hint",false);
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[]{221});
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[]{220});
		oneimpact.quests_this_starts = create_intlist(new int[]{221});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		
		oneimpact = new NPCclass.quest_impact ("hello",false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{220});
		oneimpact.overriding_text_to_show = "\n\nH.E.L.L.O...\n\n\n";
		oneimpact.quests_this_completes = create_intlist(new int[]{220});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		oneimpact = new NPCclass.quest_impact ("hint",false);
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[]{220});
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[]{219});
		oneimpact.quests_this_starts = create_intlist(new int[]{220});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		
		oneimpact = new NPCclass.quest_impact ("hello",false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{219});
		oneimpact.overriding_text_to_show = "\n\nH.E.L.L.O..\n\n\n";
		oneimpact.quests_this_completes = create_intlist(new int[]{219});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		// First stage: unlike the later hint entries, this one lists no completed-or-rewarded
		// quest, so only 219 being ungiven is required to start the chain.
		oneimpact = new NPCclass.quest_impact ("hint",false);
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[]{219});
		oneimpact.quests_this_starts = create_intlist(new int[]{219});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		//trainer specs
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();	
		theNPC.leader_for_a_guild = -1;
		
		return theNPC;
	}
	
	/// <summary>
	/// Builds KEITH, whose quest 209 ends when the player hands over item 100. The base hammer and
	/// rise texts assume the item is absent, and three impacts that require item 100 replace them.
	/// </summary>
	public NPCclass give_map91_NPC1 () {
		theNPC = new NPCclass ();
		theNPC.displayname = "KEITH";
		theNPC.appearance_if_never_spoken_to = "a strange soul";
		theNPC.NPCpicid = 71;
		theNPC.happinessdisplayed = 1;
		theNPC.following_which_leader = 0;
		theNPC.topics = new List<NPCclass.topic>();
		// Two trailing tag and number pairs here, so the greeting offers both hammer and rise.
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\nWell fought, troll slayer. If you return my hammer to me, I will rise again.\n","hammer",0,"rise",0));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\nWell fought, troll slayer. If you return my hammer to me, I will rise again.\n","hammer",0,"rise",0));
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "\nI am KEITH! The ice troll of legend, the crusher of mountains, the wielder of TROLLOLOL the hammer.\n","hammer",0,"rise",0));
		// This default reply tells the player the hammer was not kept. When item 100 is held, the
		// hammer impact below replaces it with the offer text.
		theNPC.topics.Add (new NPCclass.topic ("hammer", 0, false, "\nI am bound to it. If it is returned it to me, I will rise again. Alas, you have not kept the hammer. So be it.\n\n","rise",0));		
		theNPC.topics.Add (new NPCclass.topic ("rise", 0, false, "The hammer can revive me. But I cannot decide my fate. My fate is bound to the hammer. Alas, you have not kept the hammer. So be it."));
		
		// YES is defined as an ordinary topic, but the only thing in this method that proposes it
		// is the rise impact. Its text narrates WORSTELL breaking out, who is built by
		// give_map91_NPC2.
		theNPC.topics.Add (new NPCclass.topic ("YES", 0, false, "<You place the hammer in front of the ghost, and the ghost disappears. Then you hear a great rumbling and WORSTELL the giant ice troll breaks out of his grave!\n\n"));
		
		theNPC.dontknow_topic_text = "\nI no longer deal with matters like ";
		theNPC.dontknow_person_text = "\nDon't know much about ";
				
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();
		// Only hellonew starts 209; the plain hello topic has no impact attached.
		oneimpact = new NPCclass.quest_impact ("hellonew",false);
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[]{209});
		oneimpact.quests_this_starts = create_intlist(new int[]{209});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		
		oneimpact = new NPCclass.quest_impact ("hammer",false);
		oneimpact.item_required = true;
		oneimpact.item_ID = 100;
		oneimpact.overriding_text_to_show = "\nI am bound to it. If you return it to me, I will rise again.\n\n";
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		
		// With item 100 held, rise asks the question and proposes YES in category 0, which opens
		// the hand-over step.
		oneimpact = new NPCclass.quest_impact ("rise",false);
		oneimpact.item_required = true;
		oneimpact.item_ID = 100;
		oneimpact.overriding_text_to_show = "The hammer can revive me. But I cannot decide my fate. My fate is bound to the hammer. WILL YOU GIVE IT TO ME?";
		oneimpact.extra_topics_proposed = create_list(new string[]{"YES"});
		oneimpact.extra_topics_categories	= create_intlist(new int[]{0});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		
		// Hand-over step. It needs item 100 and quest 209 open, and it sets item_to_be_removed,
		// completes 209 and sets triggers_cinematics with the cinematic_type string below. Without
		// 209 open, answering YES matches none of this entry's requirements.
		oneimpact = new NPCclass.quest_impact ("YES",false);
		oneimpact.item_required = true;
		oneimpact.item_ID = 100;
		oneimpact.item_to_be_removed = true;
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{209});
		oneimpact.quests_this_completes = create_intlist(new int[]{209});
		oneimpact.triggers_cinematics = true;
		oneimpact.cinematic_type = "troll revival JUST END DIALOGUE";
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		//trainer specs
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();	
		theNPC.leader_for_a_guild = -1;
		
		return theNPC;
	}
	
	
	/// <summary>
	/// Builds WORSTELL, who recruits the player's ally through quest 180 while quest 173 is open.
	/// The three ally entries each require a different state of 180: ungiven, open, or completed or
	/// rewarded.
	/// </summary>
	public NPCclass give_map91_NPC2 () {
		theNPC = new NPCclass ();
		theNPC.displayname = "WORSTELL";
		theNPC.appearance_if_never_spoken_to = "a giant ice troll";
		theNPC.NPCpicid = 355;
		theNPC.happinessdisplayed = 1;
		theNPC.following_which_leader = 0;
		theNPC.topics = new List<NPCclass.topic>();
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\nThe hammer has been returned ... come back in your darkest hour and I will aide you.\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\nThe hammer has been returned ... come back in your darkest hour and I will aide you.\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "\n<He smiles and pats his hammer. But he does not talk>\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("ally", 0, false, "<You describe the great fight ahead>\n\nWorthy of the assistance of Worstell and Trollolol. I will be there.\n\n<YOU SECURED AN ALLY!>"));
		
		theNPC.dontknow_topic_text = "\n<He just smiles and pats his hammer as you mention ";
		theNPC.dontknow_person_text = "\n<He just smiles and pats his hammer as you mention ";
				
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();
		// After 180 is completed but not yet rewarded, the greeting switches to the promise to
		// meet at the druid cove.
		oneimpact = new NPCclass.quest_impact ("hello",false);
		oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist(new int[]{180});
		oneimpact.overriding_text_to_show = "\nMe and my hammer will aid you in the final battle, and will meet you at the druid cove.\n\n<He grins>";
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		// Once 180 is completed or rewarded, asking ally again shows the confirmed text instead of
		// restarting the quest.
		oneimpact = new NPCclass.quest_impact ("ally",false);
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[]{180});
		oneimpact.overriding_text_to_show = "\nMe and my hammer will aid you in the final battle, and will meet you at the druid cove.\n\n<ALLY ALREADY CONFIRMED>";
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		
		// Start step: with 173 open and 180 ungiven, ally starts 180. The next entry lists 180 as
		// required to be open and completes it.
		oneimpact = new NPCclass.quest_impact ("ally",false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{173});
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[]{180});
		oneimpact.quests_this_starts = create_intlist(new int[]{180});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		
		oneimpact = new NPCclass.quest_impact ("ally",false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{180});
		oneimpact.quests_this_completes = create_intlist(new int[]{180});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		
		// Both greetings propose ally only while 173 is open and 180 ungiven. Example: a player
		// with 173 open who has never recruited sees ally offered on first meeting. After 180
		// starts, neither of these two entries fits.
		oneimpact = new NPCclass.quest_impact ("hellonew",false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{173});
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[]{180});
		oneimpact.extra_topics_proposed = create_list(new string[]{"ally"});
		oneimpact.extra_topics_categories	= create_intlist(new int[]{0});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		
		oneimpact = new NPCclass.quest_impact ("hello",false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{173});
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[]{180});
		oneimpact.extra_topics_proposed = create_list(new string[]{"ally"});
		oneimpact.extra_topics_categories	= create_intlist(new int[]{0});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		//trainer specs
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();	
		theNPC.leader_for_a_guild = -1;
		
		return theNPC;
	}

	
	/// <summary>
	/// Builds the ice altar as an enhancer rather than a talker. It has an empty shop_specs, two
	/// enhancement options, topics that lead to craft, and no quest impacts.
	/// </summary>
	public NPCclass give_map91_NPC3 () {
		theNPC = new NPCclass ();
		theNPC.displayname = "An ice altar";
		theNPC.appearance_if_never_spoken_to = "an altar of ice";
		theNPC.NPCpicid = 237;
		theNPC.happinessdisplayed = 1;
		theNPC.following_which_leader = 0;
		
		// The shop object is created but none of its fields are set here.
		theNPC.shop_specs = new NPCclass.shopstats ();
		
		theNPC.enhance_specs = new NPCclass.enhancerstats ();
		theNPC.enhance_specs.enhancing_active = true;
		theNPC.enhance_specs.picid = 6;
		theNPC.enhance_specs.displayname = "ALTAR OF ICE";
		theNPC.enhance_specs.description = "THE ALTAR SEEMS TO HAVE THE POWER TO ENCHANT WEAPONS WITH COLD DAMAGE.";
		theNPC.enhance_specs.enhancements = new List<NPCclass.enhancement>();
		// The two entries share their second and third arguments. LET IT REST has a larger value
		// than LET IT TOUCH in every numeric position where they differ, and in each number of its
		// @-separated string.
		theNPC.enhance_specs.enhancements.Add(new NPCclass.enhancement("LET IT TOUCH",2,"all weapons no offhand",3,1,-1,0,2,2,50,0,0,create_list(new string[]{"cold@12@23@8"})));		
		theNPC.enhance_specs.enhancements.Add(new NPCclass.enhancement("LET IT REST",2,"all weapons no offhand",6,2,-1,0,5,7,150,0,0,create_list(new string[]{"cold@20@49@13"})));		
		
		
		theNPC.topics = new List<NPCclass.topic>();
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "<You cannot bear to be close to the altar. The coldness seems to be supernatural and relentless. To touch it must be DEADLY!>","craft",0));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "<You cannot bear to be close to the altar. The coldness seems to be supernatural and relentless. To touch it must be DEADLY!>","craft",0));
		
		// Built field by field, but equivalent in shape to the constructor form above with one
		// trailing pair: the single tag craft paired with category 0.
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "job";
		newtopic.category = 0;
		newtopic.displaytext = "<If you are really brave you could try to let your weapon touch the altar, or even rest on it. You believe this could transfer frost powers onto it. But it will hurt, not something you want to do twice.>";
		newtopic.flowon_topic_tags = create_list(new string[]{"craft"});
		newtopic.flowon_topic_category = create_intlist(new int[]{0});
		theNPC.topics.Add (newtopic);
		
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "craft";
		newtopic.category = 0;
		newtopic.displaytext = "<Yes you think you could make it to one of the corners of the altar and back. \n\n<click CRAFT below>";
		// Empty lists rather than unset ones, so craft carries no follow-on topics and ends the
		// chain.
		newtopic.flowon_topic_tags = create_list(new string[]{});
		newtopic.flowon_topic_category = create_intlist(new int[]{});
		theNPC.topics.Add (newtopic);

		theNPC.dontknow_topic_text = "\n<The altar does not react when you mention ";
		theNPC.dontknow_person_text = "\n<The altar does not react when you mention ";
				
		// The list is created empty, so this NPC has no quest impacts at all.
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();


		//trainer specs
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();	
		theNPC.leader_for_a_guild = -1;

		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();	
		theNPC.leader_for_a_guild = -1;		
		return theNPC;
	}
	
	/// <summary>
	/// Builds the ooze plant with the same layout as the ice altar: picture 5, two poison
	/// enhancements and the same hello, job and craft topic flow.
	/// </summary>
	public NPCclass give_map92_NPC1 () {
		theNPC = new NPCclass ();
		theNPC.displayname = "An oozing plant";
		theNPC.appearance_if_never_spoken_to = "a rancid oozing plant";
		theNPC.NPCpicid = 236;
		theNPC.happinessdisplayed = 1;
		theNPC.following_which_leader = 0;
		
		theNPC.shop_specs = new NPCclass.shopstats ();
		
		theNPC.enhance_specs = new NPCclass.enhancerstats ();
		theNPC.enhance_specs.enhancing_active = true;
		theNPC.enhance_specs.picid = 5;
		theNPC.enhance_specs.displayname = "DEADLY POOL OF OOZE";
		theNPC.enhance_specs.description = "THE OOZE SEEMS TO HAVE THE POWER TO GRANT WEAPONS POISON DAMAGE.";
		theNPC.enhance_specs.enhancements = new List<NPCclass.enhancement>();
		// Here the second constructor argument is 1 and the fourth is 0, where the altar used 2
		// and a nonzero value. Each poison string carries two numbers after the tag, while the
		// cold strings carry three.
		theNPC.enhance_specs.enhancements.Add(new NPCclass.enhancement("JUST THE TIP",1,"all weapons no offhand",0,3,-1,0,2,2,30,0,0,create_list(new string[]{"poison@6@9"})));		
		theNPC.enhance_specs.enhancements.Add(new NPCclass.enhancement("ALL THE WAY IN",1,"all weapons no offhand",0,5,-1,0,4,6,100,0,0,create_list(new string[]{"poison@12@18"})));		
		
		
		theNPC.topics = new List<NPCclass.topic>();
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "<You cannot bear to be close to this plant. The stench seems to rip your lungs apart even from meters away. The ooze must be DEADLY!>","craft",0));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "<You cannot bear to be close to this plant. The stench seems to rip your lungs apart even from meters away. The ooze must be DEADLY!>","craft",0));
		
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "job";
		newtopic.category = 0;
		newtopic.displaytext = "<If you are really brave you could try to get the ooze onto one of your weapons? You will get seriously poisoned in the process probably, not something you want to do twice.>";
		newtopic.flowon_topic_tags = create_list(new string[]{"craft"});
		newtopic.flowon_topic_category = create_intlist(new int[]{0});
		theNPC.topics.Add (newtopic);
		
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "craft";
		newtopic.category = 0;
		newtopic.displaytext = "<Yes you think you could make it to one of the outliers of the ooze pool alive and back. \n\n<click CRAFT below>";
		newtopic.flowon_topic_tags = create_list(new string[]{});
		newtopic.flowon_topic_category = create_intlist(new int[]{});
		// As with the altar, craft is the end of every topic path for this NPC; the greetings and
		// job both lead to it.
		theNPC.topics.Add (newtopic);

		theNPC.dontknow_topic_text = "\n<The plant does not react when you mention ";
		theNPC.dontknow_person_text = "\n<The plant does not react when you mention ";
				
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();


		//trainer specs
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();	
		theNPC.leader_for_a_guild = -1;
		return theNPC;
	}


	/// <summary>
	/// Builds the hermit, whose topics lead from job through humble and reflection to evil forces.
	/// There the hermit introduces Tomoe, and quest 29 starts.
	/// </summary>
	public NPCclass give_map93_NPC3 ()
	{

		theNPC = new NPCclass ();
		theNPC.displayname = "a hermit";
		theNPC.appearance_if_never_spoken_to = "a humble figure";
		theNPC.NPCpicid = 26;
		theNPC.happinessdisplayed = 2;
		theNPC.following_which_leader = 0;
		theNPC.topics = new List<NPCclass.topic> ();
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\n\nGreetings.\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\n\nGreetings.\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "That is not really a concept that I consider relevant.  I live a humble life.\n\n", "humble", 0));
		// Two trailing pairs, so humble offers both reflection and nature.
		theNPC.topics.Add (new NPCclass.topic ("humble", 0, false, "\nA life of reflection and consideration, with nature around me.\n\n\n", "reflection", 0, "nature", 0));
		theNPC.topics.Add (new NPCclass.topic ("nature", 0, false, "With my friends.\n<He pats the dog>\nIf you are nature's friend, nature will be your friend. Maybe some of you have the gift and I can train them how to ask nature for help when in need."));
		// The hand-off moves to category 1. evil forces is defined below with the same category,
		// and Tomoe's own method does too.
		theNPC.topics.Add (new NPCclass.topic ("reflection", 0, false, "I have not always been a hermit. I have seen many evil things and tried to deal with them. You look like you are facing great dangers, too.  What ails you?", "evil forces", 1));

		// Built field by field so it can flow into Tomoe with category 3. That matches the
		// category of the Tomoe topic both here and in give_map93_NPC5.
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "evil forces";
		newtopic.category = 1;
		newtopic.displaytext = "<He listens as you describe the perils faced by your people>\n\nI cannot intervene in such matters. But I know someone that could be of assistance to you. <He whispers to his dog, who runs off and returns with a black robed woman he introduces as Tomoe.>";
		newtopic.flowon_topic_tags = create_list(new string[]{"Tomoe"});
		newtopic.flowon_topic_category = create_intlist(new int[]{3});
		theNPC.topics.Add (newtopic);
		theNPC.topics.Add (new NPCclass.topic ("Lord Aldrich", 3, false, "\n\nA fine man I am sure.\n\n"));		
		// The trailing pair sends Tomoe on to samurai in category 2, the same category samurai is
		// given on the next line and in Tomoe's method.
		theNPC.topics.Add (new NPCclass.topic ("Tomoe", 3, false, "\nShe is a remnant of my past, a samurai in my service.\n\n", "samurai", 2));
		theNPC.topics.Add (new NPCclass.topic ("samurai", 2, false, "Those who still know about these heroic warriors remember them for their skills with both the sword and the bow.  But they in fact cultivate a vast array of skills."));
		
		theNPC.dontknow_topic_text = "\nDon't know much about ";
		theNPC.dontknow_person_text = "\nNever met ";
	
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();
		// Both evil forces impacts pass true to the constructor, unlike every other impact in
		// these methods. This first one requires 29 open, replaces the introduction with a pointer
		// to Tomoe, and proposes samurai in category 2.
		oneimpact = new NPCclass.quest_impact ("evil forces",true);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{29});
		oneimpact.overriding_text_to_show = "Tomoe may be able to help you rise to the challenges ahead, speak to her.\n\n";
		oneimpact.extra_topics_proposed	= create_list(new string[]{"samurai"});
		oneimpact.extra_topics_categories	= create_intlist(new int[]{2});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		// With 29 ungiven, asking about evil forces starts 29. After that, the entry above, which
		// requires 29 open, is the one whose requirements are met.
		oneimpact = new NPCclass.quest_impact ("evil forces",true);
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[]{29});
		oneimpact.quests_this_starts = create_intlist(new int[]{29});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);


		//trainer specs
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();	
		// The hermit has one trainer entry; Tomoe's method adds three.
		theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats(53,false,45,16));
		theNPC.leader_for_a_guild = -1;
		
	
		return theNPC;
	}
	
	/// <summary>
	/// Builds Tomoe, who mirrors the hermit's topics with short gestures and holds the trainer and
	/// guild values. There are no quest impacts, so quest 29 is handled only through the hermit.
	/// </summary>
	public NPCclass give_map93_NPC5 ()
	{

		theNPC = new NPCclass ();
		theNPC.displayname = "Tomoe";
		theNPC.appearance_if_never_spoken_to = "a female samurai";
		theNPC.NPCpicid = 11;
		theNPC.happinessdisplayed = 1;
		theNPC.following_which_leader = 6;

		theNPC.topics = new List<NPCclass.topic> ();
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\n\n<she bows slightly, in a way that compells you to bow back>.\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\n\n<she bows slightly, in a way that compells you to bow back>.\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "<She holds her katana in front of her in her open palms of her hands, and points it to the hermit>","katana",0));
		theNPC.topics.Add (new NPCclass.topic("katana", 0, false, "\n<She demonstrates a few moves with her sword, and hints that she is willing to train you if you wish>\n\n"));

		// Same tag and category as the hermit's evil forces. The empty lists give her reply no
		// follow-on topics.
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "evil forces";
		newtopic.category = 1;
		newtopic.displaytext =  "\n<She looks sideways at her master, who nods briefly>\n\n\n";
		newtopic.flowon_topic_tags = create_list(new string[]{});
		newtopic.flowon_topic_category = create_intlist(new int[]{});
		theNPC.topics.Add (newtopic);

		// Category 3, matching the hermit's Tomoe topic, so asking her about herself uses the same
		// tag and category pair.
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "Tomoe";
		newtopic.category = 3;
		newtopic.displaytext =  "\n\n<she nods>\n\n\n\n";
		newtopic.flowon_topic_tags = create_list(new string[]{});
		newtopic.flowon_topic_category = create_intlist(new int[]{});
		theNPC.topics.Add (newtopic);
		theNPC.topics.Add (new NPCclass.topic("samurai", 2, false, "\n<Her eyes nod, and you think she is standing more firm and proud for a second.>\n\n"));
		
		theNPC.dontknow_topic_text = "\n<She tilts her head sideways as you mention ";
		theNPC.dontknow_person_text = "\n<She tilts her head sideways as you mention ";
	
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();
		
		//trainer specs
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();	
		// Three trainer entries, each with false as its second argument, like the hermit's single
		// entry.
		theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats(1,false,75,25));
		theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats(3,false,80,65));
		theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats(39,false,99,26));
		// The only guild value other than -1 in these methods.
		theNPC.leader_for_a_guild = 11;
		
		
		return theNPC;
	}
	



}
