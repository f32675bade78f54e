/*
 * Edits one join link between two datasources in the query builder. LoadProps unwraps the link's
 * expression through left-hand brackets. A binary operator between two plain columns is shown as
 * two read-only column boxes and an operator combo; anything else goes into a free-text box.
 * LoadObjects fills the object boxes and the two outer-join checkboxes, swapping sides when the
 * expression lists them in the opposite order. CheckCanClose parses the typed text on OK into
 * newExpr, which SaveProps then prepares and assigns. SaveProps turns the checkbox pair into one
 * of four join kind classes, using the swap flag.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    ///  Summary description for Link Properties dialog
    /// </summary>
    public class LinkPropertiesForm : BasePropertiesForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelObjects;
        private System.Windows.Forms.Panel panelLeftObj;
        private System.Windows.Forms.CheckBox cbAllFromLeft;
        private System.Windows.Forms.TextBox textLeftObj;
        private System.Windows.Forms.Panel panelRightObj;
        private System.Windows.Forms.TextBox textRightObj;
        private System.Windows.Forms.CheckBox cbAllFromRight;
        private System.Windows.Forms.Panel panelSimple;
        private System.Windows.Forms.Panel panelLeftCol;
        private System.Windows.Forms.TextBox textLeftCol;
        private System.Windows.Forms.Panel panelOperator;
        private System.Windows.Forms.ComboBox comboOperator;
        private System.Windows.Forms.Panel panelRightCol;
        private System.Windows.Forms.TextBox textRightCol;
        private System.Windows.Forms.Panel panelExpression;
        private System.Windows.Forms.TextBox textExpression;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button bOk;
        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// The link being edited, cast from the base form's obj in LoadProps; the checkbox handlers
        /// read it as well.
        /// </summary>
        private Link link;
        /// <summary>
        /// True when the left box shows link.RightDatasource and the right box shows
        /// link.LeftDatasource.
        /// </summary>
        private bool reverseDatasources;
        /// <summary>
        /// The datasource shown on the left of the dialog, which is not always the link's left one.
        /// </summary>
        private DataSourceBase left;
        private DataSourceBase right;
        /// <summary>
        /// The link's expression as loaded, used in expression mode to fill the text box.
        /// </summary>
        private SQLExpressionItem expr;
        /// <summary>
        /// The expression parsed from the text box by CheckCanClose; SaveProps prepares it and
        /// stores it on the link.
        /// </summary>
        private SQLExpressionItem newExpr;
        /// <summary>
        /// The innermost binary operator found in LoadProps. SaveProps renames its operator in
        /// place, so the link keeps the same expression tree.
        /// </summary>
        private SQLExpressionOperatorBinary comparison;
        /// <summary>
        /// Set only in the simple-column branch of LoadProps; false selects the expression path in
        /// SaveProps.
        /// </summary>
        private bool showSimplePanel;

        /// <summary> 
        ///  Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelObjects = new System.Windows.Forms.Panel();
            this.panelRightObj = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.cbAllFromRight = new System.Windows.Forms.CheckBox();
            this.textRightObj = new System.Windows.Forms.TextBox();
            this.panelLeftObj = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.cbAllFromLeft = new System.Windows.Forms.CheckBox();
            this.textLeftObj = new System.Windows.Forms.TextBox();
            this.panelSimple = new System.Windows.Forms.Panel();
            this.panelRightCol = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.textRightCol = new System.Windows.Forms.TextBox();
            this.panelOperator = new System.Windows.Forms.Panel();
            this.comboOperator = new System.Windows.Forms.ComboBox();
            this.panelLeftCol = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.textLeftCol = new System.Windows.Forms.TextBox();
            this.panelExpression = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.textExpression = new System.Windows.Forms.TextBox();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.bOk = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.panelObjects.SuspendLayout();
            this.panelRightObj.SuspendLayout();
            this.panelLeftObj.SuspendLayout();
            this.panelSimple.SuspendLayout();
            this.panelRightCol.SuspendLayout();
            this.panelOperator.SuspendLayout();
            this.panelLeftCol.SuspendLayout();
            this.panelExpression.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelObjects
            // 
            this.panelObjects.Controls.Add(this.panelRightObj);
            this.panelObjects.Controls.Add(this.panelLeftObj);
            this.panelObjects.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelObjects.Location = new System.Drawing.Point(0, 0);
            this.panelObjects.Name = "panelObjects";
            this.panelObjects.Size = new System.Drawing.Size(354, 73);
            this.panelObjects.TabIndex = 0;
            // 
            // panelRightObj
            // 
            this.panelRightObj.Controls.Add(this.label2);
            this.panelRightObj.Controls.Add(this.cbAllFromRight);
            this.panelRightObj.Controls.Add(this.textRightObj);
            this.panelRightObj.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRightObj.Location = new System.Drawing.Point(172, 0);
            this.panelRightObj.Name = "panelRightObj";
            this.panelRightObj.Size = new System.Drawing.Size(182, 73);
            this.panelRightObj.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Location = new System.Drawing.Point(5, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(173, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Right Object";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbAllFromRight
            // 
            this.cbAllFromRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbAllFromRight.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbAllFromRight.Location = new System.Drawing.Point(5, 48);
            this.cbAllFromRight.Name = "cbAllFromRight";
            this.cbAllFromRight.Size = new System.Drawing.Size(173, 17);
            this.cbAllFromRight.TabIndex = 2;
            this.cbAllFromRight.Text = "Select All From Right";
            this.cbAllFromRight.UseVisualStyleBackColor = true;
            this.cbAllFromRight.CheckedChanged += new System.EventHandler(this.checkAllFromRight_CheckedChanged);
            // 
            // textRightObj
            // 
            this.textRightObj.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textRightObj.Location = new System.Drawing.Point(5, 24);
            this.textRightObj.Name = "textRightObj";
            this.textRightObj.ReadOnly = true;
            this.textRightObj.Size = new System.Drawing.Size(173, 20);
            this.textRightObj.TabIndex = 2;
            // 
            // panelLeftObj
            // 
            this.panelLeftObj.Controls.Add(this.label1);
            this.panelLeftObj.Controls.Add(this.cbAllFromLeft);
            this.panelLeftObj.Controls.Add(this.textLeftObj);
            this.panelLeftObj.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeftObj.Location = new System.Drawing.Point(0, 0);
            this.panelLeftObj.Name = "panelLeftObj";
            this.panelLeftObj.Size = new System.Drawing.Size(168, 73);
            this.panelLeftObj.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(161, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Left Object";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbAllFromLeft
            // 
            this.cbAllFromLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbAllFromLeft.Location = new System.Drawing.Point(4, 48);
            this.cbAllFromLeft.Name = "cbAllFromLeft";
            this.cbAllFromLeft.Size = new System.Drawing.Size(160, 17);
            this.cbAllFromLeft.TabIndex = 1;
            this.cbAllFromLeft.Text = "Select All From Left";
            this.cbAllFromLeft.UseVisualStyleBackColor = true;
            this.cbAllFromLeft.CheckedChanged += new System.EventHandler(this.checkAllFromLeft_CheckedChanged);
            // 
            // textLeftObj
            // 
            this.textLeftObj.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textLeftObj.Location = new System.Drawing.Point(4, 24);
            this.textLeftObj.Name = "textLeftObj";
            this.textLeftObj.ReadOnly = true;
            this.textLeftObj.Size = new System.Drawing.Size(160, 20);
            this.textLeftObj.TabIndex = 0;
            // 
            // panelSimple
            // 
            this.panelSimple.Controls.Add(this.panelRightCol);
            this.panelSimple.Controls.Add(this.panelOperator);
            this.panelSimple.Controls.Add(this.panelLeftCol);
            this.panelSimple.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSimple.Location = new System.Drawing.Point(0, 73);
            this.panelSimple.Name = "panelSimple";
            this.panelSimple.Size = new System.Drawing.Size(354, 50);
            this.panelSimple.TabIndex = 1;
            this.panelSimple.Visible = false;
            // 
            // panelRightCol
            // 
            this.panelRightCol.Controls.Add(this.label3);
            this.panelRightCol.Controls.Add(this.textRightCol);
            this.panelRightCol.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRightCol.Location = new System.Drawing.Point(211, 0);
            this.panelRightCol.Name = "panelRightCol";
            this.panelRightCol.Size = new System.Drawing.Size(143, 50);
            this.panelRightCol.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.Location = new System.Drawing.Point(5, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(134, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Right Column";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textRightCol
            // 
            this.textRightCol.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textRightCol.Location = new System.Drawing.Point(5, 22);
            this.textRightCol.Name = "textRightCol";
            this.textRightCol.ReadOnly = true;
            this.textRightCol.Size = new System.Drawing.Size(134, 20);
            this.textRightCol.TabIndex = 0;
            // 
            // panelOperator
            // 
            this.panelOperator.Controls.Add(this.comboOperator);
            this.panelOperator.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelOperator.Location = new System.Drawing.Point(137, 0);
            this.panelOperator.Name = "panelOperator";
            this.panelOperator.Size = new System.Drawing.Size(65, 50);
            this.panelOperator.TabIndex = 1;
            // 
            // comboOperator
            // 
            this.comboOperator.FormattingEnabled = true;
            this.comboOperator.Location = new System.Drawing.Point(4, 22);
            this.comboOperator.Name = "comboOperator";
            this.comboOperator.Size = new System.Drawing.Size(57, 21);
            this.comboOperator.TabIndex = 0;
            // 
            // panelLeftCol
            // 
            this.panelLeftCol.Controls.Add(this.label4);
            this.panelLeftCol.Controls.Add(this.textLeftCol);
            this.panelLeftCol.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeftCol.Location = new System.Drawing.Point(0, 0);
            this.panelLeftCol.Name = "panelLeftCol";
            this.panelLeftCol.Size = new System.Drawing.Size(137, 50);
            this.panelLeftCol.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.Location = new System.Drawing.Point(3, 4);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(130, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Left Column";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textLeftCol
            // 
            this.textLeftCol.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textLeftCol.Location = new System.Drawing.Point(4, 22);
            this.textLeftCol.Name = "textLeftCol";
            this.textLeftCol.ReadOnly = true;
            this.textLeftCol.Size = new System.Drawing.Size(129, 20);
            this.textLeftCol.TabIndex = 0;
            // 
            // panelExpression
            // 
            this.panelExpression.Controls.Add(this.label5);
            this.panelExpression.Controls.Add(this.textExpression);
            this.panelExpression.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelExpression.Location = new System.Drawing.Point(0, 123);
            this.panelExpression.Name = "panelExpression";
            this.panelExpression.Size = new System.Drawing.Size(354, 48);
            this.panelExpression.TabIndex = 2;
            this.panelExpression.Visible = false;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.Location = new System.Drawing.Point(3, 4);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(347, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Join Expression";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textExpression
            // 
            this.textExpression.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textExpression.Location = new System.Drawing.Point(4, 22);
            this.textExpression.Name = "textExpression";
            this.textExpression.Size = new System.Drawing.Size(346, 20);
            this.textExpression.TabIndex = 0;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.bOk);
            this.panelButtons.Controls.Add(this.bCancel);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 233);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(354, 34);
            this.panelButtons.TabIndex = 3;
            // 
            // bOk
            // 
            this.bOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bOk.Location = new System.Drawing.Point(192, 4);
            this.bOk.Name = "bOk";
            this.bOk.Size = new System.Drawing.Size(75, 23);
            this.bOk.TabIndex = 1;
            this.bOk.Text = "OK";
            this.bOk.UseVisualStyleBackColor = true;
            // 
            // bCancel
            // 
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(273, 4);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 0;
            this.bCancel.Text = "Cancel";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // LinkPropertiesForm
            // 
            this.AcceptButton = this.bOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(354, 267);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.panelExpression);
            this.Controls.Add(this.panelSimple);
            this.Controls.Add(this.panelObjects);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(360, 200);
            this.Name = "LinkPropertiesForm";
            this.ShowInTaskbar = false;
            this.Text = "Link Properties";
            this.panelObjects.ResumeLayout(false);
            this.panelRightObj.ResumeLayout(false);
            this.panelRightObj.PerformLayout();
            this.panelLeftObj.ResumeLayout(false);
            this.panelLeftObj.PerformLayout();
            this.panelSimple.ResumeLayout(false);
            this.panelRightCol.ResumeLayout(false);
            this.panelRightCol.PerformLayout();
            this.panelOperator.ResumeLayout(false);
            this.panelLeftCol.ResumeLayout(false);
            this.panelLeftCol.PerformLayout();
            this.panelExpression.ResumeLayout(false);
            this.panelExpression.PerformLayout();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Constructor

        public LinkPropertiesForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Runs after InitializeComponent so the controls it localizes already exist.
            Helpers.Localizer.LocalizeForm(this);
        }

        #endregion

        #region Events

        /// <summary>
        /// Also fires when LoadObjects sets Checked, so link must already be assigned by then.
        /// </summary>
        private void checkAllFromLeft_CheckedChanged(object sender, System.EventArgs e)
        {
            // with Oracle-style outer joins in WHERE, can't select all from both tables
            if (cbAllFromLeft.Checked && link.Place == LinkPlace.Where &&
                link.QueryBuilder.SyntaxProvider.IsSupportOracleJoins())
            {
                // Unchecking the other box raises its own handler. That handler does nothing
                // because its box is no longer checked, so this cannot loop.
                cbAllFromRight.Checked = false;
            }    
        }

        /// <summary>
        /// Mirror of the left handler: with Oracle-style joins in a WHERE link, checking this box
        /// clears the left box.
        /// </summary>
        private void checkAllFromRight_CheckedChanged(object sender, System.EventArgs e)
        {
            // with Oracle-style outer joins in WHERE, can't select all from both tables
            if (cbAllFromRight.Checked && link.Place == LinkPlace.Where && 
                link.QueryBuilder.SyntaxProvider.IsSupportOracleJoins())
            {
                cbAllFromLeft.Checked = false;
            }
        }

        #endregion

        #region Initialize Form

        /// <summary>
        /// AReverse true puts link.RightDatasource in the left box and link.LeftDatasource in the
        /// right, and each checkbox follows the side it now shows.
        /// </summary>
        private void LoadObjects(bool AReverse)
        {
            // SaveProps reads this flag to map the displayed sides back onto the link's own sides.
            reverseDatasources = AReverse;
            // The objects direct
            if (!AReverse)
            {
                left = link.LeftDatasource;
                right = link.RightDatasource;
                // These assignments raise the CheckedChanged handlers. In a WHERE link with Oracle
                // joins, if both sides are outer, setting the right box next unchecks the left
                // one, so the dialog opens showing only the right side as outer.
                cbAllFromLeft.Checked = (link.LeftType == LinkSideType.Outer);
                cbAllFromRight.Checked = (link.RightType == LinkSideType.Outer);
            }
                // The objects reverce
            else
            {
                left = link.RightDatasource;
                right = link.LeftDatasource;
                cbAllFromLeft.Checked = (link.RightType == LinkSideType.Outer);
                cbAllFromRight.Checked = (link.LeftType == LinkSideType.Outer);
            }

            // The text boxes are read-only, so the datasource names are for display only.
            textLeftObj.Text = left.DataSourceName;
            textRightObj.Text = right.DataSourceName;

            // if the link is placed in the FROM condition as a Join, then all joins are supported.
            // if the link is placed in the WHERE then can't select all from both tables (this join is Oracle-specific syntax)
            if (link.Place == LinkPlace.Where)
            {
                // In WHERE without Oracle-style joins, both boxes are disabled but still show the
                // link's current outer state.
                if (link.QueryBuilder.SyntaxProvider.IsSupportOracleJoins())
                {
                    cbAllFromLeft.Enabled = true;
                    cbAllFromRight.Enabled = true;
                }
                else
                {
                    cbAllFromLeft.Enabled = false;
                    cbAllFromRight.Enabled = false;
                }
            }
            else
            {
                cbAllFromLeft.Enabled = true;
                cbAllFromRight.Enabled = true;
            }
        }

        /// <summary>
        /// Chooses the editing mode from the expression's shape, fills the matching panel, shrinks
        /// the form to fit it and sets the side order used later by SaveProps.
        /// </summary>
        protected override void LoadProps()
        {
            base.LoadProps();
            // Must be assigned before LoadObjects runs. Setting the checkboxes there raises
            // CheckedChanged, and those handlers read link.
            link = (Link) obj;

            // Load the form and its objects
            expr = link.LinkExpression;
            // Follow only the left operand through nested brackets, so "((a = b))" reaches the "a
            // = b" comparison inside.
            SQLExpressionItem item = expr;
            while (item != null && item is SQLExpressionBrackets)
                item = ((SQLExpressionBrackets) item).LExpression;
            // The simple editor is used only when the innermost item is a binary operator whose
            // two operands are both plain columns. Anything else falls back to free-text editing.
            if (item != null && item is SQLExpressionOperatorBinary &&
                ((SQLExpressionOperatorBinary) item).LExpression != null &&
                ((SQLExpressionOperatorBinary) item).RExpression != null &&
                ((SQLExpressionOperatorBinary) item).LExpression is SQLExpressionColumn &&
                ((SQLExpressionOperatorBinary) item).RExpression is SQLExpressionColumn)
            {
                comparison = (SQLExpressionOperatorBinary) item;
                // showSimplePanel records the mode, so SaveProps knows whether to write the
                // operator or the expression.
                panelSimple.Visible = showSimplePanel = true;

                // One variable serves both operands; after the second assignment it holds the
                // right-hand column, which the swap test below relies on.
                SQLExpressionColumn column;

                column = (SQLExpressionColumn) comparison.LExpression;
                textLeftCol.Text = column.Column.QualifiedName;
                column = (SQLExpressionColumn) comparison.RExpression;
                textRightCol.Text = column.Column.QualifiedName;

                // The combo is filled with the provider's comparison operators before the current
                // operator text is shown in it.
                SQLContext.SyntaxProvider.GetComparisonOperators(comboOperator.Items);
                // The current operator is rendered as SQL text and shown in the editable combo, so
                // a value outside the list can still appear.
                comboOperator.Text = comparison.OperatorObj.SimpleSQL(SQLContext.SQLBuilderExpression);

                // Fit the height to the visible panels only. panelExpression stays hidden and
                // takes no space.
                this.ClientSize = new Size(this.ClientSize.Width, 
                    panelObjects.Height + panelSimple.Height + panelButtons.Height);
                // Focus starts on the operator, the only editable field in this mode.
                ActiveControl = comboOperator;

                // column now holds the right-hand operand. If it is not from the link's right
                // datasource, the expression lists the sides in the opposite order, so the sides
                // are swapped to line up with the column boxes.
                LoadObjects(!(column.Column.Datasource == link.RightDatasource.FromSource));
            }
            else
            {
                // In expression mode there are no column boxes to line up with, so the sides
                // always show in the link's own order.
                LoadObjects(false);

                panelExpression.Visible = true;
                textExpression.Text = expr.SimpleSQL(SQLContext.SQLBuilderExpression);
                // Example: 73 + 48 + 34 gives a client height of 155, down from the designer's
                // 267.
                this.ClientSize = new Size(this.ClientSize.Width,
                    panelObjects.Height + panelExpression.Height + panelButtons.Height);
                // Focus starts in the expression box, the only editable field in this mode.
                ActiveControl = textExpression;
            }
        }

        /// <summary>
        /// Writes the operator or the new expression back to the link, then sets the join kind from
        /// the two checkboxes and notifies listeners.
        /// </summary>
        protected override void SaveProps()
        {
            base.SaveProps();

            if (showSimplePanel)
            {
                // Whatever text is in the combo becomes the operator name, even text typed by hand
                // rather than picked from the list.
                comparison.OperatorObj.OperatorName = comboOperator.Text;
                // This because the operator can show a dialog that influences the simple sql
                link.NotifySQLUpdated();
            }
            else
            {
                if (newExpr != null)
                {
                    // These two lists are filled by the link and then passed to the new
                    // expression's recursive prepare and fixup.
                    ArrayList preparedContexts = new ArrayList();
                    ArrayList fixedUpContexts = new ArrayList();
                    // Contexts are collected from the link before the new expression is prepared
                    // and fixed up against them.
                    link.GatherPrepareAndFixupContext(preparedContexts, fixedUpContexts, true);
                    newExpr.PrepareAndFixupRecursive(preparedContexts, fixedUpContexts);
                }
                // Replacing the expression happens only in expression mode; in simple mode the
                // existing tree was edited in place above.
                link.LinkExpression = newExpr;
            }

            // Example in direct order: only "all from left" checked gives SQLJoinKindLeft, only
            // right gives SQLJoinKindRight, both give SQLJoinKindFull and neither gives
            // SQLJoinKindInner.
            Type joinKindClass;
            if (!reverseDatasources)
            {
                if (cbAllFromLeft.Checked)
                {
                    if (cbAllFromRight.Checked)
                    {
                        joinKindClass = typeof (SQLJoinKindFull);
                    }
                    else
                    {
                        joinKindClass = typeof (SQLJoinKindLeft);
                    }
                }
                else
                {
                    if (cbAllFromRight.Checked)
                    {
                        joinKindClass = typeof (SQLJoinKindRight);
                    }
                    else
                    {
                        joinKindClass = typeof (SQLJoinKindInner);
                    }
                }
            }
            else
            {
                // The displayed sides are swapped here, so one-sided choices invert. "All from
                // left" now means all rows from link.RightDatasource, which is a right join on the
                // link. Checking both boxes, or neither, gives the same kind in either order.
                if (cbAllFromLeft.Checked)
                {
                    if (cbAllFromRight.Checked)
                    {
                        joinKindClass = typeof (SQLJoinKindFull);
                    }
                    else
                    {
                        // Example: the left box shows link.RightDatasource, so keeping all of its
                        // rows is a right join on the link.
                        joinKindClass = typeof (SQLJoinKindRight);
                    }
                }
                else
                {
                    if (cbAllFromRight.Checked)
                    {
                        joinKindClass = typeof (SQLJoinKindLeft);
                    }
                    else
                    {
                        joinKindClass = typeof (SQLJoinKindInner);
                    }
                }
            }

            // The join kind is passed as a class type rather than an instance; the link applies it
            // itself.
            link.SetJoinKindClass(joinKindClass);
            // A link may have no owner, in which case nothing else is notified.
            if (link.DatasourceOwner != null)
            {
                link.DatasourceOwner.NotifySQLUpdated();
            }
        }

        /// <summary>
        /// Runs the base checks, then parses the typed expression so SaveProps can use it.
        /// </summary>
        protected override void CheckCanClose()
        {
            base.CheckCanClose();

            if (DialogResult == DialogResult.OK)
            {
                // Only the expression mode needs parsing; in simple mode the operator text is
                // applied directly in SaveProps.
                if (panelExpression.Visible)
                {
                    // The typed expression is parsed here before an OK close, so only text that
                    // parses can be accepted from the expression panel.
                    newExpr = link.SQLContext.ParseLogicalExpression(textExpression.Text, true);
                }
            }
        }

        #endregion
    }
}
