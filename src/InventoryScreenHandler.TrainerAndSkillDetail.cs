/*
 * Drives part of the inventory screen's abilities view: browsing the trainers who teach the
 * selected skill, stepping through spell or skill slots by key or click, showing talent-point
 * costs for STR and DEX, listing the techniques of the current at-will weapon, and filling the
 * skill detail pane. display_skilldetail rebuilds trainerdata and resets currenttrainer, and the
 * trainer arrow handlers then move through that list through show_trainerinfo. The slot handlers
 * share spellskillgrouparray_lastID as the selected index and choose their list from the
 * displaymode and subdisplaymode_abilities strings. Those strings are set by
 * change_display_to_weapon_abilities and by similar mode switches. The enhancement helpers toggle
 * an info panel and cycle enhancing_selected_enhancement, wrapping back to the first entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class InventoryScreenHandler : ManagersThatResizeStuff
{
	/// <summary>
	/// The index is not clamped here, so this must only be reachable while TrainerPlusBtn is shown,
	/// which show_trainerinfo allows only when a later trainer exists.
	/// </summary>
	public void Next_trainer_click()
	{
		this.currenttrainer++;
		this.show_trainerinfo();
	}

	/// <summary>
	/// Must only be reachable while TrainerMinusBtn is shown, which show_trainerinfo allows only
	/// when currenttrainer is above 0; the index is not checked here.
	/// </summary>
	public void Prev_trainer_click()
	{
		this.currenttrainer--;
		this.show_trainerinfo();
	}

	/// <summary>
	/// Needs a non-empty trainerdata, because it indexes it directly; display_skilldetail calls it
	/// only when Count &gt; 0. The label is 1-based, so index 0 of 3 trainers reads "1 / 3" with
	/// the minus arrow hidden.
	/// </summary>
	private void show_trainerinfo()
	{
		this.SkillTrainerLabel.GetComponent<Text>().text = "TRAINERS KNOWN:   " + (this.currenttrainer + 1) + " / " + this.trainerdata.Count;
		this.TrainerMinusBtn.SetActive(this.currenttrainer > 0);
		// The plus arrow shows only if a later entry exists: with Count 3 and index 2, 2 > 2 is
		// false, so it is hidden.
		this.TrainerPlusBtn.SetActive(this.trainerdata.Count - 1 > this.currenttrainer);
		InventoryScreenHandler.npctrainerdata npctrainerdata = this.trainerdata[this.currenttrainer];
		this.TrainerText.GetComponent<Text>().text = string.Concat(new object[]
		{
			npctrainerdata.npcname,
			"\n(",
			npctrainerdata.locationname,
			")\nMax prof.: ",
			npctrainerdata.skillmax
		});
		this.TrainerImage.GetComponent<Image>().sprite = npctrainerdata.pic;
		this.TrainerImage.SetActive(true);
	}

	/// <summary>
	/// Moves the selected spell by increment, only in the abilities/spells mode, and needs at least
	/// one spell in the group. With 5 spells, going +1 from 4 gives 5, which resets to 0; going -1
	/// from 0 gives -1, which jumps to 4. Any overshoot past the end resets to 0 rather than
	/// wrapping by modulo.
	/// </summary>
	public void spellslot_keyboardrequest(int increment)
	{
		// The non-short-circuit & evaluates both Equals calls; both mode strings must match.
		if (this.displaymode.Equals("abilities") & this.subdisplaymode_abilities.Equals("spells"))
		{
			this.spellskillgrouparray_lastID += increment;
			if (this.spellskillgrouparray_lastID < 0)
			{
				this.spellskillgrouparray_lastID = this.spellsinthisgroupandtheirID.Count - 1;
			}
			else if (this.spellskillgrouparray_lastID >= this.spellsinthisgroupandtheirID.Count)
			{
				this.spellskillgrouparray_lastID = 0;
			}
			// The pane is cleared before the newly selected spell is drawn into it.
			this.clear_spelldetail();
			this.display_spelldetail(this.spellsinthisgroupandtheirID[this.spellskillgrouparray_lastID]);
			return;
		}
		// In any other mode the index is left unchanged and only a warning is logged.
		Debug.LogWarning(string.Concat(new string[]
		{
			"key requested SPELL display increment but display: ",
			this.displaymode,
			" and submode: ",
			this.subdisplaymode_abilities
		}));
	}

	/// <summary>
	/// Same wraparound as spellslot_keyboardrequest, applied to the skills list. Both handlers
	/// share spellskillgrouparray_lastID, so the index carries over from whichever list was used
	/// last.
	/// </summary>
	public void skillslot_keyboardrequest(int increment)
	{
		if (this.displaymode.Equals("abilities") & this.subdisplaymode_abilities.Equals("skills"))
		{
			this.spellskillgrouparray_lastID += increment;
			if (this.spellskillgrouparray_lastID < 0)
			{
				this.spellskillgrouparray_lastID = this.skillsinthisgroupandtheirID.Count - 1;
			}
			else if (this.spellskillgrouparray_lastID >= this.skillsinthisgroupandtheirID.Count)
			{
				this.spellskillgrouparray_lastID = 0;
			}
			this.clear_skilldetail();
			this.display_skilldetail(this.skillsinthisgroupandtheirID[this.spellskillgrouparray_lastID]);
			return;
		}
		Debug.LogWarning(string.Concat(new string[]
		{
			"key requested SKILL display increment but display: ",
			this.displaymode,
			" and submode: ",
			this.subdisplaymode_abilities
		}));
	}

	/// <summary>
	/// slot is 1-based: slot 1 selects index 0. The index is stored before the mode check, so it
	/// changes even when the warning branch runs. A slot beyond the list only clears the pane: slot
	/// 6 with 4 spells gives index 5, and 4 &gt; 5 fails, so nothing is displayed.
	/// </summary>
	public void spellskillslot_clicked(int slot)
	{
		this.spellskillgrouparray_lastID = slot - 1;
		if (this.displaymode.Equals("abilities") & this.subdisplaymode_abilities.Equals("spells"))
		{
			this.clear_spelldetail();
			if (this.spellsinthisgroupandtheirID.Count > this.spellskillgrouparray_lastID)
			{
				this.display_spelldetail(this.spellsinthisgroupandtheirID[this.spellskillgrouparray_lastID]);
			}
		}
		else if (this.displaymode.Equals("abilities") & this.subdisplaymode_abilities.Equals("skills"))
		{
			this.clear_skilldetail();
			if (this.skillsinthisgroupandtheirID.Count > this.spellskillgrouparray_lastID)
			{
				this.display_skilldetail(this.skillsinthisgroupandtheirID[this.spellskillgrouparray_lastID]);
			}
		}
		else
		{
			// The logged value is the zero-based index already derived from the slot.
			Debug.LogWarning(string.Concat(new string[]
			{
				"click on spell/skill slot but neither is active... slot[0..7]: ",
				this.spellskillgrouparray_lastID.ToString(),
				" and display: ",
				this.displaymode,
				" and submode: ",
				this.subdisplaymode_abilities
			}));
		}
	}

	/// <summary>
	/// For each of STR and DEX, chooses one of three states in this order: not enough talent
	/// points, in a fight, or an offer with an active button. The points check comes first, so
	/// during a fight a party member who also lacks points sees the "lack" message. For example,
	/// base STR 12 with a cost of 3 and 2 points shows "YOU LACK THE 3 TP TO RAISE STR TO 13".
	/// </summary>
	private void show_playerdetails_in_talentpointheader()
	{
		this.TPOwnerImage.GetComponent<Image>().sprite = this.pic_ref.give_playerclass_pic(this.players[this.pl].plclass, this.players[this.pl].plpic_index);
		int plbaseSTR = this.players[this.pl].plbaseSTR;
		int plbaseDEX = this.players[this.pl].plbaseDEX;
		// The cost is taken from the base values, and the target shown is always base + 1.
		int tp_for_str = this.TP_needed_to_raise_stat(plbaseSTR);
		int tp_for_dex = this.TP_needed_to_raise_stat(plbaseDEX);
		int plleveluppoints = this.players[this.pl].plleveluppoints;
		this.TPOwnerText.GetComponent<Text>().text = "TALENT POINTS: " + plleveluppoints;
		if (tp_for_str > plleveluppoints)
		{
			this.RaiseSTRText.GetComponent<Text>().text = string.Concat(new object[]
			{
				"YOU LACK THE ",
				tp_for_str,
				" TP\nTO RAISE STR TO ",
				plbaseSTR + 1
			});
			this.RaiseSTRBtn.SetActive(false);
		}
		else if (this.am_I_in_fight)
		{
			this.RaiseSTRText.GetComponent<Text>().text = "YOU CANNOT RAISE YOUR\nSTR DURING A FIGHT.";
			this.RaiseSTRBtn.SetActive(false);
		}
		else
		{
			this.RaiseSTRText.GetComponent<Text>().text = string.Concat(new object[]
			{
				"RAISE STR FROM ",
				plbaseSTR,
				" TO ",
				plbaseSTR + 1,
				"\nFOR ",
				tp_for_str,
				" TALENT POINTS"
			});
			this.RaiseSTRBtn.SetActive(true);
		}
		if (tp_for_dex > plleveluppoints)
		{
			this.RaiseDEXText.GetComponent<Text>().text = string.Concat(new object[]
			{
				"YOU LACK THE ",
				tp_for_dex,
				" TP\nTO RAISE DEX TO ",
				plbaseDEX + 1
			});
			this.RaiseDEXBtn.SetActive(false);
		}
		else if (this.am_I_in_fight)
		{
			this.RaiseDEXText.GetComponent<Text>().text = "YOU CANNOT RAISE YOUR\nDEX DURING A FIGHT.";
			this.RaiseDEXBtn.SetActive(false);
		}
		else
		{
			this.RaiseDEXText.GetComponent<Text>().text = string.Concat(new object[]
			{
				"RAISE DEX FROM ",
				plbaseDEX,
				" TO ",
				plbaseDEX + 1,
				"\nFOR ",
				tp_for_dex,
				" TALENT POINTS"
			});
			this.RaiseDEXBtn.SetActive(true);
		}
	}

	/// <summary>
	/// choice is a row position in the weapon's action list, the same position
	/// display_weapondetails compares against platwillaction_actionid. Redrawing afterwards moves
	/// the tick to the chosen row.
	/// </summary>
	public void weaponactionchoice_clicked(int choice)
	{
		this.waction_ref.set_atwillaction_to_id(this.pl, choice);
		this.Music_mgr.play_UIbeep_sound();
		this.display_weapondetails();
	}

	/// <summary>
	/// Takes the action names and their proficiency requirements from either the unarmed lists or
	/// the item type of the at-will weapon. It then shows the governing skill's proficiency and
	/// class cap on two lines, a hint about the next technique, and up to eight technique rows.
	/// </summary>
	private void display_weapondetails()
	{
		int platwillaction_weaponid = this.players[this.pl].platwillaction_weaponid;
		List<string> weaponactions;
		List<int> weaponactions_prof_req;
		// A weapon id of -1 or any id above 397 takes the unarmed branch; every other id is used
		// as an index into itemtypes and items_pics.
		if (platwillaction_weaponid == -1 | platwillaction_weaponid > 397)
		{
			weaponactions = this.waction_ref.weaponactions_for_unarmed;
			weaponactions_prof_req = this.waction_ref.weaponactions_prof_req_for_unarmed;
			// Skill id 1 supplies the picture, the proficiency and the class cap in this branch.
			int skillid = 1;
			this.WeaponText.GetComponent<Text>().text = "UNARMED ATTACKS";
			this.WeaponImage.GetComponent<Image>().sprite = this.pic_ref.give_skill_pic(skillid);
			this.WeaponSkillTypeText.GetComponent<Text>().text = "For unarmed attacks the UNARMED skill applies.";
			int skillprof = this.players[this.pl].what_is_skill_prof(skillid, true);
			int classmax = this.skill_ref.skills_data[skillid].maxlevel_by_playerclass[this.players[this.pl].plclass];
			this.WeaponSkillText.GetComponent<Text>().text = string.Concat(new object[]
			{
				skillprof,
				"\n",
				classmax
			});
		}
		else
		{
			weaponactions = this.item_ref.itemtypes[platwillaction_weaponid].weaponactions;
			weaponactions_prof_req = this.item_ref.itemtypes[platwillaction_weaponid].weaponactions_prof_req;
			this.WeaponText.GetComponent<Text>().text = this.item_ref.itemtypes[platwillaction_weaponid].itemname;
			this.WeaponImage.GetComponent<Image>().sprite = this.pic_ref.items_pics[platwillaction_weaponid];
			string itemclass = this.item_ref.itemtypes[platwillaction_weaponid].itemclass;
			// The skill is found by matching the item's itemclass string in quick_skillnamelookup.
			// The class must appear there, because a result of -1 would then be used to index
			// skills_data.
			int skillid = this.skill_ref.quick_skillnamelookup.IndexOf(itemclass);
			int skillprof = this.players[this.pl].what_is_skill_prof(skillid, true);
			this.WeaponSkillTypeText.GetComponent<Text>().text = "For this weapon the\n" + itemclass + " skill applies.";
			int classmax = this.skill_ref.skills_data[skillid].maxlevel_by_playerclass[this.players[this.pl].plclass];
			this.WeaponSkillText.GetComponent<Text>().text = string.Concat(new object[]
			{
				skillprof,
				"\n",
				classmax
			});
		}
		// maxactionindex is the highest unlocked row. With 4 actions and maxactionindex 1, the
		// hint names actions[2] and its requirement prof_req[2]; with maxactionindex 3 every
		// technique is unlocked.
		int maxactionindex = this.waction_ref.max_weaponaction_for_pl(this.pl, platwillaction_weaponid);
		if (maxactionindex < weaponactions.Count - 1)
		{
			this.WeaponActionOutlookText.GetComponent<Text>().text = string.Concat(new object[]
			{
				"A new attack technique (",
				weaponactions[maxactionindex + 1],
				") would be available at proficiency ",
				weaponactions_prof_req[maxactionindex + 1],
				"."
			});
		}
		else
		{
			this.WeaponActionOutlookText.GetComponent<Text>().text = "You have unlocked all possible attack techniques for this weapon!";
		}
		// The UI has eight fixed rows, and rows past the list length are hidden. With 5 actions
		// and maxactionindex 1, rows 0–1 are usable, row 2 is named but locked, rows 3–4 show as
		// unknown, and rows 5–7 are hidden.
		for (int i = 0; i < 8; i++)
		{
			if (weaponactions.Count > i)
			{
				// The action id is looked up by name and is used only for the description of
				// unlocked rows.
				int actionid = this.waction_ref.weaponactions_quicknamelookup.IndexOf(weaponactions[i]);
				this.WeaponActionPanels[i].SetActive(true);
				// This test must come before maxactionindex < i, because the next row also
				// satisfies that test; only the next technique reveals its name.
				if (maxactionindex + 1 == i)
				{
					this.WeaponActionTickedImages[i].SetActive(false);
					this.WeaponActionChoiceBtns[i].SetActive(false);
					this.WeaponActionRedcrossImages[i].SetActive(true);
					this.WeaponActionNames[i].GetComponent<Text>().text = weaponactions[i];
					this.WeaponActionTexts[i].GetComponent<Text>().text = "AVAILABLE AT HIGHER PROFICIENCY";
				}
				else if (maxactionindex < i)
				{
					this.WeaponActionTickedImages[i].SetActive(false);
					this.WeaponActionChoiceBtns[i].SetActive(false);
					this.WeaponActionRedcrossImages[i].SetActive(true);
					this.WeaponActionNames[i].GetComponent<Text>().text = "UNKNOWN TECHNIQUE";
					this.WeaponActionTexts[i].GetComponent<Text>().text = "AVAILABLE AT HIGHER PROFICIENCY";
				}
				else
				{
					this.WeaponActionRedcrossImages[i].SetActive(false);
					this.WeaponActionNames[i].GetComponent<Text>().text = weaponactions[i];
					this.WeaponActionTexts[i].GetComponent<Text>().text = this.waction_ref.weaponactions_data[actionid].actiondescription;
					// The stored choice is compared with the row position i, not with actionid.
					// The current choice shows a tick, and every other unlocked row shows its
					// choice button.
					if (this.players[this.pl].platwillaction_actionid == i)
					{
						this.WeaponActionTickedImages[i].SetActive(true);
						this.WeaponActionChoiceBtns[i].SetActive(false);
					}
					else
					{
						this.WeaponActionTickedImages[i].SetActive(false);
						this.WeaponActionChoiceBtns[i].SetActive(true);
					}
				}
			}
			else
			{
				this.WeaponActionPanels[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// The mode strings are set first because the slot and key handlers route on them. Everything
	/// else is then hidden, the key state is switched, the Abilities and Weapon buttons are
	/// highlighted cyan with their siblings white, and the weapon panels are opened before being
	/// populated.
	/// </summary>
	public void change_display_to_weapon_abilities()
	{
		this.displaymode = "abilities";
		this.subdisplaymode_abilities = "weapon";
		this.hide_everything_but_playerselectpanel();
		this.SceneMgr.GetComponent<SceneManagement>().change_key_state("inv weapon view");
		this.PersonSelectPanel.SetActive(true);
		this.InvModeSelectPanel.SetActive(true);
		this.StatsBtn.GetComponent<Image>().color = Color.white;
		this.AbilitiesBtn.GetComponent<Image>().color = Color.cyan;
		this.ShopBtn.GetComponent<Image>().color = Color.white;
		this.LootBtn.GetComponent<Image>().color = Color.white;
		this.AbilitiesModeSelectPanel.SetActive(true);
		this.SkillsBtn.GetComponent<Image>().color = Color.white;
		this.WeaponBtn.GetComponent<Image>().color = Color.cyan;
		this.SpellsBtn.GetComponent<Image>().color = Color.white;
		this.WeaponDetailPanel.SetActive(true);
		this.WeaponActionChoicePanel.SetActive(true);
		this.display_weapondetails();
	}

	public void hide_enhancement_info()
	{
		this.EnhancingInfoPanel.SetActive(false);
	}
	
	public void show_enhancement_info()
	{
		this.EnhancingInfoPanel.SetActive(true);
	}

	/// <summary>
	/// Wraps to the first entry: with 3 enhancements, moving on from index 2 gives 3, which is not
	/// below Count, so it resets to 0. Both sides are then redrawn for the new selection.
	/// </summary>
	public void show_next_enhancement()
	{
		this.enhancing_selected_enhancement++;
		if (this.enhancer_specs.enhancements.Count <= this.enhancing_selected_enhancement)
		{
			this.enhancing_selected_enhancement = 0;
		}
		this.show_current_enhancement();
		this.show_enhancing_right_side();
	}

	/// <summary>
	/// -1 marks that no item is active; the right side is redrawn to reflect that.
	/// </summary>
	private void clear_enhancement_item_display()
	{
		this.enhancing_activeitem = -1;
		this.show_enhancing_right_side();
	}

	/// <summary>
	/// Fills the skill pane for skillID and records it as the active entry. Known skills get the
	/// narrative, proficiency lines laid out by skill type (cooldown, daily or passive) and a
	/// rebuilt trainer list. Unknown skills get only a question-mark narrative.
	/// </summary>
	private void display_skilldetail(int skillID)
	{
		this.activespellorskill_ID = skillID;
		this.Music_mgr.play_UIbeep_sound();
		// This runs before the is_skill_known test, so any change it makes to the party is
		// reflected in which branch follows.
		this.party.check_for_skill_prof_although_unknown(skillID);
		if (this.party.is_skill_known(skillID))
		{
			this.SkillNarrativeImage.SetActive(true);
			this.SkillNarrativeImage.GetComponent<Image>().sprite = this.pic_ref.skill_pics[skillID];
			this.SkillNarrativeNameText.GetComponent<Text>().text = this.skill_ref.skills_data[skillID].displayname;
			this.SkillNarrativeBodyText.GetComponent<Text>().text = this.skill_ref.skills_data[skillID].skillshortdescription;
			// The two proficiency readings differ only in the boolean argument. When they differ,
			// the display splits them, for example playerprof 10 and theskillprof 13 reads "10+3
			// (cl/cap:…)".
			int theskillprof = this.players[this.pl].what_is_skill_prof(skillID, true);
			int playerprof = this.players[this.pl].what_is_skill_prof(skillID, false);
			int maxskilllevel = this.skill_ref.skills_data[skillID].maxlevel_by_playerclass[this.players[this.pl].plclass];
			// The raise to 99 is tested first and wins over the lowering to 0; otherwise the class
			// cap for the player's class stands.
			if (this.skill_ref.does_skillcap_get_raised_to_99(skillID, this.players[this.pl].playerfeats, this.DM.GetComponent<SaveLoadScript>().god_noskillspellcaps))
			{
				maxskilllevel = 99;
			}
			else if (this.skill_ref.does_skillcap_get_lowered_to_zero(skillID, this.players[this.pl].playerfeats))
			{
				maxskilllevel = 0;
			}
			// These two values set the "Skill level" line: -1 shows "N/A", a next value of 999
			// shows the level followed by "(maxed)", and otherwise level 2 with next 40 reads "2
			// (next at pr. 40)".
			int max_skilllevel_for_thisprof = this.skill_ref.max_skilllevel_at_prof(skillID, theskillprof);
			int next_skilllevel_for_thisprof = this.skill_ref.next_skilllevel_at_prof(skillID, theskillprof);
			int dailyuses = this.skill_ref.cooldailynumber_for_skillprof(skillID, theskillprof);
			int dailyusesleft = this.players[this.pl].plskillcooldailytracker[skillID];
			if (this.skill_ref.skills_data[skillID].skilltype.Equals("cooldown"))
			{
				this.SkillNarrativeChargingText.GetComponent<Text>().text = "Recharges\nduring fight.";
				this.RaiseSkillCurrentLabel.GetComponent<Text>().text = "Proficiency:\nAdvancement:\nSkill level:\n ";
				string basenextlevel;
				if (max_skilllevel_for_thisprof == -1)
				{
					basenextlevel = "N/A";
				}
				else if (next_skilllevel_for_thisprof == 999)
				{
					basenextlevel = string.Empty + max_skilllevel_for_thisprof + " (maxed)";
				}
				else
				{
					basenextlevel = string.Concat(new object[]
					{
						string.Empty,
						max_skilllevel_for_thisprof,
						" (next at pr. ",
						next_skilllevel_for_thisprof,
						")"
					});
				}
				// A result of -1 or lower shows "skill never used". Other results are capped at
				// 99, so a result of 100 or more still reads "99% to next prof.".
				int howfaradvanced = this.players[this.pl].how_advanced_is_skill(skillID, this.skill_ref.skills_data[skillID].skillrepeatstoadvance, this.DM.GetComponent<SaveLoadScript>().what_is_difficulty(), maxskilllevel);
				string str_howfaradvanced = "skill never used";
				if (howfaradvanced > -1)
				{
					howfaradvanced = Mathf.Min(howfaradvanced, 99);
					str_howfaradvanced = string.Empty + howfaradvanced + "% to next prof.";
				}
				if (theskillprof == playerprof)
				{
					// Skills for which bardsong_skill_or_not is true show "(instrument)" in place
					// of the class cap. When the two proficiencies differ, they show theskillprof
					// alone instead of the split form.
					if (!this.skill_ref.bardsong_skill_or_not(skillID))
					{
						this.RaiseSkillCurrentText.GetComponent<Text>().text = string.Concat(new object[]
						{
							string.Empty,
							theskillprof,
							" (class cap:",
							maxskilllevel,
							")\n",
							str_howfaradvanced,
							"\n",
							basenextlevel,
							"\n"
						});
					}
					else
					{
						this.RaiseSkillCurrentText.GetComponent<Text>().text = string.Concat(new object[]
						{
							string.Empty,
							theskillprof,
							" (instrument)\n",
							str_howfaradvanced,
							"\n",
							basenextlevel,
							"\n"
						});
					}
				}
				else if (!this.skill_ref.bardsong_skill_or_not(skillID))
				{
					int onbooksplus = theskillprof - playerprof;
					this.RaiseSkillCurrentText.GetComponent<Text>().text = string.Concat(new object[]
					{
						string.Empty,
						playerprof,
						"+",
						onbooksplus,
						" (cl/cap:",
						maxskilllevel,
						")\n",
						str_howfaradvanced,
						"\n",
						basenextlevel,
						"\n"
					});
				}
				else
				{
					this.RaiseSkillCurrentText.GetComponent<Text>().text = string.Concat(new object[]
					{
						string.Empty,
						theskillprof,
						" (instrument)\n",
						str_howfaradvanced,
						"\n",
						basenextlevel,
						"\n"
					});
				}
			}
			else if (this.skill_ref.skills_data[skillID].skilltype.Equals("daily"))
			{
				this.SkillNarrativeChargingText.GetComponent<Text>().text = "Can be used a few times per day.";
				// Daily skills add a fourth line with the total uses for the current proficiency
				// and the remaining count from plskillcooldailytracker.
				this.RaiseSkillCurrentLabel.GetComponent<Text>().text = "Proficiency:\nAdvancement:\nSkill level:\nDaily uses:";
				string basenextlevel;
				if (max_skilllevel_for_thisprof == -1)
				{
					basenextlevel = "N/A";
				}
				else if (next_skilllevel_for_thisprof == 999)
				{
					basenextlevel = string.Empty + max_skilllevel_for_thisprof + " (maxed)";
				}
				else
				{
					basenextlevel = string.Concat(new object[]
					{
						string.Empty,
						max_skilllevel_for_thisprof,
						" (next at pr. ",
						next_skilllevel_for_thisprof,
						")"
					});
				}
				int howfaradvanced = this.players[this.pl].how_advanced_is_skill(skillID, this.skill_ref.skills_data[skillID].skillrepeatstoadvance, this.DM.GetComponent<SaveLoadScript>().what_is_difficulty(), maxskilllevel);
				string str_howfaradvanced = "skill never used";
				if (howfaradvanced > -1)
				{
					howfaradvanced = Mathf.Min(howfaradvanced, 99);
					str_howfaradvanced = string.Empty + howfaradvanced + "% to next prof.";
				}
				if (theskillprof == playerprof)
				{
					this.RaiseSkillCurrentText.GetComponent<Text>().text = string.Concat(new object[]
					{
						string.Empty,
						theskillprof,
						" (class cap:",
						maxskilllevel,
						")\n",
						str_howfaradvanced,
						"\n",
						basenextlevel,
						"\n",
						dailyuses,
						" (",
						dailyusesleft,
						" left)"
					});
				}
				else
				{
					int onbooksplus = theskillprof - playerprof;
					this.RaiseSkillCurrentText.GetComponent<Text>().text = string.Concat(new object[]
					{
						string.Empty,
						playerprof,
						"+",
						onbooksplus,
						" (cl/cap:",
						maxskilllevel,
						")\n",
						str_howfaradvanced,
						"\n",
						basenextlevel,
						"\n",
						dailyuses,
						" (",
						dailyusesleft,
						" left)"
					});
				}
			}
			else
			{
				// Any skill type other than "cooldown" or "daily" gets this passive layout, which
				// has three lines and no bard-song special case.
				this.SkillNarrativeChargingText.GetComponent<Text>().text = "Passive, applied automatically.";
				this.RaiseSkillCurrentLabel.GetComponent<Text>().text = "Proficiency:\nAdvancement:\nSkill level:\n";
				string basenextlevel;
				if (max_skilllevel_for_thisprof == -1)
				{
					basenextlevel = "N/A";
				}
				else if (next_skilllevel_for_thisprof == 999)
				{
					basenextlevel = string.Empty + max_skilllevel_for_thisprof + " (maxed)";
				}
				else
				{
					basenextlevel = string.Concat(new object[]
					{
						string.Empty,
						max_skilllevel_for_thisprof,
						" (next at pr. ",
						next_skilllevel_for_thisprof,
						")"
					});
				}
				int howfaradvanced = this.players[this.pl].how_advanced_is_skill(skillID, this.skill_ref.skills_data[skillID].skillrepeatstoadvance, this.DM.GetComponent<SaveLoadScript>().what_is_difficulty(), maxskilllevel);
				string str_howfaradvanced = "skill never used";
				if (howfaradvanced > -1)
				{
					howfaradvanced = Mathf.Min(howfaradvanced, 99);
					str_howfaradvanced = string.Empty + howfaradvanced + "% to next prof.";
				}
				if (theskillprof == playerprof)
				{
					this.RaiseSkillCurrentText.GetComponent<Text>().text = string.Concat(new object[]
					{
						string.Empty,
						theskillprof,
						" (class cap:",
						maxskilllevel,
						")\n",
						str_howfaradvanced,
						"\n",
						basenextlevel,
						"\n"
					});
				}
				else
				{
					int onbooksplus = theskillprof - playerprof;
					this.RaiseSkillCurrentText.GetComponent<Text>().text = string.Concat(new object[]
					{
						string.Empty,
						playerprof,
						"+",
						onbooksplus,
						" (cl/cap:",
						maxskilllevel,
						")\n",
						str_howfaradvanced,
						"\n",
						basenextlevel,
						"\n"
					});
				}
			}
			this.set_raising_skill_text(skillID);
			this.RaiseSkillImage.SetActive(true);
			this.RaiseSkillImage.GetComponent<Image>().sprite = this.pic_ref.skill_pics[skillID];
			// The trainer list is rebuilt on every display of a known skill, and the index is
			// reset so the arrows start from the first trainer.
			this.currenttrainer = 0;
			this.trainerdata = new List<InventoryScreenHandler.npctrainerdata>();
			// knownnpcs_mapid and knownnpcs_NPCid are read as parallel lists by index. Entries
			// past the end of the NPCid list are skipped with an error log.
			int count = this.party.knownnpcs_mapid.Count;
			for (int i = 0; i < count; i++)
			{
				if (i < this.party.knownnpcs_NPCid.Count)
				{
					NPCclass theNPC = this.NPC_ref.give_NPC(this.party.knownnpcs_mapid[i], this.party.knownnpcs_NPCid[i]);
					// Every capability that matches skillID adds an entry when available, so one
					// NPC with two matching capabilities appears twice.
					for (int j = 0; j < theNPC.any_trainer_capabilities.Count; j++)
					{
						if (theNPC.any_trainer_capabilities[j].skillid == skillID)
						{
							// A locked capability still counts once the party has unlocked
							// training for this skill with this map and NPC.
							bool trainer_available = !theNPC.any_trainer_capabilities[j].locked_until_eligible;
							if (!trainer_available && this.party.have_I_unlocked_a_skilltraining_here(this.party.knownnpcs_mapid[i], this.party.knownnpcs_NPCid[i], skillID))
							{
								trainer_available = true;
							}
							if (trainer_available)
							{
								InventoryScreenHandler.npctrainerdata onetrainer = new InventoryScreenHandler.npctrainerdata
								{
									npcname = theNPC.displayname,
									locationname = this.map_ref.map_data[this.party.knownnpcs_mapid[i]].mapdisplayname,
									skillmax = theNPC.any_trainer_capabilities[j].max_proficiencylevel,
									pic = this.pic_ref.give_npc_pic(theNPC.NPCpicid)
								};
								this.trainerdata.Add(onetrainer);
							}
						}
					}
				}
				else
				{
					Debug.LogError("npc known has MAP but not NPCid");
				}
			}
			// show_trainerinfo needs at least one entry. With none, a placeholder with a
			// question-mark image and no arrows is shown instead.
			if (this.trainerdata.Count > 0)
			{
				this.show_trainerinfo();
			}
			else
			{
				this.SkillTrainerLabel.GetComponent<Text>().text = "NO TRAINERS KNOWN YET";
				this.TrainerMinusBtn.SetActive(false);
				this.TrainerPlusBtn.SetActive(false);
				this.TrainerText.GetComponent<Text>().text = string.Empty;
				this.TrainerImage.SetActive(true);
				this.TrainerImage.GetComponent<Image>().sprite = this.pic_ref.questionmark;
			}
		}
		else
		{
			// Only the narrative widgets are set in this branch; the proficiency, raise and
			// trainer widgets are not touched here.
			this.SkillNarrativeImage.SetActive(true);
			this.SkillNarrativeImage.GetComponent<Image>().sprite = this.pic_ref.questionmark;
			this.SkillNarrativeNameText.GetComponent<Text>().text = "UNKNOWN\nSKILL";
			this.SkillNarrativeBodyText.GetComponent<Text>().text = this.skill_ref.skills_data[skillID].skillunknowndescription;
			this.SkillNarrativeChargingText.GetComponent<Text>().text = string.Empty;
		}
	}
}
