/*
 * Builds the enhancer screen from two inputs: the selected enhancement and the chosen character's
 * equipment. show_current_enhancement reads enhancer_specs.enhancements at
 * enhancing_selected_enhancement and stores it in enhancement_specs. It then renders that entry's
 * name, maximum level, item classes, requirement changes, effect lines and costs.
 * show_enhancing_right_side reads the stored enhancement_specs together with
 * enhancing_activeplayer, enhancing_activeitem and enhancing_is_unlocked. From these it decides
 * which labels, warnings, cost rows and execute button are visible, so show_current_enhancement
 * has to run first after the selection changes. A click on an equipment slot goes through
 * equipment_id_click_to_be_considered_for_crafting, which updates enhancing_activeitem and redraws
 * the right side. All these methods share the class-wide pl index, and each one resets it to the
 * enhancing character before use.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class InventoryScreenHandler : ManagersThatResizeStuff
{
    /// <summary>
    /// Renders the left-hand description of the currently selected enhancement and stores that
    /// entry in enhancement_specs, which the right-side checks later read.
    /// </summary>
    private void show_current_enhancement()
    {
        // The index must be below the list size. When it is out of range only an error is logged,
        // no widget changes, and enhancement_specs keeps its previous value.
        if (enhancer_specs.enhancements.Count > enhancing_selected_enhancement)
        {
            enhancement_specs = enhancer_specs.enhancements[enhancing_selected_enhancement];

            // The counter is one-based for display: index 0 in a list of 3 shows "ENHANCEMENT 1 of
            // 3".
            EnhancementsCounterText.GetComponent<Text>().text = "ENHANCEMENT " + (enhancing_selected_enhancement + 1) + " of " + enhancer_specs.enhancements.Count;
            // The next button is shown only when there is more than one enhancement to cycle
            // through.
            EnhancementNextBtn.SetActive(enhancer_specs.enhancements.Count > 1);

            EnhancementNameText.GetComponent<Text>().text = "" + enhancement_specs.enh_name;

            int maxlevel = enhancement_specs.enh_maxlevel;
            // The god_doubleenhancements save flag adds 2 to the cap rather than multiplying it,
            // so a max level of 3 is shown as 5. show_enhancing_right_side applies the same rule
            // when it checks the item's count, and the two must stay in step.
            if (DM.GetComponent<SaveLoadScript>().god_doubleenhancements == true)
            {
                maxlevel = 2 + maxlevel;
            }
            EnhancementMaxLevelText.GetComponent<Text>().text = "" + maxlevel;

            // The class list text comes from give_enhancement_classnames, using the enhancement's
            // allowed item classes.
            EnhancementItemtypeText.GetComponent<Text>().text = "" + give_enhancement_classnames(enhancement_specs.enh_itemclasses);

            // enhancing_is_unlocked runs parallel to enhancer_specs.enhancements and is read at
            // the same index. If it is too short, the error further down is logged and the cost,
            // effect and lock widgets keep whatever they showed before.
            if (enhancing_is_unlocked.Count > enhancing_selected_enhancement)
            {

                // A locked enhancement hides its cost panel and blanks both effect texts. Only the
                // name, counter, level cap, item types and the not-unlocked note remain.
                if (enhancing_is_unlocked[enhancing_selected_enhancement] == false)
                {
                    EnhancementCostPanel.SetActive(false);
                    EnhancementReqEffectsText.GetComponent<Text>().text = "";
                    EnhancementEffectsText.GetComponent<Text>().text = "";
                    EnhancementNotUnlockedText.SetActive(true);
                }
                else
                {
                    EnhancementCostPanel.SetActive(true);
                    EnhancementNotUnlockedText.SetActive(false);

                    // There are four cases, chosen by which requirement increase is positive. Both
                    // positive gives "INCR. STR/DEX REQ'T BY 2/1", one positive gives a
                    // single-stat sentence, and neither gives an empty line.
                    if (enhancement_specs.str_req_inc > 0 & enhancement_specs.dex_req_inc > 0)
                    {
                        EnhancementReqEffectsText.GetComponent<Text>().text = "INCR. STR/DEX REQ'T BY " + enhancement_specs.str_req_inc + "/" + enhancement_specs.dex_req_inc;
                    }
                    else if (enhancement_specs.str_req_inc == 0 & enhancement_specs.dex_req_inc > 0)
                    {
                        EnhancementReqEffectsText.GetComponent<Text>().text = "INCREASES DEX REQ'T BY " + enhancement_specs.dex_req_inc;
                    }
                    else if (enhancement_specs.str_req_inc > 0 & enhancement_specs.dex_req_inc == 0)
                    {
                        EnhancementReqEffectsText.GetComponent<Text>().text = "INCREASES STR REQ'T BY " + enhancement_specs.str_req_inc;
                    }
                    else
                    {
                        EnhancementReqEffectsText.GetComponent<Text>().text = "";
                    }

                    // effset collects one text block per effect. effect_count counts the blocks
                    // appended; unknown effect types add nothing to it.
                    string effset = "";
                    int effect_count = 0;

                    foreach (string effindi in enhancement_specs.effects)
                    {
                        // Each effect string is a type name followed by '@'-separated integers.
                        // For example, "range@2" splits into ["range","2"] and renders "INCREASES
                        // RANGE BY 2". The three number slots start at 0 for every effect, and
                        // int.TryParse also leaves its output at 0 when parsing fails.
                        string[] efftypes = effindi.Split('@');
                        int numeffnumA = 0;
                        int numeffnumB = 0;
                        int numeffnumC = 0;

                        // Type names are matched with case-sensitive Equals. The HP case is the
                        // only one that accepts two spellings.
                        if (efftypes[0].Equals("range") == true)
                        {
                            if (int.TryParse(efftypes[1], out numeffnumA) == false)
                            {
                                Debug.LogError("unparseable RANGE effect in enhancement: " + effindi);
                            }
                            else
                            {
                                effect_count = effect_count + 1;
                                effset = effset + "INCREASES RANGE BY " + numeffnumA;
                            }
                        }
                        else if (efftypes[0].Equals("acc") == true)
                        {
                            if (int.TryParse(efftypes[1], out numeffnumA) == false)
                            {
                                Debug.LogError("unparseable ACCURACY effect in enhancement: " + effindi);
                            }
                            else
                            {
                                effect_count = effect_count + 1;
                                effset = effset + "BOOSTS ACCURACY BY " + numeffnumA;
                            }
                        }
                        else if (efftypes[0].Equals("evade") == true)
                        {
                            if (int.TryParse(efftypes[1], out numeffnumA) == false)
                            {
                                Debug.LogError("unparseable EVADE effect in enhancement: " + effindi);
                            }
                            else
                            {
                                effect_count = effect_count + 1;
                                effset = effset + "BOOSTS EVASION BY " + numeffnumA;
                            }
                        }
                        else if (efftypes[0].Equals("phys") == true)
                        {
                            if (int.TryParse(efftypes[1], out numeffnumA) == false)
                            {
                                Debug.LogError("unparseable PHYS DAM effect in enhancement: " + effindi);
                            }

                            effect_count = effect_count + 1;
                            effset = effset + "ADDS " + numeffnumA + "% PHYSICAL DAMAGE";
                        }
                        else if (efftypes[0].Equals("physgap") == true)
                        {
                            if (int.TryParse(efftypes[1], out numeffnumA) == false)
                            {
                                Debug.LogError("unparseable PHYS DAM GAP effect in enhancement: " + effindi);
                            }

                            effect_count = effect_count + 1;
                            effset = effset + "LIFTS PHYS MIN DAMAGE\n" + numeffnumA + "% CLOSER TO MAX DAM";
                        }
                        else if (efftypes[0].Equals("str") == true)
                        {
                            if (int.TryParse(efftypes[1], out numeffnumA) == false)
                            {
                                Debug.LogError("unparseable STR effect in enhancement: " + effindi);
                            }

                            effect_count = effect_count + 1;
                            effset = effset + "+" + numeffnumA + " STRENGTH";
                        }
                        else if (efftypes[0].Equals("dex") == true)
                        {
                            if (int.TryParse(efftypes[1], out numeffnumA) == false)
                            {
                                Debug.LogError("unparseable DEX effect in enhancement: " + effindi);
                            }

                            effect_count = effect_count + 1;
                            effset = effset + "+" + numeffnumA + " DEXTERITY";
                        }
                        else if (efftypes[0].Equals("speed") == true)
                        {
                            if (int.TryParse(efftypes[1], out numeffnumA) == false)
                            {
                                Debug.LogError("unparseable SPEED effect in enhancement: " + effindi);
                            }

                            effect_count = effect_count + 1;
                            effset = effset + "+" + numeffnumA + " SPEED";
                        }
                        else if (efftypes[0].Equals("lifesteal") == true)
                        {
                            if (int.TryParse(efftypes[1], out numeffnumA) == false)
                            {
                                Debug.LogError("unparseable LIFESTEAL effect in enhancement: " + effindi);
                            }

                            effect_count = effect_count + 1;
                            effset = effset + "+" + numeffnumA + "% LIFESTEAL";
                        }
                        else if (efftypes[0].Equals("undead") == true)
                        {
                            if (int.TryParse(efftypes[1], out numeffnumA) == false)
                            {
                                Debug.LogError("unparseable UNDEAD effect in enhancement: " + effindi);
                            }

                            effect_count = effect_count + 1;
                            effset = effset + "+" + numeffnumA + "% DAM VS. UNDEAD";
                        }
                        else if (efftypes[0].Equals("fire") == true)
                        {
                            // The non-short-circuit '|' evaluates both TryParse calls, so both
                            // bounds are always parsed. "fire@3@7" renders "ADDS 3-7 FIRE DAMAGE".
                            if (int.TryParse(efftypes[1], out numeffnumA) == false
                                |
                                int.TryParse(efftypes[2], out numeffnumB) == false)
                            {
                                Debug.LogError("unparseable FIRE DAM effect in enhancement: " + effindi);
                            }

                            effect_count = effect_count + 1;
                            effset = effset + "ADDS " + numeffnumA + "-" + numeffnumB + " FIRE DAMAGE";
                        }
                        else if (efftypes[0].Equals("elec") == true)
                        {
                            if (int.TryParse(efftypes[1], out numeffnumA) == false
                                |
                                int.TryParse(efftypes[2], out numeffnumB) == false)
                            {
                                Debug.LogError("unparseable ELEC DAM effect in enhancement: " + effindi);
                            }

                            effect_count = effect_count + 1;
                            effset = effset + "ADDS " + numeffnumA + "-" + numeffnumB + " LIGHTNING DAMAGE";
                        }
                        else if (efftypes[0].Equals("magic") == true)
                        {
                            if (int.TryParse(efftypes[1], out numeffnumA) == false
                                |
                                int.TryParse(efftypes[2], out numeffnumB) == false)
                            {
                                Debug.LogError("unparseable MAGIC DAM effect in enhancement: " + effindi);
                            }

                            effect_count = effect_count + 1;
                            effset = effset + "ADDS " + numeffnumA + "-" + numeffnumB + " MAGIC DAMAGE";
                        }
                        else if (efftypes[0].Equals("cold") == true)
                        {
                            // Cold takes three numbers, a damage range plus a slow amount, and
                            // spans two lines. "cold@2@5@10" renders "ADDS 2-5 COLD", then
                            // "DAMAGE, AND SLOWS 10".
                            if (int.TryParse(efftypes[1], out numeffnumA) == false
                                |
                                int.TryParse(efftypes[2], out numeffnumB) == false
                                |
                                int.TryParse(efftypes[3], out numeffnumC) == false)
                            {
                                Debug.LogError("unparseable COLD DAM effect in enhancement: " + effindi);
                            }

                            effect_count = effect_count + 1;
                            effset = effset + "ADDS " + numeffnumA + "-" + numeffnumB + " COLD\nDAMAGE, AND SLOWS " + numeffnumC;
                        }
                        else if (efftypes[0].Equals("poison") == true)
                        {
                            if (int.TryParse(efftypes[1], out numeffnumA) == false
                                |
                                int.TryParse(efftypes[2], out numeffnumB) == false)
                            {
                                Debug.LogError("unparseable POISON DAM effect in enhancement: " + effindi);
                            }

                            effect_count = effect_count + 1;
                            effset = effset + "ADDS " + numeffnumA + "-" + numeffnumB + " POISON DAMAGE";
                        }
                        else if (efftypes[0].Equals("drain") == true)
                        {
                            if (int.TryParse(efftypes[1], out numeffnumA) == false
                                |
                                int.TryParse(efftypes[2], out numeffnumB) == false)
                            {
                                Debug.LogError("unparseable DRAIN DAM effect in enhancement: " + effindi);
                            }

                            effect_count = effect_count + 1;
                            effset = effset + "ADDS " + numeffnumA + "-" + numeffnumB + " LIFEDRAIN DAMAGE";
                        }
                        else if (efftypes[0].Equals("resevil") == true)
                        {
                            if (int.TryParse(efftypes[1], out numeffnumA) == false
                                |
                                int.TryParse(efftypes[2], out numeffnumB) == false)
                            {
                                Debug.LogError("unparseable RES EVIL effect in enhancement: " + effindi);
                            }

                            effect_count = effect_count + 1;
                            effset = effset + "+" + numeffnumA + " LIFEDRAIN RESIST\n(MAX: " + numeffnumB + ")";
                        }
                        else if (efftypes[0].Equals("resfire") == true)
                        {
                            // Resistances use the first number as the bonus and the second as the
                            // cap, across two lines: "resfire@5@50" renders "+5 FIRE RESIST" then
                            // "(MAX: 50)".
                            if (int.TryParse(efftypes[1], out numeffnumA) == false
                                |
                                int.TryParse(efftypes[2], out numeffnumB) == false)
                            {
                                Debug.LogError("unparseable RES FIRE effect in enhancement: " + effindi);
                            }

                            effect_count = effect_count + 1;
                            effset = effset + "+" + numeffnumA + " FIRE RESIST\n(MAX: " + numeffnumB + ")";
                        }
                        else if (efftypes[0].Equals("rescold") == true)
                        {
                            if (int.TryParse(efftypes[1], out numeffnumA) == false
                                |
                                int.TryParse(efftypes[2], out numeffnumB) == false)
                            {
                                Debug.LogError("unparseable RES COLD effect in enhancement: " + effindi);
                            }

                            effect_count = effect_count + 1;
                            effset = effset + "+" + numeffnumA + " COLD RESIST\n(MAX: " + numeffnumB + ")";
                        }
                        else if (efftypes[0].Equals("reselec") == true)
                        {
                            if (int.TryParse(efftypes[1], out numeffnumA) == false
                                |
                                int.TryParse(efftypes[2], out numeffnumB) == false)
                            {
                                Debug.LogError("unparseable RES ELEC effect in enhancement: " + effindi);
                            }

                            effect_count = effect_count + 1;
                            effset = effset + "+" + numeffnumA + " LIGHTNING RESIST\n(MAX: " + numeffnumB + ")";
                        }
                        else if (efftypes[0].Equals("HP") == true | efftypes[0].Equals("hp") == true)
                        {
                            if (int.TryParse(efftypes[1], out numeffnumA) == false
                                |
                                int.TryParse(efftypes[2], out numeffnumB) == false)
                            {
                                Debug.LogError("unparseable HP effect in enhancement: " + effindi);
                            }
                            else
                            {
                                effect_count = effect_count + 1;
                                effset = effset + "BOOSTS HEALTH BY " + numeffnumA + "%\n(AND IMPROVES REGEN)";
                            }
                        }
                        else if (efftypes[0].Equals("AC") == true)
                        {
                            if (int.TryParse(efftypes[1], out numeffnumA) == false
                                |
                                int.TryParse(efftypes[2], out numeffnumB) == false)
                            {
                                Debug.LogError("unparseable AC effect in enhancement: " + effindi);
                            }
                            else
                            {
                                effect_count = effect_count + 1;
                                // A positive first number means a percentage armor bonus with the
                                // second number as a minimum for all three armor values. "AC@10@3"
                                // renders "ADDS 10% ARMOR" then "(MIN: 3/3/3)". A first number of
                                // 0 shows only the flat second number.
                                if (numeffnumA > 0)
                                {
                                    effset = effset + "ADDS " + numeffnumA + "% ARMOR\n(MIN: " + numeffnumB + "/" + numeffnumB + "/" + numeffnumB + ")";
                                }
                                else
                                {
                                    effset = effset + "ADDS " + numeffnumB + "/" + numeffnumB + "/" + numeffnumB + " ARMOR)";
                                }
                            }
                        }
                        else
                        {
                            // Unrecognised type names are logged and leave effect_count unchanged.
                            Debug.LogError("unknown effect in enhancement: " + effindi);
                        }

                        // Every effect is closed with a newline, so effects whose own text
                        // contains a newline (cold, resistances, AC, HP, physgap) occupy two
                        // lines.
                        effset = effset + "\n";
                    }


                    // Lists with fewer than three counted effects get one leading newline, so they
                    // start one line lower. A single "range@2" becomes "\nINCREASES RANGE BY 2\n".
                    if (effect_count < 3)
                    {
                        effset = "\n" + effset;
                    }


                    EnhancementEffectsText.GetComponent<Text>().text = "" + effset;

                    EnhancementGoldCostText.GetComponent<Text>().text = "" + enhancement_specs.cost_gold;
                    EnhancementTPCostText.GetComponent<Text>().text = "" + enhancement_specs.cost_TP;
                    // The x of each Int2 is the percentage and the y is the minimum, and the
                    // wording is chosen by which minimum is positive. For example, HP (10,5) with
                    // SP (0,0) renders "SACRIFICE 10% OF OWNER'S", then "MAX HEALTH (MINIMUM: 5)".
                    if (enhancement_specs.cost_hp_perc_min.y > 0 & enhancement_specs.cost_sp_perc_min.y > 0)
                    {
                        EnhancementExtraCostText.GetComponent<Text>().text = "SACRIFICE " + enhancement_specs.cost_hp_perc_min.x + "%/" + enhancement_specs.cost_sp_perc_min.x + "% OF MAX\nHEALTH/MANA (MIN: " + enhancement_specs.cost_hp_perc_min.y + "/" + enhancement_specs.cost_sp_perc_min.y + ")";
                    }
                    else if (enhancement_specs.cost_hp_perc_min.y == 0 & enhancement_specs.cost_sp_perc_min.y > 0)
                    {
                        EnhancementExtraCostText.GetComponent<Text>().text = "SACRIFICE " + enhancement_specs.cost_sp_perc_min.x + "% OF OWNER'S\nMAX MANA (MINIMUM: " + enhancement_specs.cost_sp_perc_min.y + ")";
                    }
                    else if (enhancement_specs.cost_hp_perc_min.y > 0 & enhancement_specs.cost_sp_perc_min.y == 0)
                    {
                        EnhancementExtraCostText.GetComponent<Text>().text = "SACRIFICE " + enhancement_specs.cost_hp_perc_min.x + "% OF OWNER'S\nMAX HEALTH (MINIMUM: " + enhancement_specs.cost_hp_perc_min.y + ")";
                    }
                    else
                    {
                        EnhancementExtraCostText.GetComponent<Text>().text = "";
                    }
                }
            }
            else
            {
                Debug.LogError("did not track enough unlocked bools. index: " + enhancing_selected_enhancement + " and array count: " + enhancing_is_unlocked.Count);
            }
        }
        else
        {
            Debug.LogError("invalid enchantment index: " + enhancing_selected_enhancement);
        }
    }



    /// <summary>
    /// Shows the enhancing character's equipment, but only for a party index from 0 to 5 whose plhp
    /// is at least 1; other cases only log an error.
    /// </summary>
    private void show_equipment_for_enhancing_choice()
    {
        if (enhancing_activeplayer > -1 & enhancing_activeplayer < 6)
        {
            if (players[enhancing_activeplayer].plhp < 1)
            {
                Debug.LogError("dead player enhancing: " + enhancing_activeplayer);
            }
            else
            {
                // pl is set before show_playerequipment is called, so the shared index points at
                // the enhancing character.
                pl = enhancing_activeplayer;
                show_playerequipment();
            }
        }
        else
        {
            Debug.LogError("not a valid player: " + enhancing_activeplayer);
        }
    }

    /// <summary>
    /// Redraws the item half of the enhancer screen. Branches are tried in order: enhancement
    /// locked, then no item chosen, then a valid player. Every branch sets the pick-one label,
    /// not-unlocked label, details panel, both warnings and the execute button, so nothing from an
    /// earlier state lingers. An invalid player with a chosen item changes none of them.
    /// </summary>
    private void show_enhancing_right_side()
    {
        // pl is reset to the enhancing character here because other views also move this shared
        // index.
        pl = enhancing_activeplayer;
        // This flag is cleared on every redraw and recomputed only when the strength/dexterity row
        // is shown, so it never carries a result over from a different item or enhancement.
        enhancing_will_it_unequip = false;

        if (enhancing_is_unlocked[enhancing_selected_enhancement] == false)
        {
            EnhItemImage.GetComponent<Image>().sprite = pic_ref.questionmark;
            EnhItemNameText.GetComponent<Text>().text = "NOT AVAILABLE";

            EnhItemNotUnlockedLabel.SetActive(true);
            EnhItemPickOneLabel.SetActive(false);

            EnhanceDetailsPanel.SetActive(false);
            EnhItemTooManyWarningText.SetActive(false);
            EnhItemWrongTypeWarningText.SetActive(false);
            EnhanceExecuteButton.SetActive(false);
        }
        else if (enhancing_activeitem == -1)
        {
            EnhItemImage.GetComponent<Image>().sprite = pic_ref.questionmark;
            EnhItemNameText.GetComponent<Text>().text = "CHOOSE AN ITEM";
            EnhItemPickOneLabel.SetActive(true);

            EnhItemNotUnlockedLabel.SetActive(false);

            EnhanceDetailsPanel.SetActive(false);
            EnhItemTooManyWarningText.SetActive(false);
            EnhItemWrongTypeWarningText.SetActive(false);
            EnhanceExecuteButton.SetActive(false);
        }
        else if (enhancing_activeplayer > -1 & enhancing_activeplayer < 6)
        {
            // The picture is taken from equipmentslot_pics at the same index as the equipment
            // entry, so slot positions and equipment indices must line up.
            EnhItemImage.GetComponent<Image>().sprite = equipmentslot_pics[enhancing_activeitem].GetComponent<Image>().sprite;
            EnhItemNameText.GetComponent<Text>().text = "" + players[pl].playerequipment[enhancing_activeitem].fullname;

            // The cap repeats the rule used in show_current_enhancement: the base max level, plus
            // 2 when god_doubleenhancements is on.
            int total_enhancements_allowed = enhancement_specs.enh_maxlevel;
            if (DM.GetComponent<SaveLoadScript>().god_doubleenhancements == true)
            {
                total_enhancements_allowed = 2 + total_enhancements_allowed;
            }

            // The item-class check runs before the count check, so an item of the wrong type shows
            // only the type warning and no count or costs.
            if (item_creator.is_this_class_allowed(enhancement_specs.enh_itemclasses, players[pl].playerequipment[enhancing_activeitem].item_class) == false)
            {
                EnhItemWrongTypeWarningText.SetActive(true);
                EnhItemWrongTypeWarningText.GetComponent<Text>().text = "THIS ENHANCEMENT CAN NOT BE APPLIED TO ITEMS OF THE TYPE '" + players[pl].playerequipment[enhancing_activeitem].item_class.ToUpper() + "'";

                EnhItemPickOneLabel.SetActive(false);
                EnhItemNotUnlockedLabel.SetActive(false);

                EnhanceDetailsPanel.SetActive(false);
                EnhItemTooManyWarningText.SetActive(false);
                EnhanceExecuteButton.SetActive(false);
            }
            else if (total_enhancements_allowed <= players[pl].playerequipment[enhancing_activeitem].res_dontuse2)
            {
                // The limit is reached when the cap is less than or equal to the item's
                // res_dontuse2 value, which is shown as its enhancement count. With a cap of 3 and
                // a value of 3, the item is blocked, all cost rows are hidden and the too-many
                // warning is shown.
                EnhItemWrongTypeWarningText.SetActive(false);

                EnhItemEnhCountText.GetComponent<Text>().text = "" + players[pl].playerequipment[enhancing_activeitem].res_dontuse2;

                EnhanceDetailsPanel.SetActive(true);
                EnhItemGoldPanel.SetActive(false);
                EnhItemTPPanel.SetActive(false);
                EnhItemHPPanel.SetActive(false);
                EnhItemSPPanel.SetActive(false);
                EnhItemStrDexPanel.SetActive(false);

                EnhItemPickOneLabel.SetActive(false);
                EnhItemNotUnlockedLabel.SetActive(false);
                EnhItemTooManyWarningText.SetActive(true);
                EnhanceExecuteButton.SetActive(false);
            }
            else
            {
                // ok_pass starts true. Each cost row the character cannot meet clears it, and the
                // result alone decides the execute button.
                bool ok_pass = true;

                EnhanceDetailsPanel.SetActive(true);

                EnhItemPickOneLabel.SetActive(false);
                EnhItemNotUnlockedLabel.SetActive(false);
                EnhItemTooManyWarningText.SetActive(false);
                EnhItemWrongTypeWarningText.SetActive(false);

                EnhItemEnhCountText.GetComponent<Text>().text = "" + players[pl].playerequipment[enhancing_activeitem].res_dontuse2 + " (OK)";

                EnhItemGoldPanel.SetActive(true);
                EnhItemGoldText.GetComponent<Text>().text = "" + party.partygold;
                // Gold is checked against the party's shared gold, not the character's. A cost
                // equal to the balance still passes.
                if (enhancement_specs.cost_gold > party.partygold)
                {
                    ok_pass = false;
                    EnhItemGoldGreenStatementText.GetComponent<Text>().text = "";
                    EnhItemGoldRedStatementText.GetComponent<Text>().text = "(SHORT)";
                }
                else
                {
                    EnhItemGoldGreenStatementText.GetComponent<Text>().text = "(OK to pay " + enhancement_specs.cost_gold + ")";
                    EnhItemGoldRedStatementText.GetComponent<Text>().text = "";
                }

                // The talent-point row appears only for a cost of 1 or more. It is compared with
                // the character's plleveluppoints, and an equal amount passes.
                if (enhancement_specs.cost_TP < 1)
                {
                    EnhItemTPPanel.SetActive(false);
                }
                else
                {
                    EnhItemTPPanel.SetActive(true);
                    EnhItemTPText.GetComponent<Text>().text = "" + players[pl].plleveluppoints;
                    if (enhancement_specs.cost_TP > players[pl].plleveluppoints)
                    {
                        ok_pass = false;
                        EnhItemTPGreenStatementText.GetComponent<Text>().text = "";
                        EnhItemTPRedStatementText.GetComponent<Text>().text = "(SHORT)";
                    }
                    else
                    {
                        EnhItemTPGreenStatementText.GetComponent<Text>().text = "(OK to sacrifice " + enhancement_specs.cost_TP + ")";
                        EnhItemTPRedStatementText.GetComponent<Text>().text = "";
                    }
                }

                // The health row is keyed on the minimum (y). With a minimum of 0 the row stays
                // hidden and does not affect ok_pass, whatever the percentage is.
                if (enhancement_specs.cost_hp_perc_min.y < 1)
                {
                    EnhItemHPPanel.SetActive(false);
                }
                else
                {
                    EnhItemHPPanel.SetActive(true);
                    EnhItemHPText.GetComponent<Text>().text = "" + players[pl].plbasehpmax;
                    // The sacrifice is the larger of the fixed minimum and the percentage of base
                    // max health, using integer division. With (10,5) and 120 max HP, 10*120/100 =
                    // 12, so 12 is required. With 40 max HP, 10*40/100 = 4, so the minimum of 5
                    // applies.
                    int required_hp = Mathf.Max(enhancement_specs.cost_hp_perc_min.y, enhancement_specs.cost_hp_perc_min.x * players[pl].plbasehpmax / 100);
                    // The check fails when the sacrifice equals or exceeds base max health, so it
                    // must leave at least one point. A sacrifice of 12 from 120 passes; 40 from 40
                    // is shown as short.
                    if (required_hp >= players[pl].plbasehpmax)
                    {
                        ok_pass = false;
                        EnhItemHPGreenStatementText.GetComponent<Text>().text = "";
                        EnhItemHPRedStatementText.GetComponent<Text>().text = "(SHORT)";
                    }
                    else
                    {
                        EnhItemHPGreenStatementText.GetComponent<Text>().text = "(OK to sacrifice " + required_hp + ")";
                        EnhItemHPRedStatementText.GetComponent<Text>().text = "";
                    }
                }

                if (enhancement_specs.cost_sp_perc_min.y < 1)
                {
                    EnhItemSPPanel.SetActive(false);
                }
                else
                {
                    EnhItemSPPanel.SetActive(true);
                    EnhItemSPText.GetComponent<Text>().text = "" + players[pl].plbasespmax;
                    // Mana uses the same rule as health, against plbasespmax. For example, (20,10)
                    // with 30 max mana requires max(10, 6) = 10, which passes because 10 < 30.
                    int required_sp = Mathf.Max(enhancement_specs.cost_sp_perc_min.y, enhancement_specs.cost_sp_perc_min.x * players[pl].plbasespmax / 100);
                    if (required_sp >= players[pl].plbasespmax)
                    {
                        ok_pass = false;
                        EnhItemSPGreenStatementText.GetComponent<Text>().text = "";
                        EnhItemSPRedStatementText.GetComponent<Text>().text = "(SHORT)";
                    }
                    else
                    {
                        EnhItemSPGreenStatementText.GetComponent<Text>().text = "(OK to sacrifice " + required_sp + ")";
                        EnhItemSPRedStatementText.GetComponent<Text>().text = "";
                    }
                }

                // The strength/dexterity row appears when either increase is positive.
                if (enhancement_specs.str_req_inc < 1 & enhancement_specs.dex_req_inc < 1)
                {
                    EnhItemStrDexPanel.SetActive(false);
                }
                else
                {
                    EnhItemStrDexPanel.SetActive(true);
                    // The new requirements are the item's current requirements plus the
                    // enhancement's increases.
                    int newstr = players[pl].playerequipment[enhancing_activeitem].str_req + enhancement_specs.str_req_inc;
                    int newdex = players[pl].playerequipment[enhancing_activeitem].dex_req + enhancement_specs.dex_req_inc;
                    EnhItemNewStrDexText.GetComponent<Text>().text = "" + newstr + "/" + newdex;
                    // The character would no longer meet the item's requirements if either real
                    // stat falls below the new value. With str_req 10, an increase of 2 and
                    // plrealSTR 11, the new requirement of 12 is not met, so the yellow note
                    // shows. This result never changes ok_pass.
                    enhancing_will_it_unequip = players[pl].plrealDEX < newdex | players[pl].plrealSTR < newstr;
                    EnhItemNewStrDexGreenStatementText.SetActive(enhancing_will_it_unequip == false);
                    EnhItemNewStrDexYellowStatementText.SetActive(enhancing_will_it_unequip == true);
                }
                // Only the gold, talent-point, health and mana checks decide whether the execute
                // button is shown.
                EnhanceExecuteButton.SetActive(ok_pass);
            }
        }
    }

    /// <summary>
    /// Handles a click on equipment slot equ_id while enhancing and makes that slot the selected
    /// item.
    /// </summary>
    private void equipment_id_click_to_be_considered_for_crafting(int equ_id)
    {

        pl = enhancing_activeplayer;
        // A slot whose tracker entry is not "filled" clears the selection to -1, which makes the
        // right side show "CHOOSE AN ITEM".
        if (players[pl].playerequipmenttracker[equ_id].Equals("filled") == false)
        {
            enhancing_activeitem = -1;
            Debug.Log("you clicked on unfilled equ_slot " + equ_id + ", resetting enhancing id to -1");
        }
        else
        {
            enhancing_activeitem = equ_id;
        }

        // The right side is redrawn after every click, including clicks that clear the selection.
        show_enhancing_right_side();
    }
}
