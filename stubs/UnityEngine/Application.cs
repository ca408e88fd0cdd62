// Stand-in for Unity's engine: Screen and Application (LoadLevel, Quit, CaptureScreenshot,
// targetFrameRate, persistentDataPath). Nothing is drawn: a screenshot is a blank PNG of the screen's size.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
		public static int sleepTimeout = -2;
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		internal static int loadedLevel;
		public static int targetFrameRate = -1;
		// Set by Quit (the host decides what to do with it).
		public static bool quitRequested;
		static readonly List<string> levels = new List<string>();

		// Destroys every object not kept by DontDestroyOnLoad, then sends OnLevelWasLoaded(index)
		// to the kept ones. The scene's own objects are the host's to build.
		public static void LoadLevel(string name)
		{
			foreach (GameObject g in PlayerLoop.objects.ToArray())
				if (!g.destroyed && g.transform.parent == null && !g.keepOnLoad) PlayerLoop.DestroyNow(g);
			if (!levels.Contains(name)) levels.Add(name);
			loadedLevelName = name;
			loadedLevel = levels.IndexOf(name);
			foreach (GameObject g in PlayerLoop.objects.ToArray())
				if (!g.destroyed && g.activeInHierarchy)
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour && !c.destroyed) PlayerLoop.CallLife((Behaviour)c, "OnLevelWasLoaded", loadedLevel);
		}

		public static void Quit() { quitRequested = true; }

		// The current directory.
		public static string persistentDataPath { get { return Environment.CurrentDirectory; } }

		// A file name alone is written to persistentDataPath, as on a device.
		public static void CaptureScreenshot(string filename)
		{
			File.WriteAllBytes(Path.Combine(persistentDataPath, filename), BlankPng(Math.Max(1, Screen.width), Math.Max(1, Screen.height)));
		}

		static byte[] BlankPng(int w, int h)
		{
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Optimal, true))
			{
				byte[] row = new byte[1 + w * 4];
				for (int y = 0; y < h; y++) z.Write(row, 0, row.Length);
			}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] ihdr = new byte[13];
			Put(ihdr, 0, w); Put(ihdr, 4, h);
			ihdr[8] = 8; ihdr[9] = 6;
			Chunk(png, "IHDR", ihdr);
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}
		static void Put(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }
		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] head = new byte[8];
			Put(head, 0, data.Length);
			for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
			s.Write(head, 0, 8);
			s.Write(data, 0, data.Length);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < 8 + data.Length; i++)
			{
				crc ^= i < 8 ? head[i] : data[i - 8];
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			byte[] c = new byte[4];
			Put(c, 0, (int)~crc);
			s.Write(c, 0, 4);
		}
	}
}
