// Stands in for SpriteTile (a Unity tile-map asset): a real tile grid with layers and a trigger value per
// cell; tile animations and layer visibility are only recorded (nothing is drawn).
//
// Level format read by Tile.LoadLevel(TextAsset) (plain text, one command a line, '#' starts a comment):
//   size W H                 map size: every layer is W x H cells (x 0..W-1, y 0..H-1), all empty (tile -1)
//                            with trigger 0; a layer exists as soon as it is named (here or by the game)
//   layer L                  the following commands act on layer L (default 0)
//   fill S T                 every cell of the layer gets tile T of set S
//   block X1 Y1 X2 Y2 S T    the rectangle X1..X2, Y1..Y2 (inclusive) gets tile T of set S
//   tile X Y S T             cell (X,Y) gets tile T of set S
//   row Y S:T S:T . ...      row Y from x=0 on: one cell each, "S:T" a tile, "." empty
//   trigger X Y V            cell (X,Y) of the layer gets trigger value V
// Example:  size 20 15 / layer 0 / fill 0 5 / layer 7 / tile 4 3 2 10 / trigger 4 3 12
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SpriteTile
{
	public struct Int2
	{
		public int x, y;
		public Int2(int x, int y) { this.x = x; this.y = y; }
		public override string ToString() { return "(" + x + ", " + y + ")"; }
	}

	public struct TileInfo
	{
		public int set, tile;
		public TileInfo(int set, int tile) { this.set = set; this.tile = tile; }
		internal static TileInfo empty { get { return new TileInfo(-1, -1); } }
	}

	public enum AnimType { Loop }

	public static class Tile
	{
		const float tile_size = 1f;   // world units per cell

		class Layer
		{
			public TileInfo[,] tiles;
			public int[,] triggers;
			public bool active = true;
		}

		static Int2 map_size;
		static readonly Dictionary<int, Layer> layers = new Dictionary<int, Layer>();
		// Recorded, not played: animated tile -> its frames and speed.
		static readonly Dictionary<TileInfo, KeyValuePair<TileInfo[], float>> animations = new Dictionary<TileInfo, KeyValuePair<TileInfo[], float>>();

		static Layer layer(int l)
		{
			if (!layers.TryGetValue(l, out Layer ly)) {
				ly = new Layer { tiles = new TileInfo[map_size.x, map_size.y], triggers = new int[map_size.x, map_size.y] };
				for (int x = 0; x < map_size.x; x++) for (int y = 0; y < map_size.y; y++) ly.tiles[x, y] = TileInfo.empty;
				layers[l] = ly;
			}
			return ly;
		}

		static bool inside(Int2 p, string what)
		{
			if (p.x >= 0 && p.y >= 0 && p.x < map_size.x && p.y < map_size.y) return true;
			Debug.LogError("SpriteTile " + what + ": position " + p + " is outside the map " + map_size);
			return false;
		}

		public static void LoadLevel(TextAsset level)
		{
			map_size = new Int2(0, 0);
			layers.Clear();
			animations.Clear();
			int current = 0;
			int line_no = 0;
			foreach (string raw in level.text.Split('\n')) {
				line_no++;
				string line = raw.Split('#')[0].Trim();
				if (line.Length == 0) continue;
				string[] w = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				try {
					switch (w[0]) {
					case "size": map_size = new Int2(int.Parse(w[1]), int.Parse(w[2])); layers.Clear(); break;
					case "layer": current = int.Parse(w[1]); layer(current); break;
					case "fill": SetTileBlock(new Int2(0, 0), new Int2(map_size.x - 1, map_size.y - 1), current, int.Parse(w[1]), int.Parse(w[2])); break;
					case "block": SetTileBlock(new Int2(int.Parse(w[1]), int.Parse(w[2])), new Int2(int.Parse(w[3]), int.Parse(w[4])), current, int.Parse(w[5]), int.Parse(w[6])); break;
					case "tile": SetTile(new Int2(int.Parse(w[1]), int.Parse(w[2])), current, int.Parse(w[3]), int.Parse(w[4])); break;
					case "trigger": SetTrigger(new Int2(int.Parse(w[1]), int.Parse(w[2])), current, int.Parse(w[3])); break;
					case "row":
						int y = int.Parse(w[1]);
						for (int i = 2; i < w.Length; i++) {
							if (w[i] == ".") continue;
							string[] st = w[i].Split(':');
							SetTile(new Int2(i - 2, y), current, int.Parse(st[0]), int.Parse(st[1]));
						}
						break;
					default: throw new FormatException("unknown command " + w[0]);
					}
				}
				catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
					throw new FormatException("SpriteTile level, line " + line_no + ": " + raw.Trim() + " (" + e.Message + ")");
				}
			}
		}

		public static Int2 GetMapSize() { return map_size; }

		public static void SetTile(Int2 p, int l, int set, int tile) { SetTile(p, l, new TileInfo(set, tile)); }

		public static void SetTile(Int2 p, int l, TileInfo info)
		{
			if (inside(p, "SetTile")) layer(l).tiles[p.x, p.y] = info;
		}

		public static void SetTileBlock(Int2 p1, Int2 p2, int l, int set, int tile)
		{
			for (int x = Math.Min(p1.x, p2.x); x <= Math.Max(p1.x, p2.x); x++) {
				for (int y = Math.Min(p1.y, p2.y); y <= Math.Max(p1.y, p2.y); y++) SetTile(new Int2(x, y), l, set, tile);
			}
		}

		public static void DeleteTile(Int2 p, int l)
		{
			if (inside(p, "DeleteTile")) layer(l).tiles[p.x, p.y] = TileInfo.empty;
		}

		public static TileInfo GetTile(Int2 p, int l)
		{
			return inside(p, "GetTile") ? layer(l).tiles[p.x, p.y] : TileInfo.empty;
		}

		public static void SetTrigger(Int2 p, int l, int trigger)
		{
			if (inside(p, "SetTrigger")) layer(l).triggers[p.x, p.y] = trigger;
		}

		public static int GetTrigger(Int2 p, int l)
		{
			return inside(p, "GetTrigger") ? layer(l).triggers[p.x, p.y] : 0;
		}

		public static void SetLayerActive(int l, bool value) { layer(l).active = value; }

		public static void AnimateTile(TileInfo tile, int range, float speed, AnimType type)
		{
			TileInfo[] frames = new TileInfo[range];
			for (int i = 0; i < range; i++) frames[i] = new TileInfo(tile.set, tile.tile + i);
			AnimateTile(tile, frames, speed, type);
		}

		public static void AnimateTile(TileInfo tile, TileInfo[] frames, float speed, AnimType type)
		{
			animations[tile] = new KeyValuePair<TileInfo[], float>(frames, speed);
		}

		// Nothing is drawn: the camera SpriteTile draws through is the scene's first active Camera (scene_camera), found when needed.
		public static void SetCamera() { }

		static Camera scene_camera()
		{
			foreach (GameObject go in Engine.all_objects()) {
				if (go.activeInHierarchy) foreach (Component c in go.components) if (c is Camera cam) return cam;
			}
			return null;
		}

		// Cell centre in world units.
		public static Vector3 MapToWorldPosition(Int2 p) { return new Vector3(p.x * tile_size, p.y * tile_size, 0f); }

		public static bool ScreenToMapPosition(Vector2 screen, out Int2 p)
		{
			Camera cam = scene_camera();
			float size = cam ? cam.orthographicSize : 5f;
			Vector3 centre = cam ? cam.transform.position : Vector3.zero;
			float units_per_pixel = 2f * size / Screen.height;
			float wx = centre.x + (screen.x - Screen.width / 2f) * units_per_pixel;
			float wy = centre.y + (screen.y - Screen.height / 2f) * units_per_pixel;
			p = new Int2((int)Math.Floor(wx / tile_size + 0.5f), (int)Math.Floor(wy / tile_size + 0.5f));
			return p.x >= 0 && p.y >= 0 && p.x < map_size.x && p.y < map_size.y;
		}
	}
}
