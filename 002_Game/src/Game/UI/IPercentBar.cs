/*
 * Contract for a bar settable as an integer percent or value.
 */
namespace Game.UI
{
    public interface IPercentBar
    {
        int Percent { get; set; }

        float Value { get; set; }
    }
}
