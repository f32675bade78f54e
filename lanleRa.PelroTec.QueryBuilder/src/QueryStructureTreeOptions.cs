/*
 * Holds the display options of the query structure tree: whether it is shown, its width, node
 * captions, an image list with per-node image indices, and whether each kind of node starts
 * expanded. Each setter except TreeWidth's writes its field only when the value differs and then
 * calls the inherited NotifyUpdated. That call runs DoUpdated once the outermost
 * BeginUpdate/EndUpdate pair closes, and the override here also asks the owning QueryBuilder to
 * refresh its control parameters. TreeWidth has no field: it reads and writes the builder's
 * structure panel width directly, so it raises no notification. Assign copies the other options
 * inside one update pair, so a bulk copy triggers at most one refresh.
 */
using System;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace lanleRa.PelroTec.QueryBuilder
{
	/// <summary>
	/// Options of the query structure tree.
	/// </summary>
	public class QueryStructureTreeOptions:UpdatablePersistent
	{
		QueryBuilder fQueryBuilder;
		[System.ComponentModel.Browsable(false)]
		public QueryBuilder QueryBuilder {
			get
			{ return fQueryBuilder; }
		}
		/// <summary>
		/// Whether show the structure tree 
		/// </summary>
		bool fTreeVisible;
		[System.ComponentModel.DefaultValue(true)]
		public bool TreeVisible {
			get
			{ return fTreeVisible; }
			set
			{ SetTreeVisible(value); }
		}
		/// <summary>
		/// The default of 150 is not applied by the constructor; the value comes from whatever
		/// width fStructureSpacePanel currently has.
		/// </summary>
		[System.ComponentModel.DefaultValue(150)]
		public int TreeWidth {
			get
			{ return GetTreeWidth(); }
			set
			{ SetTreeWidth(value); }
		}
		string fUnionsNodeText;
		[System.ComponentModel.DefaultValue("UNIONS")]
		public string UnionsNodeText {
			get
			{ return fUnionsNodeText; }
			set
			{ SetUnionsNodeText(value); }
		}
		bool fShowFields;
		[System.ComponentModel.DefaultValue(true)]
		public bool ShowFields {
			get
			{ return fShowFields; }
			set
			{ SetShowFields(value); }
		}
		string fFieldsNodeText;
		[System.ComponentModel.DefaultValue("FIELDS")]
		public string FieldsNodeText {
			get
			{ return fFieldsNodeText; }
			set
			{ SetFieldsNodeText(value); }
		}
		bool fShowFrom;
		[System.ComponentModel.DefaultValue(true)]
		public bool ShowFrom {
			get
			{ return fShowFrom; }
			set
			{ SetShowFrom(value); }
		}
		string fFromNodeText;
		[System.ComponentModel.DefaultValue("FROM")]
		public string FromNodeText {
			get
			{ return fFromNodeText; }
			set
			{ SetFromNodeText(value); }
		}
		ImageList fImageList;
		public ImageList ImageList {
			get
			{ return fImageList; }
			set
			{ SetImageList(value); }
		}
		int fQueriesImageIndex;
		[System.ComponentModel.DefaultValue(-1)]
		public int QueriesImageIndex {
			get
			{ return fQueriesImageIndex; }
			set
			{ SetQueriesImageIndex(value); }
		}
		int fFieldsImageIndex;
		[System.ComponentModel.DefaultValue(-1)]
		public int FieldsImageIndex {
			get
			{ return fFieldsImageIndex; }
			set
			{ SetFieldsImageIndex(value); }
		}
		int fFieldImageIndex;
		[System.ComponentModel.DefaultValue(-1)]
		public int FieldImageIndex {
			get
			{ return fFieldImageIndex; }
			set
			{ SetFieldImageIndex(value); }
		}
		int fFromImageIndex;
		[System.ComponentModel.DefaultValue(-1)]
		public int FromImageIndex {
			get
			{ return fFromImageIndex; }
			set
			{ SetFromImageIndex(value); }
		}
		int fFromObjImageIndex;
		[System.ComponentModel.DefaultValue(-1)]
		public int FromObjImageIndex {
			get
			{ return fFromObjImageIndex; }
			set
			{ SetFromObjImageIndex(value); }
		}
		bool fExpandQueryNodes;
		[System.ComponentModel.DefaultValue(true)]
		public bool ExpandQueryNodes {
			get
			{ return fExpandQueryNodes; }
			set
			{ SetExpandQueryNodes(value); }
		}
		bool fExpandUnionsNodes;
		[System.ComponentModel.DefaultValue(true)]
		public bool ExpandUnionsNodes {
			get
			{ return fExpandUnionsNodes; }
			set
			{ SetExpandUnionsNodes(value); }
		}
		bool fExpandFieldsNodes;
		[System.ComponentModel.DefaultValue(true)]
		public bool ExpandFieldsNodes {
			get
			{ return fExpandFieldsNodes; }
			set
			{ SetExpandFieldsNodes(value); }
		}
		bool fExpandFromNodes;
		[System.ComponentModel.DefaultValue(true)]
		public bool ExpandFromNodes {
			get
			{ return fExpandFromNodes; }
			set
			{ SetExpandFromNodes(value); }
		}

		/// <summary>
		/// The base receives a null parent, so inherited DoUpdated forwards nothing upward; change
		/// notice reaches only Updated subscribers and the QueryBuilder through the override below.
		/// </summary>
		public QueryStructureTreeOptions(QueryBuilder Owner):base(null)
		{
			fQueryBuilder = Owner;
			fTreeVisible = true;
			fUnionsNodeText = "UNIONS";
			fShowFields = true;
			fFieldsNodeText = "FIELDS";
			fShowFrom = true;
			fFromNodeText = "FROM";
			fImageList = null;
			fQueriesImageIndex = -1;
			fFieldsImageIndex = -1;
			fFieldImageIndex = -1;
			fFromImageIndex = -1;
			fFromObjImageIndex = -1;
			fExpandQueryNodes = true;
			fExpandUnionsNodes = true;
			fExpandFieldsNodes = true;
			fExpandFromNodes = true;
		}

		// Properties Set methods

		private void SetExpandFieldsNodes(bool Value)
		{
			// The equality guard keeps repeated assignment of the same value from causing a
			// refresh; all setters below follow this pattern.
			if (fExpandFieldsNodes != Value)
			{
				fExpandFieldsNodes = Value;
				NotifyUpdated();
			}
		}
		private void SetExpandFromNodes(bool Value)
		{
			if (fExpandFromNodes != Value)
			{
				fExpandFromNodes = Value;
				NotifyUpdated();
			}
		}
		private void SetExpandQueryNodes(bool Value)
		{
			if (fExpandQueryNodes != Value)
			{
				fExpandQueryNodes = Value;
				NotifyUpdated();
			}
		}
		private void SetExpandUnionsNodes(bool Value)
		{
			if (fExpandUnionsNodes != Value)
			{
				fExpandUnionsNodes = Value;
				NotifyUpdated();
			}
		}
		private void SetFieldImageIndex(int Value)
		{
			if (fFieldImageIndex != Value)
			{
				fFieldImageIndex = Value;
				NotifyUpdated();
			}
		}
		private void SetFieldsImageIndex(int Value)
		{
			if (fFieldsImageIndex != Value)
			{
				fFieldsImageIndex = Value;
				NotifyUpdated();
			}
		}
		private void SetFieldsNodeText(string Value)
		{
			// String != compares contents, so assigning an equal but separate string raises no
			// notification.
			if (fFieldsNodeText != Value)
			{
				fFieldsNodeText = Value;
				NotifyUpdated();
			}
		}
		private void SetFromImageIndex(int Value)
		{
			if (fFromImageIndex != Value)
			{
				fFromImageIndex = Value;
				NotifyUpdated();
			}
		}
		private void SetFromNodeText(string Value)
		{
			if (fFromNodeText != Value)
			{
				fFromNodeText = Value;
				NotifyUpdated();
			}
		}
		private void SetFromObjImageIndex(int Value)
		{
			if (fFromObjImageIndex != Value)
			{
				fFromObjImageIndex = Value;
				NotifyUpdated();
			}
		}
		private void SetImageList(ImageList Value)
		{
			// ImageList is compared by reference, so changes made inside the same ImageList object
			// raise no notification here.
			if (fImageList != Value)
			{
				fImageList = Value;
				NotifyUpdated();
			}
		}
		private void SetQueriesImageIndex(int Value)
		{
			if (fQueriesImageIndex != Value)
			{
				fQueriesImageIndex = Value;
				NotifyUpdated();
			}
		}
		private void SetShowFields(bool Value)
		{
			if (fShowFields != Value)
			{
				fShowFields = Value;
				NotifyUpdated();
			}
		}
		private void SetShowFrom(bool Value)
		{
			if (fShowFrom != Value)
			{
				fShowFrom = Value;
				NotifyUpdated();
			}
		}
		private void SetTreeVisible(bool Value)
		{
			if (fTreeVisible != Value)
			{
				fTreeVisible = Value;
				NotifyUpdated();
			}
		}
		private void SetUnionsNodeText(string Value)
		{
			if (fUnionsNodeText != Value)
			{
				fUnionsNodeText = Value;
				NotifyUpdated();
			}
		}


		/// <summary>
		/// Invoked from EndUpdate when the outermost update closes with a pending change, or from
		/// NotifyUpdated's own short BeginUpdate/EndUpdate when no update is open.
		/// </summary>
		protected override void DoUpdated()
		{
			base.DoUpdated();
			// Before the builder's controls exist, changed options live only in the fields and are
			// not pushed anywhere.
			if (this.QueryBuilder != null && this.QueryBuilder.ControlsCreated) {
				fQueryBuilder.DoUpdateControlParams();
			}
		}

		/// <summary>
		/// Assigns values from the given source
		/// </summary>
		public override void Assign(Object Source)
		{
			// A source of any other type goes to the base Assign, whose shown body does nothing.
			if (Source is QueryStructureTreeOptions)
			{
				// While the counter is above zero, each setter's NotifyUpdated only sets the
				// pending flag. If, say, three options differ, DoUpdated runs once, at EndUpdate,
				// rather than three times.
				BeginUpdate();
				try
				{
					TreeVisible = ((QueryStructureTreeOptions)Source).TreeVisible;
					UnionsNodeText = ((QueryStructureTreeOptions)Source).UnionsNodeText;
					ShowFields = ((QueryStructureTreeOptions)Source).ShowFields;
					FieldsNodeText = ((QueryStructureTreeOptions)Source).FieldsNodeText;
					ShowFrom = ((QueryStructureTreeOptions)Source).ShowFrom;
					FromNodeText = ((QueryStructureTreeOptions)Source).FromNodeText;
					ImageList = ((QueryStructureTreeOptions)Source).ImageList;
					QueriesImageIndex = ((QueryStructureTreeOptions)Source).QueriesImageIndex;
					FieldsImageIndex = ((QueryStructureTreeOptions)Source).FieldsImageIndex;
					FieldImageIndex = ((QueryStructureTreeOptions)Source).FieldImageIndex;
					FromImageIndex = ((QueryStructureTreeOptions)Source).FromImageIndex;
					FromObjImageIndex = ((QueryStructureTreeOptions)Source).FromObjImageIndex;
					ExpandQueryNodes = ((QueryStructureTreeOptions)Source).ExpandQueryNodes;
					ExpandUnionsNodes = ((QueryStructureTreeOptions)Source).ExpandUnionsNodes;
					ExpandFieldsNodes = ((QueryStructureTreeOptions)Source).ExpandFieldsNodes;
					ExpandFromNodes = ((QueryStructureTreeOptions)Source).ExpandFromNodes;
				}
				finally
				{
					// In finally so the counter still drops back if a setter throws. A leftover
					// positive count would make every later change only mark itself as pending and
					// never refresh.
					EndUpdate();
				}
			}
			else
				base.Assign(Source);
		}

		private int GetTreeWidth()
		{
			// Needs a non-null QueryBuilder with its panel already created; a null builder here
			// gives a NullReferenceException.
			return QueryBuilder.fStructureSpacePanel.Width;
		}
		private void SetTreeWidth(int Value)
		{
			// The panel width changes at once, with no NotifyUpdated and no DoUpdateControlParams
			// call.
			QueryBuilder.fStructureSpacePanel.Width = Value;
		}
	}
}
