/*
 * Holds the destination settings shown for editing, with display names, descriptions and
 * categories for each property. Built from a GenericFileDestination, it copies only FileType, so
 * Path stays null.
 */
using System;
using System.ComponentModel;

namespace lanleRa.PelroTec.Connectors.Generic.Questions
{
    public class GenericFileDestinationModel
    {
        #region Reflected Properties

        [DisplayName("Path")]
        [Description("The Path for the file export")]
        [Category("Path")]
        public string Path { get; set; }

        [DisplayName("File Type")]
        [Description("The file type for the export")]
        [Category("File Type")]
        public GenericFileDestination.FileTypes FileType { get; set; }

        #endregion

        #region Constructors
        public GenericFileDestinationModel()
        {

        }

        public GenericFileDestinationModel(GenericFileDestination destination)
        {
            FileType = destination.FileType;

        }
        #endregion
    }
}
