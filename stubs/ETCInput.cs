// Stand-in for the touch controls' ETCInput (not the package): it reports what the caller sets; Engine
// keeps the last frame's buttons in held.
using System.Collections.Generic;

public static class ETCInput {
	public static Dictionary<string, float> axes = new();
	public static HashSet<string> buttons = new(), held = new();
	public static float GetAxis(string name) => axes.GetValueOrDefault(name);
	public static bool GetButton(string name) => buttons.Contains(name);
	public static bool GetButtonDown(string name) => buttons.Contains(name) && !held.Contains(name);
}
