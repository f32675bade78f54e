/*
 * Holds the display settings of the query structure tree: whether it is visible, its node
 * captions, its image indexes and which node groups start expanded. Each public property goes
 * through a private setter that stores the value and calls NotifyUpdated only when it differs.
 * DoUpdated then pushes the change to the owning QueryBuilder, but only once its controls exist.
 * TreeWidth keeps no field and reads and writes the owner's structure panel width directly.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	#region QueryStructureTreeOptions

	public class QueryStructureTreeOptions : UpdatablePersistent
	{
		/// <summary>
		/// Owner passed to the constructor and never reassigned; DoUpdated checks it for null,
		/// while TreeWidth dereferences it without a check.
		/// </summary>
		private QueryBuilder _queryBuilder;
		private bool _treeVisible = true;
		private bool _showFields = true;
		private bool _showFrom = true;
		private bool _expandQueryNodes = true;
		private bool _expandFieldsNodes = true;
		private bool _expandFromNodes = true;
		private bool _expandUnionsNodes = true;
		private ImageList _imageList;
		/// <summary>
		/// Image indexes start at -1, matching their DefaultValue attributes, so a new instance
		/// starts at its declared defaults.
		/// </summary>
		private int _fromImageIndex = -1;
		private int _fieldImageIndex = -1;
		private int _queriesImageIndex = -1;
		private int _fieldsImageIndex = -1;
		private int _fromObjImageIndex = -1;
		/// <summary>
		/// Initial captions equal the DefaultValue strings on their properties, so a designer
		/// serializer treats untouched captions as defaults and does not write them out.
		/// </summary>
		private string _fromNodeText = "FROM";
		private string _unionsNodeText = "UNIONS";
		private string _fieldsNodeText = "FIELDS";


		/// <summary>
		/// The base constructor receives null; the QueryBuilder is kept only in _queryBuilder.
		/// </summary>
		public QueryStructureTreeOptions(QueryBuilder Owner) : base(null)
		{
			_queryBuilder = Owner;
		}

        /// <summary>
        /// Gets the <see cref="QueryBuilder"/> instance the current <see cref="QueryStructureTreeOptions"/> 
		/// object belongs to.
        /// </summary>
		[Browsable(false)]
		public QueryBuilder QueryBuilder
		{
			get { return _queryBuilder; }
		}

        [DefaultValue(true)]
		public bool TreeVisible
		{
			get { return _treeVisible; }
			set { SetTreeVisible(value); }
		}

        /// <summary>
        /// DefaultValue(150) is only a declaration: the value is the live panel width, so it counts
        /// as the default only while that panel is exactly 150 wide.
        /// </summary>
        [DefaultValue(150)]
		public int TreeWidth
		{
			get { return this.GetTreeWidth(); }
			set { this.SetTreeWidth(value); }
		}

        [DefaultValue("UNIONS")]
		public string UnionsNodeText
		{
			get { return _unionsNodeText; }
			set { SetUnionsNodeText(value); }
		}

        [DefaultValue(true)]
		public bool ShowFields
		{
			get { return _showFields; }
			set { SetShowFields(value); }
		}

        [DefaultValue("FIELDS")]
		public string FieldsNodeText
		{
			get { return _fieldsNodeText; }
			set { SetFieldsNodeText(value); }
		}

        [DefaultValue(true)]
		public bool ShowFrom
		{
			get { return _showFrom; }
			set { SetShowFrom(value); }
		}

        [DefaultValue("FROM")]
		public string FromNodeText
		{
			get { return _fromNodeText; }
			set { SetFromNodeText(value); }
		}

		/// <summary>
		/// No DefaultValue attribute here, and the setter compares by reference, so assigning a
		/// different ImageList holding the same images still notifies.
		/// </summary>
		public ImageList ImageList
		{
			get { return _imageList; }
			set { this.SetImageList(value); }
		}

        [DefaultValue(-1)]
		public int QueriesImageIndex
		{
			get { return _queriesImageIndex; }
			set { SetQueriesImageIndex(value); }
		}

        [DefaultValue(-1)]
		public int FieldsImageIndex
		{
			get { return _fieldsImageIndex; }
			set { SetFieldsImageIndex(value); }
		}

        [DefaultValue(-1)]
		public int FieldImageIndex
		{
			get { return _fieldImageIndex; }
			set { SetFieldImageIndex(value); }
		}

        [DefaultValue(-1)]
		public int FromImageIndex
		{
			get { return _fromImageIndex; }
			set { SetFromImageIndex(value); }
		}

        [DefaultValue(-1)]
		public int FromObjImageIndex
		{
			get { return _fromObjImageIndex; }
			set { SetFromObjImageIndex(value); }
		}

        [DefaultValue(true)]
		public bool ExpandQueryNodes
		{
			get { return _expandQueryNodes; }
			set { SetExpandQueryNodes(value); }
		}

        [DefaultValue(true)]
		public bool ExpandUnionsNodes
		{
			get { return _expandUnionsNodes; }
			set { SetExpandUnionsNodes(value); }
		}

        [DefaultValue(true)]
		public bool ExpandFieldsNodes
		{
			get { return _expandFieldsNodes; }
			set { SetExpandFieldsNodes(value); }
		}

        [DefaultValue(true)]
		public bool ExpandFromNodes
		{
			get { return _expandFromNodes; }
			set { SetExpandFromNodes(value); }
		}

		/// <summary>
		/// Every private setter keeps the same rule of storing and calling NotifyUpdated only on a
		/// real change; for example, setting ExpandFieldsNodes to true while it is already true
		/// triggers no update.
		/// </summary>
		private void SetExpandFieldsNodes(bool value)
		{
			if (_expandFieldsNodes != value)
			{
				_expandFieldsNodes = value;
				NotifyUpdated();
			}
		}

		private void SetExpandFromNodes(bool value)
		{
			if (_expandFromNodes != value)
			{
				_expandFromNodes = value;
				NotifyUpdated();
			}
		}

		private void SetExpandQueryNodes(bool value)
		{
			if (_expandQueryNodes != value)
			{
				_expandQueryNodes = value;
				NotifyUpdated();
			}
		}

		private void SetExpandUnionsNodes(bool value)
		{
			if (_expandUnionsNodes != value)
			{
				_expandUnionsNodes = value;
				NotifyUpdated();
			}
		}

		private void SetFieldImageIndex(int value)
		{
			if (_fieldImageIndex != value)
			{
				_fieldImageIndex = value;
				NotifyUpdated();
			}
		}

		private void SetFieldsImageIndex(int value)
		{
			if (_fieldsImageIndex != value)
			{
				_fieldsImageIndex = value;
				NotifyUpdated();
			}
		}

		private void SetFieldsNodeText(string value)
		{
			// The string != operator compares content, so assigning an equal string from another
			// source causes no notification; null is compared like any other value.
			if (_fieldsNodeText != value)
			{
				_fieldsNodeText = value;
				NotifyUpdated();
			}
		}

		private void SetFromImageIndex(int value)
		{
			if (_fromImageIndex != value)
			{
				_fromImageIndex = value;
				NotifyUpdated();
			}
		}

		private void SetFromNodeText(string value)
		{
			if (_fromNodeText != value)
			{
				_fromNodeText = value;
				NotifyUpdated();
			}
		}

		private void SetFromObjImageIndex(int value)
		{
			if (_fromObjImageIndex != value)
			{
				_fromObjImageIndex = value;
				NotifyUpdated();
			}
		}

		private void SetImageList(ImageList value)
		{
			if (_imageList != value)
			{
				_imageList = value;
				NotifyUpdated();
			}
		}

		private void SetQueriesImageIndex(int value)
		{
			if (_queriesImageIndex != value)
			{
				_queriesImageIndex = value;
				NotifyUpdated();
			}
		}

		private void SetShowFields(bool value)
		{
			if (_showFields != value)
			{
				_showFields = value;
				NotifyUpdated();
			}
		}

		private void SetShowFrom(bool value)
		{
			if (_showFrom != value)
			{
				_showFrom = value;
				NotifyUpdated();
			}
		}

		private void SetTreeVisible(bool value)
		{
			if (_treeVisible != value)
			{
				_treeVisible = value;
				NotifyUpdated();
			}
		}

		private void SetUnionsNodeText(string value)
		{
			if (_unionsNodeText != value)
			{
				_unionsNodeText = value;
				NotifyUpdated();
			}
		}

		/// <summary>
		/// The base handler runs first; the owner is refreshed through DoUpdateControlParams only
		/// when it exists and reports ControlsCreated, so changes made before its controls are
		/// built just stay in the fields.
		/// </summary>
		protected override void DoUpdated()
		{
			base.DoUpdated();
            if (QueryBuilder != null && QueryBuilder.ControlsCreated)
            {
                _queryBuilder.DoUpdateControlParams();
            }
		}

		/// <summary>
		/// Copies another QueryStructureTreeOptions through the public setters, so each changed
		/// value goes through NotifyUpdated; TreeWidth is not copied. Any other source type is
		/// handed to the base Assign.
		/// </summary>
		public override void Assign(object source)
		{
			if (source is QueryStructureTreeOptions)
			{
				// EndUpdate sits in finally so the update bracket closes even if one of the
				// setters throws partway through the copy.
				BeginUpdate();
				try
				{
					TreeVisible = ((QueryStructureTreeOptions)source).TreeVisible;
					UnionsNodeText = ((QueryStructureTreeOptions)source).UnionsNodeText;
					ShowFields = ((QueryStructureTreeOptions)source).ShowFields;
					FieldsNodeText = ((QueryStructureTreeOptions)source).FieldsNodeText;
					ShowFrom = ((QueryStructureTreeOptions)source).ShowFrom;
					FromNodeText = ((QueryStructureTreeOptions)source).FromNodeText;
					ImageList = ((QueryStructureTreeOptions)source).ImageList;
					QueriesImageIndex = ((QueryStructureTreeOptions)source).QueriesImageIndex;
					FieldsImageIndex = ((QueryStructureTreeOptions)source).FieldsImageIndex;
					FieldImageIndex = ((QueryStructureTreeOptions)source).FieldImageIndex;
					FromImageIndex = ((QueryStructureTreeOptions)source).FromImageIndex;
					FromObjImageIndex = ((QueryStructureTreeOptions)source).FromObjImageIndex;
					ExpandQueryNodes = ((QueryStructureTreeOptions)source).ExpandQueryNodes;
					ExpandUnionsNodes = ((QueryStructureTreeOptions)source).ExpandUnionsNodes;
					ExpandFieldsNodes = ((QueryStructureTreeOptions)source).ExpandFieldsNodes;
					ExpandFromNodes = ((QueryStructureTreeOptions)source).ExpandFromNodes;
				}
				finally
				{
					EndUpdate();
				}
			}
			else
			{
				base.Assign(source);
			}
		}

		private int GetTreeWidth()
		{
			// Reads the owner's panel directly, so it needs a non-null QueryBuilder and returns
			// the panel's current width, not a stored value.
			return this.QueryBuilder._queryStructurePanel.Width;
		}

		private void SetTreeWidth(int value)
		{
			// Resizes the panel immediately and does not call NotifyUpdated, unlike every other
			// setter here.
			this.QueryBuilder._queryStructurePanel.Width = value;
		}

	}
	#endregion
}
