using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class InventoryScreenHandler : ManagersThatResizeStuff
{
	public void Next_trainer_click()
	{
		this.currenttrainer++;
		this.show_trainerinfo();
	}

	public void Prev_trainer_click()
	{
		this.currenttrainer--;
		this.show_trainerinfo();
	}

	private void show_trainerinfo()
	{
		this.SkillTrainerLabel.GetComponent<Text>().text = "TRAINERS KNOWN:   " + (this.currenttrainer + 1) + " / " + this.trainerdata.Count;
		this.TrainerMinusBtn.SetActive(this.currenttrainer > 0);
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

	public void spellslot_keyboardrequest(int increment)
	{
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
			this.clear_spelldetail();
			this.display_spelldetail(this.spellsinthisgroupandtheirID[this.spellskillgrouparray_lastID]);
			return;
		}
		Debug.LogWarning(string.Concat(new string[]
		{
			"key requested SPELL display increment but display: ",
			this.displaymode,
			" and submode: ",
			this.subdisplaymode_abilities
		}));
	}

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

	private void show_playerdetails_in_talentpointheader()
	{
		this.TPOwnerImage.GetComponent<Image>().sprite = this.pic_ref.give_playerclass_pic(this.players[this.pl].plclass, this.players[this.pl].plpic_index);
		int plbaseSTR = this.players[this.pl].plbaseSTR;
		int plbaseDEX = this.players[this.pl].plbaseDEX;
		int num = this.TP_needed_to_raise_stat(plbaseSTR);
		int num2 = this.TP_needed_to_raise_stat(plbaseDEX);
		int plleveluppoints = this.players[this.pl].plleveluppoints;
		this.TPOwnerText.GetComponent<Text>().text = "TALENT POINTS: " + plleveluppoints;
		if (num > plleveluppoints)
		{
			this.RaiseSTRText.GetComponent<Text>().text = string.Concat(new object[]
			{
				"YOU LACK THE ",
				num,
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
				num,
				" TALENT POINTS"
			});
			this.RaiseSTRBtn.SetActive(true);
		}
		if (num2 > plleveluppoints)
		{
			this.RaiseDEXText.GetComponent<Text>().text = string.Concat(new object[]
			{
				"YOU LACK THE ",
				num2,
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
				num2,
				" TALENT POINTS"
			});
			this.RaiseDEXBtn.SetActive(true);
		}
	}

	public void weaponactionchoice_clicked(int choice)
	{
		this.waction_ref.set_atwillaction_to_id(this.pl, choice);
		this.Music_mgr.play_UIbeep_sound();
		this.display_weapondetails();
	}

	private void display_weapondetails()
	{
		int platwillaction_weaponid = this.players[this.pl].platwillaction_weaponid;
		List<string> list;
		List<int> list2;
		if (platwillaction_weaponid == -1 | platwillaction_weaponid > 397)
		{
			list = this.waction_ref.weaponactions_for_unarmed;
			list2 = this.waction_ref.weaponactions_prof_req_for_unarmed;
			int num = 1;
			this.WeaponText.GetComponent<Text>().text = "UNARMED ATTACKS";
			this.WeaponImage.GetComponent<Image>().sprite = this.pic_ref.give_skill_pic(num);
			this.WeaponSkillTypeText.GetComponent<Text>().text = "For unarmed attacks the UNARMED skill applies.";
			int num2 = this.players[this.pl].what_is_skill_prof(num, true);
			int num3 = this.skill_ref.skills_data[num].maxlevel_by_playerclass[this.players[this.pl].plclass];
			this.WeaponSkillText.GetComponent<Text>().text = string.Concat(new object[]
			{
				num2,
				"\n",
				num3
			});
		}
		else
		{
			list = this.item_ref.itemtypes[platwillaction_weaponid].weaponactions;
			list2 = this.item_ref.itemtypes[platwillaction_weaponid].weaponactions_prof_req;
			this.WeaponText.GetComponent<Text>().text = this.item_ref.itemtypes[platwillaction_weaponid].itemname;
			this.WeaponImage.GetComponent<Image>().sprite = this.pic_ref.items_pics[platwillaction_weaponid];
			string itemclass = this.item_ref.itemtypes[platwillaction_weaponid].itemclass;
			int num = this.skill_ref.quick_skillnamelookup.IndexOf(itemclass);
			int num2 = this.players[this.pl].what_is_skill_prof(num, true);
			this.WeaponSkillTypeText.GetComponent<Text>().text = "For this weapon the\n" + itemclass + " skill applies.";
			int num3 = this.skill_ref.skills_data[num].maxlevel_by_playerclass[this.players[this.pl].plclass];
			this.WeaponSkillText.GetComponent<Text>().text = string.Concat(new object[]
			{
				num2,
				"\n",
				num3
			});
		}
		int num4 = this.waction_ref.max_weaponaction_for_pl(this.pl, platwillaction_weaponid);
		if (num4 < list.Count - 1)
		{
			this.WeaponActionOutlookText.GetComponent<Text>().text = string.Concat(new object[]
			{
				"A new attack technique (",
				list[num4 + 1],
				") would be available at proficiency ",
				list2[num4 + 1],
				"."
			});
		}
		else
		{
			this.WeaponActionOutlookText.GetComponent<Text>().text = "You have unlocked all possible attack techniques for this weapon!";
		}
		for (int i = 0; i < 8; i++)
		{
			if (list.Count > i)
			{
				int num5 = this.waction_ref.weaponactions_quicknamelookup.IndexOf(list[i]);
				this.WeaponActionPanels[i].SetActive(true);
				if (num4 + 1 == i)
				{
					this.WeaponActionTickedImages[i].SetActive(false);
					this.WeaponActionChoiceBtns[i].SetActive(false);
					this.WeaponActionRedcrossImages[i].SetActive(true);
					this.WeaponActionNames[i].GetComponent<Text>().text = list[i];
					this.WeaponActionTexts[i].GetComponent<Text>().text = "AVAILABLE AT HIGHER PROFICIENCY";
				}
				else if (num4 < i)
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
					this.WeaponActionNames[i].GetComponent<Text>().text = list[i];
					this.WeaponActionTexts[i].GetComponent<Text>().text = this.waction_ref.weaponactions_data[num5].actiondescription;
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

	private void clear_enhancement_item_display()
	{
		this.enhancing_activeitem = -1;
		this.show_enhancing_right_side();
	}

	private void display_skilldetail(int skillID)
	{
		this.activespellorskill_ID = skillID;
		this.Music_mgr.play_UIbeep_sound();
		this.party.check_for_skill_prof_although_unknown(skillID);
		if (this.party.is_skill_known(skillID))
		{
			this.SkillNarrativeImage.SetActive(true);
			this.SkillNarrativeImage.GetComponent<Image>().sprite = this.pic_ref.skill_pics[skillID];
			this.SkillNarrativeNameText.GetComponent<Text>().text = this.skill_ref.skills_data[skillID].displayname;
			this.SkillNarrativeBodyText.GetComponent<Text>().text = this.skill_ref.skills_data[skillID].skillshortdescription;
			int num = this.players[this.pl].what_is_skill_prof(skillID, true);
			int num2 = this.players[this.pl].what_is_skill_prof(skillID, false);
			int maxskilllevel = this.skill_ref.skills_data[skillID].maxlevel_by_playerclass[this.players[this.pl].plclass];
			if (this.skill_ref.does_skillcap_get_raised_to_99(skillID, this.players[this.pl].playerfeats, this.DM.GetComponent<SaveLoadScript>().god_noskillspellcaps))
			{
				maxskilllevel = 99;
			}
			else if (this.skill_ref.does_skillcap_get_lowered_to_zero(skillID, this.players[this.pl].playerfeats))
			{
				maxskilllevel = 0;
			}
			int num3 = this.skill_ref.max_skilllevel_at_prof(skillID, num);
			int num4 = this.skill_ref.next_skilllevel_at_prof(skillID, num);
			int num5 = this.skill_ref.cooldailynumber_for_skillprof(skillID, num);
			int num6 = this.players[this.pl].plskillcooldailytracker[skillID];
			if (this.skill_ref.skills_data[skillID].skilltype.Equals("cooldown"))
			{
				this.SkillNarrativeChargingText.GetComponent<Text>().text = "Recharges\nduring fight.";
				this.RaiseSkillCurrentLabel.GetComponent<Text>().text = "Proficiency:\nAdvancement:\nSkill level:\n ";
				string text;
				if (num3 == -1)
				{
					text = "N/A";
				}
				else if (num4 == 999)
				{
					text = string.Empty + num3 + " (maxed)";
				}
				else
				{
					text = string.Concat(new object[]
					{
						string.Empty,
						num3,
						" (next at pr. ",
						num4,
						")"
					});
				}
				int num7 = this.players[this.pl].how_advanced_is_skill(skillID, this.skill_ref.skills_data[skillID].skillrepeatstoadvance, this.DM.GetComponent<SaveLoadScript>().what_is_difficulty(), maxskilllevel);
				string text2 = "skill never used";
				if (num7 > -1)
				{
					num7 = Mathf.Min(num7, 99);
					text2 = string.Empty + num7 + "% to next prof.";
				}
				if (num == num2)
				{
					if (!this.skill_ref.bardsong_skill_or_not(skillID))
					{
						this.RaiseSkillCurrentText.GetComponent<Text>().text = string.Concat(new object[]
						{
							string.Empty,
							num,
							" (class cap:",
							maxskilllevel,
							")\n",
							text2,
							"\n",
							text,
							"\n"
						});
					}
					else
					{
						this.RaiseSkillCurrentText.GetComponent<Text>().text = string.Concat(new object[]
						{
							string.Empty,
							num,
							" (instrument)\n",
							text2,
							"\n",
							text,
							"\n"
						});
					}
				}
				else if (!this.skill_ref.bardsong_skill_or_not(skillID))
				{
					int num8 = num - num2;
					this.RaiseSkillCurrentText.GetComponent<Text>().text = string.Concat(new object[]
					{
						string.Empty,
						num2,
						"+",
						num8,
						" (cl/cap:",
						maxskilllevel,
						")\n",
						text2,
						"\n",
						text,
						"\n"
					});
				}
				else
				{
					this.RaiseSkillCurrentText.GetComponent<Text>().text = string.Concat(new object[]
					{
						string.Empty,
						num,
						" (instrument)\n",
						text2,
						"\n",
						text,
						"\n"
					});
				}
			}
			else if (this.skill_ref.skills_data[skillID].skilltype.Equals("daily"))
			{
				this.SkillNarrativeChargingText.GetComponent<Text>().text = "Can be used a few times per day.";
				this.RaiseSkillCurrentLabel.GetComponent<Text>().text = "Proficiency:\nAdvancement:\nSkill level:\nDaily uses:";
				string text3;
				if (num3 == -1)
				{
					text3 = "N/A";
				}
				else if (num4 == 999)
				{
					text3 = string.Empty + num3 + " (maxed)";
				}
				else
				{
					text3 = string.Concat(new object[]
					{
						string.Empty,
						num3,
						" (next at pr. ",
						num4,
						")"
					});
				}
				int num9 = this.players[this.pl].how_advanced_is_skill(skillID, this.skill_ref.skills_data[skillID].skillrepeatstoadvance, this.DM.GetComponent<SaveLoadScript>().what_is_difficulty(), maxskilllevel);
				string text4 = "skill never used";
				if (num9 > -1)
				{
					num9 = Mathf.Min(num9, 99);
					text4 = string.Empty + num9 + "% to next prof.";
				}
				if (num == num2)
				{
					this.RaiseSkillCurrentText.GetComponent<Text>().text = string.Concat(new object[]
					{
						string.Empty,
						num,
						" (class cap:",
						maxskilllevel,
						")\n",
						text4,
						"\n",
						text3,
						"\n",
						num5,
						" (",
						num6,
						" left)"
					});
				}
				else
				{
					int num10 = num - num2;
					this.RaiseSkillCurrentText.GetComponent<Text>().text = string.Concat(new object[]
					{
						string.Empty,
						num2,
						"+",
						num10,
						" (cl/cap:",
						maxskilllevel,
						")\n",
						text4,
						"\n",
						text3,
						"\n",
						num5,
						" (",
						num6,
						" left)"
					});
				}
			}
			else
			{
				this.SkillNarrativeChargingText.GetComponent<Text>().text = "Passive, applied automatically.";
				this.RaiseSkillCurrentLabel.GetComponent<Text>().text = "Proficiency:\nAdvancement:\nSkill level:\n";
				string text5;
				if (num3 == -1)
				{
					text5 = "N/A";
				}
				else if (num4 == 999)
				{
					text5 = string.Empty + num3 + " (maxed)";
				}
				else
				{
					text5 = string.Concat(new object[]
					{
						string.Empty,
						num3,
						" (next at pr. ",
						num4,
						")"
					});
				}
				int num11 = this.players[this.pl].how_advanced_is_skill(skillID, this.skill_ref.skills_data[skillID].skillrepeatstoadvance, this.DM.GetComponent<SaveLoadScript>().what_is_difficulty(), maxskilllevel);
				string text6 = "skill never used";
				if (num11 > -1)
				{
					num11 = Mathf.Min(num11, 99);
					text6 = string.Empty + num11 + "% to next prof.";
				}
				if (num == num2)
				{
					this.RaiseSkillCurrentText.GetComponent<Text>().text = string.Concat(new object[]
					{
						string.Empty,
						num,
						" (class cap:",
						maxskilllevel,
						")\n",
						text6,
						"\n",
						text5,
						"\n"
					});
				}
				else
				{
					int num12 = num - num2;
					this.RaiseSkillCurrentText.GetComponent<Text>().text = string.Concat(new object[]
					{
						string.Empty,
						num2,
						"+",
						num12,
						" (cl/cap:",
						maxskilllevel,
						")\n",
						text6,
						"\n",
						text5,
						"\n"
					});
				}
			}
			this.set_raising_skill_text(skillID);
			this.RaiseSkillImage.SetActive(true);
			this.RaiseSkillImage.GetComponent<Image>().sprite = this.pic_ref.skill_pics[skillID];
			this.currenttrainer = 0;
			this.trainerdata = new List<InventoryScreenHandler.npctrainerdata>();
			int count = this.party.knownnpcs_mapid.Count;
			for (int i = 0; i < count; i++)
			{
				if (i < this.party.knownnpcs_NPCid.Count)
				{
					NPCclass npcclass = this.NPC_ref.give_NPC(this.party.knownnpcs_mapid[i], this.party.knownnpcs_NPCid[i]);
					for (int j = 0; j < npcclass.any_trainer_capabilities.Count; j++)
					{
						if (npcclass.any_trainer_capabilities[j].skillid == skillID)
						{
							bool flag = !npcclass.any_trainer_capabilities[j].locked_until_eligible;
							if (!flag && this.party.have_I_unlocked_a_skilltraining_here(this.party.knownnpcs_mapid[i], this.party.knownnpcs_NPCid[i], skillID))
							{
								flag = true;
							}
							if (flag)
							{
								InventoryScreenHandler.npctrainerdata item = new InventoryScreenHandler.npctrainerdata
								{
									npcname = npcclass.displayname,
									locationname = this.map_ref.map_data[this.party.knownnpcs_mapid[i]].mapdisplayname,
									skillmax = npcclass.any_trainer_capabilities[j].max_proficiencylevel,
									pic = this.pic_ref.give_npc_pic(npcclass.NPCpicid)
								};
								this.trainerdata.Add(item);
							}
						}
					}
				}
				else
				{
					Debug.LogError("npc known has MAP but not NPCid");
				}
			}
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
			this.SkillNarrativeImage.SetActive(true);
			this.SkillNarrativeImage.GetComponent<Image>().sprite = this.pic_ref.questionmark;
			this.SkillNarrativeNameText.GetComponent<Text>().text = "UNKNOWN\nSKILL";
			this.SkillNarrativeBodyText.GetComponent<Text>().text = this.skill_ref.skills_data[skillID].skillunknowndescription;
			this.SkillNarrativeChargingText.GetComponent<Text>().text = string.Empty;
		}
	}
}
