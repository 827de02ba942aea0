/*
 * These fight tests start a new game and place a monster group beside the party. meet runs frames
 * until the fight intro shows, and commence_manual turns every player to manual and starts the
 * fight. turn_of passes turns with waits until a chosen player acts, and play_out repeats one key
 * on every turn until the outcome leaves "fight". Most tests then read or set fields on the
 * calculator, the players or the monsters directly, and assert on positions, timers, hit and spell
 * points, experience, loot and the result texts. Each test builds its own scene.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Host;
using SpriteTile;
using Xunit;
using static Play;

// Fights, played from a new game: a monster group put next to the party in Bracya meets it on the next
// turn (as on the world map); the arena is 17 x 12 (the party starts at x 3..5, the monsters at x 12..16).
// Players 0..5: Dakkone (fighter), Talberon, Jamik, Berorm (druid), Bienor (mage), Arlais (cleric).
public class FightTests
{
	static FightSceneManagement fight(GameScene s) { return s.Get<FightSceneManagement>(); }

	// a monster group next to the party meets it on the next turn: the fight intro
	static void meet(GameScene s, string group)
	{
		WorldInput w = s.Get<WorldInput>();
		Partyclass p = party(s);
		// The seven mgr lists run in parallel, one entry per monster group, so each list gets its
		// entry at the same index. The group stands one tile west of the party, on the party's
		// current map.
		p.mgrTypename.Add(group); p.mgrposx.Add(p.posx - 1); p.mgrposy.Add(p.posy); p.mgrspottedparty.Add(false); p.mgrspotted_by_party.Add(false);
		p.mgrspawneroriginID.Add(0); p.mgrspawnermapID.Add(p.currentmap);
		w.draw_monstergroup(p.mgrposx.Count - 1);
		// The space key passes one turn on the map, and that turn brings the adjacent group into
		// contact with the party. The 15 frames let the transition finish before the key state is
		// read.
		s.Send("space");
		s.RunFrames(15);
		Assert.Equal("fight intro view", key_state(s));
	}

	// the intro's "all off" (every player on manual), then commence
	static void commence_manual(GameScene s, string group) { meet(s, group); s.Send("f"); s.Send("c"); }

	// frames (the players whose turn comes first wait) until player pl (-1: anyone) has the turn
	static string turn_of(GameScene s, int pl)
	{
		FightSceneManagement f = fight(s);
		string said = "";
		// The loop stops after 200 steps, when the fight ends, or when the fightturn view belongs
		// to the wanted player. A turn held by anyone else is passed with z, and between turns an
		// empty command just advances frames so that monsters act.
		for (int i = 0; i < 200 && f.fightoutcome == "fight" && !(key_state(s) == "fightturn view" && (pl < 0 || f.playeracting == pl)); i++) {
			said += s.Send(key_state(s) == "fightturn view" ? "z" : "");
		}
		// If the loop ran out of steps, these asserts fail the test instead of handing back a
		// scene in the wrong state.
		Assert.Equal("fightturn view", key_state(s));
		Assert.True(pl < 0 || f.playeracting == pl);
		return said;
	}

	// at every turn the acting player presses key, until the fight ends and its result shows
	static string play_out(GameScene s, string key)
	{
		FightSceneManagement f = fight(s);
		string said = "";
		// There are at most 3000 steps. Outside the fightturn view the empty command lets monster
		// turns and animations run.
		for (int i = 0; i < 3000 && f.fightoutcome == "fight"; i++) said += s.Send(key_state(s) == "fightturn view" ? key : "");
		// Once the outcome is set, up to ten more frames let a running timer or transition end, so
		// the result view and its texts are filled in before the caller reads them.
		for (int i = 0; i < 10 && (f.waiting_on_timer || key_state(s) == "*** transition"); i++) said += s.Send("");
		return said;
	}

	/// <summary>
	/// The click goes straight to the arena handler with the tile coordinates. The empty Send then
	/// advances a frame so the click takes effect.
	/// </summary>
	static void click_tile(GameScene s, int x, int y) { fight(s).process_clickpos_on_fightarena(new Int2(x, y)); s.Send(""); }
	/// <summary>
	/// Index i counts active monsters only, and active_monsters_and_their_ID maps it to the
	/// monster's slot in all_monsters.
	/// </summary>
	static fightmonsterclass monster(GameScene s, int i) { var c = fight(s).calculator; return c.all_monsters[c.active_monsters_and_their_ID[i]]; }

	// ---- the jobs ----

	[Fact]
	public void intro_tactics_and_commence()
	{
		GameScene s = new_game("fight");
		meet(s, "few rats");
		FightSceneManagement f = fight(s);
		Assert.Equal("rats", text(f.MontypePanelNames[1]));
		Assert.Equal("THIS SHOULD NOT BE A PROBLEM", text(f.FightIntroWarningTextGreen_HIGH));
		s.Send("b");
		Assert.Equal("fight autotactics view", key_state(s));
		s.Send("escape");
		Assert.Equal("fight intro view", key_state(s));
		// "o" turns every player to automatic, "f" turns all of them off, and "s" restores the
		// settings they had before the fight.
		s.Send("o");
		Assert.All(f.players, pl => Assert.True(pl.plautoactivated));
		s.Send("f");
		Assert.All(f.players, pl => Assert.False(pl.plautoactivated));
		s.Send("s");
		Assert.All(f.players, pl => Assert.True(pl.plautoactivated));   // as they were before the fight
		s.Send("f");
		s.Send("c");
		Assert.Equal("fight", f.fightoutcome);
		turn_of(s, -1);
		Assert.Equal("fightturn view", key_state(s));
	}

	[Fact]
	public void a_players_turn_move_wait_attack_mark_and_inventory()
	{
		GameScene s = new_game("fight");
		commence_manual(s, "few rats");
		FightSceneManagement f = fight(s);
		var c = f.calculator;
		turn_of(s, -1);
		int pl = f.playeracting, x = c.fight_playerdata[pl].posx;
		// Moving one step right raises x by one and gives the player a positive timer, which ends
		// the turn.
		s.Send("right");
		Assert.Equal(x + 1, c.fight_playerdata[pl].posx);
		Assert.True(c.fight_playerdata[pl].playertimer > 0);
		turn_of(s, -1);
		pl = f.playeracting;
		// The rounds are recorded so the assertion can add the rounds that passed to the timer
		// left over. That sum equals the wait cost if each passing round takes one off the timer.
		int rounds = f.fightroundcounter;
		s.Send("z");
		Assert.Equal(25, c.fight_playerdata[pl].playertimer + f.fightroundcounter - rounds);   // a wait costs 25

		turn_of(s, -1);
		s.Send("m");
		Assert.Equal("fight abortable action view", key_state(s));
		// After "m", clicking the tile of the first active monster marks it as the target.
		int mid = c.active_monsters_and_their_ID[0];
		click_tile(s, c.all_monsters[mid].posx, c.all_monsters[mid].posy);
		Assert.Equal(mid, f.marked_target_monid);

		// the rats come; the first player with one next to it strikes it
		string dir = null;
		// Over up to 400 turns, the code looks for a monster at Manhattan distance 1 from the
		// acting player. If there is none, the player waits, so the rats keep coming closer.
		for (int i = 0; i < 400 && dir == null; i++) {
			turn_of(s, -1);
			pl = f.playeracting;
			foreach (int m in c.active_monsters_and_their_ID) {
				int dx = c.all_monsters[m].posx - c.fight_playerdata[pl].posx, dy = c.all_monsters[m].posy - c.fight_playerdata[pl].posy;
				// dx and dy are the monster's position minus the player's. At distance 1 exactly
				// one of them is nonzero, so +1 in x means right, -1 means left, +1 in y means up,
				// and anything else means down. For example, a player at 5,4 and a rat at 5,5 give
				// dy 1, so the key is "up".
				if (Math.Abs(dx) + Math.Abs(dy) == 1) dir = dx == 1 ? "right" : dx == -1 ? "left" : dy == 1 ? "up" : "down";
			}
			if (dir == null) s.Send("z");
		}
		Assert.NotNull(dir);
		s.Send(dir);
		Assert.Equal(1, c.give_fightstatsdata()[pl][0]);   // one attack tried

		turn_of(s, -1);
		s.Send("i");
		Assert.Equal("inv char view", key_state(s));
		s.Send("escape");
		Assert.Equal("fightturn view", key_state(s));
	}

	[Fact]
	public void a_new_games_quick_actions_cast_a_spell_refuse_without_mana_and_abort_with_refund()
	{
		GameScene s = new_game("fight");
		FightSceneManagement f = fight(s);
		Playerclass mage = f.players[4];
		commence_manual(s, "few rats");
		turn_of(s, 4);
		int sp = mage.plsp;
		// With one spell point, the quick action is refused. The saved value is put back before
		// the real cast.
		mage.plsp = 1;
		Assert.Contains("Not enough mana to cast this spell.", s.Send("1"));
		mage.plsp = sp;
		Assert.Contains("LIGHTNING STRIKE I", s.Send("1"));   // the mage's first quick action, set by the new game
		Assert.Equal("fight abortable action view", key_state(s));
		// Picking the spell takes its mana before a target is chosen, and escape from the
		// abortable view gives all of it back.
		Assert.True(mage.plsp < sp);
		s.Send("escape");
		Assert.Equal(sp, mage.plsp);
		Assert.Equal("fightturn view", key_state(s));
		// This time the spell is cast and the first rat's tile is clicked. The rat loses hit
		// points and the mana stays spent.
		s.Send("1");
		fightmonsterclass rat = monster(s, 0);
		int hp = rat.hp;
		click_tile(s, rat.posx, rat.posy);
		Assert.True(rat.hp < hp);
		Assert.True(mage.plsp < sp);
	}

	[Fact]
	public void monsters_approach_attack_and_cast_spells()
	{
		GameScene s = new_game("fight");
		commence_manual(s, "orc mage party");
		FightSceneManagement f = fight(s);
		string said = "";
		// The loop ends once the text has shown a monster spell and at least one player is hurt.
		// Every turn is passed with z, so only the monsters act.
		for (int i = 0; i < 400 && !(said.Contains("casts a spell at") && f.players.Any(pl => pl.plhp < pl.plhpmax)); i++) said += turn_of(s, -1) + s.Send("z");   // a spell from afar may miss
		Assert.Contains("casts a spell at", said);
		Assert.Contains(f.players, pl => pl.plhp < pl.plhpmax);
		// At least one monster now stands west of x 12, the first column monsters start in, so
		// they have moved toward the party.
		Assert.Contains(Enumerable.Range(0, f.calculator.active_monsters_and_their_ID.Count), i => monster(s, i).posx < 12);
	}

	[Fact]
	public void flee_from_the_arenas_edge_but_not_from_a_fight_of_fate()
	{
		GameScene s = new_game("fight");
		commence_manual(s, "pair of winged evil");
		FightSceneManagement f = fight(s);
		turn_of(s, -1);
		// Whichever player holds the turn steps left until the acting player stands at x 1 or
		// less, the arena's edge.
		for (int i = 0; i < 40 && f.calculator.fight_playerdata[f.playeracting].posx > 1; i++) { s.Send("left"); turn_of(s, -1); }
		// This group's fight is one of fate, so even at the edge the flight is refused and the
		// outcome stays "fight".
		Assert.Contains("FATE is holding", s.Send("f"));
		Assert.Equal("fight", f.fightoutcome);

		s = new_game("fight");
		commence_manual(s, "few rats");
		f = fight(s);
		// The experience needed is saved before the flight, because the loss is checked against
		// it.
		List<int> exp_needed = f.players.Select(pl => pl.what_exp_needed_for_next_level(0, f.difficulty)).ToList();
		turn_of(s, -1);
		int pl = f.playeracting;
		s.Send("f");   // not at the edge: no flight
		Assert.Equal("alive", f.calculator.fight_playerdata[pl].status);
		// The refused flight costs nothing: the same player still holds the turn.
		Assert.Equal(pl, f.playeracting);
		// Each acting player walks to the edge and then flees, until the last one is gone and the
		// outcome is "fled".
		for (int i = 0; i < 100 && f.fightoutcome == "fight"; i++) {
			turn_of(s, -1);
			s.Send(f.calculator.fight_playerdata[f.playeracting].posx > 1 ? "left" : "f");
		}
		Assert.Equal("fled", f.fightoutcome);
		play_out(s, "");
		Assert.Equal("YOU FLED THE BATTLE. SMALL EXPERIENCE LOSS.", text(f.FightResultTopText));
		// Starting from 0 experience, a player who needs 250 ends at -250 * 3 / 100 = -7, because
		// the integer division truncates.
		for (int i = 0; i < 6; i++) Assert.Equal(-exp_needed[i] * 3 / 100, f.players[i].plexp);   // 3% each, all fled
		s.Send("escape");
		s.RunFrames(10);
		Assert.Equal("walk view", key_state(s));
	}

	[Fact]
	public void automation_speed_help_and_log()
	{
		GameScene s = new_game("fight");
		commence_manual(s, "orcs");
		FightSceneManagement f = fight(s);
		turn_of(s, -1);
		int pl = f.playeracting;
		// One "]" gives speed step 6, and two "[" from there give 4.
		s.Send("]");
		Assert.Equal(6, f.fightspeedstep);
		s.Send("[");
		s.Send("[");
		Assert.Equal(4, f.fightspeedstep);
		s.Send("h");
		Assert.Equal("fight help view", key_state(s));
		Assert.Equal(f.players[pl].playername.ToUpper() + "'s QUICKACTIONS ARE:", text(f.FightHelpHeaderText));
		s.Send("escape");
		// "q" turns on automatic play for the acting player only, while "shift+q" turns it on for
		// all players.
		s.Send("q");
		Assert.True(f.players[pl].plautoactivated);
		turn_of(s, -1);
		s.Send("shift+q");
		Assert.All(f.players, p => Assert.True(p.plautoactivated));
		// The 300 frames let the automatic turns run before escape is sent.
		s.RunFrames(300);
		s.Send("escape");   // stops the auto mode at the next player's turn
		turn_of(s, -1);
		Assert.False(f.players[f.playeracting].plautoactivated);
		s.Send("l");
		Assert.Equal("fight log view", key_state(s));
		Assert.StartsWith("Page 1 of ", text(f.FightLogPagesText));
		s.Send("right");
		Assert.StartsWith("Page 2 of ", text(f.FightLogPagesText));
		s.Send("escape");
		Assert.Equal("fightturn view", key_state(s));
	}

	[Fact]
	public void surrender_loads_the_last_save_or_dies()
	{
		GameScene s = new_game("fight");
		int gold = party(s).partygold;
		// The extra 500 gold is added after the state that surrender_load restores, so after
		// loading the party has the original amount.
		party(s).partygold += 500;
		commence_manual(s, "few rats");
		turn_of(s, -1);
		s.Send("click FightSceneManagement.click_on_SurrenderBtn");
		Assert.Equal("fight surrender choice", key_state(s));
		s.Send("escape");
		Assert.Equal("fightturn view", key_state(s));
		s.Send("click FightSceneManagement.click_on_SurrenderBtn");
		s.Send("click FightSceneManagement.surrender_load");
		s.RunFrames(20);
		Assert.Equal("walk view", key_state(s));
		Assert.Equal(gold, party(s).partygold);

		// A second fight, ended with surrender_die instead, gives the defeat outcome and its
		// result text.
		commence_manual(s, "few rats");
		turn_of(s, -1);
		s.Send("click FightSceneManagement.click_on_SurrenderBtn");
		s.Send("click FightSceneManagement.surrender_die");
		play_out(s, "");
		Assert.Equal("defeat", fight(s).fightoutcome);
		Assert.Equal("YOU WERE DEFEATED. YOU LOST SOME EXPERIENCE.", text(fight(s).FightResultTopText));
	}

	[Fact]
	public void victory_shares_experience_levels_up_and_takes_gold_loot_and_books()
	{
		GameScene s = new_game("fight");
		FightSceneManagement f = fight(s);
		Partyclass p = party(s);
		MonsterReferencer mons = s.Get<MonsterReferencer>();
		// A chance of 10000 in ten thousand makes the minor spellbook find certain for orcs, so
		// the book assertions do not depend on luck.
		mons.monstergroups[mons.give_monstergrouptype_index("orcs")].in_tenthousand_chance_for_minor_spellbookfind = 10000;
		// Player 0 is left one experience point short of the next level, so any share of the
		// victory brings a level-up.
		f.players[0].gain_exp(f.players[0].plexpfornextlevel - 1, f.difficulty, false);
		int ups = f.players[0].pllevelups;
		meet(s, "orcs");
		s.Send("f");
		s.Send("c");
		// Every player takes an automatic action on each turn until the orcs are beaten.
		play_out(s, "x");
		Assert.Equal("fight result view", key_state(s));
		Assert.Equal("YOU ARE VICTORIOUS !", text(f.FightResultTopText));
		int alive = f.calculator.fight_playerdata.Count(d => d.status == "alive");
		// Each share is exp_earned * 10 divided by 10 per living player. For example, 600 earned
		// with 6 alive gives 6000 / 60 = 100, shown as "+100 XP".
		Assert.Equal("+" + f.exp_earned * 10 / (alive * 10) + " XP", text(f.FightResult_exptext[0]));
		Assert.Equal("( GAINED A LEVEL ! )", text(f.FightResult_gainedleveltext[0]));
		Assert.Equal(ups + 1, f.players[0].pllevelups);
		Assert.Equal("BOOK FOUND:", text(f.FightResult_bookheader));
		Int2 book = f.spellbooks_rolled[0];
		Assert.True(p.is_spellbook_owned(book.x, book.y));
		// Gold and item counts are recorded before the loot is taken, so the assertions after
		// leaving check exactly what was earned.
		int gold = p.partygold, items = p.partyinvitems.Count + p.partystashitems.Count, loot = f.loot_earned.Count;
		s.Send("j");   // take all and leave
		s.Send("g");
		s.RunFrames(20);
		Assert.Equal("walk view", key_state(s));
		Assert.Equal(gold + f.gold_earned, p.partygold);
		Assert.Equal(items + loot, p.partyinvitems.Count + p.partystashitems.Count);
	}

	[Fact]
	public void defeat_costs_experience_and_wakes_the_party_in_the_shelter()
	{
		GameScene s = new_game("fight");
		commence_manual(s, "pair of winged evil");
		FightSceneManagement f = fight(s);
		List<int> exp_needed = f.players.Select(pl => pl.what_exp_needed_for_next_level(0, f.difficulty)).ToList();
		// Every player only waits, so the winged group wins the fight.
		play_out(s, "z");
		Assert.Equal("defeat", f.fightoutcome);
		Assert.Equal("YOUR CONSCIOUSNESS FADES...", text(f.FightResultLootText));
		for (int i = 0; i < 6; i++) {
			Assert.Equal(-exp_needed[i] / 10, f.players[i].plexp);   // 10% lost
			// After the defeat, hit points lie between 70% and 85% of the maximum. For example, a
			// maximum of 200 gives 140 to 170.
			Assert.InRange(f.players[i].plhp, f.players[i].plhpmax * 70 / 100, f.players[i].plhpmax * 85 / 100);
			Assert.Equal(1, f.players[i].facts_deaths);
		}
		s.Send("escape");
		s.RunFrames(20);
		Partyclass p = party(s);
		Assert.Equal("walk view", key_state(s));
		// The party wakes on map 2 at 92,112, named SHELTER.
		Assert.Equal(2, p.currentmap);
		Assert.Equal(92, p.posx);
		Assert.Equal(112, p.posy);
		Assert.Equal("SHELTER", p.placename);
	}

	// ---- rules ----

	[Fact]
	public void monster_damage_is_cut_by_armour_and_resistances()
	{
		GameScene s = new_game("fight");
		meet(s, "few rats");
		FightSceneManagement f = fight(s);
		Playerclass pl = f.players[0];
		// With 500 hit points the player survives the hit, and the loss can be read straight from
		// 500.
		pl.plhp = pl.plhpmax = 500;
		// Equal minimum and maximum damage of 50 take the damage roll out of the result.
		damageparametersClass slice = new damageparametersClass { target_id = 0, actor_id = f.calculator.active_monsters_and_their_ID[0], dam_slice_min = 50, dam_slice_max = 50 };
		f.damagetoplayer(slice);
		// (50 - AC/10) * 0.95^(AC/10)
		Assert.Equal(500 - (int)((50 - 0.1f * pl.plAC_slice) * UnityEngine.Mathf.Pow(0.95f, pl.plAC_slice / 10f)), pl.plhp);
		pl.plhp = 500;
		damageparametersClass fire = new damageparametersClass { target_id = 0, actor_id = slice.actor_id, dam_fire_min = 50, dam_fire_max = 50 };
		f.damagetoplayer(fire);
		// Fire damage is cut only by the percentage resistance. With 30 resistance, 50 * 70 / 100
		// = 35, leaving 465.
		Assert.Equal(500 - 50 * (100 - pl.plrealresfire) / 100, pl.plhp);
	}

	[Fact]
	public void experience_goes_to_the_living_and_less_to_those_who_fled()
	{
		GameScene s = new_game("fight");
		commence_manual(s, "orcs");
		FightSceneManagement f = fight(s);
		var c = f.calculator;
		// Every player except player 4 takes automatic actions, while player 4 walks to the edge
		// and flees.
		for (int i = 0; i < 100 && c.fight_playerdata[4].status == "alive"; i++) {
			turn_of(s, -1);
			s.Send(f.playeracting != 4 ? "x" : c.fight_playerdata[4].posx > 1 ? "left" : "f");
		}
		Assert.Equal("fled", c.fight_playerdata[4].status);
		play_out(s, "x");
		Assert.Equal("victory", f.fightoutcome);
		// A fled player adds 2 to the divisor, on top of 10 per living player. The living get 10
		// parts, with at least 2 XP, and the fled player gets 2 parts, with at least 1 XP. For
		// example, 5 alive gives a divisor of 52, and 520 earned gives 100 and 20.
		int divisor = 10 * c.fight_playerdata.Count(d => d.status == "alive") + 2;
		Assert.Equal("+" + Math.Max(2, f.exp_earned * 10 / divisor) + " XP", text(f.FightResult_exptext[0]));
		Assert.Equal("+" + Math.Max(1, f.exp_earned * 2 / divisor) + " XP", text(f.FightResult_exptext[4]));
	}

	[Fact]
	public void loot_rolls_give_gold_fixed_items_and_random_items_by_chance()
	{
		GameScene s = new_game("fight");
		meet(s, "few rats");
		FightSceneManagement f = fight(s);
		int mid = f.calculator.active_monsters_and_their_ID[0];
		monsterclass rat = f.calculator.all_monsters[mid].mc;
		// A certain gold find of exactly 10, no random items and one fixed random item make the
		// first loot roll predictable.
		rat.chance_anygold_found = 100;
		rat.gold_min = rat.gold_max = 10;
		rat.loot_chancebyitem = 0;   // no random items
		rat.fixed_loot.Add(new Lootclass(-1, "random", "any", "random", "random", "random", "all", 1, 50, 100));
		// Skill 10 is summed over all six players, and the sum scales the gold found.
		int seeing = f.players.Sum(p => p.what_is_skill_prof(10, true));   // perception finds more gold
		// For example, a sum of 100 gives (40 + 10) / 40 * 10 = 10 and 500 * 10 / 400 = 12. The
		// larger value is 12, which is under the cap of 20.
		int gold = Math.Min(20, Math.Max((40 + seeing / 10) / 40 * 10, (400 + seeing) * 10 / 400));
		f.calculator.add_loot(mid);
		Assert.Equal(gold, f.gold_earned);
		Assert.Single(f.loot_earned);
		rat.fixed_loot.Clear();
		rat.loot_chancebyitem = 100;
		rat.loot_mincount = rat.loot_maxcount = 1;
		// The second roll adds the same amount of gold again, plus at least one random item now
		// that the chance is 100 with a count of one.
		f.calculator.add_loot(mid);
		Assert.Equal(2 * gold, f.gold_earned);
		Assert.True(f.loot_earned.Count >= 2);   // at least the one item, more on lucky rolls
	}

	[Fact]
	public void a_samurai_does_not_flee()
	{
		GameScene s = new_game("fight");
		commence_manual(s, "few rats");
		FightSceneManagement f = fight(s);
		turn_of(s, -1);
		for (int i = 0; i < 40 && f.calculator.fight_playerdata[f.playeracting].posx > 1; i++) { s.Send("left"); turn_of(s, -1); }
		// With plclass set to 11 at the edge, the flight is refused with the samurai text and the
		// player stays alive.
		f.players[f.playeracting].plclass = 11;
		Assert.Contains("A samurai prefers DEATH over fleeing from a battle.", s.Send("f"));
		Assert.Equal("alive", f.calculator.fight_playerdata[f.playeracting].status);
	}

	// ---- mended faults ----

	[Fact]
	public void the_closest_monster_in_sight_skips_one_behind_a_wall()
	{
		GameScene s = new_game("fight");
		commence_manual(s, "few rats");
		var c = fight(s).calculator;
		int x = c.fight_playerdata[0].posx, y = c.fight_playerdata[0].posy;
		// Rat 0 stands two tiles east in the player's row, behind the wall placed one tile east.
		// Rat 1 stands at x+1, y+2, three steps away but in sight.
		monster(s, 0).posx = x + 2; monster(s, 0).posy = y;
		Tile.SetTile(new Int2(x + 1, y), 1, 1, 224);   // a wall (lookthrough 100) before the nearer rat
		monster(s, 1).posx = x + 1; monster(s, 1).posy = y + 2;
		// When only monsters in sight count, the result is rat 1. When sight is ignored, it is rat
		// 0, which is only two steps away.
		Assert.Equal(c.active_monsters_and_their_ID[1], c.closestmonster_ID(0, true));
		Assert.Equal(c.active_monsters_and_their_ID[0], c.closestmonster_ID(0, false));
	}

	[Theory]
	[InlineData("magicattack#11")]
	[InlineData("mana funnel")]
	public void an_adjacent_auto_player_bashes_with_a_shield_whatever_its_tactic(string tactic)
	{
		GameScene s = new_game("fight");
		commence_manual(s, "few rats");
		FightSceneManagement f = fight(s);
		turn_of(s, 4);
		Playerclass mage = f.players[4];
		// The shield goes into equipment slot 5, and the tracker marks that slot as filled so the
		// equipment counts.
		mage.playerequipment[5] = s.Get<ItemCreator>().give_identified_item(new Lootclass(-1, "shield", "any", "<blank>", "<blank>", "<blank>", "all", 0, 1000000));
		mage.playerequipmenttracker[5] = "filled";
		mage.plskilllevels[26] = 1; mage.plskilllevels[31] = 1;
		mage.plautomatic_main_tactic = tactic;
		// The rat is placed right next to player 4, to the east, before the automatic action.
		monster(s, 0).posx = f.calculator.fight_playerdata[4].posx + 1; monster(s, 0).posy = f.calculator.fight_playerdata[4].posy;
		int sp = mage.plsp;
		s.Send("x");   // one auto action
		Assert.Equal(1, f.calculator.give_fightstatsdata()[4][0]);   // the bash is an attack
		Assert.Equal(sp, mage.plsp);   // no spell, no funnel
	}

	[Fact]
	public void a_low_sp_regeneration_still_regenerates_in_a_fight()
	{
		GameScene s = new_game("fight");
		meet(s, "few rats");
		FightSceneManagement f = fight(s);
		Playerclass mage = f.players[4];
		mage.plspregen = 200;   // the lowest Gamedata gives
		mage.plsp = mage.plspmax - 1;
		mage.plspsmallcount = 24999;   // one short of a point
		f.calculator.regenerate_hpsp_for_players(1, true);   // the slowest fight speed
		// A single call, even at regeneration 200 and the slowest speed, has to carry the counter
		// past its threshold and fill the spell points.
		Assert.Equal(mage.plspmax, mage.plsp);
	}

	[Fact]
	public void summoning_at_a_high_level_reaches_the_strongest_demons_and_golems()
	{
		GameScene s = new_game("fight");
		meet(s, "few rats");
		FightSceneManagement f = fight(s);
		var c = f.calculator;
		// Six demon summons by player 4 at level 7 all have to produce the greater demon.
		for (int i = 0; i < 6; i++) f.QA_script.execute_summondemon_spell(4, 7);
		// The summoned demons are searched among both the allies and the monsters, so every one of
		// the six is counted wherever it was placed.
		List<string> demons = c.all_allies.Select(a => a.mc.mon_name).Concat(c.all_monsters.Select(m => m.mc.mon_name)).Where(n => n.Contains("demon")).ToList();
		Assert.Equal(6, demons.Count);
		Assert.All(demons, n => Assert.Equal("greater demon", n));
		// After sixteen golem summons at level 8, no clay golem may appear, and the named
		// strongest golem has to be among the allies.
		for (int i = 0; i < 16; i++) f.QA_script.execute_summongolem_spell(4, 8);
		List<string> golems = c.all_allies.Select(a => a.mc.mon_name).ToList();
		Assert.DoesNotContain("clay golem", golems);
		Assert.Contains("Michelle", golems);
	}

	[Fact]
	public void a_party_spell_from_a_quick_action_is_the_casters()
	{
		GameScene s = new_game("fight");
		FightSceneManagement f = fight(s);
		Playerclass cleric = f.players[5];
		cleric.plsp = cleric.plspmax = 500;
		commence_manual(s, "few rats");
		turn_of(s, 5);
		// Replacing the first quick action lets key 1 cast a party spell that the new game did not
		// set.
		cleric.plquickactions[0] = new quickaction { actionname = "RESIST FIRE", actiontype = "spell", skillspellnumber = 20, skillspelllevel = 1 };
		Assert.Contains(cleric.playername + " boosts the fire resistance of the party!", s.Send("1"));
		Assert.Equal(5, f.calculator.active_fightspells.Last().caster_id);
		turn_of(s, 5);
		cleric.plquickactions[0] = new quickaction { actionname = "TIME SHIFT", actiontype = "spell", skillspellnumber = 53, skillspelllevel = 1 };
		Assert.Contains(cleric.playername + " casts TIME SHIFT!", s.Send("1"));
		Assert.Equal(5, f.calculator.active_fightspells.Last().caster_id);
	}

	[Fact]
	public void thunderclap_hurts_only_the_foes_next_to_the_bard()
	{
		GameScene s = new_game("fight");
		commence_manual(s, "few rats");
		FightSceneManagement f = fight(s);
		// The near rat stands just east of player 0, and the far rat stands eight tiles east in
		// the same row.
		int x = f.calculator.fight_playerdata[0].posx, y = f.calculator.fight_playerdata[0].posy;
		fightmonsterclass near = monster(s, 0), far = monster(s, 1);
		near.posx = x + 1; near.posy = y;
		far.posx = x + 8; far.posy = y;   // the same row, far off
		int nearhp = near.hp, farhp = far.hp;
		f.QA_script.execute_thunderclap_song(0, 1, false, 368);   // a drum
		Assert.True(near.hp < nearhp);
		Assert.Equal(farhp, far.hp);
	}
}
