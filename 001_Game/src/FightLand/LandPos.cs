namespace FightLand
{
	/// <summary>
	/// A cell position on the land grid: x counts columns from the left, y counts rows from the
	/// bottom. A position may lie beyond the grid; LandData.is_beyond_valid_data tells.
	/// </summary>
	public class LandPos
	{
		public int x;
		public int y;

		public LandPos(int x, int y)
		{
			this.x = x;
			this.y = y;
		}
	}
}
