/*
 * Plays scripted cinematics one step per call: five boat-style travel routes across the tile map
 * and a long dialogue scene. Each progress_ method picks its step from movie_step, does that step,
 * and sets sequencetrigger to linger seconds ahead so the next step waits. Once movie_step passes
 * the last case, linger stays 0, so the method clears going_through_timed_sequence and calls
 * leave_cinematics. The travel methods reuse temp_repeater as a tile counter and keep movie_step
 * unchanged through tempBool until the route is done. The move_screen_and_actor helpers keep
 * tracked_tileposition, the screen and actor 0 moving together.
 */
using UnityEngine;
using UnityEngine.UI;
using SpriteTile;

public partial class CinematicsManager : ManagersThatResizeStuff {
	
	/// <summary>
	/// Starts at (166,159) and takes 60 one-tile moves: 26 left, 24 down and 10 right. That gives
	/// 166-26+10 = 150 and 159-24 = 135, so it ends at (150,135), the tile where the Tartessos
	/// routes start.
	/// </summary>
	private void progress_travel_horse_island_to_Tartessos(){
		// Stays 0 when no case matches movie_step, and that is what ends the cinematic below.
		float linger = 0;
		going_through_timed_sequence = true;
		// When true, the step repeats on the next trigger instead of advancing movie_step.
		bool tempBool = false;
		switch (movie_step){
			case 0:
				Music_mgr.play_ambience_music(25);
				draw_actors(create_intlist(0));
				// Starting tile. Every later move changes this field by exactly one tile.
				tracked_tileposition = new Int2(166,159);
				linger = 2.5f;
				// Counter for the moves in step 1. The bands below use exclusive upper bounds
				// starting from 1, so a band "< b" after "< a" runs b-a times; the first band runs
				// 10 times (1 to 10).
				temp_repeater = 1;
				break;
			case 1:
				if (temp_repeater < 11) {
					temp_repeater++;
					tempBool = true;
					move_screen_and_actor_left(0);
				} else if (temp_repeater < 13) {
					temp_repeater++;
					tempBool = true;
					move_screen_and_actor_down(0);
				} else if (temp_repeater < 22) {
					temp_repeater++;
					tempBool = true;
					move_screen_and_actor_left(0);
				} else if (temp_repeater < 27) {
					temp_repeater++;
					tempBool = true;
					move_screen_and_actor_down(0);
				} else if (temp_repeater < 34) {
					temp_repeater++;
					tempBool = true;
					move_screen_and_actor_left(0);
				} else if (temp_repeater < 51) {
					temp_repeater++;
					tempBool = true;
					move_screen_and_actor_down(0);
				} else if (temp_repeater < 61) {
					temp_repeater++;
					tempBool = true;
					move_screen_and_actor_right(0);
				}
				// Still set after the last band, with tempBool false. One extra 0.1 s tick with no
				// movement passes before step 2.
				linger = 0.1f;
				break;
			case 2:
				// Final pause. After it movie_step is 3, which no case matches, so the next call
				// leaves the cinematic.
				linger = 1.5f;
				break;
		}
		// A positive linger means another step is pending; only a zero linger reaches the exit
		// branch.
		if (linger > 0) {
			sequencetrigger = Time.time + linger;
			if (!tempBool){
				movie_step++;
			}
		} else {
			// Cleared before leave_cinematics, so the timed-sequence flag is already off when it
			// runs.
			going_through_timed_sequence = false;
			leave_cinematics();
		}
	}
	
	/// <summary>
	/// Starts at (150,135) and takes 60 moves: 10 left, 24 up and 26 right. That gives 150-10+26 =
	/// 166 and 135+24 = 159, the start tile of the horse island route. The path differs from that
	/// route, but the end points swap.
	/// </summary>
	private void progress_travel_Tartessos_to_horse_island(){
		float linger = 0;
		going_through_timed_sequence = true;
		bool tempBool = false;
		switch (movie_step){
			case 0:
				Music_mgr.play_ambience_music(25);
				draw_actors(create_intlist(0));
				// Same start tile as the other routes out of Tartessos.
				tracked_tileposition = new Int2(150,135);
				linger = 2.5f;
				temp_repeater = 1;
				break;
			case 1:
				// Bands trace: left 10, up 18, right 7, up 5, right 9, up 1, right 10.
				if (temp_repeater < 11) {
					temp_repeater++;
					tempBool = true;
					move_screen_and_actor_left(0);
				} else if (temp_repeater < 29) {
					temp_repeater++;
					tempBool = true;
					move_screen_and_actor_up(0);
				} else if (temp_repeater < 36) {
					temp_repeater++;
					tempBool = true;
					move_screen_and_actor_right(0);
				} else if (temp_repeater < 41) {
					temp_repeater++;
					tempBool = true;
					move_screen_and_actor_up(0);
				} else if (temp_repeater < 50) {
					temp_repeater++;
					tempBool = true;
					move_screen_and_actor_right(0);
				} else if (temp_repeater < 51) {
					temp_repeater++;
					tempBool = true;
					move_screen_and_actor_up(0);
				} else if (temp_repeater < 61) {
					temp_repeater++;
					tempBool = true;
					move_screen_and_actor_right(0);
				}
				linger = 0.1f;
				break;
			case 2:
				linger = 1.5f;
				break;
		}
		if (linger > 0) {
			sequencetrigger = Time.time + linger;
			if (!tempBool){
				movie_step++;
			}
		} else {
			going_through_timed_sequence = false;
			leave_cinematics();
		}
	}
	
	/// <summary>
	/// Starts at (150,135) and takes 76 moves: 6 left, 40 down, 22 right, 6 up and 2 right. It ends
	/// at (168,101).
	/// </summary>
	private void progress_travel_Tartessos_to_sandy_isles(){
		float linger = 0;
		going_through_timed_sequence = true;
		bool tempBool = false;
		switch (movie_step){
			case 0:
				Music_mgr.play_ambience_music(25);
				draw_actors(create_intlist(0));
				tracked_tileposition = new Int2(150,135);
				linger = 2.5f;
				temp_repeater = 1;
				break;
			case 1:
				// With the counter starting at 1, this band is 6 moves and the next one (to 47) is
				// 40 moves.
				if (temp_repeater < 7) {
					temp_repeater++;
					tempBool = true;
					move_screen_and_actor_left(0);
				} else if (temp_repeater < 47) {
					temp_repeater++;
					tempBool = true;
					move_screen_and_actor_down(0);
				} else if (temp_repeater < 69) {
					temp_repeater++;
					tempBool = true;
					move_screen_and_actor_right(0);
				} else if (temp_repeater < 75) {
					temp_repeater++;
					tempBool = true;
					move_screen_and_actor_up(0);
				} else if (temp_repeater < 77) {
					temp_repeater++;
					tempBool = true;
					move_screen_and_actor_right(0);
				}
				linger = 0.1f;
				break;
			case 2:
				linger = 1.5f;
				break;
		}
		if (linger > 0) {
			sequencetrigger = Time.time + linger;
			if (!tempBool){
				movie_step++;
			}
		} else {
			going_through_timed_sequence = false;
			leave_cinematics();
		}
	}
	
	/// <summary>
	/// Runs the route in two legs. Step 1 moves 18 left, 4 up and 13 left, to (119,139). Step 3
	/// then moves 11 more up, to (119,150).
	/// </summary>
	private void progress_travel_Tartessos_to_castle(){
		float linger = 0;
		going_through_timed_sequence = true;
		bool tempBool = false;
		switch (movie_step){
			case 0:
				Music_mgr.play_ambience_music(25);
				draw_actors(create_intlist(0));
				tracked_tileposition = new Int2(150,135);
				linger = 2.5f;
				temp_repeater = 1;
				break;
			case 1:
				// The counter ends step 1 at 36, so step 3 cannot reuse it without the reset in
				// step 2.
				if (temp_repeater < 19) {
					temp_repeater++;
					tempBool = true;
					move_screen_and_actor_left(0);
				} else if (temp_repeater < 23) {
					temp_repeater++;
					tempBool = true;
					move_screen_and_actor_up(0);
				} else if (temp_repeater < 36) {
					temp_repeater++;
					tempBool = true;
					move_screen_and_actor_left(0);
				}
				linger = 0.1f;
				break;
			case 2:
				// Resets the counter for the second leg. Without it, step 3's test "< 12" would
				// fail at once, and that leg would make no moves.
				temp_repeater = 1;
				// Short gap between the two legs; any positive value keeps the sequence going.
				linger = 0.02f;
				break;
			case 3:
				// Moves up 11 times (counter 1 to 11), then advances to the final pause.
				if (temp_repeater < 12) {
					temp_repeater++;
					tempBool = true;
					move_screen_and_actor_up(0);
				}
				linger = 0.1f;
				break;
			case 4:
				linger = 1.5f;
				break;
		}
		if (linger > 0) {
			sequencetrigger = Time.time + linger;
			if (!tempBool){
				movie_step++;
			}
		} else {
			going_through_timed_sequence = false;
			leave_cinematics();
		}
	}
	
	/// <summary>
	/// Starts at (51,42) and takes 192 moves: 99 right and 93 up. It ends at (150,135), where the
	/// Tartessos routes start.
	/// </summary>
	private void progress_travel_Bracya_to_Tartessos(){
		float linger = 0;
		going_through_timed_sequence = true;
		bool tempBool = false;
		switch (movie_step){
			case 0:
				Music_mgr.play_ambience_music(25);
				draw_actors(create_intlist(0));
				tracked_tileposition = new Int2(51,42);
				linger = 2.5f;
				// Unlike the other routes, this counter is incremented before the inner tests. The
				// first move therefore sees 2, and the last sees 193.
				temp_repeater = 1;
				break;
			case 1:
				// The outer bound allows counter values 2 to 193, which is 192 moves in all. The
				// inner tests only choose the direction.
				if (temp_repeater < 193) {
					temp_repeater++;
					tempBool = true;
					// Counter values 2 to 14 give 13 moves right. Then 15 to 34 give 20 up, 35 to
					// 54 give 20 right, 55 to 84 give 30 up, 85 to 139 give 55 right, 140 to 182
					// give 43 up, and 183 to 193 give 11 right.
					if (temp_repeater < 15) {
						move_screen_and_actor_right(0);
					} else if (temp_repeater < 35) {
						move_screen_and_actor_up(0);
					} else if (temp_repeater < 55) {
						move_screen_and_actor_right(0);
					} else if (temp_repeater < 85) {
						move_screen_and_actor_up(0);
					} else if (temp_repeater < 140) {
						move_screen_and_actor_right(0);
					} else if (temp_repeater < 183) {
						move_screen_and_actor_up(0);
					} else {
						move_screen_and_actor_right(0);
					}
				}
				linger = 0.1f;
				break;
			case 2:
				// Final pause, slightly shorter than the 1.5 s used by the other routes.
				linger = 1.15f;
				break;
		}
		if (linger > 0) {
			sequencetrigger = Time.time + linger;
			if (!tempBool){
				movie_step++;
			}
		} else {
			going_through_timed_sequence = false;
			leave_cinematics();
		}
	}
	
	/// <summary>
	/// Moves the tracked tile one step, repositions the view, and then moves the given actor. Every
	/// caller here passes actor 0.
	/// </summary>
	private void move_screen_and_actor_left(int actID){
		tracked_tileposition = new Int2(tracked_tileposition.x-1, tracked_tileposition.y);
		// Called with the new coordinates, so the screen is already updated before the actor
		// moves.
		set_tileposition(tracked_tileposition.x,tracked_tileposition.y);
		move_actor_left(actID);
	}
	
	private void move_screen_and_actor_up(int actID){
		// "Up" raises y by one and "down" lowers it, so y grows upward on this grid.
		tracked_tileposition = new Int2(tracked_tileposition.x, tracked_tileposition.y+1);
		set_tileposition(tracked_tileposition.x,tracked_tileposition.y);
		move_actor_up(actID);
	}
	
	private void move_screen_and_actor_right(int actID){
		tracked_tileposition = new Int2(tracked_tileposition.x+1, tracked_tileposition.y);
		set_tileposition(tracked_tileposition.x,tracked_tileposition.y);
		move_actor_right(actID);
	}
	
	private void move_screen_and_actor_down(int actID){
		tracked_tileposition = new Int2(tracked_tileposition.x, tracked_tileposition.y-1);
		set_tileposition(tracked_tileposition.x,tracked_tileposition.y);
		move_actor_down(actID);
	}
	
	/// <summary>
	/// Moves each listed actor down, in argument order. An empty call does nothing, and a repeated
	/// ID gets one call for each time it appears.
	/// </summary>
	private void move_actors_down(params int[] intlist){
		foreach (int actID in intlist){
			move_actor_down(actID);
		}
	}
	
	/// <summary>
	/// Same pattern as move_actors_down, calling move_actor_left once per given ID.
	/// </summary>
	private void move_actors_left(params int[] intlist){
		foreach (int actID in intlist){
			move_actor_left(actID);
		}
	}
	
	/// <summary>
	/// Same pattern, calling move_actor_right once per given ID.
	/// </summary>
	private void move_actors_right(params int[] intlist){
		foreach (int actID in intlist){
			move_actor_right(actID);
		}
	}
	
	/// <summary>
	/// Same pattern, calling move_actor_up once per given ID.
	/// </summary>
	private void move_actors_up(params int[] intlist){
		foreach (int actID in intlist){
			move_actor_up(actID);
		}
	}
	
	/// <summary>
	/// Step 0 sets up actors 0 to 5 from the six players and chooses which of them answers. Steps 1
	/// to 80 then alternate between actor 6 speaking on the left and the chosen player answering on
	/// the right, with a hide step after each line. Step 81 matches no case, so the scene leaves.
	/// </summary>
	private void progress_Zalaan_monologue(){
		
		bool round_of_heroes = true;
		float linger = 0;
		going_through_timed_sequence = true;
		bool tempBool = false;
		switch (movie_step){
			case 0:
				// Actor 6 is drawn first; it speaks every left-side line in the later steps.
				draw_actor(6);
				Music_mgr.play_function_music(3,1f);
				relevant_player = -1;
				// Copies each of the six players into the actor with the same index: portrait,
				// speaker image and name. Each actor is drawn as soon as it is set up.
				for (int i = 0; i < 6; i++){
					actors[i].picture = new Int2(9,players[i].plclass);
					actors[i].speaker_image = players[i].plclass+7;
					// Non-short-circuit &, but both sides are plain values, so the result is the
					// same. Only actor 0 in a single-player run gets the fixed picture (11,181)
					// and speaker image 291.
					if(party.god_singleplayerrun == round_of_heroes & i < 1){
						actors[i].picture = new Int2(11,181);
						actors[i].speaker_image = 291;
					} else if (players[i].plpic_index > 0){
						// Picture indices 1 to 5 step through sheet 9 in blocks of 40. For plclass
						// 2 and plpic_index 3, the picture is (9, 2+160+80 = 242) and the speaker
						// image is 2+10+66 = 78.
						if(players[i].plpic_index < 6){
							actors[i].picture = new Int2(9,(players[i].plclass+160+40*(players[i].plpic_index-1)));
							actors[i].speaker_image = players[i].plclass+10+(22*players[i].plpic_index);
						} else if (players[i].plpic_index == 6){
							actors[i].picture = new Int2(9,(players[i].plclass+160+40*(players[i].plpic_index-1)));
							actors[i].speaker_image = players[i].plclass+148+22*(players[i].plpic_index-6);
						} else {
							actors[i].picture = new Int2(2,players[i].plclass+200+40*(players[i].plpic_index-7));
							actors[i].speaker_image = players[i].plclass+148+22*(players[i].plpic_index-6);
						}
					}else {
						actors[i].picture = new Int2(9,players[i].plclass);
						actors[i].speaker_image = players[i].plclass+7;
					}
					actors[i].speaker_name = "" + players[i].playername;
					draw_actor(i);
					// The first living player becomes the speaker. After that, any later player
					// with plclass above 5 takes over, whatever their hp. If nobody alive comes
					// first, the value stays -1.
					if (relevant_player == -1 && players[i].plhp > 0){
						relevant_player = i;
					} else if (relevant_player > -1 && players[i].plclass > 5) {
						relevant_player = i;
					}
					
					// Checked on every pass, so in a single-player run player 0 is the speaker
					// whatever the loop chose.
					if (party.god_singleplayerrun){ 
						relevant_player = 0;
					}
				}
				// Short pause after drawing everyone before the first line.
				linger = 0.5f;
				break;
			
			///////////// Zalaan's story
			
			case 1:
				// Odd steps show a line and even steps hide it. Each line's linger grows roughly
				// with its length, so longer text stays on screen longer.
				talk_LOTS_left(6,"Impressive escape. I wasn't sure if you would make it.");
				linger = 4.5f;
				break;
			case 2:
				// The gap after a hide is 0.75 s between lines, and longer after responses or key
				// lines.
				hide_left_talk();
				linger = 2.5f;
				break;
			
			///////////// Response
			
			case 3:
				// The chosen player speaks on the right side, with the same show-then-hide pairing
				// as the left side.
				talk_LOTS_right(relevant_player,"Who are you really? How did you know where we went? We need your help against the chaos lord!");
				linger = 7.5f;
				break;
			case 4:
				hide_right_talk();
				linger = 2.5f;
				break;
				
			///////////// Zalaan continued
				
			case 5:
				talk_LOTS_left(6,"<He rests his chin on his staff as he watches you, thinking.>");
				linger = 6.5f;
				break;			
			case 6:
				hide_left_talk();
				linger = .75f;
				break;
			case 7:
				talk_LOTS_left(6,"How about we start from the beginning. I used to be a sorceror. You would call us archmages nowadays.");
				linger = 8.5f;
				break;			
			case 8:
				hide_left_talk();
				linger = .75f;
				break;
			case 9:
				talk_LOTS_left(6,"We thought our power would be endless. When evil knocked on the door of our world, the sorcerors quietly welcomed the challenge.");
				linger = 10.5f;
				break;			
			case 10:
				hide_left_talk();
				linger = .75f;
				break;
			case 11:
				talk_LOTS_left(6,"We cast mighty spells, and found ever new ways to harness more power, form new armies and forge new weapons.");
				linger = 10.5f;
				break;			
			case 12:
				hide_left_talk();
				linger = .75f;
				break;
			case 13:
				talk_LOTS_left(6,"I was personally in charge of the knights. We had a whole army of them, made inhumanly strong and fast and resistant through our power.");
				linger = 10.5f;
				break;			
			case 14:
				hide_left_talk();
				linger = .75f;
				break;
			case 15:
				talk_LOTS_left(6,"Very similar to what Parnosz instilled in you, and which is now lost to the chaos lord.");
				linger = 8.5f;
				break;			
			case 16:
				hide_left_talk();
				linger = .75f;
				break;
			case 17:
				talk_LOTS_left(6,"But we were ignorant and arrogant fools. Only the knights realised what happened around us: our gathering of power was fuelling the enemy somehow.");
				linger = 11.5f;
				break;			
			case 18:
				hide_left_talk();
				linger = .75f;
				break;
			case 19:
				talk_LOTS_left(6,"As we grew stronger, so did they. Chaos ensues from an imbalance of power, and creates a counter force.");
				linger = 10.5f;
				break;			
			case 20:
				hide_left_talk();
				linger = .75f;
				break;
			case 21:
				talk_LOTS_left(6,"A few of the veteran knights realised this, but I would not listen. I refused to even bring it up at the council.");
				linger = 10.5f;
				break;			
			case 22:
				hide_left_talk();
				linger = .75f;
				break;
			case 23:
				talk_LOTS_left(6,"I was so blind with power that I failed to see my errors, and I also failed to see their plot.");
				linger = 9.5f;
				break;			
			case 24:
				hide_left_talk();
				linger = .75f;
				break;
			case 25:
				talk_LOTS_left(6,"Twelve of them made a pact. They would trick us into giving them a lot of our powers, to make a crippling attack on our enemy they said.");
				linger = 12.5f;
				break;			
			case 26:
				hide_left_talk();
				linger = .75f;
				break;
			case 27:
				talk_LOTS_left(6,"And so we did. But they did not fight the hordes. They each ended their own lives, at the exact same time.");
				linger = 11.5f;
				break;			
			case 28:
				hide_left_talk();
				linger = 1.75f;
				break;
			case 29:
				talk_LOTS_left(6,"The implosion of the power that linked us all was so strong, that most sorcerors were killed from the shock instantly.");
				linger = 12.5f;
				break;			
			case 30:
				hide_left_talk();
				linger = .75f;
				break;
			case 31:
				talk_LOTS_left(6,"They restored balance.");
				linger = 5.5f;
				break;			
			case 32:
				hide_left_talk();
				linger = .75f;
				break;
			case 33:
				talk_LOTS_left(6,"In that split second, a part of me could see the error of my ways. And a part of me was furious and angry.");
				linger = 9.5f;
				break;			
			case 34:
				hide_left_talk();
				linger = .75f;
				break;
			case 35:
				talk_LOTS_left(6,"I was pleading to Xaram herself. Even we sorcerors don't know if she exists, or even why old stories refer to the magic force as a 'she'.");
				linger = 12.5f;
				break;			
			case 36:
				hide_left_talk();
				linger = .75f;
				break;
			case 37:
				talk_LOTS_left(6,"But then and there I heard her voice. 'Power is choice. Let it go.'");
				linger = 10.5f;
				break;			
			case 38:
				hide_left_talk();
				linger = .75f;
				break;
			case 39:
				talk_LOTS_left(6,"And I gathered all my willpower, and pushed my powers from me.");
				linger = 9.5f;
				break;			
			case 40:
				hide_left_talk();
				linger = .75f;
				break;
			case 41:
				talk_LOTS_left(6,"I could see it. Time seemed to stand still around us. There was me, and a shadow next to me.");
				linger = 12.5f;
				break;			
			case 42:
				hide_left_talk();
				linger = .75f;
				break;
			case 43:
				talk_LOTS_left(6,"It started to form a human shape, and call out. Calling me weak; a coward.");
				linger = 11.5f;
				break;			
			case 44:
				hide_left_talk();
				linger = .75f;
				break;
			case 45:
				talk_LOTS_left(6,"Then time set back in, and the recoil of power from the knights' death hit us.");
				linger = 11.5f;
				break;			
			case 46:
				hide_left_talk();
				linger = .75f;
				break;
			case 47:
				talk_LOTS_left(6,"I felt nothing. I stood in the midst of fierce magical flames, like waves crashing over me.");
				linger = 11.5f;
				break;			
			case 48:
				hide_left_talk();
				linger = .75f;
				break;
			case 49:
				talk_LOTS_left(6,"My shadow on the other hand seemed to be in excruciating pain.");
				linger = 10.5f;
				break;			
			case 50:
				hide_left_talk();
				linger = .75f;
				break;
			case 51:
				talk_LOTS_left(6,"Then he reached out and grabbed my hand. Instantly I shared his pain. I struggled to break free.");
				linger = 11.5f;
				break;			
			case 52:
				hide_left_talk();
				linger = .75f;
				break;
			case 53:
				talk_LOTS_left(6,"But I managed. The shadow screamed in rage, and cast a powerful spell. And disappeared.");
				linger = 11.5f;
				break;			
			case 54:
				hide_left_talk();
				linger = .75f;
				break;
			case 55:
				talk_LOTS_left(6,"That was the birth of Nestios the chaos lord, and Zalaan the hermit.");
				linger = 11.5f;
				break;			
			case 56:
				hide_left_talk();
				linger = .75f;
				break;
			case 57:
				talk_LOTS_left(6,"Peace returned. The evil hordes were gone. I chose the life of a hermit here on the outer islands.");
				linger = 12.5f;
				break;			
			case 58:
				hide_left_talk();
				linger = .75f;
				break;
			case 59:
				talk_LOTS_left(6,"But I can feel the chaos lord, and I can project myself to him. Or maybe just in his head, it is hard to say.");
				linger = 11.5f;
				break;			
			case 60:
				hide_left_talk();
				linger = .75f;
				break;
			case 61:
				talk_LOTS_left(6,"He has fled into the chaos plane itself, and over time harnessed a lot of its powers.");
				linger = 11.5f;
				break;			
			case 62:
				hide_left_talk();
				linger = .75f;
				break;
			case 63:
				talk_LOTS_left(6,"But he is just getting started, and we need to stop him.");
				linger = 11.5f;
				break;			
			case 64:
				hide_left_talk();
				linger = .75f;
				break;
			case 65:
				talk_LOTS_left(6,"I am not powerful anymore. But I have knowledge. About him, about artefacts, about the knights, about the evil hordes.");
				linger = 12.5f;
				break;			
			case 66:
				hide_left_talk();
				linger = .75f;
				break;
			
			///////////// Response
				
			case 67:
				// The \n splits the spoken line from the bracketed action text.
				talk_LOTS_right(relevant_player,"Parnosz said the druids can help.\n<You share what you know so far>");
				linger = 8.5f;
				break;
			case 68:
				hide_right_talk();
				linger = 2.5f;
				break;
				
			///////////// Zalaan continued
				
			case 69:
				talk_LOTS_left(6,"A wise approach. We need to understand more about the power imbalance and what can be done about it.");
				linger = 10.5f;
				break;			
			case 70:
				hide_left_talk();
				linger = .75f;
				break;
			case 71:
				talk_LOTS_left(6,"I believe the chaos lord initiated this new war. Created some imbalance so the archmages would react.");
				linger = 12.5f;
				break;			
			case 72:
				hide_left_talk();
				linger = .75f;
				break;
			case 73:
				talk_LOTS_left(6,"You mentioned you escaped through some sort of dungeon, and you saw an artefact of power?");
				linger = 11.5f;
				break;			
			case 74:
				hide_left_talk();
				linger = .75f;
				break;
			
			///////////// Response
				
			case 75:
				talk_LOTS_right(relevant_player,"Yes, some sort of power node.\n<You describe the artefact to him>");
				linger = 9.5f;
				break;
			case 76:
				hide_right_talk();
				linger = 2.5f;
				break;
			
			///////////// Zalaan continued
				
			case 77:
				talk_LOTS_left(6,"That is a manifestation of his power. Ask the druids if they can think of a way to destroy it.");
				linger = 11.5f;
				break;			
			case 78:
				hide_left_talk();
				linger = 1.75f;
				break;
			case 79:
				// Last spoken line. Step 80 hides it, and the next call finds no case and leaves.
				talk_LOTS_left(6,"We cannot know for sure what exactly it will achieve, maybe just weaken him. But as it is, he is too powerful to defeat directly.");
				linger = 11.5f;
				break;			
			case 80:
				hide_left_talk();
				linger = 1.75f;
				break;
		}
		// With movie_step at 81 there is no matching case, linger stays 0, and this branch exits
		// the scene.
		if (linger > 0) {
			sequencetrigger = Time.time + linger;
			if (!tempBool){
				movie_step++;
			}
		} else {
			going_through_timed_sequence = false;
			leave_cinematics();
		}
	}
}
