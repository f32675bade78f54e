/*
 * Writes and removes the schema.ini file that the ODBC text driver reads to learn a text file's
 * column layout. Both generate methods first delete any schema.ini in the target folder and then
 * write one section, named after the data file, holding the header keys and one ColN entry per
 * SchemaLine in sequence order. Failures in either step are written to the event log rather than
 * thrown, so callers carry on even when no schema file exists.
 */
using System;
using System.IO;
using System.Linq;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Generic
{
    public class SchemaHelper
    {
        public static void GenerateSingleSchemaFile(string path, SchemaHeader schemaHeader)
        {
            // The old file is removed first, so the new file starts empty instead of carrying
            // sections or keys from an earlier run.
            DeleteSchemaFile(path);
            try
            {
                CreateNewSchemFile(Path.GetDirectoryName(path), Path.GetFileName(path), schemaHeader);
            }
            catch
            {
                EventLogHelper.Entry(string.Format("Failed to create the schema file for map : {0}", schemaHeader.Id), System.Diagnostics.EventLogEntryType.Error);
            }
        }

        public static void GenerateFolderSchemaFile(string sourceFolder, string fileName, SchemaHeader schemaHeader)
        {
            // sourceFolder normally has no extension, so DeleteSchemaFile treats it as the folder
            // itself rather than taking its parent.
            DeleteSchemaFile(sourceFolder);
            try
            {
                CreateNewSchemFile(sourceFolder, fileName, schemaHeader);
            }
            catch (Exception ex)
            {
                EventLogHelper.Entry(string.Format("Failed to create the schema file for map : {0}", schemaHeader.Id), System.Diagnostics.EventLogEntryType.Error);
            }
        }

        public static void DeleteSchemaFile(string path)
        {
            try
            {
                // An empty extension means the path is treated as a folder; GetExtension can throw
                // on illegal path characters, and the inner catch then leaves it empty.
                string extension = string.Empty;
                try
                {
                    extension = Path.GetExtension(path);
                }
                catch { }

                // For example "C:\data\orders.txt" has extension ".txt", so the target is
                // "C:\data\schema.ini"; "C:\data" has none and gives the same target.
                FileInfo txtFileInfo = new FileInfo((string.IsNullOrEmpty(extension) ? path : Path.GetDirectoryName(path)) + @"\schema.ini");
                // FileInfo.Delete does not throw when the file is absent, so a first run with no
                // schema.ini reaches no catch here.
                txtFileInfo.Delete();
            }
            catch
            {
                EventLogHelper.Entry("Failed to delete the schema.ini file.", System.Diagnostics.EventLogEntryType.Error);
            }
        }

        private static void CreateNewSchemFile(string path, string fileName, SchemaHeader schemaHeader)
        {
            IniFile iniFile = new IniFile(path + @"\Schema.ini");

            //Write Header Lines
            iniFile.IniWriteValue(fileName, "ColNameHeader", schemaHeader.ColNameHeader ? "True" : "False");
            // PipeDelimited is written in the driver's Delimited(|) form, and other formats by
            // enum name, for example "CsvDelimited".
            iniFile.IniWriteValue(fileName, "Format", schemaHeader.Format == SchemaHeader.TextFileFormat.PipeDelimited ? "Delimited(|)" : schemaHeader.Format.ToString());
            iniFile.IniWriteValue(fileName, "MaxScanRows", schemaHeader.MaxScanRows.ToString());
            iniFile.IniWriteValue(fileName, "CharacterSet", schemaHeader.CharacterSet.ToString());

            //Lines
            foreach (SchemaLine schemaLine in schemaHeader.Lines.OrderBy(x => x.SequenceNumber))
            {
                string width = schemaLine.DataTypeWidth != 0 ? "Width " + schemaLine.DataTypeWidth : string.Empty;
                // For example SequenceNumber 2, ColumnName "Amount", DataType Currency and width 0
                // give "Col2=Amount Currency " with a trailing space; width 12 would add "Width
                // 12".
                iniFile.IniWriteValue(fileName, "Col" + schemaLine.SequenceNumber, schemaLine.ColumnName + " " + schemaLine.DataType.ToString() + " " + width);
            }

            // This final check turns a write that produced no file into an exception, which both
            // callers catch and log.
            if (!File.Exists(path + @"\Schema.ini"))
            {
                throw new Exception("Failed to create the Schema.ini file.");
            }
        }
    }
}
