/*
 * Procedure metadata object that owns a parameter list. It builds the query that loads result
 * fields by calling the procedure with null for every parameter, and it hands field loading to the
 * SQL context.
 */
using System;
using System.Text;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	public class MetadataProcedure : MetadataObject
	{
		private MetadataParametersList _parameters;
		
		public MetadataParametersList Parameters 
		{
			get
			{
				return _parameters;
			}
			set
			{
				// The setter copies the given list's contents into the owned list instead of
				// replacing it, so references to Parameters held elsewhere stay valid.
				SetParameters (value);
			}
		}

		public MetadataProcedure (MetadataBase parent, BaseSQLContext sqlContext) : base (parent, sqlContext)
		{
			_parameters = new MetadataParametersList (this, SQLContext);
		}

		public override void Dispose()
		{
			_parameters.Dispose ();
			base.Dispose ();
		}

		public override void Assign (object source)
		{
			this.BeginUpdate ();
			try
			{
				base.Assign (source);
				if (source is MetadataProcedure)
				{
					Parameters = ((MetadataProcedure)source).Parameters;
				}
			}
			finally
			{
				this.EndUpdate ();
			}
		}

		public override string GetQueryToLoadFields(string fieldName)
		{
			string result = "";
			// Example: loaded with three parameters, the argument text is "null,null,null", and
			// loaded with none it is "". When not loaded, "" is returned without calling the
			// syntax provider.
			if (Parameters.Loaded)
			{
				StringBuilder sbParametersValues = new StringBuilder ();
				for (int i = 0; i < Parameters.Count; i++)
				{
					if (sbParametersValues.Length > 0)
					{
						sbParametersValues.Append (",");
					}
					sbParametersValues.Append ("null");
				}
				result = SQLContext.SyntaxProvider.GetQueryToLoadFieldsForProcedure (fieldName, FullName.QualifiedNameForServer, sbParametersValues.ToString ());
			}
			return (result);
		}

		private void SetParameters (MetadataParametersList parameters)
		{
			// Assigning the owned list to itself is skipped.
			if (parameters != _parameters)
			{
				_parameters.Assign (parameters);
			}
		}

		internal override String GetXMLItemName ()
		{
			return Helpers.xmlProcedureTag;
		}		

		protected override void LoadFieldsInternal()
		{
			SQLContext.LoadMetadataForProcedure (this);
		}
	}
}
