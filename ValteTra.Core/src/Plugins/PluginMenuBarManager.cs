/*
 * Builds the adapters that plugins use for the menu and status bars. The status adapter is created
 * in every case; the menu adapter exists only when fillMenuBar is true and a menu bar is given,
 * and otherwise MenuBar stays null. When it exists, a "Plugins" submenu is added to the bar, its
 * manager and its persisted links, and it receives the plugin items.
 */
using DevExpress.XtraBars;
using Messenger.Api.Interfaces;

namespace ValteTra.Core.Plugins
{
    public sealed class PluginMenuBarManager : IMenuBarManager
    {
        #region Ctor
        public PluginMenuBarManager(Bar menuBar, Bar statusBar, bool fillMenuBar = true)
        {
            StatusBar = new PluginMenuBar(statusBar);

            if (!fillMenuBar || menuBar is null)
            {
                return;
            }

            var barSubItemPlugins = new BarSubItem()
            {
                Id = 9000,
                Caption = "Plugins",
                Name = "barSubItemPlugins",
                Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left,
            };

            menuBar.AddItem(barSubItemPlugins);
            menuBar.Manager.Items.Add(barSubItemPlugins);
            menuBar.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(barSubItemPlugins));
            MenuBar = new PluginMenuBar(barSubItemPlugins);
        }
        #endregion

        public IMenuBar MenuBar { get; }
        public IMenuBar StatusBar { get; }
    }
}
