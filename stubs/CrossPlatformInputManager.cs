// Stand-in for Standard Assets' CrossPlatformInputManager: the virtual axes that the on-screen stick sets.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static float GetAxis(string name) => axes.GetValueOrDefault(name);
		// The engine's side: the stick moves an axis.
		public static void SetAxis(string name, float value) => axes[name] = value;
	}
}
