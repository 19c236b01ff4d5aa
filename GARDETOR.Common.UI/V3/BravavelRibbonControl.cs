/*
 * Builds the ribbon through a chain of helpers: AddPage creates a page, AddGroup puts a group on
 * it, and the Add methods place sub-menus, buttons, check items and embedded check editors into a
 * group. Each helper returns the object it created so the caller can keep wiring it.
 * SetPlanningConfig removes the application button and quick access toolbar. Item ids come from
 * the bar manager's id counter, except in AddAdvancedButtonToRibbonControl, which uses the group's
 * link count. Images are accepted either as a raster Image or as an SvgImage.
 */
namespace GARDETOR.Common.UI.V3
{
    using System.ComponentModel;
    using System.Drawing;
    using System;

    using DevExpress.Utils;
    using DevExpress.Utils.Svg;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;

    public class BravavelRibbonControl : RibbonControl
    {
        private System.ComponentModel.IContainer components;

        public BravavelRibbonControl()
        {
            this.InitializeComponent();
        }

        public BravavelRibbonControl(System.ComponentModel.IContainer container)
        {
            container.Add(this);

            this.InitializeComponent();
        }

        /// <summary>
        /// Hides the application button and the quick access toolbar and centres items vertically;
        /// it only changes flags, so it can run before or after pages are added.
        /// </summary>
        public void SetPlanningConfig()
        {
            this.ShowApplicationButton = DefaultBoolean.False;
            this.ItemsVertAlign = VertAlignment.Center;
            this.ToolbarLocation = RibbonQuickAccessToolbarLocation.Hidden;
        }

        public DevExpress.XtraBars.Ribbon.RibbonPage AddPage(string pageName)
        {
            DevExpress.XtraBars.Ribbon.RibbonPage rp = new DevExpress.XtraBars.Ribbon.RibbonPage(pageName);
            Pages.Add(rp);
            return rp;
        }

        /// <summary>
        /// Text clipping is turned off so long group captions are not cut short.
        /// </summary>
        public DevExpress.XtraBars.Ribbon.RibbonPageGroup AddGroup(String groupName, DevExpress.XtraBars.Ribbon.RibbonPage pageName)
        {
            DevExpress.XtraBars.Ribbon.RibbonPageGroup rpg1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup(groupName);
            pageName.Groups.Add(rpg1);
            rpg1.AllowTextClipping = false;
            return rpg1;
        }

        /// <summary>
        /// The sub-item belongs to the passed BarManager rather than to this ribbon's manager; the
        /// caption-and-glyph paint style is set only when an image is given.
        /// </summary>
        public BarSubItem AddButton(DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup, BarManager barMenu, String libelle, Image image = null)
        {
            BarSubItem libBarre = new BarSubItem(barMenu, libelle);
            if (image != null)
            {
                libBarre.ImageOptions.Image = image;
                libBarre.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            }
            ribbonPageGroup.ItemLinks.Add(libBarre);

            return libBarre;
        }

        /// <summary>
        /// Wraps a check editor in a bar edit item so the ribbon shows a checkbox bound to a bool
        /// value; an empty or null hint falls back to the caption.
        /// </summary>
        public BarEditItem AddAdvancedBarCheckEdit(DevExpress.XtraBars.Ribbon.RibbonPageGroup pRibbonPageGroup, String caption, String hint, DevExpress.XtraBars.Ribbon.RibbonItemStyles ribbonItemStyles, EventHandler clickEvent, bool defaultState)
        {
            DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit pRepositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            pRepositoryItemCheckEdit.AutoHeight = false;
            pRepositoryItemCheckEdit.ContentAlignment = DevExpress.Utils.HorzAlignment.Near;
            pRepositoryItemCheckEdit.CheckBoxOptions.Style = DevExpress.XtraEditors.Controls.CheckBoxStyle.SvgCheckBox1;

            DevExpress.XtraBars.BarEditItem pBarRessource = new DevExpress.XtraBars.BarEditItem();
            pBarRessource.Edit = pRepositoryItemCheckEdit;
            pBarRessource.Caption = caption;
            pBarRessource.Hint = string.IsNullOrEmpty(hint) ? caption : hint;
            pBarRessource.Id = Manager.GetNewItemId();
            // The edit value, not the editor, carries the initial checked state.
            pBarRessource.EditValue = defaultState;
            pBarRessource.RibbonStyle = ribbonItemStyles;
            // Removing and then adding the same wrapped delegate leaves clickEvent attached once;
            // clickEvent must not be null because its Invoke method is taken here.
            pRepositoryItemCheckEdit.CheckedChanged -= new System.EventHandler(clickEvent.Invoke);
            pRepositoryItemCheckEdit.CheckedChanged += new System.EventHandler(clickEvent.Invoke);
            pRibbonPageGroup.ItemLinks.Add(pBarRessource);
            return pBarRessource;
        }

        /// <summary>
        /// A null itemIndex appends the button; a value inserts it at that position, which is how
        /// RefreshAdvancedButtonInRibbonControl puts a rebuilt button back in place.
        /// </summary>
        public BarButtonItem AddAdvancedButtonToRibbonControl(DevExpress.XtraBars.Ribbon.RibbonPageGroup pageGroup, int? itemIndex, String caption, String hint, DevExpress.XtraBars.Ribbon.RibbonItemStyles ribbonItemStyles, BarButtonStyle barButtonStyle, ItemClickEventHandler clickEvent, bool enable, object image = null)
        {
            BarButtonItem libBarre = new BarButtonItem()
            {
                Caption = caption,
                RibbonStyle = ribbonItemStyles,
                ButtonStyle = barButtonStyle
            };
            libBarre.Hint = hint;
            // The id is the group's current link count, so a group already holding 3 links gives
            // id 3, independent of other groups.
            libBarre.Id = pageGroup.ItemLinks.Count;
            if (clickEvent != null)
            {
                libBarre.ItemClick += new ItemClickEventHandler(clickEvent.Invoke);
            }
            libBarre.Enabled = enable;

            // An image of neither type sets no glyph but still switches the paint style.
            if (image != null)
            {
                if (image is Image)
                {
                    libBarre.ImageOptions.Image = image as Image;
                }
                else if (image is SvgImage)
                {
                    libBarre.ImageOptions.SvgImage = image as SvgImage;
                }
                libBarre.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            }

            if (itemIndex.HasValue)
            {
                pageGroup.ItemLinks.Insert(itemIndex.Value, libBarre);
            }
            else
            {
                pageGroup.ItemLinks.Add(libBarre);
            }

            return libBarre;
        }

        /// <summary>
        /// Replaces the link at itemIndex with a freshly built button at the same position: with 5
        /// links and itemIndex 2, the third link is removed and the new button inserted at index 2,
        /// leaving 5. An empty group returns null and adds nothing, and itemIndex must lie within
        /// the existing links.
        /// </summary>
        public BarButtonItem RefreshAdvancedButtonInRibbonControl(DevExpress.XtraBars.Ribbon.RibbonPageGroup pageGroup, int itemIndex, String caption, String hint, DevExpress.XtraBars.Ribbon.RibbonItemStyles ribbonItemStyles, BarButtonStyle barButtonStyle, ItemClickEventHandler clickEvent, bool enable, object image = null)
        {
            if (pageGroup.ItemLinks.Count > 0)
            {
                pageGroup.ItemLinks.RemoveAt(itemIndex);
                return AddAdvancedButtonToRibbonControl(pageGroup, itemIndex, caption, hint, ribbonItemStyles, barButtonStyle, clickEvent, enable, image);
            }
            else return null;
        }

        /// <summary>
        /// CreateCheckItem registers the item in the ribbon's item collection before it is linked
        /// into the group; clickEvent is required here, since it is dereferenced without a null
        /// check.
        /// </summary>
        public BarCheckItem AddBarCheckItem(DevExpress.XtraBars.Ribbon.RibbonPageGroup pageGroup, String caption, String hint, DevExpress.XtraBars.Ribbon.RibbonItemStyles ribbonItemStyles, ItemClickEventHandler clickEvent, bool defaultState, object image = null)
        {
            BarCheckItem item = Items.CreateCheckItem(caption, defaultState);
            item.Hint = string.IsNullOrEmpty(hint) ? caption : hint;
            item.Id = Manager.GetNewItemId();
            item.ItemClick += new ItemClickEventHandler(clickEvent.Invoke);
            item.RibbonStyle = ribbonItemStyles;

            if (image != null)
            {
                if (image is Image)
                {
                    item.ImageOptions.Image = image as Image;
                }
                else if (image is SvgImage)
                {
                    item.ImageOptions.SvgImage = image as SvgImage;
                }
                item.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            }

            pageGroup.ItemLinks.Add(item);
            return item;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
