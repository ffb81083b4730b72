/*
 * Moves the HTTP proxy settings from the executable's .config file into the per-workstation
 * DlAppConfig. It loads DlAppConfig and replaces null string fields with empty strings. It then
 * copies the address, port, username and password from the file's setting elements and saves
 * DlAppConfig. Finally it writes the changed XML back and reloads Settings.Default so the values
 * in memory match the file. The address in the file is replaced with the sentinel "---unused---",
 * which both the update and the condition check to recognise an address that was already moved.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using ValteTra.Core.Common;
using ValteTra.Core.FileTypes;
using Messenger.Properties;


namespace Messenger.UpdateScripts
{
    public class UpdateProxySettingsToDlAppConfig : AUpdateScript
    {
        protected override bool ExecuteUpdate()
        {
            var dlAppConfig = DlAppConfig.Load(ApplicationParameter.Instance.WorkstationId);

            //set default values if DlAppConfig is not inizialized
            if (dlAppConfig.HTTP_PROXY_ADDRESS == null)
                dlAppConfig.HTTP_PROXY_ADDRESS = "";
            if (dlAppConfig.HTTP_PROXY_USERNAME == null)
                dlAppConfig.HTTP_PROXY_USERNAME = "";
            if (dlAppConfig.HTTP_PROXY_PASSWORD == null)
                dlAppConfig.HTTP_PROXY_PASSWORD = "";

            //Load ValteTra.exe.config

            var doc = new XmlDocument();
            // The config file sits next to the executable and has ".config" appended to its full
            // name.
            doc.Load(Application.ExecutablePath + ".config");

            var settingNodes = doc.GetElementsByTagName("setting");

            foreach (XmlNode node in settingNodes)
            {
                // The null-conditional only covers a missing Attributes collection; a setting
                // without a name attribute makes InnerText throw.
                switch (node.Attributes?["name"].InnerText)
                {
                    case "HTTP_PROXY_ADDRESS":
                        // The address is copied only once; after that the sentinel makes later
                        // runs keep the value already in DlAppConfig.
                        if (node.ChildNodes[0].InnerText != "---unused---")
                        {
                            dlAppConfig.HTTP_PROXY_ADDRESS = node.ChildNodes[0].InnerText;
                            node.ChildNodes[0].InnerText = "---unused---";
                        }

                        break;


                    case "HTTP_PROXY_PORT":
                        // An empty port becomes 0; text that is not a number makes Int32.Parse
                        // throw FormatException before anything is saved.
                        if (node.ChildNodes[0].InnerText != "")
                        {
                            dlAppConfig.HTTP_PROXY_PORT = Int32.Parse(node.ChildNodes[0].InnerText);
                        }
                        else 
                        {
                            dlAppConfig.HTTP_PROXY_PORT = 0;
                        }
                        break;

                    case "HTTP_PROXY_USERNAME":
                        // Username and password are copied on every run, even when empty, and they
                        // overwrite the DlAppConfig values; they are not replaced with the
                        // sentinel.
                        dlAppConfig.HTTP_PROXY_USERNAME = node.ChildNodes[0].InnerText;
                        break;

                    case "HTTP_PROXY_PASSWORD":
                        dlAppConfig.HTTP_PROXY_PASSWORD = node.ChildNodes[0].InnerText;
                        break;
                }
            }

            //Save settings to db
            dlAppConfig.Save(ApplicationParameter.Instance.WorkstationId);

            // The file is saved after DlAppConfig, so the sentinel is written only after the
            // database save has returned.
            doc.Save(Application.ExecutablePath + ".config");
            Settings.Default.Reload();

            return true;
        }

        public override bool UpdateConditions()
        {
            return ProxySettingsFoundInConfigurationFile();
        }

        private bool ProxySettingsFoundInConfigurationFile()
        {
            var doc = new XmlDocument();
            doc.Load(Application.ExecutablePath + ".config");

            var foundIt = doc.GetElementsByTagName("setting")
                .Cast<XmlNode>()
                .Any(node => node.Attributes?["name"].InnerText == "HTTP_PROXY_ADDRESS" &&
                             node.ChildNodes[0].InnerText != "---unused---");

            if (foundIt)
                return true;

            // Also runs when DlAppConfig has a null address, username or password, so the
            // empty-string defaults get saved even when the file holds no new address.
            var dlAppConfig = DlAppConfig.Load(ApplicationParameter.Instance.WorkstationId);
            return dlAppConfig.HTTP_PROXY_ADDRESS == null
                   || dlAppConfig.HTTP_PROXY_USERNAME == null
                   || dlAppConfig.HTTP_PROXY_PASSWORD == null;
        }

        public override string GetScriptDescription()
        {
            return "Proxy Einstellungen in Datenbank importieren";
        }
    }
}
