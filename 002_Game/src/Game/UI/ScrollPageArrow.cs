namespace Game.UI
{
	/// <summary>
	/// KScrollPage's page arrows: the "left" child shows while there is a page before the
	/// current one, the "right" child while there is one after it.
	/// </summary>
	public class ScrollPageArrow : KContainer
	{
		public const string CHILD_LEFT = "left";

		public const string CHILD_RIGHT = "right";

		public void UpdateArrow(int page, int totalPage)
		{
			GetChild(CHILD_LEFT).SetActive(page > 0);
			GetChild(CHILD_RIGHT).SetActive(page < totalPage - 1);
		}
	}
}
