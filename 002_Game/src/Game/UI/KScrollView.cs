/*
 * Gathers the "mask", "content", "hScrollbar" and "vScrollbar" children at Awake and exposes them,
 * with the Mask and ScrollRect components taken from the mask object.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using Math = System.Math;

namespace Game.UI
{
	public class KScrollView : KContainer
	{
		private GameObject _maskGo;
		public UnityEngine.UI.Mask Mask { get { return _mask; } }
		private UnityEngine.UI.Mask _mask;

		public GameObject Content { get { return _contentGo; } }
		private GameObject _contentGo;

		public UnityEngine.UI.ScrollRect ScrollRect { get { return _scrollRect; } }
		private UnityEngine.UI.ScrollRect _scrollRect;

		public GameObject HScrollbar { get { return _hScrollbarGo; } }
		private GameObject _hScrollbarGo;
		public GameObject VScrollbar { get { return _vScrollbarGo; } }
		private GameObject _vScrollbarGo;

		protected override void Awake()
		{
			CreateChildren();
		}

		private void CreateChildren()
		{
			_maskGo = GetChild("mask");
			_mask = _maskGo.GetComponent<UnityEngine.UI.Mask>();
			_scrollRect = _maskGo.GetComponent<UnityEngine.UI.ScrollRect>();

			_hScrollbarGo = GetChild("hScrollbar");
			_vScrollbarGo = GetChild("vScrollbar");
			_contentGo = GetChild("content");
		}

		/// <summary>
		/// Assigns the content child's RectTransform as the ScrollRect's content, which Awake does
		/// not do.
		/// </summary>
		public void RefreshContent()
		{
			_scrollRect.content = _contentGo.GetComponent<RectTransform>();
		}
	}
}
