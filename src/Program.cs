/*
 * Entry point for the program. It first carries user settings forward and makes sure the output
 * folder exists. It then either opens the configuration dashboard or runs one document merge from
 * three command-line arguments, after the daily update check and the daily purge of old output.
 */
using DocNet.Properties;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Schema;

namespace DocNet
{
    static class Program
    {
        /// <summary>
        /// Questo è il punto di ingresso principale per l'applicazione.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {

            // UpgradeRequired defaults to true, so it is true whenever a fresh user settings file
            // is in use. Upgrade then copies values from an earlier installed version, and the
            // flag is saved as false.
            if (Settings.Default.UpgradeRequired)
            {
                Settings.Default.Upgrade();
                Settings.Default.UpgradeRequired = false;
                Settings.Default.Save();
            }

            string ext = ".docx";
            string pathGeneratedFiles = Properties.Settings.Default.pathGeneratedFiles;
            // The folder is created before either branch, because the purge lists this folder and
            // the merge handlers save into it.
            if (!Directory.Exists(pathGeneratedFiles))
            {
                Directory.CreateDirectory(pathGeneratedFiles);
            }

            // The test ignores case and searches the whole command line.
            if (System.Environment.CommandLine.ToLower().Contains("/config"))
                Application.Run(new Dashboard());
            else
            {
                if (Utility.CheckConn())
                {
                    UpdatePrg.CheckNewVersion();
                }

                DeleteGenFiles.Check();

                // At least three arguments are required: function name, XML file name and culture
                // code. With fewer, this line throws.
                var bradarenFunction = args[0].Replace("\\", string.Empty);
                var pathFileXML = args[1].Replace("\\", string.Empty);
                var cultureInfo = args[2].Replace("\\", string.Empty);


                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Run.Start(ext, bradarenFunction, pathFileXML, cultureInfo);

            }
        }
    }
}
