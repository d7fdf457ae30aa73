namespace CustomUIComponents
{
    /// <summary>
    /// Named only by LuaBinder: scripts reach the class through CustomUIComponents_LabelPoolWrap.
    /// Nothing in the game calls a member of it, so it has none.
    /// </summary>
    public class LabelPool
    {
    }
}
