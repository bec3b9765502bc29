/*
 * Exercises file handling end to end through ViewMain. Each test draws with the pen through Ui,
 * answers the modal file dialog, clicks the ribbon item and reads pixels back from the 1:1
 * preview. Files go to the temp folder under random names so that runs do not collide. The
 * recent-files test relies on the list surviving from one ViewMain instance to the next.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Logo.View;
using Xunit;

namespace Logo.Tests
{
    /// <summary>
    /// New, Open, Save, recent files and Exit, through the window's own items and dialogs.
    /// </summary>
    public class FileTests
    {
        private static string TempFile(string extension)
        {
            return Path.Combine(Path.GetTempPath(), "logo-test-" + Path.GetRandomFileName() + extension);
        }

        /// <summary>
        /// The answer has to be set up before the click, because the click shows the dialog modally
        /// and does not return until the timer-driven answer closes it.
        /// </summary>
        private static void OpenThroughDialog(ViewMain view, string path)
        {
            Ui.AnswerFileDialog(path);
            Ui.Click(view.GettsbOpen);
        }

        [Fact]
        public void SaveThenOpenGivesTheSamePixelsAndNewClears()
        {
            string path = TempFile(".bmp");
            ViewMain view = Ui.Open();
            // A pen drag from corner to corner draws a line across the whole logo, and its pixel
            // count is what the reopened file must reproduce.
            Ui.Drag(view, MouseButtons.Left, new Point(0, 0), new Point(127, 31));
            int drawn = Ui.CountOn(view);
            Ui.AnswerFileDialog(path);
            Ui.Click(view.GettsbSave);
            Assert.True(File.Exists(path));
            Assert.Equal("Logo - " + Path.GetFileName(path), view.Text);

            // New clears every pixel and drops the file name from the caption.
            Ui.Click(view.GettsbNew);
            Assert.Equal(0, Ui.CountOn(view));
            Assert.Equal("Logo", view.Text);

            OpenThroughDialog(view, path);
            Assert.Equal(drawn, Ui.CountOn(view));
            Assert.True(Ui.On(view, 64, 16));
            view.Close();
        }

        [Fact]
        public void ALargerImageOpensScaled()
        {
            string path = TempFile(".png");
            // The 256×64 source has its left half black. Opened into the 128×32 logo it is halved
            // in both directions, so x 0..63 should be on and x 64..127 off, which the probes at
            // 0, 60, 70 and 127 check.
            using (Bitmap big = new Bitmap(256, 64))
            using (Graphics g = Graphics.FromImage(big))
            {
                g.Clear(Color.White);
                g.FillRectangle(Brushes.Black, 0, 0, 128, 64);
                big.Save(path, ImageFormat.Png);
            }
            ViewMain view = Ui.Open();
            OpenThroughDialog(view, path);
            Assert.True(Ui.On(view, 0, 0) && Ui.On(view, 60, 31));
            Assert.False(Ui.On(view, 70, 0) || Ui.On(view, 127, 31));
            view.Close();
        }

        [Fact]
        public void RecentFilesOutliveTheWindowAndOpenOnAClick()
        {
            string path = TempFile(".bmp");
            ViewMain view = Ui.Open();
            Ui.Drag(view, MouseButtons.Left, new Point(3, 3));
            Ui.AnswerFileDialog(path);
            Ui.Click(view.GettmiSaveAs);
            // Closing this window and opening a new one shows that the recent list is read back
            // from storage rather than kept in the form.
            view.Close();

            view = Ui.Open();
            Control entry = view.MrufPanel.Controls.Cast<Control>().First(c => c.Text.EndsWith(Path.GetFileName(path)));
            // The newest entry is numbered 1 and shows only the file name.
            Assert.Equal("1 " + Path.GetFileName(path), entry.Text);
            // Control.OnClick is protected, so reflection raises the entry's Click as a user click
            // would.
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(entry, new object[] { System.EventArgs.Empty });
            Assert.True(Ui.On(view, 3, 3));
            Assert.Equal(1, Ui.CountOn(view));
            Assert.Equal("Logo - " + Path.GetFileName(path), view.Text);
            view.Close();
        }

        [Fact]
        public void ExitClosesTheWindow()
        {
            ViewMain view = Ui.Open();
            Ui.Click(view.GettmiExit);
            Assert.True(view.IsDisposed);
        }
    }
}
