/*
 * These world map tests start a new game in Bracya. They send keys and clicks with send and Send,
 * then check the party's map, position and game time, the players' hit and spell points, quest
 * states and the shown messages. Some tests jump with enter_tilemap_as_load and run a few frames
 * so the map is drawn before any key is sent. add_monstergroup fills the party's parallel monster
 * group lists and draws the new group at any chosen tile. Each test builds its own scene, so no
 * state passes between tests.
 */
using System.IO;
using Host;
using SpriteTile;
using UnityEngine.UI;
using Xunit;
using static Play;

// The world map, played from a new game: the party starts in Bracya at 137,73 (data/levels/maplevels_0.txt:
// the shelter's teleport point at 135,73, a wall at x 140 with a locked door at 140,73, chests at 136,71 and 138,71,
// signs at 134,75 and 134,71, a find at 139,75, a mana pool at 131,73 and an altar at 131,71; monuments at 48,41 and 162,214).
public class WorldTests
{
	static WorldInput world(GameScene s) { return s.Get<WorldInput>(); }
	static string message(GameScene s) { return world(s).MessageText.GetComponent<Text>().text; }
	static float camsize(GameScene s) { return world(s).TheCamera.GetComponent<UnityEngine.Camera>().orthographicSize; }

	static void add_monstergroup(WorldInput w, string name, int x, int y)
	{
		Partyclass p = w.party;
		// The seven mgr lists hold one entry per group at the same index, and the last index is
		// the one drawn.
		p.mgrTypename.Add(name); p.mgrposx.Add(x); p.mgrposy.Add(y); p.mgrspottedparty.Add(false); p.mgrspotted_by_party.Add(false);
		p.mgrspawneroriginID.Add(0); p.mgrspawnermapID.Add(p.currentmap);
		w.draw_monstergroup(p.mgrposx.Count - 1);
	}

	[Fact]
	public void walking_running_and_waiting()
	{
		GameScene s = new_game("world");
		Partyclass p = world(s).party;
		Assert.Equal("walk view", key_state(s));
		send(s, "right");
		Assert.Equal(138, p.posx);
		send(s, "d", "right");
		Assert.Equal(139, p.posx);   // the door in the wall stops the party
		// Running west from 139 stops at 135, the teleport point, instead of at a wall.
		send(s, "shift+left");
		s.RunFrames(10);
		Assert.Equal(135, p.posx);   // running stops on the teleport point
		int time = p.totalgametime;
		send(s, "space");
		// A single space passes exactly one unit of game time.
		Assert.Equal(time + 1, p.totalgametime);
	}

	[Fact]
	public void zoom_and_whole_map_view()
	{
		GameScene s = new_game("world");
		send(s, "z");
		// The zoom set by "z" survives a visit to the whole map view.
		Assert.Equal(5f, camsize(s));
		send(s, "m");
		s.RunFrames(20);
		Assert.Equal("map view", key_state(s));
		send(s, "escape");
		s.RunFrames(20);
		Assert.Equal("walk view", key_state(s));
		Assert.Equal(5f, camsize(s));
	}

	[Fact]
	public void look_mode_reads_a_sign_and_search_takes_a_find()
	{
		GameScene s = new_game("world");
		// From 137,73, three steps west and one up put the party at 134,74, beside the sign at
		// 134,75. The first "l" finds the sign and the second reads it.
		send(s, "left", "left", "left", "up");
		Assert.Contains("YOU SEE A SIGN", s.Send("l"));
		Assert.Contains("THIEVES WILL BE HANGED!", s.Send("l"));
		send(s, "right", "right", "right");
		Assert.Contains("You notice something", s.Send("right"));   // next to the find
		// Two "l" presses take the find, open the loot overlay and record the find as looted on
		// map 0.
		send(s, "l", "l");
		Assert.Equal("inv loot overlay view", key_state(s));
		Assert.True(world(s).party.have_I_looted_a_rdmfind_here(0, 139, 75));
	}

	[Fact]
	public void teleport_point_leads_to_the_shelter_and_back()
	{
		GameScene s = new_game("world");
		Partyclass p = world(s).party;
		// Two steps west reach the teleport point at 135,73. "e" uses it, and the empty send lets
		// a frame pass before the check of map 2 at x 100.
		send(s, "left", "left", "e", "");
		Assert.Equal(2, p.currentmap);
		Assert.Equal(100, p.posx);
		Assert.Equal("walk view", key_state(s));
		send(s, "e", "");
		Assert.Equal(0, p.currentmap);
		Assert.Equal(135, p.posx);
	}

	[Fact]
	public void locked_door_refuses_and_chest_gives_loot()
	{
		GameScene s = new_game("world");
		// Two steps east reach 139,73, beside the locked door at 140,73, where opening fails.
		send(s, "right", "right", "o");
		Assert.Contains("You failed to pick the lock", message(s));
		// Back at 137 and one step down, the party stands at 137,72, and both chests lie
		// diagonally, so "o" asks which one to open.
		send(s, "left", "left", "down", "o");
		Assert.Equal("multichoice view", key_state(s));
		s.Send("click WorldInput.multichoiceBtn_clicked 5");   // south-west: the chest at 136,71
		Assert.Equal("inv loot overlay view", key_state(s));
		Assert.True(world(s).party.have_I_looted_a_chest_here(0, 136, 71));
	}

	[Fact]
	public void using_a_mana_pool()
	{
		GameScene s = new_game("world");
		WorldInput w = world(s);
		// Five steps west put the party at 132,73, beside the mana pool at 131,73.
		send(s, "left", "left", "left", "left", "left");
		w.players[5].plsp = 0;
		Assert.Contains("MANA POOL", s.Send("u"));
		Assert.Equal(w.players[5].plspmax, w.players[5].plsp);
	}

	[Fact]
	public void using_a_tile_picked_from_the_list_then_walking_on()
	{
		GameScene s = new_game("world");
		send(s, "left", "left", "left", "left", "left", "down", "u");   // between the mana pool and the altar
		Assert.Equal("multichoice view", key_state(s));
		Assert.Contains("MANA POOL", s.Send("click WorldInput.multichoiceBtn_clicked 7"));   // north-west
		// One step east to 133 shows that walking works again after the choice.
		send(s, "right");
		Assert.Equal(133, world(s).party.posx);
	}

	[Fact]
	public void a_monument_is_found_and_invoked()
	{
		GameScene s = new_game("world");
		WorldInput w = world(s);
		w.enter_tilemap_as_load(0, 49, 41, true, false);   // next to the monument of Bracya's snowy mountains
		s.RunFrames(3);
		Assert.Contains("A STRANGE MONUMENT", s.Send("l"));
		Assert.Contains("these monuments are part of powerful rituals", s.Send("l"));   // the party's druid
		w.party.register_new_quest_and_timestamp(39);   // the geomancers' blessings
		int speed = w.players[0].plbasespeed;
		send(s, "l", "l");
		Assert.Equal(speed + 5, w.players[0].plbasespeed);   // monument 6's blessing
	}

	[Fact]
	public void resting_heals_the_party()
	{
		GameScene s = new_game("world");
		WorldInput w = world(s);
		w.players[0].plhp = 10;
		w.players[5].plsp = 0;
		send(s, "r");
		Assert.Equal("rest options", key_state(s));
		// Rest choice 3 is picked and "r" starts the rest. The 600 frames let it run until the
		// walk view returns.
		send(s, "click WorldInput.RestChoice_clicked 3", "r");
		s.RunFrames(600);
		Assert.Equal("walk view", key_state(s));
		Assert.Equal(w.players[0].plhpmax, w.players[0].plhp);
		Assert.Equal(w.players[5].plspmax, w.players[5].plsp);
	}

	[Fact]
	public void casting_heal_and_light_on_the_map()
	{
		GameScene s = new_game("world");
		WorldInput w = world(s);
		w.players[0].plhp = 20;
		send(s, "c", "click WorldInput.MapSpellClicked 500");   // player 6's minor healing
		Assert.Equal("map cast target", key_state(s));
		send(s, "1");
		Assert.True(w.players[0].plhp > 20);
		Assert.Equal("walk view", key_state(s));

		// Raising spell 13 by five levels moves the light spell to the top of the map spell list.
		w.players[5].increase_spelllevel(13, 5);
		send(s, "c", "click WorldInput.MapSpellClicked 500");   // light, now first in the list
		Assert.True(w.party.lightspellduration > 0);
		w.players[5].plsp = 0;
		// The message may come with either send, so the two texts are joined before the search.
		Assert.Contains("Not enough mana", s.Send("c") + s.Send("click WorldInput.MapSpellClicked 501"));
	}

	[Fact]
	public void divine_healing_on_the_map_heals_the_party_once()
	{
		GameScene s = new_game("world");
		WorldInput w = world(s);
		w.players[0].increase_skilllevel(17, 1);
		w.players[0].add_to_tracker(17, 1);
		// A maximum of 1000 hit points keeps the heal of 300 from being capped.
		w.players[1].plhpmax = 1000;
		w.players[1].plhp = 10;
		send(s, "c", "click WorldInput.MapSpellClicked 0");   // player 1's divine favour
		Assert.Equal(10 + 300, w.players[1].plhp);   // one aura at level 16, difficulty 3
	}

	[Fact]
	public void quest_log_tabs_and_back()
	{
		GameScene s = new_game("world");
		send(s, "q");
		Assert.Equal("log quests view", key_state(s));
		send(s, "m");
		Assert.Equal("log maps view", key_state(s));
		send(s, "escape");
		Assert.Equal("walk view", key_state(s));
	}

	[Fact]
	public void world_options_save_warp_and_a_random_dungeon()
	{
		GameScene s = new_game("world");
		WorldInput w = world(s);
		Partyclass p = w.party;
		send(s, "right", "escape");
		Assert.Equal("map options cover", key_state(s));
		// The file is deleted first, so its existence afterward proves this save wrote it.
		File.Delete(Path.Combine(UnityEngine.Application.persistentDataPath, "savegame_slot_0.xml"));
		send(s, "click WorldInput.save_Btn_clicked");
		Assert.True(File.Exists(Path.Combine(UnityEngine.Application.persistentDataPath, "savegame_slot_0.xml")));

		// Fulfilling these three quests makes warping to monument 6 possible, and the warp lands
		// at 48,41.
		p.update_quest_as_fulfilled(32, true);
		p.update_quest_as_fulfilled(36, true);   // the druids' power: warp to invoked monuments
		p.update_quest_as_fulfilled(45, true);   // monument 6, in Bracya's snowy mountains
		send(s, "escape", "escape", "click WorldInput.warpBtn_clicked", "click WorldInput.WarpPowerC_warpnow");
		Assert.Equal(48, p.posx);
		Assert.Equal(41, p.posy);

		w.enter_tilemap_as_load(0, 56, 131, true, false);   // the orc hideout's entrance
		// The empty sends let the map load before and after "e". The orc hideout is map 8, and
		// entering it stores a random map under that key.
		send(s, "", "e", "", "");
		Assert.Equal(8, p.currentmap);
		Assert.True(p.randommaps_saved.ContainsKey(8));
		// Leaving returns the party to map 0 at the entrance, x 56.
		send(s, "e", "");
		Assert.Equal(0, p.currentmap);
		Assert.Equal(56, p.posx);
	}

	[Fact]
	public void a_monster_group_next_to_the_party_starts_a_fight()
	{
		GameScene s = new_game("world");
		WorldInput w = world(s);
		add_monstergroup(w, "few rats", w.party.posx - 1, w.party.posy);
		send(s, "space");
		s.RunFrames(15);
		Assert.Equal("fight intro view", key_state(s));
	}

	// ---- rules ----

	[Fact]
	public void walkability_and_collision()
	{
		GameScene s = new_game("world");
		WorldInput w = world(s);
		Partyclass p = w.party;
		Assert.True(w.movementpossible(new Int2(138, 73)));
		Assert.False(w.movementpossible(new Int2(137, 73)));    // the party's own place
		Assert.False(w.movementpossible(new Int2(140, 70)));    // wall
		Assert.False(w.movementpossible(new Int2(131, 73)));    // mana pool
		Assert.False(w.movementpossible(new Int2(140, 73)));    // locked door
		p.record_a_door_being_unlocked(0, 140, 73);
		Assert.True(w.movementpossible(new Int2(140, 73)));
		Assert.False(w.movementpossible(new Int2(140, 76)));    // secret passage not found yet
		p.record_a_secret_being_revealed(0, 140, 76);
		Assert.True(w.movementpossible(new Int2(140, 76)));
		// A monster group on a tile blocks it.
		add_monstergroup(w, "few rats", 120, 73);
		Assert.False(w.movementpossible(new Int2(120, 73)));
	}

	[Fact]
	public void walls_hide_what_lies_behind_and_seen_tiles_are_known()
	{
		GameScene s = new_game("world");
		WorldInput w = world(s);
		// A tile beside the party is visible and known, while 142,70 behind the wall is neither.
		Assert.True(w.LOS_script.is_this_tile_visible(new Int2(138, 73)));
		Assert.False(w.LOS_script.is_this_tile_visible(new Int2(142, 70)));
		Assert.True(w.party.maptile_known(0, 138, 73));
		Assert.False(w.party.maptile_known(0, 142, 70));
		Assert.Equal(1, Tile.GetTile(new Int2(142, 70), 13).tile);   // veiled
	}

	[Fact]
	public void lever_conditions_and_reversal()
	{
		GameScene s = new_game("world");
		WorldInput w = world(s);
		Partyclass p = w.party;
		w.enter_tilemap_as_load(90, 193, 187, true, false);   // lever 15: needs quests 157, 159... open first
		s.RunFrames(3);
		send(s, "u");
		// Quest 156 stays unknown, so this lever did nothing while its conditions were not met.
		Assert.Equal("unknown", p.what_is_queststatus(156));

		w.enter_tilemap_as_load(72, 190, 59, true, false);   // next to the skull lever 1 of the ruined tower
		s.RunFrames(3);
		send(s, "u");
		// Pulling the skull lever opens quests 66 and 75, and using it again sets 66 back to
		// unknown.
		Assert.Equal("open", p.what_is_queststatus(66));
		Assert.Equal("open", p.what_is_queststatus(75));   // the lever's toggled quest
		w.UseBtn_clicked();   // reversable: back
		Assert.Equal("unknown", p.what_is_queststatus(66));

		w.enter_tilemap_as_load(72, 151, 127, true, false);   // next to lever 10, one-way
		s.RunFrames(3);
		send(s, "u", "space");
		// The one-way lever opens quest 188.
		Assert.Equal("open", p.what_is_queststatus(188));
		Assert.False(w.UseBtn.activeSelf);   // not offered again
	}

	[Fact]
	public void once_only_and_daily_reset_tiles()
	{
		GameScene s = new_game("world");
		WorldInput w = world(s);
		send(s, "left", "left", "left", "left", "left");   // at the mana pool, used once a day
		// Two uses in a row leave the pool drained. Adding 241 to the game time passes the daily
		// reset, and the mana returns.
		w.UseBtn_clicked();
		w.UseBtn_clicked();
		Assert.Contains("DRAINED", message(s));
		w.party.totalgametime += 241;
		w.UseBtn_clicked();
		Assert.Contains("YOUR MANA RETURNS", message(s));
		send(s, "down", "down");   // at the altar, used once only
		w.UseBtn_clicked();
		// The altar, used once, stays spent even after 1000 more units of game time.
		w.party.totalgametime += 1000;
		w.UseBtn_clicked();
		Assert.Contains("SPENT", message(s));
	}

	[Fact]
	public void monsters_nearby_break_off_a_rest()
	{
		GameScene s = new_game("world");
		WorldInput w = world(s);
		// The group stands three tiles east of the party, close enough to break off the rest.
		add_monstergroup(w, "few rats", w.party.posx + 3, w.party.posy);
		int time = w.party.totalgametime;
		send(s, "r", "click WorldInput.RestChoice_clicked 5", "r");   // rest for 60 turns
		s.RunFrames(80);
		Assert.False(w.in_rest_mode);
		// Fewer than 60 units of time passed, so the rest ended early.
		Assert.True(w.party.totalgametime - time < 60);
	}

	[Fact]
	public void zooming_in_on_the_whole_map_view()
	{
		GameScene s = new_game("world");
		send(s, "m");
		s.RunFrames(20);
		Assert.Equal("map view", key_state(s));
		float size = camsize(s);
		s.Send("click WorldInput.more_zoomin_mapmode");
		s.RunFrames(20);
		// One zoom-in step scales the camera size by 0.9, compared to three decimal places.
		Assert.Equal(size * 0.9f, camsize(s), 3);
	}

	[Fact]
	public void the_second_monument_blesses_on_an_alternate_map()
	{
		GameScene s = new_game("world");
		WorldInput w = world(s);
		// Map 67 has a different monument tile, so the tile and its trigger are set by hand to
		// match map 0's look key.
		w.enter_tilemap_as_load(67, 29, 196, true, false);
		s.RunFrames(3);
		Tile.SetTile(new Int2(28, 196), 10, 10, 30);   // a monument with look key 11, as on map 0
		Tile.SetTrigger(new Int2(28, 196), 10, 11);
		w.party.register_new_quest_and_timestamp(39);
		int paral = w.players[0].plbaseresparal;
		send(s, "l", "l");
		Assert.Equal(paral + 5, w.players[0].plbaseresparal);   // monument 7's blessing
	}

	[Fact]
	public void entering_the_north_valley_rewards_its_done_quests()
	{
		GameScene s = new_game("world");
		WorldInput w = world(s);
		Partyclass p = w.party;
		p.update_quest_as_fulfilled(175, true);   // done, not yet rewarded: the valley's entry rewards them
		p.update_quest_as_fulfilled(176, true);
		// Map 81 is entered with -1 coordinates, and the entry alone turns both fulfilled quests
		// into rewarded ones.
		w.enter_tilemap_as_load(81, -1, -1, true, false);
		Assert.Equal("rewarded", p.what_is_queststatus(175));
		Assert.Equal("rewarded", p.what_is_queststatus(176));
	}

	[Fact]
	public void clearing_a_maps_traces_keeps_the_notes_of_maps_10_and_100()
	{
		GameScene s = new_game("world");
		Partyclass p = party(s);
		// Map notes are stored in artefactsfound as "mapnote#map#x#y#colour#text".
		p.add_mapnote_to_this_map(1, 5, 5, "red", "gone");
		p.add_mapnote_to_this_map(10, 5, 5, "blue", "kept");
		p.add_mapnote_to_this_map(100, 5, 5, "blue", "kept too");
		// Maps 10 and 100 begin with the digit 1, so keeping their notes shows the clearing
		// matches the whole map number.
		p.clear_any_map_knowledge_or_traces(1, false);
		Assert.DoesNotContain("mapnote#1#5#5#red#gone", p.artefactsfound);
		Assert.Contains("mapnote#10#5#5#blue#kept", p.artefactsfound);
		Assert.Contains("mapnote#100#5#5#blue#kept too", p.artefactsfound);
	}
}
