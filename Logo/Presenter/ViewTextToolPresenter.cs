/*
 * Drives the text tool dialog through IViewTextTool. It fills the text box and font controls from
 * the constructor parameters and any saved registry settings, and links the OK button to a
 * command. Each font, size or style edit rebuilds one Font and applies it to the text box. On OK
 * the text is trimmed, and when a RegistryServices was passed in, the chosen font is saved under
 * the same three keys that ApplyDefaults reads on the next launch.
 */
using System;
using System.Linq;
using Logo.CommandManagement;
using Logo.FormFactory;
using System.Drawing;
using DevExpress.XtraEditors;
using Logo.Services;
using System.Windows.Forms;

namespace Logo.Presenter
{
    public class ViewTextToolPresenter
    {
        private IViewTextTool view;
        private CommandManager cmd_mgr;
        /// <summary>
        /// Owned by this presenter: each ApplyFontSelection disposes the previous instance, and the
        /// current one is the same object shown by the text box.
        /// </summary>
        private Font selected_font;
        /// <summary>
        /// Null unless a RegistryServices was among the parameters; while null, nothing is read or
        /// saved.
        /// </summary>
        private RegistryServices registry;

        #region Handle Ok Button Click
        private void OnOk(Command cmd)
        {
            view.GetTextbox.Text = view.GetTextbox.Text.Trim();
            if (registry != null)
            {
                registry.SetValue("TextToolFontName", selected_font.Name);
                // Size is saved as whole points, truncated, so 10.5 pt is stored as "10".
                registry.SetValue("TextToolFontSize", ((int)selected_font.SizeInPoints).ToString());
                // Style is saved as its integer flag value, for example Bold plus Italic gives 1 |
                // 2 = 3; ApplyDefaults casts it back.
                registry.SetValue("TextToolFontStyle", ((int)selected_font.Style).ToString());
            }
        }
        #endregion

        #region Button Init
        private void InitAndBindButtons()
        {
            cmd_mgr = new CommandManager();
            cmd_mgr.Commands.Add(new Command("OK", new Command.ExecuteHandler(OnOk), null));
            /* Binds */
            cmd_mgr.Commands["OK"].CommandInstances.Add(view.GetOkButton);
        }
        #endregion

        #region Font Select Events

        private void ApplyFontSelection()
        {
            if (selected_font != null)
            {
                selected_font.Dispose();
            }

            int font_size;
            font_size = int.TryParse(view.GetFontSizeDropDown.Text, out font_size) ? Math.Min(28, font_size) : 10;
            FontStyle fs = FontStyle.Regular;
            if (view.GetBoldCheckBox.Checked)
            {
                fs |= FontStyle.Bold;
            }
            if (view.GetItalicCheckBox.Checked)
            {
                fs |= FontStyle.Italic;
            }
            if (view.GetUnderlineCheckBox.Checked)
            {
                fs |= FontStyle.Underline;
            }

            // The font picker's EditValue is turned into a string and used as the family name.
            selected_font = new Font(view.GetFontDropDown.EditValue.ToString(), Math.Max(font_size, 2), fs);

            view.GetTextbox.Font = selected_font;

        }
        private void fedFont_SelectedIndexChanged(object sender, EventArgs e)
        {
            ApplyFontSelection();
        }

        private void GetFontSizeDropDown_TextChanged(object sender, EventArgs e)
        {
            ApplyFontSelection();
        }

        private void GetFontSizeDropDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and backspace get through; setting Handled discards any other key, so
            // 'a' is swallowed while '5' is typed.
            e.Handled = !("0123456789" + '\b').Contains(e.KeyChar.ToString());
        }

        private void GetStyleCheckedChanged(object sender, EventArgs e)
        {
            ApplyFontSelection();
        }
        #endregion

        #region Bindings
        private void BindEvents()
        {
            view.GetFontDropDown.SelectedIndexChanged += new EventHandler(fedFont_SelectedIndexChanged);
            view.GetFontSizeDropDown.TextChanged += new EventHandler(GetFontSizeDropDown_TextChanged);
            view.GetFontSizeDropDown.KeyPress += new KeyPressEventHandler(GetFontSizeDropDown_KeyPress);
            view.GetBoldCheckBox.CheckedChanged += new EventHandler(GetStyleCheckedChanged);
            view.GetItalicCheckBox.CheckedChanged += new EventHandler(GetStyleCheckedChanged);
            view.GetUnderlineCheckBox.CheckedChanged += new EventHandler(GetStyleCheckedChanged);

        }
        #endregion

        #region Setup Defaults
        private void ApplyDefaults(object[] param)
        {

            string registry_font_name = null;
            string registry_font_size = null;
            string registry_font_style = null;
            FontStyle fs = FontStyle.Regular;

            view.GetTextbox.Text = "";
            registry = null;


            // Types are compared exactly, so a subclass of RegistryServices is not picked up. If
            // several strings are passed, the last one becomes the text, and other types are
            // ignored.
            foreach (object p in param)
            {
                if (p.GetType() == typeof(string))
                {
                    view.GetTextbox.Text = (string)p;
                }
                else if (p.GetType() == typeof(RegistryServices))
                {
                    registry = (RegistryServices)p;
                }
            }
            /* Place the caret at the end of the text at launch */
            view.GetTextbox.SelectionStart = view.GetTextbox.Text.Length;
            view.GetTextbox.SelectionLength = 0;
            if (registry != null)
            {
                registry_font_name = registry.GetValue("TextToolFontName") as string;
                registry_font_size = registry.GetValue("TextToolFontSize") as string;
                registry_font_style = registry.GetValue("TextToolFontStyle") as string;
            }

            // If any of the three keys is missing, the name and size fall back to Verdana 10. The
            // style is still parsed when present and otherwise stays Regular.
            if (registry_font_name == null || registry_font_size == null || registry_font_style == null)
            {
                registry_font_name = "Verdana";
                registry_font_size = "10";
            }
            {
                int int_for_fs;
                if (int.TryParse(registry_font_style, out int_for_fs))
                {
                    fs = (FontStyle)int_for_fs;
                }

                selected_font = new Font(registry_font_name, int.Parse(registry_font_size), fs);

                view.GetFontDropDown.EditValue = registry_font_name;
                // Shows the size the font actually got, as whole points. No handler runs yet
                // because BindEvents is called after ApplyDefaults.
                view.GetFontSizeDropDown.Text = ((int)selected_font.SizeInPoints).ToString();
                view.GetBoldCheckBox.Checked = selected_font.Bold;
                view.GetItalicCheckBox.Checked = selected_font.Italic;
                view.GetUnderlineCheckBox.Checked = selected_font.Underline;
                view.GetTextbox.Font = selected_font;
            }
        }
        #endregion

        public ViewTextToolPresenter(IViewTextTool view, object[] param)
        {
            this.view = view;
            // Defaults are applied before events are bound, so setting the controls here does not
            // trigger ApplyFontSelection, which would dispose and replace the font being built.
            ApplyDefaults(param);
            InitAndBindButtons();
            BindEvents();
        }
    }
}
