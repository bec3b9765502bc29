/*
 * Both base overloads return null unless a subclass overrides them. ViewTextToolFactory overrides
 * only the array overload, building a ViewTextTool from the given parameters.
 */
using Logo.CommandManagement;
using System.Windows.Forms;
namespace Logo.FormFactory
{
    public class DialogFormFactory
    {
        public virtual DialogForm GetDialogForm()
        {
            return null;
        }

        public virtual DialogForm GetDialogForm(object[] param)
        {
            return null;
        }
    }

    public class ViewTextToolFactory : DialogFormFactory
    {
        public override DialogForm GetDialogForm(object[] param)
        {
            return new ViewTextTool(param);
        }
    }
}
