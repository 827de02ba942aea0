/*
 * Holds one timed combat effect aimed at a target and fills its effect fields from text. The
 * constructor stores the target, display text, duration and caster, and zeroes or clears every
 * effect field. add_impact is then called once per '@'-separated detail string, and each call
 * changes only the fields its keyword names. Boost and ongoing-damage keywords store a sorted
 * min/max pair, while stat and resistance keywords roll one value from their range at once.
 * Calling add_impact again with the same keyword overwrites the earlier value, and a roll is
 * redone each time.
 */
using UnityEngine;
using SpriteTile;

/// <summary>
/// Mutable effect record with all fields public; apart from add_impact's parsing, nothing here
/// checks the values that callers assign.
/// </summary>
public class fightspellClass {
	// TARGET
	public string targetgroup;
	public int targetID;
	// TEXTDISPLAY
	public string displayname;
	// DURATION
	public int timeleft;
	/// <summary>
	/// The constructor sets this to "none" and origin_ID to -1, and nothing in this class changes
	/// either value afterwards.
	/// </summary>
	public string origin_spellskill;
	public int origin_ID;
	public int caster_id;
	// EFFECT
	public int drainboost_min;
	public int drainboost_max;
	public int fire_boost_min;
	public int fire_boost_max;
	public int poisonboost_min;
	public int poisonboost_max;
	public int accuracyimpact_absolute;
	public int evadeimpact_absolute;
	public int speedimpact_absolute;
	public int physdamageimpact_percent;
	public int crithitimpact_absolute;
	public int resfireimpact_percentage;
	public int rescoldimpact_percentage;
	public int reselecimpact_percentage;
	public int respoisonimpact_percentage;
	public int resmagicimpact_percentage;
	public int resdrainimpact_percentage;
	public int resstoneimpact_percentage;
	public int rescritimpact_percentage;
	public int ressleepimpact_percentage;
	public int resparalimpact_percentage;
	public int undeadimpact_percentage;
	public int physarmorboost_absolute;
	public int ongoingdraindam_min;
	public int ongoingdraindam_max;
	public int ongoingcolddam_min;
	public int ongoingcolddam_max;
	/// <summary>
	/// Filled only by the third number of an ongcold detail string, and stored as given rather than
	/// sorted.
	/// </summary>
	public int ongoingcolddam_freeze;
	public int ongoingfiredam_min;
	public int ongoingfiredam_max;
	public int ongoingmagicdam_min;
	public int ongoingmagicdam_max;
	public int ongoingdamversusundead_min;
	public int ongoingdamversusundead_max;

	/// <summary>
	/// No add_impact keyword sets flee_prevention, so it stays at the constructor's 0 unless a
	/// caller assigns it directly.
	/// </summary>
	public int flee_prevention;
	public int monsterhealth_revealboost;
	public int drunkenness;
	public int hp_regen_boost;
	/// <summary>
	/// Like oath below, this is never set by add_impact and keeps its constructor default unless
	/// assigned directly.
	/// </summary>
	public int angel_plea_level;
	
	public bool hp_regen_prevention;
	public bool time_distortion;
	public bool magicblock;
	public bool oath;

	// SPECIAL
	public int thelevel;
	/// <summary>
	/// thelevel and overclock_level are only zeroed by the constructor; add_impact never touches
	/// them.
	/// </summary>
	public int overclock_level;
	
	
	/// <summary>
	/// duration is copied into timeleft unchanged, with no check for zero or negative values. Every
	/// effect field starts at 0 or false, so any field that add_impact does not set has no effect.
	/// </summary>
	public fightspellClass(string t_group, int t_ID, string text, int duration, int caster_ID) {
		targetgroup = t_group;
		targetID = t_ID;
		displayname = text;
		timeleft = duration;
		origin_spellskill = "none";
		origin_ID = -1;
		caster_id = caster_ID;
		
		// EFFECT
		drainboost_min = 0;
		drainboost_max = 0;
		fire_boost_min = 0;
		fire_boost_max = 0;
		poisonboost_min = 0;
		poisonboost_max = 0;
		accuracyimpact_absolute = 0;
		evadeimpact_absolute = 0;
		speedimpact_absolute = 0;
		crithitimpact_absolute = 0;
		physdamageimpact_percent = 0;
		resfireimpact_percentage = 0;
		rescoldimpact_percentage = 0;
		reselecimpact_percentage = 0;
		respoisonimpact_percentage = 0;
		resmagicimpact_percentage = 0;
		resdrainimpact_percentage = 0;
		resstoneimpact_percentage = 0;
		rescritimpact_percentage = 0;
		ressleepimpact_percentage = 0;
		resparalimpact_percentage = 0;
		undeadimpact_percentage = 0;
		physarmorboost_absolute = 0;
		ongoingdraindam_min = 0;
		ongoingdraindam_max = 0;
		ongoingfiredam_min = 0;
		ongoingfiredam_max = 0;
		ongoingcolddam_min = 0;
		ongoingcolddam_max = 0;
		ongoingcolddam_freeze = 0;
		ongoingmagicdam_min = 0;
		ongoingmagicdam_max = 0;
		ongoingdamversusundead_min = 0;
		ongoingdamversusundead_max = 0;
		
		flee_prevention = 0;
		monsterhealth_revealboost = 0;
		drunkenness = 0;
		hp_regen_boost = 0;
		angel_plea_level = 0;

		hp_regen_prevention = false;
		time_distortion = false;
		magicblock = false;
		oath = false;

		thelevel = 0;
		overclock_level = 0;
	}


	/// <summary>
	/// Splits the string on '@' and picks a branch by an exact, case-sensitive match of the first
	/// part, e.g. "speed@2@5". The string must have as many '@' parts as the chosen keyword reads,
	/// or indexing s throws IndexOutOfRangeException. The method returns false, and leaves that
	/// keyword's fields unchanged, when a number fails to parse or the keyword is unknown.
	/// </summary>
	public bool add_impact(string detailstring) {
		bool okay = true;
		string[] s = detailstring.Split('@');
		
		// Flag keywords read no numbers, so any further '@' parts are ignored.
		if (s[0].Equals("hpregen_block")) {
			hp_regen_prevention = true;
		}
		else if (s[0].Equals("time_distortion")) {
			time_distortion = true;
		}
		else if (s[0].Equals("magicblock")) {
			magicblock = true;
		}
		else if (s[0].Equals("poisonboost")) {
			int num1 = 0;	int num2 = 0;
			// The single & runs both TryParse calls, so both out values are always assigned; the
			// test is false if either parse fails.
			if (!(int.TryParse(s[1], out num1) & int.TryParse(s[2], out num2))) {
				okay = false;
			} else {
				// Sorting the two numbers makes their order in the string irrelevant, so
				// "poisonboost@5@2" stores min 2 and max 5. The range is stored as is, not rolled.
				poisonboost_min = Mathf.Min(num1, num2);
				poisonboost_max = Mathf.Max(num1, num2);
			}
		}
		else if (s[0].Equals("drainboost")) {
			int num1 = 0;	int num2 = 0;
			if (!(int.TryParse(s[1], out num1) & int.TryParse(s[2], out num2))) {
				okay = false;
			} else {
				drainboost_min = Mathf.Min(num1, num2);
				drainboost_max = Mathf.Max(num1, num2);
			}
		}
		else if (s[0].Equals("fireboost")) {
			int num1 = 0;	int num2 = 0;
			if (!(int.TryParse(s[1], out num1) & int.TryParse(s[2], out num2))) {
				okay = false;
			} else {
				fire_boost_min = Mathf.Min(num1, num2);
				fire_boost_max = Mathf.Max(num1, num2);
			}
		}
		else if (s[0].Equals("accuracy")) {
			int num1 = 0;	int num2 = 0;
			if (!(int.TryParse(s[1], out num1) & int.TryParse(s[2], out num2))) {
				okay = false;
			} else {
				// Unity's integer Random.Range excludes its upper bound, so the +1 makes the
				// maximum reachable. For example, "accuracy@3@1" rolls 1, 2 or 3.
				accuracyimpact_absolute = Random.Range(Mathf.Min(num1, num2), Mathf.Max(num1, num2)+1);
			}
		}
		else if (s[0].Equals("evade")) {
			int num1 = 0;	int num2 = 0;
			if (!(int.TryParse(s[1], out num1) & int.TryParse(s[2], out num2))) {
				okay = false;
			} else {
				evadeimpact_absolute = Random.Range(Mathf.Min(num1, num2), Mathf.Max(num1, num2)+1);
			}
		}
		else if (s[0].Equals("speed")) {
			int num1 = 0;	int num2 = 0;
			if (!(int.TryParse(s[1], out num1) & int.TryParse(s[2], out num2))) {
				okay = false;
			} else {
				speedimpact_absolute = Random.Range(Mathf.Min(num1, num2), Mathf.Max(num1, num2)+1);
			}
		}
		else if (s[0].Equals("crithit")) {
			int num1 = 0;	int num2 = 0;
			if (!(int.TryParse(s[1], out num1) & int.TryParse(s[2], out num2))) {
				okay = false;
			} else {
				crithitimpact_absolute = Random.Range(Mathf.Min(num1, num2), Mathf.Max(num1, num2)+1);
			}
		}
		else if (s[0].Equals("physdamage")) {
			int num1 = 0;	int num2 = 0;
			if (!(int.TryParse(s[1], out num1) & int.TryParse(s[2], out num2))) {
				okay = false;
			} else {
				physdamageimpact_percent = Random.Range(Mathf.Min(num1, num2), Mathf.Max(num1, num2)+1);
			}
		}
		else if (s[0].Equals("resfire")) {
			int num1 = 0;	int num2 = 0;
			if (!(int.TryParse(s[1], out num1) & int.TryParse(s[2], out num2))) {
				okay = false;
			} else {
				resfireimpact_percentage = Random.Range(Mathf.Min(num1, num2), Mathf.Max(num1, num2)+1);
			}
		}
		else if (s[0].Equals("rescold")) {
			int num1 = 0;	int num2 = 0;
			if (!(int.TryParse(s[1], out num1) & int.TryParse(s[2], out num2))) {
				okay = false;
			} else {
				rescoldimpact_percentage = Random.Range(Mathf.Min(num1, num2), Mathf.Max(num1, num2)+1);
			}
		}
		else if (s[0].Equals("reselec")) {
			int num1 = 0;	int num2 = 0;
			if (!(int.TryParse(s[1], out num1) & int.TryParse(s[2], out num2))) {
				okay = false;
			} else {
				reselecimpact_percentage = Random.Range(Mathf.Min(num1, num2), Mathf.Max(num1, num2)+1);
			}
		}
		else if (s[0].Equals("respoison")) {
			int num1 = 0;	int num2 = 0;
			if (!(int.TryParse(s[1], out num1) & int.TryParse(s[2], out num2))) {
				okay = false;
			} else {
				respoisonimpact_percentage = Random.Range(Mathf.Min(num1, num2), Mathf.Max(num1, num2)+1);
			}
		}
		else if (s[0].Equals("resmagic")) {
			int num1 = 0;	int num2 = 0;
			if (!(int.TryParse(s[1], out num1) & int.TryParse(s[2], out num2))) {
				okay = false;
			} else {
				resmagicimpact_percentage = Random.Range(Mathf.Min(num1, num2), Mathf.Max(num1, num2)+1);
			}
		}
		else if (s[0].Equals("resdrain")) {
			int num1 = 0;	int num2 = 0;
			if (!(int.TryParse(s[1], out num1) & int.TryParse(s[2], out num2))) {
				okay = false;
			} else {
				resdrainimpact_percentage = Random.Range(Mathf.Min(num1, num2), Mathf.Max(num1, num2)+1);
			}
		}
		else if (s[0].Equals("resstone")) {
			int num1 = 0;	int num2 = 0;
			if (!(int.TryParse(s[1], out num1) & int.TryParse(s[2], out num2))) {
				okay = false;
			} else {
				resstoneimpact_percentage = Random.Range(Mathf.Min(num1, num2), Mathf.Max(num1, num2)+1);
			}
		}
		else if (s[0].Equals("rescrit")) {
			int num1 = 0;	int num2 = 0;
			if (!(int.TryParse(s[1], out num1) & int.TryParse(s[2], out num2))) {
				okay = false;
			} else {
				rescritimpact_percentage = Random.Range(Mathf.Min(num1, num2), Mathf.Max(num1, num2)+1);
			}
		}
		else if (s[0].Equals("ressleep")) {
			int num1 = 0;	int num2 = 0;
			if (!(int.TryParse(s[1], out num1) & int.TryParse(s[2], out num2))) {
				okay = false;
			} else {
				ressleepimpact_percentage = Random.Range(Mathf.Min(num1, num2), Mathf.Max(num1, num2)+1);
			}
		}
		else if (s[0].Equals("hp_regen_boost")) {
			// Single-value keywords read only s[1] and store it as is, negatives included; any
			// extra parts are ignored.
			int num1 = 0;
			if (!int.TryParse(s[1], out num1)) {
				okay = false;
			} else {
				hp_regen_boost = num1;
			}
		}
		else if (s[0].Equals("drunkenness")) {
			int num1 = 0;
			if (!int.TryParse(s[1], out num1)) {
				okay = false;
			} else {
				drunkenness = num1;
			}
		}
		else if (s[0].Equals("health_reveal")) {
			int num1 = 0;
			if (!int.TryParse(s[1], out num1)) {
				okay = false;
			} else {
				monsterhealth_revealboost = num1;
			}
		}
		else if (s[0].Equals("respara") || s[0].Equals("resparal") ) {
			int num1 = 0;	int num2 = 0;
			if (!(int.TryParse(s[1], out num1) & int.TryParse(s[2], out num2))) {
				okay = false;
			} else {
				resparalimpact_percentage = Random.Range(Mathf.Min(num1, num2), Mathf.Max(num1, num2)+1);
			}
		}
		else if (s[0].Equals("undead")) {
			int num1 = 0;	int num2 = 0;
			if (!(int.TryParse(s[1], out num1) & int.TryParse(s[2], out num2))) {
				okay = false;
			} else {
				undeadimpact_percentage = Random.Range(Mathf.Min(num1, num2), Mathf.Max(num1, num2)+1);
			}
		}
		else if (s[0].Equals("AC") || s[0].Equals("armor") || s[0].Equals("physarmor")) {
			int num1 = 0;	int num2 = 0;
			if (!(int.TryParse(s[1], out num1) & int.TryParse(s[2], out num2))) {
				okay = false;
			} else {
				physarmorboost_absolute = Random.Range(Mathf.Min(num1, num2), Mathf.Max(num1, num2)+1);
			}
		}
		else if (s[0].Equals("ongfire") || s[0].Equals("ong_fire")) {
			int num1 = 0;	int num2 = 0;
			if (!(int.TryParse(s[1], out num1) & int.TryParse(s[2], out num2))) {
				okay = false;
			} else {
				// Like the other ongoing-damage branches, this stores a sorted range instead of
				// rolling a value.
				ongoingfiredam_min = Mathf.Min(num1, num2);
				ongoingfiredam_max = Mathf.Max(num1, num2);
			}
		}
		else if (s[0].Equals("ongcold") || s[0].Equals("ong_cold")) {
			int num1 = 0;	int num2 = 0;	int num3 = 0;
			// This keyword needs three numbers, e.g. "ongcold@4@2@30", which gives min 2, max 4
			// and freeze 30. If any of the three fails to parse, none is stored.
			if (!(int.TryParse(s[1], out num1) & int.TryParse(s[2], out num2) & int.TryParse(s[3], out num3))) {
				okay = false;
			} else {
				ongoingcolddam_min = Mathf.Min(num1, num2);
				ongoingcolddam_max = Mathf.Max(num1, num2);
				ongoingcolddam_freeze = num3;
			}
		}
		else if (s[0].Equals("ongdrain") || s[0].Equals("ong_drain")) {
			int num1 = 0;	int num2 = 0;
			if (!(int.TryParse(s[1], out num1) & int.TryParse(s[2], out num2))) {
				okay = false;
			} else {
				ongoingdraindam_min = Mathf.Min(num1, num2);
				ongoingdraindam_max = Mathf.Max(num1, num2);
			}
		}
		else if (s[0].Equals("ongmagic") || s[0].Equals("ong_magic")) {
			int num1 = 0;	int num2 = 0;
			if (!(int.TryParse(s[1], out num1) & int.TryParse(s[2], out num2))) {
				okay = false;
			} else {
				ongoingmagicdam_min = Mathf.Min(num1, num2);
				ongoingmagicdam_max = Mathf.Max(num1, num2);
			}
		}
		else if (s[0].Equals("ongundead") || s[0].Equals("ong_undead")) {
			int num1 = 0;	int num2 = 0;
			if (!(int.TryParse(s[1], out num1) & int.TryParse(s[2], out num2))) {
				okay = false;
			} else {
				ongoingdamversusundead_min = Mathf.Min(num1, num2);
				ongoingdamversusundead_max = Mathf.Max(num1, num2);
			}
		}
		else {
			// An unknown keyword only logs a warning and returns false; no field changes.
			Debug.LogWarning("not a valid fightspell impact: " + s[0]);
			okay = false;
		}

		
		return okay;
	}
}
