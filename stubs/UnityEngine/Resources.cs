// Stand-in for Unity's engine: Resources.Load gives the asset the host put at that path with
// Resources.Add, else null (as Unity gives for a missing asset).
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			Object o;
			return assets.TryGetValue(path, out o) && o ? o : null;
		}

		// Host side: a GameObject put here becomes an asset (out of the scene; Instantiate copies it).
		public static void Add(string path, Object asset)
		{
			if (string.IsNullOrEmpty(asset.name)) asset.name = path.Substring(path.LastIndexOf('/') + 1);
			GameObject g = asset as GameObject;
			if (g != null && !g.isAsset) PlayerLoop.MakeAsset(g);
			assets[path] = asset;
		}

		internal static void Clear() { assets.Clear(); }
	}
}
