/*
 * Tests the two once-a-day jobs: the purge of old generated files when a merge starts, and the
 * update check. Each job keeps a marker file in the working directory. The tests backdate that
 * marker to yesterday to make the next run due, then read it back or watch the output to see
 * whether the job ran.
 */
using System;
using System.IO;
using Xunit;

namespace DocNet.Tests
{
    public class DailyChecksTests
    {
        /// <summary>
        /// Writes the marker with yesterday's midnight in ticks, so the next check is due. After a
        /// due run, the test expects the marker to hold today's midnight in ticks.
        /// </summary>
        static void MarkLastCheckYesterday(string marker)
        {
            File.WriteAllText(marker, $"<DataCheck>{DateTime.Now.Date.AddDays(-1).Ticks}</DataCheck>");
        }

        [Fact]
        public void A_merge_start_purges_files_unused_for_more_than_dayToDelFiles_days_once_a_day()
        {
            var dir = Workspace.Create();
            var old = Path.Combine(dir, "GeneratedFiles/old.docx");
            var recent = Path.Combine(dir, "GeneratedFiles/recent.docx");
            File.WriteAllText(old, "old");
            File.WriteAllText(recent, "recent");
            // One file is backdated past the purge limit and the other stays just inside it, so a
            // single run shows both sides of the rule.
            File.SetLastAccessTime(old, DateTime.Now.AddDays(-31));
            File.SetLastAccessTime(recent, DateTime.Now.AddDays(-29));

            // The first start of all only writes the marker.
            Workspace.StartDocNet(dir, "WNCZTEST", "WNCZTEST", "IT");
            Assert.True(File.Exists(old));

            MarkLastCheckYesterday(Path.Combine(dir, "deleteCheckData.xml"));
            // Yesterday's marker makes this start due: it must delete the old file, keep the
            // recent one and move the marker to today.
            Workspace.StartDocNet(dir, "WNCZTEST", "WNCZTEST", "IT");
            Assert.False(File.Exists(old));
            Assert.True(File.Exists(recent));
            Assert.Contains(DateTime.Now.Date.Ticks.ToString(), File.ReadAllText(Path.Combine(dir, "deleteCheckData.xml")));
        }

        [Fact]
        public void The_update_check_runs_once_a_calendar_day()
        {
            // The returned directory is not used, but Create still matters because the marker path
            // below is relative to the working directory it sets.
            Workspace.Create();

            // The first check of all only writes the marker.
            Assert.Equal(string.Empty, Workspace.Printed(() => UpdatePrg.CheckNewVersion()));

            MarkLastCheckYesterday("updateCheckData.xml");
            Assert.Contains("Update check started", Workspace.Printed(() => UpdatePrg.CheckNewVersion()));

            // The marker now holds today, so a third call on the same day prints nothing.
            Assert.Equal(string.Empty, Workspace.Printed(() => UpdatePrg.CheckNewVersion()));
        }
    }
}
