// Stand-in: a plain WinForms replacement for the DevExpress ribbon/editor library the program was
// written for, holding only the types and members the program uses. This file: the ribbon form,
// ribbon, pages, groups, status bar and application menu.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>
    /// Builds a ribbon, status bar and application menu out of plain WinForms controls.
    /// RibbonControl discards and recreates all of its child controls whenever its pages, a page's
    /// groups, a group's links, the header links or the quick access links change. The Added hooks
    /// set the back-references that let a nested change reach StructureChanged, and calls made
    /// between BeginInit and EndInit hold the rebuild back until the last EndInit. OnLayout puts
    /// the application button, quick links, tabs and right-aligned header links in the top row, and
    /// GroupView stacks each group's links into columns below. ApplicationMenu adds its panel to
    /// the form and installs a message filter that closes it when the mouse is pressed outside it.
    /// </summary>
    public enum RibbonPageGroupState { Auto, Expanded, Collapsed }

    /// <summary>
    /// A form with a ribbon on top and a status bar at the bottom; an item's ItemShortcut pressed
    /// in the form clicks it.
    /// </summary>
    public class RibbonForm : Form
    {
        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        public DefaultBoolean AllowFormGlass { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool edit_key = (keyData & Keys.Modifiers) == Keys.Control && "ACVXYZ".IndexOf((char)(keyData & Keys.KeyCode)) >= 0;
            if (Ribbon != null && keyData != Keys.None && !(edit_key && ActiveControl is TextBoxBase))
            {
                foreach (BarItem item in Ribbon.Items)
                {
                    if (item.ItemShortcut != null && item.ItemShortcut.Key == keyData && item.Enabled && item.IsVisible)
                    {
                        item.PerformClick();
                        return true;
                    }
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }

    /// <summary>The quick access toolbar: links shown beside the application button.</summary>
    public class RibbonQuickAccessToolbar
    {
        public bool ShowCustomizeItem { get; set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
    }

    /// <summary>A ribbon tab holding groups.</summary>
    public class RibbonPage
    {
        public RibbonPage()
        {
            Groups.Added = delegate (RibbonPageGroup group) { group.Page = this; };
            Groups.Changed += delegate { Ribbon?.StructureChanged(); };
        }

        public NotifyingCollection<RibbonPageGroup> Groups { get; } = new NotifyingCollection<RibbonPageGroup>();
        public string Name { get; set; }
        /// <summary>
        /// KeyTip is kept only: pressing Alt shows no key tips in this stub, unlike the DevExpress
        /// ribbon, which shows them on its pages, groups and items.
        /// </summary>
        public string KeyTip { get; set; }
        public string Text { get; set; } = "";
        internal RibbonControl Ribbon { get; set; }
    }

    /// <summary>A box of item links with its caption at the bottom.</summary>
    public class RibbonPageGroup
    {
        public RibbonPageGroup()
        {
            ItemLinks.Changed += delegate { Page?.Ribbon?.StructureChanged(); };
        }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public string Name { get; set; }
        public string KeyTip { get; set; }
        /// <summary>
        /// ShowCaptionButton is kept only: GroupView draws no caption button whatever its value,
        /// while DevExpress shows a small button in the group's caption when it is true.
        /// </summary>
        public bool ShowCaptionButton { get; set; }
        /// <summary>
        /// State is kept but never read. GroupView always lays every visible link out at full size,
        /// while the DevExpress ribbon can collapse a group into a single drop-down button when
        /// space runs short.
        /// </summary>
        public RibbonPageGroupState State { get; set; }
        public string Text { get; set; } = "";
        internal RibbonPage Page { get; set; }
    }

    /// <summary>
    /// The ribbon: the application button, quick access links, page tabs and page-header links on
    /// the top row; the selected page's groups below.
    /// </summary>
    public class RibbonControl : Control, ISupportInitialize
    {
        private const int RibbonHeight = 150;
        private const int TopRow = 28;
        private int init_count;
        private RibbonPage selected_page;
        private FlatCheck app_button;
        private readonly List<Control> tabs = new List<Control>();
        private readonly List<LinkView> quick_links = new List<LinkView>();
        private readonly List<LinkView> header_links = new List<LinkView>();
        private readonly List<GroupView> groups = new List<GroupView>();

        public RibbonControl()
        {
            Dock = DockStyle.Top;
            Height = RibbonHeight;
            BackColor = Color.FromArgb(226, 232, 242);
            Items.Added = delegate (BarItem item) { item.Ribbon = this; };
            Pages.Added = delegate (RibbonPage page) { page.Ribbon = this; };
            Pages.Changed += StructureChanged;
            PageHeaderItemLinks.Changed += StructureChanged;
            Toolbar.ItemLinks.Changed += StructureChanged;
            SearchEditItem.Visibility = BarItemVisibility.Never;
            ExpandCollapseItem.Visibility = BarItemVisibility.Never;
            Rebuild();
        }

        public object ApplicationButtonDropDownControl { get; set; }
        public ImageOptions ApplicationButtonImageOptions { get; } = new ImageOptions();
        public string ApplicationButtonKeyTip { get; set; }
        public Image ApplicationIcon { get; set; }
        public bool AutoSizeItems { get; set; }
        public BarAndDockingController Controller { get; set; }
        public BarButtonItem SearchEditItem { get; } = new BarButtonItem();
        public BarButtonItem ExpandCollapseItem { get; } = new BarButtonItem();
        public object Images { get; set; }
        public object LargeImages { get; set; }
        public NotifyingCollection<BarItem> Items { get; } = new NotifyingCollection<BarItem>();
        public VertAlignment ItemsVertAlign { get; set; }
        public int MaxItemId { get; set; }
        public BarItemLinkCollection PageHeaderItemLinks { get; } = new BarItemLinkCollection();
        public NotifyingCollection<RibbonPage> Pages { get; } = new NotifyingCollection<RibbonPage>();
        public RibbonQuickAccessToolbar Toolbar { get; } = new RibbonQuickAccessToolbar();
        public BarItemLinkCollection QuickToolbarItemLinks => Toolbar.ItemLinks;
        public NotifyingCollection<RepositoryItem> RepositoryItems { get; } = new NotifyingCollection<RepositoryItem>();
        public bool ShowToolbarCustomizeItem { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        public DefaultBoolean TransparentEditorsMode { get; set; }

        public RibbonPage SelectedPage
        {
            get => Pages.Contains(selected_page) ? selected_page : (Pages.Count > 0 ? Pages[0] : null);
            set { selected_page = value; StructureChanged(); }
        }

        void ISupportInitialize.BeginInit() => init_count++;

        void ISupportInitialize.EndInit()
        {
            init_count = Math.Max(0, init_count - 1);
            StructureChanged();
        }

        internal void StructureChanged()
        {
            if (init_count == 0)
            {
                Rebuild();
            }
        }

        /// <summary>
        /// Every requested height is replaced by 150, so this ribbon never grows, shrinks or
        /// minimizes. The DevExpress ribbon works out its own height from its skin and content, and
        /// it can be minimized to its tab row.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
            => base.SetBoundsCore(x, y, width, RibbonHeight, specified);

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (app_button == null)
            {
                return;
            }
            app_button.SetBounds(2, 2, 56, 24);
            int x = 62;
            foreach (LinkView link in quick_links)
            {
                x = Place(link, x, 2, 24) + 2;
            }
            x += 12;
            foreach (Control tab in tabs)
            {
                int width = TextRenderer.MeasureText(tab.Text, tab.Font).Width + 24;
                tab.SetBounds(x, 2, width, 24);
                x += width;
            }
            PlaceRight(header_links, Width - 2, 2, 24, 2);
            x = 2;
            foreach (GroupView group in groups)
            {
                int width = group.Arrange(Height - TopRow - 2);
                group.SetBounds(x, TopRow, width, Height - TopRow - 2);
                x += width + 1;
            }
        }

        internal static int Place(LinkView link, int x, int y, int height)
        {
            if (!link.Item.IsVisible)
            {
                return x;
            }
            link.View.SetBounds(x, y, link.Preferred.Width, height);
            return x + link.Preferred.Width;
        }

        internal static void PlaceRight(List<LinkView> links, int right, int y, int height, int gap)
        {
            for (int i = links.Count - 1; i >= 0; i--)
            {
                if (links[i].Item.IsVisible)
                {
                    right -= links[i].Preferred.Width;
                    Place(links[i], right, y, height);
                    right -= gap;
                }
            }
        }

        internal static void ClearControls(Control parent)
        {
            Control[] old = new Control[parent.Controls.Count];
            parent.Controls.CopyTo(old, 0);
            parent.Controls.Clear();
            foreach (Control control in old)
            {
                control.Dispose();
            }
        }

        private void Rebuild()
        {
            SuspendLayout();
            ClearControls(this);
            tabs.Clear();
            quick_links.Clear();
            header_links.Clear();
            groups.Clear();
            app_button = new FlatCheck();
            app_button.Text = "File";
            app_button.Image = ApplicationButtonImageOptions.Image;
            app_button.TextImageRelation = TextImageRelation.ImageBeforeText;
            app_button.Click += OnApplicationButtonClick;
            Controls.Add(app_button);
            AddLinks(Toolbar.ItemLinks, this, quick_links);
            RibbonPage selected = SelectedPage;
            foreach (RibbonPage page in Pages)
            {
                FlatCheck tab = new FlatCheck();
                tab.Text = page.Text;
                tab.Checked = (page == selected);
                tab.Click += delegate { SelectedPage = page; };
                tabs.Add(tab);
                Controls.Add(tab);
            }
            AddLinks(PageHeaderItemLinks, this, header_links);
            for (int i = 0; selected != null && i < selected.Groups.Count; i++)
            {
                GroupView view = new GroupView(selected.Groups[i]);
                AddLinks(selected.Groups[i].ItemLinks, view, view.Links);
                groups.Add(view);
                Controls.Add(view);
            }
            ResumeLayout(true);
        }

        private void AddLinks(BarItemLinkCollection links, Control parent, List<LinkView> views)
        {
            foreach (BarItemLink link in links)
            {
                views.Add(new LinkView(link, parent, this));
            }
        }

        private void OnApplicationButtonClick(object sender, EventArgs e)
        {
            ApplicationMenu menu = ApplicationButtonDropDownControl as ApplicationMenu;
            if (menu != null && menu.IsOpen)
            {
                menu.HidePopup();
            }
            else
            {
                menu?.ShowPopup(app_button);
            }
        }
    }

    /// <summary>A ribbon group's box: its links in columns of up to three rows, caption at the bottom.</summary>
    internal class GroupView : Panel
    {
        private const int Row = 28;
        private const int Pad = 3;
        private const int CaptionHeight = 18;
        private readonly RibbonPageGroup group;

        public GroupView(RibbonPageGroup group)
        {
            this.group = group;
        }

        public List<LinkView> Links { get; } = new List<LinkView>();

        public int Arrange(int height)
        {
            int max_rows = Math.Max(1, (height - CaptionHeight - Pad) / Row);
            List<List<LinkView>> columns = new List<List<LinkView>>();
            int used = 0;
            foreach (LinkView link in Links)
            {
                if (!link.Item.IsVisible)
                {
                    continue;
                }
                if (columns.Count == 0 || (link.Link.BeginGroup && used > 0) || used + Rows(link) > max_rows)
                {
                    columns.Add(new List<LinkView>());
                    used = 0;
                }
                columns[columns.Count - 1].Add(link);
                used += Rows(link);
            }
            int x = Pad;
            foreach (List<LinkView> column in columns)
            {
                int width = 0;
                foreach (LinkView link in column)
                {
                    width = Math.Max(width, link.Preferred.Width);
                }
                int y = Pad;
                foreach (LinkView link in column)
                {
                    Size size = link.Preferred;
                    link.View.SetBounds(x, y, link.View is ButtonView ? width : size.Width, size.Height);
                    y += Rows(link) * Row;
                }
                x += width + Pad;
            }
            return Math.Max(x, TextRenderer.MeasureText(group.Text, Font).Width + 2 * Pad);
        }

        private static int Rows(LinkView link)
        {
            return Math.Max(1, (link.Preferred.Height + Row - 1) / Row);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
            TextRenderer.DrawText(e.Graphics, group.Text, Font, new Rectangle(0, Height - CaptionHeight, Width, CaptionHeight),
                SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }

    /// <summary>The status bar: its links left to right, those aligned Right at the right.</summary>
    public class RibbonStatusBar : Control
    {
        private readonly List<LinkView> links = new List<LinkView>();

        public RibbonStatusBar()
        {
            Dock = DockStyle.Bottom;
            Height = 24;
            BackColor = Color.FromArgb(226, 232, 242);
            ItemLinks.Changed += Rebuild;
        }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public RibbonControl Ribbon { get; set; }
        /// <summary>
        /// ShowSizeGrip is kept only: no size grip is drawn whatever its value, whereas the
        /// DevExpress status bar shows one at its right end when it is true.
        /// </summary>
        public bool ShowSizeGrip { get; set; }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            RibbonControl.PlaceRight(links.FindAll(link => link.Item.Alignment == BarItemLinkAlignment.Right), Width - 4, 2, Height - 4, 4);
            int x = 4;
            foreach (LinkView link in links.FindAll(link => link.Item.Alignment != BarItemLinkAlignment.Right))
            {
                x = RibbonControl.Place(link, x, 2, Height - 4) + 4;
            }
        }

        private void Rebuild()
        {
            SuspendLayout();
            RibbonControl.ClearControls(this);
            links.Clear();
            foreach (BarItemLink link in ItemLinks)
            {
                links.Add(new LinkView(link, this, this));
            }
            ResumeLayout(true);
        }
    }

    /// <summary>
    /// The application button's drop-down, a panel over the form: its item links as a vertical
    /// list and, when ShowRightPane, the RightPaneControlContainer beside them. A click on an
    /// entry or outside it closes it.
    /// </summary>
    public class ApplicationMenu : Component, ISupportInitialize
    {
        private Panel popup;
        private CheckBox anchor;
        private readonly OutsideClickFilter filter;

        public ApplicationMenu(IContainer container)
        {
            filter = new OutsideClickFilter(this);
            container?.Add(this);
        }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public string Name { get; set; }
        public RibbonControl Ribbon { get; set; }
        public bool ShowRightPane { get; set; }
        public PopupControlContainer RightPaneControlContainer { get; set; }

        internal bool IsOpen => popup != null && !popup.IsDisposed && popup.Visible;

        public void HidePopup()
        {
            if (IsOpen)
            {
                popup.Visible = false;
                Application.RemoveMessageFilter(filter);
                anchor.Checked = false;
            }
        }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }

        internal void ShowPopup(CheckBox anchor)
        {
            Form form = anchor.FindForm();
            if (form == null)
            {
                return;
            }
            this.anchor = anchor;
            if (popup == null || popup.IsDisposed || popup.Parent != form)
            {
                popup = new Panel();
                popup.BorderStyle = BorderStyle.FixedSingle;
                form.Controls.Add(popup);
                Build();
            }
            popup.Location = form.PointToClient(anchor.PointToScreen(new Point(0, anchor.Height)));
            popup.Visible = true;
            popup.BringToFront();
            Application.AddMessageFilter(filter);
            anchor.Checked = true;
        }

        private void Build()
        {
            int y = 4;
            foreach (BarItemLink link in ItemLinks)
            {
                y += link.BeginGroup ? 8 : 0;
                Control view = link.Item.CreateView();
                view.SetBounds(4, y, 120, 26);
                view.Click += delegate { HidePopup(); };
                popup.Controls.Add(view);
                y += 28;
            }
            Size size = new Size(128, y + 4);
            PopupControlContainer pane = RightPaneControlContainer;
            if (ShowRightPane && pane != null)
            {
                popup.Controls.Add(pane);
                pane.Location = new Point(size.Width, 0);
                pane.Visible = true;
                size = new Size(size.Width + pane.Width, Math.Max(size.Height, pane.Height));
                HookChildren(pane);
            }
            popup.ClientSize = size;
        }

        private void HookChildren(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                Hook(child);
            }
            parent.ControlAdded += delegate (object sender, ControlEventArgs e) { Hook(e.Control); };
        }

        private void Hook(Control control)
        {
            control.Click += delegate { HidePopup(); };
            HookChildren(control);
        }

        protected override void Dispose(bool disposing)
        {
            HidePopup();
            base.Dispose(disposing);
        }

        /// <summary>Closes the menu on a mouse press outside it, and swallows that press.</summary>
        private class OutsideClickFilter : IMessageFilter
        {
            private readonly ApplicationMenu menu;

            public OutsideClickFilter(ApplicationMenu menu)
            {
                this.menu = menu;
            }

            public bool PreFilterMessage(ref Message m)
            {
                Control target = Control.FromChildHandle(m.HWnd);
                bool inside = target == menu.anchor || target == menu.popup || menu.popup.Contains(target);
                if ((m.Msg != 0x201 && m.Msg != 0x204 && m.Msg != 0x207) || !menu.IsOpen || inside)
                {
                    return false;
                }
                menu.popup.BeginInvoke((MethodInvoker)menu.HidePopup);
                return true;
            }
        }
    }
}
