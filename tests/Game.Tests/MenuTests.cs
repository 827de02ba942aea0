/*
 * Drives the game's menus through a GameScene that takes text commands. Each Send returns the
 * visible texts and a "key_state:" line, and the tests match that line to tell which screen is
 * active. Saves go to the directory given by save_dir. A later start_in on the same directory
 * therefore sees the earlier game's slots, backups and options. Helpers start a default game, find
 * the key bound to an active effect, type a candidate name and unmask a save file so its fields
 * can be searched. The last three tests call SaveLoadScript and read the roll texts directly
 * rather than going through whole screens.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Host;
using Xunit;
using static Play;

// Main menu, new game, character creation, save slots, backups, options, cinematics.
public class MenuTests
{
	// n, 1, d, n: the default party goes straight to the world and is saved in slot 0.
	static GameScene default_game(string dir)
	{
		GameScene scene = start_in(dir);
		scene.Send("n");
		scene.Send("1");
		scene.Send("d");
		// The empty Send only reads back the current screen. Its key_state shows the party is done
		// and the prologue question is waiting.
		Assert.Contains("key_state: cinematics confirm", scene.Send(""));
		return scene;
	}

	/// <summary>
	/// Returns the current_key of the first active keybinding whose effect_name begins with
	/// effect_start, or null when none is active. The caller can then press whatever key the screen
	/// assigned.
	/// </summary>
	static string active_key(GameScene scene, string effect_start)
	{
		return scene.Get<SceneManagement>().keybindings.Where(b => b.is_active && b.effect_name.StartsWith(effect_start)).Select(b => b.current_key).FirstOrDefault();
	}

	static void type_name(GameScene scene, string name)
	{
		scene.Send("type CandidateNameTextField " + name);
	}

	static string unmask(string path)
	{
		// XOR is its own inverse, so the same routine that masks a save also unmasks it.
		string key = "hackersarecodersthatdonthavetheskillstomakegamesBRO";
		string s = File.ReadAllText(path);
		StringBuilder sb = new StringBuilder();
		// Each character is XORed with the key character at i modulo the key length, so the key
		// repeats over the whole file.
		for (int i = 0; i < s.Length; i++) sb.Append((char)(s[i] ^ key[i % key.Length]));
		return sb.ToString();
	}

	[Fact]
	public void new_game_with_the_default_party_enters_the_world_and_saves_it()
	{
		string dir = save_dir("menu");
		GameScene scene = default_game(dir);
		Assert.Contains("key_state: walk view", scene.Send("n"));
		Gamedata data = scene.Get<Gamedata>();
		Assert.Equal(new[] { "Dakkone", "Talberon", "Jamik", "Berorm", "Bienor", "Arlais" }, data.player_data.Select(p => p.playername));
		// Every default member starts at full, positive hp with exactly one feat.
		Assert.All(data.player_data, p => Assert.True(p.plhp > 0 && p.plhp == p.plhpmax && p.playerfeats.Count == 1));
		// Entering the world saved the game. The unmasked file holds caret-delimited name/value
		// fields.
		Assert.Contains("playername^Dakkone^", unmask(Path.Combine(dir, "savegame_slot_0.xml")));
		// The engine must have logged no errors during the whole run.
		Assert.Empty(UnityEngine.Engine.errors);
	}

	[Fact]
	public void custom_party_is_rolled_named_and_started()
	{
		GameScene scene = start("menu");
		scene.Send("n");
		scene.Send("1");
		Assert.Contains("key_state: char creation roll", scene.Send("c"));
		CharCreationHandler chargen = scene.Get<CharCreationHandler>();
		for (int member = 0; member < 6; member++) {
			if (member > 0) Assert.Contains("key_state: char creation roll", scene.Send("a"));
			// Rerolls until at least one class key is active, since a roll can leave every class
			// closed.
			do { scene.Send("r"); } while (active_key(scene, "choose class ") == null);
			scene.Send(active_key(scene, "choose class "));
			// The feat step is taken only when a feat key is active for this class.
			if (active_key(scene, "choose feat ") != null) scene.Send(active_key(scene, "choose feat "));
			Assert.Contains("key_state: char naming", scene.Send("a"));
			type_name(scene, "X");
			// A one-letter name is refused and the add button stays hidden.
			Assert.Equal("TOO SHORT", text(chargen.CandidateNameWarning));
			Assert.False(chargen.AddToPartyBtn.activeSelf);
			if (member > 0) {
				// Taken by the first member, so every later member sees the duplicate warning.
				type_name(scene, "HERO0");
				Assert.Equal("DUPLICATE", text(chargen.CandidateNameWarning));
			}
			// A unique name clears the warning and shows the add button again.
			type_name(scene, "HERO" + member);
			Assert.True(chargen.AddToPartyBtn.activeSelf);
			Assert.Contains("key_state: char sorting", scene.Send("click CharCreationHandler.AddToPartyBtn_clicked"));
		}
		// Once six members are added, "j" ends creation and leads to the prologue question.
		Assert.Contains("key_state: cinematics confirm", scene.Send("j"));
		// "n" declines the prologue and goes straight to the world.
		Assert.Contains("key_state: walk view", scene.Send("n"));
		// Party order follows creation order, HERO0 to HERO5.
		Assert.Equal(Enumerable.Range(0, 6).Select(i => "HERO" + i), scene.Get<Gamedata>().player_data.Select(p => p.playername));
	}

	[Fact]
	public void character_creation_can_be_cancelled()
	{
		GameScene scene = start("menu");
		scene.Send("n");
		scene.Send("1");
		scene.Send("c");
		// "c" while rolling asks to confirm leaving. "n" goes back to rolling, and "c" then "y"
		// returns to the main menu.
		Assert.Contains("key_state: chargen cancel confirm", scene.Send("c"));
		Assert.Contains("key_state: char creation roll", scene.Send("n"));
		scene.Send("c");
		scene.Send("y");
		Assert.Equal("main menu", scene.Get<SceneManagement>().key_state);
	}

	[Fact]
	public void a_used_slot_is_overwritten_only_after_confirming()
	{
		string dir = save_dir("menu");
		// "n" at the prologue question enters the world, which writes slot 0. A second scene is
		// then started on the same directory.
		default_game(dir).Send("n");
		GameScene scene = start_in(dir);
		scene.Send("n");
		// The first slot is now used, so choosing it asks before overwriting.
		Assert.Contains("key_state: overwrite game confirm", scene.Send("1"));
		Assert.Contains("key_state: new game menu", scene.Send("n"));
		scene.Send("1");
		// "y" accepts the overwrite and moves on to the default-party question.
		Assert.Contains("key_state: default confirm", scene.Send("y"));
	}

	[Fact]
	public void loading_a_save_brings_back_its_party_and_map()
	{
		string dir = save_dir("menu");
		default_game(dir).Send("n");
		GameScene scene = start_in(dir);
		string list = scene.Send("l");
		// The load list previews the used slot's location and each member's level and class. The
		// next slot is shown as free.
		Assert.Contains("[gameslotlocationtexts[0]] Location: BRACYA", list);
		Assert.Contains("[gameslot_player0_texts[0]] Dakkone\n    Level 1 Fighter", list);
		Assert.Contains("SLOT #1 FREE", list);
		// Choosing the free slot keeps the load menu open. Choosing the used one loads it.
		Assert.Contains("key_state: load game menu", scene.Send("2"));
		Assert.Contains("key_state: walk view", scene.Send("1"));
		Assert.Equal("Arlais", scene.Get<Gamedata>().player_data[5].playername);
		// The loaded party is back on map 0 with its sixth member.
		Assert.Equal(0, scene.Get<Gamedata>().party_data.currentmap);
	}

	[Fact]
	public void the_new_game_list_previews_each_saved_party()
	{
		string dir = save_dir("menu");
		default_game(dir).Send("n");
		string list = start_in(dir).Send("n");
		Assert.Contains("[gameslotbuttontexts[0]] OVERWRITE", list);
		Assert.Contains("[gameslot_player4_texts[0]] Bienor\n    Level 1 Mage", list);
		Assert.Contains("[gameslotbuttontexts[1]] START NEW", list);
	}

	[Fact]
	public void saves_are_deleted_only_when_allowed_and_backed_up_and_restored()
	{
		string dir = save_dir("menu");
		default_game(dir).Send("n");
		GameScene scene = start_in(dir);
		scene.Send("l");
		// The number is the save slot. Slot 1 is empty, so trying to back it up shows a notice and
		// opens no panel.
		scene.Send("click MainMenuHandler.backup_restore_button_clicked 1");
		scene.Send("click MainMenuHandler.backup_now_clicked 0");
		Assert.Contains("NOTHING TO BACKUP", text(scene.Get<MainMenuHandler>().BackupRestoreConfirmText));
		scene.Send("click MainMenuHandler.backup_restore_button_clicked 0");
		// Slot 0 holds a save, so backing it up opens the naming panel.
		Assert.Contains("key_state: backup confirm panel", scene.Send("click MainMenuHandler.backup_now_clicked 0"));
		scene.Send("type BackupnameField MY SAVE");
		scene.Send("click MainMenuHandler.confirmed_backuprestore_action");
		// Backups are listed by letter and typed name.
		Assert.Contains("[Backupnamelabels[0]] A) MY SAVE", scene.Send("click MainMenuHandler.backup_restore_button_clicked 1"));
		scene.Send("click MainMenuHandler.restore_now_clicked 0");
		// Restoring backup 0 while slot 1 is selected writes that backup into slot 1.
		scene.Send("click MainMenuHandler.confirmed_backuprestore_action");
		Assert.True(File.Exists(Path.Combine(dir, "savegame_slot_1.xml")));
		scene.Send("click MainMenuHandler.delete_button_clicked 1");
		// Deleting does nothing while deletions are not allowed.
		Assert.True(File.Exists(Path.Combine(dir, "savegame_slot_1.xml")));
		scene.Send("click OptionsHandler.deleteionsallowed_enabled");
		// Both the option and the allow step are needed before delete removes the file and frees
		// the slot.
		scene.Send("click MainMenuHandler.allow_deletions");
		Assert.Contains("SLOT #1 FREE", scene.Send("click MainMenuHandler.delete_button_clicked 1"));
		Assert.False(File.Exists(Path.Combine(dir, "savegame_slot_1.xml")));
	}

	[Fact]
	public void options_are_saved_and_read_back_after_a_restart()
	{
		string dir = save_dir("menu");
		GameScene scene = start_in(dir);
		// Options span nine pages, and right and left step between them.
		Assert.Contains("PAGE 1 OF 9", scene.Send("o"));
		Assert.Contains("PAGE 2 OF 9", scene.Send("right"));
		Assert.Contains("PAGE 1 OF 9", scene.Send("left"));
		scene.Send("click OptionsHandler.daynight_off_clicked");
		scene.Send("click OptionsHandler.autosave_disabled");
		// A slider value of 5 is shown as VERY HARD.
		Assert.Contains("[DifficultyText] VERY HARD", scene.Send("type DifficultySlider 5"));
		Assert.Contains("key_state: main menu", scene.Send("escape"));
		// A fresh scene on the same directory must read the saved options back.
		scene = start_in(dir);
		Assert.Contains("[DifficultyText] VERY HARD", scene.Send("o"));
		SaveLoadScript settings = scene.Get<SaveLoadScript>();
		Assert.Equal("off", settings.daynightcycle);
		Assert.False(settings.autosave_eachmap);
	}

	[Fact]
	public void help_boss_help_web_links_and_quit()
	{
		GameScene scene = start("menu");
		// Both outputs are joined so the check covers the text after "next page".
		Assert.Contains("[Headertext] CREDITS PAGE 2 OF", scene.Send("c") + scene.Send("click CreditsHandler.next_creditspage"));
		scene.Send("b");
		Assert.Contains("[Headertext] HELP PAGE 1 OF", scene.Send("h"));
		Assert.Contains("[Headertext] HELP PAGE 2 OF", scene.Send("click HelpHandler.next_helppage"));
		Assert.Contains("key_state: main menu", scene.Send("escape"));
		Assert.Contains("key_state: bosshelp", scene.Send("click SceneManagement.show_bosshelp"));
		Assert.Contains("key_state: main menu", scene.Send("b"));
		StringWriter printed = new StringWriter();
		TextWriter console = Console.Out;
		// URL opens are only printed to the console. The output is captured here and restored in
		// finally so later tests still write to the real console.
		Console.SetOut(printed);
		try {
			scene.Send("v");
			scene.Send("w");
		}
		finally {
			Console.SetOut(console);
		}
		Assert.Contains("OPEN URL: https://video.example/watch?v=playthrough", printed.ToString());
		Assert.Contains("OPEN URL: https://blog.example", printed.ToString());
		scene.Send("click MainMenuHandler.ExitAppBtn_click");
		// The exit button only records a quit request in the engine.
		Assert.True(UnityEngine.Engine.quit_requested);
	}

	[Fact]
	public void the_prologue_plays_to_its_end_and_leads_into_the_world()
	{
		GameScene scene = default_game(save_dir("menu"));
		Assert.Contains("[HeaderText] PROLOGUE", scene.Send("y"));
		string shown = "";
		// Sixty batches of 50 frames run the prologue through its last line, collecting all shown
		// text.
		for (int i = 0; i < 60; i++) shown += scene.RunFrames(50);
		Assert.Contains("I need 6 volunteers to form a party.", shown);
		Assert.Equal("walk view", scene.Get<SceneManagement>().key_state);
	}

	[Fact]
	public void the_prologue_can_be_rewound_and_skipped()
	{
		GameScene scene = default_game(save_dir("menu"));
		scene.Send("y");
		Assert.Contains("I thought you had", scene.RunFrames(50));
		// After these frames the first line has passed. "r" rewinds, so the same line shows again,
		// and "s" then skips to the world.
		scene.RunFrames(170);
		scene.Send("r");
		Assert.Contains("I thought you had", scene.RunFrames(50));
		Assert.Contains("key_state: walk view", scene.Send("s"));
	}

	// rules

	[Fact]
	public void a_saved_party_loads_back_unchanged_and_the_file_is_xor_masked()
	{
		string dir = save_dir("menu");
		GameScene scene = default_game(dir);
		scene.Send("n");
		Gamedata data = scene.Get<Gamedata>();
		int gold = data.party_data.partygold;
		string feat = data.player_data[2].playerfeats[0];
		// The party is changed only in memory. Loading from the slot must restore every changed
		// field from the file.
		data.player_data[2].playername = "CHANGED";
		data.party_data.partygold = 5;
		data.player_data[2].playerfeats.Clear();
		scene.Get<SaveLoadScript>().loadallpartydata();
		Assert.Equal("Jamik", data.player_data[2].playername);
		Assert.Equal(gold, data.party_data.partygold);
		Assert.Equal(feat, data.player_data[2].playerfeats[0]);
		string file = File.ReadAllText(Path.Combine(dir, "savegame_slot_0.xml"));
		// The raw file holds no plain names, yet once unmasked it begins with the backup
		// description field.
		Assert.DoesNotContain("Jamik", file);
		Assert.StartsWith("backup_description_string^", unmask(Path.Combine(dir, "savegame_slot_0.xml")));
	}

	[Fact]
	public void slot_choice_and_backup_label_round_trip()
	{
		string dir = save_dir("menu");
		default_game(dir).Send("n");
		SaveLoadScript saves = start_in(dir).Get<SaveLoadScript>();
		// Slot 0 is in use, so slot 1 is the first free one.
		Assert.Equal(1, saves.tell_me_first_free_slot());
		saves.select_savegameslot(0);
		Assert.Equal(0, saves.tell_me_last_slot_used());
		saves.select_backupslot(3);
		saves.set_backup_description_string("OLD RUNx");
		// A backup made under a label can be read back by its backup slot. An unused backup slot
		// reports no file.
		Assert.True(saves.execute_backup_procedure());
		Assert.Equal("OLD RUNx", saves.tell_me_backup_slot_name(3));
		Assert.False(saves.is_there_a_backupfile(2));
	}

	[Fact]
	public void rolled_stats_stay_in_range_and_decide_the_classes_open()
	{
		GameScene scene = start("menu");
		scene.Send("n");
		scene.Send("1");
		scene.Send("c");
		CharCreationHandler chargen = scene.Get<CharCreationHandler>();
		SceneManagement sm = scene.Get<SceneManagement>();
		// Twenty rolls check the shown stats against their ranges and the class keys against the
		// stats.
		for (int roll = 0; roll < 20; roll++) {
			scene.Send("r");
			int str = int.Parse(text(chargen.STRText)), dex = int.Parse(text(chargen.DEXText));
			int hp = int.Parse(text(chargen.HPText)), sp = int.Parse(text(chargen.SPText));
			Assert.InRange(str, 8, 18);
			Assert.InRange(dex, 8, 18);
			Assert.InRange(hp, 61, 142);
			Assert.InRange(sp, 2, 63);
			// Index c is class c. For example, str 13 and dex 10 open class 0 (13>12, 10>9) but
			// not class 1, which needs str above 14.
			bool[] open = { str > 12 & dex > 9, str > 14 & dex > 7, str > 9 & dex > 11, str > 12 & dex > 12, str > 8 & dex > 13, sp > 20, sp > 24, sp > 30, sp > 28 };
			for (int c = 0; c < 9; c++) {
				Assert.Equal(open[c], sm.keybindings.First(b => b.effect_name == "choose class " + c).is_active);
			}
		}
	}
}
