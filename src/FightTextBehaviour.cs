/*
 * Floating combat text that shows one number or "miss", jitters it around a start point, then
 * fades it out and clears it. Each show_* method resets all four texts, places the object, fills
 * one text and arms a timer. Update fires the armed step once Time.time passes
 * waiting_timertrigger. fade_a_bit and tremble each re-arm the timer for the step after them. The
 * child text objects are fetched lazily on the first clear, so a show or clear_texts call must
 * come before anything else touches them.
 */
using UnityEngine;
using UnityEngine.UI;

public class FightTextBehaviour : MonoBehaviour {

	GameObject DamageText;
	GameObject PoisonText;
	GameObject HealText;
	GameObject MissText;
	public bool waiting_on_timer;
	public float waiting_timertrigger;
	public string waiting_for_what;
	float fadevalue;
	int tremblecounter;
	float start_x;
	float start_y;
	bool initiated;

	/// <summary>
	/// Keeps each text's own RGB and replaces only alpha with fadevalue, so all four texts fade
	/// together.
	/// </summary>
	void set_fade() {
		Color my_color = DamageText.GetComponent<Text>().color;
		DamageText.GetComponent<Text>().color = new Color(my_color.r, my_color.g, my_color.b, fadevalue);
		my_color = PoisonText.GetComponent<Text>().color;
		PoisonText.GetComponent<Text>().color = new Color(my_color.r, my_color.g, my_color.b, fadevalue);
		my_color = HealText.GetComponent<Text>().color;
		HealText.GetComponent<Text>().color = new Color(my_color.r, my_color.g, my_color.b, fadevalue);
		my_color = MissText.GetComponent<Text>().color;
		MissText.GetComponent<Text>().color = new Color(my_color.r, my_color.g, my_color.b, fadevalue);
	}
	/// <summary>
	/// Steps of 0.25 from 1 give alphas of 0.75, 0.5, 0.25 and then 0. At 0 the texts are emptied,
	/// the object returns to its start point and the timer stays disarmed. Each earlier step
	/// re-arms the timer 0.05 s later.
	/// </summary>
	void fade_a_bit() {
		fadevalue = fadevalue - 0.250f;
		set_fade();
		if (fadevalue < 0.01f) {
			fadevalue = 0f;
			waiting_on_timer = false;
			clear_texts();
			set_original_pos();
		} else {
			waiting_on_timer = true;
			waiting_for_what = "fade";
			waiting_timertrigger = Time.time + 0.05f;
		}
	}

	/// <summary>
	/// Writes through the cached child references, so it expects a show or clear_texts call to have
	/// run first.
	/// </summary>
	public void set_all_fontsizes_for_children(int fsize) {
		DamageText.GetComponent<Text>().fontSize = fsize;
		PoisonText.GetComponent<Text>().fontSize = fsize;
		HealText.GetComponent<Text>().fontSize = fsize;
		MissText.GetComponent<Text>().fontSize = fsize;		
	}
	public void force_specific_Unitylocalpos(float x, float y) {
		transform.localPosition = new Vector3(x, y, transform.localPosition.z);
	}
	void set_new_pos(float x, float y) {
		transform.localPosition = new Vector3(x, y, transform.position.z);
	}
	/// <summary>
	/// tremblecounter is 1 after a show call, so 13 jitter steps (counter 2 to 14) run 0.05 s
	/// apart. The 15th call then hands over to the fade 0.02 s later.
	/// </summary>
	void tremble() {
		tremblecounter++;
		if(tremblecounter < 15) {
			// The int overload of Random.Range excludes its upper bound, so each call gives -2 to
			// 2. Their sum moves the text -4 to 4 units from the start point on each axis.
			float move_toward_x = start_x + Random.Range(-2, 3) + Random.Range(-2, 3); 
			float move_toward_y = start_y + Random.Range(-2, 3) + Random.Range(-2, 3);
			set_new_pos(move_toward_x, move_toward_y);
			waiting_on_timer = true;
			waiting_for_what = "tremble";
			waiting_timertrigger = Time.time + 0.05f;
		} else {
			waiting_on_timer = true;
			waiting_for_what = "fade";
			waiting_timertrigger = Time.time + 0.02f;
		}
	}
	public void clear_texts() {
		initiate_everything();
		DamageText.GetComponent<Text>().text = string.Empty;
		PoisonText.GetComponent<Text>().text = string.Empty;
		HealText.GetComponent<Text>().text = string.Empty;
		MissText.GetComponent<Text>().text = string.Empty;
	}
	void clear_variables_and_texts() {
		clear_texts();
		fadevalue = 1;
		set_fade();
		// The counter restarts at 1, not 0, and tremble's count of 13 jitter steps depends on
		// that.
		tremblecounter = 1;
	}
	void set_original_pos() {
		set_new_pos(start_x, start_y);
	}
	/// <summary>
	/// A damage value of zero or less shows nothing and leaves any running animation untouched. The
	/// panel variants always start at local (0,0).
	/// </summary>
	public void show_playerpaneldamage(int damage) {
		if(damage > 0) {
			clear_variables_and_texts();
			start_x = 0f;
			start_y = 0f;
			set_original_pos();
			DamageText.GetComponent<Text>().text = string.Empty+damage;
			waiting_on_timer = true;
			waiting_for_what = "tremble";
			waiting_timertrigger = Time.time + 0.05f;
		}
	}	
	public void show_playerpanelpoison(int damage) {
		if(damage > 0) {
			clear_variables_and_texts();
			start_x = 0f;
			start_y = 0f;
			set_original_pos();
			PoisonText.GetComponent<Text>().text = string.Empty+damage;
			waiting_on_timer = true;
			waiting_for_what = "tremble";
			waiting_timertrigger = Time.time + 0.05f;
		}
	}	
	/// <summary>
	/// Unlike damage and poison, heal is shown even for zero or negative values.
	/// </summary>
	public void show_playerpanelheal(int damage) {
		clear_variables_and_texts();
		start_x = 0f;
		start_y = 0f;
		set_original_pos();
		HealText.GetComponent<Text>().text = string.Empty+damage;
		waiting_on_timer = true;
		waiting_for_what = "tremble";
		waiting_timertrigger = Time.time + 0.05f;
	}	
	
	public void show_miss(float startx, float starty) {
		clear_variables_and_texts();
		start_x = startx;
		start_y = starty;
		set_new_pos(start_x, start_y);
		MissText.GetComponent<Text>().text = "miss";
		waiting_on_timer = true;
		waiting_for_what = "tremble";
		waiting_timertrigger = Time.time + 0.05f;
	}
	public void show_damage(float startx, float starty, int damage) {
		if(damage > 0) {
			clear_variables_and_texts();
			start_x = startx;
			start_y = starty;
			set_new_pos(start_x, start_y);
			DamageText.GetComponent<Text>().text = string.Empty+damage;
			waiting_on_timer = true;
			waiting_for_what = "tremble";
			waiting_timertrigger = Time.time + 0.05f;
		}
    }	
	public void show_poison(float startx, float starty, int damage) {
		if(damage > 0) {
			clear_variables_and_texts();
			start_x = startx;
			start_y = starty;
			set_new_pos(start_x, start_y);
			PoisonText.GetComponent<Text>().text = string.Empty+damage;
			waiting_on_timer = true;
			waiting_for_what = "tremble";
			waiting_timertrigger = Time.time + 0.05f;
		}
	}	
	public void show_heal(float startx, float starty, int damage) {
		clear_variables_and_texts();
		start_x = startx;
		start_y = starty;
		set_new_pos(start_x, start_y);
		HealText.GetComponent<Text>().text = string.Empty+damage;
		waiting_on_timer = true;
		waiting_for_what = "tremble";
		waiting_timertrigger = Time.time + 0.05f;
	}	
	/// <summary>
	/// Child order is fixed: 0 damage, 1 poison, 2 heal, 3 miss. Reordering the children in the
	/// hierarchy changes which text shows which value.
	/// </summary>
	void initiate_everything() {
		if(!initiated) {
			initiated = true;
			DamageText = transform.GetChild(0).gameObject;
			PoisonText = transform.GetChild(1).gameObject;
			HealText = transform.GetChild(2).gameObject;
			MissText = transform.GetChild(3).gameObject;
			
			waiting_on_timer = false;
			fadevalue = 1;
		}		
	}
    
	void Start () {
		initiated = false;
	}

	void Update () {

		// The flag is cleared before dispatch, so a step that does not re-arm it ends the
		// animation. An unrecognised waiting_for_what also stops it.
		if(waiting_on_timer && Time.time > waiting_timertrigger) {
			waiting_on_timer = false;
			if(waiting_for_what.Equals("fade")) {
				fade_a_bit();			
			} else if (waiting_for_what.Equals("tremble")) {
				tremble();
			}
		}		
		
    }
}
