// Stand-in: a plain WinForms replacement for the DevExpress ribbon/editor library the program was
// written for, holding only the types and members the program uses. This file: panels, labels,
// font and combo editors, and the repository items that make the ribbon's editors.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A panel honouring Appearance.BackColor where its Options say so.</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl()
        {
            Appearance.Changed += delegate { Appearance.ApplyTo(this); };
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }
    }

    /// <summary>A self-sizing label honouring Appearance.BackColor/Font where its Options say so.</summary>
    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
            Appearance.Changed += delegate { Appearance.ApplyTo(this); };
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    /// <summary>A drop-down of the installed font family names; EditValue is the chosen name.</summary>
    public class FontEdit : ComboBox
    {
        private object edit_value;

        public FontEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Sorted = true;
            foreach (FontFamily family in FontFamily.Families)
            {
                if (!Items.Contains(family.Name))
                {
                    Items.Add(family.Name);
                }
            }
        }

        public object EditValue
        {
            get => edit_value;
            set
            {
                edit_value = value;
                int index = (value == null) ? -1 : Items.IndexOf(value.ToString());
                if (SelectedIndex != index)
                {
                    SelectedIndex = index;
                }
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (SelectedIndex >= 0)
            {
                edit_value = SelectedItem;
            }
            base.OnSelectedIndexChanged(e);
        }
    }

    /// <summary>An editable combo box whose list is Properties.Items.</summary>
    public class ComboBoxEdit : ComboBox
    {
        public ComboBoxEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDown;
            Properties.Items.Added = delegate (object item) { Items.Add(item); };
        }

        public RepositoryItemComboBox Properties { get; } = new RepositoryItemComboBox();
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, Style3D }

    public enum ButtonPredefines { Glyph, Close, Ellipsis, DropDown, Combo }

    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    /// <summary>A button of an editor; the combo's drop-down button is the combo's own.</summary>
    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, Numeric, RegEx, Regular, Simple }

    public enum AutoCompleteType { Default, None, Strong, Optimistic }

    /// <summary>An editor's input mask; RegEx and Numeric masks let only digits and backspace in.</summary>
    public class MaskProperties
    {
        public AutoCompleteType AutoComplete { get; set; }
        public string EditMask { get; set; }
        public MaskType MaskType { get; set; }

        /// <summary>
        /// A RegEx mask here lets in only digits and backspace whatever EditMask holds, unlike
        /// DevExpress, which checks input against the EditMask pattern itself.
        /// </summary>
        internal bool DigitsOnly => MaskType == MaskType.RegEx || MaskType == MaskType.Numeric;
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>The settings of an editor a BarEditItem shows; it makes that editor.</summary>
    public abstract class RepositoryItem : ISupportInitialize
    {
        public string Name { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// AllowFocused and BorderStyle are only stored in this stub: the editors made here take
        /// the focus and draw their plain WinForms borders regardless, unlike DevExpress, where
        /// these settings change the editor.
        /// </summary>
        public bool AllowFocused { get; set; } = true;
        public BorderStyles BorderStyle { get; set; }
        public bool ReadOnly { get; set; }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }

        internal abstract Control CreateEditor(BarEditItem item);

        internal abstract void ShowValue(Control editor, object value);
    }

    /// <summary>A text box honouring MaxLength and a digits-only mask.</summary>
    public class RepositoryItemTextEdit : RepositoryItem
    {
        public DefaultBoolean AllowNullInput { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public MaskProperties Mask { get; } = new MaskProperties();
        public int MaxLength { get; set; }

        internal override Control CreateEditor(BarEditItem item)
        {
            TextBox box = new TextBox();
            box.ReadOnly = ReadOnly;
            box.MaxLength = MaxLength > 0 ? MaxLength : box.MaxLength;
            box.KeyPress += delegate (object sender, KeyPressEventArgs e)
            {
                e.Handled = Mask.DigitsOnly && !char.IsDigit(e.KeyChar) && e.KeyChar != '\b';
            };
            box.TextChanged += delegate { item.EditValue = box.Text; };
            return box;
        }

        internal override void ShowValue(Control editor, object value)
        {
            if (editor.Text != Convert.ToString(value))
            {
                editor.Text = Convert.ToString(value);
            }
        }
    }

    /// <summary>The list of a combo box.</summary>
    public class ComboBoxItemCollection : NotifyingCollection<object>
    {
    }

    /// <summary>A combo box of Items; DisableTextEditor allows only picks from the list.</summary>
    public class RepositoryItemComboBox : RepositoryItemTextEdit
    {
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public NotifyingCollection<EditorButton> Buttons { get; } = new NotifyingCollection<EditorButton>();
        public TextEditStyles TextEditStyle { get; set; }

        internal override Control CreateEditor(BarEditItem item)
        {
            // The combo made here ignores the ReadOnly, MaxLength and Mask it inherits, unlike the
            // DevExpress combo editor, which honours them.
            ComboBox combo = new ComboBox();
            combo.DropDownStyle = TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            Action reload = delegate
            {
                object value = item.EditValue;
                combo.Items.Clear();
                foreach (object entry in Items)
                {
                    combo.Items.Add(entry);
                }
                ShowValue(combo, value);
            };
            reload();
            Items.Changed += reload;
            combo.Disposed += delegate { Items.Changed -= reload; };
            combo.SelectedIndexChanged += delegate
            {
                if (combo.SelectedIndex >= 0)
                {
                    item.EditValue = combo.SelectedItem;
                }
            };
            combo.TextChanged += delegate
            {
                if (combo.DropDownStyle == ComboBoxStyle.DropDown)
                {
                    item.EditValue = combo.Text;
                }
            };
            return combo;
        }

        internal override void ShowValue(Control editor, object value)
        {
            ComboBox combo = (ComboBox)editor;
            if (value != null && !combo.Items.Contains(value))
            {
                combo.Items.Add(value);
            }
            int index = (value == null) ? -1 : combo.Items.IndexOf(value);
            if (combo.SelectedIndex != index)
            {
                combo.SelectedIndex = index;
            }
            base.ShowValue(editor, value);
        }
    }

    /// <summary>A progress bar from 0 to 100 showing an int EditValue.</summary>
    public class RepositoryItemProgressBar : RepositoryItem
    {
        internal override Control CreateEditor(BarEditItem item)
        {
            return new ProgressBar();
        }

        internal override void ShowValue(Control editor, object value)
        {
            int percent;
            int.TryParse(Convert.ToString(value), out percent);
            ((ProgressBar)editor).Value = Math.Max(0, Math.Min(100, percent));
        }
    }

    /// <summary>A read-only picture box showing an Image EditValue at actual size.</summary>
    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public bool ShowMenu { get; set; }

        /// <summary>
        /// ShowMenu is kept but no context menu is made, unlike the DevExpress picture editor,
        /// which shows its cut, copy and paste menu when ShowMenu is true.
        /// </summary>
        internal override Control CreateEditor(BarEditItem item)
        {
            PictureBox picture = new PictureBox();
            picture.SizeMode = PictureBoxSizeMode.CenterImage;
            Appearance.ApplyTo(picture);
            return picture;
        }

        internal override void ShowValue(Control editor, object value)
        {
            ((PictureBox)editor).Image = value as Image;
        }
    }
}
