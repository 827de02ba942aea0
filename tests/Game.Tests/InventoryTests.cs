/*
 * Drives the inventory screen the way a player would: each test starts a new game, sends key names
 * and "click Handler.method arg" strings through send, then checks key_state, the handler's screen
 * texts and buttons, and the party and player fields. The two helpers give a known start: item
 * builds identified items, and fighter_with empties player 0's chosen equipment slots, the
 * inventory and the stash, then carries the given items in order. Positions in the inventory list
 * therefore follow from the order of the items passed and from what earlier steps equipped or
 * returned. The rule tests call Gamedata.calculate_playerstats and the Playerclass experience
 * methods directly instead of going through keys.
 */
using Host;
using SpriteTile;
using Xunit;
using static Play;

// The inventory screen, opened from the world map of a new game (default party; player 0 is a fighter),
// from a chest at 136,71 next to the start and from a fight's end.
public class InventoryTests
{
	/// <summary>
	/// The asserts read this handler's text fields, buttons and loot list.
	/// </summary>
	static InventoryScreenHandler inv(GameScene s) { return s.Get<InventoryScreenHandler>(); }

	// a plain identified item of that item type (ids: data ItemReferencer blocks)
	static Itemclass item(GameScene s, int id, string itemclass)
	{
		// Only the id and the item type vary between calls; every other loot argument is held
		// fixed, so items of one id compare alike across tests.
		return s.Get<ItemCreator>().give_identified_item(new Lootclass(id, itemclass, "any", "<blank>", "<blank>", "<blank>", "all", 0, 1000000));
	}

	// empties the inventory, the stash and the given equipment slots of player 0, then carries the items
	static Playerclass fighter_with(GameScene s, int[] free_slots, params Itemclass[] items)
	{
		Playerclass p0 = player(s, 0);
		// A slot is emptied by putting in a fresh Itemclass and marking the tracker "free";
		// equipping then finds it open instead of swapping out the default gear.
		foreach (int slot in free_slots) {
			p0.playerequipment[slot] = new Itemclass();
			p0.playerequipmenttracker[slot] = "free";
		}
		party(s).partyinvitems.Clear();
		party(s).partystashitems.Clear();
		// Added in the order given, so "invstash_click 1" picks the first item that is still
		// carried.
		party(s).partyinvitems.AddRange(items);
		return p0;
	}

	[Fact]
	public void a_players_inventory_opens_from_the_map_switches_players_and_tabs_and_closes()
	{
		GameScene s = new_game("inventory");
		// Digit keys open a player's sheet counting from 1: "2" shows player(s, 1).
		send(s, "2");
		Assert.Equal("inv char view", key_state(s));
		Assert.StartsWith(player(s, 1).playername, text(inv(s).Char_classtext));
		send(s, "3");
		Assert.StartsWith(player(s, 2).playername, text(inv(s).Char_classtext));
		send(s, "k");
		Assert.Equal("inv attack view", key_state(s));
		send(s, "s");
		Assert.Equal("inv resist view", key_state(s));
		send(s, "a");
		Assert.Equal("inv skill view", key_state(s));
		send(s, "w");
		Assert.Equal("inv weapon view", key_state(s));
		send(s, "s", "escape");
		Assert.Equal("walk view", key_state(s));
	}

	[Fact]
	public void equip_remove_and_swap_weapons_recompute_the_stats()
	{
		GameScene s = new_game("inventory");
		Itemclass armor = item(s, 181, "armor"), dagger = item(s, 0, "1h blade"), sword = item(s, 6, "1h blade");
		Playerclass p0 = fighter_with(s, new[] { 3, 4, 5 }, armor, dagger, sword);
		// Without this skill level the "w" swap-weapon steps below would not place the sword.
		p0.plskilllevels[36] = 5;   // the weapon swap skill
		send(s, "1");
		// Read after the screen opens, so the baseline already holds whatever the default
		// equipment gives.
		int ac = p0.plAC_slice;
		send(s, "click InventoryScreenHandler.invstash_click 1", "e");
		Assert.Same(armor, p0.playerequipment[4]);
		Assert.Equal(ac + armor.AC_slice, p0.plAC_slice);
		send(s, "click InventoryScreenHandler.equipmentslot_clicked 4", "r");
		Assert.Equal("free", p0.playerequipmenttracker[4]);
		Assert.Equal(ac, p0.plAC_slice);
		// A removed item goes to the end of the list: it now reads dagger, sword, armor, which is
		// why position 1 is the dagger next.
		Assert.Contains(armor, party(s).partyinvitems);
		send(s, "click InventoryScreenHandler.invstash_click 1", "e");   // the dagger in the main hand
		// With the dagger equipped the sword has moved up to position 1.
		send(s, "click InventoryScreenHandler.invstash_click 1", "w");   // the sword as the swap weapon
		Assert.Same(dagger, p0.playerequipment[3]);
		Assert.Same(sword, p0.playerequipment[5]);
		// Main hand (slot 3) selected, then "w" trades it with the swap slot (5).
		send(s, "click InventoryScreenHandler.equipmentslot_clicked 3", "w");
		Assert.Same(sword, p0.playerequipment[3]);
		Assert.Same(dagger, p0.playerequipment[5]);
	}

	[Fact]
	public void items_move_between_inventory_and_stash_and_compare_with_the_equipped_one()
	{
		GameScene s = new_game("inventory");
		Itemclass padded = item(s, 181, "armor"), leather = item(s, 182, "armor");
		fighter_with(s, new[] { 4 }, padded, leather);
		// The padded armor goes into slot 4, then the leather armor, now first, is compared
		// against it.
		send(s, "1", "click InventoryScreenHandler.invstash_click 1", "e", "click InventoryScreenHandler.invstash_click 1", "c");
		Assert.Equal("inv compare", key_state(s));
		Assert.Equal("INVENTORY", text(inv(s).CompareLeftHeader));
		send(s, "escape", "click InventoryScreenHandler.invstash_click 1", "m");
		Assert.Empty(party(s).partyinvitems);
		Assert.Same(leather, party(s).partystashitems[0]);
		// "." switches the shown list to the stash, so the same click and "m" move the item back
		// the other way.
		send(s, ".", "click InventoryScreenHandler.invstash_click 1", "m");
		Assert.Equal("stash", party(s).invorstashshown);
		Assert.Empty(party(s).partystashitems);
		Assert.Same(leather, party(s).partyinvitems[0]);
		send(s, "click InventoryScreenHandler.sort_invstash_clicked", "click InventoryScreenHandler.primary_sort_selected 1", "click InventoryScreenHandler.SortNow_clicked");
		Assert.Equal("inv char view", key_state(s));   // sorting returns to the screen it came from
	}

	[Fact]
	public void a_player_with_the_experience_levels_up()
	{
		GameScene s = new_game("inventory");
		Playerclass p0 = player(s, 0);
		// Exactly the experience needed gives one pending level-up without spending it; "u" on the
		// sheet spends it.
		p0.gain_exp(p0.plexpfornextlevel, s.Get<SaveLoadScript>().what_is_difficulty(), false);
		int hp = p0.plhpmax, tp = p0.plleveluppoints;
		send(s, "1", "u");
		Assert.Equal("inv levelup", key_state(s));
		Assert.Equal(2, p0.pllevel);
		Assert.Equal(0, p0.pllevelups);
		Assert.True(p0.plhpmax > hp);
		Assert.True(p0.plleveluppoints > tp);
		Assert.EndsWith("HAS ADVANCED A LEVEL!", text(inv(s).LevelUpHeaderText));
		// A second "u" finds no pending level-up and leaves the level at 2.
		send(s, "escape", "u");
		Assert.Equal("inv char view", key_state(s));
		Assert.Equal(2, p0.pllevel);   // no level-up left
	}

	[Fact]
	public void skill_and_spell_pages_show_groups_slots_and_proficiencies()
	{
		GameScene s = new_game("inventory");
		InventoryScreenHandler i = inv(s);
		send(s, "1", "a");
		Assert.Equal("WEAPON SKILLS", text(i.SkillGroupNameText));
		Assert.Equal("UNARMED", text(i.SpellSkillslot_text[0]));
		// "right" moves to the next skill group and "down" selects within it.
		send(s, "right", "down");
		Assert.Equal("COMBAT SKILLS", text(i.SkillGroupNameText));
		Assert.Equal("DETERMINATION", text(i.SkillNarrativeNameText));
		Assert.Contains("class cap", text(i.RaiseSkillCurrentText));
		send(s, "p");
		Assert.Equal("inv spell view", key_state(s));
		Assert.Equal("PROTECTION", text(i.SpellGroupNameText));
		Assert.Equal("RESIST\nEVIL", text(i.SpellSkillslot_text[0]));
		send(s, "right");
		Assert.Equal("PARTY PROTECTION", text(i.SpellGroupNameText));
	}

	[Fact]
	public void quick_actions_are_chosen_per_player()
	{
		GameScene s = new_game("inventory");
		InventoryScreenHandler i = inv(s);
		send(s, "1", "a", "q");
		Assert.Equal("inv QA view", key_state(s));
		// The first line of the choice text is the action's name, which becomes the slot's
		// actionname.
		string first_choice = text(i.QAChoiceNameText[0]).Split('\n')[0];
		// Choice 0 is picked, then quick-action slot 2 receives it.
		send(s, "click InventoryScreenHandler.SpellSkill_QA_choice_click 0", "click InventoryScreenHandler.QAslot_clicked 2");
		Assert.Equal(first_choice, player(s, 0).plquickactions[2].actionname);
		send(s, "2");
		Assert.StartsWith(player(s, 1).playername.ToUpper() + "'S", text(i.QADetailsHeader));
		send(s, "escape");
		Assert.Equal("inv skill view", key_state(s));
	}

	[Fact]
	public void chest_loot_goes_to_inventory_or_stash_and_leaving_it_warns()
	{
		GameScene s = new_game("inventory");
		Partyclass p = party(s);
		InventoryScreenHandler i = inv(s);
		// Steps onto the chest next to the start and opens it by its multiple-choice option 5.
		send(s, "down", "o", "click WorldInput.multichoiceBtn_clicked 5");   // the chest at 136,71
		Assert.Equal("inv loot overlay view", key_state(s));
		send(s, "s");
		Assert.Equal("inv loot view", key_state(s));
		// Counts before taking, so the final check holds whatever the default party carries.
		int loot = i.lootitems.Count, carried = p.partyinvitems.Count, stashed = p.partystashitems.Count;
		Assert.Equal(3, loot);
		// One loot item taken with "i" to the inventory, another with "h" to the stash.
		send(s, "click InventoryScreenHandler.lootslot_clicked 1", "i", "click InventoryScreenHandler.lootslot_clicked 1", "h");
		Assert.Equal(carried + 1, p.partyinvitems.Count);
		Assert.Equal(stashed + 1, p.partystashitems.Count);
		send(s, "escape");
		Assert.Equal("inv loot warning view", key_state(s));
		// The third item must also end up carried or stashed: 3 loot plus the earlier counts
		// equals the new total.
		send(s, "r", "t");
		Assert.Empty(i.lootitems);
		Assert.Equal(carried + stashed + loot, p.partyinvitems.Count + p.partystashitems.Count);
		send(s, "escape");
		Assert.Equal("walk view", key_state(s));
	}

	[Fact]
	public void in_a_fight_equipment_changes_are_refused_and_the_loot_comes_after()
	{
		GameScene s = new_game("inventory");
		Partyclass p = party(s);
		// A monster group is one entry at the same index in every parallel mgr list, placed one
		// tile west of the party.
		p.mgrTypename.Add("few rats"); p.mgrposx.Add(p.posx - 1); p.mgrposy.Add(p.posy); p.mgrspottedparty.Add(false);
		p.mgrspotted_by_party.Add(false); p.mgrspawneroriginID.Add(0); p.mgrspawnermapID.Add(p.currentmap);
		s.Get<WorldInput>().draw_monstergroup(p.mgrposx.Count - 1);
		send(s, "space");
		s.RunFrames(15);
		send(s, "c");
		// Bounded at 40 tries so a fight that never hands over control fails the assert instead of
		// hanging.
		for (int n = 0; n < 40 && key_state(s) != "inv char view"; n++) send(s, "i");   // "i" stops the auto mode, then opens the inventory
		Assert.Equal("inv char view", key_state(s));
		Playerclass acting = player(s, s.Get<FightSceneManagement>().playeracting);
		// The first filled slot of whoever acts, so the refusal is tried on a real item.
		int slot = acting.playerequipmenttracker.IndexOf("filled");
		send(s, "click InventoryScreenHandler.equipmentslot_clicked " + slot, "r");
		Assert.Equal("filled", acting.playerequipmenttracker[slot]);
		Assert.Contains("YOU CANNOT CHANGE YOUR EQUIPMENT DURING A FIGHT", text(inv(s).ItemNarrativeText));
		send(s, "escape");
		Assert.Equal("fightturn view", key_state(s));
		send(s, "shift+q");
		// Frames run in steps until the result screen appears or 60 rounds pass.
		for (int n = 0; n < 60 && key_state(s) != "fight result view"; n++) s.RunFrames(20);
		send(s, "g");
		for (int n = 0; n < 10 && key_state(s) != "inv loot view"; n++) s.RunFrames(10);
		Assert.Equal("inv loot view", key_state(s));
		// An item is added so leaving the loot screen raises the warning.
		inv(s).lootitems.Add(item(s, 0, "1h blade"));
		send(s, "escape");
		Assert.Equal("inv loot warning view", key_state(s));
		send(s, "l", "");
		Assert.Equal("walk view", key_state(s));
	}

	// ---- rules ----

	[Fact]
	public void equip_slot_and_class_rules()
	{
		GameScene s = new_game("inventory");
		InventoryScreenHandler i = inv(s);
		Itemclass ring1 = item(s, 331, "ring"), ring2 = item(s, 332, "ring"), shield = item(s, 149, "shield"), maul = item(s, 76, "2h blunt");
		Itemclass mage_insignia = item(s, 371, "insignia"), titan_plate = item(s, 208, "armor");
		// Slots 3, 5, 9 and 11 are emptied so the rings, shield and maul each find a free slot.
		Playerclass p0 = fighter_with(s, new[] { 3, 5, 9, 11 }, ring1, ring2, shield, maul, mage_insignia, titan_plate);
		p0.playerfeats.Clear();
		send(s, "1", "click InventoryScreenHandler.invstash_click 1", "e", "click InventoryScreenHandler.invstash_click 1", "e");
		Assert.Same(ring1, p0.playerequipment[9]);   // a second ring goes to the other hand
		Assert.Same(ring2, p0.playerequipment[11]);
		send(s, "click InventoryScreenHandler.invstash_click 1", "e");
		Assert.Same(shield, p0.playerequipment[5]);
		// Enough strength for the maul, so only the hand rule decides what happens to the shield.
		p0.plbaseSTR = 30;
		send(s, "click InventoryScreenHandler.invstash_click 1", "e");   // a two-handed weapon sends the shield back
		Assert.Same(maul, p0.playerequipment[3]);
		Assert.Equal("free", p0.playerequipmenttracker[5]);
		Assert.Contains(shield, party(s).partyinvitems);
		// Rings, shield and maul are gone and the shield came back at the end: the list now reads
		// insignia, titan plate, shield.
		send(s, "click InventoryScreenHandler.invstash_click 1");   // a mage's insignia is not for a fighter
		Assert.False(i.EquipBtn.activeSelf);
		Assert.True(i.SeeClassBtn.activeSelf);
		p0.plbaseSTR = 5;
		// Removing the maul appends it, so position 2 is still the titan plate, tried with 5
		// strength.
		send(s, "click InventoryScreenHandler.equipmentslot_clicked 3", "r", "click InventoryScreenHandler.invstash_click 2");
		Assert.False(i.EquipBtn.activeSelf);   // the titan plate needs more strength
		Assert.Equal("LACK STR", text(i.ItemPossibleText));
	}

	[Fact]
	public void stats_are_recomputed_from_the_equipment()
	{
		GameScene s = new_game("inventory");
		Gamedata data = s.Get<Gamedata>();
		Itemclass plate = item(s, 195, "armor"), ring = item(s, 331, "ring");
		// All twelve slots emptied, so the stats come from the base values and the armor alone.
		Playerclass p0 = fighter_with(s, new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 });
		// Strength exactly at the armor's requirement: its full speed malus applies.
		p0.plbaseSTR = plate.str_req;
		data.calculate_playerstats(0, false);
		int ac = p0.plAC_slice, speed = p0.plrealspeed;
		p0.playerequipment[4] = plate;
		p0.playerequipmenttracker[4] = "filled";
		data.calculate_playerstats(0, false);
		Assert.Equal(ac + plate.AC_slice, p0.plAC_slice);
		Assert.Equal(speed - plate.speed_malus, p0.plrealspeed);
		// The ring doubles the real strength, e.g. a requirement of 10 gives 20, which removes the
		// malus.
		ring.str_plus = plate.str_req;
		p0.playerequipment[9] = ring;
		p0.playerequipmenttracker[9] = "filled";
		data.calculate_playerstats(0, false);
		Assert.Equal(2 * plate.str_req, p0.plrealSTR);
		Assert.Equal(speed, p0.plrealspeed);   // twice the strength needed takes the weight off
		p0.playerequipmenttracker[9] = "free";
		// Two below the requirement, with the ring unworn, costs more speed than the malus alone.
		p0.plbaseSTR = plate.str_req - 2;
		data.calculate_playerstats(0, false);
		Assert.True(p0.plrealspeed < speed - plate.speed_malus);   // too heavy: slower still
	}

	[Fact]
	public void level_up_thresholds()
	{
		GameScene s = new_game("inventory");
		Playerclass p0 = player(s, 0);
		int need = p0.plexpfornextlevel;
		// The computed need for level 1 at difficulty 3 matches the stored threshold.
		Assert.Equal(need, p0.manual_calc_exp_needed(p0.plclass, 1, 0, 3));
		p0.gain_exp(need - 1, 3, false);
		Assert.Equal(0, p0.pllevelups);
		p0.gain_exp(1, 3, false);
		Assert.Equal(1, p0.pllevelups);
		Assert.Equal(p0.what_exp_needed_for_next_level(0, 3), p0.plexpfornextlevel);
		Assert.True(p0.manual_calc_exp_needed(p0.plclass, 10, 0, 3) > need);
		// Difficulty 6 is two steps above 4, so 20% more, e.g. a need of 1000 becomes 1200;
		// integer division drops any fraction.
		Assert.Equal(need * 120 / 100, p0.manual_calc_exp_needed(p0.plclass, 1, 0, 6));   // +10% a difficulty step above 4
		// The Int2's x holds the levels gained, capped at two however large the gain.
		Int2 gained = p0.gain_exp(1000000, 3, true);   // one big gain brings two levels at most
		Assert.Equal(2, gained.x);
	}
}
