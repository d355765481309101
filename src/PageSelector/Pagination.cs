/*
 * Holds a page selector's display settings and its page state. Amount is the page count and Cur
 * the zero-based current page, which is kept within 0 to Amount-1 and reported through
 * OnCurPageChanged only when it actually changes. PaginationCreator builds a GameObject with this
 * component and LeftBtn and RightBtn children, which PaginationUtils finds by those names.
 */
using System;
using UnityEngine;

namespace OwnBuilt.UI
{
    public class Pagination : MonoBehaviour
    {
        public enum Style { Number, Dot }
        public enum LayoutMode { Horizontal, Vertical }
        public delegate void CurPageChangedEvent(int cur);

        public Style PageStyle;
        public LayoutMode Layout;
        public int DisplayAmount;
        public Font Font;
        public FontStyle FontStyle;
        public int FontSize;
        public Color FontColor;
        public Sprite OnSprite;
        public Sprite OffSprite;
        public Vector2 CellSize;
        public float Spacing;
        public CurPageChangedEvent OnCurPageChanged;

        int _amount;
        int _cur;

        public int Amount
        {
            get { return _amount; }
            set
            {
                _amount = value;
                // Re-clamps the current page against the new count through the Cur setter. For
                // example, Cur 11 with Amount set to 4 becomes 3 and raises the event.
                Cur = _cur;
            }
        }

        public int Cur
        {
            get { return _cur; }
            set
            {
                // Min is applied before Max, so with Amount 0 this is Max(0, -1) and Cur becomes 0
                // even when there are no pages.
                int cur = Math.Max(0, Math.Min(value, _amount - 1));
                if (cur == _cur)
                    return;
                _cur = cur;
                OnCurPageChanged?.Invoke(cur);
            }
        }
    }

    public class PaginationCreator
    {
        public GameObject Create()
        {
            var pagination = new GameObject("Pagination");
            pagination.AddComponent<Pagination>();
            new GameObject("LeftBtn").transform.SetParent(pagination.transform);
            new GameObject("RightBtn").transform.SetParent(pagination.transform);
            return pagination;
        }
    }

    public static class PaginationUtils
    {
        public static GameObject GetLeftBtn(GameObject pagination) => pagination.transform.Find("LeftBtn").gameObject;

        public static GameObject GetRightBtn(GameObject pagination) => pagination.transform.Find("RightBtn").gameObject;
    }
}
