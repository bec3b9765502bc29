// Stand-in: a plain WinForms replacement for the DevExpress ribbon/editor library the program was
// written for, holding only the types and members the program uses. This file: bar items, their
// links and the controls that show them. Every control showing an item has Tag = the item.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }

    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

    public enum BarItemLinkAlignment { Default, Left, Right }

    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>Data of an item click: the item clicked.</summary>
    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; }
    }

    /// <summary>The keys that click an item when pressed in its form.</summary>
    public class BarShortcut
    {
        public BarShortcut(Keys key)
        {
            Key = key;
        }

        public Keys Key { get; }
    }

    /// <summary>One place an item is shown; BeginGroup starts a new column (ribbon) or block (menu).</summary>
    public class BarItemLink
    {
        internal BarItemLink(BarItem item, bool begin_group)
        {
            Item = item;
            BeginGroup = begin_group;
        }

        public BarItem Item { get; }
        public bool BeginGroup { get; }
    }

    /// <summary>The links of a ribbon group, toolbar, menu or status bar, in order.</summary>
    public class BarItemLinkCollection : NotifyingCollection<BarItemLink>
    {
        public BarItemLink Add(BarItem item) => Add(item, false);

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            BarItemLink link = new BarItemLink(item, beginGroup);
            Add(link);
            return link;
        }
    }

    /// <summary>A command shown by any number of links; every control showing it follows its state.</summary>
    public class BarItem
    {
        private string caption = "";
        private bool enabled = true;
        private BarItemVisibility visibility;
        private BarItemLinkAlignment alignment;

        public event ItemClickEventHandler ItemClick;

        internal event EventHandler Changed;

        public string Caption
        {
            get => caption;
            set { caption = value ?? ""; OnChanged(); }
        }

        public bool Enabled
        {
            get => enabled;
            set { enabled = value; OnChanged(); }
        }

        public BarItemVisibility Visibility
        {
            get => visibility;
            set { visibility = value; OnChanged(); }
        }

        public BarItemLinkAlignment Alignment
        {
            get => alignment;
            set { alignment = value; OnChanged(); }
        }

        public string Name { get; set; }
        public int Id { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public BarShortcut ItemShortcut { get; set; }
        public ImageOptions ImageOptions { get; } = new ImageOptions();

        internal RibbonControl Ribbon { get; set; }

        internal bool IsVisible => visibility == BarItemVisibility.Always || visibility == BarItemVisibility.OnlyInRuntime;

        /// <summary>Does exactly what a user click does: nothing when disabled, else any Check toggle, then ItemClick.</summary>
        public void PerformClick()
        {
            if (enabled)
            {
                OnClick();
            }
        }

        internal virtual void OnClick() => ItemClick?.Invoke(this, new ItemClickEventArgs(this));

        internal void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

        internal virtual Control CreateView() => new StaticView(this);

        internal void Bind(Control view, Action sync)
        {
            EventHandler handler = delegate { sync(); };
            Changed += handler;
            view.Disposed += delegate { Changed -= handler; };
            view.Tag = this;
            view.Name = Name;
            sync();
        }
    }

    /// <summary>
    /// A button; Check style stays pressed while Down, and Check buttons sharing a GroupIndex
    /// above 0 act as one radio group.
    /// </summary>
    public class BarButtonItem : BarItem
    {
        private bool down;
        private BarButtonStyle button_style;

        public BarButtonStyle ButtonStyle
        {
            get => button_style;
            set { button_style = value; OnChanged(); }
        }

        public bool Down
        {
            get => down;
            set
            {
                if (down == value)
                {
                    return;
                }
                down = value;
                if (down && IsRadio && Ribbon != null)
                {
                    foreach (BarItem other in Ribbon.Items)
                    {
                        BarButtonItem button = other as BarButtonItem;
                        if (button != null && button != this && button.IsRadio && button.GroupIndex == GroupIndex)
                        {
                            button.Down = false;
                        }
                    }
                }
                OnChanged();
            }
        }

        public int GroupIndex { get; set; }
        public bool DropDownEnabled { get; set; } = true;

        internal bool IsCheck => button_style == BarButtonStyle.Check;

        private bool IsRadio => IsCheck && GroupIndex > 0;

        internal override void OnClick()
        {
            if (IsCheck)
            {
                Down = IsRadio || !down;
            }
            base.OnClick();
        }

        internal override Control CreateView() => new ButtonView(this);
    }

    /// <summary>A caption plus the editor its Edit repository item makes; EditValue follows the editor.</summary>
    public class BarEditItem : BarItem
    {
        private object edit_value;
        private int width = 100;

        public event EventHandler EditValueChanged;

        public RepositoryItem Edit { get; set; }
        public int EditHeight { get; set; }
        public bool AutoHideEdit { get; set; }

        public int Width
        {
            get => width;
            set { width = value; OnChanged(); }
        }

        public object EditValue
        {
            get => edit_value;
            set
            {
                if (!Equals(edit_value, value))
                {
                    edit_value = value;
                    OnChanged();
                    EditValueChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        internal override Control CreateView() => new EditView(this);
    }

    /// <summary>A label showing its caption.</summary>
    public class BarStaticItem : BarItem
    {
    }

    /// <summary>The bars' look settings; kept only.</summary>
    public class BarAndDockingController : Component, ISupportInitialize
    {
        public BarAndDockingController(IContainer container)
        {
            container?.Add(this);
        }

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public string PaintStyleName { get; set; }
        public BarControllerProperties PropertiesBar { get; } = new BarControllerProperties();

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }
    }

    /// <summary>Bar drawing settings; kept only.</summary>
    public class BarControllerProperties
    {
        public bool AllowLinkLighting { get; set; }
    }

    /// <summary>
    /// A panel whose controls drop down elsewhere (the application menu's right pane); it is not
    /// shown where it is placed on the form.
    /// </summary>
    public class PopupControlContainer : Panel, ISupportInitialize
    {
        public PopupControlContainer(IContainer container)
        {
            Visible = false;
            Appearance.Changed += delegate { Appearance.ApplyTo(this); };
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public new BorderStyles BorderStyle { get; set; }
        public RibbonControl Ribbon { get; set; }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }
    }

    /// <summary>A link's control: the size it wants.</summary>
    internal interface ILinkView
    {
        Size Preferred { get; }
    }

    /// <summary>A push button that looks pressed while Checked and never takes the focus.</summary>
    internal class FlatCheck : CheckBox
    {
        public FlatCheck()
        {
            Appearance = System.Windows.Forms.Appearance.Button;
            AutoCheck = false;
            TabStop = false;
            TextAlign = ContentAlignment.MiddleCenter;
            SetStyle(ControlStyles.Selectable, false);
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            BackColor = Checked ? Color.FromArgb(255, 214, 120) : Color.Empty;
        }
    }

    /// <summary>Shows a BarButtonItem: its Caption (its Name when the caption is empty), pressed while Down.</summary>
    internal class ButtonView : FlatCheck, ILinkView
    {
        private readonly BarButtonItem item;

        public ButtonView(BarButtonItem item)
        {
            this.item = item;
            item.Bind(this, delegate
            {
                Text = item.Caption.Length > 0 ? item.Caption : (item.Name ?? "");
                Enabled = item.Enabled;
                Visible = item.IsVisible;
                Checked = item.IsCheck && item.Down;
            });
        }

        public Size Preferred => new Size(TextRenderer.MeasureText(Text, Font).Width + 10, 24);

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            item.PerformClick();
        }
    }

    /// <summary>Shows a BarStaticItem's caption.</summary>
    internal class StaticView : Label, ILinkView
    {
        public StaticView(BarItem item)
        {
            TextAlign = ContentAlignment.MiddleLeft;
            item.Bind(this, delegate
            {
                Text = item.Caption;
                Enabled = item.Enabled;
                Visible = item.IsVisible;
            });
        }

        public Size Preferred => new Size(TextRenderer.MeasureText(Text, Font).Width + 6, 22);
    }

    /// <summary>Shows a BarEditItem: its caption, then its editor of the item's Width.</summary>
    internal class EditView : Panel, ILinkView
    {
        private readonly BarEditItem item;
        private readonly Label label = new Label();
        private readonly Control editor;

        public EditView(BarEditItem item)
        {
            this.item = item;
            RepositoryItem edit = item.Edit ?? new RepositoryItemTextEdit();
            label.TextAlign = ContentAlignment.MiddleLeft;
            label.Tag = item;
            editor = edit.CreateEditor(item);
            editor.Tag = item;
            Controls.Add(label);
            Controls.Add(editor);
            item.Bind(this, delegate
            {
                label.Text = item.Caption;
                Enabled = item.Enabled;
                Visible = item.IsVisible;
                edit.ShowValue(editor, item.EditValue);
                PerformLayout();
            });
        }

        public Size Preferred => new Size(CaptionWidth + item.Width, EditorHeight);

        private int CaptionWidth => item.Caption.Length == 0 ? 0 : TextRenderer.MeasureText(item.Caption, Font).Width + 4;

        private int EditorHeight => editor is PictureBox ? (item.EditHeight > 0 ? item.EditHeight : 20) : Math.Max(editor.Height, 20);

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int caption_width = CaptionWidth;
            int height = Math.Min(EditorHeight, Height);
            label.SetBounds(0, 0, caption_width, Height);
            editor.SetBounds(caption_width, (Height - height) / 2, Math.Max(0, Width - caption_width), height);
        }
    }

    /// <summary>A link and the control made for it in a container, which relayouts when the item changes.</summary>
    internal class LinkView
    {
        public LinkView(BarItemLink link, Control parent, Control layout_root)
        {
            Link = link;
            View = link.Item.CreateView();
            parent.Controls.Add(View);
            link.Item.Bind(View, delegate { layout_root.PerformLayout(); });
        }

        public BarItemLink Link { get; }
        public Control View { get; }
        public BarItem Item => Link.Item;
        public Size Preferred => ((ILinkView)View).Preferred;
    }
}
