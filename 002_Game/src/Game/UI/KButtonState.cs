namespace Game.UI
{
	/// <summary>
	/// The state names the buttons pass to their state children.
	/// </summary>
	public struct KButtonState
	{
		public const string NORMAL = "normal";

		public const string OVER = "over";

		public const string DOWN = "down";

		public const string DISABLE = "disable";
	}
}
