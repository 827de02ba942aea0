/*
 * Starts the game in a new temp save folder and checks that it reaches the main menu with no
 * engine errors, then that tab, c and escape switch between hints, credits and the menu.
 */
using Host;
using Xunit;
using static Play;

public class StartTests
{
	[Fact]
	public void game_starts_up_to_the_main_menu()
	{
		// Both tests pass "start", but save_dir appends a new guid, so each test gets its own
		// folder.
		GameScene scene = start("start");
		Assert.Equal("main menu", scene.Get<SceneManagement>().key_state);
		Assert.Empty(UnityEngine.Engine.errors);
	}

	[Fact]
	public void main_menu_keys_show_key_hints_credits_and_back()
	{
		GameScene scene = start("start");
		// Send returns text that includes a key_state line, so each key's effect is checked from
		// its own output.
		string hints = scene.Send("tab");
		Assert.Contains("[KeyFunctionsText]", hints);
		Assert.Contains("CREDITS", hints);
		string credits = scene.Send("c");
		Assert.Contains("key_state: credits", credits);
		Assert.Contains("CREDITS PAGE 1 OF", credits);
		Assert.Contains("key_state: main menu", scene.Send("escape"));
	}
}
