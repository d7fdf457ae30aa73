/// <summary>
/// Named only by LuaBinder: scripts reach the class through StringUtilWrap.
/// </summary>
public class StringUtil
{
}
