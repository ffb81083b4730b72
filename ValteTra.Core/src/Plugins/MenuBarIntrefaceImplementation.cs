/*
 * Adapts toolbar bars to the plugin menu interfaces. PluginMenuBar creates items and adds them to
 * the holder it wraps, returning proxies through which plugins change caption, glyph, paint style
 * and alignment. Every BarItem setter skips a value equal to the current one and otherwise
 * refreshes the item.
 */
using DevExpress.XtraBars;
using Messenger.Api.Interfaces;
using System;
using System.Drawing;

namespace ValteTra.Core.Plugins
{
    internal sealed class PluginMenuBar : IMenuBar
    {
        #region Ctor
        private readonly BarLinksHolder _barLinksHolder;
        public PluginMenuBar(BarLinksHolder barLinksHolder)
        {
            _barLinksHolder = barLinksHolder;
        }
        #endregion

        #region IMenuBar (implementations)
        /// <summary>
        /// Creates an item of type T, wraps it in a proxy (SubBarItem for BarSubItem, the local
        /// BarItem otherwise) and sets the alignment through that proxy. It wires the click handler
        /// to receive the proxy rather than the raw item. With a null holder the item is created
        /// and returned but not added to any bar.
        /// </summary>
        private IBarItem AddBarItem<T>(string caption, Image glyph, Action<IBarItem, EventArgs> itemClick, BarItemAlignment alignment = BarItemAlignment.Left) where T : DevExpress.XtraBars.BarItem, new()
        {
            var barItem = new T { Caption = caption, Glyph = glyph};
            // Plain BarItem here means the wrapper class in this namespace, which takes precedence
            // over the imported toolbar type; that is why the toolbar type is written fully
            // qualified elsewhere.
            IBarItem barItemApiProxy = typeof(T) == typeof(BarSubItem) ? new SubBarItem(barItem as BarSubItem) : new BarItem(barItem);
            barItemApiProxy.Alignment = alignment;

            if (itemClick != null)
            {
                barItem.ItemClick += (o, e) => itemClick(barItemApiProxy, e);
            }

            _barLinksHolder?.AddItem(barItem, new LinkPersistInfo(barItem));

            return barItemApiProxy;
        }

        public IBarItem AddStaticItem(string caption, Image glyph, Action<IBarItem, EventArgs> itemClick, BarItemAlignment alignment = BarItemAlignment.Left)
        {
            return AddBarItem<BarStaticItem>(caption, glyph, itemClick, alignment);
        }

        public IBarItem AddButtonItem(string caption, Image glyph, Action<IBarItem, EventArgs> itemClick, BarItemAlignment alignment = BarItemAlignment.Left)
        {
            return AddBarItem<BarButtonItem>(caption, glyph, itemClick, alignment);
        }

        public ISubBarItem AddSubBarItem(string caption, Image glyph, Action<ISubBarItem, EventArgs> itemClick, BarItemAlignment alignment = BarItemAlignment.Left)
        {
            // Adapts the sub-item handler to the shared signature by casting the proxy back with
            // as.
            return AddBarItem<BarSubItem>(caption, glyph, itemClick == null ? null : new Action<IBarItem, EventArgs>((o, a) => itemClick(o as ISubBarItem, a)), alignment) as ISubBarItem;
        }
        #endregion
    }


    internal class BarItem: IBarItem
    {
        private readonly DevExpress.XtraBars.BarItem _barItem;

        public BarItem(DevExpress.XtraBars.BarItem barItem)
        {
            _barItem = barItem;
        }
       
        public string Caption
        {
            get => _barItem.Caption;
            set
            {
                if (_barItem.Caption == value) {
                    return;
                }
                _barItem.Caption = value;
                _barItem.Refresh();
            }
        }
        public Image Glyph
        {
            get => _barItem.Glyph;
            set
            {
                if (_barItem.Glyph == value) {
                    return;
                }
                _barItem.Glyph = value;
                _barItem.Refresh();
            }
        }
        /// <summary>
        /// Visible means any paint style other than Caption. Setting true returns early only when
        /// the style is already CaptionGlyph, so another glyph-showing style gets switched to
        /// CaptionGlyph.
        /// </summary>
        public bool GlyphVisible {
            get => _barItem.PaintStyle != BarItemPaintStyle.Caption;
            set 
            {
                if (value && _barItem.PaintStyle == BarItemPaintStyle.CaptionGlyph) {
                    return;
                }
                _barItem.PaintStyle = value ? BarItemPaintStyle.CaptionGlyph : BarItemPaintStyle.Caption;
                _barItem.Refresh();
            }
        }
        /// <summary>
        /// Converts by numeric value between the interface enum and the toolbar's link alignment
        /// enum, so the two enums must keep matching underlying values.
        /// </summary>
        public BarItemAlignment Alignment
        {
            get => (BarItemAlignment)_barItem.Alignment;
            set
            {
                if ((int)_barItem.Alignment == (int)value) {
                    return;
                }
                _barItem.Alignment = (DevExpress.XtraBars.BarItemLinkAlignment)value;
                _barItem.Refresh();
            }
        }
    }
}
