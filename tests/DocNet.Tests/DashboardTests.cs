/*
 * Drives the configuration form through its controls, found by name, the way a user would. It
 * changes one setting through the grid, saves it and reloads it to prove it persisted. It then
 * presses Test and Check updates. The finally block puts the setting back and saves again, so the
 * stored user settings end up as they started.
 */
using DocNet.Properties;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DocNet.Tests
{
    public class DashboardTests
    {
        [Fact]
        public void The_screen_edits_and_saves_the_settings_runs_the_debug_merge_and_forces_an_update_check()
        {
            Workspace.Create();
            int days = Settings.Default.dayToDelFiles;
            using (var dashboard = new Dashboard())
            {
                dashboard.Show();
                // Finds a button of the bottom panel by its caption.
                Button Button(string text) => dashboard.Controls.Find("panelButtons", true)[0].Controls.Cast<Button>().Single(b => b.Text == text);
                var grid = (PropertyGrid)dashboard.Controls.Find("propertyGridSettings", true)[0];
                try
                {
                    ((Settings)grid.SelectedObject).dayToDelFiles = days + 1;
                    Button("Save").PerformClick();
                    // Reload rereads the stored settings, so the check below fails unless Save
                    // really wrote the new value.
                    Settings.Default.Reload();
                    Assert.Equal(days + 1, Settings.Default.dayToDelFiles);

                    // The debug merge runs with the function and XML name from the settings. It
                    // must show no message box and must produce the WNCZTEST document.
                    Assert.Equal(string.Empty, Workspace.Messages(() => Button("Test").PerformClick()));
                    Assert.True(File.Exists($"GeneratedFiles/Rossi Tessuti-{Workspace.Today}.docx"));

                    Assert.Contains("Update check started", Workspace.Printed(() => Button("Check updates").PerformClick()));
                }
                finally
                {
                    Settings.Default.dayToDelFiles = days;
                    Settings.Default.Save();
                }
            }
        }
    }
}
