/// <summary>
/// Named only by LuaBinder: scripts reach the class through StringUtilWrap. Nothing in the game
/// calls a member of it, so it has none.
/// </summary>
public class StringUtil
{
}
