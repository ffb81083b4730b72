namespace ldtInspector
{
    using System.Windows.Forms;
    using ldtInspector.NSAppConfig;
    using LdtUserControls;

    /// <summary>
    /// Window of the LDT inspector: UcOverview fills it, with its file selection, menu and grids.
    /// </summary>
    public class MainForm : Form
    {
        public MainForm(string ldtFilePath)
        {
            Text = "LDT-Inspector";
            Size = new System.Drawing.Size(1000, 720);
            if (!AppConfig.Instance.MainFormSize.IsEmpty)
            {
                StartPosition = FormStartPosition.Manual;
                Location = AppConfig.Instance.MainFormLocation;
                Size = AppConfig.Instance.MainFormSize;
            }

            UcOverview overview = new UcOverview { Dock = DockStyle.Fill };
            Controls.Add(overview);
            overview.SetFilePath(ldtFilePath);
        }
    }
}
