using System.Collections.Generic;
using UnityEngine;

namespace Game.UI
{
	/// <summary>
	/// KScrollPage's page display: one copy of the "item" child per page, named item_0, item_1 ...
	/// and laid out in a centred row; the "selected" child of the current page's item is shown.
	/// </summary>
	public class ScrollPageDisplay : KContainer
	{
		public const string CHILD_ITEM = "item";

		public const string CHILD_SELECTED = "selected";

		public int gap = KList.DEFAULT_GAP;

		private GameObject _template;
		private List<GameObject> _itemList = new List<GameObject>();
		private int _currentPage;

		protected override void Awake()
		{
			_template = GetChild(CHILD_ITEM);
			_template.SetActive(false);
		}

		public void SetTotalPage(int totalPage)
		{
			foreach (GameObject item in _itemList)
			{
				Destroy(item);
			}
			_itemList.Clear();
			float width = _template.GetComponent<RectTransform>().sizeDelta.x;
			float left = -(totalPage * width + (totalPage - 1) * gap) * 0.5f + width * 0.5f;
			for (int i = 0; i < totalPage; i++)
			{
				GameObject item = Instantiate(_template);
				item.name = KList.ITEM_PREFIX + i;
				item.transform.SetParent(transform, false);
				item.SetActive(true);
				item.GetComponent<RectTransform>().anchoredPosition = new Vector2(left + i * (width + gap), 0);
				_itemList.Add(item);
			}
			SetCurrentPage(_currentPage);
		}

		public void SetCurrentPage(int page)
		{
			_currentPage = page;
			for (int i = 0; i < _itemList.Count; i++)
			{
				KComponentUtil.GetChild(_itemList[i], CHILD_SELECTED).SetActive(i == page);
			}
		}

		/// <summary>
		/// Centres the display under the bottom edge of the view.
		/// </summary>
		public void UpdatePosition(RectTransform view)
		{
			Vector2 size = view.sizeDelta;
			Vector2 pos = view.anchoredPosition;
			GetComponent<RectTransform>().anchoredPosition = new Vector2(
				pos.x + (0.5f - view.pivot.x) * size.x,
				pos.y - view.pivot.y * size.y);
		}
	}
}
