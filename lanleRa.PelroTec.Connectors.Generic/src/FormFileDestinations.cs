/*
 * Written for the build (DestinationBase.GetSetupUI opens "Form" + class name, and no version holds
 * these screens): the file destinations' settings. The export file destination holds the file, its
 * type and the heading, overwrite and date options. The XML file destination holds the file, the
 * XML template whose leaf nodes become the line's parameters (loaded from a file; loading it
 * rebuilds the destination lines), the declaration text and the per-record file options.
 */
using System;
using System.IO;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Generic
{
    public class FormGenericFileDestination : FormSetupFields
    {
        public FormGenericFileDestination(GenericFileDestination destination)
            : base("Export to File", () => destination.Map)
        {
            AddText("File", () => destination.Path, v => destination.Path = v, Browse.SaveFile);
            AddChoice("File type", () => (GenericFileDestination.FileTypes[])Enum.GetValues(typeof(GenericFileDestination.FileTypes)), () => destination.FileType, v => destination.FileType = v);
            AddCheck("Include column headings", () => destination.IncludeColumnHeadings, v => destination.IncludeColumnHeadings = v);
            AddCheck("Overwrite existing file", () => destination.OverwriteExisting, v => destination.OverwriteExisting = v);
            AddCheck("Append date and time", () => destination.AppendDateTime, v => destination.AppendDateTime = v);
        }
    }

    public class FormXmlFileDestination : FormSetupFields
    {
        private readonly XmlFileDestination _destination;

        public FormXmlFileDestination(XmlFileDestination destination)
            : base("Xml File", () => destination.Map)
        {
            _destination = destination;
            AddText("File", () => destination.Path, v => destination.Path = v, Browse.SaveFile, "xml files (*.xml)|*.xml");
            AddMemo("Template", () => destination.XmlFormat, v => destination.XmlFormat = v).ReadOnly = true;
            AddButton("Load template ...", LoadTemplate);
            AddText("Declaration", () => destination.XmlUri, v => destination.XmlUri = v);
            AddCheck("Separate file per record", () => destination.SeparateFiles, v => destination.SeparateFiles = v);
            AddCheck("Append key field to the file name", () => destination.AppendKeyField, v => destination.AppendKeyField = v);
            AddCheck("Overwrite existing file", () => destination.OverwriteExisting, v => destination.OverwriteExisting = v);
            AddCheck("Append date and time", () => destination.AppendDateTime, v => destination.AppendDateTime = v);
        }

        private void LoadTemplate()
        {
            using (var dialog = new System.Windows.Forms.OpenFileDialog { Filter = "xml files (*.xml)|*.xml" })
            {
                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
                _destination.XmlFormat = File.ReadAllText(dialog.FileName);
            }
            Reload();
            _destination.GetDefaultDestinationLines();
        }
    }
}
