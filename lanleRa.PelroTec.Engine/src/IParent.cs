/*
 * Contract for a parent record that tracks unsaved changes, shows an existing record, and saves or
 * deletes itself.
 */
using System.Xml.Serialization;
namespace lanleRa.PelroTec.Engine
{
    interface IParent
    {
        bool Changed { get; set; }
        bool Delete();
        bool DisplayExistingRecord();
        bool DisplayingExistingRecord { get; set; }
        int LanguageID { get; set; }
        bool Save();
        Setup Setup { get; set; }
        
        #region Unserialised object properties

        /// <summary>
        /// The connection and message helpers are marked to be left out of XML serialisation.
        /// </summary>
        [XmlIgnore]
        DataHelper Connection { get; set; }

        [XmlIgnore]
        MessageHelper MessageHelper { get; set; }

        #endregion
    }
}
