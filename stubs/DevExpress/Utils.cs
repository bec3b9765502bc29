// Stand-in: a plain WinForms replacement for the DevExpress ribbon/editor library the program was
// written for, holding only the types and members the program uses. Skin and look-and-feel
// settings are kept but change nothing. This file: shared settings types.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }

    public enum VertAlignment { Default, Top, Center, Bottom }

    public enum FormatType { None, Numeric, DateTime, Custom }

    /// <summary>Format settings of an editor; kept only.</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
    }

    /// <summary>Which appearance settings a control applies.</summary>
    public class AppearanceOptions
    {
        private bool use_back_color;
        private bool use_font;

        internal event EventHandler Changed;

        public bool UseBackColor
        {
            get => use_back_color;
            set { use_back_color = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public bool UseFont
        {
            get => use_font;
            set { use_font = value; Changed?.Invoke(this, EventArgs.Empty); }
        }
    }

    /// <summary>Colours and font of a control, applied where Options say so.</summary>
    public class AppearanceObject
    {
        private Color back_color;
        private Font font;

        public AppearanceObject()
        {
            Options.Changed += delegate { OnChanged(); };
        }

        internal event EventHandler Changed;

        public AppearanceOptions Options { get; } = new AppearanceOptions();

        public Color BackColor
        {
            get => back_color;
            set { back_color = value; OnChanged(); }
        }

        public Color BackColor2 { get; set; }

        public Font Font
        {
            get => font;
            set { font = value; OnChanged(); }
        }

        internal void ApplyTo(Control control)
        {
            if (Options.UseBackColor && !back_color.IsEmpty)
            {
                control.BackColor = back_color;
            }
            if (Options.UseFont && font != null)
            {
                control.Font = font;
            }
        }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>The image settings of an item or button; kept only (the icon art is blank).</summary>
    public class ImageOptions
    {
        public Image Image { get; set; }
        public int ImageIndex { get; set; } = -1;
        public int LargeImageIndex { get; set; } = -1;
    }

    /// <summary>A list that tells its owner when it changes.</summary>
    public class NotifyingCollection<T> : Collection<T>
    {
        internal Action<T> Added;

        internal event Action Changed;

        public void AddRange(T[] items)
        {
            foreach (T item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            Added?.Invoke(item);
            Changed?.Invoke();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed?.Invoke();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed?.Invoke();
        }
    }
}

namespace DevExpress.LookAndFeel
{
    /// <summary>Skin settings; kept only.</summary>
    public class UserLookAndFeel
    {
        public string SkinName { get; set; }
        public bool UseDefaultLookAndFeel { get; set; }
    }

    /// <summary>The application-wide skin; kept only.</summary>
    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel(IContainer container)
        {
            container?.Add(this);
        }

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }
}
