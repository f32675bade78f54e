/*
 * Typed collection of the MetadataParameter items of one procedure, with a Loaded flag that marks
 * the list as filled. Add and Insert set Loaded, so a list built one item at a time also counts as
 * loaded. MetadataProcedure builds its field-loading query only when Loaded is true.
 */
using System;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	public class MetadataParametersList : MetadataCollectionBase
	{
		private bool _loaded;

		public bool Loaded
		{
			get
			{
				return (_loaded);
			}
			set
			{
				_loaded = value;
			}
		}

		public MetadataParameter this[int index]
		{
			get
			{
				return GetItem (index);
			}
		}

		public MetadataParametersList (MetadataBase parent, BaseSQLContext sqlContext) : base (parent, sqlContext, typeof (MetadataParameter))
		{
		}		

		private MetadataParameter GetItem (int index)
		{
			// The cast holds because the base is constructed with MetadataParameter as its item
			// type.
			return ((MetadataParameter)Items[index]);
		}

		override protected String GetXMLItemName ()
		{
			return Helpers.xmlParametersTag;
		}

		public override void Assign (object source)
		{
			this.BeginUpdate ();
			try
			{
				base.Assign (source);
				// Loaded is copied, and NotifyUpdated raised, only when source is another
				// MetadataParametersList.
				if (source is MetadataParametersList)
				{
					_loaded = ((MetadataParametersList)source).Loaded;
					this.NotifyUpdated ();
				}
			}
			finally
			{
				this.EndUpdate ();
			}
		}

		public new MetadataParameter Add ()
		{
			_loaded = true;
			return (MetadataParameter)base.Add ();
		}

		public int IndexOf (MetadataParameter item)
		{
			return (base.IndexOf (item));
		}

		public new MetadataParameter Insert (int index)
		{
			_loaded = true;
			return (MetadataParameter)base.Insert (index);
		}

		public int Remove (MetadataParameter item)
		{
			return (base.Remove (item));
		}
	}
}
