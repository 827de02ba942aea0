/*
 * Makes the attached UI Text pulse its alpha between min_opacity and max_opacity, on a 0–255
 * scale. Start sets up the timing and begins at full max_opacity. Each Update that passes the next
 * timed step moves the opacity by 5 toward the current limit and writes it into the text colour.
 */
using UnityEngine;
using UnityEngine.UI;
public class TextColourGlow : MonoBehaviour {

public int min_opacity;
public int max_opacity;
public float time_per_round;
public float next_step_at;
public float stepdelay;
public bool decrease;
public int current_opacity;


// Use this for initialization
void Start () {
	
	// Operators run left to right, so this is (time_per_round/range)*5, the time for one 5-unit
	// step; e.g. 2 s over 55–255 gives 0.05 s per step, and 40 steps make one 2 s sweep.
	stepdelay = time_per_round/Mathf.Abs(min_opacity-max_opacity)*5f;
	next_step_at = Time.time+stepdelay;
	decrease = true;
	current_opacity = max_opacity;
	
}

// Update is called once per frame
void Update () {
	
	if(Time.time > next_step_at){
		next_step_at=Time.time+stepdelay;
		if(decrease){
			current_opacity = current_opacity-5;
			// Overshooting clamps to the limit and reverses direction.
			if(current_opacity<min_opacity){
				current_opacity = min_opacity;
				decrease=false;
			}
		} else {
			current_opacity = current_opacity+5;
			if(current_opacity>max_opacity){
				current_opacity = max_opacity;
				decrease=true;
			}
		}
		
		Color a = GetComponent<Text>().color;
		// Keeps RGB and maps 0–255 opacity to the 0–1 alpha Color expects.
		GetComponent<Text>().color = new Color(a.r, a.g, a.b, (float)current_opacity/255f );
		
	}
	
}
}
