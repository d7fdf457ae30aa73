// Replacement of the Lua bridge on KeraLua: its Debugger log helper, writing through the
// engine's Debug. Global namespace, as the game calls it.
public static class Debugger
{
	public static void Log(string message)
	{
		UnityEngine.Debug.Log(message);
	}

	public static void LogError(string message)
	{
		UnityEngine.Debug.LogError(message);
	}

	public static void LogError(string format, params object[] args)
	{
		UnityEngine.Debug.LogError(string.Format(format, args));
	}
}
