/*
 * The dialogs the query builder opens, in their plainest working form: the properties dialogs of
 * a data source and of a query (one per dialect, all editing the select mode), the list from which
 * metadata objects are added to the active query, the metadata container loader, the parameters
 * prompt of a stored procedure, and the property sheet of the component itself. (The metadata
 * editor is MetadataContainerEditorForm.)
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>Builds the OK/Cancel row the dialogs share.</summary>
    internal static class DialogLayout
    {
        /// <summary>
        /// Docks a 36-pixel panel to the form's bottom holding OK and Cancel. Their DialogResult
        /// values let either button close a modal dialog with that result, and AcceptButton and
        /// CancelButton tie them to Enter and Esc.
        /// </summary>
        public static Panel AddButtons(Form form)
        {
            Panel panel = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Width = 75, Top = 6, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Width = 75, Top = 6, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            panel.Controls.Add(ok);
            panel.Controls.Add(cancel);
            // Positions are recomputed on each panel resize to keep both buttons at the right
            // edge: with a panel 320 wide, Cancel goes to 320 - 75 - 8 = 237 and OK to 237 - 75 -
            // 6 = 156.
            panel.Resize += (s, e) => { cancel.Left = panel.Width - cancel.Width - 8; ok.Left = cancel.Left - ok.Width - 6; };
            form.Controls.Add(panel);
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            return panel;
        }
    }

    /// <summary>Edits the alias of a data source.</summary>
    public class DataSourcePropertiesForm : BasePropertiesForm
    {
        private readonly TextBox _alias = new TextBox { Dock = DockStyle.Top };

        public DataSourcePropertiesForm()
        {
            Text = "Data source properties";
            ClientSize = new Size(320, 90);
            // Dock Top controls added later are docked first and so sit higher, which is why the
            // label is added after the text box it names.
            Controls.Add(_alias);
            Controls.Add(new Label { Text = "Alias:", Dock = DockStyle.Top });
            DialogLayout.AddButtons(this);
        }

        /// <summary>
        /// Runs the base load first, then reads the alias; the cast throws an InvalidCastException
        /// if obj is not a DataSource.
        /// </summary>
        protected override void LoadProps()
        {
            base.LoadProps();
            _alias.Text = ((DataSource)obj).Alias;
        }

        protected override void SaveProps()
        {
            base.SaveProps();
            ((DataSource)obj).Alias = _alias.Text;
        }
    }

    /// <summary>Edits the select mode (default, All, Distinct) of a union sub-query.</summary>
    public class QueryPropertiesForm : BasePropertiesForm
    {
        private readonly RadioButton _none = new RadioButton { Text = "Default", Dock = DockStyle.Top };
        private readonly RadioButton _all = new RadioButton { Text = "All", Dock = DockStyle.Top };
        private readonly RadioButton _distinct = new RadioButton { Text = "Distinct", Dock = DockStyle.Top };

        public QueryPropertiesForm()
        {
            Text = "Query properties";
            ClientSize = new Size(280, 130);
            // Added in reverse of the visual order, since the last Dock Top control ends up on
            // top: Default, All, Distinct from top to bottom.
            Controls.Add(_distinct);
            Controls.Add(_all);
            Controls.Add(_none);
            DialogLayout.AddButtons(this);
        }

        /// <summary>
        /// Maps the select mode to one radio button by its runtime type; a null mode, or any type
        /// other than the two tested, shows as Default.
        /// </summary>
        protected override void LoadProps()
        {
            base.LoadProps();
            SQLSubQuerySelectExpression q = ((UnionSubQuery)obj).QueryAST;
            _distinct.Checked = q.SelectMode is SQLSubQuerySelectModeDistinct;
            _all.Checked = q.SelectMode is SQLSubQuerySelectModeAll;
            _none.Checked = !_distinct.Checked && !_all.Checked;
        }

        /// <summary>
        /// Each save builds a fresh mode object bound to SQLContext, and Default clears SelectMode
        /// to null instead of storing a mode object.
        /// </summary>
        protected override void SaveProps()
        {
            base.SaveProps();
            SQLSubQuerySelectExpression q = ((UnionSubQuery)obj).QueryAST;
            if (_distinct.Checked)
                q.SelectMode = new SQLSubQuerySelectModeDistinct(SQLContext);
            else if (_all.Checked)
                q.SelectMode = new SQLSubQuerySelectModeAll(SQLContext);
            else
                q.SelectMode = null;
        }
    }

    /// <summary>
    /// The dialect forms declare no members, so each behaves exactly like QueryPropertiesForm.
    /// </summary>
    public class QueryPropertiesAccessForm : QueryPropertiesForm { }
    public class QueryPropertiesDB2Form : QueryPropertiesForm { }
    public class QueryPropertiesFBForm : QueryPropertiesForm { }
    public class QueryPropertiesMSSQLForm : QueryPropertiesForm { }
    public class QueryPropertiesMSSQLCEForm : QueryPropertiesForm { }
    public class QueryPropertiesOracleForm : QueryPropertiesForm { }
    public class QueryPropertiesPostgreSQLForm : QueryPropertiesForm { }
    public class QueryPropertiesSQLiteForm : QueryPropertiesForm { }
    public class QueryPropertiesVistaDBForm : QueryPropertiesForm { }

    /// <summary>
    /// Lists the visible objects of the metadata container; Add puts the selected ones into the
    /// active union sub-query of the query builder.
    /// </summary>
    public class AddObjectForm : Form, IAddObjectForm
    {
        private readonly QueryBuilder _queryBuilder;
        private readonly MetadataContainer _metadataContainer;
        /// <summary>
        /// MultiExtended lets the user pick several objects with Shift and Ctrl, and AddSelected
        /// adds all of them.
        /// </summary>
        private readonly ListBox _list = new ListBox { Dock = DockStyle.Fill, SelectionMode = SelectionMode.MultiExtended };

        /// <summary>
        /// Add and a double-click both call AddSelected without closing the dialog, so objects can
        /// be added repeatedly; only Close, which carries DialogResult.Cancel, ends it.
        /// </summary>
        public AddObjectForm(QueryBuilder queryBuilder, MetadataContainer metadataContainer)
        {
            _queryBuilder = queryBuilder;
            _metadataContainer = metadataContainer;
            Text = "Add object";
            ClientSize = new Size(320, 360);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(_list);
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            Button add = new Button { Text = "Add", Left = 8, Top = 6, Width = 75 };
            Button close = new Button { Text = "Close", Left = 90, Top = 6, Width = 75, DialogResult = DialogResult.Cancel };
            add.Click += (s, e) => AddSelected();
            _list.DoubleClick += (s, e) => AddSelected();
            buttons.Controls.Add(add);
            buttons.Controls.Add(close);
            Controls.Add(buttons);
            CancelButton = close;
            // Applies the saved size once here; OptionsUpdatedEventHandler repeats it when the
            // options change.
            ApplyOptions();
        }

        public Form GetForm()
        {
            return this;
        }

        public void OptionsUpdatedEventHandler(object sender, EventArgs e)
        {
            ApplyOptions();
        }

        /// <summary>
        /// Size is set only when the options exist and both width and height are positive;
        /// otherwise the 320 by 360 client size from the constructor stays. The options set the
        /// outer Size, frame included, not ClientSize.
        /// </summary>
        private void ApplyOptions()
        {
            AddObjectFormOptions options = _queryBuilder != null ? _queryBuilder.AddObjectFormOptions : null;
            if (options != null && options.Width > 0 && options.Height > 0)
                Size = new Size(options.Width, options.Height);
        }

        /// <summary>
        /// The list is rebuilt on every showing, so changes to the container since the last showing
        /// appear. Objects whose Visible is false are skipped, and a null container leaves the list
        /// empty.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            _list.Items.Clear();
            if (_metadataContainer == null)
                return;
            for (int i = 0; i < _metadataContainer.Count; i++)
            {
                MetadataObject mo = _metadataContainer[i];
                if (mo.Visible)
                    _list.Items.Add(new ListItem(mo));
            }
        }

        /// <summary>
        /// Does nothing unless the query builder has an active sub-query; each selected object is
        /// passed to the metadata tree's AddMetadataObject, and the DataSource it returns is not
        /// kept.
        /// </summary>
        private void AddSelected()
        {
            if (_queryBuilder == null || _queryBuilder.ActiveSubQuery == null)
                return;
            foreach (ListItem item in _list.SelectedItems)
                ((IMetadataTree)_queryBuilder.MetadataTree).AddMetadataObject(item.Object);
        }

        /// <summary>
        /// Wraps a metadata object so the list box, which shows each item's ToString, displays its
        /// full name while AddSelected gets the object back.
        /// </summary>
        private sealed class ListItem
        {
            public readonly MetadataObject Object;
            public ListItem(MetadataObject o) { Object = o; }
            public override string ToString() { return Object.FullNameStr; }
        }
    }

    /// <summary>
    /// Loads the metadata container from the database the metadata provider reaches (objects and
    /// schemas matching the filter); toFile also asks for an XML file and saves the result to it.
    /// </summary>
    public class MetadataContainerLoadForm : Form
    {
        private readonly MetadataContainer _metadataContainer;
        private readonly bool _toFile;
        /// <summary>
        /// Both masks start at %; they are used only when MetadataFilter is null.
        /// </summary>
        private readonly TextBox _objectMask = new TextBox { Dock = DockStyle.Top, Text = "%" };
        private readonly TextBox _schemaMask = new TextBox { Dock = DockStyle.Top, Text = "%" };

        /// <summary>
        /// Set by the caller before showing; when not null it replaces the two masks as the load
        /// criterion.
        /// </summary>
        public MetadataFilter MetadataFilter;
        /// <summary>
        /// Any non-null value is saved to after loading, whether the caller set it or the save
        /// dialog filled it in under toFile.
        /// </summary>
        public string XMLFileName;

        public MetadataContainerLoadForm(MetadataContainer metadataContainer, bool toFile)
        {
            _metadataContainer = metadataContainer;
            _toFile = toFile;
            Text = "Load metadata";
            ClientSize = new Size(320, 150);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(_schemaMask);
            Controls.Add(new Label { Text = "Schemas:", Dock = DockStyle.Top });
            Controls.Add(_objectMask);
            Controls.Add(new Label { Text = "Objects:", Dock = DockStyle.Top });
            DialogLayout.AddButtons(this);
        }

        /// <summary>
        /// Work happens only when closing with OK; setting e.Cancel keeps the form open. With
        /// toFile, cancelling the save dialog keeps this one open without loading. An exception
        /// from loading or saving is shown in a message box and also keeps the form open, so OK can
        /// be pressed again, and with toFile the file is asked for again on that retry.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            if (DialogResult != DialogResult.OK)
                return;
            try
            {
                if (_toFile)
                {
                    using (SaveFileDialog dlg = new SaveFileDialog { Filter = "XML files (*.xml)|*.xml" })
                    {
                        if (dlg.ShowDialog(this) != DialogResult.OK)
                        {
                            e.Cancel = true;
                            return;
                        }
                        XMLFileName = dlg.FileName;
                    }
                }
                if (MetadataFilter != null)
                    _metadataContainer.LoadMetadataByFilter(MetadataFilter, (SQLQualifiedName)null);
                else
                    _metadataContainer.LoadMetadataByMask(_objectMask.Text, _schemaMask.Text, (SQLQualifiedName)null);
                if (XMLFileName != null)
                    _metadataContainer.SaveToXMLFile(XMLFileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
        }
    }

    /// <summary>
    /// Asks for the call of a stored procedure with its parameters; ResultExpression is the call
    /// as typed, starting from the procedure name followed by empty brackets.
    /// </summary>
    public class ProcParamsForm : Form
    {
        private readonly TextBox _call = new TextBox { Dock = DockStyle.Top };

        /// <summary>
        /// Returns whatever the text box holds however the dialog was closed; only the result of
        /// ShowDialog tells whether it was confirmed.
        /// </summary>
        public string ResultExpression
        {
            get { return _call.Text; }
        }

        public ProcParamsForm()
        {
            Text = "Stored procedure parameters";
            ClientSize = new Size(360, 80);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(_call);
            Controls.Add(new Label { Text = "Call:", Dock = DockStyle.Top });
            DialogLayout.AddButtons(this);
        }

        /// <summary>
        /// Prefills the call before showing modally: for a procName of p the box starts as p(), and
        /// the parameters are typed between the brackets.
        /// </summary>
        public DialogResult ShowDialog(string procName)
        {
            _call.Text = procName + "()";
            return ShowDialog();
        }
    }

    /// <summary>The component's properties (and its SQL builder's) in a property grid.</summary>
    public class QueryBuilderPropertiesForm : Form
    {
        /// <summary>
        /// The grid shows the SQL builder only when the SqlBuilder flag is set and builder is not
        /// null, otherwise the query builder itself. The Fill grid is added before the
        /// bottom-docked Close button, so it is docked after the button and does not cover it.
        /// </summary>
        public QueryBuilderPropertiesForm(QueryBuilder queryBuilder, string title, QueryBuilderProperties flags, BaseSQLBuilder builder)
        {
            Text = title;
            ClientSize = new Size(420, 520);
            StartPosition = FormStartPosition.CenterParent;
            PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill };
            if ((flags & QueryBuilderProperties.SqlBuilder) != 0 && builder != null)
                grid.SelectedObject = builder;
            else
                grid.SelectedObject = queryBuilder;
            Controls.Add(grid);
            Button close = new Button { Text = "Close", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(close);
            CancelButton = close;
        }
    }

    /// <summary>
    /// The SUBSTRING(s FROM a [FOR b]) call of the older grammars: no function name, the
    /// parameters in order.
    /// </summary>
    public class SQLFunctionSubString : SQLFunction
    {
        /// <summary>
        /// Only passes the context to SQLFunction; it adds no members of its own.
        /// </summary>
        public SQLFunctionSubString(BaseSQLContext sqlContext) : base(sqlContext) { }
    }
}
