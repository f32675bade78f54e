/*
 * Holds one node of a web service parameter's nested structure: a property's name, types, value,
 * header and base class details, node ids, flags and a list of derived class names that each point
 * back at their line. HandleDerivedSetup fills the strings with empty values, zeroes both node ids
 * and creates the derived list, while CheckRequired needs a property name and type. There are two
 * copy routes. CopyDerivedClasses serves DataSourceParameter.CopyLines, which builds the line
 * itself, and Copy clones a whole line with its derived entries. DataSourceParameterLineDerived
 * records one base class name and its owning line, and its own Copy leaves that owner for the
 * caller to set.
 */
using System;
using System.Collections.Generic;
using lanleRa.PelroTec.Engine;
using DevExpress.XtraEditors.Repository;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Connectors.WebService
{
	#region DataSourceParameterLine
	[Serializable]
	[DataContract]
  public class DataSourceParameterLine : EntityBase
  {
    #region Private

    //general
    private Guid _id;
    private string _propertyName;
    private string _propertyType;
    private string _propertyValue;
    private string _headerPropertyType;
    private string _headerPropertyName;
    private string _baseClassType;
    /// <summary>
    /// Both copy routes keep NodeId and ParentNodeId unchanged, so links between copied lines use
    /// the same numbers as the originals.
    /// </summary>
    private int _nodeId;
    private int _parentNodeId;
    private bool _allowAdd;
    private bool _isEnum;
    private bool _isArray;
    private bool _isBasicArrayMember;
    private IList<DataSourceParameterLineDerived> _derivedClasses;
    private DataSourceParameter _dataSourceParameter;
    private string _underlyingType;
    private bool _isCyclic;
    #endregion
    #region Public
		/// <summary>
		/// Kept out of the data contract, so serialized lines carry no identity.
		/// </summary>
		[IgnoreDataMember]
    public virtual Guid Id
    {
      get { return _id; }
      set { _id = value; }
    }

		[DataMember]
    public virtual string PropertyName
    {
      get { return _propertyName; }
      set { _propertyName = value; }
    }

		[DataMember]
    public string PropertyType
    {
      get { return _propertyType; }
      set { _propertyType = value; }
    }

		[DataMember]
    public string UnderlyingType
    {
      get { return _underlyingType; }
      set { _underlyingType = value; }
    }

		[DataMember]
    public string PropertyValue
    {
      get { return _propertyValue; }
      set { _propertyValue = value; }
    }

		[DataMember]
    public virtual string HeaderPropertyType
    {
      get { return _headerPropertyType; }
      set { _headerPropertyType = value; }
    }

		[DataMember]
    public virtual string HeaderPropertyName
    {
      get { return _headerPropertyName; }
      set { _headerPropertyName = value; }
    }

		[DataMember]
    public virtual string BaseClassType
    {
      get { return _baseClassType; }
      set { _baseClassType = value; }
    }

		[DataMember]
    public virtual int NodeId
    {
      get { return _nodeId; }
      set { _nodeId = value; }
    }

		[DataMember]
    public virtual int ParentNodeId
    {
      get { return _parentNodeId; }
      set { _parentNodeId = value; }
    }

		[DataMember]
    public virtual bool AllowAdd
    {
      get { return _allowAdd; }
      set { _allowAdd = value; }
    }

		[DataMember]
    public virtual bool IsEnum
    {
      get { return _isEnum; }
      set { _isEnum = value; }
    }

		[DataMember]
    public virtual bool IsArray
    {
      get { return _isArray; }
      set { _isArray = value; }
    }

		[DataMember]
    public virtual bool IsBasicArrayMember
    {
      get { return _isBasicArrayMember; }
      set { _isBasicArrayMember = value; }
    }

		[DataMember]
		public virtual bool IsCyclic
		{
			get { return _isCyclic; }
			set { _isCyclic = value; }
		}

		[DataMember]
    public virtual IList<DataSourceParameterLineDerived> DerivedClasses
    {
      get { return _derivedClasses; }
      set { _derivedClasses = value; }
    }

		[DataMember]
    public virtual DataSourceParameter DataSourceParameter
    {
      get { return _dataSourceParameter; }
      set { _dataSourceParameter = value; }
    }


    #endregion
    #region Constructor

    public DataSourceParameterLine()
    {
    }
    #endregion
    #region Baseclass overrides
    /// <summary>
    /// The boolean flags are left as they are, false on a new object.
    /// </summary>
    public override void HandleDerivedSetup()
    {
      _propertyName = string.Empty;
      _propertyType = string.Empty;
      _underlyingType = string.Empty;
      _propertyValue = string.Empty;
      _headerPropertyType = string.Empty;
      _headerPropertyName = string.Empty;
      _baseClassType = string.Empty;
      _nodeId = 0;
      _parentNodeId = 0;
      _derivedClasses = new List<DataSourceParameterLineDerived>();
    }

    public override bool CheckRequired()
    {
      // Value may stay empty; only name and type are checked.
      return (!string.IsNullOrEmpty(PropertyName) && !string.IsNullOrEmpty(PropertyType));
    }
    #endregion
    /// <summary>
    /// Takes only BaseClassName from each entry and points the new entry at newLine, which the
    /// caller has already built; Ids are not carried over. An empty DerivedClasses gives an empty
    /// list.
    /// </summary>
    public IList<DataSourceParameterLineDerived> CopyDerivedClasses(DataSourceParameterLine newLine)
    {
      IList<DataSourceParameterLineDerived> dList = new List<DataSourceParameterLineDerived>();
      foreach (DataSourceParameterLineDerived derived in this.DerivedClasses)
      {
        dList.Add(
            new DataSourceParameterLineDerived()
              {
                BaseClassName = derived.BaseClassName,
                DataSourceParameterLine = newLine
              }
          );
      }
      return dList;

    }

    /// <summary>
    /// Unlike CopyLines, this keeps PropertyValue as stored, with no runtime variable lookup. The
    /// copy gets no Id and no DataSourceParameter, so the caller attaches it to a parameter where
    /// needed.
    /// </summary>
    public DataSourceParameterLine Copy()
    {
      DataSourceParameterLine newItem = new DataSourceParameterLine()
        {
          PropertyName = this.PropertyName,
          PropertyType = this.PropertyType,
          PropertyValue = this.PropertyValue,
          HeaderPropertyType = this.HeaderPropertyType,
          HeaderPropertyName = this.HeaderPropertyName,
          BaseClassType = this.BaseClassType,
          NodeId = this.NodeId,
          ParentNodeId = this.ParentNodeId,
          AllowAdd = this.AllowAdd,
          IsEnum = this.IsEnum,
          IsArray = this.IsArray,
          IsBasicArrayMember = this.IsBasicArrayMember,
          UnderlyingType = this.UnderlyingType,
          IsCyclic = this.IsCyclic

        };
      // Adds to the list newItem already holds, as the initializer above does not create one; each
      // copied entry is then pointed at newItem instead of this line.
      foreach (DataSourceParameterLineDerived derived in this.DerivedClasses)
      {
        DataSourceParameterLineDerived newDerived = derived.Copy();
        newDerived.DataSourceParameterLine = newItem;
        newItem.DerivedClasses.Add(newDerived);
      }
      return newItem;
    }
  }
	#endregion
	#region DataSourceParameterLineDerived

	  [Serializable]
	  [DataContract]
  public class DataSourceParameterLineDerived : EntityBase
  {
    #region Private
    private Guid _id;
    private string _baseClassName;
    private DataSourceParameterLine _parameterLine;
    #endregion
    #region Public
    /// <summary>
    /// Has no DataMember attribute, so under the data contract it is not serialized.
    /// </summary>
    public Guid Id
    {
      get { return _id; }
      set { _id = value; }
    }

		[DataMember]
    public string BaseClassName
    {
      get { return _baseClassName; }
      set { _baseClassName = value; }
    }

		[DataMember]
    public DataSourceParameterLine DataSourceParameterLine
    {
      get { return _parameterLine; }
      set { _parameterLine = value; }
    }

   

    #endregion

    #region Constructor
    public DataSourceParameterLineDerived()
    {

    }
    #endregion
    #region Baseclass Overrides
    public override void HandleDerivedSetup()
    {
      this.BaseClassName = string.Empty;
    }
    public override bool CheckRequired()
    {
      // Always valid; an empty BaseClassName is accepted.
      return true;
    }
    #endregion
    /// <summary>
    /// Copies only the name; the owning line stays null until the caller sets it, as
    /// DataSourceParameterLine.Copy does.
    /// </summary>
    public DataSourceParameterLineDerived Copy()
    {
      return new DataSourceParameterLineDerived()
      {
        BaseClassName = this.BaseClassName
      };
    }
  }
	#endregion
}
