/*
 * Plays NPC services and dialogue rules from a new game placed in Tartessos by entering its map at
 * a fixed cell. talk_to walks the party with arrow keys to the cell below NPC n and presses "t".
 * The position is computed from n, and reaching it and the dialogue state are asserted. The tests
 * then press service keys or click handler methods, read texts on NPCScreenHandler or
 * InventoryScreenHandler, and check party gold, items, quest states and player stats. Some tests
 * put arena specs built by NPCArenaAddon onto an NPC before talking to it.
 */
using System;
using System.Text.RegularExpressions;
using Host;
using Xunit;
using static Play;

// NPCs, played from a new game in Tartessos (map 69): the party arrives at 162,85; the town's NPCs stand in rows
// above it (data/levels/maplevels_69.txt, layer 9, trigger = NPC id): NPC n at x 151+2*((n-1)%12), y 88+3*((n-1)/12).
// 1 Radalghe (ship travel, quests 121/124), 2 Rewoll (arena), 3 Prakhan (shop and crafter), 9 a clerk (passes),
// 10 Insolahg (bookstore), 11 Vidmuel (trainer, knights' guild), 15 a sword smith (crafter).
public class NpcTests
{
	static GameScene in_tartessos()
	{
		GameScene s = new_game("npc");
		// The numbers are the map and the party's x and y. The empty Send that follows lets the
		// scene handle the map change before walking starts.
		s.Send("click WorldInput.enter_tilemap 69 162 85 true false");   // where the archmage's tower's teleport brings the party
		s.Send("");
		return s;
	}

	/// <summary>
	/// These read the answer text, a follow-on button's text and a quest's index by name.
	/// </summary>
	static string answer(GameScene s) { return text(s.Get<NPCScreenHandler>().NPCAnswerText); }
	static string followon(GameScene s, int i) { return text(s.Get<NPCScreenHandler>().FollowonBtnTexts[i]); }
	static int quest(GameScene s, string name) { return s.Get<QuestReferencer>().what_is_index_of_questname(name); }

	// walks (keys) to the cell below NPC n of Tartessos and talks to it
	static void talk_to(GameScene s, int n)
	{
		// For example, NPC 11 gives x 171, y 87, and NPC 15 gives x 155, y 90 (one NPC row
		// higher).
		int x = 151 + 2 * ((n - 1) % 12), y = 87 + 3 * ((n - 1) / 12);
		Partyclass p = party(s);
		if (p.posy != y & p.posx % 2 == 1) s.Send("left");   // NPCs stand on odd columns: change rows on an even one
		// The rows are walked first, then the columns. Each leg stops after 40 steps, so a blocked
		// path fails on the asserts below instead of looping.
		for (int i = 0; i < 40 && p.posy != y; i++) s.Send(p.posy < y ? "up" : "down");
		for (int i = 0; i < 40 && p.posx != x; i++) s.Send(p.posx < x ? "right" : "left");
		Assert.Equal(x, p.posx);
		Assert.Equal(y, p.posy);
		s.Send("t");
		Assert.Equal("dialogue", key_state(s));
	}

	static void leave(GameScene s)
	{
		s.Send("escape");
		// The frames let the dialogue close before walk view is checked.
		s.RunFrames(10);
		Assert.Equal("walk view", key_state(s));
	}

	// ---- the jobs ----

	[Fact]
	public void talk_welcome_topics_followons_and_dont_know()
	{
		GameScene s = in_tartessos();
		talk_to(s, 11);
		Assert.Contains("Good to see you back", answer(s));   // "hellonew" the first time
		Assert.Equal("job", followon(s, 0));
		Assert.Equal("Lord Aldrich", followon(s, 1));
		s.Send("click NPCScreenHandler.followon_question_clicked 1");
		Assert.Contains("ousted by the new powers", answer(s));
		leave(s);

		talk_to(s, 9);
		s.Send("click NPCScreenHandler.topiccategory_clicked 3");   // persons heard of
		// FindIndex gives -1 when no button shows that topic, which the next assert rejects.
		int topic = s.Get<NPCScreenHandler>().QuestionBtnTexts.FindIndex(t => text(t) == "Lord Aldrich");
		Assert.True(topic > -1);
		s.Send("click NPCScreenHandler.topic_clicked " + topic);
		// A topic the clerk has no text for gets this fixed refusal, newlines included.
		Assert.Equal("\nWon't comment on Lord Aldrich.\n\n\n", answer(s));
		leave(s);

		talk_to(s, 11);
		Assert.Contains("He just nods at you", answer(s));   // "hello" after
	}

	[Fact]
	public void quest_taken_completed_and_rewarded_through_dialogue()
	{
		GameScene s = in_tartessos();
		int pass = quest(s, "pass to Bracya");
		talk_to(s, 1);
		s.Send("click NPCScreenHandler.followon_question_clicked 1");   // "travel"
		// Asking about travel opens the pass quest.
		Assert.Equal("open", party(s).what_is_queststatus(pass));
		leave(s);
		// "q" opens the quest log with the quest's text. Escape and a few frames return to the
		// world.
		Assert.Contains("Receive a council pass", s.Send("q"));
		s.Send("escape");
		s.RunFrames(10);

		talk_to(s, 9);
		Assert.Equal("pass", followon(s, 1));   // offered while the quest is open
		s.Send("click NPCScreenHandler.followon_question_clicked 1");
		s.Send("click NPCScreenHandler.followon_question_clicked 0");   // "Bracya"
		// Choosing "Bracya" under "pass" fulfils the quest.
		Assert.Equal("fulfilled", party(s).what_is_queststatus(pass));
		leave(s);

		int exp = player(s, 0).plexp;
		talk_to(s, 1);
		s.Send("click NPCScreenHandler.followon_question_clicked 2");   // "pass"
		Assert.Equal("rewarded", party(s).what_is_queststatus(pass));
		// Returning to the quest giver with "pass" rewards it and gives player 0 exactly 200 exp.
		Assert.Equal(exp + 200, player(s, 0).plexp);
		Assert.Contains("TO BRACYA", followon(s, 0));
	}

	[Fact]
	public void shop_refuses_without_gold_then_buys_and_sells()
	{
		GameScene s = in_tartessos();
		Partyclass p = party(s);
		talk_to(s, 3);
		s.Send("s");
		Assert.Equal("inv shop view", key_state(s));
		InventoryScreenHandler inv = s.Get<InventoryScreenHandler>();
		s.Send("click InventoryScreenHandler.shopslot_clicked 1");
		Itemclass item = inv.shopitems[0];
		// The price is read from the shop text as the digits after "price: ".
		int price = int.Parse(Regex.Match(text(inv.ShopPriceText), @"price: (\d+)").Groups[1].Value);

		// One gold short of the price the purchase is refused with the shopkeeper's line, and the
		// item stays in its slot.
		p.partygold = price - 1;
		Assert.Contains("The only thing for free is to FEEL my axe", s.Send("b"));
		Assert.Same(item, inv.shopitems[0]);

		p.partygold = price;
		int items = p.partyinvitems.Count;
		s.Send("click InventoryScreenHandler.shopslot_clicked 1");
		s.Send("b");
		// Buying at exactly the price leaves no gold and adds one party item.
		Assert.Equal(0, p.partygold);
		Assert.Equal(items + 1, p.partyinvitems.Count);
		Assert.DoesNotContain(item, inv.shopitems);

		// Stash slots count from 1, so slot items + 1 is the item just bought. Selling it gives
		// back some gold, but less than the price.
		s.Send("click InventoryScreenHandler.invstash_click " + (items + 1));
		s.Send("l");
		Assert.Equal(items, p.partyinvitems.Count);
		Assert.True(p.partygold > 0 & p.partygold < price);
	}

	[Fact]
	public void bookstore_copies_a_book_for_gold()
	{
		GameScene s = in_tartessos();
		Partyclass p = party(s);
		p.partygold = 2000000;
		talk_to(s, 10);
		Assert.Contains("[BookStoreNameText] WHERE COIN MEETS BOOK", s.Send("b"));
		Assert.Equal("bookstore", key_state(s));
		Assert.True(s.Get<InventoryScreenHandler>().BookStoreExecuteTakeBtn.activeSelf);
		s.Send("click InventoryScreenHandler.execute_bookstore_make_copy");
		// Copying a book costs exactly 1000000 of the 2000000 gold.
		Assert.Equal(1000000, p.partygold);
		leave(s);
	}

	[Fact]
	public void trainer_trains_a_skill_for_a_talent_point_and_gold()
	{
		GameScene s = in_tartessos();
		Playerclass pl = player(s, 0);
		talk_to(s, 11);
		s.Send("t");
		Assert.Equal("train main view", key_state(s));
		int prof = pl.what_is_skill_prof(2, false), tp = pl.plleveluppoints, gold = party(s).partygold;
		// The cost truncates: with prof 15, sqrt(16) * 40 = 160 gold.
		int cost = (int)(Math.Sqrt(prof + 1) * 40);   // Vidmuel trains skill 2 (1h blade) for 40 gold a step
		s.Send("click NPCScreenHandler.TrainNowBtn_clicked");
		// One training step uses one talent point and the cost above.
		Assert.Equal(prof + 4, pl.what_is_skill_prof(2, false));   // far below the trainer's 78: +4
		Assert.Equal(tp - 1, pl.plleveluppoints);
		Assert.Equal(gold - cost, party(s).partygold);
		leave(s);
	}

	[Fact]
	public void guild_quest_then_class_change_unequips_what_no_longer_fits()
	{
		GameScene s = in_tartessos();
		Partyclass p = party(s);
		Playerclass fighter = player(s, 0);
		talk_to(s, 11);
		Assert.Contains("GUILD OF KNIGHTS", s.Send("g"));
		Assert.Equal("guild main view", key_state(s));
		s.Send("click NPCScreenHandler.show_guild_quest");
		int dragon = quest(s, "dragon");
		Assert.Equal("open", p.what_is_queststatus(dragon));
		leave(s);

		// Marking the quest fulfilled lets the next guild visit reward it.
		p.update_quest_as_fulfilled(dragon, false);   // the mature dragon slain
		Itemclass armor = fighter.playerequipment[4];
		// Raising the armor's strength need above the player's real strength makes the class
		// change take it off.
		armor.str_req = fighter.plrealSTR + 5;   // an armor too heavy for the new knight
		int items = p.partyinvitems.Count;
		talk_to(s, 11);
		s.Send("g");
		Assert.Equal("rewarded", p.what_is_queststatus(dragon));
		s.Send("click NPCScreenHandler.show_guild_classchange");
		s.Send("click NPCScreenHandler.execute_classchange_Btn_clicked");
		Assert.Equal(10, fighter.plclass);
		Assert.Equal("free", fighter.playerequipmenttracker[4]);
		// Class change leaves the armor slot free and puts the armor back among party items.
		Assert.Equal(items + 2, p.partyinvitems.Count);   // the armor, and the guild's insignia given with the quest reward
		Assert.Contains(armor, p.partyinvitems);
		Assert.Contains(p.partyinvitems, it => it.item_class == "insignia");
	}

	[Fact]
	public void arena_challenge_fought_wave_by_wave_and_rewarded()
	{
		GameScene s = in_tartessos();
		Partyclass p = party(s);
		FightSceneManagement f = s.Get<FightSceneManagement>();
		talk_to(s, 2);
		s.Send("a");
		Assert.Equal("arena main view", key_state(s));
		Assert.Contains("YOU FACE: WOLVES", text(s.Get<NPCScreenHandler>().ArenaChallengeText));
		int gold = p.partygold;
		void fight_wave(int wave) {
			s.Send("click FightSceneManagement.setup_and_commence_fight_for_challengewave");
			// Empty inputs advance the fight, up to 300 times, until the arena record counts this
			// wave as beaten for map 69, NPC 2, challenge 0.
			for (int i = 0; i < 300 && p.how_many_waves_beat_in_arenachallenge(69, 2, 0) < wave; i++) s.Send("");
		}
		s.Send("click NPCScreenHandler.start_arenafight");
		Assert.Equal("1 OF 2", text(f.ArenaWaveIntro_WaveCounterText));   // two waves of wolves
		fight_wave(1);
		Assert.Equal("WAVE 1 COMPLETED!", text(f.ArenaWaveSuccessText));
		Assert.Equal("2 OF 2", text(f.ArenaWaveIntro_WaveCounterText));
		fight_wave(2);
		Assert.True(f.ArenaChallengeDonePanel.activeSelf);
		Assert.Equal(2, p.how_many_waves_beat_in_arenachallenge(69, 2, 0));
		// Finishing both waves pays 100 gold, and the done panel shows the exp given to each
		// participant.
		Assert.Equal(gold + 100, p.partygold);
		Assert.Contains("150 EXP PER PARTICIPANT", text(s.Get<FightSceneManagement>().ArenaChallengePriceText));
	}

	[Fact]
	public void crafter_enhances_an_item_for_gold_and_talent_points()
	{
		GameScene s = in_tartessos();
		Partyclass p = party(s);
		Playerclass fighter = player(s, 0);
		p.partygold = 50000;
		talk_to(s, 15);
		s.Send("c");
		Assert.Equal("craft view", key_state(s));
		// Armor can't take this enhancement, so choosing slot 4 shows a refusal.
		Assert.Contains("THIS ENHANCEMENT CAN NOT BE APPLIED TO ITEMS OF THE TYPE 'ARMOR'", s.Send("click InventoryScreenHandler.equipmentslot_clicked 4"));
		int tp = fighter.plleveluppoints, enhanced = fighter.playerequipment[3].res_dontuse2;
		s.Send("click InventoryScreenHandler.equipmentslot_clicked 3");   // the dirk, a sword: "CUT IT", 33000 gold, 3 talent points
		Assert.True(s.Get<InventoryScreenHandler>().EnhanceExecuteButton.activeInHierarchy);
		s.Send("click InventoryScreenHandler.execute_enhancement_clicked");
		// The enhancement costs 33000 gold and 3 talent points, and the item's enhancement counter
		// goes up by one.
		Assert.Equal(50000 - 33000, p.partygold);
		Assert.Equal(tp - 3, fighter.plleveluppoints);
		Assert.Equal(enhanced + 1, fighter.playerequipment[3].res_dontuse2);
	}

	// ---- the rules ----

	[Fact]
	public void quest_impacts_apply_only_when_their_quest_states_hold()
	{
		GameScene s = in_tartessos();
		int pass = quest(s, "pass to Bracya");
		talk_to(s, 9);
		// Follow-on buttons depend on quest state, so the clerk shows no "pass" before the quest
		// is started.
		Assert.False(s.Get<NPCScreenHandler>().FollowonBtns[1].activeSelf);   // no "pass" before the quest
		leave(s);
		talk_to(s, 1);
		s.Send("click NPCScreenHandler.followon_question_clicked 1");   // "travel" starts it
		// The quest's timestamp is kept to show that asking "travel" again does not restart the
		// quest.
		int time = party(s).questtimestamp[pass];
		s.Send("click NPCScreenHandler.followon_question_clicked 2");   // "pass": needs it fulfilled, not rewarded yet
		Assert.Equal("open", party(s).what_is_queststatus(pass));
		s.Send("click NPCScreenHandler.topic_clicked 3");   // "travel" again: needs it ungiven, not restarted
		Assert.Equal(time, party(s).questtimestamp[pass]);
	}

	[Fact]
	public void shop_prices_follow_the_shop_price_levels()
	{
		GameScene s = in_tartessos();
		NPCclass.shopstats shop = s.Get<NPCReferencer>().give_NPC(69, 3).shop_specs;
		InventoryScreenHandler inv = s.Get<InventoryScreenHandler>();
		talk_to(s, 3);
		s.Send("s");
		s.Send("click InventoryScreenHandler.shopslot_clicked 2");
		Itemclass item = inv.shopitems[1];
		// Below 100000 the price is multiplied by the level before dividing. From 100000 up it is
		// divided first. For example, price 250 at level 120 gives 300.
		int expected = item.price < 100000 ? item.price * shop.general_sale_pricelevel / 100 : item.price / 100 * shop.general_sale_pricelevel;
		Assert.Contains("price: " + expected + "\n", text(inv.ShopPriceText));

		Partyclass p = party(s);
		// Exactly enough gold for the item, so after buying the gold is 0 and the last stash slot
		// holds the item.
		p.partygold = expected;
		s.Send("b");
		int items = p.partyinvitems.Count;
		s.Send("click InventoryScreenHandler.invstash_click " + items);
		s.Send("l");
		int level = shop.notjunk_itemclasses.Contains(item.item_class) ? shop.general_buy_pricelevel : shop.junk_buy_pricelevel;
		// After selling, the gold is the sale amount alone. Items in the shop's not-junk classes
		// sell at the general level, others at the junk level, and at least 1 gold is paid.
		Assert.Equal(Math.Max(1, item.price < 100000 ? item.price * level / 100 : item.price / 100 * level), p.partygold);
	}

	[Fact]
	public void trainer_refuses_without_talent_points_above_the_maxima_or_without_gold()
	{
		GameScene s = in_tartessos();
		Playerclass pl = player(s, 0);
		NPCScreenHandler npc = s.Get<NPCScreenHandler>();
		talk_to(s, 11);
		s.Send("t");
		// Each check removes one more condition. Gold stays 0 afterwards, so the later refusals
		// show that trainer max is reported before lack of gold, and class max before trainer max.
		pl.plleveluppoints = 0;
		s.Send("click NPCScreenHandler.player_clicked_for_training 0");
		Assert.Equal("YOU CAN'T TRAIN,\nYOU LACK TALENTPOINTS.", text(npc.TrainDenyText));
		pl.plleveluppoints = 1;
		party(s).partygold = 0;
		s.Send("click NPCScreenHandler.player_clicked_for_training 0");
		Assert.Equal("YOU CAN'T TRAIN,\nYOU LACK THE GOLD.", text(npc.TrainDenyText));
		// The skill is raised by the gap, so it ends at exactly 79.
		pl.raise_skilllevel_by(2, 79 - pl.what_is_skill_prof(2, false));   // above Vidmuel's 78
		s.Send("click NPCScreenHandler.player_clicked_for_training 0");
		Assert.Equal("YOU CAN'T TRAIN,\nTRAINER MAX REACHED.", text(npc.TrainDenyText));
		int classmax = s.Get<SkillReferencer>().skills_data[2].maxlevel_by_playerclass[pl.plclass];
		pl.raise_skilllevel_by(2, classmax + 1 - pl.what_is_skill_prof(2, false));
		s.Send("click NPCScreenHandler.player_clicked_for_training 0");
		Assert.Equal("YOU CAN'T TRAIN,\nCLASS MAX REACHED.", text(npc.TrainDenyText));
		Assert.False(npc.TrainNowBtn.activeSelf);
	}

	[Fact]
	public void arena_challenges_wait_for_their_quest_and_allowed_classes()
	{
		// These arena specs are built outside the scene, then put on NPC 2 of map 69 before
		// talking to it.
		NPCArenaAddon.arenastats arena = new NPCArenaAddon().give_map85_arena5();
		GameScene s = in_tartessos();
		NPCScreenHandler npc = s.Get<NPCScreenHandler>();
		s.Get<NPCReferencer>().give_NPC(69, 2).arena_specs = arena;   // Negan's challenges in Rewoll's place
		talk_to(s, 2);
		s.Send("a");
		Assert.False(npc.ArenaChallengeFightBtn.activeSelf);   // "creature feature" only with its quest open
		Assert.Equal("NOT CURRENTLY OFFERED TO YOU", text(npc.ArenaChallengeUnavailableReasonText));
		// Plus and minus step through the challenges. Each step recomputes whether the fight
		// button is shown and why not.
		s.Send("click NPCScreenHandler.challenge_plus_clicked");
		Assert.True(npc.ArenaChallengeFightBtn.activeSelf);
		s.Send("click NPCScreenHandler.challenge_plus_clicked");   // "them critters": warlocks only
		Assert.False(npc.ArenaChallengeFightBtn.activeSelf);
		Assert.Equal("NONE OF YOUR PLAYERS IS THE RIGHT CLASS (AND ALIVE)", text(npc.ArenaChallengeUnavailableReasonText));
		// Changing player 4's class makes the class check pass. Stepping away and back recomputes
		// it.
		player(s, 4).plclass = 19;
		s.Send("click NPCScreenHandler.challenge_minus_clicked");
		s.Send("click NPCScreenHandler.challenge_plus_clicked");
		Assert.True(npc.ArenaChallengeFightBtn.activeSelf);
	}

	[Fact]
	public void a_one_player_challenge_of_any_class_can_be_fought()
	{
		NPCArenaAddon.arenastats arena = new NPCArenaAddon().give_map69_arena2();
		// With one player and no class list, the screen offers any class and shows the panel to
		// pick the player.
		arena.the_challenges[0].how_many_players = 1;   // one chosen player, no class list: any class
		GameScene s = in_tartessos();
		NPCScreenHandler npc = s.Get<NPCScreenHandler>();
		s.Get<NPCReferencer>().give_NPC(69, 2).arena_specs = arena;
		talk_to(s, 2);
		s.Send("a");
		Assert.Contains("PLAYERS: 1 (OF ANY CLASS)", text(npc.ArenaChallengeText));
		Assert.True(npc.ArenaChallengeSelectPlayerPanel.activeSelf);
		Assert.True(npc.ArenaChallengeFightBtn.activeSelf);
	}

	[Fact]
	public void wortas_job_leads_to_patrols_and_leave_to_portals()
	{
		GameScene s = new_game("npc");
		// The party starts at 181,130. Two steps up and then left until x is 174 bring it beside
		// Wortas.
		s.Send("click WorldInput.enter_tilemap 71 181 130 true false");   // Wortas (map 71, NPC 3) stands at 174,133
		s.Send("");
		Partyclass p = party(s);
		s.Send("up"); s.Send("up");
		for (int i = 0; i < 20 && p.posx != 174; i++) s.Send("left");
		s.Send("t");
		Assert.Equal("dialogue", key_state(s));
		Assert.Equal("Parnosz", followon(s, 2));   // "hellonew" starts quests 116-118
		s.Send("click NPCScreenHandler.followon_question_clicked 2");   // "Parnosz": rewards 117, flows on to "leave"
		s.Send("click NPCScreenHandler.followon_question_clicked 0");   // "leave" while 116 is open
		Assert.Equal("portals", followon(s, 0));
		s.Send("click NPCScreenHandler.topiccategory_clicked 0");
		int job = s.Get<NPCScreenHandler>().QuestionBtnTexts.FindIndex(t => text(t) == "job");
		s.Send("click NPCScreenHandler.topic_clicked " + job);
		// Asking "job" from the first topic category offers "patrols" as its follow-on.
		Assert.Equal("patrols", followon(s, 0));
	}
}
