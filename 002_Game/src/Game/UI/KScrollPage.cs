/*
 * Pages a "content" child horizontally behind a "mask" child by dragging. While dragging, content
 * follows the pointer with rubber-band resistance outside _moveableRect; on release, a fixed
 * velocity in the drag direction and a one-page window chosen by UpdateMoveableRect decide where
 * it settles. LateUpdate then coasts with deceleration or pulls the content back into the window
 * with SmoothDamp, and once slow derives the page, updating optional "arrow" and "pager" children
 * and raising onCurrentPageChanged. TotalPage has to be set first, since it sizes the content rect
 * and the initial window.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Game.UI
{
	[ExecuteInEditMode]
	public class KScrollPage : KContainer, IBeginDragHandler, IEndDragHandler, IDragHandler
	{
		[SerializeField] private float _elasticity = 0.1f;
		[SerializeField] private float _decelerationRate = 0.135f;
		[SerializeField] private float _velocity = 4000f;

		public float elasticity
		{
			get { return _elasticity; }
			set { _elasticity = value; }
		}

		public float decelerationRate
		{
			get { return _decelerationRate; }
			set { _decelerationRate = value; }
		}

		public float velocity
		{
			get { return _velocity; }
			set { _velocity = value; }
		}

		/// <summary>
		/// Horizontal speed in local units per second; any nonzero value makes LateUpdate move the
		/// content.
		/// </summary>
		private float _currentVelocity;
		private bool _isDragging;
		
		private Vector2 _prevContentPosition = Vector2.zero;
		private RectTransform _viewTransform; // ui元件
		private RectTransform _contentTransform;
		private Vector2 _pointerStartPosition;
		private Vector2 _contentStartPosition;
		private Rect _viewRect; //元件相对坐标转换系统
		private Rect _moveableRect;
		private Rect _contentRect; //元件相对坐标转换系统
		public PageChangedEvent onCurrentPageChanged = new PageChangedEvent();
		private int _totalPage;
		public int TotalPage
		{
			get
			{
				return _totalPage;
			}
			set
			{
				_totalPage = value;
				if(_pageDisplay != null)
				{
					_pageDisplay.SetTotalPage(_totalPage);
					_pageDisplay.UpdatePosition(_viewTransform);
				}
				// Resizes the content rect to that many view widths and builds the window with
				// direction 1, which at page 0 is the home window.
				UpdateContentRect(_totalPage);
				UpdateMoveableRect(1);
			}
		}
		private int _currentPage;
		public int CurrentPage
		{
			get
			{
				return _currentPage;
			}
		}
		private ScrollPageArrow _pageArrow;
		private ScrollPageDisplay _pageDisplay;

		protected override void Awake()
		{
			CreateChildren();
			base.Awake();
		}

		private void CreateChildren()
		{
			var arrow = GetChild("arrow");
			if(arrow != null)
			{
				_pageArrow = arrow.GetComponent<ScrollPageArrow>();
			}
			var pagerDisplay = GetChild("pager");
			if(pagerDisplay != null)
			{
				_pageDisplay = pagerDisplay.GetComponent<ScrollPageDisplay>();
			}

			_viewTransform = GetChildComponent<RectTransform>("mask");
			_contentTransform = GetChildComponent<RectTransform>("content");
			// The view size is read once here; all paging arithmetic uses this cached rect.
			_viewRect = _viewTransform.rect;
		}

		public Vector2 GetViewTransform()
		{
			return new Vector2(_viewRect.width, _viewRect.height);
		}

		private void UpdateContentRect(int totalPage)
		{
			_contentRect = new Rect(_viewRect.x, _viewRect.y, _viewRect.width * totalPage, _viewRect.height);
		}

		/// <summary>
		/// The window is (totalPage - 1) view widths wide and, through CalculateOffset, holds
		/// content x inside a one-page span. Example: view width 300 at x 0, 5 pages, current page
		/// 2, direction 1: rect x = -300, content stays in [-600, -300] and positive velocity
		/// carries it to -300, page 1; direction -1 gives [-900, -600] and page 3. The home and end
		/// cases keep page 0 and the last page from going further.
		/// </summary>
		private void UpdateMoveableRect(float moveDirection)
		{
			//home
			if(_currentPage == 0 && moveDirection == 1)
			{
				_moveableRect = new Rect(_viewRect.position.x, _viewRect.position.y, _viewRect.width * (_totalPage - 1), _viewRect.height);
			}
			//end
			else if (_currentPage == _totalPage - 1 && moveDirection == -1)
			{
				_moveableRect = new Rect((-(_totalPage - 2) * _viewRect.width) + _viewRect.position.x, _viewRect.position.y, _viewRect.width * (_totalPage - 1), _viewRect.height);
			}
			//from prev to this
			else if(moveDirection == 1)
			{
				_moveableRect = new Rect(((1 - _currentPage) * _viewRect.width) + _viewRect.position.x, _viewRect.position.y, _viewRect.width * (_totalPage - 1), _viewRect.height);
			}
			//from last to this
			else if (moveDirection == -1)
			{
				_moveableRect = new Rect((-_currentPage * _viewRect.width) + _viewRect.position.x, _viewRect.position.y, _viewRect.width * (_totalPage - 1), _viewRect.height);
			}
		}
		public void OnBeginDrag(PointerEventData evtData)
		{
			//只相应鼠标左击
			if (evtData.button != PointerEventData.InputButton.Left)
			{
				return;
			}

			if (!IsActive())
				return;

			_pointerStartPosition = Vector2.zero;
			RectTransformUtility.ScreenPointToLocalPointInRectangle(
				_viewTransform, 
				evtData.position, 
				evtData.pressEventCamera, 
				out _pointerStartPosition
			);
			// Start positions let OnDrag move content by the total pointer travel since the drag
			// began rather than per event.
			_contentStartPosition = _contentTransform.anchoredPosition;
			_isDragging = true;
			UpdateContentRect();
		}

		public void OnDrag(PointerEventData evtData)
		{
			if (evtData.button != PointerEventData.InputButton.Left)
			{
				return;
			}

			if (!IsActive())
				return;

			// 计算手指拖动的position delta
			Vector2 pointerCurrentPosition;
			var valid = RectTransformUtility.ScreenPointToLocalPointInRectangle(
				_viewTransform,  
				evtData.position, 
				evtData.pressEventCamera, 
				out pointerCurrentPosition
			);

			var pointerDelta = pointerCurrentPosition.x - _pointerStartPosition.x;
			//根据手指移动距离计算元件应该移动到的position		
			
			float position = _contentStartPosition.x + pointerDelta;
			
			// CalculateOffset gets how far the content would move, so offset is the correction
			// that keeps the new position inside the window.
			var offset = CalculateOffset(position - _contentTransform.anchoredPosition.x);
			position += offset;

			//当default越界后, 减少delta值的影响
			if (offset != 0)
			{
				// After snapping to the edge, part of the overshoot is added back through
				// RubberDelta, so dragging past the edge moves the content less and less.
				position -= RubberDelta(offset, _viewRect.width);
			}
			_contentTransform.anchoredPosition = new Vector2(position, _contentTransform.anchoredPosition.y);
		}
		public void OnEndDrag(PointerEventData evtData)
		{
			if (evtData.button != PointerEventData.InputButton.Left)
			{
				return;
			}
			_isDragging = false;
			Vector2 pointerCurrentPosition;
			var valid = RectTransformUtility.ScreenPointToLocalPointInRectangle(
				_viewTransform, 
				evtData.position, 
				evtData.pressEventCamera,
				out pointerCurrentPosition
			);

			var pointerDelta = pointerCurrentPosition.x - _pointerStartPosition.x;

			//释放页面速度, 移动方向需要与拖动开始到结束的方向一致
			if (pointerDelta != 0)
			{
				// Release speed is the fixed _velocity with the drag's sign, and the window is
				// chosen for that direction; a drag ending where it began changes neither.
				_currentVelocity = _velocity * Mathf.Sign(pointerDelta);
				UpdateMoveableRect(Mathf.Sign(pointerDelta));
			}
		}

		protected void LateUpdate()
		{
			//当不处于draging状态, 且有惯性的情况, 使scrollRect产生惯性
			if (!_isDragging && _currentVelocity != 0)
			{
				var position = CalculatePosition();
				//CalculatePosition()的计算结果会带来一些误差,导致每一帧计算出来的velocity都有微小变化
				if (position != _contentTransform.anchoredPosition.x)
				{
					_contentTransform.anchoredPosition = new Vector2(position, _contentTransform.anchoredPosition.y);
				}
			}
			//如果当前不处在拖动策略, 且视图水平移动速度很低时, 计算当前页码,并派发改变事件
			if (!_isDragging && Math.Abs(_currentVelocity) <= 100)
			{
				UpdateCurrentPage();
			}

			UpdatePrevData();
		}

		private float CalculatePosition()
		{
			var delta = Time.unscaledDeltaTime;
			var offset = CalculateOffset(0);
			var position = _contentTransform.anchoredPosition.x;

			//当超出moveableRect, 缓慢归位
			if (offset != 0)
			{
				// Outside the window, SmoothDamp moves content toward the edge with _elasticity as
				// smoothing time and writes its velocity back.
				var v = _currentVelocity;
				//mathf.smoothDamp算法是把 perspective.current 转换到 perspective.current + offset 的过渡算法
				position = Mathf.SmoothDamp(
					_contentTransform.anchoredPosition.x,
					_contentTransform.anchoredPosition.x + offset,
					ref v,
					_elasticity,
					Mathf.Infinity,
					delta
				);
				_currentVelocity = v;
			}
			//保持当前速度的惯性, 减速
			else
			{
				// Otherwise speed decays by _decelerationRate per second, so 0.135 leaves 13.5%
				// after one second, and is zeroed below 1 to end the coasting.
				_currentVelocity *= Mathf.Pow(_decelerationRate, delta);

				if (Mathf.Abs(_currentVelocity) < 1)
				{
					_currentVelocity = 0;
				}

				position += _currentVelocity * delta;
			}
			return position;
		}

		private void UpdatePrevData()
		{
			_prevContentPosition = _contentTransform.anchoredPosition;
		}

		//当视图超出moveableRect后, 减少移动delta
		private float RubberDelta(float overStretching, float moveableSize)
		{
			// Maps an overshoot to a smaller distance that stays below moveableSize: overshoot 300
			// with size 300 gives (1 - 1/1.55) * 300, about 106.
			return (1 - (1 / ((Mathf.Abs(overStretching) * 0.55f / moveableSize) + 1))) * moveableSize *
				Mathf.Sign(overStretching);
		}

		private void UpdateContentRect()
		{
			_contentRect.position = _contentTransform.anchoredPosition;
		}

		//计算当前页码,并派发pageChanged事件
		private void UpdateCurrentPage()
		{
			// contentRect.x holds the position cached by the last CalculateOffset or drag start;
			// with view x 0, width 300 and content at -600, round(-2) negated gives page 2.
			var page = (int)Math.Round((_contentRect.x - _viewRect.x) / (_viewRect.width));
			page = -page;
			if (page > TotalPage)
			{
				return;
			}
			//update when current page changed.
			if (page != _currentPage)
			{
				if (_pageArrow != null)
				{
					_pageArrow.UpdateArrow(page, _totalPage);
				}
				if(_pageDisplay != null)
				{
					_pageDisplay.SetCurrentPage(page);
				}
				onCurrentPageChanged.Invoke(page);
				_currentPage = page;
			}
		}

		//计算当前内容元件位置距离移动区域的理想offset值
		//如果delta>0.表示先移动到"最左边"的值,需要考虑滚动区域右边界的值
		//如果delta<0.表示先移动到"最右边"的值,需要考虑滚动区域左边界的值
		//以实现最大化移动距离的效果
		private float CalculateOffset(float delta)
		{
			// Returns the shift that puts content, moved by delta, back inside the window: its
			// left edge not right of the window's left edge, its right edge not left of the
			// window's right edge. Shifts under 0.1 count as zero.
			UpdateContentRect();
			float offset = 0;

			float min = _contentRect.min.x;
			float max = _contentRect.max.x;

			min += delta;
			max += delta;

			if (min > _moveableRect.min.x)
			{
				offset = _moveableRect.min.x - min;
			}
			else if (max < _moveableRect.max.x)
			{
				offset = _moveableRect.max.x - max;
			}

			if (Mathf.Abs(offset) < 0.1f)
			{
				offset = 0;
			}
			
			return offset;
		}

		public void ChangePage(int page)
		{
			//不合理的值, 返回
			if (page >= _totalPage || page < 0)
			{
				return;
			}

			// An earlier target uses the direction 1 window and a later one the direction -1
			// window, both placed for the target page, so the pull-back in CalculatePosition
			// settles there; velocity 1 only has to be nonzero to start LateUpdate's movement.
			float direction = Mathf.Sign(_currentPage *1.0f - page);
			_currentVelocity = 1;
			if (direction == 1)
			{
				_moveableRect = new Rect(((1 - page) * _viewRect.width) + _viewRect.position.x, _viewRect.position.y, _viewRect.width * (_totalPage - 1), _viewRect.height);
			}
			else if (direction == -1)
			{
				_moveableRect = new Rect((-page * _viewRect.width) + _viewRect.position.x, _viewRect.position.y, _viewRect.width * (_totalPage - 1), _viewRect.height);
			}
		}
	}
}
