using System.Collections.Generic;
using System.Reflection;
using log4net;
using Messenger.Api.Interfaces.Javascript;
using ValteTra.Core.bridania.OrderEntry;
using ValteTra.Core.Common;
using ValteTra.Core.FileTypes;

namespace Fenronix.Desktop
{
    /// <summary>
    /// The page's <c>window.external</c> in the Chromium window: the order-entry script API of
    /// <see cref="OeJsMethodApi"/> (plugins, printing, card reader, scanners) without an IE
    /// WebBrowser behind it, plus the click hook the form registers.
    /// </summary>
    public class JsWindowExternalObject : OeJsMethodApi
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public JsWindowExternalObject(IDictionary<string, IObjectForScripting> plugins)
            : base(plugins,
                null,
                ApplicationParameter.Instance.InformationalVersion ?? Information.GetInformationalVersionOrDefault<JsWindowExternalObject>(),
                null,
                null,
                null,
                DlAppConfig.Load(ApplicationParameter.Instance.WorkstationId)?.ANFO_URL,
                null)
        {
        }

        /// <summary>
        /// Called by the page for each click on the document.
        /// </summary>
        public void onClick(string eventText)
        {
            Log.Debug("onClick(" + eventText + ")");
        }
    }
}
