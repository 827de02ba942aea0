/*
 * Pages a 16-slot window over the party's inventory or stash list, marks items that fail an equip
 * check with red frames, and switches the item screen between character, shop, loot, enhancer,
 * dim_trader and dim_taker handling when a player is picked. The string fields displaymode,
 * subdisplaymode_stats, shop_or_loot_mode and party.invorstashshown decide which branch each
 * redraw takes, so callers set them before calling the update methods. initiate_my_stuff caches
 * the data components and builds the lookup tables the other methods read. The sorting view saves
 * the scene's key state on entry and restores it on exit, and Update polls a timer that
 * clear_popup cancels.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using SpriteTile;

public partial class InventoryScreenHandler : ManagersThatResizeStuff {


	/// <summary>
	/// Positions are 1-based, so an empty list keeps 1. Example: with 16 items and inv_firstshowing
	/// at 17 (after items were removed), 17 &gt; 16 resets the view to the first page instead of
	/// leaving a window that starts past the end.
	/// </summary>
	void check_invstashstart_is_valid () {
		if (inv_firstshowing > party.partyinvitems.Count) {
			inv_firstshowing = 1;
		}
		if (stash_firstshowing > party.partystashitems.Count) {
			stash_firstshowing = 1;
		}
	}


	/// <summary>
	/// The page window covers positions first to first+15, which is 16 items and matches the 16
	/// slots drawn by update_invstash_itemdisplay.
	/// </summary>
	void update_invstash_pagedisplay () {
		if (party.invorstashshown.Equals ("inv")) {
			InvViewBtn.GetComponent <Image> ().color = Color.cyan;
			StashViewBtn.GetComponent <Image> ().color = Color.white;
		} else {
			InvViewBtn.GetComponent <Image> ().color = Color.white;
			StashViewBtn.GetComponent <Image> ().color = Color.cyan;
		}


		// nonemsg is only the fallback; it is replaced by the range text whenever the shown list
		// has items.
		string nonemsg;
		int thismanycarried;
		int thisfirstshowing;
		if (party.invorstashshown.Equals ("inv")) {
			nonemsg = "NO INVENTORY ITEMS";
			thismanycarried = party.partyinvitems.Count;
			thisfirstshowing = inv_firstshowing;
		} else {
			nonemsg = "NO STASH ITEMS";
			thismanycarried = party.partystashitems.Count;
			thisfirstshowing = stash_firstshowing;
		}
			
		// Forward buttons appear only if items exist beyond the last visible position. Example: 40
		// items with first=17 gives 40 > 32, so plus and end are shown; 20 items with first=17
		// gives 20 > 32 false, so both are hidden.
		if (thismanycarried > (thisfirstshowing + 15)) {
			PartyItemsPlusBtn.SetActive (true);
			PartyItemsEndBtn.SetActive (true);
		} else {
			PartyItemsPlusBtn.SetActive (false);
			PartyItemsEndBtn.SetActive (false);
		}

		// Back is offered on any page after the first, because only position 1 has nothing before
		// it.
		if (thisfirstshowing > 1) {
			PartyItemsMinusBtn.SetActive (true);
		} else {
			PartyItemsMinusBtn.SetActive (false);
		}


		// Example: 20 items with first=17 gives lastitemnum = min(20, 32) = 20 and the text "ITEMS
		// 17-20 OF 20". With 0 items the text stays "NO INVENTORY ITEMS" or "NO STASH ITEMS".
		if (thisfirstshowing > 0 & thismanycarried > 0) {
			int lastitemnum = Mathf.Min (thismanycarried, (thisfirstshowing + 15));
			nonemsg = "ITEMS " + thisfirstshowing + "-" + lastitemnum + " OF " + thismanycarried;
		}
		PartyItemsText.GetComponent <Text> ().text = string.Empty + nonemsg;

	}



	/// <summary>
	/// Any value other than "inv" counts as the stash view, so the toggle always lands on one of
	/// the two.
	/// </summary>
	public void inv_vs_stash_toggle () {
		if (party.invorstashshown.Equals ("inv")) {
			stashBtnClick ();
		} else {
			inventoryBtnClick ();
		}
	}



	/// <summary>
	/// The mode must be set and the window reset to 1 before the two redraws, because both read
	/// party.invorstashshown and the first-showing index. Switching views always starts at the top
	/// of the list.
	/// </summary>
	public void inventoryBtnClick () {
		Music_mgr.play_turnpage_sound ();
		clear_all_possible_item_highlights ();
		party.invorstashshown = "inv";


		inv_firstshowing = 1;
		update_invstash_pagedisplay ();
		update_invstash_itemdisplay ();
	}

	/// <summary>
	/// Mirror of inventoryBtnClick for the stash; only the stash page index is reset, so the
	/// inventory position is left untouched.
	/// </summary>
	public void stashBtnClick () {
		Music_mgr.play_turnpage_sound ();
		clear_all_possible_item_highlights ();
		party.invorstashshown = "stash";

		stash_firstshowing = 1;
		update_invstash_pagedisplay ();
		update_invstash_itemdisplay ();
	}




	/// <summary>
	/// In shop mode the shop-side item display is also cleared and gold refreshed, so the shop
	/// panel does not keep showing an item picked earlier.
	/// </summary>
	void clear_highlights_invstashitems () {
		if (shop_or_loot_mode.Equals ("shop")) {
			update_partygold_and_clear_shopitemdisplay ();
		}
		clear_item_narrative ();
		ItemButtonPanel.SetActive (false);
	}

	void clear_highlights_equipment () {
		if (shop_or_loot_mode.Equals ("shop")) {
			update_partygold_and_clear_shopitemdisplay ();
		}
		clear_item_narrative ();
		ItemButtonPanel.SetActive (false);
	}

	/// <summary>
	/// Each loot button is hidden together with its keyboard binding through SceneManagement, so a
	/// key cannot trigger an action whose button is gone.
	/// </summary>
	void clear_highlights_loot () {
		clear_item_narrative ();
		LootToInvBtn.SetActive (false);
		SceneMgr.GetComponent<SceneManagement> ().change_key_active ("loot to inv", false);
		LootToStashBtn.SetActive (false);
		SceneMgr.GetComponent<SceneManagement> ().change_key_active ("loot to stash", false);
		CompareLootBtn.SetActive (false);
		SceneMgr.GetComponent<SceneManagement> ().change_key_active ("compare loot", false);

		LootSeeClassBtn.SetActive (false);
		SceneMgr.GetComponent<SceneManagement> ().change_key_active ("w/class info", false);

		LootItemPossibleText.SetActive (false);
	}


	void clear_highlights_dimtaker () {
		update_talentpoints_and_clear_dimtakeritemdisplay ();
		clear_item_narrative ();
		ItemButtonPanel.SetActive (false);
	}

	void clear_highlights_dimtrader () {
		update_partygold_and_clear_dimtraderitemdisplay ();
		clear_item_narrative ();
		ItemButtonPanel.SetActive (false);
	}


	void clear_highlights_shop () {
		if (shop_or_loot_mode.Equals ("shop")) {
			update_partygold_and_clear_shopitemdisplay ();
		}
		clear_item_narrative ();
		ItemButtonPanel.SetActive (false);
	}



	/// <summary>
	/// Slot i shows list position i + first - 1 (0-based index). Example: with first=17, slot 0
	/// shows index 16 and slot 15 shows index 31; slots past the list's end are hidden.
	/// </summary>
	void update_invstash_itemdisplay ()
	{
		//this is for the list of items besides the character in the Inventory view
		clear_highlights_invstashitems ();

		// Runs all 16 slots every time so that slots left over from a longer page are hidden, not
		// just the occupied ones rewritten.
		for (int i = 0; i < 16; i++) {
			if (party.invorstashshown.Equals ("inv")) {
				if (party.partyinvitems.Count > (i + inv_firstshowing - 1)) {
					invstash_slot_pics [i].SetActive (true);
					invstash_slot_pics [i].GetComponent <Image> ().sprite = pic_ref.give_item_pic (party.partyinvitems [i + inv_firstshowing - 1].item_ID);

					// A non-empty reasons list means the selected character cannot equip the item,
					// which is shown as a red frame.
					List <string> reasons = any_reason_this_item_is_not_equippable (party.partyinvitems [i + inv_firstshowing - 1]);
					if (reasons.Count > 0) {
						invstash_frame_pics [i].GetComponent <Image> ().color = Color.red;
					} else {
						invstash_frame_pics [i].GetComponent <Image> ().color = Color.white;
					}
				} else {
					invstash_slot_pics [i].SetActive (false);
					// The frame is reset to white on empty slots so a red frame from the previous
					// page does not remain.
					invstash_frame_pics [i].GetComponent <Image> ().color = Color.white;
				}
			} else {	//then it's in stash view
				if (party.partystashitems.Count > (i + stash_firstshowing - 1)) {
					invstash_slot_pics [i].SetActive (true);
					invstash_slot_pics [i].GetComponent <Image> ().sprite = pic_ref.give_item_pic (party.partystashitems [i + stash_firstshowing - 1].item_ID);

					List <string> reasons = any_reason_this_item_is_not_equippable (party.partystashitems [i + stash_firstshowing - 1]);
					if (reasons.Count > 0) {
						invstash_frame_pics [i].GetComponent <Image> ().color = Color.red;
					} else {
						invstash_frame_pics [i].GetComponent <Image> ().color = Color.white;
					}
				} else {
					invstash_slot_pics [i].SetActive (false);
					invstash_frame_pics [i].GetComponent <Image> ().color = Color.white;
				}
			}
		}		

	}




	/// <summary>
	/// Clearing waiting_on_timer stops Update from firing a pending "return_from_inv" action.
	/// </summary>
	void clear_popup () {
		LoadingPopupPanel.SetActive (false);
		waiting_on_timer = false;
		waiting_timertrigger = 0f;
		waiting_for_what = string.Empty;
	}


	/// <summary>
	/// Shop wins over loot if both flags are true; with neither the mode is "none". The display
	/// mode is forced to character stats before the player change, because
	/// change_player_and_update_display branches on these fields.
	/// </summary>
	public void change_player_and_initiate_stats_view (int newpl, bool shop_here, bool loot_here, bool without_lootintro, bool was_I_in_fight) {

		SceneMgr.GetComponent <SceneManagement> ().set_safety_key_state ();

		am_I_in_fight = was_I_in_fight;

		clear_popup ();
		if (shop_here) {
			shop_or_loot_mode = "shop";
		} else if (loot_here) {
			shop_or_loot_mode = "loot";
		} else {
			shop_or_loot_mode = "none";
		}

		displaymode = "stats";
		subdisplaymode_stats = "char";
		// The page-turn sound plays only when no loot is shown, since the loot path gives its own
		// feedback.
		change_player_and_update_display (newpl, !(loot_here));

		// Loot opens with an intro overlay unless without_lootintro is set; each path ends in its
		// own scene key state.
		if (loot_here) {
			change_display_to_loot ();
			if (!without_lootintro) {
				SceneMgr.GetComponent <SceneManagement> ().set_safety_key_state ();
				display_lootoverlay ();
				SceneMgr.GetComponent <SceneManagement> ().slow_change_key_state ("inv loot overlay view");
			} else {
				SceneMgr.GetComponent <SceneManagement> ().slow_change_key_state ("inv loot view");
			}
		} else {
			SceneMgr.GetComponent <SceneManagement> ().slow_change_key_state ("inv char view");
		}

	}


	public void playerclick_inv (int newpl) {
		change_player_and_update_display (newpl, true);
	}



	/// <summary>
	/// In a single-player run every selection is redirected to player 0, so the other slots cannot
	/// be picked.
	/// </summary>
	void change_player_and_update_display (int newpl, bool playturnpage) {

		if (party.god_singleplayerrun) {
			newpl = 0;
		}

		clear_all_possible_item_highlights ();
		select_player (newpl, playturnpage);

		// Enhancer mode resets the active item to -1 so an item chosen for the previous player is
		// not carried over.
		if (displaymode.Equals ("enhancer")) {

			enhancing_activeplayer = newpl;
			enhancing_activeitem = -1;	//no active item yet
			show_equipment_for_enhancing_choice ();
			show_enhancing_right_side ();

		} else if (shop_or_loot_mode.Equals ("dim_trader")) {

			update_partygold_and_clear_dimtraderitemdisplay ();

		} else if (shop_or_loot_mode.Equals ("dim_taker")) {

			update_talentpoints_and_clear_dimtakeritemdisplay ();

		} else {
			
			// false keeps update_playerdisplay from playing a second page sound, since
			// select_player has already handled it.
			update_playerdisplay (false);
			show_playerequipment ();

		}


	}



	/// <summary>
	/// Stats, shop and loot modes also redraw the inventory/stash list. In skills and spells, the
	/// detail view redraws only when an ability is active (id above -1).
	/// </summary>
	public void update_playerdisplay (bool playturnpage) {
		if (displaymode.Equals ("stats")) {
			update_invstash_itemdisplay ();
			if (subdisplaymode_stats.Equals ("char")) {
				change_display_to_charstats (playturnpage);
			} else if (subdisplaymode_stats.Equals ("attack")) {
				change_display_to_attackstats (playturnpage);
			} else if (subdisplaymode_stats.Equals ("resist")) {
				change_display_to_resiststats (playturnpage);
			}
		} else if (displaymode.Equals ("abilities")) {
			show_playerdetails_in_talentpointheader ();
			if (subdisplaymode_abilities.Equals ("skills")) {
				if (activespellorskill_ID > -1) {
					display_skilldetail (activespellorskill_ID);
				}
			} else if (subdisplaymode_abilities.Equals ("weapon")) {
				//in this display mode, redraw the whole display
				change_display_to_weapon_abilities ();
			} else if (subdisplaymode_abilities.Equals ("spells")) {
				if (activespellorskill_ID > -1) {
					display_spelldetail (activespellorskill_ID);
				}
			}
		} else if (displaymode.Equals ("shop")) {
			update_shop_itemdisplay ();
			update_invstash_itemdisplay ();
		} else if (displaymode.Equals ("loot")) {
			update_loot_itemdisplay ();
			update_invstash_itemdisplay ();
		}
	}


	void item_deselected () {
		ItemButtonPanel.SetActive (false);
	}

	/// <summary>
	/// Overlay priority per portrait: selected (green) over dead (hp below 1) over pending
	/// level-ups over empty. Example: a dead but selected character still shows green. Level-up
	/// marks are suppressed in enhancer mode. The loop assumes six entries in players, playerpics
	/// and playeroverlaypics.
	/// </summary>
	public void select_player (int newpl, bool playturnpage) {

		if (playturnpage) {
			Music_mgr.play_turnpage_sound ();
		}
		pl = newpl;

		//the rest of the function is just to change the display: new character pic and current effects

		for (int i = 0; i < 6; i++) {
			playerpics [i].GetComponent <Image> ().sprite = pic_ref.give_playerclass_pic (players [i].plclass, players [i].plpic_index);
			if (pl == i) {
				playeroverlaypics [i].GetComponent <Image> ().sprite = pic_ref.give_GREENHIGHLIGHT_overlaypic ();
			} else if (players [i].plhp < 1) {
				playeroverlaypics [i].GetComponent <Image> ().sprite = pic_ref.give_DEATH_overlaypic ();
			} 
			else if (players [i].pllevelups > 0 & !displaymode.Equals ("enhancer")) {
				playeroverlaypics [i].GetComponent <Image> ().sprite = pic_ref.give_LEVELUP_overlaypic ();
			}
			else {
				playeroverlaypics [i].GetComponent <Image> ().sprite = pic_ref.give_EMPTY_overlaypic ();
			}
		}
	}


	/// <summary>
	/// The "w/class info" key is turned off along with the class-info buttons so no hidden button
	/// stays reachable by keyboard.
	/// </summary>
	void hide_everything_but_playerselectpanel () {
		clear_all_possible_item_highlights ();
		InventorySelectPanel.SetActive (false);
		InventorySortPanel.SetActive (false);
		InventoryChangePanel.SetActive (false);
		InventoryBigContentPanel.SetActive (false);
		EquipmentPanel.SetActive (false);
		ItemNarrativePanel.SetActive (false);
		ItemButtonPanel.SetActive (false);
		SpellNarrativePanel.SetActive (false);
		SkillNarrativePanel.SetActive (false);
		InvModeSelectPanel.SetActive (false);
		AbilitiesModeSelectPanel.SetActive (false);
		ShopHeaderPanel.SetActive (false);
		ShopContentPanel.SetActive (false);
		ShopSortPanel.SetActive (false);
		ShopChangePanel.SetActive (false);
		InvStatsModePanel.SetActive (false);
		LootChangePanel.SetActive (false);
		LootContentPanel.SetActive (false);
		LootActionPanel.SetActive (false);
		SpellGroupSelectPanel.SetActive (false);
		SkillGroupSelectPanel.SetActive (false);
		SpellsSkillsPanel.SetActive (false);
		WeaponActionChoicePanel.SetActive (false);

		ShopSeeClassBtn.SetActive (false);
		LootSeeClassBtn.SetActive (false);
		SceneMgr.GetComponent<SceneManagement> ().change_key_active ("w/class info", false);

		EnhanceActionsPanel.SetActive (false);

		DimTraderHeaderPanel.SetActive (false);
		DimTakerHeaderPanel.SetActive (false);

		BookStorePanel.SetActive (false);
		EnhancerPanel.SetActive (false);
		TalentpointPanel.SetActive (false);

		WeaponDetailPanel.SetActive (false);

		RaiseSpellInfoPanel.SetActive (false);
		RaiseSkillInfoPanel.SetActive (false);

		ComparisonPanel.SetActive (false);

		SortingPanel.SetActive (false);
		ShopSpecialsPanel.SetActive (false);
		ShopItemHoldingPanel.SetActive (false);

		LootIntroPanel.SetActive (false);
		LootWarningPanel.SetActive (false);
		ItemNamingAndCarvingPanel.SetActive (false);
	}



	/// <summary>
	/// Paging indices are 1-based, so 1 means the first item.
	/// </summary>
	void Start () {
		displaymode = "stats";
		shop_or_loot_mode = "none";

		pl = 0;

		inv_firstshowing = 1;
		stash_firstshowing = 1;
	}


	/// <summary>
	/// Entries have no keys; their position in the list is their only identity, so the order
	/// matters.
	/// </summary>
	void initiate_leveluphelptexts () {
		leveluphelptexts = new List <string> ();
		leveluphelptexts.Add ("AS A FIGHTER, A GOOD TP INVESTMENT IS TO RAISE STRENGTH NOW, OR FIND A TRAINER TO IMPROVE THE SKILLS: DETERMINATION, SHOULDER BASH, HARDEN UP OR HIS CHOSEN WEAPON'S SKILL.");
		leveluphelptexts.Add ("AS A BARBARIAN, A GOOD TP INVESTMENT IS TO RAISE STRENGTH NOW, OR FIND A TRAINER TO IMPROVE THE SKILLS: RAGE, SHOULDER BASH, REPULSION OR HIS CHOSEN WEAPON'S SKILL.");
		leveluphelptexts.Add ("AS A RANGER, A GOOD TP INVESTMENT IS TO RAISE STR AND DEX NOW, OR FIND A TRAINER TO IMPROVE THE SKILLS: DETERMINATION, HARDEN UP, OR THE RANGED WEAPON SKILL.");
		leveluphelptexts.Add ("AS AN ARCHER, A GOOD TP INVESTMENT IS TO RAISE STR AND DEX TO ALLOW FOR A MORE ADVANCED BOW, OR FIND A TRAINER TO IMPROVE THE SKILLS: DETERMINATION, AND RANGED WEAPON.");
		leveluphelptexts.Add ("AS A ROGUE, A GOOD TP INVESTMENT IS TO RAISE DEX NOW, OR FIND A TRAINER TO IMPROVE THE SKILLS: LOCK PICKING, PERCEPTION, NO ESCAPE, SHADOW SHIFT, OR NIMBLE.");
		leveluphelptexts.Add ("AS A MONK, A GOOD TP INVESTMENT COULD INVOLVE IMPROVING HIS HEAL SPELL OR HEALING HANDS SKILL, OR DEVELOP HIS FIGHTING POWER WITH A TRAINER FOR UNARMED COMBAT, OR THE DETERMINATION SKILL.");
		leveluphelptexts.Add ("AS A CLERIC, A GOOD TP INVESTMENT IS THE HEAL, RESIST EVIL AND RESURRECT SPELLS (ONCE YOU KNOW IT), OR LATER FIND A TRAINER TO TEACH YOU THE EXORCISE AND HOLY CHANT SKILL, AND RELATED SPELLS.");
		leveluphelptexts.Add ("AS A MAGE, YOU WANT TO INVEST IN THE MAGIC LORE SKILL, AND ATTACK AS WELL AS SUPPORT SPELLS.  YOU WILL SEEK TO FIND THE RIGHT BOOKS OR NPCs TO TEACH YOU NEW ONES.");
		leveluphelptexts.Add ("AS A DRUID, YOU WANT TO INVEST IN ATTACK AS WELL AS SUPPORT SPELLS, LIKE LIGHTNING STRIKE, HOTSPOT OR POISON DART, AND VARIOUS RESISTANCE BOOSTS.");
		leveluphelptexts.Add ("AS A WARRIOR, YOU USE TP TO BOOST YOUR WEAPON SKILL, AND SPECIALISE IN SKILLS LIKE TANK STANCE, SHIELD BASH, RAGE OR REPULSION.");
		leveluphelptexts.Add ("AS A KNIGHT, YOU USE TP TO RAISE STRENGTH TO ALLOW USE OF EXOTIC ARMOR, AND SPECIALISE IN WEAPON AND OTHER SKILLS LIKE TANK STANCE OR SHIELD BASH.");
		leveluphelptexts.Add ("AS A SAMURAI, YOU MAY WANT TO BOOST YOUR 2H WEAPON  AND DETERMINATION SKILL, OR START A SPECIALISATION IN SKILLS LIKE NIMBLE AND NO ESCAPE.");
		leveluphelptexts.Add ("AS A BERSERKER, YOU USE TP TO BOOST YOUR WEAPON SKILL, STRENGTH AND SKILLS LIKE RAGE, REPULSION, SHOULDER BASH, ENDURE ELEMENTS AND BERSERKER'S WILL.");
		leveluphelptexts.Add ("AS A MARKSMAN, YOU CONTINUE THE PATH TO SUPREME STR AND DEX TO ALLOW FOR USE OF THE MOST EXOTIC BOWS, AND UNLOCK THEIR ATTACK STYLES WITH A MAXIMUM RANGED SKILL. EXTRA TP ARE GOOD FOR DETERMINATION SKILL.");
		leveluphelptexts.Add ("AS AN ASSASSIN, YOU FURTHER ADVANCE THE ROGUE AND WEAPON SKILLS, AND SUPPLEMENT THEM WITH THE POISON BOOST SKILL, OR EVEN SPECIALISE TO LEARN THE POISON DART SPELL.");
		leveluphelptexts.Add ("AS A PRIEST, YOU ADVANCE YOUR CLERIC SKILLS AND SPELLS BUT ALSO INVEST TO BECOME AN EXPERT IN THE DIVINE FAVOUR SKILL, OR RESURRECT SPELL.");
		leveluphelptexts.Add ("AS AN EXORCIST, YOU FOCUS ON HOLY SMITE AND HOLY PLASMA SPELLS, AND OF COURSE THE ONE AND ONLY EXORCISE SKILL. HOLY CHANT SKILL IS ALSO A USEFUL INVESTMENT.");
		leveluphelptexts.Add ("AS A GEOMANCER, YOU SPEND TP TO LEARN AS MANY SPELLS AS YOU CAN FIND, AND LEARN THE DARK CHANNELING SKILL TO BECOME MORE POTENT.");
		leveluphelptexts.Add ("AS A WIZARD, YOU WANT TO PERFECT THE MAGIC LORE SKILL AND MASTER EVEN THE MORE COSTLY SPELLS  LIKE MAGIC RUPTURE, BALL OF LIGHTNING, HASTE OR METEOR.");
		leveluphelptexts.Add ("AS A WARLOCK, YOU SUPPLEMENT MIGHTY SPELLS AND THE MAGIC LORE SKILL WITH SOME CHOSEN FIGHTING ABILITIES AND SKILLS.");
		leveluphelptexts.Add ("AS A BARD, YOU USE INSTRUMENTS TO INVOKE MYSTIC POWERS, AND YOU HAVE YOUR OWN SET OF SKILLS BESIDES KNOWING A BIT OF MOST COMMON SKILLS AND SPELLS.");
		leveluphelptexts.Add ("AS AN ARCHMAGE, YOU SPEND YOUR TP WISELY ON BECOMING A TRUE MASTER OF YOUR CHOICE OF SPELLS.");
	}


	/// <summary>
	/// Maps an item class to an equipment slot number. Several classes share a slot: all weapon
	/// types and "unarmed" use 3, and "shield" and "offhand" both use 5.
	/// </summary>
	void initiate_itemslots () {
		itemslot_for_itemclass = new Dictionary<string, int> ();
		itemslot_for_itemclass ["1h blade"] = 3;
		itemslot_for_itemclass ["2h blade"] = 3;
		itemslot_for_itemclass ["1h blunt"] = 3;
		itemslot_for_itemclass ["2h blunt"] = 3;
		itemslot_for_itemclass ["2h axe"] = 3;
		itemslot_for_itemclass ["ranged"] = 3;
		itemslot_for_itemclass ["staff"] = 3;
		itemslot_for_itemclass ["shield"] = 5;
		itemslot_for_itemclass ["armor"] = 4;
		itemslot_for_itemclass ["cape"] = 2;
		itemslot_for_itemclass ["helm"] = 1;
		itemslot_for_itemclass ["gloves"] = 8;
		itemslot_for_itemclass ["belt"] = 7;
		itemslot_for_itemclass ["boots"] = 10;
		itemslot_for_itemclass ["amulet"] = 0;
		itemslot_for_itemclass ["ring"] = 9;
		itemslot_for_itemclass ["insignia"] = 6;
		itemslot_for_itemclass ["offhand"] = 5;
		itemslot_for_itemclass ["unarmed"] = 3;
	}


	/// <summary>
	/// Big buttons get the smaller or larger sized sprite by the bool passed to sized_big_button.
	/// </summary>
	void choose_button_sizes () {
		for (int i = 0; i < to_be_sized_medium_buttons.Count; i++) {
			to_be_sized_medium_buttons [i].GetComponent <Image> ().sprite = pic_ref.sized_medium_button ();
		}
		for (int i = 0; i < to_be_sized_big_buttons.Count; i++) {
			to_be_sized_big_buttons [i].GetComponent<Image> ().sprite = pic_ref.sized_big_button (false);
		}
		for (int i = 0; i < to_be_sized_big_buttons_LARGE.Count; i++) {
			to_be_sized_big_buttons_LARGE [i].GetComponent<Image> ().sprite = pic_ref.sized_big_button (true);
		}
	}


	/// <summary>
	/// Builds one inner list per spell group, in group index order, each holding spell ids in
	/// ascending order. j starts at 1, so entry 0 of spells_data is never placed in any group.
	/// </summary>
	void initiate_spellids_array () {
		spellids_by_group_and_order = new List<List <int>> ();
		int spellgroups = spell_ref.spellgroupinternalnames.Count;
		int spellcount = spell_ref.spells_data.Count;
		for (int i = 0; i < spellgroups; i++) {
			string this_group_internal_name = spell_ref.give_spellgroup_internal_name (i);
			spellids_by_group_and_order.Add (new List <int> ());
			for (int j = 1; j < spellcount; j++) {
				if (spell_ref.spells_data [j].spellgroup.Equals (this_group_internal_name)) {
					spellids_by_group_and_order [spellids_by_group_and_order.Count - 1].Add (j);
				}
			}
		}
	}



	/// <summary>
	/// The target is "inv" or "stash", taken from whichever list is showing.
	/// </summary>
	public void sort_invstash_clicked () {
		inv_functions.sort_target = string.Empty + party.invorstashshown;
		go_to_sorting_view ();
	}


	public void sort_loot_clicked () {
		inv_functions.sort_target = "loot";
		go_to_sorting_view ();
	}


	public void sort_shop_clicked () {
		inv_functions.sort_target = "shop";
		go_to_sorting_view ();
	}



	/// <summary>
	/// The current key state is saved before the safety state is set, so exit_sorting_view can
	/// return to the view that opened sorting. Sort choices are reset on every entry.
	/// </summary>
	public void go_to_sorting_view () {
		pre_specials_state = string.Empty + SceneMgr.GetComponent<SceneManagement> ().key_state;
		SceneMgr.GetComponent<SceneManagement> ().set_safety_key_state ();

		inv_functions.primary_sort = -1;
		inv_functions.secondary_sort = -1;
		inv_functions.sort_reversed = false;

		if (inv_functions.sort_target.Equals ("inv")) {
			SortTargetName.GetComponent <Text> ().text = "YOUR INVENTORY";
		} else if (inv_functions.sort_target.Equals ("stash")) {
			SortTargetName.GetComponent <Text> ().text = "YOUR STASH";
		} else if (inv_functions.sort_target.Equals ("loot")) {
			SortTargetName.GetComponent <Text> ().text = "THE LOOT";
		} else if (inv_functions.sort_target.Equals ("shop")) {
			SortTargetName.GetComponent <Text> ().text = "THE SHOP";
		} else {
			// An unrecognized target only logs a warning and leaves the label blank; the panel
			// still opens.
			Debug.LogWarning ("unknown sort target: " + inv_functions.sort_target);
			SortTargetName.GetComponent <Text> ().text = string.Empty;
		}

		inv_functions.update_sort_selection ();
		SortingPanel.SetActive (true);

		SceneMgr.GetComponent<SceneManagement> ().slow_change_key_state ("advanced sort view");
	}

	/// <summary>
	/// Restores the key state saved in go_to_sorting_view using the immediate change, not the slow
	/// one used on entry.
	/// </summary>
	public void exit_sorting_view () {
		SceneMgr.GetComponent<SceneManagement> ().set_safety_key_state ();
		SortingPanel.SetActive (false);
		SceneMgr.GetComponent<SceneManagement> ().change_key_state (pre_specials_state);
	}


	public void secondary_sort_selected (int sorttype) {
		inv_functions.secondary_sort_selected (sorttype);
	}


	public void primary_sort_selected (int sorttype) {
		inv_functions.primary_sort_selected (sorttype);
	}

	public void SortNow_clicked () {
		inv_functions.SortNow_clicked ();
		//handles state change to main inv/shop/loot view itself
	}

	public void SortClear_clicked () {
		inv_functions.SortClear_clicked ();
	}

	public void SortReverse_clicked () {
		inv_functions.SortReverse_clicked ();
	}

	public void SortUnReverse_clicked () {
		inv_functions.SortUnReverse_clicked ();
	}





	/// <summary>
	/// Must run before the display methods, because they read party, players, pic_ref, spell_ref
	/// and inv_functions, all set here. initiate_spellids_array needs spell_ref, and
	/// choose_button_sizes needs pic_ref, so both come after the component lookups.
	/// </summary>
	public void initiate_my_stuff () {


		pl = 0;

		game_data = DM.GetComponent<Gamedata> ();
		item_ref = DM.GetComponent<ItemReferencer> ();
		Popup_Mgr = SceneMgr.GetComponent<PopupManager> ();
		item_creator = DM.GetComponent<ItemCreator> ();
		insignia_creator = DM.GetComponent<InsigniaCreator> ();
		pic_ref = DM.GetComponent<ImageReferencer> ();
		name_ref = DM.GetComponent<NameReferencer> ();
		NPC_ref = DM.GetComponent<NPCReferencer> ();
		map_ref = DM.GetComponent<MapData> ();
		skill_ref = DM.GetComponent<SkillReferencer> ();
		spell_ref = DM.GetComponent<SpellReferencer> ();
		waction_ref = DM.GetComponent<WeaponactionsReferencer> ();
		Music_mgr = SceneMgr.GetComponent<MusicMgr> ();
		Wiki_mgr = DM.GetComponent<WikiManager> ();

		party = game_data.party_data;
		players = game_data.player_data;

		// inv_functions gets a back-reference to this handler and shares the same party object, so
		// sorting works on the lists shown here.
		inv_functions = new InvFunctions ();

		inv_functions.InvMgr = SceneMgr.GetComponent <InventoryScreenHandler> ();
		inv_functions.party = party;
		inv_functions.DM = DM;


		inv_functions.primary_sort = -1;
		inv_functions.secondary_sort = -1;
		inv_functions.sort_reversed = false;


		initiate_itemslots ();
		initiate_leveluphelptexts ();


		initiate_enhancement_classnames ();

		highlights_active = new List <highlight_trackerclass> ();
		initiate_spellids_array ();

		fontsizes_set = false;

		choose_button_sizes ();


		flip_all_setactives (true);
		flip_all_setactives (false);


	}




	void initiate_enhancement_classnames () {
		enhancement_itemclasses_text = new Dictionary<string, string> ();

		enhancement_itemclasses_text ["random"] = "ALL ITEMS\n(NOT INSIGNIA)";
		enhancement_itemclasses_text ["melee weapons"] = "NON-STAFF NON-OFFHAND\nMELEE WEAPONS";
		enhancement_itemclasses_text ["melee weapons and staff"] = "NON-OFFHAND\nMELEE WEAPONS";
		enhancement_itemclasses_text ["melee weapons and offhand"] = "NON-STAFF\nMELEE WEAPONS";
		enhancement_itemclasses_text ["melee weapons and staff and offhand"] = "ALL\nMELEE WEAPONS";
		enhancement_itemclasses_text ["all weapons"] = "NON-OFFHAND\nWEAPONS";
		enhancement_itemclasses_text ["all weapons no offhand"] = "NON-OFFHAND\nWEAPONS";
		enhancement_itemclasses_text ["all weapons and offhand"] = "ALL\nWEAPONS";
		enhancement_itemclasses_text ["all armor"] = "ALL ARMOR\n(NO JEWELRY)";
		enhancement_itemclasses_text ["armor or jewelry"] = "ARMOR OR JEWELRY\n(NOT INSIGNIA)";
		enhancement_itemclasses_text ["jewelry"] = "RINGS AND AMULETS\n(NOT INSIGNIA)";
		enhancement_itemclasses_text ["offhand"] = "OFFHAND WEAPONS\n(MAIN GAUCHE ETC.)";
		enhancement_itemclasses_text ["blunt weapons"] = "1H and 2H\nBLUNT WEAPONS";
		enhancement_itemclasses_text ["swords"] = "1H and 2H\nBLADE WEAPONS";
		enhancement_itemclasses_text ["armor"] = "TORSO\nARMOR";
		enhancement_itemclasses_text ["blade weapons"] = "1H and 2H\nBLADE WEAPONS";
	}
		

	/// <summary>
	/// Lookup order: the descriptive table first, then any plain item class found in item_creator's
	/// "random" list, shown in upper case (for example "ring", if listed, shows as "RING").
	/// Anything else logs a warning and falls back to a generic label.
	/// </summary>
	string give_enhancement_classnames (string category) {
		
		if (enhancement_itemclasses_text.ContainsKey (category)) {
			return enhancement_itemclasses_text [category];
		} else if (item_creator.itemclass_lists ["random"].Contains (category)) {
			return category.ToUpper ();
		} else {
			Debug.LogWarning ("could not compute enhancement itemclass category: " + category);
			return "ALL\nITEMS";
		}

	}




	/// <summary>
	/// Polled every frame. The flag is cleared before acting, so the pending action runs once, at
	/// the first frame after Time.time passes the trigger.
	/// </summary>
	void Update () {
		if (waiting_on_timer) {
			if ((Time.time > waiting_timertrigger)) {
				waiting_on_timer = false;
				if (waiting_for_what.Equals ("return_from_inv")) {
					//after this there will be redirection for whether shop or loot was here or not
					SceneMgr.GetComponent <SceneManagement> ().return_from_inventory ();
				}
			}
		}
	}


	/// <summary>
	/// Holds a mode string, a slot index and a colour, all set once through the constructor.
	/// </summary>
	class highlight_trackerclass {
		public string mode;
		public int slot;
		public Color previouscolor;

		public highlight_trackerclass (string themode, int theslot, Color thecolor) {
			mode = themode;
			slot = theslot;
			previouscolor = thecolor;
		}
	}




	/// <summary>
	/// True if the id is in either fixed id set checked below.
	/// </summary>
	bool item_is_carved_or_uncarved_trinket (int theitemID) {
	
		return (item_is_uncarved_trinket (theitemID) == true) | (item_is_carved_trinket (theitemID) == true);

	}

	bool item_is_uncarved_trinket (int theitemID) {
		return theitemID == 389 | theitemID == 390 | theitemID == 391 | theitemID == 392;	//ele crown, sigil and rune
	}

	bool item_is_carved_trinket (int theitemID) {
		return theitemID == 379;	//silver carving, only way so far to find quality carving that doesn't have an item class itself
	}


	/// <summary>
	/// Plain data holder with a name, a location name, a skill maximum and a picture; the empty
	/// constructor leaves every field at its default until assigned.
	/// </summary>
	class npctrainerdata {
		public string npcname;
		public string locationname;	//Bad Andele etc.
		public int skillmax;
		public Sprite pic;

		public npctrainerdata () {
		}
	}





}
