/*
 * Drives a fresh ViewMain in each test through Ui. Tools are chosen by clicking their ribbon
 * buttons, used with left or right drags in logo pixels, and checked by reading the 1:1 preview.
 * The text tool test also reads settings back through RegistryServices under LogoTests.
 * UseTextTool answers the modal text dialog from a timer that is set up before the click that
 * opens it.
 */
using System.Drawing;
using System.Windows.Forms;
using Logo.FormFactory;
using Logo.Services;
using Logo.View;
using Xunit;

namespace Logo.Tests
{
    /// <summary>
    /// The main window started as the program starts it: its ribbon, the text tool, and the
    /// drawing tools and edit commands, read back from the 1:1 preview.
    /// </summary>
    public class ViewMainTests
    {
        private static readonly MouseButtons L = MouseButtons.Left;
        private static readonly MouseButtons R = MouseButtons.Right;

        /// <summary>
        /// Shorthand for points in logo pixels.
        /// </summary>
        private static Point P(int x, int y)
        {
            return new Point(x, y);
        }

        [Fact]
        public void StartsCaptionedWithABlankLogo()
        {
            ViewMain view = Ui.Open();
            Assert.Equal("New", view.GettsbNew.Caption);
            Assert.Equal("Transfer", view.GettsbTransfer.Caption);
            Assert.Equal("Flip Horizontal", view.GettsbFlipHorizontal.Caption);
            Assert.True(view.GettsbPen.Down);
            Assert.True(view.GetbbiBGScheme.Down);
            // The preview holds the 128×32 logo, and the zoomed canvas shows it five times larger,
            // at 640×160.
            Assert.Equal(new Size(128, 32), ((Bitmap)view.GetpicActual.EditValue).Size);
            Assert.Equal(new Size(640, 160), view.GetpicZoomed.Image.Size);
            Assert.Equal(0, Ui.CountOn(view));
            view.Close();
        }

        /// <summary>
        /// Opens the text tool with a click on the logo and lets the action answer it.
        /// </summary>
        private static void UseTextTool(ViewMain view, Point at, System.Action<ViewTextTool> action)
        {
            // The handler has to be set up first, because the tool click opens ViewTextTool
            // modally and returns only once the action has closed it.
            Ui.WhenShown(form => form is ViewTextTool, form => action((ViewTextTool)form));
            Ui.Tool(view, view.GettsbText, L, at);
        }

        [Fact]
        public void TextToolOkSavesTheFontAndCancelSavesNothing()
        {
            // The settings written on OK are read back through a RegistryServices for "LogoTests".
            RegistryServices registry = new RegistryServices("LogoTests");
            ViewMain view = Ui.Open();
            UseTextTool(view, P(1, 1), tool =>
            {
                tool.GetTextbox.Text = "  Hi ";
                tool.GetFontDropDown.EditValue = "DejaVu Serif";
                tool.GetFontSizeDropDown.Text = "12";
                tool.GetBoldCheckBox.Checked = true;
                tool.GetOkButton.PerformClick();
            });
            Assert.Equal("DejaVu Serif", registry.GetValue("TextToolFontName"));
            Assert.Equal("12", registry.GetValue("TextToolFontSize"));
            // Bold alone is stored as 1, the numeric value of FontStyle.Bold.
            Assert.Equal("1", registry.GetValue("TextToolFontStyle"));
            // More than ten pixels on shows that the text was drawn onto the logo.
            Assert.True(Ui.CountOn(view) > 10);

            string size = null;
            bool bold = false;
            string text = null;
            UseTextTool(view, P(60, 1), tool =>
            {
                size = tool.GetFontSizeDropDown.Text;
                bold = tool.GetBoldCheckBox.Checked;
                text = tool.GetTextbox.Text;
                tool.GetFontSizeDropDown.Text = "20";
                tool.GetCancelButton.PerformClick();
            });
            Assert.Equal("12", size);
            Assert.True(bold);
            // The dialog reopens with the saved size and bold setting, and with the last text
            // trimmed of its spaces.
            Assert.Equal("Hi", text);
            // Cancel leaves the stored size at 12 although 20 was typed.
            Assert.Equal("12", registry.GetValue("TextToolFontSize"));
            view.Close();
        }

        [Fact]
        public void PenDrawsWithLeftAndErasesWithRight()
        {
            ViewMain view = Ui.Open();
            Ui.Drag(view, L, P(0, 0), P(5, 0));
            // The right drag over 2..3 turns those two pixels off, leaving 0, 1, 4 and 5 of the
            // six drawn.
            Ui.Drag(view, R, P(2, 0), P(3, 0));
            Assert.True(Ui.On(view, 0, 0) && Ui.On(view, 1, 0) && Ui.On(view, 4, 0) && Ui.On(view, 5, 0));
            Assert.False(Ui.On(view, 2, 0) || Ui.On(view, 3, 0));
            Assert.Equal(4, Ui.CountOn(view));
            // The coordinate text follows the last mouse position, 3, 0.
            Assert.Equal("3, 0", view.CoordText);
            view.Close();
        }

        [Fact]
        public void LineRectangleAndEllipseDrawTheirOutlines()
        {
            ViewMain view = Ui.Open();
            // The line follows the pointer to 20, 20 and back, but only the segment to the release
            // point 10, 10 stays, which is 11 diagonal pixels.
            Ui.Tool(view, view.GettsbLine, L, P(0, 0), P(20, 20), P(10, 10));
            Assert.True(Ui.On(view, 5, 5) && Ui.On(view, 10, 10));
            Assert.False(Ui.On(view, 11, 11));
            Assert.Equal(11, Ui.CountOn(view));

            Ui.Tool(view, view.GettsbRect, L, P(30, 2), P(40, 8));
            Assert.True(Ui.On(view, 30, 2) && Ui.On(view, 40, 8) && Ui.On(view, 35, 2) && Ui.On(view, 30, 5));
            // Rectangles are outlines, so the centre 35, 5 stays off.
            Assert.False(Ui.On(view, 35, 5));

            Ui.Tool(view, view.GettsbEllipse, L, P(60, 0), P(80, 20));
            Assert.True(Ui.On(view, 70, 0) && Ui.On(view, 60, 10) && Ui.On(view, 80, 10) && Ui.On(view, 70, 20));
            // The ellipse touches the middle of each side of its 60..80 by 0..20 box, but not the
            // near-corner pixel 61, 1 or the centre.
            Assert.False(Ui.On(view, 70, 10) || Ui.On(view, 61, 1));
            Assert.True(view.GettsbEllipse.Down);
            // Tool buttons are exclusive, so the last one chosen is the only one down.
            Assert.False(view.GettsbPen.Down || view.GettsbRect.Down);

            // A right-button rectangle erases the same outline.
            Ui.Tool(view, view.GettsbRect, R, P(30, 2), P(40, 8));
            Assert.False(Ui.On(view, 30, 2) || Ui.On(view, 35, 8));
            view.Close();
        }

        [Fact]
        public void FillStopsAtTheBorder()
        {
            ViewMain view = Ui.Open();
            Ui.Tool(view, view.GettsbRect, L, P(2, 2), P(8, 6));
            Ui.Tool(view, view.GettsbPaint, L, P(5, 4));
            // The outline from 2, 2 to 8, 6 encloses a 7×5 box, and the fill inside turns all 35
            // of its pixels on and none outside.
            Assert.Equal(7 * 5, Ui.CountOn(view));
            Ui.Tool(view, view.GettsbPaint, R, P(5, 4));
            // A right fill on that on region clears all of it, border included, since it is one
            // connected area.
            Assert.Equal(0, Ui.CountOn(view));
            view.Close();
        }

        [Fact]
        public void CutAndPasteMoveTheSelection()
        {
            ViewMain view = Ui.Open();
            Ui.Drag(view, L, P(1, 1), P(2, 1));
            Ui.Tool(view, view.GettsbSelect, L, P(0, 0), P(3, 3));
            Ui.Click(view.GettsbCut);
            Assert.Equal(0, Ui.CountOn(view));
            // The select tool is still chosen, so this drag makes a new selection at 20, 10
            // instead of drawing.
            Ui.Drag(view, L, P(20, 10), P(23, 13));
            Ui.Click(view.GettsbPaste);
            // The pasted block keeps its offsets, so the pixels cut from 1, 1 and 2, 1 inside a
            // box at 0, 0 land at 21, 11 and 22, 11.
            Assert.True(Ui.On(view, 21, 11) && Ui.On(view, 22, 11));
            Assert.Equal(2, Ui.CountOn(view));
            view.Close();
        }

        [Fact]
        public void UndoThenRedo()
        {
            ViewMain view = Ui.Open();
            Ui.Drag(view, L, P(0, 0));
            Ui.Drag(view, L, P(9, 9));
            Ui.Click(view.GettsbUndo);
            Assert.True(Ui.On(view, 0, 0));
            Assert.False(Ui.On(view, 9, 9));
            Ui.Click(view.GettsbRedo);
            Assert.True(Ui.On(view, 9, 9));
            // A new drawing after an undo discards what could be redone, so the later redo leaves
            // 9, 9 off.
            Ui.Click(view.GettsbUndo);
            Ui.Drag(view, L, P(5, 5));
            Ui.Click(view.GettsbRedo);
            Assert.False(Ui.On(view, 9, 9));
            view.Close();
        }

        [Fact]
        public void FlipsWorkOnTheSelection()
        {
            ViewMain view = Ui.Open();
            Ui.Drag(view, L, P(0, 0));
            Ui.Drag(view, L, P(10, 0));
            Ui.Tool(view, view.GettsbSelect, L, P(0, 0), P(3, 1));
            // Flipping the 4×2 selection from 0, 0 to 3, 1 moves 0, 0 to 3, 0, while the dot at
            // 10, 0 lies outside it and stays.
            Ui.Click(view.GettsbFlipHorizontal);
            Assert.True(Ui.On(view, 3, 0) && Ui.On(view, 10, 0));
            Assert.False(Ui.On(view, 0, 0));
            Ui.Click(view.GettsbFlipVertical);
            // The vertical flip then carries that pixel from row 0 to row 1.
            Assert.True(Ui.On(view, 3, 1));
            Assert.Equal(2, Ui.CountOn(view));
            view.Close();
        }

        [Fact]
        public void NegativeInvertsTheWholeLogo()
        {
            ViewMain view = Ui.Open();
            Ui.Drag(view, L, P(4, 4));
            Ui.Click(view.GettsbInvert);
            Assert.False(Ui.On(view, 4, 4));
            // Every one of the 4096 pixels changes, so only the one that was drawn is off.
            Assert.Equal(128 * 32 - 1, Ui.CountOn(view));
            view.Close();
        }

        [Fact]
        public void SchemesColourThePreview()
        {
            ViewMain view = Ui.Open();
            Ui.Drag(view, L, P(0, 0));
            // The default scheme shows on pixels in dark blue.
            Assert.Equal(Color.DarkBlue.ToArgb(), Ui.Pixel(view, 0, 0).ToArgb());
            Ui.Click(view.GetbbiBWScheme);
            Assert.Equal(Color.Black.ToArgb(), Ui.Pixel(view, 0, 0).ToArgb());
            Assert.Equal(Color.White.ToArgb(), Ui.Pixel(view, 1, 0).ToArgb());
            // Zoomed pixel 7, 2 lies in the five-pixel cell of logo pixel 1, 0, which is off and
            // therefore white.
            Assert.Equal(Color.White.ToArgb(), ((Bitmap)view.GetpicZoomed.Image).GetPixel(7, 2).ToArgb());
            Assert.True(view.GetbbiBWScheme.Down && !view.GetbbiBGScheme.Down);
            view.Close();
        }
    }
}
