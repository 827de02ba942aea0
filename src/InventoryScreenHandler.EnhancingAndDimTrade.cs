/*
 * Applies an enhancer's upgrade to one equipped item and runs the setup and actions for the
 * enhancer, dim taker and dim trader screens, plus the reset of the spell and skill detail views.
 * prepare_for_crafting loads enhancer_specs from an NPC, works out which enhancements are unlocked
 * and picks a player; show_enhancer_panels_and_kickoff then draws the screen.
 * execute_enhancement_clicked calls perform_item_enhancement, which parses the '@'-separated
 * effect strings of enhancement_specs and changes
 * players[pl].playerequipment[enhancing_activeitem], then subtracts the costs, recalculates stats
 * and clears the selection. The dim taker path prices a handover in talent points (dim_trade_cost)
 * and moves an inventory or stash item into the SaveLoadScript's dimensional store, which holds at
 * most eight items. shopitems, shop_or_loot_mode and pl are shared across these methods.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class InventoryScreenHandler : ManagersThatResizeStuff {
    /// <summary>
    /// Every change lands on players[pl].playerequipment[enhancing_activeitem], so that index must
    /// point at a real item when this runs. Requirement increases are applied only when positive.
    /// Each effect is handled on its own: a parse failure or unknown name logs an error and skips
    /// that effect, and the remaining effects still apply. Each effect string needs at least as
    /// many '@'-separated values as its branch reads: one for most, two for the magic, resist, AC
    /// and HP branches, three for cold.
    /// </summary>
    private void perform_item_enhancement() {
        //STR REQ
        if (enhancement_specs.str_req_inc > 0)
            players[pl].playerequipment[enhancing_activeitem].str_req = players[pl].playerequipment[enhancing_activeitem].str_req + enhancement_specs.str_req_inc;

        //DEX REQ
        if (enhancement_specs.dex_req_inc > 0)
            players[pl].playerequipment[enhancing_activeitem].dex_req = players[pl].playerequipment[enhancing_activeitem].dex_req + enhancement_specs.dex_req_inc;

        //EFFECTS LOOP
        int fxval1 = 0;
        int fxval2 = 0;
        int fxval3 = 0;
        // Scratch values reused by every effect: fxval1..fxval3 take the parsed numbers and
        // roundingbonus takes the 0 or 1 from do_I_give_a_rounding_bonus. They carry no meaning
        // from one effect to the next.
        int roundingbonus = 0;

        // Effects apply in list order to the same item, so order matters: "phys@20" followed by
        // "physgap@50" gives a different minimum than the reverse, because the gap is measured
        // from whatever values exist at that moment.
        foreach (string fx in enhancement_specs.effects) {
            // The first token names the effect and the rest are its integer values; "range@2"
            // splits into "range" and "2".
            string[] str_Data = fx.Split ('@');
            if (str_Data [0].Equals ("range")) {
                // On failure TryParse sets fxval1 to 0, but the branch skips the assignment, so a
                // bad value leaves range unchanged.
                if (!int.TryParse (str_Data [1], out fxval1)) {
                    Debug.LogError ("unparseable RANGE effect in enhancement: " + fx);
                } else
                    players[pl].playerequipment[enhancing_activeitem].range = players[pl].playerequipment[enhancing_activeitem].range + fxval1;
            } else if (str_Data [0].Equals ("acc")) {
                if (!int.TryParse (str_Data [1], out fxval1)) {
                    Debug.LogError ("unparseable ACCURACY effect in enhancement: " + fx);
                } else
                    players[pl].playerequipment[enhancing_activeitem].hit_boost = players[pl].playerequipment[enhancing_activeitem].hit_boost + fxval1;
            } else if (str_Data [0].Equals ("evade")) {
                if (!int.TryParse (str_Data [1], out fxval1)) {
                    Debug.LogError ("unparseable EVADE effect in enhancement: " + fx);
                } else
                    players[pl].playerequipment[enhancing_activeitem].evade_plus = players[pl].playerequipment[enhancing_activeitem].evade_plus + fxval1;
            } else if (str_Data [0].Equals ("phys")) {
                //percentage calculation for every value, with a rounding bonus on the max values.
                if (!int.TryParse (str_Data [1], out fxval1)) {
                    Debug.LogError ("unparseable PHYS DAM effect in enhancement: " + fx);
                } else {
                    // Minimums are scaled by (100 + percent) / 100 with integer division, which
                    // truncates. For example, min 5 with "phys@15" gives 575 / 100 = 5.
                    players[pl].playerequipment[enhancing_activeitem].dam_slice_min = (players[pl].playerequipment[enhancing_activeitem].dam_slice_min * (100 + fxval1)) / 100;
                    // The bonus has to be computed from the old maximum before the next line
                    // overwrites it. For example, max 7 with 15 gives 7 * 115 = 805. Its last
                    // digit is 5, which is above 4, so the bonus is 1 and the new max is 1 + 805 /
                    // 100 = 9.
                    roundingbonus = do_I_give_a_rounding_bonus(players[pl].playerequipment[enhancing_activeitem].dam_slice_max, fxval1);
                    players[pl].playerequipment[enhancing_activeitem].dam_slice_max = roundingbonus + (players[pl].playerequipment[enhancing_activeitem].dam_slice_max * (100 + fxval1)) / 100;

                    // Pierce follows the same steps as slice: truncated minimum, then maximum plus
                    // the rounding bonus taken from the pre-change value.
                    players[pl].playerequipment[enhancing_activeitem].dam_pierce_min = (players[pl].playerequipment[enhancing_activeitem].dam_pierce_min * (100 + fxval1)) / 100;
                    roundingbonus = do_I_give_a_rounding_bonus(players[pl].playerequipment[enhancing_activeitem].dam_pierce_max, fxval1);
                    players[pl].playerequipment[enhancing_activeitem].dam_pierce_max = roundingbonus + ((players[pl].playerequipment[enhancing_activeitem].dam_pierce_max * (100 + fxval1)) / 100);


                    // Bludgeon uses the same steps. All three damage types share one percentage,
                    // so a single "phys" entry scales every physical range of the item.
                    players[pl].playerequipment[enhancing_activeitem].dam_bludg_min = (players[pl].playerequipment[enhancing_activeitem].dam_bludg_min * (100 + fxval1)) / 100;
                    roundingbonus = do_I_give_a_rounding_bonus(players[pl].playerequipment[enhancing_activeitem].dam_bludg_max, fxval1);
                    players[pl].playerequipment[enhancing_activeitem].dam_bludg_max = roundingbonus + (players[pl].playerequipment[enhancing_activeitem].dam_bludg_max * (100 + fxval1)) / 100;
                }
            } else if (str_Data [0].Equals ("physgap")) {
                //shifts the gap in the slice/pierce/bludg weapons
                if (!int.TryParse (str_Data [1], out fxval1)) {
                    Debug.LogError ("unparseable PHYS DAM GAP effect in enhancement: " + fx);
                } else {
                    // Each minimum moves toward its maximum by fxval1 percent of the current gap,
                    // and the maximums stay as they are. For example, min 4, max 10 with
                    // "physgap@50" gives 4 + (6 * 50) / 100 = 7. A negative value moves the
                    // minimum down instead.
                    players[pl].playerequipment[enhancing_activeitem].dam_slice_min = players[pl].playerequipment[enhancing_activeitem].dam_slice_min + ((players[pl].playerequipment[enhancing_activeitem].dam_slice_max - players[pl].playerequipment[enhancing_activeitem].dam_slice_min) * fxval1) / 100;
                    players[pl].playerequipment[enhancing_activeitem].dam_pierce_min = players[pl].playerequipment[enhancing_activeitem].dam_pierce_min + ((players[pl].playerequipment[enhancing_activeitem].dam_pierce_max - players[pl].playerequipment[enhancing_activeitem].dam_pierce_min) * fxval1) / 100;
                    players[pl].playerequipment[enhancing_activeitem].dam_bludg_min = players[pl].playerequipment[enhancing_activeitem].dam_bludg_min + ((players[pl].playerequipment[enhancing_activeitem].dam_bludg_max - players[pl].playerequipment[enhancing_activeitem].dam_bludg_min) * fxval1) / 100;
                }
            } else if (str_Data [0].Equals ("str")) {
                // Flat additive stats (str, dex, speed, lifesteal, undead, and range, accuracy and
                // evade above) all follow the same pattern: one parsed value added to the field.
                if (!int.TryParse (str_Data [1], out fxval1)) {
                    Debug.LogError ("unparseable STR effect in enhancement: " + fx);
                } else
                    players[pl].playerequipment[enhancing_activeitem].str_plus = players[pl].playerequipment[enhancing_activeitem].str_plus + fxval1;
            } else if (str_Data [0].Equals ("dex")) {
                if (!int.TryParse (str_Data [1], out fxval1)) {
                    Debug.LogError ("unparseable DEX effect in enhancement: " + fx);
                } else
                    players[pl].playerequipment[enhancing_activeitem].dex_plus = players[pl].playerequipment[enhancing_activeitem].dex_plus + fxval1;
            } else if (str_Data [0].Equals ("speed")) {
                if (!int.TryParse (str_Data [1], out fxval1)) {
                    Debug.LogError ("unparseable SPEED effect in enhancement: " + fx);
                } else
                    players[pl].playerequipment[enhancing_activeitem].speed_plus = players[pl].playerequipment[enhancing_activeitem].speed_plus + fxval1;
            } else if (str_Data [0].Equals ("lifesteal")) {
                if (!int.TryParse (str_Data [1], out fxval1)) {
                    Debug.LogError ("unparseable LIFESTEAL effect in enhancement: " + fx);
                } else
                    players[pl].playerequipment[enhancing_activeitem].lifesteal_perc = players[pl].playerequipment[enhancing_activeitem].lifesteal_perc + fxval1;
            } else if (str_Data [0].Equals ("undead")) {
                if (!int.TryParse (str_Data [1], out fxval1)) {
                    Debug.LogError ("unparseable UNDEAD effect in enhancement: " + fx);
                } else
                    players[pl].playerequipment[enhancing_activeitem].undead_boost = players[pl].playerequipment[enhancing_activeitem].undead_boost + fxval1;

                //MAGIC family
            } else if (str_Data [0].Equals ("magic")) {
                // The single '&' makes both TryParse calls run. If either fails, the effect is
                // rejected and neither damage bound changes. The format is "magic@min@max", and
                // both values are added as flat amounts.
                if (!(int.TryParse (str_Data [1], out fxval1) & int.TryParse (str_Data [2], out fxval2))) {
                    Debug.LogError ("unparseable MAGIC DAM effect in enhancement: " + fx);
                } else {
                    players[pl].playerequipment[enhancing_activeitem].dam_magic_min = players[pl].playerequipment[enhancing_activeitem].dam_magic_min + fxval1;
                    players[pl].playerequipment[enhancing_activeitem].dam_magic_max = players[pl].playerequipment[enhancing_activeitem].dam_magic_max + fxval2;
                }
            } else if (str_Data [0].Equals ("fire")) {
                // Fire follows the magic pattern: "fire@min@max" adds both values to the fire
                // bounds.
                if (!(int.TryParse (str_Data [1], out fxval1) & int.TryParse (str_Data [2], out fxval2))) {
                    Debug.LogError ("unparseable FIRE DAM effect in enhancement: " + fx);
                } else {
                    players[pl].playerequipment[enhancing_activeitem].dam_fire_min = players[pl].playerequipment[enhancing_activeitem].dam_fire_min + fxval1;
                    players[pl].playerequipment[enhancing_activeitem].dam_fire_max = players[pl].playerequipment[enhancing_activeitem].dam_fire_max + fxval2;
                }
            } else if (str_Data [0].Equals ("elec")) {
                // Electric damage follows the same two-value pattern as magic and fire.
                if (!(int.TryParse (str_Data [1], out fxval1) & int.TryParse (str_Data [2], out fxval2))) {
                    Debug.LogError ("unparseable ELEC DAM effect in enhancement: " + fx);
                } else {
                    players[pl].playerequipment[enhancing_activeitem].dam_elec_min = players[pl].playerequipment[enhancing_activeitem].dam_elec_min + fxval1;
                    players[pl].playerequipment[enhancing_activeitem].dam_elec_max = players[pl].playerequipment[enhancing_activeitem].dam_elec_max + fxval2;
                }
            } else if (str_Data [0].Equals ("cold")) {
                // Cold takes a third value: "cold@min@max@slow" adds to the minimum, the maximum
                // and dam_cold_slow, and all three must parse.
                if (!(int.TryParse (str_Data [1], out fxval1) & int.TryParse (str_Data [2], out fxval2) & int.TryParse (str_Data [3], out fxval3))) {
                    Debug.LogError ("unparseable COLD DAM effect in enhancement: " + fx);
                } else {
                    players[pl].playerequipment[enhancing_activeitem].dam_cold_min = players[pl].playerequipment[enhancing_activeitem].dam_cold_min + fxval1;
                    players[pl].playerequipment[enhancing_activeitem].dam_cold_max = players[pl].playerequipment[enhancing_activeitem].dam_cold_max + fxval2;
                    players[pl].playerequipment[enhancing_activeitem].dam_cold_slow = players[pl].playerequipment[enhancing_activeitem].dam_cold_slow + fxval3;
                }
            } else if (str_Data [0].Equals ("poison")) {
                // Poison uses the two-value min/max pattern.
                if (!(int.TryParse (str_Data [1], out fxval1) & int.TryParse (str_Data [2], out fxval2))) {
                    Debug.LogError ("unparseable POISON DAM effect in enhancement: " + fx);
                } else {
                    players[pl].playerequipment[enhancing_activeitem].dam_poison_min = players[pl].playerequipment[enhancing_activeitem].dam_poison_min + fxval1;
                    players[pl].playerequipment[enhancing_activeitem].dam_poison_max = players[pl].playerequipment[enhancing_activeitem].dam_poison_max + fxval2;
                }
            } else if (str_Data [0].Equals ("drain")) {
                // Drain uses the two-value min/max pattern.
                if (!(int.TryParse (str_Data [1], out fxval1) & int.TryParse (str_Data [2], out fxval2))) {
                    Debug.LogError ("unparseable DRAIN DAM effect in enhancement: " + fx);
                } else {
                    players[pl].playerequipment[enhancing_activeitem].dam_drain_min = players[pl].playerequipment[enhancing_activeitem].dam_drain_min + fxval1;
                    players[pl].playerequipment[enhancing_activeitem].dam_drain_max = players[pl].playerequipment[enhancing_activeitem].dam_drain_max + fxval2;
                }

                //RESIST family
            } else if (str_Data [0].Equals ("resevil")) {
                if (!(int.TryParse (str_Data [1], out fxval1) & int.TryParse (str_Data [2], out fxval2))) {
                    Debug.LogError ("unparseable RES EVIL effect in enhancement: " + fx);
                } else {
                    // A resist effect raises the value by fxval1 but caps the result at fxval2,
                    // and the outer Max keeps a value that is already above the cap from being
                    // lowered. For example, res 30 with "@10@35" becomes min(40, 35) = 35, while
                    // res 40 with the same effect stays 40. The "resevil" name writes to
                    // res_drain.
                    players[pl].playerequipment[enhancing_activeitem].res_drain = Mathf.Max (players[pl].playerequipment[enhancing_activeitem].res_drain, Mathf.Min (players[pl].playerequipment[enhancing_activeitem].res_drain + fxval1, fxval2));
                }
            } else if (str_Data [0].Equals ("resfire")) {
                if (!(int.TryParse (str_Data [1], out fxval1) & int.TryParse (str_Data [2], out fxval2))) {
                    Debug.LogError ("unparseable RES FIRE effect in enhancement: " + fx);
                } else {
                    // Same capped raise as above, applied to res_fire.
                    players[pl].playerequipment[enhancing_activeitem].res_fire = Mathf.Max (players[pl].playerequipment[enhancing_activeitem].res_fire, Mathf.Min (players[pl].playerequipment[enhancing_activeitem].res_fire + fxval1, fxval2));
                }
            } else if (str_Data [0].Equals ("rescold")) {
                if (!(int.TryParse (str_Data [1], out fxval1) & int.TryParse (str_Data [2], out fxval2))) {
                    Debug.LogError ("unparseable RES COLD effect in enhancement: " + fx);
                } else {
                    // Same capped raise, applied to res_cold.
                    players[pl].playerequipment[enhancing_activeitem].res_cold = Mathf.Max (players[pl].playerequipment[enhancing_activeitem].res_cold, Mathf.Min (players[pl].playerequipment[enhancing_activeitem].res_cold + fxval1, fxval2));
                }
            } else if (str_Data [0].Equals ("reselec")) {
                if (!(int.TryParse (str_Data [1], out fxval1) & int.TryParse (str_Data [2], out fxval2))) {
                    Debug.LogError ("unparseable RES ELEC effect in enhancement: " + fx);
                } else {
                    // Same capped raise, applied to res_elec.
                    players[pl].playerequipment[enhancing_activeitem].res_elec = Mathf.Max (players[pl].playerequipment[enhancing_activeitem].res_elec, Mathf.Min (players[pl].playerequipment[enhancing_activeitem].res_elec + fxval1, fxval2));
                }
            }
            //DEFENSE family
            else if (str_Data [0].Equals ("AC")) {
                // The format is "AC@percent@flat". Each armour value takes the larger of the
                // percentage increase (with rounding bonus) and the old value plus the flat
                // amount. For example, with "AC@10@1", AC 3 gives max(330 / 100 = 3, 3 + 1 = 4) =
                // 4, while AC 20 gives max(22, 21) = 22. Small values therefore gain from the flat
                // part and large ones from the percentage.
                if (!(int.TryParse (str_Data [1], out fxval1) & int.TryParse (str_Data [2], out fxval2))) {
                    Debug.LogError ("unparseable AC effect in enhancement: " + fx);
                } else {
                    // The bonus for each armour type is taken from its value before the assignment
                    // on the next line.
                    roundingbonus = do_I_give_a_rounding_bonus(players[pl].playerequipment[enhancing_activeitem].AC_slice, fxval1);
                    players[pl].playerequipment[enhancing_activeitem].AC_slice = Mathf.Max(roundingbonus + ((players[pl].playerequipment[enhancing_activeitem].AC_slice * (100 + fxval1)) / 100), players[pl].playerequipment[enhancing_activeitem].AC_slice + fxval2);
                    roundingbonus = do_I_give_a_rounding_bonus(players[pl].playerequipment[enhancing_activeitem].AC_pierce, fxval1);
                    players[pl].playerequipment[enhancing_activeitem].AC_pierce = Mathf.Max(roundingbonus + ((players[pl].playerequipment[enhancing_activeitem].AC_pierce * (100 + fxval1)) / 100), players[pl].playerequipment[enhancing_activeitem].AC_pierce + fxval2);
                    roundingbonus = do_I_give_a_rounding_bonus(players[pl].playerequipment[enhancing_activeitem].AC_bludg, fxval1);
                    players[pl].playerequipment[enhancing_activeitem].AC_bludg = Mathf.Max(roundingbonus + ((players[pl].playerequipment[enhancing_activeitem].AC_bludg * (100 + fxval1)) / 100), players[pl].playerequipment[enhancing_activeitem].AC_bludg + fxval2);
                }
            } else if (str_Data [0].Equals ("HP") || str_Data [0].Equals ("hp")) {
                // Either case of the name is accepted. The first value adds to hp_boost and the
                // second to hp_regboost, and both must parse.
                if (!(int.TryParse (str_Data [1], out fxval1) & int.TryParse (str_Data [2], out fxval2))) {
                    Debug.LogError ("unparseable HP effect in enhancement: " + fx);
                } else {
                    players[pl].playerequipment[enhancing_activeitem].hp_boost = players[pl].playerequipment[enhancing_activeitem].hp_boost + fxval1;
                    players[pl].playerequipment[enhancing_activeitem].hp_regboost = players[pl].playerequipment[enhancing_activeitem].hp_regboost + fxval2;
                }
            } else {
                // Unknown effect names are only logged, and the loop moves on to the next entry.
                Debug.LogError ("unsupported craft effect: " + fx);
            }
        }
        //adjust gold cost
        players[pl].playerequipment[enhancing_activeitem].price = players[pl].playerequipment[enhancing_activeitem].price + enhancement_specs.cost_gold;

        //count this item as being upgraded
        players[pl].playerequipment[enhancing_activeitem].res_dontuse2 = players[pl].playerequipment[enhancing_activeitem].res_dontuse2 + 1;
        //update itemname and description
        players[pl].playerequipment[enhancing_activeitem].remake_my_fulltext(item_ref.itemtypes[players[pl].playerequipment[enhancing_activeitem].item_ID].itemname, string.Empty);
    }

    /// <summary>
    /// Returns 1 when the last decimal digit of start * (100 + percentage_inc) is 5 or more,
    /// otherwise 0. For example, start 7 and 15 give 805, so the result is 1, while start 9 and 20
    /// give 1080, so the result is 0. The callers add this to a value already truncated by / 100.
    /// </summary>
    private int do_I_give_a_rounding_bonus(int start, int percentage_inc) {
        int result = 0;
        // The expression equals product % 10. Integer division truncates toward zero, so a
        // negative product gives a remainder of zero or below and never earns the bonus.
        if (((start * (100 + percentage_inc)) - (((start * (100 + percentage_inc)) / 10) * 10)) > 4) {
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Applies the enhancement and then takes the costs. The item's price has already been raised
    /// inside perform_item_enhancement by the same cost_gold that is taken from party gold here.
    /// Talent point, HP and SP costs are applied only when their fields are positive.
    /// </summary>
    public void execute_enhancement_clicked() {
        Music_mgr.play_levelup_sound();
        perform_item_enhancement();
        //deducting taxes
        party.partygold = party.partygold - enhancement_specs.cost_gold;
        if (enhancement_specs.cost_TP > 0)
            players[pl].plleveluppoints = players[pl].plleveluppoints - enhancement_specs.cost_TP;
        // The cost vector holds a percentage in x and a minimum in y, and the larger one is taken
        // from base max HP. For example, base 80 with x 10 and y 5 loses max(5, 10 * 80 / 100 = 8)
        // = 8, leaving 72. The SP cost below follows the same rule.
        if (enhancement_specs.cost_hp_perc_min.y > 0)
            players[pl].plbasehpmax = players[pl].plbasehpmax - Mathf.Max(enhancement_specs.cost_hp_perc_min.y, ((enhancement_specs.cost_hp_perc_min.x * players[pl].plbasehpmax) / 100));
        if (enhancement_specs.cost_sp_perc_min.y > 0)
            players[pl].plbasespmax = players[pl].plbasespmax - Mathf.Max(enhancement_specs.cost_sp_perc_min.y, ((enhancement_specs.cost_sp_perc_min.x * players[pl].plbasespmax) / 100));

        //unequip
        if (enhancing_will_it_unequip)
            execute_remove_clicked(false, true, true);
        // The endgame flag is true when quest 60 is fulfilled or rewarded. It is worked out after
        // any unequip so that calculate_playerstats sees the final equipment and reduced base
        // values.
        bool endgame = (party.what_is_queststatus(60).Equals("fulfilled") | party.what_is_queststatus(60).Equals("rewarded"));
        // Stats are recalculated only after the item changes, cost deductions and optional unequip
        // are all done, so the shown totals include every one of them.
        game_data.calculate_playerstats(pl, endgame);
        //show stats and lock in
        enhancing_activeitem = -1;
        // enhancing_activeitem has just been reset to -1, so both lists redraw with no item
        // chosen. Another enhancement then needs a fresh item selection.
        show_equipment_for_enhancing_choice();
        show_enhancing_right_side();
    }

    /// <summary>
    /// Switches the inventory screen into dim taker mode. Setting shop_or_loot_mode to "dim_taker"
    /// here is what the handover button checks later. The talent point price dim_trade_cost is
    /// fixed at this point.
    /// </summary>
    public void show_dim_taker_panels_and_kickoff() {
        clear_popup();
        am_I_in_fight = false;
        displaymode = "shop";
        shop_or_loot_mode = "dim_taker";
        subdisplaymode_abilities = string.Empty;
        hide_everything_but_playerselectpanel();
        int active_playercount = party.how_many_players_are_alive_and_obsessed_dwarves();
        // The price depends on the count returned by the party: a count of 0 costs 1, otherwise 2
        // * (count + 1) + 1. For example, a count of 3 gives 9.
        if (active_playercount == 0) {
            dim_trade_cost = 1;
        } else {
            dim_trade_cost = 2 * (active_playercount + 1) + 1;
        }
        // The player is selected before show_playerequipment so that the equipment shown belongs
        // to pl.
        select_player(pl, false);
        show_playerequipment();
        ItemNarrativePanel.SetActive(true);
        clear_item_narrative();
        InventorySelectPanel.SetActive(true);
        InventorySortPanel.SetActive(true); InventoryChangePanel.SetActive(true);
        // The inventory or stash paging is validated before the page and item displays are rebuilt
        // from it.
        check_invstashstart_is_valid();
        update_invstash_pagedisplay();
        InventoryBigContentPanel.SetActive(true);
        update_invstash_itemdisplay();
        DimTakerHeaderPanel.SetActive(true);
        DimTraderHeaderPanel.SetActive(false);
        ShopSortPanel.SetActive(false);
        ShopContentPanel.SetActive(true);
        // The owner picture and name come from the current shop.
        DimTakerOwnerImage.GetComponent<Image>().sprite = pic_ref.give_npc_pic(shop.picid);
        DimTakerOwnerText.GetComponent<Text>().text = shop.displayname;
        EquipmentPanel.SetActive(true);
        ItemNarrativePanel.SetActive(true);
        // shop_firstshowing is set before check_shopstart_is_valid. The stock is then drawn from
        // shopitems, sized by the dimensional store's count.
        shop_firstshowing = 1;
        check_shopstart_is_valid();
        show_dim_taker_stock();
    }

    /// <summary>
    /// Hands the selected inventory or stash item to the dimensional store. It needs a valid
    /// activeitemID for the list currently shown, fewer than eight stored items, dim_taker mode and
    /// enough talent points. The handover button is hidden at the end on every path.
    /// </summary>
    public void handover_to_dim_taker_Btn_clicked () {
        // The index is checked against whichever list invorstashshown names, so an index valid
        // only for the other list is rejected.
        if (activeitemID > -1 && ((activeitemID < party.partyinvitems.Count && party.invorstashshown.Equals("inv")) || activeitemID < party.partystashitems.Count && party.invorstashshown.Equals("stash"))) {
            int amount = DM.GetComponent<SaveLoadScript>().how_many_dimtrader_items_currently();
            if (amount < 8 && shop_or_loot_mode.Equals("dim_taker")) {
                // "> dim_trade_cost - 1" is the same as "at least dim_trade_cost". With a cost of
                // 9, a player with 9 points qualifies and one with 8 does not.
                if (players[pl].plleveluppoints > (dim_trade_cost - 1)) {
                    players[pl].plleveluppoints = players[pl].plleveluppoints - dim_trade_cost;
                    if (party.invorstashshown.Equals("inv")) {
                        // The item is passed to the store before RemoveAt, while activeitemID
                        // still points at it.
                        DM.GetComponent<SaveLoadScript>().take_item_to_dimension_and_flag_for_next_dimsave_data(party.partyinvitems[activeitemID]);
                        party.partyinvitems.RemoveAt(activeitemID);
                    } else {
                        DM.GetComponent<SaveLoadScript>().take_item_to_dimension_and_flag_for_next_dimsave_data(party.partystashitems[activeitemID]);
                        party.partystashitems.RemoveAt(activeitemID);
                    }
                    // shopitems is reloaded from the store before redrawing, so the slots show the
                    // new item and the list matches the store's count.
                    take_shopitems_data_from_dimension();
                    show_dim_taker_stock();
                    Music_mgr.play_inv_sound_for_itemslot(2);
                    clear_all_possible_item_highlights();
                    check_invstashstart_is_valid();
                    update_invstash_pagedisplay();
                    update_invstash_itemdisplay();
                    // The message tells the player that the item reaches other parties only after
                    // saving.
                    DimTakerResultText.GetComponent<Text>().text = "DONE! Save your game to make the item appear for other parties.";
                } else {
                    DimTakerResultText.GetComponent<Text>().text = "You lack the required talent point as a token of power to facilitate the action. Try another player.";
                    Music_mgr.play_fail_sound();
                }
            } else {
                Debug.Log("handover click but not allowed. mode is  " + shop_or_loot_mode + " and playerprefs has array count of " + amount);
                clear_all_possible_item_highlights();
            }
        } else {
            Debug.LogError ("activeitemID is -1 or outside array but HANDOVER button was able to be clicked...: "+ activeitemID);
        }
        // Hiding the button forces a new item selection before the next handover.
        DimTakerHandoverBtn.SetActive (false);
    }

    /// <summary>
    /// shopitems ends up as the list returned by give_dimensional_stock.
    /// </summary>
    private void take_shopitems_data_from_dimension () {
        shopitems = new List<Itemclass>();
        shopitems = DM.GetComponent<SaveLoadScript>().give_dimensional_stock();
    }

    /// <summary>
    /// Draws the eight fixed shop slots. Each frame is reset to white. Only the first `amount`
    /// slots get a picture from shopitems, so shopitems must hold at least that many entries.
    /// </summary>
    private void show_dim_taker_stock () {
        int amount = DM.GetComponent<SaveLoadScript>().how_many_dimtrader_items_currently();
        for (int i = 0; i < 8; i++) {
            shopslot_frames[i].GetComponent<Image>().color = Color.white;
            if (amount > i) {
                shopslot_pics[i].SetActive(true);
                shopslot_pics[i].GetComponent<Image>().sprite = pic_ref.give_item_pic(shopitems[i].item_ID);
            } else {
                shopslot_pics[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Refreshes the equipment view and shows pl's talent points. It hides the handover button,
    /// picks the status message from the stored count (0, 8, or in between) and blanks the item
    /// image.
    /// </summary>
    private void update_talentpoints_and_clear_dimtakeritemdisplay () {
        show_playerequipment();
        ItemNarrativePanel.SetActive(true);
        clear_item_narrative();
        DimTakerTPText.GetComponent<Text>().text = "Talent Points:  " + players[pl].plleveluppoints;
        DimTakerHandoverBtn.SetActive(false);
        int amount = DM.GetComponent<SaveLoadScript>().how_many_dimtrader_items_currently();
        if (amount == 0) {
            DimTakerResultText.GetComponent<Text>().text = "Select an item from your inventory or stash.";
        } else if (amount == 8) {
            DimTakerResultText.GetComponent<Text>().text = "There are already 8 uncollected items. Until one is retrieved from the scrapyard merchant in the snowy outlaw camp, no more can be added.";
        } else {
            DimTakerResultText.GetComponent<Text>().text = "There are currently " + amount + " stored items. Select an item from your inventory or stash to add another.";
        }
        DimTakerItemImage.GetComponent<Image>().sprite = pic_ref.give_EMPTY_overlaypic();
    }

    /// <summary>
    /// Switches to dim trader mode with the trader header instead of the taker header. Shop paging
    /// and item display are refreshed, and the method ends with the talent point and status refresh
    /// above.
    /// </summary>
    public void show_dim_trader_panels_and_kickoff () {
        clear_popup();
        am_I_in_fight = false;
        displaymode = "shop";
        shop_or_loot_mode = "dim_trader";
        subdisplaymode_abilities = string.Empty;
        hide_everything_but_playerselectpanel();
        InventorySelectPanel.SetActive(true);
        InventorySortPanel.SetActive(true);
        InventoryChangePanel.SetActive(true);
        check_invstashstart_is_valid();
        update_invstash_pagedisplay();
        InventoryBigContentPanel.SetActive(true);
        update_invstash_itemdisplay();
        DimTraderHeaderPanel.SetActive(true);
        DimTakerHeaderPanel.SetActive(false);
        ShopSortPanel.SetActive(false);
        ShopContentPanel.SetActive(true);
        DimTraderOwnerImage.GetComponent<Image>().sprite = pic_ref.give_npc_pic(shop.picid);
        DimTraderOwnerText.GetComponent<Text>().text = shop.displayname;
        EquipmentPanel.SetActive(true);
        ItemNarrativePanel.SetActive(true);
        // As in the taker setup, the player is selected before the equipment is shown.
        select_player(pl, false);
        show_playerequipment();
        shop_firstshowing = 1;
        check_shopstart_is_valid();
        update_shop_itemdisplay();
        update_shop_pagedisplay();
        update_talentpoints_and_clear_dimtakeritemdisplay();
    }

    /// <summary>
    /// Opens the enhancer screen. show_current_enhancement runs before the item list and right side
    /// are drawn.
    /// </summary>
    public void show_enhancer_panels_and_kickoff() {
        clear_popup();
        am_I_in_fight = false;
        displaymode = "enhancer";
        shop_or_loot_mode = "enhancer";
        subdisplaymode_abilities = string.Empty;
        hide_everything_but_playerselectpanel();
        EnhancerPanel.SetActive(true);
        EnhanceActionsPanel.SetActive(true);
        EquipmentPanel.SetActive(true);
        ItemNarrativePanel.SetActive(true);
        show_current_enhancement();
        show_equipment_for_enhancing_choice();
        show_enhancing_right_side();
    }

    /// <summary>
    /// Loads enhancer_specs from the NPC on the current map and resets the item selection. It
    /// chooses a starting player and builds enhancing_is_unlocked before any enhancement is shown.
    /// </summary>
    public void prepare_for_crafting(int NPCid) {
        displaymode = "enhancer";
        enhancer_specs = NPC_ref.give_NPC(party.currentmap, NPCid).enhance_specs;
        EnhancerImage.GetComponent<Image>().sprite = pic_ref.give_enhancer_pic(enhancer_specs.picid);
        EnhancerNameText.GetComponent<Text>().text = string.Empty + enhancer_specs.displayname;
        PersonSelectPanel.SetActive(true);
        enhancing_activeitem = -1; enhancing_activeplayer = 0;
        // Counts the players among the six with plhp below 1 and uses that count as the index. For
        // example, with players 0 and 1 down, player 2 is selected.
        for (int a = 0; a < 6; a++) {
            if (players[a].plhp < 1) {
                enhancing_activeplayer++;
            }
        }
        // A count of 6 (all six down) would be past the last player, so it falls back to player 0.
        if (enhancing_activeplayer > 5) {
            Debug.LogError("in crafting even all players are dead ??");
            enhancing_activeplayer = 0;
        }
        select_player(enhancing_activeplayer, true);
        // The selected player's overlay gets the green highlight.
        playeroverlaypics[enhancing_activeplayer].GetComponent<Image>().sprite = pic_ref.give_GREENHIGHLIGHT_overlaypic();
        enhancing_selected_enhancement = 0;
        enhancing_is_unlocked = new List<bool>();
        // enhancing_is_unlocked lines up index for index with enhancer_specs.enhancements. A
        // quest_to_unlock of -1 means there is no requirement; otherwise the entry unlocks once
        // that quest is fulfilled or rewarded.
        for (int i = 0; i < enhancer_specs.enhancements.Count; i++) {
            if (enhancer_specs.enhancements[i].quest_to_unlock == -1) {
                enhancing_is_unlocked.Add(true);
            } else if (party.what_is_queststatus(enhancer_specs.enhancements[i].quest_to_unlock).Equals("rewarded") || party.what_is_queststatus(enhancer_specs.enhancements[i].quest_to_unlock).Equals("fulfilled")) {
                enhancing_is_unlocked.Add(true);
            } else {
                enhancing_is_unlocked.Add(false);
            }
        }
        // Every cost panel and both of its statement texts are switched on here.
        EnhItemGoldPanel.SetActive(true); EnhItemGoldText.SetActive(true);
        EnhItemGoldGreenStatementText.SetActive(true); EnhItemGoldRedStatementText.SetActive(true);
        EnhItemTPPanel.SetActive(true); EnhItemTPText.SetActive(true);
        EnhItemTPGreenStatementText.SetActive(true); EnhItemTPRedStatementText.SetActive(true);
        EnhItemHPPanel.SetActive(true); EnhItemHPText.SetActive(true);
        EnhItemHPGreenStatementText.SetActive(true); EnhItemHPRedStatementText.SetActive(true);
        EnhItemSPPanel.SetActive(true); EnhItemSPText.SetActive(true);
        EnhItemSPGreenStatementText.SetActive(true); EnhItemSPRedStatementText.SetActive(true);
        EnhItemStrDexPanel.SetActive(true); EnhItemNewStrDexText.SetActive(true);
        EnhItemNewStrDexGreenStatementText.SetActive(true); EnhItemNewStrDexYellowStatementText.SetActive(true);
    }

    /// <summary>
    /// Switches to the spell view of the abilities screen. The active mode buttons turn cyan and
    /// the others white, and the shop, enhancer and dimension panels are hidden.
    /// spellgroup_selected(0) opens the first spell group, and the skill and weapon panels are
    /// turned off.
    /// </summary>
    public void change_display_to_spell_abilities() {
        displaymode = "abilities"; subdisplaymode_abilities = "spells";
        hide_everything_but_playerselectpanel();
        SceneMgr.GetComponent<SceneManagement>().change_key_state ("inv spell view");
        PersonSelectPanel.SetActive(true);
        InvModeSelectPanel.SetActive(true);
        StatsBtn.GetComponent<Image>().color = Color.white;
        AbilitiesBtn.GetComponent<Image>().color = Color.cyan;
        ShopBtn.GetComponent<Image>().color = Color.white;
        LootBtn.GetComponent<Image>().color = Color.white;
        AbilitiesModeSelectPanel.SetActive(true);
        SkillsBtn.GetComponent<Image>().color = Color.white;
        WeaponBtn.GetComponent<Image>().color = Color.white;
        SpellsBtn.GetComponent<Image>().color = Color.cyan;
        EnhancerPanel.SetActive(false);
        DimTraderHeaderPanel.SetActive(false);
        DimTakerHeaderPanel.SetActive(false);
        BookStorePanel.SetActive(false);
        TalentpointPanel.SetActive(true);
        show_playerdetails_in_talentpointheader();
        SpellNarrativePanel.SetActive(true);
        SpellGroupSelectPanel.SetActive(true);
        spellgroup_selected(0);
        SkillNarrativePanel.SetActive(false);
        SkillGroupSelectPanel.SetActive(false);
        WeaponDetailPanel.SetActive(false);
        WeaponActionChoicePanel.SetActive(false);
        SpellsSkillsPanel.SetActive(true);
        RaiseSpellInfoPanel.SetActive(true);
        RaiseSkillInfoPanel.SetActive(false);
    }

    /// <summary>
    /// Setting activespellorskill_ID to -1 marks that no skill is selected. The narrative texts and
    /// raise texts are blanked, and the trainer image and plus/minus buttons are hidden.
    /// </summary>
    private void clear_skilldetail () {
        activespellorskill_ID = -1;
        SkillNarrativeImage.SetActive (false);
        SkillNarrativeBodyText.GetComponent<Text>().text = "SELECT A SKILL FROM THE RIGHT";
        SkillNarrativeNameText.GetComponent<Text>().text  = string.Empty;
        SkillNarrativeChargingText.GetComponent<Text>().text = string.Empty; 
        SpellBookNameLabel.GetComponent<TextFade>().clear_texts();
        RaiseSkillImage.SetActive(false);
        RaiseSkillCurrentText.GetComponent<Text>().text = string.Empty;
        RaiseSkillLabel.GetComponent<Text>().text = string.Empty;
        RaiseSkillCurrentLabel.GetComponent<Text>().text = string.Empty;
        TrainerImage.SetActive(false);
        TrainerPlusBtn.SetActive(false);
        TrainerMinusBtn.SetActive(false);
        SkillTrainerLabel.GetComponent<Text>().text = string.Empty;
        TrainerText.GetComponent<Text>().text = string.Empty;
    }

    /// <summary>
    /// Uses the same activespellorskill_ID reset as the skill view. It also hides the raise button
    /// and all nine entries of SpellBooks.
    /// </summary>
    private void clear_spelldetail () {
        activespellorskill_ID = -1;
        SpellNarrativeImage.SetActive(false);
        SpellNarrativeBodyText.GetComponent<Text>().text = "SELECT A SPELL FROM THE RIGHT";
        SpellNarrativeNameText.GetComponent<Text>().text = string.Empty;
        SpellNarrativeCostText.GetComponent<Text>().text = string.Empty;
        SpellBookNameLabel.GetComponent<TextFade>().clear_texts();
        RaiseSpellImage.SetActive(false);
        RaiseSpellText.GetComponent<Text>().text = string.Empty;
        RaiseSpellBtn.SetActive(false);
        RaiseSpellCurrentText.GetComponent<Text>().text = string.Empty;
        RaiseSpellCurrentLabel.GetComponent<Text>().text = string.Empty;

        for (int i = 0; i < 9; i++) {
            SpellBooks[i].SetActive(false);
        }
    }

}
