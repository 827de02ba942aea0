// The start: does what the Unity editor's scene did for this one-scene game. Builds the scene objects
// (Scene_Manager, DM, WorldMgr, EventSystem) with the game's components, links the inspector fields,
// runs frames, and plays from typed lines (a key name, "click Component.method args", "type FieldName text").
//
// Inspector fields (what the missing scene held), linked by reflection like Unity's serializer:
// - a GameObject field named after a scene object links to it (DM; Scene_Manager/SceneMgr; WorldMgr/WorldViewMgr;
//   EventSystem); a field of a component type gets the scene's component of that type, or (engine types) the
//   component of a blank object named after the field;
// - other GameObject fields get blank placeholder objects (GetChild answers with blank children), one per
//   component type and field name; the names SceneManagement declares (its canvases, panels, TheCamera...)
//   are one shared object. Placeholders sit under the canvas their component draws on (canvas_of), or in the
//   panel that shows them (shown_in, views_in; a button's text in its button, the lists after a list of panels in
//   those panels index by index), so that hiding a canvas, panel or button hides its texts;
// - value fields that the code needs and never sets get the scene's values (inspector_values);
// - GameObject lists get list_size(name) placeholders (100 unless the code counts the list: see list_sizes);
//   Sprite and AudioClip fields/lists get blank ones (lists: 1000 sprites unless in list_sizes, 100 clips; the code
//   indexes them by picture/sound ids);
// - TextAsset fields read data/levels/<FieldName>.txt, TextAsset lists data/levels/<FieldName>_<index>.txt
//   (index 0, 1, ... while the files exist); a missing file leaves null;
// - as Unity's serializer does, null strings become "", null lists/arrays empty, null [Serializable] objects new.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public class GameScene
	{
		static readonly string[][] scene_objects = {
			new[] { "Scene_Manager", "SceneManagement", "MusicMgr", "InventoryScreenHandler", "FightSceneManagement", "MainMenuHandler",
				"PopupManager", "CreditsHandler", "HelpHandler", "OptionsHandler", "CharCreationHandler", "CinematicsManager", "NPCScreenHandler" },
			new[] { "DM", "SaveLoadScript", "WikiManager", "NameReferencer", "ItemReferencer", "ImageReferencer", "ItemCreator", "InsigniaCreator",
				"SkillReferencer", "SpellReferencer", "Gamedata", "WeaponactionsReferencer", "NPCReferencer", "TileParameters", "MapData",
				"QuestReferencer", "DgnRoomReferencer", "MonsterReferencer", "RdmDgnCreator", "DgnTypeReferencer", "DataValidator",
				"DgnBuilder" },   // DgnBuilder: WorldInput asks DM for it
			new[] { "WorldMgr", "WorldInput", "line_of_sight_script", "LogViewManager" },
			new[] { "EventSystem" },
		};
		static readonly Dictionary<string, string> scene_aliases = new Dictionary<string, string> {
			{ "DM", "DM" }, { "Scene_Manager", "Scene_Manager" }, { "SceneMgr", "Scene_Manager" },
			{ "WorldMgr", "WorldMgr" }, { "WorldViewMgr", "WorldMgr" }, { "EventSystem", "EventSystem" },
		};
		// The canvas each screen handler draws on (SceneManagement's canvas fields).
		static readonly Dictionary<string, string> canvas_of = new Dictionary<string, string> {
			{ "MainMenuHandler", "MainmenuCanvas" }, { "PopupManager", "PopupCanvas" }, { "CreditsHandler", "CreditsCanvas" },
			{ "HelpHandler", "HelpCanvas" }, { "OptionsHandler", "OptionsCanvas" }, { "InventoryScreenHandler", "InventoryCanvas" },
			{ "NPCScreenHandler", "NPCCanvas" }, { "FightSceneManagement", "FightCanvas" }, { "WorldInput", "MapCanvas" },
			{ "line_of_sight_script", "MapCanvas" }, { "LogViewManager", "MapCanvas" }, { "CharCreationHandler", "CharGenCanvas" },
			{ "CinematicsManager", "CinematicCanvas" },
		};
		// SceneManagement's objects that sit inside another of its objects.
		static readonly Dictionary<string, string> parent_of = new Dictionary<string, string> {
			{ "InitText", "InitLoadScreen" }, { "LoadingText", "InitLoadScreen" }, { "PreLoadFontsTextField", "InitLoadScreen" },
			{ "Loadscreenimage_small", "InitLoadScreen" }, { "Loadscreenimage_big", "InitLoadScreen" }, { "MainmenuPanel", "MainmenuCanvas" },
		};
		// Objects shown inside another panel (a trailing * matches a name start): the main menu's
		// achievements view is LogViewManager's Main_ set (SceneManagement.prepare_mainmenu_achievementview);
		// the cinematics' speech texts sit in the speech panels that talk_left/right show and hide; the NPC screen's
		// follow-on topics show with the dialogue, the guild's class change, quest and welcome with the guild, the arena's
		// player choice with the arena (its views hide only the dialogue, guild and arena panels: show_dialoguescreen,
		// ArenaBtn_clicked...), the reason why an arena challenge can't be fought shows when its player panel is hidden;
		// the inventory's naming and carving sub-panels close with their panel (cancel_carve); the map's choice list has
		// its header; the fight intro shows the monster types and the warning. Objects that the code shows while it
		// hides the panel they follow sit in the panel it shows them with: the NPC's trade, craft, book, guild and arena
		// buttons in the dialogue (topic_clicked, display_followon_buttons...), the guild's entry view button beside its
		// info view button, the crafter's wrong-type refusal beside the item's name and its execute button in the details
		// (the enhancement view hides the details / the strength-dexterity panel as it shows them).
		static readonly Dictionary<string, string> shown_in = new Dictionary<string, string> {
			{ "LogViewManager.Main_*", "MainMenuHandler.MainAchievementsPanel" },
			{ "CinematicsManager.SpeechLeftText", "CinematicsManager.SpeechLeftPanel" }, { "CinematicsManager.SpeechLeftName", "CinematicsManager.SpeechLeftPanel" },
			{ "CinematicsManager.SpeechRightText", "CinematicsManager.SpeechRightPanel" }, { "CinematicsManager.SpeechRightName", "CinematicsManager.SpeechRightPanel" },
			{ "CinematicsManager.SpeechBottomText", "CinematicsManager.SpeechBottomPanel" },
			{ "NPCScreenHandler.FollowonTopicsPanel", "NPCScreenHandler.DialogueLeftPanel" },
			{ "NPCScreenHandler.GuildClassChangePanel", "NPCScreenHandler.GuildRightPanel" }, { "NPCScreenHandler.GuildQuestPanel", "NPCScreenHandler.GuildRightPanel" },
			{ "NPCScreenHandler.GuildCongratulationsPanel", "NPCScreenHandler.GuildRightPanel" },
			{ "NPCScreenHandler.ArenaChallengeUnavailableReasonText", "NPCScreenHandler.ArenaPanel" },
			{ "NPCScreenHandler.ArenaChallengeSelectPlayerPanel", "NPCScreenHandler.ArenaPanel" },
			{ "InventoryScreenHandler.ItemNamingSubPanel", "InventoryScreenHandler.ItemNamingAndCarvingPanel" },
			{ "InventoryScreenHandler.ItemCarvingSubPanel", "InventoryScreenHandler.ItemNamingAndCarvingPanel" },
			{ "WorldInput.MultiChoiceInterActHeader", "WorldInput.MultiChoicePanel" },
			{ "FightSceneManagement.MontypePanels*", "FightSceneManagement.FightIntroPanel" },
			{ "FightSceneManagement.FightIntroWarning*", "FightSceneManagement.FightIntroPanel" },
			{ "NPCScreenHandler.TrainBtn", "NPCScreenHandler.DialogueLeftPanel" }, { "NPCScreenHandler.ShopBtn", "NPCScreenHandler.DialogueLeftPanel" },
			{ "NPCScreenHandler.CraftBtn", "NPCScreenHandler.DialogueLeftPanel" }, { "NPCScreenHandler.CraftSecondaryBtn", "NPCScreenHandler.DialogueLeftPanel" },
			{ "NPCScreenHandler.CraftTertiaryBtn", "NPCScreenHandler.DialogueLeftPanel" }, { "NPCScreenHandler.BooksBtn", "NPCScreenHandler.DialogueLeftPanel" },
			{ "NPCScreenHandler.BooksSecondaryBtn", "NPCScreenHandler.DialogueLeftPanel" }, { "NPCScreenHandler.BooksTertiaryBtn", "NPCScreenHandler.DialogueLeftPanel" },
			{ "NPCScreenHandler.GuildBtn", "NPCScreenHandler.DialogueLeftPanel" }, { "NPCScreenHandler.ArenaBtn", "NPCScreenHandler.DialogueLeftPanel" },
			{ "NPCScreenHandler.GuildEntryViewBtn", "NPCScreenHandler.GuildRightPanel" },
			{ "InventoryScreenHandler.EnhItemWrongTypeWarningText", "InventoryScreenHandler.EnhanceActionsPanel" },
			{ "InventoryScreenHandler.EnhanceExecuteButton", "InventoryScreenHandler.EnhanceDetailsPanel" },
		};
		// Handlers whose views are each a panel followed by its objects in the code's declarations (LogViewManager:
		// quests, NPCs, mobs, maps, achievements; the NPC screen's dialogue, trainer, guild and arena panels; the
		// inventory's tabs, shop, loot and quick-action panels); the panels and the objects before the first sit in the
		// given object (null: the owner's canvas); a panel of the whole scene (the loading popup) starts no view.
		static readonly Dictionary<string, string> views_in = new Dictionary<string, string> {
			{ "LogViewManager", "WorldInput.PartyLogPanel" }, { "NPCScreenHandler", null }, { "InventoryScreenHandler", null },
		};
		// Lists whose length the code reads: options pages (OptionsHandler's page switches 0..8 and 0..6),
		// help pages (HelpHandler names pages up to 75), one picture per spell/skill group (SpellReferencer's 12,
		// SkillReferencer's 13: the inventory's next-group arrow stops at the last).
		static readonly Dictionary<string, int> list_sizes = new Dictionary<string, int> {
			{ "Optionspanels", 9 }, { "GodOptionspanels", 7 }, { "HelpPages", 75 }, { "spellgroup_pics", 12 }, { "skillgroup_pics", 13 },
		};
		// Inspector values the code needs and never sets (Owner.field):
		// DgnBuilder accepts the tiles RdmDgnCreator lays: set 2 (DgnTypeReferencer's tilesets), tiles 0-143
		// (floors/walls 1-4, finds 0-3, doors 100-103, chests 120-123, secret passages 140-143).
		// The smallest fight arena is the 16 x 12 of the special arenas. Item texts are remade with their stats when
		// shown (ItemCreator.create_item builds the text before it sets the stats).
		// Left at 0, no job breaks: the sound player / fight text caps (MusicMgr.restriction_soundplayers,
		// FightSceneManagement.restriction_FightTexts: one object reused), SceneManagement.Initstepdelay, debug flags.
		static readonly Dictionary<string, object> inspector_values = new Dictionary<string, object> {
			{ "DgnBuilder.min_setid", 2 }, { "DgnBuilder.max_setid", 2 }, { "DgnBuilder.min_tileid", 0 }, { "DgnBuilder.max_tileid", 143 },
			{ "FightSceneManagement.arena_min_width", 16f }, { "FightSceneManagement.arena_min_height", 12f },
			{ "InventoryScreenHandler.allow_for_constant_item_renaming", true },
		};
		// The handler that each input field and slider runs when it changes (the scene's change events), found by the
		// field that each handler reads (Owner.Field: handler; a list's field passes its index, as OptionsHandler.name_changed(pl)).
		static readonly Dictionary<string, string> change_handlers = new Dictionary<string, string> {
			{ "CharCreationHandler.CandidateNameTextField", "name_changed" }, { "OptionsHandler.CandidateNameTextField", "name_changed" },
			{ "InventoryScreenHandler.ItemProposedNameEntryField", "process_itemnamefield_change" }, { "MainMenuHandler.BackupnameField", "backupname_changed" },
			{ "OptionsHandler.DifficultySlider", "difficulty_changed" }, { "OptionsHandler.MusicSlider", "music_vol_changed" },
			{ "OptionsHandler.SoundSlider", "sound_vol_changed" }, { "OptionsHandler.FightSpeedSlider", "fightspeed_changed" },
			{ "OptionsHandler.FightMessageFadeSlider", "fighttextfade_changed" }, { "OptionsHandler.FightMusicSlider", "fightmusicfactor_changed" },
			{ "OptionsHandler.CPUPowerSlider", "CPUusage_changed" }, { "OptionsHandler.MapspeedSlider", "mapwalkspeed_changed" },
			{ "OptionsHandler.MovestopSlider", "movestop_changed" }, { "OptionsHandler.DirBtnSlider", "dirbtnsize_changed" },
			{ "OptionsHandler.GodXPSlider", "god_xpfactor_changed" }, { "OptionsHandler.GodMobStrengthSlider", "god_mobstrengthfactor_changed" },
			{ "OptionsHandler.GodLootSlider", "god_lootcountfactor_changed" },
		};
		const int default_list_size = 100, sprite_list_size = 1000, clip_list_size = 100;
		// Game components that the scene's prefab objects carry (the code asks those objects for them).
		static readonly Dictionary<string, string> placeholder_components = new Dictionary<string, string> {
			{ "FightTextObjects", "FightTextBehaviour" }, { "overlaytexts", "FightTextBehaviour" },
			{ "FightProjectileObjects", "FightProjectileBehaviour" }, { "SpellBookNameLabel", "TextFade" },
			{ "SpellChoiceTargetWarningLabel", "TextFade" }, { "SpellChoiceWarningLabel", "TextFade" },
			{ "FightmessageChoice_TopText", "TextFlashing" }, { "FightmessageChoice_BottomText", "TextFlashing" },
		};
		const int frames_per_line = 5;

		static readonly Assembly game = typeof(SceneManagement).Assembly;
		readonly Dictionary<string, GameObject> roots = new Dictionary<string, GameObject>();
		readonly List<Component> scene_components = new List<Component>();
		readonly Dictionary<string, GameObject> placeholders = new Dictionary<string, GameObject>();
		readonly HashSet<string> shared_names = new HashSet<string>();
		readonly Dictionary<Text, string> shown = new Dictionary<Text, string>();
		GameObject canvas_root;
		string data_dir;
		readonly List<string> warnings = new List<string>();

		public static GameScene Build(string saveDir)
		{
			Engine.reset();
			Directory.CreateDirectory(saveDir);
			Application.persistentDataPath = Path.GetFullPath(saveDir);
			GameScene s = new GameScene();
			s.build();
			return s;
		}

		void build()
		{
			data_dir = find_data_dir();
			canvas_root = new GameObject("Canvas") { placeholder = true };
			foreach (FieldInfo f in typeof(SceneManagement).GetFields(BindingFlags.Instance | BindingFlags.Public)) {
				if (f.FieldType == typeof(GameObject)) shared_names.Add(f.Name);
			}
			shared_names.Add("LoadingPopupPanel");
			foreach (string[] obj in scene_objects) {
				GameObject go = new GameObject(obj[0]);
				go.SetActive(false);
				roots[obj[0]] = go;
				Type[] types = obj.Length == 1 ? new[] { typeof(UnityEngine.EventSystems.EventSystem) } : obj.Skip(1).Select(game_type).ToArray();
				foreach (Type t in types) {
					if (t != null) scene_components.Add(go.AddComponent(t));
				}
			}
			foreach (Component c in scene_components.ToArray()) link(c);
			get_or_make("HiddenFosterParent", null).SetActive(false);   // "somewhere else that is inactive"
			foreach (GameObject go in roots.Values) go.SetActive(true);
			foreach (string w in warnings) Console.Error.WriteLine("host: " + w);
		}

		Type game_type(string name)
		{
			Type t = game.GetType(name);
			if (t == null) warnings.Add("no class " + name + " in the game: not added");
			return t;
		}

		static string find_data_dir()
		{
			string d = Path.Combine(AppContext.BaseDirectory, "data");
			for (string up = AppContext.BaseDirectory; !Directory.Exists(d) && up != null; up = Path.GetDirectoryName(up.TrimEnd('/'))) {
				d = Path.Combine(up, "data");
			}
			return d;
		}

		// ---- inspector links ----

		static bool serialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.GetCustomAttribute<NonSerializedAttribute>() != null) return false;
			return f.IsPublic;
		}

		void link(Component c)
		{
			string owner = c.GetType().Name;
			for (Type t = c.GetType(); t != null && t.Assembly == game; t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (!serialized(f)) continue;
					if (inspector_values.TryGetValue(owner + "." + f.Name, out object iv)) { f.SetValue(c, iv); continue; }
					object v = f.GetValue(c);
					object nv = value_for(f.FieldType, f.Name, owner, v, 0);
					if (!ReferenceEquals(nv, v)) f.SetValue(c, nv);
				}
			}
		}

		object value_for(Type ft, string name, string owner, object v, int depth)
		{
			if (ft == typeof(GameObject)) return (v as GameObject) ?? object_for(name, owner);
			if (typeof(Component).IsAssignableFrom(ft)) return (v as Component) ?? component_for(ft, name, owner);
			if (ft == typeof(Sprite)) return v ?? new Sprite { name = name };
			if (ft == typeof(AudioClip)) return v ?? new AudioClip { name = name };
			if (ft == typeof(TextAsset)) return v ?? level_file(name);
			if (ft == typeof(string)) return v ?? "";
			Type et = ft.IsArray ? ft.GetElementType() : (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) ? ft.GetGenericArguments()[0] : null);
			if (et != null) {
				IList list = (IList)v;
				if (list == null || list.Count == 0) {
					List<object> items = list_items(et, name, owner);
					if (items == null) return v;
					if (ft.IsArray) {
						Array a = Array.CreateInstance(et, items.Count);
						for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
						return a;
					}
					list = list ?? (IList)Activator.CreateInstance(ft);
					foreach (object o in items) list.Add(o);
				}
				return list;
			}
			if (v == null && depth < 7 && ft.IsClass && ft.GetCustomAttribute<SerializableAttribute>() != null && ft.GetConstructor(Type.EmptyTypes) != null && ft.Assembly == game) {
				try {
					v = Activator.CreateInstance(ft);
					foreach (FieldInfo f in ft.GetFields(BindingFlags.Instance | BindingFlags.Public)) {
						if (!serialized(f)) continue;
						object fv = f.GetValue(v);
						object nv = value_for(f.FieldType, f.Name, owner, fv, depth + 1);
						if (!ReferenceEquals(nv, fv)) f.SetValue(v, nv);
					}
				}
				catch (Exception e) { warnings.Add("could not make " + ft.Name + " for " + owner + "." + name + ": " + e.Message); v = null; }
			}
			return v;
		}

		// Elements for an empty serialized list/array; null: not serialized, the list stays as it is.
		List<object> list_items(Type et, string name, string owner)
		{
			List<object> items = new List<object>();
			if (typeof(Component).IsAssignableFrom(et) && et.Assembly == game) return items;
			int size;
			if (et == typeof(GameObject) || typeof(Component).IsAssignableFrom(et)) {
				int n = list_sizes.TryGetValue(name, out size) ? size : default_list_size;
				for (int i = 0; i < n; i++) {
					GameObject go = get_or_make(name + "[" + i + "]", owner);
					items.Add(et == typeof(GameObject) ? go : (object)go.GetComponent(et));
				}
			}
			else if (et == typeof(Sprite)) {
				int n = list_sizes.TryGetValue(name, out size) ? size : sprite_list_size;
				for (int i = 0; i < n; i++) items.Add(new Sprite { name = name + "[" + i + "]" });
			}
			else if (et == typeof(AudioClip)) { for (int i = 0; i < clip_list_size; i++) items.Add(new AudioClip { name = name + "[" + i + "]" }); }
			else if (et == typeof(TextAsset)) {
				for (int i = 0; File.Exists(Path.Combine(data_dir, "levels", name + "_" + i + ".txt")); i++) items.Add(level_file(name + "_" + i));
				if (items.Count == 0) warnings.Add("no data/levels/" + name + "_0.txt for " + owner + "." + name);
			}
			else if (!(et.IsPrimitive || et.IsEnum || et == typeof(string) || et.GetCustomAttribute<SerializableAttribute>() != null)) return null;
			return items;
		}

		TextAsset level_file(string name)
		{
			string p = Path.Combine(data_dir, "levels", name + ".txt");
			if (File.Exists(p)) return new TextAsset(File.ReadAllText(p)) { name = name };
			if (!char.IsDigit(name[name.Length - 1])) warnings.Add("no data/levels/" + name + ".txt");
			return null;
		}

		GameObject object_for(string name, string owner)
		{
			if (scene_aliases.TryGetValue(name, out string scene)) return roots[scene];
			return get_or_make(name, owner);
		}

		Component component_for(Type ft, string name, string owner)
		{
			foreach (Component c in scene_components) {
				if (ft.IsInstanceOfType(c)) return c;
			}
			if (ft.Assembly == typeof(GameObject).Assembly) return get_or_make(name, owner).GetComponent(ft);
			return null;
		}

		GameObject get_or_make(string name, string owner)
		{
			string key = shared_names.Contains(name) || owner == null ? name : owner + "." + name;
			if (!placeholders.TryGetValue(key, out GameObject go)) {
				go = make_placeholder(name, parent_for(name, owner), name.Split('[')[0]);
				placeholders[key] = go;
			}
			return go;
		}

		GameObject parent_for(string name, string owner)
		{
			if (shared_names.Contains(name)) {
				return parent_of.TryGetValue(name, out string p) ? get_or_make(p, null) : canvas_root;
			}
			string place = owner == null ? null : placement(name, owner);
			if (place != null) {
				string[] op = place.Split('.');
				return get_or_make(op[1], op[0]);
			}
			if (owner != null && canvas_of.TryGetValue(owner, out string canvas)) return get_or_make(canvas, null);
			return canvas_root;
		}

		// "Owner.Panel" that the owner's object sits in (shown_in, a button's text, views_in), or null: the owner's canvas.
		string placement(string name, string owner)
		{
			foreach (KeyValuePair<string, string> kv in shown_in) {
				string k = kv.Key;
				if (k.EndsWith("*") ? (owner + "." + name).StartsWith(k.TrimEnd('*')) : k == owner + "." + name) return kv.Value;
			}
			// a button's text sits in it: "XText" in "X", "XTexts[i]" in "Xs[i]"
			string[] fi = name.Split('[');
			string host = fi.Length == 2 && fi[0].EndsWith("Texts") ? fi[0].Substring(0, fi[0].Length - 5) + "s" : fi.Length == 1 && fi[0].EndsWith("Text") ? fi[0].Substring(0, fi[0].Length - 4) : null;
			if (host != null && game.GetType(owner).GetField(host, BindingFlags.Instance | BindingFlags.Public) != null) return owner + "." + host + (fi.Length == 2 ? "[" + fi[1] : "");
			// the lists right after a list of panels ("XPanels") sit in it index by index
			bool views = views_in.TryGetValue(owner, out string view);
			string panel = null, panels = null;
			foreach (FieldInfo f in game.GetType(owner).GetFields(BindingFlags.Instance | BindingFlags.Public).OrderBy(f => f.MetadataToken)) {
				bool list = f.FieldType == typeof(List<GameObject>);
				if (f.FieldType != typeof(GameObject) && !list) continue;
				if (f.Name == fi[0]) return list && panels != null ? owner + "." + panels + "[" + fi[1] : !views ? null : panel == null || f.Name.EndsWith("Panel") ? view : owner + "." + panel;
				if (!list) panels = null;
				if (f.Name.EndsWith("Panel")) panel = shared_names.Contains(f.Name) ? null : f.Name;
				if (f.Name.EndsWith("Panels")) panels = f.Name;
			}
			return null;
		}

		GameObject make_placeholder(string name, GameObject parent, string field)
		{
			GameObject go = new GameObject(name) { placeholder = true };
			go.transform.SetParent(parent.transform);
			if (placeholder_components.TryGetValue(field, out string comp)) {
				Type t = game_type(comp);
				if (t != null) link(go.AddComponent(t));
			}
			return go;
		}

		// ---- play ----

		public T Get<T>() where T : Component
		{
			foreach (Component c in scene_components) {
				if (c is T found) return found;
			}
			return null;
		}

		public string RunFrames(int n)
		{
			for (int i = 0; i < n; i++) Engine.run_frame();
			return changed_texts();
		}

		string key_state { get { SceneManagement sm = Get<SceneManagement>(); return sm ? sm.key_state : ""; } }

		public string Send(string line)
		{
			line = line.Trim();
			string said = "";
			if (line.StartsWith("click ")) said = click(line.Substring(6).Trim());
			else if (line.StartsWith("type ")) said = type_text(line.Substring(5).Trim());
			else if (line.Length > 0) {
				List<string> keys = new List<string>();
				string[] parts = line.Split('+');
				for (int i = 0; i < parts.Length - 1; i++) keys.Add(parts[i] == "shift" ? "left shift" : parts[i]);
				keys.Add(parts[parts.Length - 1]);
				Engine.press(keys.ToArray());
			}
			string texts = RunFrames(frames_per_line);
			return said + "key_state: " + key_state + "\n" + texts;
		}

		// "Component.method args": calls that public method of the scene's component, as its button would.
		string click(string rest)
		{
			string[] head = rest.Split(new[] { ' ' }, 2);
			string[] cm = head[0].Split('.');
			if (cm.Length != 2) return "click: write Component.method\n";
			Component comp = scene_components.FirstOrDefault(c => c.GetType().Name == cm[0]);
			if (comp == null) return "click: no component " + cm[0] + "\n";
			string args = head.Length > 1 ? head[1].Trim() : "";
			foreach (MethodInfo m in comp.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public).Where(m => m.Name == cm[1])) {
				ParameterInfo[] ps = m.GetParameters();
				string[] words = ps.Length == 0 ? new string[0] : args.Split(new[] { ' ' }, ps.Length, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length != ps.Length && !(ps.Length == 0 && args.Length == 0)) continue;
				object[] values = new object[ps.Length];
				try {
					for (int i = 0; i < ps.Length; i++) {
						Type pt = ps[i].ParameterType;
						values[i] = pt.IsEnum ? Enum.Parse(pt, words[i]) : Convert.ChangeType(words[i], pt, System.Globalization.CultureInfo.InvariantCulture);
					}
				}
				catch (Exception) { continue; }
				try { m.Invoke(comp, values); }
				catch (TargetInvocationException e) {
					Exception inner = e.InnerException ?? e;
					Engine.errors.Add(cm[0] + "." + cm[1] + ": " + inner);
					return "click: " + cm[0] + "." + cm[1] + " failed: " + inner.GetType().Name + ": " + inner.Message + "\n";
				}
				return "";
			}
			return "click: no public " + head[0] + " taking \"" + args + "\"\n";
		}

		// "FieldName text", "ListField[i] text" or "Component.FieldName text": puts the text into that InputField, as a
		// player typing would, or the number into that Slider (a field named ...Slider), as a player moving it would; then
		// runs the field's change handler (change_handlers). A field whose object already carries an InputField or a
		// Slider (the game reads it as one) comes first.
		string type_text(string rest)
		{
			string[] parts = rest.Split(new[] { ' ' }, 2);
			string text = parts.Length > 1 ? parts[1] : "";
			string[] cf = parts[0].Split(new[] { '.' }, 2);
			string[] name_index = cf[cf.Length - 1].TrimEnd(']').Split('[');
			for (int pass = 0; pass < 2; pass++) {
				foreach (Component c in scene_components) {
					if (cf.Length == 2 && c.GetType().Name != cf[0]) continue;
					FieldInfo f = c.GetType().GetField(name_index[0], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
					if (f == null) continue;
					object v = f.GetValue(c);
					string index = "";
					if (name_index.Length == 2 && v is IList list && int.TryParse(name_index[1], out int i) && i >= 0 && i < list.Count) { v = list[i]; index = " " + i; }
					InputField input = v as InputField;
					Slider slider = v as Slider;
					if (v is GameObject go && !go.TryGetComponent(out input) && !go.TryGetComponent(out slider) && pass == 1) {
						if (name_index[0].EndsWith("Slider")) slider = go.GetComponent<Slider>();
						else input = go.GetComponent<InputField>();
					}
					if (input == null && slider == null) continue;
					if (input != null) input.text = text;
					else if (float.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float value)) slider.value = value;
					else return "type: a slider takes a number\n";
					string owner = c.GetType().Name;
					return change_handlers.TryGetValue(owner + "." + name_index[0], out string handler) ? click(owner + "." + handler + index) : "";
				}
			}
			return "type: no InputField or Slider " + parts[0] + "\n";
		}

		// Every active Text whose text changed (or that came into view) since the last call.
		string changed_texts()
		{
			StringBuilder sb = new StringBuilder();
			HashSet<Text> now = new HashSet<Text>();
			foreach (GameObject go in Engine.all_objects()) {
				if (!go.activeInHierarchy) continue;
				if (!go.TryGetComponent(out Text t)) continue;
				now.Add(t);
				string txt = t.text ?? "";
				if (shown.TryGetValue(t, out string before) && before == txt) continue;
				shown[t] = txt;
				if (txt.Length > 0) sb.Append("[" + go.name + "] " + txt.Replace("\n", "\n    ") + "\n");
			}
			foreach (Text t in shown.Keys.Where(t => !now.Contains(t)).ToList()) shown.Remove(t);
			return sb.ToString();
		}

		// The screen as it is now: every active non-empty Text.
		string screen()
		{
			shown.Clear();
			return changed_texts();
		}

		public static int Main(string[] args)
		{
			string save_dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".dungeon_game_saves");
			for (int i = 0; i < args.Length - 1; i++) {
				if (args[i] == "--save-dir") save_dir = args[i + 1];
			}
			GameScene scene = Build(save_dir);
			int frames = 0;
			while (scene.key_state != "main menu" && frames < 1000) { Engine.run_frame(); frames++; }
			if (scene.key_state != "main menu") {
				Console.WriteLine("the game did not reach the main menu (key_state: \"" + scene.key_state + "\")");
				return 1;
			}
			scene.RunFrames(frames_per_line);
			Console.WriteLine("key_state: " + scene.key_state);
			Console.Write(scene.screen());
			Console.WriteLine("(one key a line: tab shows the keys; \"click Component.method args\", \"type FieldName text\"; end of input quits)");
			string line;
			while (!Engine.quit_requested && (line = Console.ReadLine()) != null) {
				Console.Write(scene.Send(line));
				Console.Out.Flush();
			}
			return 0;
		}
	}
}
