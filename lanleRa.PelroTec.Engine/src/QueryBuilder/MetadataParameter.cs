/*
 * Describes one stored-procedure parameter: its name, alternative name, DbType, size, precision,
 * scale, direction and descriptions. The parameter can be copied from another parameter, saved to
 * XML and loaded from XML. GetXMLNode writes optional values only when they are set.
 * LoadFromXMLNode resets any absent element to the same default the constructor uses, so omitted
 * zeros and empty strings come back as 0 and "".
 */
using System;
using System.Data;
using System.Xml;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	public class MetadataParameter : MetadataCollectionItemBase
	{
		private AstTokenIdentifier _name;
		private string _altName;
		private System.Data.DbType _fieldType;
		private int _precision;
		private int _scale;
		private ParameterDirection _paramType;
		private int _size;
		private string _shortDescription;
		private string _longDescription;

		public AstTokenIdentifier Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

		public string AltName
		{
			get
			{
				return (_altName);
			}
			set
			{
				_altName = value;
			}
		}

		public System.Data.DbType FieldType
		{
			get
			{
				return (_fieldType);
			}
			set
			{
				_fieldType = value;
			}
		}

		public int Size
		{
			get
			{
				return (_size);
			}
			set
			{
				_size = value;
			}
		}

		public int Precision
		{
			get
			{
				return (_precision);
			}
			set
			{
				_precision = value;
			}
		}

		public int Scale
		{
			get
			{
				return (_scale);
			}
			set
			{
				_scale = value;
			}
		}

		public ParameterDirection ParamType
		{
			get
			{
				return (_paramType);
			}
			set
			{
				_paramType = value;
			}
		}

		public string ShortDescription
		{
			get
			{
				return (_shortDescription);
			}
			set
			{
				_shortDescription = value;
			}
		}

		public string LongDescription
		{
			get
			{
				return (_longDescription);
			}
			set
			{
				_longDescription = value;
			}
		}

		public MetadataParameter (MetadataBase parent, BaseSQLContext sqlContext) : base (parent, sqlContext)
		{
			_name = new AstTokenIdentifier (SQLContext);
			// These defaults match the values LoadFromXMLNode uses for absent elements.
			_fieldType = System.Data.DbType.Object;
			_precision = 0;
			_scale = 0;
			_paramType = ParameterDirection.Input;
			_size = 0;
		}		

		public override void Assign (object source)
		{
			// source must be a MetadataParameter. Any other type throws InvalidCastException at
			// the first cast, after base.Assign has already run, and EndUpdate still runs in
			// finally. Name is copied into this parameter's own identifier, not shared with the
			// source.
			this.BeginUpdate ();
			try
			{
				base.Assign (source);
				_name.Assign (((MetadataParameter)source).Name);
				_altName = ((MetadataParameter)source).AltName;
				_fieldType = ((MetadataParameter)source).FieldType;
				_size = ((MetadataParameter)source).Size;
				_precision = ((MetadataParameter)source).Precision;
				_scale = ((MetadataParameter)source).Scale;
				_paramType = ((MetadataParameter)source).ParamType;
				_shortDescription = ((MetadataParameter)source).ShortDescription;
				_longDescription = ((MetadataParameter)source).LongDescription;
				this.NotifyUpdated ();
			}
			finally
			{
				this.EndUpdate ();
			}
		}	

		internal override XmlElement GetXMLNode (XmlDocument doc, string nodeName)
		{
			XmlElement resultNode = base.GetXMLNode (doc, nodeName);
			resultNode.AppendChild (Name.GetXMLNode (doc, Helpers.xmlNameTag));
			// Empty strings and zero sizes, precisions and scales are omitted. The loader maps
			// their absence back to "" or 0.
			if (!String.IsNullOrEmpty (AltName))
			{
				resultNode.AppendChild (Helpers.CreateNodeWithValue (doc, Helpers.xmlAltNameTag, AltName));
			}
			resultNode.AppendChild (Helpers.CreateNodeWithValue (doc, Helpers.xmlTypeTag, FieldType));
			if (Size != 0)
			{
				resultNode.AppendChild (Helpers.CreateNodeWithValue (doc, Helpers.xmlSizeTag, Size));
			}
			if (Precision != 0)
			{
				resultNode.AppendChild (Helpers.CreateNodeWithValue (doc, Helpers.xmlPrecisionTag, Precision));
			}
			if (Scale != 0)
			{
				resultNode.AppendChild (Helpers.CreateNodeWithValue (doc, Helpers.xmlScaleTag, Scale));
			}
			resultNode.AppendChild (Helpers.CreateNodeWithValue (doc, Helpers.xmlParamTypeTag, ParamType));
			if (!String.IsNullOrEmpty (ShortDescription))
			{
				resultNode.AppendChild (Helpers.CreateNodeWithValue (doc, "descr", ShortDescription));
			}
			if (!String.IsNullOrEmpty (LongDescription))
			{
				resultNode.AppendChild (Helpers.CreateNodeWithValue (doc, "long_descr", LongDescription));
			}
			return (resultNode);
		}

		internal override void LoadFromXMLNode (XmlElement node)
		{
			base.LoadFromXMLNode (node);
			// A missing name element leaves Name as it was rather than clearing it.
			XmlElement nameNode = Helpers.FindChildElByName (Helpers.xmlNameTag, node);
			if (nameNode != null)
			{
				Name.LoadFromXMLNode (nameNode);
			}
			string tempStrValue;
			tempStrValue = Helpers.GetValueFromChildNode (node, Helpers.xmlAltNameTag);
			if (!String.IsNullOrEmpty (tempStrValue))
			{
				_altName = tempStrValue;
			}
			else
			{
				_altName = "";
			}
			// Read as Helpers.GuessTypeFromXMLValue reads it: a numeric type text is a field-type code
			// looked up in Helpers.TFieldTypeConversionHelper, other text is first tried as a DbType
			// member, so "Int32" gives DbType.Int32, then resolved with Type.GetType and mapped through
			// Helpers.TypeToDbType, so "System.String" is converted by type. A missing element gives
			// DbType.Object.
			_fieldType = Helpers.GuessTypeFromXMLValue (Helpers.GetValueFromChildNode (node, Helpers.xmlTypeTag));
			tempStrValue = Helpers.GetValueFromChildNode (node, Helpers.xmlSizeTag);
			// A non-numeric size, precision or scale makes int.Parse throw FormatException, which
			// aborts the load partway through.
			if (!String.IsNullOrEmpty (tempStrValue))
			{
				_size = int.Parse (tempStrValue);
			}
			else
			{
				_size = 0;
			}
			tempStrValue = Helpers.GetValueFromChildNode (node, Helpers.xmlPrecisionTag);
			if (!String.IsNullOrEmpty (tempStrValue))
			{
				_precision = int.Parse (tempStrValue);
			}
			else
			{
				_precision = 0;
			}
			tempStrValue = Helpers.GetValueFromChildNode (node, Helpers.xmlScaleTag);
			if (!String.IsNullOrEmpty (tempStrValue))
			{
				_scale = int.Parse (tempStrValue);
			}
			else
			{
				_scale = 0;
			}
			tempStrValue = Helpers.GetValueFromChildNode (node, Helpers.xmlParamTypeTag);
			// The direction is read as its integer value, so "2" gives ParameterDirection.Output.
			// A missing element gives Input.
			if (!String.IsNullOrEmpty (tempStrValue))
			{
				_paramType = (ParameterDirection)int.Parse (tempStrValue);
			}
			else
			{
				_paramType = ParameterDirection.Input;
			}
			tempStrValue = Helpers.GetValueFromChildNode (node, Helpers.xmlDescriptionTag);
			// Only a null result from GetValueFromChildNode takes the default. An empty value is
			// kept as it is.
			if (tempStrValue != null)
			{
				_shortDescription = tempStrValue;
			}
			else
			{
				_shortDescription = "";
			}
			tempStrValue = Helpers.GetValueFromChildNode (node, Helpers.xmlLongDescriptionTag);
			if (tempStrValue != null)
			{
				_longDescription = tempStrValue;
			}
			else
			{
				_longDescription = "";
			}
		}
	}	
}
