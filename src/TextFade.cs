/*
 * Shows a message at full alpha on its own GameObject's Text, holds it for 0.45 s, then fades it
 * out and clears it. show_text resets alpha and arms a timer; Update fires it once it is due;
 * fade_a_bit lowers alpha by 0.02 and re-arms every 0.02 s. About 50 steps, roughly one second,
 * bring alpha to zero, and the text is emptied.
 */
using UnityEngine;
using UnityEngine.UI;
public class TextFade : MonoBehaviour {

private GameObject TheText;
public bool waiting_on_timer;
public float waiting_timertrigger;
public string waiting_for_what;
private float fadevalue;
private bool initiated;

void set_fade () {
	Color a = TheText.GetComponent<Text>().color;
	TheText.GetComponent<Text>().color = new Color(a.r, a.g, a.b, fadevalue );
}

void fade_a_bit(){
	fadevalue = fadevalue - 0.02f;
	set_fade();
	// Float steps of 0.02 may not land exactly on zero, so a small threshold ends the fade.
	if(fadevalue < 0.01f){
		fadevalue=0;
		waiting_on_timer = false;
		clear_texts();
	} else {
		waiting_on_timer = true;
		waiting_for_what = "fade";
		waiting_timertrigger = Time.time+0.02f;
	}
}


public void clear_texts(){
	initiate_everything();
	TheText.GetComponent<Text>().text = string.Empty;
}

void clear_variables_and_texts () {	
	clear_texts();
	fadevalue = 1;
	set_fade();
}

public void show_text(string message) {
	clear_variables_and_texts();
	TheText.GetComponent<Text>().text = string.Empty+message;
	waiting_on_timer = true;
	waiting_for_what = "fade";
	waiting_timertrigger = Time.time+0.45f;
}

/// <summary>
/// Binds TheText lazily, only once, so the public methods work whenever they are first called;
/// Start clears the flag, so the next call binds again.
/// </summary>
void initiate_everything () {	
	if(!initiated){
		initiated = true;
		TheText = transform.gameObject;
		waiting_on_timer = false;
		fadevalue = 1;
	}
}


// Use this for initialization
void Start () {
	initiated = false;
}

// Update is called once per frame
void Update () {
	
	if(waiting_on_timer && Time.time>waiting_timertrigger){
		// Cleared before dispatch; fade_a_bit sets it again if more steps remain.
		waiting_on_timer = false;
		if(waiting_for_what.Equals("fade")) {
		fade_a_bit();
		}
		
	}
	
}
}
