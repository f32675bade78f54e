/*
 * Declares contracts for query builder controls: union operators, subquery views, navigation
 * buttons, datasources, links and the select list. Each control interface extends IControl, whose
 * one method refreshes visual parameters from a ControlOwner. IStateSaver stands apart and moves
 * control state to and from an owner.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    using System.Windows.Forms;
    using System.Drawing;
    using System.Collections;

    internal interface IControl
    {
        void UpdateControlVisualParams(ControlOwner AOwner);
    }

    internal interface IUnionOperatorControl : IControl
    {
        /// <summary>
        /// Values go in through either the method or the write-only property; neither can be read
        /// back through this interface.
        /// </summary>
        void SetUnionOperator(string AValue);
        int UnionOperator { set; }
        void SetAll(bool AValue);
        bool All { set; }
    }

    internal interface ISubQueryControl : IControl
    {
        Control GetUnionNavBar();
        void Activate();
        void SetCaption(string AValue);
        string Caption { set; }
    }

    internal interface IUnionSubQueryControl : IControl
    {
        /// <summary>
        /// Gives the rectangle the union navigator aligns to, plus the parent controls hosting the
        /// select list and datasource controls.
        /// </summary>
        Rectangle GetUnionNavigatorAlignmentRect();
        Control GetSelectListParent();
        Control GetDatasourcesParent();
    }

    internal interface IUnionSubQueryNavButtonControl : IControl
    {
        void SetActive(bool AValue);
        bool Active { set; }
    }

    internal interface IDatasourceControl : IControl
    {
        void ReloadFieldsList(BaseSyntaxProvider ASyntaxProvider, MetadataFieldList AFieldsList);
        void UpdateChecksOnFields(ArrayList ACheckedFields);
        string GetCaption();
        void SetCaption(string AValue);
        string Caption { get; set; }
        /// <summary>
        /// Returns a rectangle for one field, looked up by its qualified name.
        /// </summary>
        Rectangle CalcFieldRect(SQLQualifiedName Field);
        void SetOptimalHeight();
    }

    internal interface ILinkControl : IControl
    {
        void Realign();
    }

    internal interface ISelectListControl : IControl
    {
        int GetCurrentRow();
        void SetCurrentRow(int Value);
        /// <summary>
        /// Row and column can be read and set through either the methods or the properties.
        /// </summary>
        int CurrentRow { get; set; }
        int GetCurrentCol();
        void SetCurrentCol(int AValue);
        int CurrentCol { get; set; }
        void FillList();
    }
    
    internal interface IStateSaver
    {
        /// <summary>
        /// Copies control state into the owner; the paired method reads it back from the same kind
        /// of owner.
        /// </summary>
        void SaveControlStateToOwner(ControlOwner AOwner);
        void RestoreControlStateFromOwner(ControlOwner AOwner);
    }
}
