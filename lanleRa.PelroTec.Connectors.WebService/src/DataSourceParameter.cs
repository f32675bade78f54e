/*
 * Holds one parameter of a web service query: its name, type, value, flags, position and a list of
 * nested lines, plus a link back to the owning WebServiceQueryDataSource. HandleDerivedSetup gives
 * a new parameter empty strings, an empty line list and sequence -1, and CheckRequired accepts it
 * once name and type are filled. CopyLines builds fresh line objects for a run. In them, any line
 * value that names a runtime variable of the owning map is replaced by that variable's current
 * value, and the stored lines are left untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.WebService
{
#region DataSourceParameter
	[Serializable]
	[DataContract]
  public class DataSourceParameter : EntityBase
  {
    #region Private
    private Guid _id;

    //general 
    private string _parameterName;
    private string _parameterType;
    private string _parameterValue;
    private bool _isEnum;
    private bool _isArray;
    private WebServiceQueryDataSource _webServiceQueryDataSource;
    private IList<DataSourceParameterLine> _parameterLines;
    private string _underlyingType;
    private int _sequenceNumber;
    #endregion
    #region Public

		/// <summary>
		/// Kept out of the data contract, so a serialized parameter carries no identity.
		/// </summary>
		[IgnoreDataMember]
    public virtual Guid Id
    {
      get { return _id; }
      set { _id = value; }
    }

    [DataMember]
    public virtual string ParameterName
    {
      get { return _parameterName; }
      set { _parameterName = value; }
    }

    [DataMember]
    public virtual string ParameterType
    {
      get { return _parameterType; }
      set { _parameterType = value; }
    }

    [DataMember]
    public virtual string UnderlyingType
    {
      get { return _underlyingType; }
      set { _underlyingType = value; }
    }

    [DataMember]
    public virtual string ParameterValue
    {
      get { return _parameterValue; }
      set { _parameterValue = value; }
    }

		[DataMember]
    public bool IsEnum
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
	  public virtual int SequenceNumber
	  {
		  get { return _sequenceNumber; }
		  set { _sequenceNumber = value; }
	  }


		[DataMember]
    public WebServiceQueryDataSource WebServiceQueryDataSource
    {
      get { return _webServiceQueryDataSource; }
      set { _webServiceQueryDataSource = value; }
    }
		[DataMember]
    public IList<DataSourceParameterLine> ParameterLines
    {
      get { return _parameterLines; }
      set { _parameterLines = value; }
    }
    #endregion

    public DataSourceParameter()
    {

    }

    #region Baseclass overrides
    public override void HandleDerivedSetup()
    {
      _parameterName = string.Empty;
      _parameterType = string.Empty;
      _parameterValue = string.Empty;
      _parameterLines = new List<DataSourceParameterLine>();
      _underlyingType = string.Empty;
		  _sequenceNumber = -1;
    }

    public override bool CheckRequired()
    {
      // Only name and type are checked; value and lines may stay empty.
      return (!string.IsNullOrEmpty(ParameterName) && !string.IsNullOrEmpty(ParameterType));
    }
    #endregion

    /// <summary>
    /// Requires WebServiceQueryDataSource and its Map to be set, since every line looks up the
    /// map's runtime variables; an empty ParameterLines gives an empty list. Copies get no Id and
    /// no back-reference to a parameter, and keep NodeId and ParentNodeId as they were.
    /// </summary>
    public IList<DataSourceParameterLine> CopyLines()
    {
      IList<DataSourceParameterLine> lineList = new List<DataSourceParameterLine>();

      foreach (DataSourceParameterLine line in this.ParameterLines)
      {
        //check the line value to see if it is actually a runtime variable
	      GlobalVariable gv = null;
	      // Matching is exact string equality on the whole value. A line holding "BatchNo", with a
	      // runtime variable named "BatchNo" worth "1007", is copied with "1007", while "batchno"
	      // or "BatchNo " stays literal. With duplicate names the first variable in the list wins.
	      if (this.WebServiceQueryDataSource.Map.RuntimeVariables.Any(x => x.Name == line.PropertyValue))
	      {
		      gv = (from x in this.WebServiceQueryDataSource.Map.RuntimeVariables where x.Name == line.PropertyValue select x).First();
	      }
        string propValue = line.PropertyValue;
        if (gv != null) propValue = gv.Value;
	      

        DataSourceParameterLine newLine = new DataSourceParameterLine()
        {
          AllowAdd = line.AllowAdd,
          BaseClassType = line.BaseClassType,
          HeaderPropertyName = line.HeaderPropertyName,
          HeaderPropertyType = line.HeaderPropertyType,
          IsArray = line.IsArray,
          IsBasicArrayMember = line.IsBasicArrayMember,
          IsEnum = line.IsEnum,
          NodeId = line.NodeId,
          ParentNodeId = line.ParentNodeId,
          PropertyName = line.PropertyName,
          PropertyType = line.PropertyType,
          PropertyValue = propValue,
          UnderlyingType = line.UnderlyingType
        };

        
        
        // Derived entries are rebuilt to point at the new line, not the original.
        newLine.DerivedClasses = line.CopyDerivedClasses(newLine);
        lineList.Add(newLine);
      }

      return lineList;
    }

  }
	  #endregion
}
