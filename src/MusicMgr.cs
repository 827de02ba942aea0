/*
 * Plays the game's background music and one-shot sound effects through Unity AudioSources. Music
 * has two channels. The map ambience source is paused rather than stopped when other music takes
 * over, so the same piece can later resume. The function/menu source carries fight and event
 * pieces. The index and flag fields record which piece each channel holds, so a piece already
 * playing isn't restarted. Effects rotate through a pool of AudioSources, so consecutive sounds
 * land on different sources until the pool wraps, and each is scaled by the stored sound volume.
 * initiate_my_stuff must run before the name- or slot-based sound calls, because it builds the
 * dictionaries they read.
 */
using UnityEngine;
using System.Collections.Generic;

public class MusicMgr : MonoBehaviour {

	public AudioSource AudioPlayer_mapambience;
	public AudioSource AudioPlayer_functions_and_menus;
	public List<AudioClip> MusicPieces_ambience;//a longer piece played as if it were ambient music
	public List<AudioClip> MusicPieces_functions_and_menues;//shorter pieces of event related music (maze specific, tavern, store, theater, etc).
	/// <summary>
	/// True only while the ambience source is audible; pausing clears it, so it can be false while
	/// a clip is still loaded and resumable.
	/// </summary>
	private bool ambience_playing;
	private bool function_playing;
	/// <summary>
	/// Index into MusicPieces_ambience of the loaded ambience clip, or -1 for none;
	/// play_ambience_music compares against it to choose between skipping, resuming and restarting.
	/// </summary>
	private int ambience_musicplayed;
	/// <summary>
	/// Index of the current function piece, or -1 for none; the value 1 is what
	/// change_fightmusicfactor_to treats as fight music.
	/// </summary>
	private int function_musicplayed;
	public List<AudioSource> Soundplayers;
	public AudioSource GameOver_Soundplayer;
	private int next_to_use_soundplayer;//round-robin for AudioSources
	/// <summary>
	/// Cap on how many of Soundplayers the rotation uses; the wrap point is the smaller of this and
	/// Soundplayers.Count, so 8 sources with a cap of 4 cycle 0,1,2,3,0. A cap of 0 or less keeps
	/// every sound on source 0.
	/// </summary>
	public int restriction_soundplayers;
	public List<AudioClip> Sounds;
	/// <summary>
	/// Built in initiate_my_stuff, and null until then; maps a sound name to its position in
	/// Sounds.
	/// </summary>
	public Dictionary<string,int> sounds_index_for_name;
	public AudioClip FailSound;
	public List<AudioClip> MissSounds;
	public List<AudioClip> PhysHitSounds;
	public AudioClip CashSound;
	public AudioClip UIBeepSound;
	public AudioClip TurnPageSound;
	public AudioClip FanfareSound;
	public AudioClip HmmSound;
	public AudioClip LevelUpSound;
	public AudioClip EncounterSound;
	//instrument sounds
	public AudioClip TrumpetSound;
	public AudioClip HarpSound;
	public AudioClip UkuleleSound;
	public AudioClip DrumSound;
	public AudioClip BagpipesSound;
	public AudioClip FluteSound;

	/// <summary>
	/// Maps an equipment slot number to a Sounds index; every value set is 18, 19 or 20, the wear
	/// leather, metal and jewelry entries.
	/// </summary>
	private Dictionary<int, int> soundindex_for_itemslot;


	/// <summary>
	/// Volumes on the scale that the /100.01f divisions treat as percent; at 100 the base level
	/// comes out at about 0.9999.
	/// </summary>
	private int musicvolume;
	private int soundvolume;
	/// <summary>
	/// Percent level used only for fight music; it is turned into
	/// underlying_music_adjustmentlevel_function when fight music starts or the factor changes.
	/// </summary>
	private int fightmusicfactor;
	private float underlying_music_adjustmentlevel_function;
	private float underlying_music_adjustmentlevel_ambience;//usually = 1, but some tracks are recorded at different volumes, so we may adjust here, and don't want to change permanent volume settings for that.


	public bool dialogue_soundhalved; //for when large sets of dialogue are read, the hmm-sound doesn't play at max allowed to avoid an overstimulating symphony

	/// <summary>
	/// When true, play_hmm_sound plays nothing and the rotation index doesn't advance.
	/// </summary>
	public bool hmmoff;


	/// <summary>
	/// Stores the new music volume. Running sources keep their old level unless
	/// reset_current_music_playing is true; then each active channel is rescaled by its adjustment
	/// level, e.g. level 1 at volume 50 gives 50/100.01 ≈ 0.4999. A paused ambience track isn't
	/// touched here, but it picks up the new value when play_ambience_music resumes it.
	/// </summary>
	public void change_musicvolume_to(int newvolume, bool reset_current_music_playing){
		musicvolume = newvolume;
		if (reset_current_music_playing) {
			if(function_playing)
				AudioPlayer_functions_and_menus.volume = underlying_music_adjustmentlevel_function*musicvolume/100.01f;
			if(ambience_playing)
				AudioPlayer_mapambience.volume = underlying_music_adjustmentlevel_ambience*musicvolume/100.01f;
		}
	}//there is no lower limit, the music slider goes directly from low to "off"
	/// <summary>
	/// Factor f becomes (0.001+f)/100.001, so 100 gives exactly 1.0 and 50 gives about 0.5. The
	/// volume changes at once only while function piece 1 is playing; otherwise the factor is just
	/// stored for the next play_fight_music.
	/// </summary>
	public void change_fightmusicfactor_to(int newone){//remembers the setting, and if fight music is running, people change volume
		fightmusicfactor = newone;
		if (function_playing == true && function_musicplayed == 1) {//is fight, need to update volume
			underlying_music_adjustmentlevel_function = (0.001f+(float)fightmusicfactor)/100.001f;
			AudioPlayer_functions_and_menus.volume = underlying_music_adjustmentlevel_function*musicvolume/100.01f;
		}
	}
	/// <summary>
	/// Stops every pooled source, whether playing or not. The game-over source is separate and
	/// stops only on request, and the music sources are untouched.
	/// </summary>
	public void stop_all_sounds(bool include_gameover_sound){
		for (int i = 0; i < Soundplayers.Count; i++) {
			Soundplayers [i].Stop ();
		}
		if (include_gameover_sound) {
			GameOver_Soundplayer.Stop();
		}
	}
	/// <summary>
	/// Only stored: sounds already playing keep their volume, and each later play_* call reads the
	/// new value.
	/// </summary>
	public void change_soundvolume_to(int newvolume){
		soundvolume = newvolume;
	}
	/// <summary>
	/// Function music is stopped and its index cleared, but ambience is only paused, so its clip
	/// stays loaded on the source.
	/// </summary>
	public void stop_music(){
		if (function_playing){
			AudioPlayer_functions_and_menus.Stop ();
			function_musicplayed = -1;
			function_playing = false;
		}
		if (ambience_playing) {
			AudioPlayer_mapambience.Pause();
			ambience_playing = false;
		}
	}

	/// <summary>
	/// Picks a clip by item id; unknown ids log a warning and fall back to the harp. The clip plays
	/// on the next pooled source at 2.85× the sound volume. At sound volume 50 that is 142.5/100.01
	/// ≈ 1.42, past 1.0, the top of AudioSource's volume range.
	/// </summary>
	public void play_instrument_sound(int itemid){
		switch (itemid) {
		case 367:
			Soundplayers [next_to_use_soundplayer].clip = FluteSound;
			break;
		case 368:
			Soundplayers [next_to_use_soundplayer].clip = DrumSound;
			break;
		case 369:
			Soundplayers [next_to_use_soundplayer].clip = TrumpetSound;
			break;
		case 360:
			Soundplayers [next_to_use_soundplayer].clip = UkuleleSound;
			break;
		case 380:
			Soundplayers [next_to_use_soundplayer].clip = HarpSound;
			break;
		case 381:
			Soundplayers [next_to_use_soundplayer].clip = BagpipesSound;
			break;
		default:
			Debug.LogWarning("not a valid instrument: "+itemid);
			Soundplayers [next_to_use_soundplayer].clip = HarpSound;
			break;
		}
		Soundplayers [next_to_use_soundplayer].volume = 2.85f * soundvolume / 100.01f;
		Soundplayers [next_to_use_soundplayer].Play ();
		// Advance the rotation. Every pooled play method repeats this wrap so the next sound goes
		// to a different source.
		next_to_use_soundplayer++;
		if (Mathf.Min (Soundplayers.Count, restriction_soundplayers) <= next_to_use_soundplayer) {
			next_to_use_soundplayer = 0;
		}
	}

	/// <summary>
	/// Looks up the wear sound for the slot. An unknown slot logs a warning and keeps the default
	/// Sounds index 19, the wear metal entry. The slot map only exists after initiate_my_stuff.
	/// </summary>
	public void play_inv_sound_for_itemslot(int itemslot){
		int mysound = 19;
		if (soundindex_for_itemslot.ContainsKey (itemslot)) {
			mysound = soundindex_for_itemslot [itemslot];
		} else {
			Debug.LogWarning("invalid itemslot for sound check: "+itemslot);
		}
		Soundplayers [next_to_use_soundplayer].clip = Sounds [mysound];
		Soundplayers [next_to_use_soundplayer].volume = 0.85f * soundvolume / 100.01f;
		Soundplayers [next_to_use_soundplayer].Play ();
		next_to_use_soundplayer++;
		if (Mathf.Min (Soundplayers.Count, restriction_soundplayers) <= next_to_use_soundplayer) {
			next_to_use_soundplayer = 0;
		}
	}
	public void play_discovery_sound(){
		// Index 5 is the entry registered as discovery in initiate_my_stuff.
		Soundplayers [next_to_use_soundplayer].clip = Sounds [5];
		Soundplayers [next_to_use_soundplayer].volume = 0.45f*soundvolume/100.01f;
		Soundplayers [next_to_use_soundplayer].Play ();
		next_to_use_soundplayer++;
		if (Mathf.Min (Soundplayers.Count, restriction_soundplayers) <= next_to_use_soundplayer) {
			next_to_use_soundplayer = 0;
		}
	}
	public void play_door_sound(){
		// Index 7 is the entry registered as door.
		Soundplayers [next_to_use_soundplayer].clip = Sounds [7];
		Soundplayers [next_to_use_soundplayer].volume = 0.55f*soundvolume/100.01f;
		Soundplayers [next_to_use_soundplayer].Play ();
		next_to_use_soundplayer++;
		if (Mathf.Min (Soundplayers.Count, restriction_soundplayers) <= next_to_use_soundplayer) {
			next_to_use_soundplayer = 0;
		}
	}
	public void play_gold_sound(){
		Soundplayers [next_to_use_soundplayer].clip = CashSound;
		Soundplayers [next_to_use_soundplayer].volume = 0.70f*soundvolume/100.01f;
		Soundplayers [next_to_use_soundplayer].Play ();
		next_to_use_soundplayer++;
		if (Mathf.Min (Soundplayers.Count, restriction_soundplayers) <= next_to_use_soundplayer) {
			next_to_use_soundplayer = 0;
		}
	}
	public void play_levelup_sound(){
		Soundplayers [next_to_use_soundplayer].clip = LevelUpSound;
		Soundplayers [next_to_use_soundplayer].volume = 0.75f * soundvolume/100.01f;
		Soundplayers [next_to_use_soundplayer].Play ();
		next_to_use_soundplayer++;
		if (Mathf.Min (Soundplayers.Count, restriction_soundplayers) <= next_to_use_soundplayer) {
			next_to_use_soundplayer = 0;
		}
	}
	/// <summary>
	/// Volume is min(100, 1.6×soundvolume)/100, so 50 gives 0.8 and anything from 62.5 up caps at
	/// 1.0. The 0.8× variant needs both dialogue_soundhalved and the caller's permission; at volume
	/// 50 it gives 0.4.
	/// </summary>
	public void play_hmm_sound(bool allow_for_half_sound){
		if (!hmmoff) {
			Soundplayers [next_to_use_soundplayer].clip = HmmSound;
			Soundplayers [next_to_use_soundplayer].volume = Mathf.Min (100f, (1.6f * (float)soundvolume)) / 100f;
			if (dialogue_soundhalved == true && allow_for_half_sound == true) {
				Soundplayers [next_to_use_soundplayer].volume = Mathf.Min (100f, (0.8f * (float)soundvolume)) / 100f;
				Debug.Log("playing hmm at reduced sound");
			}
			Soundplayers [next_to_use_soundplayer].Play ();
			next_to_use_soundplayer++;
			if (Mathf.Min (Soundplayers.Count, restriction_soundplayers) <= next_to_use_soundplayer) {
				next_to_use_soundplayer = 0;
			}
		}
	}
	public void play_encounter_sound(){
		Soundplayers [next_to_use_soundplayer].clip = EncounterSound;
		Soundplayers [next_to_use_soundplayer].volume = 0.25f*soundvolume/100.01f;
		Soundplayers [next_to_use_soundplayer].Play ();
		next_to_use_soundplayer++;
		if (Mathf.Min (Soundplayers.Count, restriction_soundplayers) <= next_to_use_soundplayer) {
			next_to_use_soundplayer = 0;
		}
	}
	public void play_fanfare_sound(){
		Soundplayers [next_to_use_soundplayer].clip = FanfareSound;
		Soundplayers [next_to_use_soundplayer].volume = 0.45f*soundvolume/100.01f;
		Soundplayers [next_to_use_soundplayer].Play ();
		next_to_use_soundplayer++;
		if (Mathf.Min (Soundplayers.Count, restriction_soundplayers) <= next_to_use_soundplayer) {
			next_to_use_soundplayer = 0;
		}
	}
	public void play_turnpage_sound(){
		Soundplayers [next_to_use_soundplayer].clip = TurnPageSound;
		float newpickings = 0.2f * soundvolume / 100.01f;
		Soundplayers [next_to_use_soundplayer].volume = newpickings;
		Soundplayers [next_to_use_soundplayer].Play ();
		next_to_use_soundplayer++;
		if (Mathf.Min (Soundplayers.Count, restriction_soundplayers) <= next_to_use_soundplayer) {
			next_to_use_soundplayer = 0;
		}
	}
	/// <summary>
	/// Uses the dedicated GameOver_Soundplayer outside the rotation, so pooled sounds never replace
	/// it and stop_all_sounds(false) leaves it running. Index 37 is the entry registered as game
	/// over.
	/// </summary>
	public void play_gameover_sound(){
		GameOver_Soundplayer.clip = Sounds[37];
		GameOver_Soundplayer.volume = 0.5f*soundvolume/100.01f;
		GameOver_Soundplayer.Play ();
	}
	public void stop_gameover_sound(){
		GameOver_Soundplayer.Stop ();
	}
	public void play_teleport_sound(){
		// Index 21 is the entry registered as teleport.
		Soundplayers [next_to_use_soundplayer].clip = Sounds[21];
		Soundplayers [next_to_use_soundplayer].volume = 0.45f*soundvolume/100.01f;
		Soundplayers [next_to_use_soundplayer].Play ();
		next_to_use_soundplayer++;
		if (Mathf.Min (Soundplayers.Count, restriction_soundplayers) <= next_to_use_soundplayer) {
			next_to_use_soundplayer = 0;
		}
	}
	public void play_lightning_sound(){
		// Index 11 is the entry registered as lightning; playing it here uses the 0.40 level
		// instead of play_sound's 1.0.
		Soundplayers [next_to_use_soundplayer].clip = Sounds[11];
		Soundplayers [next_to_use_soundplayer].volume = 0.40f*soundvolume/100.01f;
		Soundplayers [next_to_use_soundplayer].Play ();
		next_to_use_soundplayer++;
		if (Mathf.Min (Soundplayers.Count, restriction_soundplayers) <= next_to_use_soundplayer) {
			next_to_use_soundplayer = 0;
		}
	}
	public void play_UIbeep_sound(){
		Soundplayers [next_to_use_soundplayer].clip = UIBeepSound;
		Soundplayers [next_to_use_soundplayer].volume = 0.45f*soundvolume/100.01f;
		Soundplayers [next_to_use_soundplayer].Play ();
		next_to_use_soundplayer++;
		if (Mathf.Min (Soundplayers.Count, restriction_soundplayers) <= next_to_use_soundplayer) {
			next_to_use_soundplayer = 0;
		}
	}

	/// <summary>
	/// Forgets the ambience index without touching the source. The next play_ambience_music call
	/// therefore loads its clip again and starts it from the beginning, instead of skipping or
	/// resuming.
	/// </summary>
	public void set_ambience_music_to_void(){
		ambience_musicplayed = -1;
	}
	/// <summary>
	/// Three cases. If the same piece is already audible and no function music plays, nothing
	/// happens. If the same piece is paused under function music, it is unpaused where it stopped,
	/// with a fresh volume. Anything else loads the clip and plays it from the start at adjustment
	/// 1. An index at or past Count only logs a warning.
	/// </summary>
	public void play_ambience_music(int index){
		if (MusicPieces_ambience.Count > index) {
			if (!(ambience_musicplayed == index && ambience_playing == true && !function_playing)) {
				if (function_playing == true && ambience_musicplayed == index) {
					AudioPlayer_mapambience.UnPause ();
					AudioPlayer_mapambience.volume = underlying_music_adjustmentlevel_ambience*musicvolume/100.01f;
					ambience_playing = true;
				} else {
					AudioPlayer_mapambience.clip = MusicPieces_ambience [index];
					underlying_music_adjustmentlevel_ambience = 1f;
					AudioPlayer_mapambience.volume = underlying_music_adjustmentlevel_ambience*musicvolume/100.01f;
					AudioPlayer_mapambience.Play ();
					ambience_musicplayed = index;
					ambience_playing = true;
				}
				// Ambience taking over ends any function music, so only one music channel is
				// audible.
				if (function_playing) {
					AudioPlayer_functions_and_menus.Stop ();
					function_musicplayed = -1;
					function_playing = false;
				}
			}
		} else {
			Debug.LogWarning("requesting invalid music index: "+index);
		}
	}
	/// <summary>
	/// Always uses function piece 1 at the fight-factor level and needs at least two function
	/// pieces. It pauses ambience, so a later play_ambience_music with the same index resumes it.
	/// </summary>
	public void play_fight_music(){
		if (MusicPieces_functions_and_menues.Count > 1) {
			// Skips only when piece 1 is already the sole music playing; otherwise the piece
			// starts over from the beginning.
			if (!(function_musicplayed == 1 && function_playing == true && !ambience_playing)) {
				if (ambience_playing) {
					AudioPlayer_mapambience.Pause ();
					ambience_playing = false;
				}
				AudioPlayer_functions_and_menus.clip = MusicPieces_functions_and_menues [1];//we use the second array index for the fight music, always
				underlying_music_adjustmentlevel_function = (0.001f + (float)fightmusicfactor) / 100.001f;
				AudioPlayer_functions_and_menus.volume = underlying_music_adjustmentlevel_function * musicvolume / 100.01f;
				AudioPlayer_functions_and_menus.Play ();
				function_musicplayed = 1;
				function_playing = true;
			}
		} else {
			Debug.LogError("unable to use music index 1 for fight music");
		}
	}
	/// <summary>
	/// adj_factor scales only this start's volume and isn't stored. The underlying level is set to
	/// 1, so a later change_musicvolume_to with reset recomputes the volume without it.
	/// </summary>
	public void play_function_music(int index, float adj_factor){
		if (MusicPieces_functions_and_menues.Count > index) {
			if (!(function_musicplayed == index && function_playing == true && !ambience_playing)) {
				if (ambience_playing) {
					AudioPlayer_mapambience.Pause ();
					ambience_playing = false;
				}
				AudioPlayer_functions_and_menus.clip = MusicPieces_functions_and_menues [index];
				underlying_music_adjustmentlevel_function = 1.0f;
				AudioPlayer_functions_and_menus.volume = underlying_music_adjustmentlevel_function*adj_factor*musicvolume/100.01f;
				AudioPlayer_functions_and_menus.Play ();
				function_musicplayed = index;
				function_playing = true;
			}
		} else {
			Debug.LogWarning("requesting invalid music index: "+index);
		}
	}

	/// <summary>
	/// Shared by the name lookups; plays at the plain factor 1.0 of sound volume.
	/// </summary>
	private void play_sound(int index){
		Soundplayers [next_to_use_soundplayer].clip = Sounds[index];
		Soundplayers [next_to_use_soundplayer].volume = 1.0f*soundvolume/100.01f;
		Soundplayers [next_to_use_soundplayer].Play ();
		next_to_use_soundplayer++;
		if (Mathf.Min (Soundplayers.Count, restriction_soundplayers) <= next_to_use_soundplayer) {
			next_to_use_soundplayer = 0;
		}
	}
	public void play_nice_effect(){
		// Index 3 is the entry registered as nice effect, played at 1.6×.
		Soundplayers [next_to_use_soundplayer].clip = Sounds[3];
		Soundplayers [next_to_use_soundplayer].volume = 1.6f * soundvolume / 100.01f;
		Soundplayers [next_to_use_soundplayer].Play ();
		next_to_use_soundplayer++;
		if (Mathf.Min (Soundplayers.Count, restriction_soundplayers) <= next_to_use_soundplayer) {
			next_to_use_soundplayer = 0;
		}
	}
	public void play_fail_sound(){
		Soundplayers [next_to_use_soundplayer].clip = FailSound;
		Soundplayers [next_to_use_soundplayer].volume = 1.6f * soundvolume / 100.01f;
		Soundplayers [next_to_use_soundplayer].Play ();
		next_to_use_soundplayer++;
		if (Mathf.Min (Soundplayers.Count, restriction_soundplayers) <= next_to_use_soundplayer) {
			next_to_use_soundplayer = 0;
		}
	}
	public void play_miss_sound(){
		// Random.Range with int arguments excludes the upper bound, so any MissSounds entry from 0
		// to Count-1 can be picked.
		int miss_no = Random.Range (0, MissSounds.Count);
		Soundplayers [next_to_use_soundplayer].clip = MissSounds[miss_no];
		Soundplayers [next_to_use_soundplayer].volume = 1.0f * soundvolume / 100.01f;
		Soundplayers [next_to_use_soundplayer].Play ();
		next_to_use_soundplayer++;
		if (Mathf.Min (Soundplayers.Count, restriction_soundplayers) <= next_to_use_soundplayer) {
			next_to_use_soundplayer = 0;
		}
	}
	public void play_drink_sound(){
		// Indexes 45, 46 and 47, used here and in the next two methods, are the drink, bard basic
		// and bad note entries, all played at 1.75×.
		Soundplayers [next_to_use_soundplayer].clip = Sounds[45];
		Soundplayers [next_to_use_soundplayer].volume = 1.75f * soundvolume / 100.01f;
		Soundplayers [next_to_use_soundplayer].Play ();
		next_to_use_soundplayer++;
		if (Mathf.Min (Soundplayers.Count, restriction_soundplayers) <= next_to_use_soundplayer) {
			next_to_use_soundplayer = 0;
		}
	}
	public void play_bardbasic_sound(){
		Soundplayers [next_to_use_soundplayer].clip = Sounds[46];
		Soundplayers [next_to_use_soundplayer].volume = 1.75f * soundvolume / 100.01f;
		Soundplayers [next_to_use_soundplayer].Play ();
		next_to_use_soundplayer++;
		if (Mathf.Min (Soundplayers.Count, restriction_soundplayers) <= next_to_use_soundplayer) {
			next_to_use_soundplayer = 0;
		}
	}
	public void play_badnote_sound(){
		Soundplayers [next_to_use_soundplayer].clip = Sounds[47];
		Soundplayers [next_to_use_soundplayer].volume = 1.75f * soundvolume / 100.01f;
		Soundplayers [next_to_use_soundplayer].Play ();
		next_to_use_soundplayer++;
		if (Mathf.Min (Soundplayers.Count, restriction_soundplayers) <= next_to_use_soundplayer) {
			next_to_use_soundplayer = 0;
		}
	}
	public void play_physical_hit_sound(){
		// Same exclusive upper bound as the miss sounds: any PhysHitSounds entry can come up.
		int hit_no = Random.Range (0, PhysHitSounds.Count);
		Soundplayers [next_to_use_soundplayer].clip = PhysHitSounds[hit_no];
		Soundplayers [next_to_use_soundplayer].volume = 0.75f * soundvolume / 100.01f;
		Soundplayers [next_to_use_soundplayer].Play ();
		next_to_use_soundplayer++;
		if (Mathf.Min (Soundplayers.Count, restriction_soundplayers) <= next_to_use_soundplayer) {
			next_to_use_soundplayer = 0;
		}
	}

	/// <summary>
	/// Plays the named sound through play_sound at factor 1.0; an unknown name logs a warning
	/// before the fallback lookup.
	/// </summary>
	public void play_inventory_sound(string soundname){
		if (sounds_index_for_name.ContainsKey (soundname)) {
			play_sound (sounds_index_for_name [soundname]);
		} else {
			Debug.LogWarning("requesting invalid inventory sound: "+soundname);
			play_sound(sounds_index_for_name["clunk"]);
		}
	}
	/// <summary>
	/// lightning and physical are tested before the dictionary. lightning therefore plays at
	/// play_lightning_sound's 0.40 level rather than 1.0, and physical picks a random hit clip.
	/// Unknown names log a warning and also get a random hit.
	/// </summary>
	public void play_fight_sound(string soundname){
		if(soundname.Equals("lightning")){
			play_lightning_sound();
		}else if (soundname.Equals ("physical")) {
			play_physical_hit_sound ();
		} else if (sounds_index_for_name.ContainsKey (soundname)) {
			play_sound (sounds_index_for_name [soundname]);
		} else {
			Debug.LogWarning("requesting invalid fight sound: "+soundname);
			play_physical_hit_sound();
		}
	}
	/// <summary>
	/// Order matters. drink, bad note, bard basic, teleport and lightning are all in the dictionary
	/// too, but they are caught first so they use their own levels, e.g. drink at 1.75 rather than
	/// 1.0. physical isn't in the dictionary, so its test after the lookup is still reached.
	/// Unknown names log a warning and fall back to the blessing entry.
	/// </summary>
	public void play_spell_sound(string soundname){
		if (soundname.Equals ("drink")) {
			play_drink_sound ();
		} else if (soundname.Equals ("bad note")) {
			play_badnote_sound ();
		} else if(soundname.Equals("bard basic")){
			play_bardbasic_sound();
		}else if(soundname.Equals("teleport")){
			play_teleport_sound();
		}else if(soundname.Equals("lightning")){
			play_lightning_sound();
		} else if (sounds_index_for_name.ContainsKey (soundname)) {
			play_sound (sounds_index_for_name [soundname]);
		} else if (soundname.Equals ("physical")) {
			play_physical_hit_sound ();
		} else {
			Debug.LogWarning("requesting invalid spell sound: "+soundname);
			play_sound(sounds_index_for_name["blessing"]);
		}
	}
	/// <summary>
	/// Unknown names log a warning and play the step entry, index 0.
	/// </summary>
	public void play_world_sound(string soundname){
		if (sounds_index_for_name.ContainsKey (soundname)) {
			play_sound (sounds_index_for_name [soundname]);
		} else {
			Debug.LogWarning("requesting invalid world sound: "+soundname);
			play_sound(sounds_index_for_name["step"]);
		}
	}


	private void init_itemslot_indexes(){
		soundindex_for_itemslot = new Dictionary<int, int> ();
		soundindex_for_itemslot [0] = 20; //backpack = jewelry
		soundindex_for_itemslot [1] = 19; //head = metal
		soundindex_for_itemslot [2] = 18; //body = leather
		soundindex_for_itemslot [3] = 19; //f. hand = metal
		soundindex_for_itemslot [4] = 19; //b. hand = metal
		soundindex_for_itemslot [5] = 19; //a. hand = metal
		soundindex_for_itemslot [6] = 20; //ring = jewelry
		soundindex_for_itemslot [7] = 18; //leggings = leather
		soundindex_for_itemslot [8] = 18; //footwear = leather
		soundindex_for_itemslot [9] = 20; //necklace = jewelry
		soundindex_for_itemslot [10] = 18; //belt = leather
		soundindex_for_itemslot [11] = 20; //b. jewelry = jewelry
	}
	/// <summary>
	/// Must run before the name- and slot-based play methods, since it creates both dictionaries;
	/// nothing in this class calls it. It also resets the rotation and both music adjustment
	/// levels. Each name maps to a fixed position in the Sounds list, so reordering Sounds changes
	/// which clip a name plays.
	/// </summary>
	public void initiate_my_stuff(){
		init_itemslot_indexes ();
		next_to_use_soundplayer = 0;
		underlying_music_adjustmentlevel_ambience = 1f;
		underlying_music_adjustmentlevel_function = 1f;

		sounds_index_for_name = new Dictionary<string, int> ();
		sounds_index_for_name ["step"] = 0;
		sounds_index_for_name ["insect"] = 1;
		sounds_index_for_name ["bow"] = 2;
		sounds_index_for_name ["nice effect"] = 3;
		sounds_index_for_name ["stomp"] = 4;
		sounds_index_for_name ["discovery"] = 5;
		sounds_index_for_name ["unlock"] = 6;
		sounds_index_for_name ["door"] = 7;
		sounds_index_for_name ["playerdeath"] = 8;
		sounds_index_for_name ["blessing"] = 9;
		sounds_index_for_name ["missile"] = 10;
		sounds_index_for_name ["lightning"] = 11;
		sounds_index_for_name ["fire"] = 12;
		sounds_index_for_name ["freeze"] = 13;
		sounds_index_for_name ["rat spell"] = 14;
		sounds_index_for_name ["rat squeak"] = 15;
		sounds_index_for_name ["animal growl"] = 16;
		sounds_index_for_name ["dragon growl DEEP"] = 17;
		sounds_index_for_name ["wear leather"] = 18;
		sounds_index_for_name ["wear metal"] = 19;
		sounds_index_for_name ["wear jewelry"] = 20;
		sounds_index_for_name ["teleport"] = 21;
		sounds_index_for_name ["undead spell"] = 22;
		sounds_index_for_name ["undead growl"] = 23;
		sounds_index_for_name ["spit"] = 24;
		sounds_index_for_name ["snarl"] = 25;
		sounds_index_for_name ["dragon growl"] = 26;
		sounds_index_for_name ["ghost shout"] = 27;
		sounds_index_for_name ["splash"] = 28;
		sounds_index_for_name ["ogre"] = 29;
		sounds_index_for_name ["zombie"] = 30;
		sounds_index_for_name ["ghost curse"] = 31;
		sounds_index_for_name ["bowhit"] = 32;
		sounds_index_for_name ["earthquake"] = 33;
		sounds_index_for_name ["magicdam"] = 34;
		sounds_index_for_name ["swirl"] = 35;
		sounds_index_for_name ["explode"] = 36;
		sounds_index_for_name ["game over"] = 37;
		sounds_index_for_name ["impact"] = 38;
		sounds_index_for_name ["summoning"] = 39;
		sounds_index_for_name ["???"] = 40;
		sounds_index_for_name ["magic bounce"] = 41;
		sounds_index_for_name ["magic bling"] = 42;
		sounds_index_for_name ["magic erase"] = 43;
		sounds_index_for_name ["meow"] = 44;
		sounds_index_for_name ["drink"] = 45;
		sounds_index_for_name ["bard basic"] = 46;
		sounds_index_for_name ["bad note"] = 47;

		// Checks each mapped index against Sounds.Count and logs an error for any out of range;
		// the entry still stays in the map.
		foreach (KeyValuePair<string, int> entry in sounds_index_for_name) {
			if(Sounds.Count<=entry.Value){
				Debug.LogError("sound "+entry.Key+" points to invalid Sounds index: "+entry.Value);
			}
		}
	}
	/// <summary>
	/// With both indices at -1, the first play_ambience_music or play_function_music call for a
	/// valid index loads its clip rather than skipping or resuming.
	/// </summary>
	void Start () {
		ambience_musicplayed = -1;
		function_musicplayed = -1;
		ambience_playing = false;
		function_playing = false;
	}
	

	void Update () {


	}
}// class end
