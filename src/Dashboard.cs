using DocNet.Properties;
using System;
using System.Windows.Forms;

namespace DocNet
{
    /// <summary>
    /// The configuration screen that DocNet.exe /config opens: edits the user settings, saves them,
    /// runs the debug merge and forces an update check.
    /// </summary>
    public partial class Dashboard : Form
    {
        public Dashboard()
        {
            InitializeComponent();
            propertyGridSettings.SelectedObject = Settings.Default;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Settings.Default.Save();
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            Run.Start(".docx", Settings.Default.bradarenFunction, Settings.Default.debuFileXML, string.Empty, true);
        }

        private void btnCheckUpdates_Click(object sender, EventArgs e)
        {
            UpdatePrg.CheckNewVersion(true);
        }
    }
}
