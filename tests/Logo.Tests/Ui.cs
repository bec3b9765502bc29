using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Logo.View;

namespace Logo.Tests
{
    /// <summary>
    /// Drives the real main window as a user would: item clicks, mouse events on the zoomed
    /// canvas (in logo pixels), and dialogs answered once they show.
    /// </summary>
    public static class Ui
    {
        public static ViewMain Open(params string[] args)
        {
            ViewMain view = new ViewMain(args, new Logo.Common.Common());
            view.Show();
            Application.DoEvents();
            return view;
        }

        public static void Click(BarItem item)
        {
            // Idle lets the commands' update handlers enable what may run now.
            Application.RaiseIdle(EventArgs.Empty);
            item.PerformClick();
        }

        public static void Mouse(Control control, string method, MouseButtons button, Point p)
        {
            MouseEventArgs e = new MouseEventArgs(button, 1, p.X * 5 + 2, p.Y * 5 + 2, 0);
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Presses at the first point, moves through the others and releases at the last.
        /// </summary>
        public static void Drag(ViewMain view, MouseButtons button, params Point[] points)
        {
            Mouse(view.GetpicZoomed, "OnMouseDown", button, points[0]);
            foreach (Point p in points)
            {
                Mouse(view.GetpicZoomed, "OnMouseMove", button, p);
            }
            Mouse(view.GetpicZoomed, "OnMouseUp", button, points[points.Length - 1]);
        }

        public static void Tool(ViewMain view, BarButtonItem tool, MouseButtons button, params Point[] points)
        {
            Click(tool);
            Drag(view, button, points);
        }

        public static Color Pixel(ViewMain view, int x, int y)
        {
            return ((Bitmap)view.GetpicActual.EditValue).GetPixel(x, y);
        }

        /// <summary>
        /// Whether the 1:1 preview shows the pixel on (dark in both schemes).
        /// </summary>
        public static bool On(ViewMain view, int x, int y)
        {
            return Pixel(view, x, y).GetBrightness() < 0.4f;
        }

        public static int CountOn(ViewMain view)
        {
            int count = 0;
            for (int y = 0; y < 32; y++)
            {
                for (int x = 0; x < 128; x++)
                {
                    count += On(view, x, y) ? 1 : 0;
                }
            }
            return count;
        }

        public static IEnumerable<T> Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T)
                {
                    yield return (T)child;
                }
                foreach (T found in Find<T>(child))
                {
                    yield return found;
                }
            }
        }

        /// <summary>
        /// Runs the action on the first shown form that matches, from the modal loop that shows it.
        /// </summary>
        public static void WhenShown(Func<Form, bool> match, Action<Form> action)
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Visible && match(form))
                    {
                        timer.Stop();
                        timer.Dispose();
                        action(form);
                        return;
                    }
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Answers the next open or save file dialog with the path.
        /// </summary>
        public static void AnswerFileDialog(string path)
        {
            Func<Control, Button> ok = delegate (Control form)
            {
                foreach (Button b in Find<Button>(form))
                {
                    if (b.Text == "Open" || b.Text == "Save")
                    {
                        return b;
                    }
                }
                return null;
            };
            WhenShown(form => ok(form) != null, delegate (Form form)
            {
                foreach (ComboBox combo in Find<ComboBox>(form))
                {
                    if (combo.DropDownStyle == ComboBoxStyle.DropDown)
                    {
                        combo.Text = path;
                    }
                }
                ok(form).PerformClick();
            });
        }
    }
}
