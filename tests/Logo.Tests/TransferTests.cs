/*
 * Sends the drawn logo over port USB0 and reads the outcome from console output and the transfer
 * label, then runs LogoView.exe under mono to check its exit codes. Transfer sets the port and
 * passcode fields on the ribbon, clicks Transfer and returns what was written to the console
 * during the click.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Logo.View;
using Xunit;

namespace Logo.Tests
{
    /// <summary>
    /// Sending the logo to the panel stand-in, from the ribbon and from the command line.
    /// </summary>
    public class TransferTests
    {
        private static string Transfer(ViewMain view, string port, string passcode)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            // Redirecting the console captures the TX and PANEL lines, and finally restores it
            // even when the click throws.
            Console.SetOut(output);
            try
            {
                view.ComPortEditItem.EditValue = port;
                view.GettmiPasscode.EditValue = passcode;
                Ui.Click(view.GettsbTransfer);
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        [Fact]
        public void TheDrawnLogoReachesThePanel()
        {
            ViewMain view = Ui.Open();
            // Four pixels at the start of row 0 and one at the end of row 31 make the first
            // printed row four # and 124 dots, and the last row end in #.
            Ui.Drag(view, MouseButtons.Left, new Point(0, 0), new Point(3, 0));
            Ui.Drag(view, MouseButtons.Left, new Point(127, 31));
            // The transfer runs twice to show that a second transfer from the same window also
            // succeeds.
            for (int run = 0; run < 2; run++)
            {
                string output = Transfer(view, "USB0", "1234");
                Assert.Contains("PANEL: logo received", output);
                Assert.Contains("####" + new string('.', 124) + Environment.NewLine, output);
                Assert.Contains(new string('.', 127) + "#", output);
                Assert.Equal("Logo transferred", view.GetlblTransfer.Caption);
            }
            view.Close();
        }

        [Fact]
        public void AWrongPasscodeFailsAndAnEmptyOneSendsNothing()
        {
            ViewMain view = Ui.Open();
            string output = Transfer(view, "USB0", "4321");
            Assert.DoesNotContain("PANEL:", output);
            Assert.Contains("wrong passcode", view.GetlblTransfer.Caption);

            // With an empty passcode or port, no TX line is written, so nothing was sent, and the
            // label names the missing field.
            output = Transfer(view, "USB0", "");
            Assert.DoesNotContain("TX:", output);
            Assert.Contains("passcode", view.GetlblTransfer.Caption);
            output = Transfer(view, "", "1234");
            Assert.DoesNotContain("TX:", output);
            Assert.Contains("port", view.GetlblTransfer.Caption);
            view.Close();
        }

        private static int RunExe(params string[] args)
        {
            // The program runs from the test's base directory under mono, taking the image path,
            // port and passcode as arguments.
            ProcessStartInfo start = new ProcessStartInfo("mono", "LogoView.exe " + string.Join(" ", args));
            start.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            using (Process process = Process.Start(start))
            {
                // Reading standard output to its end before WaitForExit keeps the child process
                // from blocking on a full output pipe.
                process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        [Fact]
        public void TheCommandLineExitsWithTheOutcome()
        {
            string path = Path.Combine(Path.GetTempPath(), "logo-test-cli.bmp");
            using (Bitmap bmp = new Bitmap(128, 32))
            {
                bmp.Save(path);
            }
            // Exit code 0 means a completed transfer, 1 a missing image file and 2 a wrong
            // passcode.
            Assert.Equal(0, RunExe(path, "USB0", "1234"));
            Assert.Equal(1, RunExe(path + ".missing", "USB0", "1234"));
            Assert.Equal(2, RunExe(path, "USB0", "9999"));
        }
    }
}
