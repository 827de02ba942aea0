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
	public void random_item_rolls_stay_in_the_asked_item_classes()
	{
		ItemCreator creator = start("data").Get<ItemCreator>();
		for (int i = 0; i < 50; i++) {
			Itemclass item = creator.give_item(new Lootclass(-1, "jewelry", "any", "random", "random", "random", "all", 1, 3000), 1, 0);
			Assert.Contains(item.item_class, new[] { "amulet", "ring" });
		}
	}

	[Fact]
	public void insignia_get_their_class_item_and_wished_boosts()
	{
		InsigniaCreator creator = start("data").Get<InsigniaCreator>();
		Itemclass stones = creator.create_insignia(new Insignialootclass("geomancer", 100, new Insignialootclass.boost_wish(100, "spell", 43, 5, 5)), false);
		Assert.Equal(385, stones.item_ID);
		Assert.Equal("insignia", stones.item_class);
		Assert.Contains(stones.boosts, b => b.boost_type == "spell" && b.boost_ID == 43 && b.boost_impact == 5);
		Assert.Contains("TREMOR spell +5", stones.fulltext);
	}
}
