/*
 * Wraps a Pagination component found on the same object as an editor-facing control, whose page
 * counts, current page, layout and text styling properties read and write straight through to that
 * component. OnAwake looks up the Pagination and the font manager, wires the two sprite assets to
 * push their sprites into it, and then snapshots the page state. Because the count properties are
 * excluded from JSON, three public fields carry them: they are refreshed from the component before
 * serialization and written back after deserialization. The previous and next buttons are assigned
 * from outside, and their Interactable inspector entry is hidden at start.
 */
using System;
using Common;
using Common.Controls;
using Newtonsoft.Json;
using UICommon.Utilities;
using UnityEngine;
using Autofac;
using Attribute = Common.Attribute;
using Inspector.UI;
using UICommon.Fonts;
using UICommon.Serialize;
using OwnBuilt.UI;
using NAssetsDatabase;
using ButtonControl;


namespace PaginationControl
{
    public interface IPaginationControl
    {
        Pagination.Style Style { get; set; }
        Pagination.LayoutMode Layout { get; set; }
        int Amount { get; set; }
        int DisplayAmount { get; set; }
        int Cur { get; set; }
    }

    [DefaultValueClass]
    public class PaginationControl : Common.Controls.Control, IPaginationControl
    {
        /// <summary>
        /// Assigned by the factory after this component is added, and used in OnStart.
        /// </summary>
        [HideInInspector]
        public ButtonControl.ButtonControl BtnPre;
        [HideInInspector]
        public ButtonControl.ButtonControl BtnNxt;

        Pagination _pagination;
        IFontManager _fontManager;


        readonly AssetSprite _onSprite = new AssetSprite();
        readonly AssetSprite _offSprite = new AssetSprite();



        /// <summary>
        /// Serialized copies of Amount, DisplayAmount and Cur, which are JsonIgnore themselves;
        /// RefreshData fills them and OnDeserialized reads them back.
        /// </summary>
        public int _amount;
        public int _displayAmount;
        public int _cur;


        [JsonIgnore]
        public Pagination.CurPageChangedEvent OnCurPageChanged
        {
            get { return _pagination.OnCurPageChanged; }
            set { _pagination.OnCurPageChanged = value; }
        }
        public Pagination.Style Style
        {
            get { return _pagination.PageStyle; }
            set { _pagination.PageStyle = value; }
        }
        public Pagination.LayoutMode Layout
        {
            get { return _pagination.Layout; }
            set { _pagination.Layout = value; }
        }
        [JsonIgnore, InspectorLabel("页总数")]
        public int Amount
        {
            get { return _pagination.Amount; }
            set { _pagination.Amount = value; }
        }
        [JsonIgnore, InspectorLabel("显示页数")]
        public int DisplayAmount
        {
            get { return _pagination.DisplayAmount; }
            set { _pagination.DisplayAmount = value; }
        }
        [JsonIgnore]
        public int Cur
        {
            get { return _pagination.Cur; }
            set { _pagination.Cur = value; }
        }
        /// <summary>
        /// One-based view of the zero-based Cur for the inspector: setting 3 stores Cur 2, and Cur
        /// 0 reads as 1.
        /// </summary>
        [JsonIgnore, InspectorLabel("当前页")]
        public int DisplayCur
        {
            get { return Cur + 1; }
            set { Cur = (value - 1); }
        }


        [InspectorLabel("字体"), System.ComponentModel.DefaultValue("Arial")]
        public string Font
        {
            // Reads as "Arial" when no font is set; the setter looks the name up through the font
            // manager resolved in OnAwake, so it needs OnAwake to have run.
            get { return _pagination.Font ? _pagination.Font.name : "Arial"; }
            set { _pagination.Font = _fontManager.GetFont(value); }
        }
        [InspectorLabel("字体样式")]
        public FontStyle FontStyle
        {
            get { return _pagination.FontStyle; }
            set { _pagination.FontStyle = value; }
        }
        [InspectorLabel("字号"), System.ComponentModel.DefaultValue(8)]
        public int FontSize
        {
            get { return _pagination.FontSize; }
            set { _pagination.FontSize = value; }
        }
        [InspectorLabel("文字颜色"), UIDefaultValue(typeof(Color), 0.196078431f, 0.196078431f, 0.196078431f, 1f)]
        public Color FontColor
        {
            get { return _pagination.FontColor; }
            set { _pagination.FontColor = value; }
        }

        [InspectorLabel("选中图片")]
        public AssetSprite OnSprite => _onSprite;

        [InspectorLabel("非选中图片")]
        public AssetSprite OffSprite => _offSprite;

        public Vector2 CellSize
        {
            get { return _pagination.CellSize; }
            set { _pagination.CellSize = value; }
        }
        public float Spacing
        {
            get { return _pagination.Spacing; }
            set { _pagination.Spacing = value; }
        }


        protected override void OnAwake()
        {
            base.OnAwake();
            _pagination = this.GetComponent<Pagination>();
            _fontManager = DependencyInjection.Container.Resolve<IFontManager>();
            // The first callback copies the chosen sprite into the Pagination; the second callback
            // is left empty.
            _onSprite.SetApplyCallback(this.gameObject, () =>
            {
                _pagination.OnSprite = _onSprite.Sprite;
            }, () => {

            });
            _offSprite.SetApplyCallback(this.gameObject, () =>
            {
                _pagination.OffSprite = _offSprite.Sprite;
            }, () => { });
            // Seeds the serialized fields so they match the component from the start.
            RefreshData();
        }



        private void RefreshData()
        {
            _amount = this.Amount;
            _displayAmount = this.DisplayAmount;
            _cur = this.Cur;
        }

        public override void OnSerialize()
        {
            base.OnSerialize();
            RefreshData();
        }

        /// <summary>
        /// Restores Amount first, then DisplayAmount, then Cur, each through the Pagination setter.
        /// </summary>
        public override void OnDeserialized()
        {
            base.OnDeserialized();
            this.Amount = _amount;
            this.DisplayAmount = _displayAmount;
            this.Cur = _cur;
        }

        protected override void OnStart()
        {
            base.OnStart();

            // Hides the Interactable entry of both arrow buttons, so BtnPre and BtnNxt must
            // already be assigned by this point.
            BtnPre.HideInspectorProperty("ControlSelectable/Interactable");
            BtnNxt.HideInspectorProperty("ControlSelectable/Interactable");
        }
    }
}
