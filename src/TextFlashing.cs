/*
 * Shows new text at full alpha, waits delay_to_fade, then lowers alpha by 0.025 every fadespeed
 * seconds. Update stops once alpha reaches minimum_fade. Calling show_text_and_start_fading again
 * restarts the sequence.
 */
using UnityEngine;
using UnityEngine.UI;
public class TextFlashing : MonoBehaviour {
public float minimum_fade;
public float current_fade;
public float next_step_at;
public bool busy;
public float fadespeed;

public void show_text_and_start_fading(string newtext, float delay_to_fade){
	next_step_at = Time.time+delay_to_fade;
	current_fade=1f;
	
	GetComponent<Text>().text = string.Empty+newtext;
	Color a = GetComponent<Text>().color;
	GetComponent<Text>().color = new Color(a.r, a.g, a.b, current_fade );
	
	busy = true;
}

// Use this for initialization
void Start () {
	busy = false;
}

// Update is called once per frame
void Update () {
	
	if(busy && Time.time > next_step_at){
		current_fade = current_fade -0.025f;
		// The final step clamps to minimum_fade and clears busy, so the text stays dimmed rather
		// than vanishing.
		if(current_fade<minimum_fade){
			current_fade = minimum_fade;
			busy = false;
		} else {
			next_step_at = Time.time+fadespeed;
		}


		Color a = GetComponent<Text>().color;
		GetComponent<Text>().color = new Color(a.r, a.g, a.b, current_fade );
	}
	
}
}
