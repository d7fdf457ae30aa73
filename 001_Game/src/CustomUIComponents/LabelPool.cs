namespace CustomUIComponents
{
    /// <summary>
    /// Named only by LuaBinder: scripts reach the class through CustomUIComponents_LabelPoolWrap.
    /// </summary>
    public class LabelPool
    {
    }
}
