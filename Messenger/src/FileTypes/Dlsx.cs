/*
 * Holds a settings package that is saved to and loaded from a password-encrypted XML file, and
 * applies it to the local workstation. ImportFromFile loads the file and merges its display flags,
 * image and service settings into the workstation's DlAppConfig, then saves that config. It then
 * writes the custom HTML page and adds each inbound item to InboundStorage. The inbound list lives
 * in one encoded string field, which both list properties read and write.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevExpress.XtraEditors;
using DLLanguage.Properties;
using ValteTra.Core.Common;
using ValteTra.Core.FileTypes;
using ValteTra.Core.Logging;
using ValteTra.Core.Processing;
using ValteTra.Core.Storages;
using Messenger.BackwardCompatibility;
using Messenger.Core.Security.XML;
using Messenger.UserControls;

namespace Messenger.FileTypes
{
    [Serializable]
    [XmlRoot("DLSX")]
    public class Dlsx : IDlFileType, IStorageItem
    {
        [XmlElement("IMAGE_NAME")]
        public string ImageName;
        [XmlElement("IMAGE_BINARY")]
        public string ImageBinary;
        [XmlElement("CUSTOM_HTML")]
        public string CustomHtml;
        [XmlElement("LABOR_USER")]
        public ExternalUsers LaborUser;
        [XmlElement("EXTERN_USER")]
        public ExternalUsers ExternUser;
        [XmlIgnore]
        public IEnumerable<BaseInOutboundItem> Inbounds
        {
            // Decodes the string field into an ArrayList and converts it on every read; the setter
            // converts and encodes back, so the string is the list's only storage.
            get => 
                CompatibilityToPre170.FromInboundArrayList(Object2XmlB64.Deserialize<ArrayList>(this.MB64BinInboundarray));
        set => this.MB64BinInboundarray = Object2XmlB64.Serialize(CompatibilityToPre170.ToInboundArrayList(value));
    }
        [XmlElement("m_b64_bin_inboundarray")]
        public string MB64BinInboundarray;
        [XmlElement("B64_BIN_OUTBOUNDARRAY")]
        public string B64BinOutboundarray;
        [XmlElement("IS_CLIENT")]
        public bool IsClient;
        [XmlElement("SHOW_INBOUND")]
        public bool ShowInbound;
        [XmlElement("SHOW_OUTBOUND")]
        public bool ShowOutbound;
        [XmlElement("SHOW_SENDERS")]
        public bool ShowSenders;
        [XmlElement("SHOW_NEWSENDERCONFIGURATION")]
        public bool ShowNewsenderconfiguration;
        [XmlElement("ANFO_URL")]
        public string AnfoUrl;
        [XmlElement("ANFO_USER")]
        public string AnfoUser;
        [XmlElement("ANFO_PASS")]
        public string AnfoPass;
        [XmlArray("INBOUNDARRAY_XML")]
        [XmlArrayItem("InboundArray")]
        public BaseInOutboundItem[] InboundItemListForConfigurationFile
        {
            get => Inbounds.ToArray();
            set => Inbounds = value;
        }

        public void Save(string filename, string password)
        {
            XmlCrypt.SaveEncrypted(this, filename, password);
        }

        public static Dlsx Load(string filename, string password)
        {
            return XmlCrypt.LoadDecrypted<Dlsx>(filename, password);
        }

        /// <summary>
        /// Returns false when the retried password fails, when the MASTER private key is missing or
        /// when any later step throws; work done before the failure, such as the saved config,
        /// stays.
        /// </summary>
        public static bool ImportFromFile(string filename)
        {
            string password = "SADLSX";
            DlAppConfig dlAppConfig = DlAppConfig.Load(ApplicationParameter.Instance.WorkstationId);
            Dlsx dlsx = null;
            // The built-in password is tried first; any exception opens a prompt and retries once
            // with the entered password.
            try
            {
                dlsx = Load(filename, password);
            }
            catch (Exception)
            {
                TextPrompt textPrompt = new TextPrompt(Resources.WORD_PASSWORD, true);
                textPrompt.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                if (textPrompt.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    password = textPrompt.Value;
                    try
                    {
                        dlsx = Load(filename, password);
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
            }
            try
            {
                if (dlsx.ImageName != null && dlsx.ImageName != string.Empty && dlsx.ImageBinary != string.Empty)
                {
                    var dt = DateTime.Now;
                    // Only the file name of ImageName is kept, behind the current tick count:
                    // C:\pics\logo.png becomes the startup path plus /data/ plus ticks plus
                    // _logo.png, so importing logo.png again writes a new file.
                    dlAppConfig.IMAGE = StartupPathFromRegistry.StartupPath + "/data/" + dt.Ticks + "_" + Path.GetFileName(dlsx.ImageName);
                    File.WriteAllBytes(StartupPathFromRegistry.StartupPath + "/data/" + dt.Ticks + "_" + Path.GetFileName(dlsx.ImageName), Convert.FromBase64String(dlsx.ImageBinary));
                }

                dlAppConfig.SHOW_INBOUND = dlsx.ShowInbound;
                dlAppConfig.SHOW_OUTBOUND = dlsx.ShowOutbound;
                dlAppConfig.SHOW_SENDERS = dlsx.ShowSenders;
                dlAppConfig.SHOW_NEWSENDERCONFIGURATION = dlsx.ShowNewsenderconfiguration;

                // A value only overwrites the config when the file has a non-empty one, so a
                // package without service settings keeps the current ones; the URL is trimmed.
                if(!string.IsNullOrEmpty(dlsx.AnfoUrl))
                    dlAppConfig.ANFO_URL = dlsx.AnfoUrl?.Trim() ?? "";
                if(!string.IsNullOrEmpty(dlsx.AnfoUser))
                    dlAppConfig.ANFO_USER = dlsx.AnfoUser ?? "";
                if(!string.IsNullOrEmpty(dlsx.AnfoPass))
                    dlAppConfig.ANFO_PASS = dlsx.AnfoPass ?? "";


                // Saved before the HTML page and inbounds are handled, so a failure below does not
                // undo these settings.
                dlAppConfig.Save(ApplicationParameter.Instance.WorkstationId);
                // A null or whitespace-only page leaves any existing custom.html as it is.
                if (dlsx.CustomHtml != null && dlsx.CustomHtml.Trim() != "")
                {
                    File.WriteAllText(StartupPathFromRegistry.StartupPath + "\\custom.html", dlsx.CustomHtml);
                }

                if (dlsx.Inbounds != null)
                {
                    foreach (var inboundItem in dlsx.Inbounds)
                    {
                        // A key ring in the file is replaced with the local MASTER private key; if
                        // none is found the import stops, and items added earlier in the loop
                        // remain in storage.
                        if (!string.IsNullOrEmpty(inboundItem.KeyRing))
                        {
                            var privateKey = DlAppConfig.GetPrivateKey("MASTER");
                            if (privateKey == string.Empty)
                            {
                                XtraMessageBox.Show(Resources.PRIVATE_KEY_NOTFOUND_TRY_AGAIN_OR_REINSTALL, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }

                            inboundItem.KeyRing = privateKey;
                        }

                        // A clashing name gets a suffix instead of the item being skipped: Orders
                        // becomes Orders- plus the current local time as 14 digits, year to
                        // second.
                        if (BaseInOutboundItem.CheckIfInboundNameExists(inboundItem.Name, InboundStorage.GetInstance().IbArray))
                        {
                            StringBuilder stringBuilder = new StringBuilder();
                            stringBuilder.Append(inboundItem.Name);
                            stringBuilder.AppendFormat("-{0:yyyyMMddHHmmss}", DateTime.Now);
                            inboundItem.Name = stringBuilder.ToString();
                            InboundStorage.GetInstance().AddInbound(inboundItem);
                        }
                        else
                        {
                            InboundStorage.GetInstance().AddInbound(inboundItem);
                        }
                        }
                }

                return true;
            }
            catch (Exception ex)
            {
                // Only the stack trace is logged, not the message.
                LogSingleton.Instance.Error("can't import dlsx from file:\n" + ex.StackTrace);
                return false;
            }
        }

        public string FileSuffix()
        {
            return "dlsx";
        }

        public string Suffix => "dlsx";
    }
}
