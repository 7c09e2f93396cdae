using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace CCMLaucher
{
    class Program
    {
        static void Main(string[] args)
        {
            //
            // Get the path to the location where the Launcher exe is and run the snap-in
            //
            string exeDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // The quotes keep the path one argument when the folder contains spaces, as the file
            // name itself does.
            string path = string.Concat("\"", exeDir, "\\Cim-IO IP.21 Connection Manager.msc\"");
            ProcessStartInfo startInfo = new ProcessStartInfo("mmc.exe", path);
            // Shell execute must be off for EnvironmentVariables to be passed to the child
            // process.
            startInfo.UseShellExecute = false;
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;

            // MMC.exe checks for an environment variable called
            // COMPLUS_version (not a typo) containing the name of
            // the CLR version to use. If not set, MMC.exe defaults
            // to the framework version of the binary.
            // Set it for the launch so that the snap-in runs
            // under the .NET 4.0 runtime (v4.0.30319).
            startInfo.EnvironmentVariables["COMPLUS_version"] = "v4.0.30319";

            Exception errlaunch = null;
            try
            {
                // Only a failure to start is caught; MMC errors after startup never reach this
                // dialog.
                Process.Start(startInfo);
            }
            catch (Exception exc)
            {
                errlaunch = exc;
            }

            if (errlaunch != null)
            {
                // The full argument string is shown so the exact command can be retried by hand.
                MessageBox.Show("Error launching Cim-IO IP.21 Connection Manager. " +
                    errlaunch.Message + ".\n\nLaunch command: mmc.exe " + startInfo.Arguments,
                    "Cim-IO IP.21 Connection Manager",
                     MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
