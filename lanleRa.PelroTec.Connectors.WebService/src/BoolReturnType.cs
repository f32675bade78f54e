/*
 * Holds the boolean return type of a destination, adding only an error message to what
 * DestinationReturnType provides. Setup starts the message empty, and CheckRequired accepts any
 * state.
 */
using lanleRa.PelroTec.Engine;
namespace lanleRa.PelroTec.Connectors.WebService
{
    /// <summary>
    /// .NET Class for defining the Boolean return type for a destination.
    /// </summary>
    [System.Serializable]
    [System.Runtime.Serialization.DataContract]
    public class BoolReturnType : DestinationReturnType
    {
        #region Variable Definitions
        
        /// <summary>
        /// Starts empty after HandleDerivedSetup; nothing in this class sets or reads it otherwise.
        /// </summary>
        private string _errorMessage;
        
        #endregion

        #region Objects/Enums

        [System.Runtime.Serialization.DataMember]
        public string ErrorMessage { get { return _errorMessage; } set { _errorMessage = value; } }

        #endregion

        #region Overrides

        public override void HandleDerivedSetup()
        {
            _errorMessage = string.Empty;
        }

        /// <summary>
        /// Check if the required fields are setup to save the object.
        /// </summary>
        /// <returns>True or False if ready to save.</returns>
        public override bool CheckRequired()
        {
            // Always true, so an empty message still saves.
            return true;
        }

        #endregion
    }
}
