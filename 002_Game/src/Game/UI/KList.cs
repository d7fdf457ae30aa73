/*
 * Manages a list of UI items cloned from a hidden child named "item", each carrying a
 * KListItemBase component of a type chosen by the caller. SetDataList, AddItem and AddItemAt clone
 * the template, attach the component, store the data and hook its click event. They then call
 * UpdateItemListLayout, which places every item on a grid, renumbers Index and names, and grows
 * the list's own size. Clicks come back through OnItemClicked, which tracks one selected item and
 * raises onSelectedIndexChanged, and CalculateTotalPage reads the extent saved by the last layout.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace Game.UI
{
	[ExecuteInEditMode]
	public class KList : KContainer
	{
		public enum KListDirection
		{
			Column = 0,
			Row,
		}

		public struct KListPadding
		{
			public int top;
			public int right;
			public int bottom;
			public int left;
		}

		/// <summary>
		/// Base for item components: a click raises onClicked with the item's current Index, which
		/// the owning list assigns during layout, and Dispose clears Data before the list destroys
		/// the object.
		/// </summary>
		public abstract class KListItemBase : KContainer, IPointerClickHandler
		{
			public virtual bool IsSelected { get; set; }
			public virtual int Index { get; set; }
			public virtual object Data { get; set; }

			//selectedIndexChanged事件, return Index:int
			public KComponentEvent<int> onClicked = new KComponentEvent<int>();

			protected abstract override void Awake();

			public virtual void OnPointerClick(PointerEventData evtData)
			{
				onClicked.Invoke(Index);
			}

			//virtual, 可以override实现自定义的清理
			public virtual void Dispose()
			{
				Data = null;
			}
		}

		public class KListItem : KListItemBase
		{
			protected override void Awake()
			{
			}
		}

		public const string ITEM_PREFIX = "item_"; //item_0, item_1 ...
		public const int DEFAULT_GAP = 3; //默认GAP
		protected GameObject _template;
		protected List<KListItemBase> _itemList = new List<KListItemBase>();

		private KListDirection _direction; //布局方向
		private int _columnGap = DEFAULT_GAP; //水平间距
		private int _rowGap = DEFAULT_GAP; //垂直间距
		private int _columnCount = 1; //布局"列"数量, 当direction==Row时, 此参数无效
		private int _rowCount = int.MaxValue; //布局"行"数, 当direction==Column时, 此参数无效
		private KListPadding _padding = new KListPadding(); //内边距
		private float finalListRightOrBottom;	// width (Row) or height (Column) of the list


		private KListItemBase _selectedItem; //当前选中子对象
		public KComponentEvent<int> onSelectedIndexChanged = new KComponentEvent<int>(); //selectedIndexChanged事件, return index:int

		protected override void Awake()
		{
			
			InitItemTemplate();
		}

		//取出子节点"item",作为模板
		protected void InitItemTemplate()
		{
			_template = GetChild("item");
			// The template stays a hidden child; clones inherit its inactive state, which is why
			// each clone is activated right after Instantiate.
			_template.SetActive(false);
		}

		protected override void Start()
		{
			base.Start();

		}

		//设置内边距
		public virtual void SetPadding(int top, int right, int bottom, int left)
		{
			_padding.top = top;
			_padding.right = right;
			_padding.bottom = bottom;
			_padding.left = left;
		}

		//设置水平间距, 垂直间距
		public virtual void SetGap(int columnGap, int rowGap)
		{
			_columnGap = columnGap;
			_rowGap = rowGap;
		}

		//设置布局方向, 排列方式
		public virtual void SetDirection(KListDirection direction, int count)
		{
			// Only the count for the chosen direction is kept; the other becomes int.MaxValue,
			// which UpdateItemListLayout tests to pick the wrapping rule.
			_direction = direction;
			if (_direction == KListDirection.Column)
			{
				_columnCount = count;
				_rowCount = int.MaxValue;
			}
			else
			{
				_columnCount = int.MaxValue;
				_rowCount = count;
			}
		}

		//返回item列表
		public List<KListItemBase> ItemList
		{
			get { return _itemList; }
		}

		//以template为模版, 按照dataList创建item对象列表, 自动布局
		public void SetDataList<T>(List<object> dataList) where T : KListItemBase
		{
			foreach (var item in dataList)
			{
				var itemGo = Instantiate(_template);
				itemGo.transform.SetParent(this.transform, false);
				itemGo.SetActive(true);

				var itemObj = itemGo.AddComponent<T>();
				itemObj.Data = item;
				_itemList.Add(itemObj);
				AddItemEventListener(itemObj);
			}

			UpdateItemListLayout();
		}

		//以template为模版, 按照data创建item对象, 自动布局
		public T AddItem<T>(object data) where T : KListItemBase
		{
			return this.AddItemAt<T>(data, _itemList.Count);
		}

		//以template为模版, 按照data创建item对象, 插入到p指定位置, 自动布局
		public T AddItemAt<T>(object data, int index) where T : KListItemBase
		{
			var itemGo = Instantiate(_template);
			itemGo.transform.SetParent(this.transform, false);
			itemGo.SetActive(true);

			var itemObj = itemGo.AddComponent<T>();
			itemObj.Data = data;
			// An index equal to Count appends, which is how AddItem works; the layout that follows
			// renumbers every item after the insertion point.
			_itemList.Insert(index, itemObj);
			AddItemEventListener(itemObj);

			UpdateItemListLayout();
			return itemObj;
		}

		//更新列表布局
		protected virtual void UpdateItemListLayout()
		{
			var thisRectTransform = this.GetComponent<RectTransform>();
			var listWidth = thisRectTransform.sizeDelta.x;
			var listHeight = thisRectTransform.sizeDelta.y;
			for (int i = 0; i < _itemList.Count; i++)
			{
				var item = _itemList[i];
				var itemRectTransform = item.GetComponent<RectTransform>();
				float px, py;
				// Column mode fills _columnCount items per row before moving down; Row mode fills
				// _rowCount items per column before moving right. Example: two columns, items 100
				// by 40, gaps 3, no padding: item 3 gets px = 1*103 = 103 and py = 1*43 = 43.
				if(_columnCount != int.MaxValue)	// Column
				{
					px = _padding.left + i % _columnCount * (itemRectTransform.sizeDelta.x + _columnGap);
					py = _padding.top + i / _columnCount * (itemRectTransform.sizeDelta.y + _rowGap);	
				} else {
					px = _padding.left + i / _rowCount * (itemRectTransform.sizeDelta.x + _columnGap);
					py = _padding.top + i % _rowCount * (itemRectTransform.sizeDelta.y + _rowGap);	
				}
				// Width and height start from the list's current size and only grow to enclose
				// items plus right or bottom padding, so removing items never shrinks the list
				// here.
				var itemRight = px + itemRectTransform.sizeDelta.x + _padding.right;
				if (itemRight > listWidth)
				{
					listWidth = itemRight;
				}

				var itemBottom = py + itemRectTransform.sizeDelta.y + _padding.bottom;

				if (itemBottom > listHeight)
				{
					listHeight = itemBottom;
				}
				itemRectTransform.anchoredPosition = new Vector2(px, -py);
				// Index is rewritten on each layout, which keeps click indices and
				// RemoveItem(item) in step with positions in _itemList.
				item.Index = i;
				item.name = ITEM_PREFIX + i;
			}
			thisRectTransform.sizeDelta = new Vector2(listWidth, listHeight);
			if(_direction == KListDirection.Row)
				finalListRightOrBottom = listWidth;
			else
				finalListRightOrBottom = listHeight;
		}
		
		/// <summary>
		/// Ceiling division of the last layout's extent by the view size along the layout
		/// direction: an extent of 650 with a view of 300 gives 3 pages, an extent of 600 gives 2.
		/// </summary>
		public int CalculateTotalPage(Vector2 viewTransform)
		{
			if(_direction == KListDirection.Row)
			{
				return finalListRightOrBottom % viewTransform.x == 0 ? (int)(finalListRightOrBottom / viewTransform.x) : ((int)(finalListRightOrBottom / viewTransform.x) + 1);
			}
			return finalListRightOrBottom % viewTransform.y == 0 ? (int)(finalListRightOrBottom / viewTransform.y) : ((int)(finalListRightOrBottom / viewTransform.y) + 1);
		}


		private void AddItemEventListener(KListItemBase item)
		{
			item.onClicked.AddListener(OnItemClicked);
		}

		private void RemoveItemEventListener(KListItemBase item)
		{
			item.onClicked.RemoveAllListeners();
		}

		private void OnItemClicked(int index)
		{
			// The index comes from the item's Index set at the last layout, so it addresses the
			// same item; clicking the already selected item raises no event.
			var item = _itemList[index];

			//已经选中,返回
			if (item == _selectedItem)
			{
				return;
			}

			//重置上一个被点击的item的状态
			if (_selectedItem != null)
			{
				_selectedItem.IsSelected = false;
			}

			//设置当前选中的item
			_selectedItem = item;
			_selectedItem.IsSelected = true;

			//派发selectedIndexChanged事件, return index
			onSelectedIndexChanged.Invoke(index);
		}

		//删除指定子对象
		public KListItemBase RemoveItem(int index)
		{
			// Layout runs before the removed item is disposed, so the remaining items get fresh
			// indices; the item then loses its data, listeners and parent before being destroyed
			// at once.
			var item = _itemList[index];
			if (item != null)
			{
				_itemList.RemoveAt(index);
				UpdateItemListLayout();
				item.Dispose();
				RemoveItemEventListener(item);
				item.transform.parent = null;
				DestroyImmediate(item.gameObject);

				return item;
			}
			else
			{
				return null;
			}
		}

		//删除指定子对象
		public KListItemBase RemoveItem(KListItemBase item)
		{
			return this.RemoveItem(item.Index);
		}

		//重载[]运算符
		public KListItemBase this[int index]
		{
			get { return _itemList[index]; }
		}
	}

}
