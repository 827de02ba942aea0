using System;
using System.Collections.Generic;
using System.Linq;
using Host;
using Xunit;
using static Play;

// Monster actions beyond advancing and melee, by kind. A monster group comes up next to the party of a new
// game (as on the world map); all players are on manual and only wait, so whatever hurts, heals, moves or adds is the
// monsters' doing.
public class MonsterActionTests
{
	/// <summary>
	/// Every fight test reaches the fight scene's state through this accessor.
	/// </summary>
	static FightSceneManagement fight(GameScene s) { return s.Get<FightSceneManagement>(); }

	static GameScene meet(string group)
	{
		GameScene s = new_game("monsteractions");
		Partyclass p = party(s);
		// The party keeps monster groups as seven parallel lists, so each gets exactly one entry
		// and the new group is the last index.
		p.mgrTypename.Add(group); p.mgrposx.Add(p.posx - 1); p.mgrposy.Add(p.posy); p.mgrspottedparty.Add(false); p.mgrspotted_by_party.Add(false);
		p.mgrspawneroriginID.Add(0); p.mgrspawnermapID.Add(p.currentmap);
		s.Get<WorldInput>().draw_monstergroup(p.mgrposx.Count - 1);
		s.Send("space");
		s.RunFrames(15);
		// Space and the frames bring up the fight intro (as on the world map); these keys lead on
		// into the fight itself.
		send(s, "f", "c");
		Assert.Equal("fight", fight(s).fightoutcome);
		return s;
	}

	// the players wait turn after turn until done(what the fight said so far) holds; what it said
	static string wait_until(GameScene s, Func<string, bool> done)
	{
		string said = "";
		// At most 2000 steps, and only while the fight goes on; "z" goes only on a player's turn,
		// and an empty key otherwise lets the monsters act.
		for (int i = 0; i < 2000 && fight(s).fightoutcome == "fight" && !done(said); i++) said += s.Send(key_state(s) == "fightturn view" ? "z" : "");
		// Fails if the fight ended or the step limit ran out before done held.
		Assert.True(done(said));
		return said;
	}

	/// <summary>
	/// A new list each call, so counts before and after need separate calls.
	/// </summary>
	static List<fightmonsterclass> monsters(GameScene s) { var c = fight(s).calculator; return c.active_monsters_and_their_ID.Select(m => c.all_monsters[m]).ToList(); }

	[Fact]
	public void archers_shoot_and_acolytes_throw_fire_balls()
	{
		GameScene s = meet("archers");
		FightSceneManagement f = fight(s);
		string said = wait_until(s, t => f.players.Any(pl => pl.plhp < pl.plhpmax));
		Assert.All(f.calculator.active_monsters_and_their_ID, m => Assert.True(f.distancetonextplayer(m, false) > 1));   // hurt from a distance
		Assert.Contains("The archer shoots an arrow at", said);

		s = meet("fire acolyte");
		f = fight(s);
		said = wait_until(s, t => t.Contains("hurls a fire ball at"));
		Assert.Contains(f.players, pl => said.Contains("hurls a fire ball at " + pl.playername + " (for ") && pl.plhp < pl.plhpmax);
	}

	[Fact]
	public void trolls_regenerate_and_shamans_bless_their_allies()
	{
		GameScene s = meet("pair of trolls");
		List<fightmonsterclass> trolls = monsters(s);
		// Integer division: an hpmax of 90 leaves 22 hp.
		trolls.ForEach(t => t.hp = t.hpmax / 4);   // as if badly hurt
		wait_until(s, t => t.Contains("The troll regenerates."));
		Assert.Contains(trolls, t => t.hp >= t.hpmax / 4 + 50);

		s = meet("gnome shaman");
		FightSceneManagement f = fight(s);
		wait_until(s, t => t.Contains("The gnome shaman blesses its allies."));
		Assert.All(f.calculator.active_monsters_and_their_ID, m => Assert.True(f.calculator.fscalculator.calc_accuracyboost_for_monster(m) >= 20));
	}

	[Fact]
	public void the_ant_queen_summons_royal_ants()
	{
		GameScene s = meet("ant queen");
		int count = monsters(s).Count;
		wait_until(s, t => t.Contains("The ant queen summons a royal ant!"));
		Assert.Equal(count + 1, monsters(s).Count);
		// A summoned monster joins at the end of the active list.
		Assert.Equal("royal ant", monsters(s).Last().mc.mon_name);
	}

	[Fact]
	public void a_floater_drags_a_player_next_to_it()
	{
		GameScene s = meet("floater");
		FightSceneManagement f = fight(s);
		List<int> xs = f.calculator.fight_playerdata.Select(d => d.posx).ToList(), ys = f.calculator.fight_playerdata.Select(d => d.posy).ToList();
		string said = wait_until(s, t => t.Contains("The floater drags "));
		// Single throws unless exactly one of the six players was moved.
		int pl = Enumerable.Range(0, 6).Single(i => f.calculator.fight_playerdata[i].posx != xs[i] || f.calculator.fight_playerdata[i].posy != ys[i]);
		Assert.Contains("The floater drags " + f.players[pl].playername + "!", said);
		Assert.Equal(1, f.calculator.precicedistance_monster_to_player(f.calculator.active_monsters_and_their_ID[0], pl));
	}

	[Fact]
	public void an_allied_acolytes_fire_ball_is_the_allys_doing()
	{
		GameScene s = meet("pair of trolls");
		FightSceneManagement f = fight(s);
		Assert.True(f.summon_ally(42, 1, 1, "close by", 0));   // a fire acolyte at Dakkone's side
		wait_until(s, t => t.Contains("The fire acolyte ally hurls a fire ball at"));
		Assert.Equal(0, f.players[0].facts_damage_dealt);   // Dakkone only waited
		// 6 lies past the party's indexes 0 to 5, so the hurt came from the ally.
		Assert.Contains(monsters(s), m => m.last_player_to_hurt_him == 6);
	}
}
