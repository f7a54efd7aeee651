// Stand-in for the bought touch input package: an axis reads the value that the host last set
// for it, else 0.
using System.Collections.Generic;

namespace ControlFreak2
{
	public static class CF2Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static float GetAxis (string name) => axes.TryGetValue (name, out float value) ? value : 0;
		public static void SetAxis (string name, float value) => axes [name] = value;
	}
}
