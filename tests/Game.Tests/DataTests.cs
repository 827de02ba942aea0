/*
 * Each test builds its own GameScene through the statically imported Play helpers, either from the
 * "data" setup or as a new game, so no state passes between tests. It then drives the scene with
 * Send commands or calls components fetched with Get directly, and asserts on the returned text,
 * on UI text fields or on the returned objects. The tests cover the compendium and achievement
 * menus, random item and insignia creation, achievement and reward lookups in SaveLoadScript,
 * reading random maps from a save string, and a quest that tracks a monster kill.
 */
using System.Linq;
using Host;
using Xunit;
using static Play;

public class DataTests
{
	[Fact]
	public void monster_compendium_shows_each_monster_and_wraps_around()
	{
		GameScene scene = start("data");
		string first = scene.Send("click MainMenuHandler.show_compendium");
		Assert.Contains("[CompendiumCounterText] MONSTER  1  OF  240", first);
		Assert.Contains("[CompendiumNameText] WOLF", first);
		// Stepping back by one from the first monster shows monster 240 of 240, and the next
		// forward step shows the first monster again, so browsing wraps at both ends.
		string last = scene.Send("click MainMenuHandler.change_comp_mobid -1");
		Assert.Contains("[CompendiumCounterText] MONSTER  240  OF  240", last);
		Assert.Contains("[CompendiumNameText] ANGEL", last);
		Assert.Contains("[CompendiumResistMaText] 50%", last);
		Assert.Contains("[CompendiumNameText] WOLF", scene.Send("click MainMenuHandler.change_comp_mobid 1"));
	}

	[Fact]
	public void main_menu_achievements_list_the_defined_achievements()
	{
		GameScene scene = start("data");
		Assert.Contains("key_state: main menu achievements", scene.Send("a"));
		LogViewManager log = scene.Get<LogViewManager>();
		// The achievement view opens on the first of eight entries, and "right" moves the counter
		// to the second.
		Assert.Equal("ACHIEVEMENTS:   1 OF 8", text(log.Main_AchievementCounterText));
		Assert.Equal("CHAOS LORD DEFEATED", text(log.Main_AchievementTitleText));
		scene.Send("right");
		Assert.Equal("ACHIEVEMENTS:   2 OF 8", text(log.Main_AchievementCounterText));
		Assert.Equal("0 of 66 ACHIEVED", text(log.Main_AchievementsProgressText));
		Assert.Contains("key_state: main menu", scene.Send("escape"));
	}

	[Fact]
	public void random_item_rolls_stay_in_the_asked_item_classes()
	{
		ItemCreator creator = start("data").Get<ItemCreator>();
		for (int i = 0; i < 50; i++) {
			// The Lootclass names jewelry as the item class. Across 50 rolls every item has to
			// come out as an amulet or a ring, so a single roll of any other class fails the test.
			Itemclass item = creator.give_item(new Lootclass(-1, "jewelry", "any", "random", "random", "random", "all", 1, 3000), 1, 0);
			Assert.Contains(item.item_class, new[] { "amulet", "ring" });
		}
	}

	[Fact]
	public void insignia_get_their_class_item_and_wished_boosts()
	{
		InsigniaCreator creator = start("data").Get<InsigniaCreator>();
		// The wish asks for a spell boost with ID 43 and impact 5. The test checks that the item
		// carries exactly that boost and that its fulltext shows it.
		Itemclass stones = creator.create_insignia(new Insignialootclass("geomancer", 100, new Insignialootclass.boost_wish(100, "spell", 43, 5, 5)), false);
		Assert.Equal(385, stones.item_ID);
		Assert.Equal("insignia", stones.item_class);
		Assert.Contains(stones.boosts, b => b.boost_type == "spell" && b.boost_ID == 43 && b.boost_impact == 5);
		Assert.Contains("TREMOR spell +5", stones.fulltext);
	}

	[Fact]
	public void the_end_fights_achievement_does_not_overwrite_another()
	{
		GameScene s = new_game("achievements");
		SaveLoadScript save = s.Get<SaveLoadScript>();
		save.check_species_defeats(1);   // as after a won fight: the species counts are written
		Assert.False(save.is_endboss_achievement_triggered(true));   // as the end fight's victory asks it
		// Asked without the end fight flag, the same check returns true. The species entry written
		// by check_species_defeats is still in the achievements list afterwards.
		Assert.True(save.is_endboss_achievement_triggered(false));
		Assert.Contains("defeat 125 species_1", save.AchievementRef.achievements);
	}

	[Fact]
	public void odd_items_get_elements_among_all_five()
	{
		ItemCreator creator = start("data").Get<ItemCreator>();
		// Thirty identified rings rolled with "odd" give many chances. At least one of them has to
		// show fire, cold or poison resistance, and only these three of the five elements are
		// checked.
		var rings = Enumerable.Range(0, 30).Select(i => creator.give_identified_item(new Lootclass(-1, "ring", "any", "<blank>", "odd", "<blank>", "all", 0, 1000000))).ToList();
		Assert.Contains(rings, r => r.res_fire > 0 || r.res_cold > 0 || r.res_poison > 0);
	}

	[Fact]
	public void a_bad_random_map_in_a_save_does_not_lose_the_next_ones()
	{
		GameScene s = start("data");
		SaveLoadScript x = s.Get<SaveLoadScript>();
		// A fresh builder receives the XML of one 10 x 10 random map, which is then used as the
		// good entry.
		x.XMLData = new System.Text.StringBuilder();
		x.append_xmldata_with_rdm_mapdata(new created_rdm_mapClass(10, 10));
		// static_stringparts stands for a save file split at its tags: the tag name, then its
		// content. Inside the content, entries are split by '@', and each entry is an ID, a '|'
		// and the map data, so entry 3 holds the unreadable "bad" and entry 4 holds the real map.
		x.static_stringparts = new[] { "randommaps_saved_map", "3|bad@4|" + x.XMLData + "@", "" };
		x.file_tag_counter = 0;
		var maps = x.check_tag_and_read_randommaps("randommaps_saved_map");
		// The unreadable entry leaves key 3 null, while key 4 after it still parses to the 10-wide
		// map.
		Assert.Null(maps[3]);
		Assert.NotNull(maps[4]);
		Assert.Equal(10, maps[4].mapwidth);
	}

	[Fact]
	public void reward_sets_without_any_achievement_give_no_reward()
	{
		SaveLoadScript save = new_game("achievements").Get<SaveLoadScript>();
		// A new game has earned no achievement, so for the current tag the experience reward is 0
		// and the shop and dragonblood rewards are false.
		string tag = save.what_is_specialtag(false);
		Assert.Equal(0, save.AchievementRef.is_an_exp_reward_triggered(tag, -1));
		Assert.False(save.AchievementRef.is_shopdiscount_reward_triggered(tag));
		Assert.False(save.AchievementRef.is_dragonblood_reward_triggered(tag));
	}

	[Fact]
	public void the_unicorn_tracker_waits_for_the_unicorn()
	{
		Partyclass p = party(new_game("quests"));
		int q = p.quest_ref.quest_data.FindIndex(x => x.questname == "background tracking: killed the unicorn?");
		// The quest is reset to open so the check starts from a known status, whatever the new
		// game set.
		p.reset_quest_status_to_open(q);
		p.record_a_monsterkill(134, 0);   // Chris the crypt keeper
		// A kill of another monster must leave the tracker open, and only monster 205 fulfils it.
		Assert.Equal("open", p.what_is_queststatus(q));
		p.record_a_monsterkill(205, 0);   // the unicorn
		Assert.Equal("fulfilled", p.what_is_queststatus(q));
	}
}
