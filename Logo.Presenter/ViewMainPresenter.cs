/*
 * Keeps a 128 x 32 logo as a black and white bitmap and drives the main window around it. Mouse
 * events on the zoomed picture feed the drawing tools, and the edit, file and transfer commands
 * change, load, save or send that bitmap, each followed by Render to refresh both pictures. Every
 * change first snapshots the bitmap with PushUndo, and SetLogo clears that history when a new logo
 * is loaded. A transfer packs the pixels with LogoBytes and sends them block by block through a
 * Connection, matching each step against answers that the receive thread queues and the UI thread
 * polls. Given a file, port and passcode on the command line, the same transfer runs once the
 * window is idle and then the window closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using LanneNia.Comms;
using LanneNia.Gateway;
using LanneNia.Message;
using LanneNia.USB;
using Logo.CommandManagement;
using Logo.FormFactory;
using Logo.Services;

namespace Logo.Presenter
{
    /// <summary>
    /// Presenter for the main window. It keeps the logo as a 128 x 32 bitmap (black = pixel on,
    /// white = off), draws it zoomed and 1:1 in the current colour scheme, runs the drawing tools
    /// and the edit, file and transfer commands, and sends a file given on the command line.
    /// </summary>
    public class ViewMainPresenter
    {
        private enum Tool { Select, Pen, Line, Paint, Rectangle, Ellipse, Text }

        /// <summary>
        /// The logo size is fixed at 128 x 32, which is what LogoBytes packs into 512 bytes and
        /// LogoImage splits into 8 blocks of 64.
        /// </summary>
        public const int LOGO_WIDTH = 128;
        public const int LOGO_HEIGHT = 32;
        /// <summary>
        /// Each logo pixel is drawn as a 5 x 5 square in the zoomed picture, and mouse positions
        /// are divided by the same factor.
        /// </summary>
        private const int ZOOM = 5;
        private const int RECENT_FILES = 5;
        /// <summary>
        /// Milliseconds WaitForAnswer waits for each reply from the panel.
        /// </summary>
        private const int ANSWER_TIMEOUT = 2000;

        private IViewMain view;
        private string[] args;
        private string company;
        private string copyright;
        private Logo.Common.Common common;
        private RegistryServices registry;
        private CommandManager cmd_mgr;
        private Dictionary<BarButtonItem, Tool> tools;

        private Bitmap logo;
        private Stack<Bitmap> undo_stack = new Stack<Bitmap>();
        private Stack<Bitmap> redo_stack = new Stack<Bitmap>();
        private Tool tool = Tool.Pen;
        private bool bw_scheme;
        private string file_name;
        private string title;
        private string last_text = "";
        /// <summary>
        /// Empty means nothing is selected, and the edit commands then act on the whole logo (see
        /// SelectionOrAll).
        /// </summary>
        private Rectangle selection = Rectangle.Empty;
        private Point drag_start;
        private Point last_point;
        /// <summary>
        /// None means no drag is in progress; otherwise it holds the button that began the drag,
        /// and only that button's release ends it.
        /// </summary>
        private MouseButtons drag_button = MouseButtons.None;
        /// <summary>
        /// Filled from the receive thread through OnMessageReceived and drained on the UI thread by
        /// WaitForAnswer, so every access takes a lock on the queue itself.
        /// </summary>
        private Queue<IAdvancedMessage> answers = new Queue<IAdvancedMessage>();

        #region Logo Bitmap
        private static Bitmap NewLogo()
        {
            Bitmap bmp = new Bitmap(LOGO_WIDTH, LOGO_HEIGHT);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
            }
            return bmp;
        }

        private static bool IsOn(Bitmap bmp, int x, int y)
        {
            // The on/off test used throughout: black has brightness 0 and white has 1, so any
            // colour darker than mid-grey counts as on.
            return bmp.GetPixel(x, y).GetBrightness() < 0.5f;
        }

        /// <summary>
        /// Coordinates outside the logo are ignored, so the line, shape and paste code can pass
        /// points that run past an edge.
        /// </summary>
        private void SetPixel(int x, int y, bool on)
        {
            if (x >= 0 && y >= 0 && x < LOGO_WIDTH && y < LOGO_HEIGHT)
            {
                logo.SetPixel(x, y, on ? Color.Black : Color.White);
            }
        }

        /// <summary>
        /// Scales an image to the logo size when it differs; dark pixels become on.
        /// </summary>
        private static Bitmap ToLogo(Image image)
        {
            Bitmap bmp = NewLogo();
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // The whole image is stretched onto the 128 x 32 canvas regardless of its aspect
                // ratio; the Threshold call that follows turns grey or coloured pixels into pure
                // black or white.
                g.DrawImage(image, 0, 0, LOGO_WIDTH, LOGO_HEIGHT);
            }
            Threshold(bmp, new Rectangle(0, 0, LOGO_WIDTH, LOGO_HEIGHT));
            return bmp;
        }

        /// <summary>
        /// Rewrites every pixel in area as pure black or white by the IsOn test, which removes the
        /// grey left by scaling or by GDI+ drawing.
        /// </summary>
        private static void Threshold(Bitmap bmp, Rectangle area)
        {
            for (int y = area.Top; y < area.Bottom; y++)
            {
                for (int x = area.Left; x < area.Right; x++)
                {
                    bmp.SetPixel(x, y, IsOn(bmp, x, y) ? Color.Black : Color.White);
                }
            }
        }

        /// <summary>
        /// The panel's layout: rows top to bottom, 16 bytes a row, the leftmost pixel in the top
        /// bit, 1 = on.
        /// </summary>
        private byte[] LogoBytes()
        {
            // 128 * 32 / 8 = 512 bytes. For example, pixel (10, 1) is on in byte (1 * 128 + 10) /
            // 8 = 17 under mask 0x80 >> 2 = 0x20.
            byte[] data = new byte[LOGO_WIDTH * LOGO_HEIGHT / 8];
            for (int y = 0; y < LOGO_HEIGHT; y++)
            {
                for (int x = 0; x < LOGO_WIDTH; x++)
                {
                    if (IsOn(logo, x, y))
                    {
                        data[(y * LOGO_WIDTH + x) / 8] |= (byte)(0x80 >> (x % 8));
                    }
                }
            }
            return data;
        }

        private Rectangle SelectionOrAll()
        {
            return selection.IsEmpty ? new Rectangle(0, 0, LOGO_WIDTH, LOGO_HEIGHT) : selection;
        }

        /// <summary>
        /// The colour scheme only affects the display; the logo bitmap itself stays black and
        /// white.
        /// </summary>
        private void Render()
        {
            Color fore = bw_scheme ? Color.Black : Color.DarkBlue;
            Color back = bw_scheme ? Color.White : Color.YellowGreen;
            // New images are built on each call, and the old ones are disposed only after the
            // controls hold the new ones, so a control never shows a disposed image.
            Bitmap actual = new Bitmap(LOGO_WIDTH, LOGO_HEIGHT);
            Bitmap zoomed = new Bitmap(LOGO_WIDTH * ZOOM, LOGO_HEIGHT * ZOOM);
            using (Graphics g = Graphics.FromImage(zoomed))
            using (Brush brush = new SolidBrush(fore))
            {
                g.Clear(back);
                for (int y = 0; y < LOGO_HEIGHT; y++)
                {
                    for (int x = 0; x < LOGO_WIDTH; x++)
                    {
                        bool on = IsOn(logo, x, y);
                        actual.SetPixel(x, y, on ? fore : back);
                        if (on)
                        {
                            g.FillRectangle(brush, x * ZOOM, y * ZOOM, ZOOM, ZOOM);
                        }
                    }
                }
                if (!selection.IsEmpty)
                {
                    using (Pen frame = new Pen(Color.Red))
                    {
                        frame.DashStyle = DashStyle.Dash;
                        // One pixel is subtracted from the size so the dashed frame's right and
                        // bottom edges fall inside the selected pixels.
                        g.DrawRectangle(frame, selection.X * ZOOM, selection.Y * ZOOM, selection.Width * ZOOM - 1, selection.Height * ZOOM - 1);
                    }
                }
            }
            Image old_zoomed = view.GetpicZoomed.Image;
            Image old_actual = view.GetpicActual.EditValue as Image;
            view.GetpicZoomed.Image = zoomed;
            view.GetpicActual.EditValue = actual;
            if (old_zoomed != null)
            {
                old_zoomed.Dispose();
            }
            if (old_actual != null)
            {
                old_actual.Dispose();
            }
        }

        /// <summary>
        /// Keeps the logo as it is for Undo; a new change clears Redo.
        /// </summary>
        private void PushUndo()
        {
            // A copy is pushed, so later drawing on logo does not change the snapshot; DrawShape
            // relies on this by redrawing from the top snapshot.
            undo_stack.Push(new Bitmap(logo));
            ClearStack(redo_stack);
        }

        private static void ClearStack(Stack<Bitmap> stack)
        {
            while (stack.Count > 0)
            {
                stack.Pop().Dispose();
            }
        }

        private void ReplaceLogo(Bitmap bmp)
        {
            // The old bitmap is disposed here, so callers must not keep references to it.
            logo.Dispose();
            logo = bmp;
            Render();
        }
        #endregion

        #region Drawing
        /// <summary>
        /// Integer line drawing that works in every direction, with err tracking the distance from
        /// the ideal line. From (0,0) to (3,1): dx=3, dy=-1, err=2, plotting (0,0), (1,0), (2,1),
        /// (3,1).
        /// </summary>
        private void PlotLine(Point from, Point to, bool on)
        {
            int dx = Math.Abs(to.X - from.X);
            int dy = -Math.Abs(to.Y - from.Y);
            int sx = from.X < to.X ? 1 : -1;
            int sy = from.Y < to.Y ? 1 : -1;
            int err = dx + dy;
            int x = from.X;
            int y = from.Y;
            while (true)
            {
                SetPixel(x, y, on);
                if (x == to.X && y == to.Y)
                {
                    break;
                }
                // Depending on err, one step can move x, y or both, which produces diagonal steps.
                int e2 = 2 * err;
                if (e2 >= dy)
                {
                    err += dy;
                    x += sx;
                }
                if (e2 <= dx)
                {
                    err += dx;
                    y += sy;
                }
            }
        }

        /// <summary>
        /// Turns two inclusive corner pixels, given in any order, into a rectangle whose Right and
        /// Bottom lie one past the last pixel. For example, (5,2) and (3,7) give Left 3, Top 2,
        /// Right 6, Bottom 8, i.e. 3 x 6 pixels, and Span(p, p) is 1 x 1.
        /// </summary>
        private static Rectangle Span(Point a, Point b)
        {
            return Rectangle.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X) + 1, Math.Max(a.Y, b.Y) + 1);
        }

        /// <summary>
        /// Draws the outline of the current shape tool from the press point to p over the logo as
        /// it was at the press.
        /// </summary>
        private void DrawShape(Point p)
        {
            // Left draws pixels on and right draws them off, as with the pen.
            bool on = (drag_button == MouseButtons.Left);
            logo.Dispose();
            // The shape is redrawn each time over the snapshot PushUndo took at the press, so
            // earlier previews do not pile up while dragging. This requires that MouseDown has
            // pushed that snapshot.
            logo = new Bitmap(undo_stack.Peek());
            Rectangle r = Span(drag_start, p);
            if (tool == Tool.Line)
            {
                PlotLine(drag_start, p, on);
            }
            else if (tool == Tool.Rectangle)
            {
                // Right - 1 and Bottom - 1 are the last pixel column and row inside r, so the four
                // sides join at the corners.
                PlotLine(new Point(r.Left, r.Top), new Point(r.Right - 1, r.Top), on);
                PlotLine(new Point(r.Right - 1, r.Top), new Point(r.Right - 1, r.Bottom - 1), on);
                PlotLine(new Point(r.Right - 1, r.Bottom - 1), new Point(r.Left, r.Bottom - 1), on);
                PlotLine(new Point(r.Left, r.Bottom - 1), new Point(r.Left, r.Top), on);
            }
            else
            {
                using (Graphics g = Graphics.FromImage(logo))
                using (Pen pen = new Pen(on ? Color.Black : Color.White))
                {
                    g.SmoothingMode = SmoothingMode.None;
                    // The ellipse uses a GDI+ pen in black or white with smoothing off, and the
                    // Threshold call that follows snaps any in-between pixels inside r.
                    g.DrawEllipse(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
                }
                Threshold(logo, r);
            }
        }

        /// <summary>
        /// Fills the 4-connected area of pixels in the clicked pixel's state.
        /// </summary>
        private void FloodFill(Point start, bool on)
        {
            bool target = IsOn(logo, start.X, start.Y);
            // Returning when the pixel is already in the wanted state is required: otherwise
            // filled pixels would still match target and be pushed again without end.
            if (target == on)
            {
                return;
            }
            // An explicit stack is used instead of recursion, so a large area cannot overflow the
            // call stack. Neighbours are pushed unchecked and filtered for bounds and state when
            // popped.
            Stack<Point> points = new Stack<Point>();
            points.Push(start);
            while (points.Count > 0)
            {
                Point p = points.Pop();
                if (p.X < 0 || p.Y < 0 || p.X >= LOGO_WIDTH || p.Y >= LOGO_HEIGHT || IsOn(logo, p.X, p.Y) != target)
                {
                    continue;
                }
                SetPixel(p.X, p.Y, on);
                points.Push(new Point(p.X + 1, p.Y));
                points.Push(new Point(p.X - 1, p.Y));
                points.Push(new Point(p.X, p.Y + 1));
                points.Push(new Point(p.X, p.Y - 1));
            }
        }

        private void DrawText(Point at)
        {
            // The dialog is created through the factory with the previous text and the registry
            // service; the cast that follows expects the form to implement IViewTextTool.
            DialogForm form = new ViewTextToolFactory().GetDialogForm(new object[] { last_text, registry });
            try
            {
                IViewTextTool text_tool = (IViewTextTool)form;
                if (form.ShowDialog() == DialogResult.OK && text_tool.GetTextbox.Text.Length > 0)
                {
                    last_text = text_tool.GetTextbox.Text;
                    // The undo snapshot is taken only once the user has confirmed non-empty text,
                    // so a cancelled dialog leaves no extra undo entry.
                    PushUndo();
                    using (Graphics g = Graphics.FromImage(logo))
                    {
                        // Single-bit glyphs avoid anti-aliased grey edges; the whole logo is still
                        // thresholded afterwards to be sure.
                        g.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
                        g.DrawString(last_text, text_tool.GetTextbox.Font, Brushes.Black, at);
                    }
                    Threshold(logo, new Rectangle(0, 0, LOGO_WIDTH, LOGO_HEIGHT));
                    Render();
                }
            }
            finally
            {
                form.Dispose();
            }
        }
        #endregion

        #region Mouse Events
        private static Point ToLogoPoint(MouseEventArgs e)
        {
            // Divides by the zoom and clamps to the logo, so dragging outside the picture keeps
            // drawing on the edge pixel. For example, e.X = 642 gives 128, which is clamped to
            // 127.
            return new Point(Math.Max(0, Math.Min(LOGO_WIDTH - 1, e.X / ZOOM)), Math.Max(0, Math.Min(LOGO_HEIGHT - 1, e.Y / ZOOM)));
        }

        private void picZoomed_MouseDown(object sender, MouseEventArgs e)
        {
            Point p = ToLogoPoint(e);
            // Presses during a drag, and presses of buttons other than left or right, are ignored.
            if (drag_button != MouseButtons.None || (e.Button != MouseButtons.Left && e.Button != MouseButtons.Right))
            {
                return;
            }
            bool on = (e.Button == MouseButtons.Left);
            drag_start = p;
            last_point = p;
            switch (tool)
            {
                // Paint and Text act once per click and do not set drag_button, so moving the
                // mouse afterwards does nothing.
                case Tool.Paint:
                    PushUndo();
                    FloodFill(p, on);
                    Render();
                    break;
                case Tool.Text:
                    DrawText(p);
                    break;
                // Selecting does not change the bitmap, so no undo snapshot is taken.
                case Tool.Select:
                    drag_button = e.Button;
                    selection = Span(p, p);
                    Render();
                    break;
                default:
                    drag_button = e.Button;
                    // The snapshot must be taken before DrawShape, which reads it back with Peek.
                    PushUndo();
                    if (tool == Tool.Pen)
                    {
                        SetPixel(p.X, p.Y, on);
                    }
                    else
                    {
                        DrawShape(p);
                    }
                    Render();
                    break;
            }
        }

        private void picZoomed_MouseMove(object sender, MouseEventArgs e)
        {
            Point p = ToLogoPoint(e);
            // The coordinate readout updates on every move, even when no drag is in progress.
            view.CoordText = p.X + ", " + p.Y;
            // Moves within the same logo pixel are skipped, which saves a redraw.
            if (drag_button == MouseButtons.None || p == last_point)
            {
                return;
            }
            if (tool == Tool.Pen)
            {
                // The pen joins the previous point to the new one, so fast mouse moves leave no
                // gaps.
                PlotLine(last_point, p, drag_button == MouseButtons.Left);
            }
            else if (tool == Tool.Select)
            {
                selection = Span(drag_start, p);
            }
            else
            {
                DrawShape(p);
            }
            last_point = p;
            Render();
        }

        private void picZoomed_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == drag_button)
            {
                // The release point is applied as a last move before the drag ends, so the shape
                // or selection ends where the button was released.
                picZoomed_MouseMove(sender, e);
                drag_button = MouseButtons.None;
            }
        }
        #endregion

        #region Tools And Schemes
        /// <summary>
        /// All tool buttons share this command. The new tool is a pressed button whose tool differs
        /// from the current one; if there is none, the tool stays as it was. Every button's Down is
        /// then set so only the active tool shows pressed. cmd is not used, which lets the
        /// constructor call this with null.
        /// </summary>
        private void OnTool(Command cmd)
        {
            Tool previous = tool;
            foreach (KeyValuePair<BarButtonItem, Tool> pair in tools)
            {
                if (pair.Key.Down && pair.Value != previous)
                {
                    tool = pair.Value;
                }
            }
            foreach (BarButtonItem item in tools.Keys)
            {
                item.Down = (tools[item] == tool);
            }
        }

        private void OnScheme(Command cmd)
        {
            // A command whose Tag is BWScheme selects black on white; any other tag selects the
            // dark blue on yellow-green display.
            bw_scheme = (cmd.Tag == "BWScheme");
            view.GetbbiBGScheme.Down = !bw_scheme;
            view.GetbbiBWScheme.Down = bw_scheme;
            Render();
        }
        #endregion

        #region Edit Commands
        private void OnSelectAll(Command cmd)
        {
            selection = new Rectangle(0, 0, LOGO_WIDTH, LOGO_HEIGHT);
            Render();
        }

        private void OnCopy(Command cmd)
        {
            // Only the selection, or the whole logo when nothing is selected, goes to the
            // clipboard as a 32-bit image.
            Bitmap part = logo.Clone(SelectionOrAll(), PixelFormat.Format32bppArgb);
            Clipboard.SetDataObject(new DataObject(part));
        }

        private void OnCut(Command cmd)
        {
            OnCopy(cmd);
            PushUndo();
            using (Graphics g = Graphics.FromImage(logo))
            {
                // The cut area is set to white, which is pixels off.
                g.FillRectangle(Brushes.White, SelectionOrAll());
            }
            Render();
        }

        private void OnPaste(Command cmd)
        {
            IDataObject data = Clipboard.GetDataObject();
            Bitmap bmp = (data == null) ? null : data.GetData(typeof(Bitmap)) as Bitmap;
            if (bmp == null)
            {
                return;
            }
            // Pastes at the selection's top-left corner, or at the origin when nothing is
            // selected. The image is clipped at the logo's edges, not at the selection, and dark
            // clipboard pixels become on.
            Point at = selection.IsEmpty ? Point.Empty : selection.Location;
            PushUndo();
            for (int y = 0; y < bmp.Height && at.Y + y < LOGO_HEIGHT; y++)
            {
                for (int x = 0; x < bmp.Width && at.X + x < LOGO_WIDTH; x++)
                {
                    SetPixel(at.X + x, at.Y + y, IsOn(bmp, x, y));
                }
            }
            Render();
        }

        private void OnUndo(Command cmd)
        {
            if (undo_stack.Count > 0)
            {
                // The current bitmap moves onto the other stack instead of being copied, so undo
                // and redo swap ownership without any disposal.
                redo_stack.Push(logo);
                logo = undo_stack.Pop();
                Render();
            }
        }

        private void OnRedo(Command cmd)
        {
            if (redo_stack.Count > 0)
            {
                undo_stack.Push(logo);
                logo = redo_stack.Pop();
                Render();
            }
        }

        /// <summary>
        /// Keeps the Undo button enabled only while there is something to undo; OnUpdateRedo does
        /// the same for Redo.
        /// </summary>
        private void OnUpdateUndo(Command cmd)
        {
            cmd.Enabled = (undo_stack.Count > 0);
        }

        private void OnUpdateRedo(Command cmd)
        {
            cmd.Enabled = (redo_stack.Count > 0);
        }

        /// <summary>
        /// Flips or inverts the selection, else the whole logo.
        /// </summary>
        private void OnTransform(Command cmd)
        {
            Rectangle r = SelectionOrAll();
            // Flips read from this unchanged copy, because writing in place would overwrite pixels
            // before they are mirrored.
            Bitmap before = new Bitmap(logo);
            PushUndo();
            for (int y = r.Top; y < r.Bottom; y++)
            {
                for (int x = r.Left; x < r.Right; x++)
                {
                    if (cmd.Tag == "FlipHorizontal")
                    {
                        // Mirrors within r: with Left 10 and Right 20, x = 10 reads column 19 and
                        // x = 19 reads column 10.
                        SetPixel(x, y, IsOn(before, r.Right - 1 - (x - r.Left), y));
                    }
                    else if (cmd.Tag == "FlipVertical")
                    {
                        SetPixel(x, y, IsOn(before, x, r.Bottom - 1 - (y - r.Top)));
                    }
                    else
                    {
                        // Any tag other than the two flips inverts the pixels; the Negative
                        // command is bound to this branch.
                        SetPixel(x, y, !IsOn(before, x, y));
                    }
                }
            }
            before.Dispose();
            Render();
        }
        #endregion

        #region File Commands
        private void OnNew(Command cmd)
        {
            SetLogo(NewLogo(), null);
        }

        /// <summary>
        /// Loading or starting a logo drops all undo and redo history and the selection, and
        /// ReplaceLogo disposes the previous bitmap.
        /// </summary>
        private void SetLogo(Bitmap bmp, string path)
        {
            ClearStack(undo_stack);
            ClearStack(redo_stack);
            selection = Rectangle.Empty;
            SetFileName(path);
            ReplaceLogo(bmp);
        }

        /// <summary>
        /// The current file, shown in the window title and kept among the recent files.
        /// </summary>
        private void SetFileName(string path)
        {
            file_name = path;
            // With no path, the window shows only the title captured in the constructor.
            view.Text = (path == null) ? title : title + " - " + Path.GetFileName(path);
            if (path != null)
            {
                AddRecentFile(path);
            }
        }

        /// <summary>
        /// Reads an image file into the logo; throws when the file cannot be read.
        /// </summary>
        private void LoadFile(string path)
        {
            // Image.FromFile can throw for a missing or unreadable file; callers either catch this
            // (OpenFile) or turn it into a return code (OnCommandLineIdle).
            Bitmap bmp;
            using (Image image = Image.FromFile(path))
            {
                bmp = ToLogo(image);
            }
            SetLogo(bmp, path);
        }

        private void OpenFile(string path)
        {
            try
            {
                LoadFile(path);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to open " + path + ": " + ex.Message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnOpen(Command cmd)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "Images (*.bmp;*.png;*.gif;*.jpg)|*.bmp;*.png;*.gif;*.jpg;*.jpeg";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    OpenFile(dlg.FileName);
                }
            }
        }

        private void SaveFile(string path)
        {
            // The format follows the extension, with BMP for any extension not listed, for example
            // ".PNG" gives PNG because the extension is lower-cased first.
            ImageFormat format = ImageFormat.Bmp;
            switch (Path.GetExtension(path).ToLowerInvariant())
            {
                case ".png":
                    format = ImageFormat.Png;
                    break;
                case ".gif":
                    format = ImageFormat.Gif;
                    break;
                case ".jpg":
                case ".jpeg":
                    format = ImageFormat.Jpeg;
                    break;
            }
            try
            {
                logo.Save(path, format);
                // The file name, title and recent list change only after a successful save.
                SetFileName(path);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to save " + path + ": " + ex.Message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnSave(Command cmd)
        {
            // Without a current file, Save behaves like Save As.
            if (file_name == null)
            {
                OnSaveAs(cmd);
            }
            else
            {
                SaveFile(file_name);
            }
        }

        private void OnSaveAs(Command cmd)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = "Bitmap (*.bmp)|*.bmp";
                dlg.DefaultExt = "bmp";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    SaveFile(dlg.FileName);
                }
            }
        }

        private void OnExit(Command cmd)
        {
            view.Close();
        }

        private void OnAbout(Command cmd)
        {
            MessageBox.Show(string.Format("{0}\nVersion {1}\n{2}\n{3}", Application.ProductName, Application.ProductVersion, company, copyright),
                "About " + Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion

        #region Recent Files
        /// <summary>
        /// Recent files are kept in registry values RecentFile0 to RecentFile4; empty slots are
        /// skipped, so the list can be shorter than five.
        /// </summary>
        private List<string> GetRecentFiles()
        {
            List<string> files = new List<string>();
            for (int i = 0; i < RECENT_FILES; i++)
            {
                string path = registry.GetValue("RecentFile" + i) as string;
                if (!string.IsNullOrEmpty(path))
                {
                    files.Add(path);
                }
            }
            return files;
        }

        private void AddRecentFile(string path)
        {
            // Moves path to the front, dropping any earlier copy, and rewrites all five slots,
            // clearing unused ones. With [a,b,c,d,e], adding c gives [c,a,b,d,e], and adding f
            // gives [f,a,b,c,d] with e dropped.
            List<string> files = GetRecentFiles();
            files.Remove(path);
            files.Insert(0, path);
            for (int i = 0; i < RECENT_FILES; i++)
            {
                registry.SetValue("RecentFile" + i, (i < files.Count) ? files[i] : "");
            }
            ShowRecentFiles();
        }

        private void ShowRecentFiles()
        {
            List<string> files = GetRecentFiles();
            view.MrufPanel.Controls.Clear();
            // Docked controls stack from the last added, so the newest file goes in last.
            for (int i = files.Count - 1; i >= 0; i--)
            {
                string path = files[i];
                LabelControl entry = new LabelControl();
                // The newest file is labelled 1.
                entry.Text = (i + 1) + " " + Path.GetFileName(path);
                entry.ForeColor = Color.White;
                entry.Dock = DockStyle.Top;
                entry.Cursor = Cursors.Hand;
                // path is declared inside the loop body, so each label's handler opens its own
                // file.
                entry.Click += delegate
                {
                    view.ApplicationMenu.HidePopup();
                    OpenFile(path);
                };
                view.MrufPanel.Controls.Add(entry);
            }
        }
        #endregion

        #region Transfer
        /// <summary>
        /// Called through Connection.OnMessageReceived, which can run on the thread that delivered
        /// the receive, so this only queues the message for the UI thread.
        /// </summary>
        private void OnMessageReceived(object sender, IAdvancedMessage msg)
        {
            lock (answers)
            {
                answers.Enqueue(msg);
            }
        }

        /// <summary>
        /// Waits up to two seconds for the panel's next answer, keeping the window painted.
        /// </summary>
        private IAdvancedMessage WaitForAnswer()
        {
            // Each call gets its own deadline and returns the oldest queued answer, or null after
            // the timeout.
            DateTime deadline = DateTime.Now.AddMilliseconds(ANSWER_TIMEOUT);
            while (DateTime.Now < deadline)
            {
                lock (answers)
                {
                    if (answers.Count > 0)
                    {
                        return answers.Dequeue();
                    }
                }
                // Polling every 10 ms with DoEvents lets the window repaint and the progress bar
                // update while the transfer runs on the UI thread.
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return null;
        }

        /// <summary>
        /// Logs in and sends the logo in blocks; returns null when it worked, else why not.
        /// </summary>
        private string SendLogo(string port, UInt32 passcode)
        {
            byte[] data = LogoBytes();
            Version version = typeof(ViewMainPresenter).Assembly.GetName().Version;
            Communication comms = new Communication();
            USBChannel channel = new USBChannel();
            // The channel id is read from the CommunicationAttributes attribute on USBChannel, so
            // the id used here matches the one in that attribute.
            string channel_id = ((CommunicationAttributes)Attribute.GetCustomAttribute(typeof(USBChannel), typeof(CommunicationAttributes))).Id;
            channel.Port = port;
            comms.Add(channel, channel_id);
            comms.Id = channel_id;
            comms.Open = true;
            // Open is read back after being set, so a port that failed to open is reported instead
            // of used.
            if (!comms.Open)
            {
                return "Unable to open port " + port;
            }
            try
            {
                lock (answers)
                {
                    // Answers left over from an earlier transfer are dropped before any message is
                    // sent, so they cannot be taken as replies to this one.
                    answers.Clear();
                }
                Connection connection = new Connection(comms);
                connection.OnMessageReceived += new OnMessageReceivedHandler(OnMessageReceived);
                AdvancedPcMessage message = new AdvancedPcMessage();
                // The login message carries the passcode and the major and minor numbers of this
                // assembly's version.
                new PanelDetails().PrepareToSend(ref message, passcode, (byte)version.Major, (byte)version.Minor);
                connection.Send(message);
                IAdvancedMessage answer = WaitForAnswer();
                // The first reply must carry PanelDetails.ResponseId; a timeout or any other reply
                // ends the transfer before any logo data is sent.
                if (answer == null || answer.Id != PanelDetails.ResponseId)
                {
                    return "No answer from the panel (wrong passcode or no panel)";
                }
                for (byte block = 0; block < LogoImage.BlockCount; block++)
                {
                    message = new AdvancedPcMessage();
                    new LogoImage().PrepareToSend(ref message, block, data);
                    connection.Send(message);
                    AdvancedPcMessage ack = WaitForAnswer() as AdvancedPcMessage;
                    // Each block must be acknowledged as an UPLOAD packet whose sub-command is
                    // LogoImage.ResponseId and whose first data byte repeats the block number,
                    // before the next block is sent.
                    if (ack == null || ack.Id != (byte)PacketType.UPLOAD || ack.SubCommand != LogoImage.ResponseId || new LogoImage(ack.Data).BlockNumber != block)
                    {
                        return "The panel did not acknowledge block " + (block + 1) + " of " + LogoImage.BlockCount;
                    }
                    // Progress in percent after each acknowledged block: after block index 3, (3 +
                    // 1) * 100 / 8 = 50.
                    view.GetpbrTransfer.EditValue = (block + 1) * 100 / LogoImage.BlockCount;
                }
                return null;
            }
            finally
            {
                // Runs on every exit after the port has opened, including early returns, so the
                // port is closed in each case.
                comms.Open = false;
            }
        }

        /// <summary>
        /// Sends the logo to the port and passcode shown in the Communication group; the transfer
        /// label says how it went.
        /// </summary>
        private bool Transfer()
        {
            string port = view.ComPortEditItem.EditValue as string;
            string passcode = view.GettmiPasscode.EditValue as string;
            UInt32 code;
            string error = null;
            view.GetlblTransfer.Visibility = BarItemVisibility.Always;
            if (string.IsNullOrEmpty(port))
            {
                error = "Select a port";
            }
            else if (string.IsNullOrEmpty(passcode) || !UInt32.TryParse(passcode, out code))
            {
                error = "Enter the passcode";
            }
            else
            {
                // The Transfer command is disabled while sending, so it cannot be started again
                // while WaitForAnswer pumps events.
                cmd_mgr.Commands["Transfer"].Enabled = false;
                view.GetlblTransfer.Caption = "Transferring...";
                view.GetpbrTransfer.EditValue = 0;
                view.GetpbrTransfer.Visibility = BarItemVisibility.Always;
                error = SendLogo(port, code);
                view.GetpbrTransfer.Visibility = BarItemVisibility.Never;
                cmd_mgr.Commands["Transfer"].Enabled = true;
            }
            view.GetlblTransfer.Caption = (error == null) ? "Logo transferred" : "Transfer failed: " + error;
            // OnCommandLineIdle uses this result to choose its return code.
            return (error == null);
        }

        private void OnTransfer(Command cmd)
        {
            Transfer();
        }

        /// <summary>
        /// LogoView.exe FILE PORT PASSCODE: once the window shows, sends FILE and closes, leaving
        /// the outcome in common.ReturnCode.
        /// </summary>
        private void OnCommandLineIdle(object sender, EventArgs e)
        {
            // Unsubscribing first makes this run only on the first idle, after the window has been
            // shown.
            Application.Idle -= new EventHandler(OnCommandLineIdle);
            try
            {
                // args[0] is the file, args[1] the port and args[2] the passcode; the constructor
                // subscribes this handler only when at least three arguments are given.
                if (!File.Exists(args[0]))
                {
                    common.ReturnCode = Logo.Common.Common.RETURN_VALUE_FILE_NOT_FOUND;
                }
                else
                {
                    LoadFile(args[0]);
                    view.ComPortEditItem.EditValue = args[1];
                    view.GettmiPasscode.EditValue = args[2];
                    common.ReturnCode = Transfer() ? Logo.Common.Common.RETURN_VALUE_OK : Logo.Common.Common.RETURN_VALUE_UNABLE_TO_FLASH;
                }
            }
            catch (Exception)
            {
                // Any exception, for example from an unreadable image, is reported as an unknown
                // issue, and the window still closes.
                common.ReturnCode = Logo.Common.Common.RETURN_VALUE_UNKNOWN_ISSUE;
            }
            view.Close();
        }
        #endregion

        #region Button Init
        /// <summary>
        /// Registers a command under tag and attaches each given button to it, so several buttons
        /// can share one command, as the seven tool buttons do.
        /// </summary>
        private void Bind(string tag, Command.ExecuteHandler execute, Command.UpdateHandler update, params BarButtonItem[] items)
        {
            cmd_mgr.Commands.Add(new Command(tag, execute, update));
            foreach (BarButtonItem item in items)
            {
                cmd_mgr.Commands[tag].CommandInstances.Add(item);
            }
        }

        private void InitAndBindButtons()
        {
            cmd_mgr = new CommandManager();
            Bind("New", new Command.ExecuteHandler(OnNew), null, view.GettsbNew);
            Bind("Open", new Command.ExecuteHandler(OnOpen), null, view.GettsbOpen);
            Bind("Save", new Command.ExecuteHandler(OnSave), null, view.GettsbSave);
            Bind("SaveAs", new Command.ExecuteHandler(OnSaveAs), null, view.GettmiSaveAs);
            Bind("Exit", new Command.ExecuteHandler(OnExit), null, view.GettmiExit);
            Bind("About", new Command.ExecuteHandler(OnAbout), null, view.GettmiAbout);
            Bind("Cut", new Command.ExecuteHandler(OnCut), null, view.GettsbCut);
            Bind("Copy", new Command.ExecuteHandler(OnCopy), null, view.GettsbCopy);
            Bind("Paste", new Command.ExecuteHandler(OnPaste), null, view.GettsbPaste);
            Bind("SelectAll", new Command.ExecuteHandler(OnSelectAll), null, view.GettmiSelectAll);
            Bind("Undo", new Command.ExecuteHandler(OnUndo), new Command.UpdateHandler(OnUpdateUndo), view.GettsbUndo);
            Bind("Redo", new Command.ExecuteHandler(OnRedo), new Command.UpdateHandler(OnUpdateRedo), view.GettsbRedo);
            Bind("FlipHorizontal", new Command.ExecuteHandler(OnTransform), null, view.GettsbFlipHorizontal);
            Bind("FlipVertical", new Command.ExecuteHandler(OnTransform), null, view.GettsbFlipVertical);
            Bind("Negative", new Command.ExecuteHandler(OnTransform), null, view.GettsbInvert);
            Bind("Tool", new Command.ExecuteHandler(OnTool), null, view.GettsbSelect, view.GettsbPen, view.GettsbLine,
                view.GettsbPaint, view.GettsbRect, view.GettsbEllipse, view.GettsbText);
            Bind("BGScheme", new Command.ExecuteHandler(OnScheme), null, view.GetbbiBGScheme);
            Bind("BWScheme", new Command.ExecuteHandler(OnScheme), null, view.GetbbiBWScheme);
            Bind("Transfer", new Command.ExecuteHandler(OnTransfer), null, view.GettsbTransfer);

            // Maps each tool button to its tool; OnTool uses this map to find which button was
            // pressed and to update every button's Down state.
            tools = new Dictionary<BarButtonItem, Tool>();
            tools.Add(view.GettsbSelect, Tool.Select);
            tools.Add(view.GettsbPen, Tool.Pen);
            tools.Add(view.GettsbLine, Tool.Line);
            tools.Add(view.GettsbPaint, Tool.Paint);
            tools.Add(view.GettsbRect, Tool.Rectangle);
            tools.Add(view.GettsbEllipse, Tool.Ellipse);
            tools.Add(view.GettsbText, Tool.Text);
        }
        #endregion

        #region Bindings
        private void BindEvents()
        {
            view.GetpicZoomed.MouseDown += new MouseEventHandler(picZoomed_MouseDown);
            view.GetpicZoomed.MouseMove += new MouseEventHandler(picZoomed_MouseMove);
            view.GetpicZoomed.MouseUp += new MouseEventHandler(picZoomed_MouseUp);
        }
        #endregion

        public ViewMainPresenter(IViewMain view, string[] args, string company, string culture, string locale, string copyright, Logo.Common.Common common)
        {
            this.view = view;
            this.args = args;
            this.company = company;
            this.copyright = copyright;
            this.common = common;
            // The culture is set only when a locale is given; culture is accepted but not used
            // here.
            if (!string.IsNullOrEmpty(locale))
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo(locale);
            }
            registry = new RegistryServices(company);
            title = view.Text;
            view.ComPortsCombo.Items.AddRange(SerialPort.GetPortNames());
            // The logo must exist before Render is called below; OnTool(null) then makes the Pen
            // button the only pressed tool.
            logo = NewLogo();
            InitAndBindButtons();
            BindEvents();
            OnTool(null);
            view.GetbbiBGScheme.Down = true;
            view.GetbbiBWScheme.Down = false;
            ShowRecentFiles();
            Render();
            if (args != null && args.Length >= 3)
            {
                Application.Idle += new EventHandler(OnCommandLineIdle);
            }
        }
    }
}
