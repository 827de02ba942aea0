/*
 * Fills the inventory screen for the selected party member `pl` and drives what happens when an
 * inventory or stash slot is clicked. The attack and resist panels first have
 * `game_data.calculate_playerstats` recompute the player's stats, passing whether quest 60 is
 * done, and then print the results. A slot click looks up the item through a 1-based page offset,
 * shows its text and checks class, attribute and feat restrictions. It then turns each button on
 * or off together with its named key binding, depending on whether the screen is in plain, shop or
 * loot mode. The paging handlers move that offset in steps of 16 and redraw the page.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public partial class InventoryScreenHandler : ManagersThatResizeStuff {

	/// <summary>
	/// Recomputes stats for `pl` and writes each attack field. A damage range is printed as
	/// "min-max" only when its max is above zero, and a percentage only when it is above zero.
	/// Anything else gets the "----" placeholder, so zero and negative values never appear.
	/// </summary>
	private void show_pl_attackstats() {
		// Quest 60 counts as done when its status is either "fulfilled" or "rewarded". The flag
		// only feeds the stat calculation on the next line.
		bool quest_done = party.what_is_queststatus (60).Equals ("fulfilled") | party.what_is_queststatus (60).Equals ("rewarded");
		game_data.calculate_playerstats (pl, quest_done);

		// pl1 attackspeed text
		AttacktimeText.GetComponent<Text> ().text = string.Empty + players [pl].plattackspeed; // this is after considering playerskills_that_boost_attackspeed

		// accuracy = pl1 hit% & range
		AccuracyText.GetComponent<Text> ().text = string.Empty + players [pl].plrealtohit + "(" + players [pl].plattackrange + ")";

		if (players [pl].pldam_slice_max > 0) {
			// Only the max is tested, so a min of 0 with a max of 5 still prints "0-5". For
			// example, min 3 and max 8 print "3-8".
			SliceText.GetComponent<Text> ().text = string.Empty + players [pl].pldam_slice_min + "-" + players [pl].pldam_slice_max;
		} else {
			SliceText.GetComponent<Text> ().text = "----";
		}
		if (players [pl].pldam_pierce_max > 0) {
			PierceText.GetComponent<Text> ().text = string.Empty + players [pl].pldam_pierce_min + "-" + players [pl].pldam_pierce_max;
		} else {
			PierceText.GetComponent<Text> ().text = "----";
		}
		if (players [pl].pldam_bludg_max > 0) {
			ForceText.GetComponent<Text> ().text = string.Empty + players [pl].pldam_bludg_min + "-" + players [pl].pldam_bludg_max;
		} else {
			ForceText.GetComponent<Text> ().text = "----";
		}
		if (players [pl].plrealundead_boost > 0) {
			// The undead boost is a single percentage, not a range. For example, 15 prints "15%".
			UndeadText.GetComponent<Text> ().text = string.Empty + players [pl].plrealundead_boost + "%";
		} else {
			UndeadText.GetComponent<Text> ().text = "----";
		}
		if (players [pl].pldam_elec_max > 0) {
			ElecText.GetComponent<Text> ().text = string.Empty + players [pl].pldam_elec_min + "-" + players [pl].pldam_elec_max;
		} else {
			ElecText.GetComponent<Text> ().text = "----";
		}
		if (players [pl].pldam_fire_max > 0) {
			FireText.GetComponent<Text> ().text = string.Empty + players [pl].pldam_fire_min + "-" + players [pl].pldam_fire_max;
		} else {
			FireText.GetComponent<Text> ().text = "----";
		}
		if (players [pl].pldam_cold_max > 0) {
			ColdText.GetComponent<Text> ().text = string.Empty + players [pl].pldam_cold_min + "-" + players [pl].pldam_cold_max;
			if (players [pl].pldam_cold_slow > 0) {
				ColdText.GetComponent<Text> ().text = ColdText.GetComponent<Text> ().text;
			}
		} else {
			ColdText.GetComponent<Text> ().text = "----";
		}
		if (players [pl].pldam_poison_max > 0) {
			PoisonText.GetComponent<Text> ().text = string.Empty + players [pl].pldam_poison_min + "-" + players [pl].pldam_poison_max;
		} else {
			PoisonText.GetComponent<Text> ().text = "----";
		}
		if (players [pl].pldam_magic_max > 0) {
			MagicText.GetComponent<Text> ().text = string.Empty + players [pl].pldam_magic_min + "-" + players [pl].pldam_magic_max;
		} else {
			MagicText.GetComponent<Text> ().text = "----";
		}
		if (players [pl].pldam_drain_max > 0) {
			DrainText.GetComponent<Text> ().text = string.Empty + players [pl].pldam_drain_min + "-" + players [pl].pldam_drain_max;
		} else {
			DrainText.GetComponent<Text> ().text = "----";
		}
		if (players [pl].pllifesteal > 0) {
			LifeStealText.GetComponent<Text> ().text = string.Empty + players [pl].pllifesteal + "%";
		} else {
			LifeStealText.GetComponent<Text> ().text = "----";
		}
		if (players [pl].plchancestone > 0) {
			StoneText.GetComponent<Text> ().text = string.Empty + players [pl].plchancestone + "%";
		} else {
			StoneText.GetComponent<Text> ().text = "----";
		}
		if (players [pl].plchancecritreal > 0) {
			CriticalText.GetComponent<Text> ().text = string.Empty + players [pl].plchancecritreal + "%";
		} else {
			CriticalText.GetComponent<Text> ().text = "----";
		}
		if (players [pl].plchancecut > 0) {
			BleedText.GetComponent<Text> ().text = string.Empty + players [pl].plchancecut + "%";
		} else {
			BleedText.GetComponent<Text> ().text = "----";
		}
		if (players[pl].plchancestun > 0) {
			StunText.GetComponent<Text> ().text = string.Empty + players [pl].plchancestun + "%";
		} else {
			StunText.GetComponent<Text> ().text = "----";
		}
		// Paralyse gets the placeholder whatever the player's stats are.
		ParalyseText.GetComponent<Text> ().text = "----";
		if (players[pl].plhpperkill > 0) {
			// The per-kill bonuses carry a sign and a unit. For example, 5 prints "+5% HP". Their
			// placeholder has a leading space, unlike the other fields.
			BonusHPText.GetComponent<Text> ().text = "+" + players [pl].plhpperkill + "% HP";
		} else {
			BonusHPText.GetComponent<Text> ().text = " ----";
		}
		if (players[pl].plspperkill > 0) {
			BonusSPText.GetComponent<Text> ().text = "+" + players [pl].plspperkill + "% mana";
		} else {
			BonusSPText.GetComponent<Text> ().text = " ----";
		}
		if (players[pl].plspeedperkill > 0) {
			BonusSpeedText.GetComponent<Text> ().text = "+" + players [pl].plspeedperkill + " speed";
		} else {
			BonusSpeedText.GetComponent<Text> ().text = " ----";
		}
	} // show_pl_attackstats

	/// <summary>
	/// Recomputes stats the same way as the attack panel. Resistances have no placeholder: every
	/// value is printed with "%", so 0 prints "0%" and -10 prints "-10%".
	/// </summary>
	private void show_pl_resiststats () {
		bool quest_done = party.what_is_queststatus (60).Equals ("fulfilled") | party.what_is_queststatus (60).Equals ("rewarded");
		game_data.calculate_playerstats (pl, quest_done);

		ResElecText.GetComponent<Text> ().text = players [pl].plrealreselec + "%";
		ResFireText.GetComponent<Text> ().text = players [pl].plrealresfire + "%";
		ResColdText.GetComponent<Text> ().text = players [pl].plrealrescold + "%";
		ResPoisonText.GetComponent<Text> ().text = players [pl].plrealrespoison + "%";
		ResMagicText.GetComponent<Text> ().text = players [pl].plrealresmagic + "%";
		ResDrainText.GetComponent<Text> ().text = players [pl].plrealresdrain + "%";
        ResStoneText.GetComponent<Text>().text = players[pl].plrealresstone + "%";
        ResCritText.GetComponent<Text>().text = players[pl].plrealrescrit + "%";
        ResSleepText.GetComponent<Text>().text = players[pl].plrealressleep + "%";
        ResParaText.GetComponent<Text> ().text = players[pl].plrealresparal + "%";
	}

	/// <summary>
	/// Redraws the 12 equipment slots of `pl`. `playerequipmenttracker` and `playerequipment` are
	/// read with the same slot index. A slot marked "free" shows its blank picture; any other slot
	/// shows the sprite stored under its item's `item_ID`.
	/// </summary>
	private void show_playerequipment () {

		// Equipment highlights are cleared first so that no slot keeps a highlight from an earlier
		// selection after the redraw.
		clear_highlights_equipment ();
		for (int eq = 0; eq < 12; eq++) {
			if (players [pl].playerequipmenttracker [eq].Equals ("free")) {
				equipmentslot_pics [eq].SetActive (false);
				equipmentslot_blankpics [eq].SetActive (true);
			} else {
				equipmentslot_pics [eq].SetActive (true);
				equipmentslot_blankpics [eq].SetActive (false);
				equipmentslot_pics [eq].GetComponent<Image> ().sprite = pic_ref.items_pics [players [pl].playerequipment [eq].item_ID];
			}
		}
	}

	/// <summary>
	/// Builds two newline-joined columns for the class popup, one row per player class. Each row
	/// puts text in exactly one column so the two columns stay aligned. For example,
	/// ["YES","NO","GOD"] gives yeses "YES\n\n" and nos "\nNO\nNO". A "GOD" entry is shown as "NO".
	/// It relies on `seeclass_itemID`, which `decide_on_invstash_buttons` sets.
	/// </summary>
	public void show_itemclass_popup () {
		string yeses = string.Empty;
		string nos = string.Empty;
		List<string> yesnos = state_class_allowed_string ();
		for (int row = 0; row < yesnos.Count; row++) {
			if (yesnos [row].Equals ("YES")) {
				yeses += "YES";
			} else {
				nos += "NO";
			}
			if (row < yesnos.Count - 1) {
				yeses += "\n";
				nos += "\n";
			}
		}
		// The popup button is labelled with the item type's name, looked up by the same
		// `seeclass_itemID`.
		string button_text = item_ref.itemtypes [ seeclass_itemID ].itemname;
		Popup_Mgr.popup_ClassAllowed (yeses, nos, button_text);
	}

	/// <summary>
	/// Returns one entry per player class, in the order of `shortnames_for_playerclasses`. The
	/// entry is "YES" when the item's allowed list contains that short name. Otherwise it is "GOD"
	/// when the no-restrictions flag is set, and "NO" when it is not.
	/// </summary>
	private List<string> state_class_allowed_string () {
		List<string> yesnos = new List<string>();
		List<string> classes_item_can_be = new List<string> ();
		List<string> classes_player_can_be = game_data.shortnames_for_playerclasses;
        int classcount = classes_player_can_be.Count;
		// If `seeclass_itemID` is past the end of the item types, an error is logged and the
		// allowed list stays empty. Every class then comes out as "NO" or "GOD".
		if (item_ref.itemtypes.Count > seeclass_itemID) {
			classes_item_can_be = item_ref.itemtypes [seeclass_itemID].itemclassesallowed;
		} else {
			Debug.LogError ("itemID " + seeclass_itemID + " not a valid item to do see_class for");
		}
		for (int pc = 0; pc < classcount; pc++) {
			string pclass = classes_player_can_be[pc];
			if (classes_item_can_be.Contains (pclass)) {
				yesnos.Add ("YES");
			} else {
                if (DM.GetComponent<SaveLoadScript>().god_noitemrestrictions == true)
                {
                    yesnos.Add("GOD");
                }
                else
                {
                    yesnos.Add("NO");
                }
			}
		}
		return yesnos;
	} // state_class_allowed_string

	/// <summary>
	/// Returns every reason `pl` cannot equip `theitem`; an empty list means the item can be
	/// equipped. A SYMBIANT player with an insignia passes at once. With the no-restrictions flag
	/// set, anything but an insignia passes, skipping the DEX/STR and feat checks as well. A class
	/// that is not allowed yields only "wrong class". When the class fits, several reasons can pile
	/// up; for example, lacking both attributes adds "lack DEX" and "lack STR".
	/// </summary>
	private List<string> any_reason_this_item_is_not_equippable(Itemclass theitem) {
		List<string > reason_not_equippable = new List<string>(); // "lack dex" "lack str" "wrong class"

		// `plclass` indexes the list of class short names, and that short name is what the item's
		// allowed-classes list is checked against.
		string short_name_for_char = game_data.shortnames_for_playerclasses [players[pl].plclass];
		if (players [pl].playerfeats.Contains ("SYMBIANT") && theitem.item_class.Equals ("insignia")) {
			// no problem
		} else if ((DM.GetComponent<SaveLoadScript> ().god_noitemrestrictions == true) && (theitem.item_class.Equals ("insignia") == false)) {
			// no problem
		} else if (item_ref.itemtypes [theitem.item_ID].itemclassesallowed.Contains (short_name_for_char)) {
			// The item's requirements are compared with the player's real DEX and STR, so the
			// check passes when the value equals the requirement.
			if (players[pl].plrealDEX < theitem.dex_req) {
				reason_not_equippable.Add ("lack DEX");
			}
			if (players[pl].plrealSTR < theitem.str_req) {
				reason_not_equippable.Add ("lack STR");
			}

			if (players [pl].playerfeats.Contains ("PRESIDENTIAL CANDIDATE")) {
				// `itemslot_for_itemclass` maps an item class to its equipment slot number. The
				// indexer throws `KeyNotFoundException` for a class with no entry. Each feat below
				// bans certain slot numbers, and the reason text names the banned kind.
				if ((itemslot_for_itemclass [theitem.item_class] == 0) || (itemslot_for_itemclass [theitem.item_class] == 9) || (itemslot_for_itemclass [theitem.item_class] == 11)) {
					reason_not_equippable.Add ("no jewelry");
				}
			}

			if (players [pl].playerfeats.Contains ("TREE HUGGER")) {
				// With TREE HUGGER only one of these two bans can apply, since an item has a
				// single slot.
				if (itemslot_for_itemclass [theitem.item_class] == 0) {
					reason_not_equippable.Add ("no necklace");
				} else if (itemslot_for_itemclass [theitem.item_class] == 10) {
					reason_not_equippable.Add ("no shoes");
				}
			}

			if (players [pl].playerfeats.Contains ("JUGGERNAUGHT")) {
				if ((itemslot_for_itemclass [theitem.item_class] == 9) || (itemslot_for_itemclass [theitem.item_class] == 11)) {
					reason_not_equippable.Add ("no rings");
				}
			}

			if (players [pl].playerfeats.Contains ("FROST HANDS")) {
				if (itemslot_for_itemclass [theitem.item_class] == 8) {
					reason_not_equippable.Add ("no gloves");
				}
			}

			if (players [pl].playerfeats.Contains ("APOTHECARY")) {
				if (itemslot_for_itemclass [theitem.item_class] == 5) {
					reason_not_equippable.Add ("no shield slot");
				}
			}

			if (players [pl].playerfeats.Contains ("SOUL HARVESTER")) {
				if (itemslot_for_itemclass [theitem.item_class] == 4) {
					reason_not_equippable.Add ("no torso armor");
				}
			}

			if (players [pl].playerfeats.Contains ("EMITTER")) {
				if (itemslot_for_itemclass [theitem.item_class] == 7) {
					// "no belt", "no necklace" and "no rings" have no label of their own in
					// `decide_on_invstash_buttons`; they reach its fallback branch and show the
					// raw reason text.
					reason_not_equippable.Add ("no belt");
				}
			}


		} else {
			reason_not_equippable.Add ("wrong class");
		}

		return reason_not_equippable;
	} // any_reason_this_item_is_not_equippable

	/// <summary>
	/// Shows the equip-related buttons for a selected inventory or stash item. Every `SetActive` is
	/// paired with `change_key_active` on a named key so that the key binding matches the button.
	/// The see-class, swap and equip-as-second buttons and keys are reset first, so nothing stays
	/// on from the previous selection.
	/// </summary>
	private void decide_on_invstash_buttons(Itemclass theitem) { // this is to show btns, and invstash_click
		// This is a plain `true`, compared against the weapon-swap skill check below.
		bool things_are_true = true;

		List<string > reason_not_equippable = any_reason_this_item_is_not_equippable (theitem);
		
		SeeClassBtn.SetActive (false);
		SceneMgr.GetComponent<SceneManagement> ().change_key_active ("w/class info", false);
		SwapBtn.SetActive (false);
		EquipAsSecondBtn.SetActive(false);
		SceneMgr.GetComponent<SceneManagement> ().change_key_active ("swap weapons", false);
		SceneMgr.GetComponent<SceneManagement> ().change_key_active ("use as swap", false);

		if (reason_not_equippable.Count == 0) {
			EquipBtn.SetActive (true);
			SceneMgr.GetComponent<SceneManagement> ().change_key_active ("equip item", true);
			// Compare appears only when `is_this_slot_occupied` returns an index of 0 or more,
			// meaning the item's slot already holds something to compare with.
			if (is_this_slot_occupied (theitem) >- 1) {
				// show compare btn
				CompareBtn.SetActive (true);
				SceneMgr.GetComponent<SceneManagement> ().change_key_active ("compare item", true);
			} else {
				// don't show compare btn
				CompareBtn.SetActive (false);
				SceneMgr.GetComponent<SceneManagement> ().change_key_active ("compare item", false);
			}
			ItemPossibleText.SetActive (false);
			// Equip-as-second is offered only when all three hold: the player has the weapon-swap
			// skill, the main weapon slot is "filled", and this item can be a secondary weapon.
			if ((players[pl].do_I_have_weaponswap_skill() == things_are_true) && (players[pl].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.main].Equals("filled")
				&& theitem.can_I_be_a_secondary_weapon())) {
				EquipAsSecondBtn.SetActive(true);
				SceneMgr.GetComponent<SceneManagement>().change_key_active("use as swap", true);

			}
		} else {
			EquipBtn.SetActive (false);
			SceneMgr.GetComponent<SceneManagement> ().change_key_active ("equip item", false);
			CompareBtn.SetActive (false);
			SceneMgr.GetComponent<SceneManagement> ().change_key_active ("compare item", false);
			ItemPossibleText.SetActive (true);
			// "wrong class" is only ever returned alone, so it takes this branch with a blank
			// text. The item ID is stored so that the see-class button and `show_itemclass_popup`
			// know which item to describe.
			if (reason_not_equippable.Contains ("wrong class") ) {
				ItemPossibleText.GetComponent<Text> ().text = string.Empty; 
				SeeClassBtn.SetActive (true);
				SceneMgr.GetComponent<SceneManagement> ().change_key_active ("w/class info", true);
				seeclass_itemID = theitem.item_ID;
			} else {
				SeeClassBtn.SetActive (false);
				SceneMgr.GetComponent<SceneManagement> ().change_key_active ("w/class info", false);
				// The first matching reason wins. The combined attribute case is tested first,
				// then DEX, STR and the feat bans in a fixed order. For example, ["lack STR","no
				// rings"] shows "LACK STR".
				if ((reason_not_equippable.Contains ("lack DEX")) & ((reason_not_equippable.Contains ("lack STR")))) {
					ItemPossibleText.GetComponent<Text> ().text = "LACK STR+DEX";
				} else if (reason_not_equippable.Contains ("lack DEX")) {
					ItemPossibleText.GetComponent<Text> ().text = "LACK DEX";
				} else if (reason_not_equippable.Contains ("lack STR")) {
					ItemPossibleText.GetComponent<Text> ().text = "LACK STR";
				} else if (reason_not_equippable.Contains ("no jewelry")) {
					ItemPossibleText.GetComponent<Text> ().text = "NO JEWELRY";
				} else if (reason_not_equippable.Contains ("no shoes")) {
					ItemPossibleText.GetComponent<Text> ().text = "NO SHOES";
				} else if (reason_not_equippable.Contains ("no gloves")) {
					ItemPossibleText.GetComponent<Text> ().text = "NO GLOVES";
				} else if (reason_not_equippable.Contains ("no shield slot")) {
					ItemPossibleText.GetComponent<Text> ().text = "NO SHIELD SLOT";
				} else if (reason_not_equippable.Contains ("no torso armor")) {
					ItemPossibleText.GetComponent<Text> ().text = "NO TORSO ARMOR";
				} else {
					// The empty case was handled in the outer branch, so the list has at least one
					// entry here and index 0 is in range. The raw reason, such as "no rings", is
					// shown as is.
					Debug.LogWarning ("unexpected item restriction: " + reason_not_equippable[0]);
					if (reason_not_equippable.Count > 0){
						ItemPossibleText.GetComponent<Text> ().text = string.Empty + reason_not_equippable[0]; 
					} else {
						ItemPossibleText.GetComponent<Text> ().text = string.Empty; 
					}
					
				}
			}

		}
	} // decide_on_invstash_buttons

	/// <summary>
	/// `number` is the 1-based slot on the page, and `inv_firstshowing`/`stash_firstshowing` are
	/// 1-based too, so the list index is `number` + first − 2. For example, on the page starting at
	/// 17, slot 3 gives 3 + 17 − 2 = 18, the 19th item. Clicking an empty slot only clears
	/// highlights and beeps: `selection_is_working` stays false and no panel opens.
	/// </summary>
	public void invstash_click(int number) { // this is when you select one of the 8 or 16 items. starts at one
		clear_all_possible_item_highlights ();
        
        
		Itemclass selected_item = new Itemclass();
		bool selection_is_working = false;
        Music_mgr.play_UIbeep_sound();

        if (party.invorstashshown.Equals ("inv")) { // inv
			activeitemID = ( number + inv_firstshowing) - 2; // this doesn't start at 0 so we subtract
			if (party.partyinvitems.Count > activeitemID) {
				selected_item = party.partyinvitems [activeitemID];
				// so now we can use and stuff
				selection_is_working = true;
                ItemNarrativePanel.SetActive(true);

                // add highlight to item box
                highlights_active.Add(new highlight_trackerclass("invstash", number-1, invstash_frame_pics[number-1].GetComponent<Image>().color));
				invstash_frame_pics [number-1].GetComponent<Image> ().color = Color.cyan;

				ToStashBtn.SetActive(true);
				ToInvBtn.SetActive(false);
				SceneMgr.GetComponent<SceneManagement>().change_key_active("move item", true);
			}
		} else {
			// The stash uses its own page offset, with the same index formula as the inventory.
			activeitemID = (number + stash_firstshowing) - 2; // this doesn't start at 0 
			if (party.partystashitems.Count > activeitemID) {
				selected_item = party.partystashitems [activeitemID];
				// so now we can use and stuff
				selection_is_working = true;
                ItemNarrativePanel.SetActive(true);

                // add highlight to item box
                highlights_active.Add(new highlight_trackerclass("invstash", number-1, invstash_frame_pics[number-1].GetComponent<Image>().color));
				invstash_frame_pics [number-1].GetComponent<Image> ().color = Color.cyan;
				ToStashBtn.SetActive(false);
				ToInvBtn.SetActive(true);
				SceneMgr.GetComponent<SceneManagement>().change_key_active("move item", true);
			}
		}
		if (selection_is_working) {
			// upgrade items that lack id flag/nametext
			if ((selected_item.identified == null) | (selected_item.fulltext == null)) {
				Debug.LogWarning ("item without ID flag or text. set to TRUE now");
				selected_item.identified = "YES";
				selected_item.fulltext = "\n\ncorrupted item,\nplease sell it";
				set_itemnarrative(selected_item.fulltext, 0);
				EquipBtn.SetActive (false);
				SceneMgr.GetComponent<SceneManagement> ().change_key_active ("equip item", false);
				CompareBtn.SetActive (false);
				SceneMgr.GetComponent<SceneManagement> ().change_key_active ("compare item", false);
				SeeClassBtn.SetActive (false);
				SceneMgr.GetComponent<SceneManagement> ().change_key_active ("w/class info", false);
			} else if (selected_item.identified.Equals("YES")) {
                // When constant renaming is allowed, the full text is rebuilt from the item type's
                // name before it is shown. An insignia also gets text from `insignia_creator`,
                // built from its ID, overwritten name and boosts.
                if (allow_for_constant_item_renaming == true)
                {
                    if (selected_item.item_class.Equals("insignia"))
                    {
                        selected_item.remake_my_fulltext(item_ref.itemtypes[selected_item.item_ID].itemname, insignia_creator.give_fulltext_for_insignia(selected_item.item_ID, selected_item.overwritten_name, selected_item.boosts));
                    }
                    else
                    {
                        selected_item.remake_my_fulltext(item_ref.itemtypes[selected_item.item_ID].itemname, string.Empty);
                    }
                }
				set_itemnarrative(selected_item.fulltext, selected_item.res_dontuse2);
				decide_on_invstash_buttons(selected_item);
			} else { // NOT IDENTIFIED
                if (allow_for_constant_item_renaming == true)
                {
                    if (selected_item.item_class.Equals("insignia"))
                    {
                        selected_item.remake_my_fulltext(item_ref.itemtypes[selected_item.item_ID].itemname, insignia_creator.give_fulltext_for_insignia(selected_item.item_ID, selected_item.overwritten_name, selected_item.boosts));
                    }
                    else
                    {
                        selected_item.remake_my_fulltext(item_ref.itemtypes[selected_item.item_ID].itemname, string.Empty);
                    }
                }

                // An unidentified item shows its unidentified text with a trailing newline in the
                // big narrative. Its equip buttons are still decided the same way as for an
                // identified item.
                set_itemnarrative_big (selected_item.unid_fulltext + "\n", selected_item.res_dontuse2);
				decide_on_invstash_buttons(selected_item);
			}
			// Shop mode has four cases, tested in order: a carve-only shop, "dim_trader",
			// "dim_taker", and otherwise a regular buy/sell shop.
			if (displaymode.Equals("shop")) {
                if (shop.only_carve == true) // this is for disciple of embyr
                {
                    ShopItemImage.GetComponent<Image>().sprite = pic_ref.give_item_pic(selected_item.item_ID);
                    // An item named "BAG OF TRICKS" can never be carved. This is tested before the
                    // identified check, so it wins even when the item is identified.
                    if (selected_item.overwritten_name.Equals("BAG OF TRICKS"))
                    {
                        CarveBtn.SetActive(false);
                        SceneMgr.GetComponent<SceneManagement>().change_key_active("carve", false);
                        CarveText.GetComponent<Text>().text = "This is ... special.\nI cannot carve it.\nSeems to have a fitting name.";
                    }
                    else if (selected_item.identified.Equals("YES"))
                    {
                        // The naming price is printed for a new name or a changed name. An
                        // uncarved trinket shows "price varies" instead, and the false flag marks
                        // that the carve button acts on the inventory/stash selection rather than
                        // on equipment.
                        int carve_price = tell_naming_price(selected_item);
                        CarveBtn.SetActive(true);
                        SceneMgr.GetComponent<SceneManagement>().change_key_active("carve", true);
                        does_carve_btn_relate_to_equipment = false;
                        bool is_it_generic = item_is_uncarved_trinket(selected_item.item_ID);
                        if (is_it_generic)
                        {
                            CarveText.GetComponent<Text>().text = "Carve runes\ninto this item?\n(price varies)";
                        }
                        else if (selected_item.overwritten_name.Equals(string.Empty))
                        {
                            CarveText.GetComponent<Text>().text = "Carve a name\ninto this item?\n(" + carve_price + " gold)";
                        }
                        else
                        {
                            CarveText.GetComponent<Text>().text = "Alter the name\nof this item?\n(" + carve_price + " gold)";
                        }
                    }
                    else
                    {
                        CarveBtn.SetActive(false);
                        SceneMgr.GetComponent<SceneManagement>().change_key_active("carve", false);
                        CarveText.GetComponent<Text>().text = "Cannot carve into\nor name item.\n(unidentified)";
                    }
                }
                else if (shop_or_loot_mode.Equals("dim_trader"))
                {
                    DimTraderPriceText.GetComponent<Text>().text = "I DON'T BUY ITEMS.";
                }
                else if (shop_or_loot_mode.Equals("dim_taker"))
                {
                    DimTakerItemImage.GetComponent<Image>().sprite = pic_ref.give_item_pic(selected_item.item_ID);
                    // No more than 8 items may be waiting in the collection; at 8 or more the
                    // handover is refused.
                    int howmany_in_loot_collection = DM.GetComponent<SaveLoadScript>().how_many_dimtrader_items_currently();
                    if (howmany_in_loot_collection < 8)
                    {
                        // This needs at least `dim_trade_cost` talent points. For example, a cost
                        // of 2 passes with 2 points (2 > 1) and fails with 1. The confirm button
                        // is shown only in this case.
                        if (players[pl].plleveluppoints > (dim_trade_cost-1))
                        {
                            if (dim_trade_cost == 1)
                            {
                                DimTakerResultText.GetComponent<UnityEngine.UI.Text>().text = "Confirm to spend 1 talent point as a token of power to facilitate the item being taken.";
                            }
                            else
                            {
                                DimTakerResultText.GetComponent<Text>().text = "Confirm to spend " + dim_trade_cost + " talent points as a token of power to facilitate the item being taken (and overcoming your special dwarven obsessions).";
                            }
                            // show btn confirm
                            DimTakerHandoverBtn.SetActive(true);
                        }
                        else
                        {
                            if (dim_trade_cost == 1)
                            {
                                DimTakerResultText.GetComponent<Text>().text = "You need to select a player with a talent point to spare as a token of power to facilitate the item being taken.";
                            }
                            else
                            {
                                DimTakerResultText.GetComponent<Text>().text = "You need to select a player with " + dim_trade_cost + " talent points to spare as a token of power to facilitate the item being taken (and overcoming your special dwarven obsessions).";
                            }

                            // dont' show btn confirm
                            DimTakerHandoverBtn.SetActive(false);
                        }
                    }
                    else
                    {
                        DimTakerResultText.GetComponent<Text>().text = "There are already 8 uncollected items. Until one is retrieved from the scrapyard merchant in the snowy outlaw camp, no more can be added.";
                        DimTakerHandoverBtn.SetActive(false);
                    }
                }
                else
                {
                    // The sell price is worked out before the sell check, even when the shop will
                    // not buy.
                    int sell_price = relevant_price_to_sell_to_shop();
                    if (shop.prohibit_sell == false)
                    {
                        ShopPriceText.GetComponent<Text>().text = "\noffer: " + sell_price + "\n";
                        SellBtn.SetActive(true);
                        SceneMgr.GetComponent<SceneManagement>().change_key_active("sell", true);
                    }
                    else
                    {
                        ShopPriceText.GetComponent<Text>().text = "\nI DON'T BUY ITEMS\n";
                        SellBtn.SetActive(false);
                        SceneMgr.GetComponent<SceneManagement>().change_key_active("sell", false);
                    }

                    ShopItemImage.GetComponent<Image>().sprite = pic_ref.give_item_pic(selected_item.item_ID);
                    // In a regular shop the narrative is set again here. An identified item needs
                    // no identify button, so it and the note are cleared.
                    if (selected_item.identified.Equals("YES"))
                    {
                        if (allow_for_constant_item_renaming == true)
                        {
                            if (selected_item.item_class.Equals("insignia"))
                            {
                                selected_item.remake_my_fulltext(item_ref.itemtypes[selected_item.item_ID].itemname, insignia_creator.give_fulltext_for_insignia(selected_item.item_ID, selected_item.overwritten_name, selected_item.boosts));
                            }
                            else
                            {
                                selected_item.remake_my_fulltext(item_ref.itemtypes[selected_item.item_ID].itemname, string.Empty);
                            }
                        }
                        set_itemnarrative(selected_item.fulltext, selected_item.res_dontuse2);
                        IdentifyBtn.SetActive(false);
                        SceneMgr.GetComponent<SceneManagement>().change_key_active("identify", false);
                        ShopIdentifyCannotText.GetComponent<Text>().text = string.Empty;
                    }
                    else
                    {
                        if (allow_for_constant_item_renaming == true)
                        {
                            if (selected_item.item_class.Equals("insignia"))
                            {
                                selected_item.remake_my_fulltext(item_ref.itemtypes[selected_item.item_ID].itemname, insignia_creator.give_fulltext_for_insignia(selected_item.item_ID, selected_item.overwritten_name, selected_item.boosts));
                            }
                            else
                            {
                                selected_item.remake_my_fulltext(item_ref.itemtypes[selected_item.item_ID].itemname, string.Empty);
                            }
                        }

                        set_itemnarrative_big(selected_item.unid_fulltext + "\n", selected_item.res_dontuse2);
                        // `relevant_price_to_id_at_shop` returns -1 when this shop cannot
                        // identify. Otherwise the fee is shown, and the false flag marks that
                        // identify acts on the inventory/stash selection rather than on equipment.
                        int id_fee = relevant_price_to_id_at_shop();
                        if (id_fee == -1) // none available
                        {

                            IdentifyBtn.SetActive(false);
                            SceneMgr.GetComponent<SceneManagement>().change_key_active("identify", false);
                            ShopIdentifyCannotText.GetComponent<Text>().text = "Not my expertise, cannot identify.";
                            ShopIdentifyPriceText.GetComponent<Text>().text = string.Empty;
                        }
                        else
                        {
                            IdentifyBtn.SetActive(true);
                            SceneMgr.GetComponent<SceneManagement>().change_key_active("identify", true);
                            does_id_btn_relate_to_equipment = false;
                            ShopIdentifyCannotText.GetComponent<Text>().text = string.Empty;
                            ShopIdentifyPriceText.GetComponent<Text>().text = "ID fee: " + id_fee;
                        }
                    }
                    // In a regular shop, buy, shop compare, shop class info and carve are all
                    // switched off while a party item is selected.
                    BuyBtn.SetActive(false);
                    SceneMgr.GetComponent<SceneManagement>().change_key_active("buy", false);
                    CompareShopBtn.SetActive(false);
                    SceneMgr.GetComponent<SceneManagement>().change_key_active("compare shop", false);
                    ShopSeeClassBtn.SetActive(false);
                    SceneMgr.GetComponent<SceneManagement>().change_key_active("w/class info", false);
					ShopItemPossibleText.SetActive(false);
					CarveBtn.SetActive(false);
					SceneMgr.GetComponent<SceneManagement>().change_key_active("carve", false);
                }
			} else if (displaymode.Equals("loot")) {
				// In loot mode, all loot-side controls are hidden while an inventory or stash item
				// is selected.
				LootToInvBtn.SetActive(false);
				SceneMgr.GetComponent<SceneManagement>().change_key_active("loot to inv", false);
				LootToStashBtn.SetActive(false);
				SceneMgr.GetComponent<SceneManagement>().change_key_active("loot to stash", false);
				CompareLootBtn.SetActive(false);
				SceneMgr.GetComponent<SceneManagement>().change_key_active("compare loot", false);
				LootSeeClassBtn.SetActive(false);
				SceneMgr.GetComponent<SceneManagement>().change_key_active("w/class info", false);
				LootItemPossibleText.SetActive(false);
			} 

			// The selection comes from inventory or stash, not equipment, so remove is switched
			// off in every mode.
			RemoveBtn.SetActive (false);
			SceneMgr.GetComponent<SceneManagement> ().change_key_active ("remove item", false);

			// The button panel opens only for a valid selection.
			ItemButtonPanel.SetActive (true);
		}
	} // invstash_click end




	/// <summary>
	/// Jumps to the last page. It keeps adding 16 while items remain past the current page's 16
	/// slots. For example, with 40 items and first 1: 40 &gt; 16 gives 17, 40 &gt; 32 gives 33, and
	/// 40 &gt; 48 fails, so items 33 to 40 are shown. If everything already fits on the page, only
	/// a warning is logged.
	/// </summary>
	public void itemsEndBtn_clicked() {
        Music_mgr.play_turnpage_sound();
		clear_all_possible_item_highlights ();
		if (party.invorstashshown.Equals ("inv")) {
			if (party.partyinvitems.Count > (inv_firstshowing + 15)) {
				while (party.partyinvitems.Count > (inv_firstshowing + 15)) {
					inv_firstshowing += 16;
				}
				// The start is validated before the page number and the items are redrawn, so both
				// use the same offset.
				check_invstashstart_is_valid ();
				update_invstash_pagedisplay ();
				update_invstash_itemdisplay ();
			} else {
				Debug.LogWarning ("plus btn active when no effect. first is " + inv_firstshowing + " and arraycount is " + party.partyinvitems.Count);
			}
		} else {
			if (party.partystashitems.Count > (stash_firstshowing + 15)) {
				while (party.partystashitems.Count > (stash_firstshowing + 15)) {
					stash_firstshowing += 16;
				}
				check_invstashstart_is_valid ();
				update_invstash_pagedisplay ();
				update_invstash_itemdisplay ();
			} else {
				Debug.LogWarning ("plus btn active when no effect. first is " + stash_firstshowing + " and arraycount is " + party.partystashitems.Count);
			}
		}
	} // itemsEndBtn_clicked




	/// <summary>
	/// Moves forward one page of 16. The condition matches `itemsEndBtn_clicked`, so it has no
	/// effect on the last page except a warning.
	/// </summary>
	public void itemsPlusBtn_clicked() {
        Music_mgr.play_turnpage_sound();
		clear_all_possible_item_highlights ();
		if (party.invorstashshown.Equals ("inv")) {
			if (party.partyinvitems.Count > (inv_firstshowing+15)) {
				inv_firstshowing += 16;
				check_invstashstart_is_valid ();
				update_invstash_pagedisplay ();
				update_invstash_itemdisplay ();
			} else {
				Debug.LogWarning ("plus btn active when no effect. first is " + inv_firstshowing + " and arraycount is " + party.partyinvitems.Count);
			}
		} else {
			if (party.partystashitems.Count > (stash_firstshowing+15)) {
				stash_firstshowing += 16;
				check_invstashstart_is_valid ();
				update_invstash_pagedisplay ();
				update_invstash_itemdisplay ();
			} else {
				Debug.LogWarning ("plus btn active when no effect. first is " + stash_firstshowing + " and arraycount is " + party.partystashitems.Count);
			}
		}
	} // itemsPlusBtn_clicked

	/// <summary>
	/// Moves back one page and clamps to 1. For example, 17 becomes 1, and an unaligned 5 would
	/// give -11, which is clamped to 1. On the first page only a warning is logged.
	/// </summary>
	public void itemsMinusBtn_clicked() {
        Music_mgr.play_turnpage_sound();
		clear_all_possible_item_highlights ();
		if (party.invorstashshown.Equals ("inv")) {
			if (inv_firstshowing > 1) {
				inv_firstshowing = Mathf.Max (1, inv_firstshowing - 16);
				check_invstashstart_is_valid ();
				update_invstash_pagedisplay ();
				update_invstash_itemdisplay ();
			} else {
				Debug.LogWarning ("minus btn active when no effect. first is " + inv_firstshowing + " and arraycount is " + party.partyinvitems.Count);
			}
		} else {
			if (stash_firstshowing > 1) {
				stash_firstshowing = Mathf.Max (1, stash_firstshowing - 16);
				check_invstashstart_is_valid ();
				update_invstash_pagedisplay ();
				update_invstash_itemdisplay ();
			} else {
				Debug.LogWarning ("minus btn active when no effect. first is " + stash_firstshowing + " and arraycount is " + party.partystashitems.Count);
			}
		}



	} // itemsMinusBtn_clicked

	/// <summary>
	/// Resets the loot start to 1 when it points past the list, for example after items were
	/// removed. The start is 1-based, so a start equal to the count is kept as a one-item page. An
	/// empty list still ends with a start of 1.
	/// </summary>
	private void check_lootstart_is_valid() {
		if ((loot_firstshowing) > lootitems.Count) {
			loot_firstshowing = 1;
		}
	}

	/// <summary>
	/// Resets the shop start the same way as the loot start, for the same cases.
	/// </summary>
	private void check_shopstart_is_valid() {
		if ((shop_firstshowing) > shopitems.Count) {
			shop_firstshowing = 1;
		}
	}
} // class end
