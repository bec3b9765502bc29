/*
 * Builds the text tool dialog's controls, then hands the form and its param array to a
 * ViewTextToolPresenter, which reaches the controls through the IViewTextTool getters. OK and
 * Cancel carry DialogResult values and are the form's accept and cancel buttons, so Enter and
 * Escape close it with that result.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Logo.Presenter;

namespace Logo.FormFactory
{
    /// <summary>
    /// The text tool dialog: the text, its font, size and style. OK accepts the text and Cancel
    /// drops it; the presenter does the rest.
    /// </summary>
    public class ViewTextTool : DialogForm, IViewTextTool
    {
        private ViewTextToolPresenter presenter;

        /// <summary>
        /// The same param array goes unchanged to both the DialogForm base and the presenter.
        /// </summary>
        public ViewTextTool(object[] param) : base(param)
        {
            InitializeComponent();
            // Must follow InitializeComponent; before it every getter below would return null.
            presenter = new ViewTextToolPresenter(this, param);
        }

        #region IViewTextTool Members

        /// <summary>
        /// The getters return the live designer controls themselves, not copies of their values.
        /// </summary>
        public Button GetOkButton
        {
            get { return btnOk; }
        }

        public Button GetCancelButton
        {
            get { return btnCancel; }
        }

        public TextBox GetTextbox
        {
            get { return txtText; }
        }

        public FontEdit GetFontDropDown
        {
            get { return fedFont; }
        }

        public ComboBoxEdit GetFontSizeDropDown
        {
            get { return cbeFontSize; }
        }

        public CheckBox GetBoldCheckBox
        {
            get { return chkBold; }
        }

        public CheckBox GetItalicCheckBox
        {
            get { return chkItalic; }
        }

        public CheckBox GetUnderlineCheckBox
        {
            get { return chkUnderline; }
        }

        #endregion

        #region Windows Form Designer generated code

        private System.Windows.Forms.TextBox txtText;
        private DevExpress.XtraEditors.FontEdit fedFont;
        /// <summary>
        /// Offers sizes 8 to 12 in steps of 1, then 14 to 28 in steps of 2, as strings.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbeFontSize;
        private System.Windows.Forms.CheckBox chkBold;
        private System.Windows.Forms.CheckBox chkItalic;
        private System.Windows.Forms.CheckBox chkUnderline;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtText = new System.Windows.Forms.TextBox();
            this.fedFont = new DevExpress.XtraEditors.FontEdit();
            this.cbeFontSize = new DevExpress.XtraEditors.ComboBoxEdit();
            this.chkBold = new System.Windows.Forms.CheckBox();
            this.chkItalic = new System.Windows.Forms.CheckBox();
            this.chkUnderline = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtText
            // 
            this.txtText.Location = new System.Drawing.Point(12, 12);
            this.txtText.Multiline = true;
            this.txtText.Name = "txtText";
            this.txtText.Size = new System.Drawing.Size(396, 80);
            this.txtText.TabIndex = 0;
            // 
            // fedFont
            // 
            this.fedFont.Location = new System.Drawing.Point(12, 104);
            this.fedFont.Name = "fedFont";
            this.fedFont.Size = new System.Drawing.Size(220, 24);
            this.fedFont.TabIndex = 1;
            // 
            // cbeFontSize
            // 
            this.cbeFontSize.Location = new System.Drawing.Point(244, 104);
            this.cbeFontSize.Name = "cbeFontSize";
            this.cbeFontSize.Properties.Items.AddRange(new object[] {
            "8",
            "9",
            "10",
            "11",
            "12",
            "14",
            "16",
            "18",
            "20",
            "22",
            "24",
            "26",
            "28"});
            this.cbeFontSize.Size = new System.Drawing.Size(70, 24);
            this.cbeFontSize.TabIndex = 2;
            // 
            // chkBold
            // 
            this.chkBold.Location = new System.Drawing.Point(12, 140);
            this.chkBold.Name = "chkBold";
            this.chkBold.Size = new System.Drawing.Size(80, 24);
            this.chkBold.TabIndex = 3;
            this.chkBold.Text = "Bold";
            // 
            // chkItalic
            // 
            this.chkItalic.Location = new System.Drawing.Point(100, 140);
            this.chkItalic.Name = "chkItalic";
            this.chkItalic.Size = new System.Drawing.Size(80, 24);
            this.chkItalic.TabIndex = 4;
            this.chkItalic.Text = "Italic";
            // 
            // chkUnderline
            // 
            this.chkUnderline.Location = new System.Drawing.Point(188, 140);
            this.chkUnderline.Name = "chkUnderline";
            this.chkUnderline.Size = new System.Drawing.Size(100, 24);
            this.chkUnderline.TabIndex = 5;
            this.chkUnderline.Text = "Underline";
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(252, 176);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 26);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(333, 176);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 26);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            // 
            // ViewTextTool
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(420, 214);
            this.Controls.Add(this.txtText);
            this.Controls.Add(this.fedFont);
            this.Controls.Add(this.cbeFontSize);
            this.Controls.Add(this.chkBold);
            this.Controls.Add(this.chkItalic);
            this.Controls.Add(this.chkUnderline);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ViewTextTool";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Text";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
