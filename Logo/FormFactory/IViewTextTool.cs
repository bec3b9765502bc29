/*
 * Exposes the text tool dialog's buttons, text box, font and size pickers and style check boxes so
 * a presenter can read, set and wire them.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Logo.FormFactory
{
    public interface IViewTextTool
    {
        Button GetOkButton { get; }
        Button GetCancelButton { get;  }
        TextBox GetTextbox { get; }
        FontEdit GetFontDropDown { get;  }
        ComboBoxEdit GetFontSizeDropDown { get; }
        CheckBox GetBoldCheckBox { get; }
        CheckBox GetItalicCheckBox { get; }
        CheckBox GetUnderlineCheckBox { get; }
    }
}
