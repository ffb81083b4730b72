/*
 * Adapts a DevExpress BarSubItem to the plugin API ISubBarItem. Each Add method creates a
 * DevExpress item of the requested type, wraps it in an API proxy, sets its alignment, sends its
 * click to the caller's callback with the proxy as sender, and adds it under this submenu. A
 * nested submenu is wrapped as another SubBarItem so it can take items of its own.
 */
using System;
using DevExpress.XtraBars;
using Messenger.Api.Interfaces;

namespace ValteTra.Core.Plugins
{
    internal sealed class SubBarItem : BarItem, ISubBarItem
    {
        private readonly BarSubItem _barSubItem;
        public SubBarItem(BarSubItem subItem) : base(subItem)
        {
            _barSubItem = subItem;
        }
        
        private IBarItem AddBarItem<T>(string caption, System.Drawing.Image glyph, Action<IBarItem, EventArgs> itemClick, BarItemAlignment alignment = BarItemAlignment.Right) where T : DevExpress.XtraBars.BarItem, new()
        {
            var barItem = new T
            {
                Caption = caption,
                Glyph = glyph
            };

            IBarItem barItemApiProxy;

            // Only the exact BarSubItem type gets the SubBarItem proxy; every other type is
            // wrapped as BarItem.
            if (typeof(T) == typeof(BarSubItem))
            {
                barItemApiProxy = new SubBarItem(barItem as BarSubItem);
            }
            else
            {
                barItemApiProxy = new BarItem(barItem);

            }
            barItemApiProxy.Alignment = alignment;

            if (itemClick != null)
            {
                // The closure passes the proxy, not the DevExpress sender, so callbacks only see
                // API objects.
                barItem.ItemClick += (o,e) =>
                {
                    itemClick(barItemApiProxy, e);
                };
            }

            // With a null submenu, the item is still created and returned but not attached.
            _barSubItem?.AddItem(barItem);

            return barItemApiProxy;
        }

        public IBarItem AddStaticItem(string caption, System.Drawing.Image glyph, Action<IBarItem, EventArgs> itemClick, BarItemAlignment alignment = BarItemAlignment.Right)
        {
            return AddBarItem<BarStaticItem>(caption, glyph, itemClick, alignment);
        }

        public IBarItem AddButtonItem(string caption, System.Drawing.Image glyph, Action<IBarItem, EventArgs> itemClick, BarItemAlignment alignment = BarItemAlignment.Right)
        {
            return AddBarItem<BarButtonItem>(caption, glyph, itemClick, alignment);
        }

        public ISubBarItem AddSubBarItem(string caption, System.Drawing.Image glyph, Action<ISubBarItem, EventArgs> itemClick, BarItemAlignment alignment = BarItemAlignment.Right)
        {
            // The IBarItem sender is cast back to ISubBarItem, which holds because T = BarSubItem
            // makes the proxy a SubBarItem.
            return AddBarItem<BarSubItem>(caption, glyph, itemClick == null ? (Action<IBarItem, EventArgs>) null : (s, e) =>
            {
                itemClick((ISubBarItem) s, e);
            }, alignment) as ISubBarItem;
        }
    }
}
