namespace ldtInspector.NSAppConfig
{
    using System.Windows.Forms;

    /// <summary>
    /// Edits AppConfig.Instance in a property grid. OK writes the settings file; Abbrechen or
    /// closing the window restores the values the dialog started with.
    /// </summary>
    public class AppConfigDlg : Form
    {
        #region Fields

        private readonly string m_TextBefore = AppConfig.Instance.ToText();

        #endregion

        #region Constructors and Destructors

        public AppConfigDlg()
        {
            Text = "Einstellungen";
            Width = 520;
            Height = 480;
            StartPosition = FormStartPosition.CenterParent;

            Button buttonOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            Button buttonCancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            Panel panelButtons = new Panel { Dock = DockStyle.Bottom, Height = 30, Padding = new Padding(3) };
            panelButtons.Controls.Add(buttonOk);
            panelButtons.Controls.Add(buttonCancel);

            Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = AppConfig.Instance });
            Controls.Add(panelButtons);
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
        }

        #endregion

        #region Methods

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                AppConfig.Instance.safeToFile();
            }
            else
            {
                AppConfig.Instance.FromText(m_TextBefore);
            }

            base.OnFormClosed(e);
        }

        #endregion
    }
}
