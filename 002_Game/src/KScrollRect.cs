/*
 * ScrollRect that shows its vertical scrollbar only during a drag, activating it before the base
 * drag handling and hiding it afterwards.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class KScrollRect : ScrollRect
{
	public override void OnBeginDrag(PointerEventData eventData)
	{
		//拖动时显示垂直滚动条
		verticalScrollbar.gameObject.SetActive(true);
		base.OnBeginDrag(eventData);
	}

	public override void OnEndDrag(PointerEventData eventData)
	{
		base.OnEndDrag(eventData);
		//拖动结束后隐藏垂直滚动条
		verticalScrollbar.gameObject.SetActive(false);
	}
}
