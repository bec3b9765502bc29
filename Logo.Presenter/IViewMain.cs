/*
 * Declares the contract a main window fulfils so that other code can reach its ribbon, bar items,
 * editors, image list and picture box without knowing the form's concrete type. Every member is a
 * getter except Text and CoordText, which also have setters, and Close, the only method.
 */
namespace Logo.Presenter
{
    #region USING DIRECTIVES

    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using System.Windows.Forms;

    #endregion USING DIRECTIVES


    /// <summary>
    /// Members return the controls themselves rather than copies of their state, so a caller can
    /// subscribe to their events or change their properties directly.
    /// </summary>
    public interface IViewMain
    {
        #region BAR BUTTON ITEMS

        BarButtonItem GettsbNew { get; }
        BarButtonItem GettsbOpen { get; }
        BarButtonItem GettsbSave { get; }
        BarButtonItem GettsbCut { get; }
        BarButtonItem GettsbCopy { get; }
        BarButtonItem GettsbPaste { get; }
        BarButtonItem GettsbUndo { get; }
        BarButtonItem GettsbRedo { get; }
        BarButtonItem GettsbTransfer { get; }
        BarButtonItem GettsbSelect { get; }
        BarButtonItem GettsbPen { get; }
        BarButtonItem GettsbLine { get; }
        BarButtonItem GettsbPaint { get; }
        BarButtonItem GettsbRect { get; }
        BarButtonItem GettsbEllipse { get; }
        BarButtonItem GettsbText { get; }
        BarButtonItem GettsbFlipHorizontal { get; }
        BarButtonItem GettsbFlipVertical { get; }
        BarButtonItem GettsbInvert { get; }
        BarButtonItem GettmiSelectAll { get; }
        BarButtonItem GettmiSaveAs { get; }
        BarButtonItem GettmiExit { get; }
        BarButtonItem GetbbiBGScheme { get; }
        BarButtonItem GetbbiBWScheme { get; }
        BarButtonItem GettmiAbout { get; }

        #endregion BAR BUTTON ITEMS


        #region BAR EDIT ITEMS

        /// <summary>
        /// A bar edit item holds its current value in EditValue, whose type depends on the
        /// repository item assigned as its editor.
        /// </summary>
        BarEditItem GettmiPort { get; }
        BarEditItem GettmiPasscode { get; }
        BarEditItem GetpbrTransfer { get; }
        BarEditItem GetpicActual { get; }
        BarEditItem ComPortEditItem { get; }

        #endregion BAR EDIT ITEMS


        #region BAR STATIC ITEMS

        BarStaticItem GetlblTransfer { get; }
        /// <summary>
        /// Unlike GetlblTransfer, CoordText exposes only text, so a caller can update it without
        /// handling a bar item.
        /// </summary>
        string CoordText { get; set; }

        #endregion BAR STATIC ITEMS


        #region REPOSITORY ITEMS

        /// <summary>
        /// Repository items are editor settings that bar edit items share, so a change here, such
        /// as the combo's item list, reaches every edit item using it.
        /// </summary>
        RepositoryItemTextEdit L3CodeEditItem { get; }
        RepositoryItemComboBox ComPortsCombo { get; }

        #endregion REPOSITORY ITEMS


        #region SPECIALTIES

        PictureBox GetpicZoomed { get; }
        PanelControl MrufPanel { get; }
        ImageList SmallImages { get; }
        ApplicationMenu ApplicationMenu { get; }
        RibbonQuickAccessToolbar QuickAccessToolbar { get; }
        RibbonControl RibbonControl { get; }

        #endregion SPECIALTIES


        #region PROPERTIES

        /// <summary>
        /// These members match members of a Windows Forms Form, so a form can satisfy them with its
        /// inherited implementations.
        /// </summary>
        string Text { get; set; }
        int Width { get; }
        int Height { get; }

        #endregion PROPERTIES


        #region METHODS

        void Close();

        #endregion METHODS

    }


}
