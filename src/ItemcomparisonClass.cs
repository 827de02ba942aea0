/*
 * Compares two items stat by stat and builds three lists of the same length: a display string per
 * row for the left item, one for the right, and a verdict per row of "left", "right" or "equal".
 * run_comparison walks a fixed sequence of stat groups: weapon skill, curse, attributes, speed,
 * HP/SP, each damage kind, weapon parameters, on-hit chances, armour, evasion, resistances, loot
 * value, then spell and skill boosts. A group adds exactly one row to all three lists, and only
 * when at least one item has that stat, so the row count varies from item pair to item pair. The
 * res helper methods turn the two resistance groups into compact text and one signed score each.
 * spell_ref and skill_ref are not set by the constructor and must be assigned before
 * run_comparison reaches the rows that read them.
 */
using System;
using System.Collections.Generic;

public class ItemcomparisonClass
{
	/// <summary>
	/// The two items being compared; the left item's class alone decides whether the weapon-skill
	/// and attack-time rows appear.
	/// </summary>
	public Itemclass leftitem;
	public Itemclass rightitem;

	/// <summary>
	/// One display string per row and side; a side that lacks the stat gets string.Empty instead of
	/// being skipped, so index i in both lists and in results always refers to the same row.
	/// </summary>
	public List <string> leftstats;
	public List <string> rightstats;

	/// <summary>
	/// Per-row verdict naming the side with the better value, or "equal"; read it by index together
	/// with leftstats and rightstats.
	/// </summary>
	public List <string> results;

	/// <summary>
	/// Read for spells_data when either item has boosts; left null, those rows throw.
	/// </summary>
	public SpellReferencer spell_ref;
	/// <summary>
	/// Read for quick_skillnamelookup in the weapon-skill row and for skills_data in the
	/// skill-boost rows.
	/// </summary>
	public SkillReferencer skill_ref;

	/// <summary>
	/// The lists are created here so they can be read, empty, before the first run; run_comparison
	/// replaces them anyway.
	/// </summary>
	public ItemcomparisonClass(Itemclass left_item, Itemclass right_item)
	{
		leftstats = new List <string>();
		rightstats = new List <string>();
		results = new List <string>();

		leftitem = left_item;
		rightitem = right_item;

	}

	public void run_comparison(Playerclass pl)
	{

		// New lists on every run so rows from an earlier call never pile up; code still holding
		// the old list objects keeps the old rows.
		leftstats = new List <string>();
		rightstats = new List <string>();
		results = new List <string>();


		// item_class values counted as weapons; Contains needs an exact, case-sensitive match.
		List <string> weaponlist = create_list ("1h blade","2h blade","1h blunt","2h blunt","2h axe","ranged","staff","unarmed");


		/////////// weapon skill

		if (leftitem.item_class.Equals (rightitem.item_class) == false) // different item types,weapon and shield, 
		{
			
			// Reached only when the two classes differ and the left item is a weapon; the right
			// item's class is looked up the same way even if it is not in weaponlist.
			if (weaponlist.Contains (leftitem.item_class)) 
			{
				
				// The position of the class name in quick_skillnamelookup is used as the skill
				// index passed to what_is_skill_prof; the higher proficiency wins.
				int searchnum = skill_ref.quick_skillnamelookup.IndexOf (leftitem.item_class);
				int leftskill = pl.what_is_skill_prof (searchnum, true);
				int searchnum2 = skill_ref.quick_skillnamelookup.IndexOf (rightitem.item_class);
				int rightskill = pl.what_is_skill_prof (searchnum2, true);

				leftstats.Add ("WEAPON SKILL: " + leftskill);
				rightstats.Add ("WEAPON SKILL: " + rightskill);

				if (leftskill == rightskill) 
				{
					results.Add ("equal");
				}
				else
				{
					if (leftskill < rightskill)
					{
						results.Add ("right");
					}
					else
					{
						results.Add ("left");
					}
				}


			} // weapon skills
		}

		/////////// curse
		if (leftitem.curse > -1 || rightitem.curse > -1) 
		{
			
			// A curse value above -1 marks the item as cursed, and the cursed side loses; both
			// cursed gives "equal", and when neither is cursed the outer test adds no row.
			if (leftitem.curse > -1 && rightitem.curse > -1) 
			{
				leftstats.Add ("CURSED !");
				rightstats.Add ("CURSED !");
				results.Add ("equal");
			} 
			else 
			{
				if (leftitem.curse > -1) 
				{
					leftstats.Add ("CURSED !");
					rightstats.Add (string.Empty);
					results.Add ("right");
				} else 
				{
					leftstats.Add (string.Empty);
					rightstats.Add ("CURSED !");
					results.Add ("left");
				}

			}
		}

		/////////// STR/DEX

		if (leftitem.str_plus != 0 || leftitem.dex_plus != 0 || rightitem.str_plus != 0 || rightitem.dex_plus != 0) 
		{
			// sep records that a STR part was already written, so the ",  " separator only ever
			// appears between STR and DEX.
			bool sep = false;
			string str = string.Empty;
			string dex = string.Empty;
			// Net attribute score per side, penalties included: left STR +2 and DEX -1 gives the
			// text "STR +2,  DEX -1" and lsum 1.
			int lsum = 0;
			int rsum = 0;

			// Here str collects the left side's text; dex, below, collects the right side's.
			if (leftitem.str_plus != 0) 
			{
				if (leftitem.str_plus > 0)
				{
					str = "STR +" + leftitem.str_plus;
					sep = true;
				}
				else
				{
					str = "STR " + leftitem.str_plus;
					sep = true;
				}
				lsum += leftitem.str_plus;
			}

			if (leftitem.dex_plus != 0) 
			{
				if (sep == true)
				{
					str += ",  ";
				}
				if (leftitem.dex_plus > 0)
				{
					str += "DEX +" + leftitem.dex_plus;
					sep = true;
				}
				else
				{
					str += "DEX " + leftitem.dex_plus;
					sep = true;
				}
				lsum += leftitem.dex_plus;
			}


			// Reset before building the right side so its text cannot start with a separator.
			sep = false;

			if (rightitem.str_plus != 0) 
			{
				if (rightitem.str_plus > 0)
				{
					dex = "STR +" + rightitem.str_plus;
					sep = true;
				}
				else
				{
					dex = "STR " + rightitem.str_plus;
					sep = true;
				}
				rsum += rightitem.str_plus;
			}

			if (rightitem.dex_plus != 0) 
			{
				if (sep == true)
				{
					dex += ",  ";
				}
				if (rightitem.dex_plus > 0)
				{
					dex += "DEX +" + rightitem.dex_plus;
					sep = true;
				}
				else
				{
					dex += "DEX " + rightitem.dex_plus;
					sep = true;
				}
				rsum += rightitem.dex_plus;
			}

			// A side with both values at zero adds an empty string, which keeps the lists aligned.
			leftstats.Add (str);
			rightstats.Add (dex);
			// The higher net sum wins; with left 1 and right 0, the row is "left".
			if (lsum > rsum)
			{
				results.Add ("left");
			}
			else
			{
				if (lsum < rsum) 
				{
					results.Add ("right");
				}
				else
				{
					results.Add ("equal");
				}
			}
				
		} // str/dex



		/////////// speed

		int lspeedtot = (-leftitem.speed_malus + leftitem.speed_plus);
		int rspeedtot = (-rightitem.speed_malus + rightitem.speed_plus);

		// Net speed is speed_plus minus speed_malus, so plus 3 and malus 5 shows "SPEED -2"; a net
		// of zero leaves that side's text empty while the other side still gets a row.
		if (lspeedtot != 0 || rspeedtot != 0)
		{
			string left = string.Empty;
			string right = string.Empty;

			if (lspeedtot > 0)
			{
				left = "SPEED +" + lspeedtot;
			}
			else
			{
				if (lspeedtot < 0)
				{
					left = "SPEED " + lspeedtot;
				}
			}

			if (rspeedtot > 0)
			{
				right = "SPEED +" + rspeedtot;
			}
			else
			{
				if (rspeedtot < 0)
				{
					right = "SPEED " + rspeedtot;
				}
			}

			leftstats.Add (left);
			rightstats.Add (right);
			// The higher net speed wins.
			if (lspeedtot > rspeedtot) 
			{
				results.Add ("left");
			}
			else
			{
				if (lspeedtot < rspeedtot) 
				{
					results.Add ("right");
				}
				else
				{
					results.Add ("equal");
				}
			}
		}


		/////////// hp/sp

		if (leftitem.hp_boost != 0 || leftitem.sp_boost != 0 || rightitem.hp_boost != 0 || rightitem.sp_boost != 0) 
		{
			// Same build as STR/DEX with a % suffix; the score is hp_boost plus sp_boost, so HP
			// +10% and SP -5% scores 5.
			bool sep = false;
			string left = string.Empty;
			string right = string.Empty;
			int lsum = 0;
			int rsum = 0;

			if (leftitem.hp_boost != 0) 
			{
				if (leftitem.hp_boost > 0)
				{
					left = "HP +" + leftitem.hp_boost + "%";
					sep = true;
				}
				else
				{
					left = "HP " + leftitem.hp_boost + "%";
					sep = true;
				}
				lsum += leftitem.hp_boost;
			}

			if (leftitem.sp_boost != 0) 
			{
				if (sep == true)
				{
					left += ",  ";
				}
				if (leftitem.sp_boost > 0)
				{
					left += "SP +" + leftitem.sp_boost + "%";
					sep = true;
				}
				else
				{
					left += "SP " + leftitem.sp_boost + "%";
					sep = true;
				}
				lsum += leftitem.sp_boost;
			}


			// Reset so the right side's text has no leading separator.
			sep = false;

			if (rightitem.hp_boost != 0) 
			{
				if (rightitem.hp_boost > 0)
				{
					right = "HP +" + rightitem.hp_boost + "%";
					sep = true;
				}
				else
				{
					right = "HP " + rightitem.hp_boost + "%";
					sep = true;
				}
				rsum += rightitem.hp_boost;
			}

			if (rightitem.sp_boost != 0) 
			{
				if (sep == true)
				{
					right += ",  ";
				}
				if (rightitem.sp_boost > 0)
				{
					right += "SP +" + rightitem.sp_boost + "%";
					sep = true;
				}
				else
				{
					right += "SP " + rightitem.sp_boost + "%";
					sep = true;
				}
				rsum += rightitem.sp_boost;
			}

			leftstats.Add (left);
			rightstats.Add (right);

			if (lsum > rsum)
			{
				results.Add ("left");
			}
			else
			{
				if (lsum < rsum) 
				{
					results.Add ("right");
				}
				else
				{
					results.Add ("equal");
				}
			}

		} // hp/sp




		/////////// bludgeon/slashing/pierce

		if (leftitem.dam_bludg_max > 0 || rightitem.dam_bludg_max > 0 || leftitem.dam_slice_max > 0 || rightitem.dam_slice_max > 0 || leftitem.dam_pierce_max > 0 || rightitem.dam_pierce_max > 0)
		{
			// Bludgeon, slice and pierce are merged into one range per item, and only the merged
			// range is shown.
			int tot_max_left = leftitem.dam_bludg_max + leftitem.dam_slice_max + leftitem.dam_pierce_max;
			int tot_min_left = leftitem.dam_bludg_min + leftitem.dam_slice_min + leftitem.dam_pierce_min;
			int tot_max_right = rightitem.dam_bludg_max + rightitem.dam_slice_max + rightitem.dam_pierce_max;
			int tot_min_right = rightitem.dam_bludg_min + rightitem.dam_slice_min + rightitem.dam_pierce_min;

			string left = string.Empty;
			string right = string.Empty;

			// Text appears only when the merged maximum is positive; an item without physical
			// damage shows nothing and scores 0.
			if (tot_max_left > 0)
			{
				left = "PHYSICAL DAMAGE " + tot_min_left + " - " + tot_max_left;
			}

			if (tot_max_right > 0)
			{
				right = "PHYSICAL DAMAGE " + tot_min_right + " - " + tot_max_right;
			}
				
			// Items are ranked by the midpoint of the range, with integer division: min 3 and max
			// 8 gives 11 / 2 = 5, and 5-5 would tie with it.
			int ltot = (tot_max_left + tot_min_left) / 2;
			int rtot = (tot_max_right + tot_min_right) / 2;

			leftstats.Add (left);
			rightstats.Add (right);

			if (ltot > rtot)
			{
				results.Add ("left");
			} 
			else
			{
				if (ltot < rtot) 
				{
					results.Add ("right");
				}
				else
				{
					results.Add ("equal");
				}
			}

		}

		/////////// cold

		if (leftitem.dam_cold_max > 0 || rightitem.dam_cold_max > 0)
		{
			string left = string.Empty;
			string right = string.Empty;

			// Midpoint scoring as for physical damage; the slow value is shown in the text but
			// plays no part in the verdict.
			int ltot = (leftitem.dam_cold_max + leftitem.dam_cold_min) / 2;
			int rtot = (rightitem.dam_cold_max + rightitem.dam_cold_min) / 2;


			if (leftitem.dam_cold_max > 0)
			{
				left = "COLD DAMAGE " + leftitem.dam_cold_min + " - " + leftitem.dam_cold_max + ", slow " + leftitem.dam_cold_slow;
			}

			if (rightitem.dam_cold_max > 0)
			{
				right = "COLD DAMAGE " + rightitem.dam_cold_min + " - " + rightitem.dam_cold_max + ", slow " + rightitem.dam_cold_slow;
			}


			leftstats.Add (left);
			rightstats.Add (right);

			if (ltot > rtot)
			{
				results.Add ("left");
			} 
			else
			{
				if (ltot < rtot) 
				{
					results.Add ("right");
				}
				else
				{
					results.Add ("equal");
				}
			}


		}




		/////////// fire

		if (leftitem.dam_fire_max > 0 || rightitem.dam_fire_max > 0)
		{
			string left = string.Empty;
			string right = string.Empty;
			// Same text-and-midpoint rule as cold damage, without any extra field.
			int ltot = (leftitem.dam_fire_max + leftitem.dam_fire_min) / 2;
			int rtot = (rightitem.dam_fire_max + rightitem.dam_fire_min) / 2;

			if (leftitem.dam_fire_max > 0)
			{
				left = "FIRE DAMAGE " + leftitem.dam_fire_min + " - " + leftitem.dam_fire_max;
			}

			if (rightitem.dam_fire_max > 0)
			{
				right = "FIRE DAMAGE " + rightitem.dam_fire_min + " - " + rightitem.dam_fire_max;
			}

			leftstats.Add (left);
			rightstats.Add (right);

			if (ltot > rtot)
			{
				results.Add ("left");
			} 
			else
			{
				if (ltot < rtot) 
				{
					results.Add ("right");
				}
				else
				{
					results.Add ("equal");
				}
			}

		}



		/////////// elec

		if (leftitem.dam_elec_max > 0 || rightitem.dam_elec_max > 0)
		{
			string left = string.Empty;
			string right = string.Empty;
			// Lightning is scored by its min/max midpoint, as fire is.
			int ltot = (leftitem.dam_elec_max + leftitem.dam_elec_min) / 2;
			int rtot = (rightitem.dam_elec_max + rightitem.dam_elec_min) / 2;

			if (leftitem.dam_elec_max > 0)
			{
				left = "LIGHTNING DAMAGE " + leftitem.dam_elec_min + " - " + leftitem.dam_elec_max;
			}

			if (rightitem.dam_elec_max > 0)
			{
				right = "LIGHTNING DAMAGE " + rightitem.dam_elec_min + " - " + rightitem.dam_elec_max;
			}

			leftstats.Add (left);
			rightstats.Add (right);

			if (ltot > rtot)
			{
				results.Add ("left");
			} 
			else
			{
				if (ltot < rtot) 
				{
					results.Add ("right");
				}
				else
				{
					results.Add ("equal");
				}
			}

		}




		/////////// poison

		if (leftitem.dam_poison_max > 0 || rightitem.dam_poison_max > 0)
		{
			string left = string.Empty;
			string right = string.Empty;
			// Poison uses the same midpoint rule.
			int ltot = (leftitem.dam_poison_max + leftitem.dam_poison_min) / 2;
			int rtot = (rightitem.dam_poison_max + rightitem.dam_poison_min) / 2;

			if (leftitem.dam_poison_max > 0)
			{
				left = "POISON DAMAGE " + leftitem.dam_poison_min + " - " + leftitem.dam_poison_max;
			}

			if (rightitem.dam_poison_max > 0)
			{
				right = "POISON DAMAGE " + rightitem.dam_poison_min + " - " + rightitem.dam_poison_max;
			}

			leftstats.Add (left);
			rightstats.Add (right);

			if (ltot > rtot)
			{
				results.Add ("left");
			} 
			else
			{
				if (ltot < rtot) 
				{
					results.Add ("right");
				}
				else
				{
					results.Add ("equal");
				}
			}

		}




		/////////// magic

		if (leftitem.dam_magic_max > 0 || rightitem.dam_magic_max > 0)
		{
			string left = string.Empty;
			string right = string.Empty;
			// Magic damage uses the same midpoint rule.
			int ltot = (leftitem.dam_magic_max + leftitem.dam_magic_min) / 2;
			int rtot = (rightitem.dam_magic_max + rightitem.dam_magic_min) / 2;

			if (leftitem.dam_magic_max > 0)
			{
				left = "MAGIC DAMAGE " + leftitem.dam_magic_min + " - " + leftitem.dam_magic_max;
			}

			if (rightitem.dam_magic_max > 0)
			{
				right = "MAGIC DAMAGE " + rightitem.dam_magic_min + " - " + rightitem.dam_magic_max;
			}

			leftstats.Add (left);
			rightstats.Add (right);

			if (ltot > rtot)
			{
				results.Add ("left");
			} 
			else
			{
				if (ltot < rtot) 
				{
					results.Add ("right");
				}
				else
				{
					results.Add ("equal");
				}
			}

		}






		/////////// drain 

		if (leftitem.dam_drain_max > 0 || rightitem.dam_drain_max > 0)
		{
			string left = string.Empty;
			string right = string.Empty;
			// Lifedrain uses the same midpoint rule; it is the last damage row.
			int ltot = (leftitem.dam_drain_max + leftitem.dam_drain_min) / 2;
			int rtot = (rightitem.dam_drain_max + rightitem.dam_drain_min) / 2;

			if (leftitem.dam_drain_max > 0)
			{
				left = "LIFEDRAIN DAMAGE " + leftitem.dam_drain_min + " - " + leftitem.dam_drain_max;
			}

			if (rightitem.dam_drain_max > 0)
			{
				right = "LIFEDRAIN DAMAGE " + rightitem.dam_drain_min + " - " + rightitem.dam_drain_max;
			}

			leftstats.Add (left);
			rightstats.Add (right);

			if (ltot > rtot)
			{
				results.Add ("left");
			} 
			else
			{
				if (ltot < rtot) 
				{
					results.Add ("right");
				}
				else
				{
					results.Add ("equal");
				}
			}

		}




		//////////// the weapons params

		if (weaponlist.Contains (leftitem.item_class)) 
		{
			// This row depends only on the left item's class; the right item's basespeed is shown
			// whatever its class.
			string left = string.Empty;
			string right = string.Empty;
			int lspeed = leftitem.basespeed;
			int rspeed = rightitem.basespeed;
			left = "ATTACK TIME: " + lspeed;
			right = "ATTACK TIME: " + rspeed;
			leftstats.Add (left);
			rightstats.Add (right);
			// The comparison is reversed here: basespeed is an attack time, so the lower value
			// wins.
			if (lspeed < rspeed) 
			{
				results.Add ("left");
			} 
			else
			{
				if (lspeed > rspeed) 
				{
					results.Add ("right");
				}
				else
				{
					results.Add ("equal");
				}
			}
		}

		// Added when either item is an offhand item; the lower modifier wins, as with attack time.
		if (leftitem.item_class.Equals ("offhand") || rightitem.item_class.Equals ("offhand")) 
		{
			string left = string.Empty;
			string right = string.Empty;
			int lspeed = leftitem.basespeed;
			int rspeed = rightitem.basespeed;
			left = "ATTACK TIME MODIFIER: +" + lspeed;
			right = "ATTACK TIME MODIFIER: +" + rspeed;
			leftstats.Add (left);
			rightstats.Add (right);
			if (lspeed < rspeed) 
			{
				results.Add ("left");
			} 
			else
			{
				if (lspeed > rspeed) 
				{
					results.Add ("right");
				}
				else
				{
					results.Add ("equal");
				}
			}			
		}

		// Added only when one side reaches beyond 1; the longer range wins.
		if (leftitem.range > 1 || rightitem.range > 1) 
		{
			string left = string.Empty;
			string right = string.Empty;
			int lspeed = leftitem.range;
			int rspeed = rightitem.range;
			left = "ATTACK RANGE: " + lspeed;
			right = "ATTACK RANGE: " + rspeed;
			leftstats.Add (left);
			rightstats.Add (right);
			if (lspeed > rspeed) 
			{
				results.Add ("left");
			} 
			else
			{
				if (lspeed < rspeed) 
				{
					results.Add ("right");
				}
				else
				{
					results.Add ("equal");
				}
			}

		}

		// Only positive accuracy values get text, but the verdict compares the raw values.
		if (leftitem.hit_boost > 0 || rightitem.hit_boost > 0) 
		{
			string left = string.Empty;
			string right = string.Empty;
			int lspeed = leftitem.hit_boost;
			int rspeed = rightitem.hit_boost;
			if (lspeed > 0)
			{
				left = "ACCURACY +" + lspeed;
			}
			if (rspeed > 0)
			{
				right = "ACCURACY +" + rspeed;
			}

			leftstats.Add (left);
			rightstats.Add (right);
			if (lspeed > rspeed) 
			{
				results.Add ("left");
			} 
			else
			{
				if (lspeed < rspeed) 
				{
					results.Add ("right");
				}
				else
				{
					results.Add ("equal");
				}
			}

		}

		// Lifesteal follows the same pattern: text only for positive values, and the higher raw
		// value wins.
		if (leftitem.lifesteal_perc > 0 || rightitem.lifesteal_perc > 0) 
		{
			string left = string.Empty;
			string right = string.Empty;
			int lspeed = leftitem.lifesteal_perc;
			int rspeed = rightitem.lifesteal_perc;
			if (lspeed > 0)
			{
				left = "LIFESTEAL " + lspeed + "% OF DAMAGE";
			}
			if (rspeed > 0)
			{
				right = "LIFESTEAL +" + rspeed + "% OF DAMAGE";
			}

			leftstats.Add (left);
			rightstats.Add (right);
			if (lspeed > rspeed) 
			{
				results.Add ("left");
			} 
			else
			{
				if (lspeed < rspeed) 
				{
					results.Add ("right");
				}
				else
				{
					results.Add ("equal");
				}
			}
		}


		// The three per-kill bonuses are added into one score: hp 5, sp 0, speed 2 reads "KILL
		// BONUS TO HP/SP/SPEED 5%/0%/+2" and scores 7.
		if (leftitem.hp_perkill > 0 || rightitem.hp_perkill > 0 || leftitem.sp_perkill > 0 || rightitem.sp_perkill > 0
			|| leftitem.speed_perkill > 0 || rightitem.speed_perkill > 0) 
		{	
			int lvalue = leftitem.hp_perkill + leftitem.sp_perkill + leftitem.speed_perkill;
			int rvalue = rightitem.hp_perkill + rightitem.sp_perkill + rightitem.speed_perkill;

			string left = string.Empty;
			string right = string.Empty;

			if (lvalue > 0)
			{
				left = "KILL BONUS TO HP/SP/SPEED " + leftitem.hp_perkill + "%/" + leftitem.sp_perkill + "%/+" + leftitem.speed_perkill;
			}
			if (rvalue > 0)
			{
				right = "KILL BONUS TO HP/SP/SPEED " + rightitem.hp_perkill + "%/" + rightitem.sp_perkill + "%/+" + rightitem.speed_perkill;
			}

			leftstats.Add (left);
			rightstats.Add (right);
			if (lvalue > rvalue) 
			{
				results.Add ("left");
			} 
			else
			{
				if (lvalue < rvalue) 
				{
					results.Add ("right");
				}
				else
				{
					results.Add ("equal");
				}
			}


		}


		// Positive-only row, text when above 0, higher raw value wins; the crit, cut, stun and
		// stone rows below follow the same shape.
		if (leftitem.undead_boost > 0 || rightitem.undead_boost > 0) 
		{
			string left = string.Empty;
			string right = string.Empty;
			int lvalue = leftitem.undead_boost;
			int rvalue = rightitem.undead_boost;
			if (lvalue > 0)
			{
				left = "DAMAGE VS. UNDEAD: +" + lvalue + "%";
			}
			if (rvalue > 0)
			{
				right = "DAMAGE VS. UNDEAD: +" + rvalue + "%";
			}
			leftstats.Add (left);
			rightstats.Add (right);
			if (lvalue > rvalue) 
			{
				results.Add ("left");
			} 
			else
			{
				if (lvalue < rvalue) 
				{
					results.Add ("right");
				}
				else
				{
					results.Add ("equal");
				}
			}		}

		// Crit chance: the higher value wins.
		if (leftitem.crit_chance > 0 || rightitem.crit_chance > 0) 
		{
			string left = string.Empty;
			string right = string.Empty;
			int lvalue = leftitem.crit_chance;
			int rvalue = rightitem.crit_chance;
			if (lvalue > 0)
			{
				left = "CHANCE TO CRIT HIT +" + lvalue + "%";
			}
			if (rvalue > 0)
			{
				right = "CHANCE TO CRIT HIT +" + rvalue + "%";
			}				

			leftstats.Add (left);
			rightstats.Add (right);
			if (lvalue > rvalue) 
			{
				results.Add ("left");
			} 
			else
			{
				if (lvalue < rvalue) 
				{
					results.Add ("right");
				}
				else
				{
					results.Add ("equal");
				}
			}
		}

		// Cut chance: the higher value wins.
		if (leftitem.cut_chance > 0 || rightitem.cut_chance > 0) 
		{
			string left = string.Empty;
			string right = string.Empty;
			int lvalue = leftitem.cut_chance;
			int rvalue = rightitem.cut_chance;
			if (lvalue > 0)
			{
				left = "CHANCE TO C/BLEEDING " + lvalue + "%";
			}
			if (rvalue > 0)
			{
				right = "CHANCE TO C/BLEEDING " + rvalue + "%";
			}

			leftstats.Add (left);
			rightstats.Add (right);
			if (lvalue > rvalue) 
			{
				results.Add ("left");
			} 
			else
			{
				if (lvalue < rvalue) 
				{
					results.Add ("right");
				}
				else
				{
					results.Add ("equal");
				}
			}
		}

		// Stun chance: the higher value wins.
		if (leftitem.stun_chance > 0 || rightitem.stun_chance > 0) 
		{
			string left = string.Empty;
			string right = string.Empty;
			int lvalue = leftitem.stun_chance;
			int rvalue = rightitem.stun_chance;
			if (lvalue > 0)
			{
				left = "CHANCE TO STUN " + lvalue + "%";
			}
			if (rvalue > 0)
			{
				right = "CHANCE TO STUN " + rvalue + "%";
			}			

			leftstats.Add (left);
			rightstats.Add (right);
			if (lvalue > rvalue) 
			{
				results.Add ("left");
			} 
			else
			{
				if (lvalue < rvalue) 
				{
					results.Add ("right");
				}
				else
				{
					results.Add ("equal");
				}
			}
		}

		// Stone chance: the higher value wins.
		if (leftitem.stone_chance > 0 || rightitem.stone_chance > 0) 
		{
			string left = string.Empty;
			string right = string.Empty;
			int lvalue = leftitem.stone_chance;
			int rvalue = rightitem.stone_chance;
			if (lvalue > 0)
			{
				left = "CHANCE TO STONE " + lvalue + "%";
			}
			if (rvalue > 0)
			{
				right = "CHANCE TO STONE " + rvalue + "%";
			}			

			leftstats.Add (left);
			rightstats.Add (right);
			if (lvalue > rvalue) 
			{
				results.Add ("left");
			} 
			else
			{
				if (lvalue < rvalue) 
				{
					results.Add ("right");
				}
				else
				{
					results.Add ("equal");
				}
			}

		}

		/////////// the defenses

		if (leftitem.AC_bludg > 0 || rightitem.AC_bludg > 0 || leftitem.AC_pierce > 0 || rightitem.AC_pierce > 0
			|| leftitem.AC_slice > 0 || rightitem.AC_slice > 0) 
		{
			// The three armour values are added into one score; the text lists them as
			// slice/pierce/bludgeon, with bludgeon labelled FORCE.
			int lvalue = leftitem.AC_bludg + leftitem.AC_pierce + leftitem.AC_slice;
			int rvalue = rightitem.AC_bludg + rightitem.AC_pierce + rightitem.AC_slice;

			string left = string.Empty;
			string right = string.Empty;

			if (lvalue > 0)
			{
				left = "AC VS. SLICE/PIERCE/FORCE " + leftitem.AC_slice + "/" + leftitem.AC_pierce + "/" + leftitem.AC_bludg;
			}
			if (rvalue > 0)
			{
				right = "AC VS. SLICE/PIERCE/FORCE " + rightitem.AC_slice + "/" + rightitem.AC_pierce + "/" + rightitem.AC_bludg;
			}

			leftstats.Add (left);
			rightstats.Add (right);
			if (lvalue > rvalue) 
			{
				results.Add ("left");
			} 
			else
			{
				if (lvalue < rvalue) 
				{
					results.Add ("right");
				}
				else
				{
					results.Add ("equal");
				}
			}
		}


		// Evasion may be negative; zero leaves that side's text empty, and the higher signed value
		// wins.
		if (leftitem.evade_plus != 0 || rightitem.evade_plus != 0) 
		{
			string left = string.Empty;
			string right = string.Empty;

			if (leftitem.evade_plus > 0)
			{
				left = "EVASION +" + leftitem.evade_plus;
			}
			else
			{
				if (leftitem.evade_plus < 0)
				{
					left = "EVASION " + leftitem.evade_plus;
				}
			}

			if (rightitem.evade_plus > 0)
			{
				right = "EVASION +" + rightitem.evade_plus;
			}
			else
			{
				if (rightitem.evade_plus < 0)
				{
					right = "EVASION " + rightitem.evade_plus;
				}
			}


			leftstats.Add (left);
			rightstats.Add (right);

			if (leftitem.evade_plus > rightitem.evade_plus)
			{
				results.Add ("left");
			} 
			else
			{
				if (leftitem.evade_plus < rightitem.evade_plus) 
				{
					results.Add ("right");
				}
				else
				{
					results.Add ("equal");
				}
			}


		}




		// Elemental resistances form one row: the text comes from res1_text_for_item, and the
		// verdict comes from the signed sum in total_res1value_for_item.
		if (leftitem.res_cold != 0 || rightitem.res_cold != 0 || leftitem.res_elec != 0 || rightitem.res_elec != 0 || leftitem.res_fire != 0 || rightitem.res_fire != 0 || leftitem.res_magic != 0 || rightitem.res_magic != 0 || leftitem.res_poison != 0 || rightitem.res_poison != 0)
		{
			leftstats.Add (res1_text_for_item (leftitem));
			rightstats.Add (res1_text_for_item (rightitem));


			int l = total_res1value_for_item (leftitem);
			int r =	total_res1value_for_item (rightitem);

			if (l > r)
			{
				results.Add ("left");
			} 
			else
			{
				if (l < r) 
				{
					results.Add ("right");
				}
				else
				{
					results.Add ("equal");
				}
			}


		}

		// Second resistance group (drain, stone, crit, sleep, paralysis), handled the same way
		// through the res2 helpers.
		if (leftitem.res_crit != 0 || rightitem.res_crit != 0 || leftitem.res_drain != 0 || rightitem.res_drain != 0 || leftitem.res_paral != 0 || rightitem.res_paral != 0 || leftitem.res_sleep != 0 || rightitem.res_sleep != 0 || leftitem.res_stone != 0 || rightitem.res_stone != 0)
		{
			leftstats.Add (res2_text_for_item (leftitem));
			rightstats.Add (res2_text_for_item (rightitem));

			int l = total_res2value_for_item (leftitem);
			int r =	total_res2value_for_item (rightitem);

			if (l > r)
			{
				results.Add ("left");
			} 
			else
			{
				if (l < r) 
				{
					results.Add ("right");
				}
				else
				{
					results.Add ("equal");
				}
			}
		}


		// Loot-value bonus is signed: positive values get a "+", negative values show their own
		// sign, and the higher value wins.
		if (leftitem.what_is_bonus_to_lootvalue () != 0 || rightitem.what_is_bonus_to_lootvalue () != 0)
		{
			string left = string.Empty;
			string right = string.Empty;

			if (leftitem.what_is_bonus_to_lootvalue () > 0)
			{
				left = "LOOT VALUE +" + leftitem.what_is_bonus_to_lootvalue () + "%";
			}
			else
			{
				if (leftitem.what_is_bonus_to_lootvalue () < 0)
				{
					left = "LOOT VALUE " + leftitem.what_is_bonus_to_lootvalue () + "%";
				}
			}

			if (rightitem.what_is_bonus_to_lootvalue () > 0)
			{
				right = "LOOT VALUE +" + rightitem.what_is_bonus_to_lootvalue () + "%";
			}
			else
			{
				if (rightitem.what_is_bonus_to_lootvalue () < 0)
				{
					right = "LOOT VALUE " + rightitem.what_is_bonus_to_lootvalue () + "%";
				}
			}

			leftstats.Add (left);
			rightstats.Add (right);
			if (leftitem.what_is_bonus_to_lootvalue () > rightitem.what_is_bonus_to_lootvalue ())
			{
				results.Add ("left");
			}
			else
			{
				if (leftitem.what_is_bonus_to_lootvalue () < rightitem.what_is_bonus_to_lootvalue ()) 
				{
					results.Add ("right");
				}
				else
				{
					results.Add ("equal");
				}
			}
		}	



		/////// spell and skill boosts

		if (leftitem.boosts.Count > 0 || rightitem.boosts.Count > 0) 
		{
			// i holds the spell count taken once, and n walks every spell index; boost IDs outside
			// 0 to count-1 are never counted.
			for (int i = spell_ref.spells_data.Count, n = 0; n < i; n++) 
			{
				int vl = 0;
				int vr = 0;

				for (int b = 0; b < leftitem.boosts.Count; b++) 
				{
					// Both the type "spell" and the ID must match; several boosts of the same
					// spell on one item add up.
					if (leftitem.boosts [b].boost_type.Equals ("spell") & leftitem.boosts [b].boost_ID == n) 
					{
						vl += leftitem.boosts [b].boost_impact;
					}
				}

				for (int b = 0; b < rightitem.boosts.Count; b++) 
				{
					if (rightitem.boosts [b].boost_type.Equals ("spell") & rightitem.boosts [b].boost_ID == n) 
					{
						vr += rightitem.boosts [b].boost_impact;
					}
				}

				// A row appears only for spells whose combined left-plus-right total is positive:
				// left +2 and right 0 gives "Name +2" beside an empty string, and the verdict is
				// "left".
				if (vl + vr > 0) 
				{
					string left = string.Empty;
					string right = string.Empty;
					if (vl > 0) 
					{
						left = spell_ref.spells_data [n].displayname_nobreak + " +" + vl;
					}
					if (vr > 0) 
					{
						right = spell_ref.spells_data [n].displayname_nobreak + " +" + vr;
					}
					leftstats.Add (left);
					rightstats.Add (right);
					if (vl > vr) {
						results.Add ("left");
					} else if (vl < vr) {
						results.Add ("right");					
					} else {
						results.Add ("equal");					
					}
				}						

			}


			// Skill boosts get the same per-index treatment, and their rows come after all the
			// spell rows.
			for (int i = skill_ref.skills_data.Count, n = 0; n < i; n++) 
			{
				int vl = 0;
				int vr = 0;

				for (int b = 0; b < leftitem.boosts.Count; b++) 
				{
					// Only boosts of type "skill" whose ID equals the current skill index are
					// summed.
					if (leftitem.boosts [b].boost_type.Equals ("skill") & leftitem.boosts [b].boost_ID == n) 
					{
						vl += leftitem.boosts [b].boost_impact;
					}
				}

				for (int b = 0; b < rightitem.boosts.Count; b++) 
				{
					if (rightitem.boosts [b].boost_type.Equals ("skill") & rightitem.boosts [b].boost_ID == n) 
					{
						vr += rightitem.boosts [b].boost_impact;
					}
				}

				// As with spells, a skill with no positive combined total adds no row.
				if (vl + vr > 0) 
				{
					string left = string.Empty;
					string right = string.Empty;
					if (vl > 0) 
					{
						left = skill_ref.skills_data [n].displayname_nobreak + " +" + vl;
					}
					if (vr > 0) 
					{
						right = skill_ref.skills_data [n].displayname_nobreak + " +" + vr;
					}
					leftstats.Add (left);
					rightstats.Add (right);
					if (vl > vr) {
						results.Add ("left");
					} else if (vl < vr) {
						results.Add ("right");					
					} else {
						results.Add ("equal");					
					}
				}						

			}
		}





	}


	/// <summary>
	/// Counts how many of the five elemental resistances are nonzero; four or five makes
	/// res1_text_for_item use two-letter labels.
	/// </summary>
	bool res1_toomany(Itemclass theitem)
	{
		int i = 0;
		if (theitem.res_elec != 0) {i++;}
		if (theitem.res_fire != 0) {i++;}
		if (theitem.res_cold != 0) {i++;}
		if (theitem.res_poison != 0) {i++;}
		if (theitem.res_magic != 0) {i++;}
		if (i > 3) {return true;}
		return false;
	}

	/// <summary>
	/// The same count for drain, stone, crit, sleep and paralysis, used by res2_text_for_item.
	/// </summary>
	bool res2_toomany(Itemclass theitem)
	{
		int i = 0;
		if (theitem.res_drain != 0) {i++;}
		if (theitem.res_stone != 0) {i++;}
		if (theitem.res_crit != 0) {i++;}
		if (theitem.res_sleep != 0) {i++;}
		if (theitem.res_paral != 0) {i++;}
		if (i > 3) {return true;}
		return false;
	}

	/// <summary>
	/// Builds a label string and a value string in step, each separated by "/", in the fixed order
	/// elec, fire, cold, poison, magic. For example, elec 10 and cold -5 give "resist elec/cold
	/// 10/-5", and four nonzero values at 5 give "resist el/fi/co/po 5/5/5/5".
	/// </summary>
	string res1_text_for_item(Itemclass theitem)
	{
		string restr = string.Empty;
		string res1 = string.Empty;
		string res1val = string.Empty;
		// sep is true once any entry is written, so a "/" is placed only between entries, in both
		// strings at once.
		bool sep = false;

		bool tighten = res1_toomany(theitem);

		if (theitem.res_elec != 0)
		{
			if (sep == true)
			{
				res1 += "/";
				res1val += "/";
			}
			if (tighten == true) 
			{
				res1 += "el";
			}
			else
			{
				res1 += "elec";
			}
			res1val = res1val + string.Empty + theitem.res_elec;
			sep = true;
		}
		if (theitem.res_fire != 0)
		{
			if (sep == true)
			{
				res1 += "/";
				res1val += "/";
			}
			if (tighten == true) 
			{
				res1 += "fi";
			}
			else
			{
				res1 += "fire";
			}
			res1val = res1val + string.Empty + theitem.res_fire;
			sep = true;
		}
		if (theitem.res_cold != 0)
		{
			if (sep == true)
			{
				res1 += "/";
				res1val += "/";
			}
			if (tighten == true) 
			{
				res1 += "co";
			}
			else
			{
				res1 += "cold";
			}
			res1val = res1val + string.Empty + theitem.res_cold;
			sep = true;
		}
		if (theitem.res_poison != 0)
		{
			if (sep == true)
			{
				res1 += "/";
				res1val += "/";
			}
			if (tighten == true) 
			{
				res1 += "po";
			}
			else
			{
				res1 += "poison";
			}
			res1val = res1val + string.Empty + theitem.res_poison;
			sep = true;
		}
		if (theitem.res_magic != 0)
		{
			if (sep == true)
			{
				res1 += "/";
				res1val += "/";
			}
			if (tighten == true) 
			{
				res1 += "ma";
			}
			else
			{
				res1 += "magic";
			}
			res1val = res1val + string.Empty + theitem.res_magic;
			sep = true;
		}

		// If every value is zero the result stays empty; the caller still adds it, which keeps the
		// rows aligned.
		if (sep == true)
		{
			restr = "resist " + res1 + " " + res1val;
		}
		return restr;
	}

	/// <summary>
	/// Same construction for the second group, in the order drain, stone, crit, sleep, paral; for
	/// example, stone 20 alone gives "resist stone 20".
	/// </summary>
	string res2_text_for_item(Itemclass theitem)
	{
		string restr = string.Empty;
		string res2 = string.Empty;
		string res2val = string.Empty;
		bool sep = false;

		bool tighten = res2_toomany(theitem);

		if (theitem.res_drain != 0)
		{
			if (sep == true)
			{
				res2 += "/";
				res2val += "/";
			}
			if (tighten == true) 
			{
				res2 += "dr";
			}
			else
			{
				res2 += "drain";
			}
			res2val = res2val + string.Empty + theitem.res_drain;
			sep = true;
		}
		if (theitem.res_stone != 0)
		{
			if (sep == true)
			{
				res2 += "/";
				res2val += "/";
			}
			if (tighten == true) 
			{
				res2 += "st";
			}
			else
			{
				res2 += "stone";
			}
			res2val = res2val + string.Empty + theitem.res_stone;
			sep = true;
		}
		if (theitem.res_crit != 0)
		{
			if (sep == true)
			{
				res2 += "/";
				res2val += "/";
			}
			if (tighten == true) 
			{
				res2 += "cr";
			}
			else
			{
				res2 += "crit";
			}
			res2val = res2val + string.Empty + theitem.res_crit;
			sep = true;
		}
		if (theitem.res_sleep != 0)
		{
			if (sep == true)
			{
				res2 += "/";
				res2val += "/";
			}
			if (tighten == true) 
			{
				res2 += "sl";
			}
			else
			{
				res2 += "sleep";
			}
			res2val = res2val + string.Empty + theitem.res_sleep;
			sep = true;
		}
		if (theitem.res_paral != 0)
		{
			if (sep == true)
			{
				res2 += "/";
				res2val += "/";
			}
			if (tighten == true) 
			{
				res2 += "pa";
			}
			else
			{
				res2 += "paral";
			}
			res2val = res2val + string.Empty + theitem.res_paral;
			sep = true;
		}

		if (sep == true)
		{
			restr = "resist " + res2 + " " + res2val;
		}
		return restr;
	}


	/// <summary>
	/// A plain signed sum, so fire +10 and cold -10 cancel out to 0 and tie with an item that has
	/// no resistances.
	/// </summary>
	int total_res1value_for_item (Itemclass theitem)
	{
		return theitem.res_cold + theitem.res_elec + theitem.res_fire + theitem.res_magic + theitem.res_poison;
	}

	/// <summary>
	/// A signed sum of the second resistance group, used in the same way for its verdict.
	/// </summary>
	int total_res2value_for_item (Itemclass theitem)
	{
		return theitem.res_crit + theitem.res_drain + theitem.res_paral +  theitem.res_sleep +  theitem.res_stone ;
	}


	/// <summary>
	/// Copies the given strings into a new List in order; run_comparison uses it to build
	/// weaponlist.
	/// </summary>
	private List<string> create_list (params string [] stringlist)
	{
		List<string> strlist = new List<string>();
		foreach (string str in stringlist)
		{
			strlist.Add (str);
		}
		return strlist;
	}

}
