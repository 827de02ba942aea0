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
		Assert.Equal("ACHIEVEMENTS:   1 OF 8", text(log.Main_AchievementCounterText));
		Assert.Equal("CHAOS LORD DEFEATED", text(log.Main_AchievementTitleText));
		scene.Send("right");
		Assert.Equal("ACHIEVEMENTS:   2 OF 8", text(log.Main_AchievementCounterText));
		Assert.Equal("0 of 66 ACHIEVED", text(log.Main_AchievementsProgressText));
		Assert.Contains("key_state: main menu", scene.Send("escape"));
	}

	[Fact]
	public void spell_mana_cost_and_level_follow_the_proficiency()
	{
		SpellReferencer spells = start("data").Get<SpellReferencer>();
		Assert.Equal(8 + 2 * 3, spells.manacost_by_level(16, 3)); //fireball: flat 8, 2 a level
		Assert.Equal(0, spells.max_spelllevel_at_prof(16, 0));
		Assert.Equal(1, spells.max_spelllevel_at_prof(16, 1));
		Assert.Equal(3, spells.max_spelllevel_at_prof(16, 24));
		Assert.Equal(25, spells.next_spelllevel_at_prof(16, 24));
		Assert.Equal(10, spells.max_spelllevel_at_prof(16, 99));
		Assert.Equal(999, spells.next_spelllevel_at_prof(16, 99));
	}

	[Fact]
	public void random_item_rolls_follow_the_rarity_lists_and_never_give_insignia()
	{
		GameScene scene = start("data");
		ItemReferencer items = scene.Get<ItemReferencer>();
		Assert.Equal(items.rarities_low.Sum(), items.cum_rarity_low);
		Assert.Equal(0, items.rarities_high[368]);
		ItemCreator creator = scene.Get<ItemCreator>();
		for (int i = 0; i < 50; i++) {
			Itemclass item = creator.give_item(new Lootclass(-1, "jewelry", "any", "random", "random", "random", "all", 1, 3000), 1, 0);
			Assert.Contains(item.item_class, new[] { "amulet", "ring" });
			Assert.Equal(item.item_class, items.itemtypes[item.item_ID].itemclass);
		}
	}

	[Fact]
	public void insignia_get_their_class_item_wished_boosts_and_instrument_songs()
	{
		InsigniaCreator creator = start("data").Get<InsigniaCreator>();
		Itemclass stones = creator.create_insignia(new Insignialootclass("geomancer", 100, new Insignialootclass.boost_wish(100, "spell", 43, 5, 5)), false);
		Assert.Equal(385, stones.item_ID);
		Assert.Equal("insignia", stones.item_class);
		Assert.Contains(stones.boosts, b => b.boost_type == "spell" && b.boost_ID == 43 && b.boost_impact == 5);
		Assert.Contains("TREMOR spell +5", stones.fulltext);
		Itemclass drum = creator.create_insignia(new Insignialootclass(10, 368, "bard", 10), false);
		Assert.Contains(drum.boosts, b => b.boost_type == "skill" && b.boost_ID == 83 && b.boost_impact == 20);
	}
}
