/*
 * Represents one FROM-clause source of a visual query as a box on the diagram pane, which keeps
 * its alias, geometry and checked fields consistent with the SQL AST and the query's criteria
 * list. Geometry is read through and written through the first child control when one exists, and
 * held in private fields otherwise, so layout survives while no control exists. Field selection is
 * never stored directly: UpdateChecks rebuilds it from the criteria list, and UpdateCaption turns
 * it into the caption prefix. Loading from an AST hooks the field list's Updated event, so later
 * metadata changes reload the control, re-derive the checks and refresh the caption in that order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	/// <summary>
	/// This class represents any data source used in query.
	/// Data source can be any view or table of the database (which have to be placed on the diagram pane
	/// or tables which were used in subqueries that were used in FROM clause of the main query (not on diagram).
	/// Also instances of this class can represent user created hierarchical dataset (subqueries).
	/// </summary>
	[ToolboxItem(false)]
	public class DataSource : DataSourceBase
	{
		/// <summary>
		/// Set only by UpdateDatasourceType, which LoadFromAST runs after the AST is loaded, so it
		/// reads as the enum default until then.
		/// </summary>
		private DataSourceType _dataSourceType;
		
		/// <summary>
		/// Written only through SetCaption, which also pushes the value to the control when one
		/// exists.
		/// </summary>
		private string _caption;
		/// <summary>
		/// Holds the MetadataField of every selected field, plus a null entry when the all-columns
		/// item of this source is selected.
		/// </summary>
		private ArrayList _checkedFields; // cache for a _control
		private int _left; // cache for a _control
		private int _top; // cache for a _control
		private int _width; // cache for a _control
		private int _height; // cache for a _control

		/// <summary>
		/// Returns the type of the data source (table, view, stored procedure, subquery, function or other)
		/// </summary>
		public DataSourceType DatasourceType
		{
			get { return _dataSourceType; }
		}

		/// <summary>
		/// To get the data source's alias, to set the data source's alias
		/// </summary>

		public string Alias
		{
			// Returns an empty string, never null, when there is no alias node or token.
			get { return GetAlias(); }
			set { SetAlias(value); }
		}

		public SQLAliasObjectAlias AliasAST
		{
			get { return GetAliasAST(); }
		}

		/// <summary>
		/// To get data source caption - data source name with number of selected fields or cilcle bracets around
		/// </summary>
		public string Caption
		{
			get { return _caption; }
		}

		/// <summary>
		/// To get the list of data source's fields
		/// </summary>
		public MetadataFieldList Fields
		{
			get { return GetFields(); }
		}

		/// <summary>
		/// SQL AST object representing the data source's reference in FROM clause
		/// </summary>
		public SQLFromSource DataSourceAST
		{
			get { return FromSource; }
		}

		/// <summary>
		/// Data source metadata object
		/// </summary>
		public MetadataObject MetadataObject
		{
			get { return GetMetadataObject(); }
		}

		/// <summary>
		/// To get associated control - object which reperesents data source on the diagram pane. 
		/// </summary>
		public IDataSourceControl DSControl
		{
			get
			{
				return GetDSControl();
			}
		}
						
		/// <summary>
		/// To get/set the left coordinate of DSControl 
		/// </summary>
		public int Left
		{
			// Goes through GetLeft, so the value comes from the live control when one exists and
			// from the cached field otherwise.
			get { return GetLeft(); }
			set { SetLeft(value); }
		}

		/// <summary>
		/// To get/set the top coordinate of DSControl 
		/// </summary>
		public int Top
		{
			get { return GetTop(); }
			set { SetTop(value); }
		}

		/// <summary>
		/// To get/set the width of DSControl 
		/// </summary>
		public int Width
		{
			get { return GetWidth(); }
			set { SetWidth(value); }
		}

		/// <summary>
		/// To get/set the height of DSControl 
		/// </summary>
		public int Height
		{
			get { return GetHeight(); }
			set { SetHeight(value); }
		}

		/// <summary>
		/// Index of the icon for the type of the data source 
		/// </summary>
		public int IconIndex
		{
			get { return GetIconIndex(); }
		}

		/// <summary>
		/// To initialize new instane of the DataSource class with owner and QueryBuilder component
		/// </summary>
     	public DataSource(DatasourceGroup owner, DatasourceGroup updateParent, QueryBuilder queryBuilder) 
			: base(owner, updateParent, queryBuilder)
		{
			_checkedFields = new ArrayList();
			// Removed again in Dispose; RefreshMetadata runs on every syntax provider change while
			// the instance is alive.
			SQLContext.SyntaxProviderChanged += new EventHandler(this.SyntaxProviderChanged);
		}

		/// <summary>
		/// Clears all resourses allocated by or aquired by the instance of the DataSource.
		/// Disconnects the DataSource from the query and destroys the instance of DataSource
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Unsubscribed first, so a provider change during teardown cannot refresh a
			// half-detached source.
			SQLContext.SyntaxProviderChanged -= new EventHandler(this.SyntaxProviderChanged);

			// During teardown of the whole builder the query and group notifications are skipped,
			// and so is unhooking the field list handler.
			if (!this.QueryBuilder.IsDisposing)
			{
				if (this.Query != null && this.Group != null)
				{
					// The group reorder, the destroy notice and detaching from the group are
					// batched, so listeners see one update after all three are done.
					this.Query.BeginUpdate();
					try
					{
						Group.NotifyReorderNeeded();
						this.Query.NotifyDatasourceDestroying(this);
						Group = null;
					}
					finally
					{
						this.Query.EndUpdate();
					}
				}

				// Removes the handler added in LoadFromAST, so later field list updates no longer
				// reach this instance.
				FromSource.FieldList.Updated -= new EventHandler(this.FieldListChanged);
			}

			base.Dispose (disposing);
		}

		#region Properties internal implementation

		private string GetAlias()
		{
			if (FromSource == null || FromSource.Alias == null || FromSource.Alias.Alias == null)
				return "";
			else
				return FromSource.Alias.Alias.Token;
		}

		private SQLAliasObjectAlias GetAliasAST()
		{
			if (FromSource == null)
				return null;
			else
				return FromSource.Alias;
		}

		/// <summary>
		/// A null or empty value removes the alias node; a non-empty value reuses the node or
		/// creates one, always as a case-insensitive identifier. Any change triggers a recursive
		/// SQL update of the query.
		/// </summary>
		protected virtual void SetAlias(string value)
		{
			if (Alias != value)
			{
				if (FromSource.Alias != null)
				{
					if (value != null && value.Length > 0)
					{
						FromSource.Alias.Alias.Token = value;
						FromSource.Alias.Alias.CaseSensitive = false;
					}
					else
						FromSource.Alias = null;
				}
				else
				{
					if (value != null && value.Length > 0)
					{
						FromSource.Alias = new SQLAliasObjectAlias(this.SQLContext);
						FromSource.Alias.Alias = new AstTokenIdentifier(this.SQLContext, value, false);
					}
				}

				this.Query.NotifySQLUpdatedRecursive();
			}
		}

		/// <summary>
		/// Read-through cache: with a control present its current height is copied into _height
		/// before returning, so the cache tracks manual resizing.
		/// </summary>
		private int GetHeight()
		{
			if (DSControl != null)
				_height = DSControl.Height;
			return _height;
		}

		private int GetLeft()
		{
			if (DSControl != null)
				_left = DSControl.Left;
			return _left;
		}

		private int GetTop()
		{
			if (DSControl != null)
				_top = DSControl.Top;
			return _top;
		}

		private int GetWidth()
		{
			if (DSControl != null)
				_width = DSControl.Width;
			return _width;
		}

		/// <summary>
		/// With a control, the value is applied and then read back, so the cache holds whatever
		/// height the control actually accepted rather than the requested one.
		/// </summary>
		private void SetHeight(int value)
		{
			if (DSControl != null)
			{
				DSControl.Height = value;
				_height = DSControl.Height;
			}
			else
				_height = value;
		}

		private void SetLeft(int value)
		{
			if (DSControl != null)
			{
				DSControl.Left = value;
				_left = DSControl.Left;
			}
			else
				_left = value;
		}

		private void SetTop(int value)
		{
			if (DSControl != null)
			{
				DSControl.Top = value;
				_top = DSControl.Top;
			}
			else
				_top = value;
		}

		private void SetWidth(int value)
		{
			if (DSControl != null)
			{
				DSControl.Width = value;
				_width = DSControl.Width;
			}
			else
				_width = value;
		}

		private IDataSourceControl GetDSControl()
		{
			// GetControlsCount reports exactly one control, created by CreateControlInternal(0),
			// so the data source control is always at index 0.
			if (Controls.Count >= 1)
				return (IDataSourceControl)Controls[0];
			else
				return null;
		}

		private int GetIconIndex()
		{
			// Table, Function and Other all fall through to the table image index.
			switch (DatasourceType)
			{
				case (DataSourceType.View) : return this.QueryBuilder.AddObjectFormOptions.ImageIndexViews;
				case (DataSourceType.StoredProc) : return this.QueryBuilder.AddObjectFormOptions.ImageIndexProcs;
				case (DataSourceType.SubQuery) : return this.QueryBuilder.AddObjectFormOptions.ImageIndexQueries;
				default : return this.QueryBuilder.AddObjectFormOptions.ImageIndexTables;
			}
		}

		private MetadataFieldList GetFields()
		{
			if (FromSource == null || FromSource.FieldList == null)
				return null;
			else
				return FromSource.FieldList;
		}

		/// <summary>
		/// Context menu handler that resizes the box to fit its field list; does nothing while no
		/// control exists.
		/// </summary>
		protected void TuneHeightEvent(Object sender, System.EventArgs e)
		{
			if (DSControl != null)
				DSControl.SetOptimalHeight();
		}

		#endregion

		protected override void DoAfterUpdated()
		{
			base.DoAfterUpdated ();

			// Due to probable exception updating caption on desposed object, check if disposed already
			if (!this.QueryBuilder.IsDisposing && !IsDisposing)
				UpdateCaption();
		}

		#region Internals overrides

		protected override int GetControlsCount()
		{
			return 1;
		}

		/// <summary>
		/// The new control is added to the diagram pane's own controls so it is shown there; any
		/// index other than 0 yields null.
		/// </summary>
		protected override Control CreateControlInternal(int i)
		{
			if (i == 0)
			{
				Control dsControl = ControlFactory.GetDataSourceControl
							(this, this.Query.UnionPage.DiagramPane).GetControl();
				this.Query.UnionPage.DiagramPane.GetControl().Controls.Add(dsControl);
				return dsControl;
			}
			else
				return null;
		}

		/// <summary>
		/// Snapshots the control's geometry into the cache fields so RestoreControlParams can
		/// reapply it to a new control.
		/// </summary>
		protected override void SaveControlParams(int i)
		{
			base.SaveControlParams (i);

			_left = DSControl.Left;
			_top = DSControl.Top;
			_width = DSControl.Width;
			_height = DSControl.Height;
		}

		protected override void RestoreControlParams(int i)
		{
			DSControl.FieldListBackColor = this.QueryBuilder.DiagramObjectColor;
			DSControl.FieldListFont = this.QueryBuilder.DiagramObjectFont;

			if (FromSource != null)
				DSControl.ReloadFieldList(this.SQLContext, FromSource.FieldList);
			
			// All four cached values zero means the source was never placed, so it is sized to its
			// fields and positioned by the diagram pane's free-spot search.
			if (_width == 0 && _height == 0 && _top == 0 && _left == 0)
			{
				DSControl.SetOptimalHeight();
				_width = DSControl.Width;
				_height = DSControl.Height;

				Point p = this.Query.DiagramPane.FindPositionForNewDataSource(DSControl);
				DSControl.Left = p.X;
				DSControl.Top = p.Y;
			}
			else
			{
				DSControl.Left = _left;
				DSControl.Top = _top;
				// A saved position with a zero width or height keeps the position but recomputes
				// the size, e.g. X=40, Y=60, Width=0 gives an optimal size at (40,60).
				if (_width == 0 || _height == 0)
				{
					DSControl.SetOptimalHeight();
					_width = DSControl.Width;
					_height = DSControl.Height;
				}
				else
				{
					DSControl.Width = _width;
					DSControl.Height = _height;
				}
			}
			// Runs after the field list reload, so the checks are matched against the fields just
			// loaded into the control.
			UpdateChecks();
		}

		protected override void UpdateContolParams(int i)
		{
			base.UpdateContolParams (i);

			if (i == 0)
			{
				// Reapplies the builder's current diagram colour and font, then redraws the
				// caption.
				DSControl.FieldListBackColor = this.QueryBuilder.DiagramObjectColor;
				DSControl.FieldListFont = this.QueryBuilder.DiagramObjectFont;
				DSControl.UpdateCaption();
			}
		}
		
		#endregion
 
		#region Other internal members
	
		/// <summary>
		/// Updates DatasourceType property from the subtype of FromSource property and
		/// the table and procedure lists of QueryBuilder
		/// </summary>
		protected void UpdateDatasourceType()
		{
			try
			{
				if (FromSource != null)
				{
					// Plain object references are classified by looking the name up in the
					// builder's tables, then views, then procedures; the first match wins and no
					// match gives Other.
					if (FromSource is SQLFromObject)
					{
						if (this.QueryBuilder.IsNameOfTable(((SQLFromObject)FromSource).FromObj))
						{
							_dataSourceType = DataSourceType.Table;
						}
						else if (this.QueryBuilder.IsNameOfView(((SQLFromObject)FromSource).FromObj))
						{
							_dataSourceType = DataSourceType.View;
						}
						else if (this.QueryBuilder.IsNameOfProcedure(((SQLFromObject)FromSource).FromObj))
						{
							_dataSourceType = DataSourceType.StoredProc;
						}
						else
						{
							_dataSourceType = DataSourceType.Other;
						}
					}
					else if (FromSource is SQLFromQuery)
						_dataSourceType = DataSourceType.SubQuery;
					else if (FromSource is SQLFromFunction)
					{
						SQLFromFunction fromFunction = (SQLFromFunction)FromSource;
						// A function call counts as Function only when its name is a known
						// procedure; otherwise it is Other.
						if (this.QueryBuilder.IsNameOfProcedure(fromFunction.Name))
							_dataSourceType = DataSourceType.Function;
						else
							_dataSourceType = DataSourceType.Other;
					}
					else
						_dataSourceType = DataSourceType.Other;
				}
				else
					_dataSourceType = DataSourceType.Other;
			}
			catch
			{
				// Any failure during the lookups falls back to Table, which also selects the table
				// icon.
				_dataSourceType = DataSourceType.Table;
			}
		}
		
		/// <summary>
		/// Builds a new data source caption (with count of checked fields)
		/// </summary>
		protected void UpdateCaption()
		{
			string newCaption = this.DataSourceName;
			int selected = _checkedFields.Count;
			// Example: fields a and b plus the all-columns entry give 3 entries with a null, so
			// the caption becomes "(*2) Name"; only the all-columns entry gives "(*) Name"; a and
			// b alone give "(2) Name". Nothing is added when the option is off or nothing is
			// selected.
			if (this.QueryBuilder.CheckedFieldsCountInCaption && selected > 0)
			{
				if (_checkedFields.IndexOf(null) != -1)
				{
					if (selected - 1 > 0)
						newCaption = "(*" + (selected - 1).ToString() + ") " + newCaption;
					else
						newCaption = "(*) " + newCaption;
				}
				else
					newCaption = "(" + selected.ToString() + ") " + newCaption;
			}
			// The host's customization event may replace the caption before it is stored and
			// shown.
			this.QueryBuilder.OnCustomizeDatasourceCaption(this.QueryBuilder, this.Query, this, ref newCaption);
			SetCaption(newCaption);
			if (DSControl != null)
				DSControl.UpdateCaption();
		}

		#endregion

		protected override string GetDataSourceName()
		{
			// A non-empty alias wins over the name from the base class, so aliased sources show
			// and save under their alias.
			if (this.Alias != null && this.Alias != "")
				return this.Alias;
			else
				return base.GetDataSourceName();
		}

		public override void SaveLayout(XmlDocument document, XmlElement unionSubQuery, SQLBuilder sqlBuilder)
		{
			XmlElement dataSource = document.CreateElement("DataSource");
			unionSubQuery.AppendChild(dataSource);
			// The generated SQL of the source is the key that LoadLayout later matches on, so a
			// source whose SQL changes no longer finds its saved layout.
			dataSource.SetAttribute("SQL", this.GetResultSQL(sqlBuilder));
			dataSource.SetAttribute("X", this.Left.ToString());
			dataSource.SetAttribute("Y", this.Top.ToString());
			dataSource.SetAttribute("Height", this.Height.ToString());
			dataSource.SetAttribute("Width", this.Width.ToString());
		}

		public override void LoadLayout(XmlElement unionSubQuery, SQLBuilder sqlBuilder)
		{
			// Only the first child element with an equal SQL attribute is used; with no match the
			// current geometry is kept.
			XmlElement dataSource = Helpers.FindChildByNameAndAttribute
					("DataSource", "SQL", this.GetResultSQL(sqlBuilder), unionSubQuery);
			if (dataSource != null)
			{
				// Going through the property setters applies the values to the control when one
				// exists, or caches them for RestoreControlParams otherwise; a missing or
				// non-numeric attribute makes int.Parse throw.
				this.Left = int.Parse(dataSource.GetAttribute("X"));
				this.Top = int.Parse(dataSource.GetAttribute("Y"));
				this.Width = int.Parse(dataSource.GetAttribute("Width"));
				this.Height = int.Parse(dataSource.GetAttribute("Height"));
			}
		}

		#region Methods

		public void RefreshMetadata()
		{
			ArrayList dsList = new ArrayList();
			ArrayList unionList = new ArrayList();

			// Does nothing without a FROM source, a builder or a syntax provider, or while the
			// builder is shutting down.
			if (this.FromSource == null || this.QueryBuilder == null || this.QueryBuilder.IsDisposing ||
				this.SQLContext.SyntaxProvider == null)
				return;

			// Field list updates are batched, so the Updated handler runs once after the whole
			// refresh rather than per change.
			Fields.BeginUpdate();
			try
			{
				// Column prefixes are restored before the context lists are gathered and the fixup
				// runs; the sort and host customization come last, so they act on the refreshed
				// fields.
				FromSource.RestoreColumnPrefixRecursive(true);
				GatherPrepareAndFixupContext(dsList, unionList, false);
				FromSource.PrepareAndFixupRecursive(dsList, unionList);
				DoCustomizeDatasourceFieldsList();
			}
			finally
			{
				Fields.EndUpdate();
			}
		}

		/// <summary>
		/// Only selected fields are stored; an unchecked field is simply absent from the list.
		/// </summary>
		private void SetCheckInternal(bool Value, MetadataField field)
		{
			if (Value)
				_checkedFields.Add(field);
		}

		/// <summary>
		/// Rebuilds the selection from scratch: for each field the first criteria item that names
		/// this source and the same column decides its Select flag, and a field with no such item
		/// is unchecked.
		/// </summary>
		public override void UpdateChecks()
		{
			if (IsDisposing || this.QueryBuilder.IsDisposed)
				return;

			if (FromSource != null)
			{
				_checkedFields.Clear();
				bool check;
				MetadataField mf;
				// The all-columns entry is considered only when the syntax provider supports it; a
				// criteria item of this source with no column stands for it and is stored as a
				// null field.
				if (this.SQLContext.SyntaxProvider.IsSupportAllTableFieldsSelection())
				{
					check = false;
					for (int j = 0; j < Query.CriteriaList.Count; j++)
					{
						CriteriaItem item = Query.CriteriaList[j];
						if (item.ExpressionDatasourceAST== FromSource && item.ExpressionColumnAST == null)
						{
							check = item.Select;
							break;
						}
					}
					SetCheckInternal(check, null); // * field
				}
				for (int i = 0; i < FromSource.FieldList.Count; i++)
				{
					check = false;
					mf = FromSource.FieldList[i];
					for (int j = 0; j < Query.CriteriaList.Count; j++)
					{
						CriteriaItem item = Query.CriteriaList[j];
						// Column names are matched with the context's qualified name comparison,
						// not plain string equality.
						if (item.ExpressionDatasourceAST == FromSource && 
							item.ExpressionColumnAST != null && 
							SQLContext.CompareQualifiedNames(item.ExpressionColumnAST, mf.Name) == 0)
						{
							check = item.Select;
							break;
						}
					}
					SetCheckInternal(check, mf);
				}

				// The control and caption are only refreshed when a control exists; the list
				// itself is rebuilt either way.
				if (DSControl != null)
				{
					DSControl.UpdateChecks(_checkedFields);
					UpdateCaption(); // after _checkedFields is set
				}
			}
		}

		public override void GetDatasourcesBottomUp(ArrayList l)
		{
			if (this.FromSource != null)
			{
				// Inserted at the front, so callers that walk nested sources receive this source
				// ahead of entries already in the list.
				l.Insert(0, this.FromSource);
			}
		}

		/// <summary>
		/// Loading, field customization, event hookup, subquery loading and type detection run
		/// inside one update batch, and UpdateDatasourceType runs last, after the subqueries are
		/// loaded.
		/// </summary>
		public override bool LoadFromAST(SQLFromSource fs)
		{
			BeginUpdate();
			try
			{
				bool result = base.LoadFromAST(fs);
				DoCustomizeDatasourceFieldsList();
				fs.FieldList.Updated += new EventHandler(this.FieldListChanged);
				LoadSubQueries(FromSource);
				UpdateDatasourceType();
				return result;
			}
			finally
			{
				EndUpdate();
			}
		}
	
		/// <summary>
		/// Calculates Rectangle representing position of the field (the parameter)
		/// </summary>
		/// <param name="field"> SQLQualifiedName to find ( as a rule fully qualified)</param>
		/// <returns></returns>
		public Rectangle CalcFieldRect(SQLQualifiedName field)
		{
			// Returns an empty rectangle at the origin when no control exists.
			if (DSControl != null)
				return DSControl.CalcFieldRect(field, true);
			else
				return new Rectangle(0, 0, 0, 0);
		}

		/// <summary>
		/// Draws icon of the data source type
		/// </summary>
		/// <param name="g">Graphics object to draw on</param>
		/// <param name="x">X-coordinate</param>
		/// <param name="y">Y-coordinate</param>
		/// <returns>With of the icon image</returns>
		public int DrawSmallIcon(Graphics g, int x, int y)
		{
			// An index of -1 means no icon; nothing is drawn and 0 is returned so callers do not
			// advance their x-position.
			int II = IconIndex;
			if (-1 != II)
			{
				ImageList lst = this.QueryBuilder.AddObjectFormOptions.ImageListSmall;
				if (lst != null)
				{
					lst.Draw(g, x, y, II);
					return lst.ImageSize.Width;
				}
			}
			return 0;
		}

		#region Popup Menu

		/// <summary>
		/// The builder's shared menu is cleared and rebuilt on every call, so the returned menu
		/// reflects this source only until another object builds its own.
		/// </summary>
		public override ContextMenu GetPopupMenu()
		{
			// Define a popup menu for the field list diagram.
			QueryBuilder.PopupMenuClear();

			QueryBuilder.PopupMenuAddItem(
				null, Helpers.Localizer.GetString("strCheckAll", Helpers.strCheckAll), 
				new System.EventHandler(this.CheckAllEvent),
				false, false, true, null);

			QueryBuilder.PopupMenuAddItem(
				null, Helpers.Localizer.GetString("strUncheckAll", Helpers.strUncheckAll), 
				new System.EventHandler(this.UncheckAllEvent),
				false, false, true, null);

			QueryBuilder.PopupMenuAddItem(
				null, Helpers.Localizer.GetString("strRemove", Helpers.strRemove),
				new System.EventHandler(this.RemoveEvent),
				false, false, true, null);

			QueryBuilder.PopupMenuAddItem(
				null, Helpers.Localizer.GetString("strStrAftofitHeight", Helpers.strStrAftofitHeight), 
				new System.EventHandler(this.TuneHeightEvent),
				false, false, true, null);
	
			// A "-" caption is added as a separator between the field commands and the edit
			// command.
			QueryBuilder.PopupMenuAddItem(null, "-", null, false, false, true, null);

			QueryBuilder.PopupMenuAddItem(
				null, Helpers.Localizer.GetString("strEdit", Helpers.strEdit),
				new System.EventHandler(OnEditPropsEvent),
				true, false, true, null);
			
			QueryBuilder.PopupMenuCompleted();

			return QueryBuilder.PopupMenu;
		}

		internal override void RemoveEvent(object sender, EventArgs e)
		{
			// The host can veto removal by setting Cancel in the deleting event; otherwise the
			// source is disposed, which detaches it from its group and query.
			bool Cancel = false;
			this.QueryBuilder.OnDiagramObjectDeleting(this.Query, this, ref Cancel);
			if (Cancel) return;
			// removes this DataSource object from associated diagrams and the QueryTree.
			base.Dispose();
		}

		internal void UncheckAllEvent(object sender, EventArgs e)
		{
			CriteriaList crits = this.Query.CriteriaList;
			crits.BeginUpdate();
			try
			{
				// Removes every criteria row for each field inside one batch; the checks and
				// caption follow through the criteria list rather than being changed here.
				for (int i = 0; i < Fields.Count; i++)
				{
					crits.RemoveFields(this, Fields[i].Name);
				}
			}
			finally
			{
				crits.EndUpdate();
			}
		}

		internal void CheckAllEvent(object sender, EventArgs e)
		{
			CriteriaList crits = this.Query.CriteriaList;
			crits.BeginUpdate();
			try
			{
				CriteriaItem item;
				for (int i = 0; i < Fields.Count; i++)
				{
					// Reuses an existing criteria row for a field or adds one, then marks it
					// selected, so running it twice creates no duplicate rows.
					item = crits.FindField(this, Fields[i].Name);
					if (item == null)
						item = crits.AddField(this, Fields[i].Name);
					item.Select = true;
				}
			}
			finally
			{
				crits.EndUpdate();
			}
		}

		#endregion

		public override void GetDatasources(ArrayList list)
		{
			list.Add(this);
		}

		/// <summary>
		/// After the base handling, metadata is refreshed for the new provider and the box is
		/// resized to the possibly changed field list.
		/// </summary>
		protected override void SyntaxProviderChanged(object sender, EventArgs a)
		{
			base.SyntaxProviderChanged (sender, a);
			this.RefreshMetadata();
			if (DSControl != null)
				DSControl.SetOptimalHeight();
		}

		private void SetCaption(string value)
		{
			_caption = value;
			if (DSControl != null)
				DSControl.Caption = _caption;
		}

		private MetadataObject GetMetadataObject()
		{
			// Reads FromSource directly with no null check, unlike the other FromSource-based
			// getters.
			return FromSource.MetadataObject;
		}

		#endregion

		#region Event handlers

		/// <summary>
		/// Bound to the field list's Updated event in LoadFromAST. The reload comes before
		/// UpdateChecks, so the checks are pushed to a control that already lists the new fields.
		/// </summary>
		private void FieldListChanged(object fieldsList, EventArgs e)
		{
			if (this.QueryBuilder.IsDisposing)
				return;

			if (DSControl != null)
			{
				DSControl.ReloadFieldList(this.SQLContext, this.Fields);
				DSControl.SetOptimalHeight();
				UpdateChecks();
			}
		}

		private void MovePrimaryKeysToBegin()
		{
			// Move primary key fields to the begin of the list without changing the order
			int nextPos = 0;
			// Example: a, pk1, b, pk2 first moves pk1 to position 0, then pk2 to position 1,
			// giving pk1, pk2, a, b with the key order kept.
			for (int i = 0; i < Fields.Count; i++)
			{
				if (Fields[i].PrimaryKey)
				{
					Fields.Move(i, nextPos);
					nextPos++;
				}
			}
		}


		/// <summary>
		/// The builder's sort order is applied first, then optional key-first ordering, then the
		/// host's event, so the host sees and may change the final order. Without field list
		/// options only the event runs.
		/// </summary>
		protected void DoCustomizeDatasourceFieldsList()
		{
			Fields.BeginUpdate();
			try
			{
				if (this.QueryBuilder.FieldListOptions != null)
				{
					// sorting
					if (this.QueryBuilder.FieldListOptions.SortType == FieldListSortType.Name)
						Fields.Sort(new SortMetadataFieldsByNameComparer());
					else if (this.QueryBuilder.FieldListOptions.SortType == FieldListSortType.Description)
					{
						if (!this.QueryBuilder.FieldListOptions.DescriptionColumnOptions.UseLongDescription)
							Fields.Sort(new SortMetadataFieldsByShortDescriptionComparer());
						else
							Fields.Sort(new SortMetadataFieldsByLongDescriptionComparer());
					}

					// primary keys first
					if (this.QueryBuilder.FieldListOptions.KeyFieldsFirst)
						MovePrimaryKeysToBegin();
				}
				// event for user
				this.QueryBuilder.OnCustomizeDatasourceFieldList(this, Fields);
			}
			finally
			{
				Fields.EndUpdate();
			}
		}

		private class SortMetadataFieldsByNameComparer: IComparer<MetadataCollectionItemBase>
		{
			/// <summary>
			/// Compares by AltName, falling back to the unquoted name when AltName is null or
			/// empty, ignoring case.
			/// </summary>
			int System.Collections.Generic.IComparer<MetadataCollectionItemBase>.Compare(MetadataCollectionItemBase qn1, MetadataCollectionItemBase qn2)
			{
				MetadataField f1 = (MetadataField)qn1;
				MetadataField f2 = (MetadataField)qn2;
				string s1 = f1.AltName;
				if (string.IsNullOrEmpty(s1))
					s1 = f1.NameStrNotQuoted;
				string s2 = f2.AltName;
				if (string.IsNullOrEmpty(s2))
					s2 = f2.NameStrNotQuoted;
				return string.Compare(s1, s2, true);
			}
		}

		private class SortMetadataFieldsByShortDescriptionComparer: IComparer<MetadataCollectionItemBase>
		{
			int System.Collections.Generic.IComparer<MetadataCollectionItemBase>.Compare(MetadataCollectionItemBase qn1, MetadataCollectionItemBase qn2)
			{
				MetadataField f1 = (MetadataField)qn1;
				MetadataField f2 = (MetadataField)qn2;
				// Equal descriptions, ignoring case, are ordered by the same AltName-or-name key
				// as the name comparer.
				int result = string.Compare(f1.ShortDescription, f2.ShortDescription, true);
				if (result == 0)
				{
					string s1 = f1.AltName;
					if (string.IsNullOrEmpty(s1))
						s1 = f1.NameStrNotQuoted;
					string s2 = f2.AltName;
					if (string.IsNullOrEmpty(s2))
						s2 = f2.NameStrNotQuoted;
					result = string.Compare(s1, s2, true);
				}
				return result;
			}
		}

		private class SortMetadataFieldsByLongDescriptionComparer: IComparer<MetadataCollectionItemBase>
		{
			int System.Collections.Generic.IComparer<MetadataCollectionItemBase>.Compare(MetadataCollectionItemBase qn1, MetadataCollectionItemBase qn2)
			{
				MetadataField f1 = (MetadataField)qn1;
				MetadataField f2 = (MetadataField)qn2;
				// Same as the short description comparer but keyed on the long description, with
				// the same name tie-break.
				int result = string.Compare(f1.LongDescription, f2.LongDescription, true);
				if (result == 0)
				{
					string s1 = f1.AltName;
					if (string.IsNullOrEmpty(s1))
						s1 = f1.NameStrNotQuoted;
					string s2 = f2.AltName;
					if (string.IsNullOrEmpty(s2))
						s2 = f2.NameStrNotQuoted;
					result = string.Compare(s1, s2, true);
				}
				return result;
			}
		}

		#endregion

		#region IsFieldSelected

		public bool IsFieldSelected(MetadataField field)
		{
			// Answers from the list built by UpdateChecks, so it is only current after that has
			// run; passing null asks whether the all-columns entry is selected.
			return _checkedFields.IndexOf(field) != -1;
		}

		#endregion IsFieldSelected

	}
}
