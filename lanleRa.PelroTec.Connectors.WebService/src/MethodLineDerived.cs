/*
 * Links a base class name to a MethodLine and forms the entries of that line's DerivedClasses
 * list. It holds no logic: setup leaves every field as it is, and CheckRequired always accepts.
 */
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.WebService
{
    /// <summary>
    /// .NET Class for loading all of the Web Method for a particuler wsdl file.
    /// </summary>
    [System.Serializable]
    [System.Runtime.Serialization.DataContract]
    public class MethodLineDerived : EntityBase
    {
        #region Variable Declarations

        private System.Guid _id;
        private string _baseClassName;
        /// <summary>
        /// Backs the MethodLine property despite the different name.
        /// </summary>
        private MethodLine _serviceLine;

        #endregion

        #region Objects/Enums

        /// <summary>
        /// Like MethodLine.Id, it carries no DataMember attribute and is left out of data-contract
        /// serialization.
        /// </summary>
        public System.Guid Id { get { return _id; } set { _id = value; } }
        [System.Runtime.Serialization.DataMember]
        public string BaseClassName { get { return _baseClassName; } set { _baseClassName = value; } }
        [System.Runtime.Serialization.DataMember]
        public MethodLine MethodLine { get { return _serviceLine; } set { _serviceLine = value; } }

        #endregion

        /// <summary>
        /// Nothing is reset here, so BaseClassName starts null rather than empty, unlike the string
        /// fields of MethodLine.
        /// </summary>
        public override void HandleDerivedSetup()
        {
        }

        /// <summary>
        /// Check if the required fields are setup to save the object.
        /// </summary>
        /// <returns>True or False if ready to save.</returns>
        public override bool CheckRequired()
        {
            return true;
        }
    }
}
