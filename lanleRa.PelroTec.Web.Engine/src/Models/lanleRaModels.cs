/*
 * Data shapes passed between the browser console and the server. They cover grid paging, sorting
 * and filtering, data-view layouts, the settings of each data-source type, integrations, run
 * activity, pending maps and tasks. Most are plain field or property bags. The others build
 * themselves from positional query rows or hide connection credentials for display.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Web.Engine.Models
{
    /// <summary>
    /// Grid state sent by the client. The member names are lowercase because serialization uses
    /// them as they stand.
    /// </summary>
    [DataContract]
    public class lanleRaGridOptions
    {
        [DataMember]
        public int pageIndex { get; set; }
        [DataMember]
        public int pageSize { get; set; }
        [DataMember]
        public int totalRecords { get; set; }
        [DataMember]
        public IEnumerable<lanleRaGridSort> orderBy { get; set; }
        [DataMember]
        public IEnumerable<lanleRaGridFilter> filterBy { get; set; }
    }
    [DataContract]
    public class lanleRaGridSort
    {
        [DataMember]
        public string field { get; set; }
        [DataMember]
        public string direction { get; set; }
    }
    [DataContract]
    public class lanleRaGridFilter
    {
        [DataMember]
        public string field { get; set; }
        [DataMember]
        public string expression { get; set; }
    }

    /// <summary>
    /// Layout of a data view: its columns and script templates, the map it belongs to, the add,
    /// edit and delete switches, and the page size.
    /// </summary>
    public class DataViewModel
    {
        public List<DataViewColumnModel> columns { get; set; }
        public List<DataViewColumnTemplateModel> templates { get; set; }
        public string name { get; set; }
        public string mapId { get; set; }
        public bool allowAdd { get; set; }
        public bool allowEdit { get; set; }
        public bool allowDelete { get; set; }
        public int pageSize { get; set; }
    }
    public class DataViewColumnModel
    {
        public string id { get; set; }
        public string name { get; set; }
        public string title { get; set; }
        public int order { get; set; }
        public bool hidden { get; set; }
        public string template { get; set; }
        public int width { get; set; }
        public string dataType { get; set; }
    }
    public class DataViewColumnTemplateModel
    {
        public string id { get; set; }
        public string name { get; set; }
        public string scriptText { get; set; }
    }

    public class ExcelDataSourceModel
    {
        public string FileName;
        public string Workbook;
        public string QueryText;
        public string ExcelVersion;
    }
    public class FolderDataSourceModel
    {
        public string FileType;
        public string TemplateFile;
        public string SourceFolder;
        public string SuccessFolder;
        public string FailureFolder;
        public bool OverwriteFile;
        public bool AppendDateTime;
        public string EmptyFileAction;
        public bool SetAsRealtime;
        public bool Registered;
    }
    public class InfoPathDataSourceModel
    {
        public string Path;
    }
    public class MssqlConnectionModel
    {
        public string MssqlServerId;
        public string MssqlServer;
        public bool UseWindowsAuthentication;
        public string Login;
        public string Password;
        public string MssqlDatabase;
        public string MssqlVersion;
    }
    /// <summary>
    /// Both change and real-time models inherit the connection fields and also hold a separate
    /// Connection object, so the same settings can appear at two levels.
    /// </summary>
    public class MssqlChangeDataSourceModel : MssqlConnectionModel
    {
        public MssqlConnectionModel Connection;
        public string MssqlTable;
    }
    public class MssqlRealTimeDataSourceModel : MssqlConnectionModel
    {
        public MssqlConnectionModel Connection;
        public string MssqlTable;
    }
    /// <summary>
    /// DataSource is untyped, so one item can hold any of the data-source models here.
    /// </summary>
    public class MultiDataSourceItemModel
    {
        public string Name;
        public object DataSource;
    }
    public class MultiDataSourceModel
    {
        public MultiDataSourceItemModel[] Items;
    }
    public class OdbcConnectionModel
    {
        public string OdbcConnectionId;
        public string ConnectionString;

        /// <summary>
        /// Hides the first UID and PWD values in the string. Matching ignores case, so the keys
        /// are found in any case. Example: "DSN=x;UID=sa;PWD=secret" becomes
        /// "DSN=x;UID=xxx;PWD=xxx".
        /// </summary>
        public string ConnectionStringDisplay
        {
            get
            {
                if (string.IsNullOrEmpty(ConnectionString))
                    return string.Empty;
                else
                {
                    string returnString = ConnectionString;

                    foreach (var check in new string[]{ "PWD", "UID" })
                    {
                        int i = returnString.IndexOf(check, StringComparison.OrdinalIgnoreCase);
                        if (i != -1)
                        {
                            // The cut at i + 4 keeps the key and the one character after it,
                            // usually "=". For "PWD=secret", part1 ends in "PWD=" and part2 is
                            // "secret".
                            String part1 = returnString.Substring(0, i + 4);
                            String part2 = returnString.Substring(i + 4, returnString.Length - (i+4));
                            int pos = part2.IndexOf(";");

                            // Everything from the next semicolon onward is kept. With no
                            // semicolon, the value was last, so the string ends at "xxx".
                            returnString = part1 + "xxx" + (pos == -1 ? string.Empty : part2.Substring(pos, part2.Length-pos));
                        }
                    }
            
                    return returnString;
                }
            }
        }
    }
    public class OdbcDataSourceModel
    {
        public string Id;
        public string DisplayName;
        public OdbcConnectionModel[] Connections;
        public OdbcConnectionModel Connection;
        public string QueryText; 
    }
    public class OledbConnectionModel
    {
        public string OledbConnectionId;
        public string ConnectionString;
    }
    public class OledbDataSourceModel
    {
        public OledbConnectionModel Connection;
        public string QueryText; 
    }
    public class TextFileDataSourceModel
    {
        public string FileName;
    }
    public class XmlQueryDataSourceModel
    {
        public string Path;
    }
    public class XmlDataSourceModel
    {
        public string Path;
        public bool IncludeAttributes;
    }
    
    public class IntegrationModel
    {
        public Guid Id { get; set; }
        public string IntegrationName { get; set; }
        public string IntegrationDesc { get; set; }
    }
    
    public class MapRunActivityModel : MapRunActivity
    {
        /// <summary>
        /// Chooses the display class for a run: "successful" when it succeeded, "danger" otherwise.
        /// </summary>
        public virtual string SuccessClass
        {
            get
            {
                return Successful ? "successful" : "danger";
            }
        }

        /// <summary>
        /// Fills the fields from a query row in a fixed column order, 0 to 11. The columns are id,
        /// map, run, records, success, errors, errors saved, trace, user, start, end and elapsed. A
        /// different column order breaks the conversions.
        /// </summary>
        public MapRunActivityModel(object[] data)
        {
            Id = Guid.Parse(data[0].ToString());
            MapId = data[1].ToString();
            RunNumber = Convert.ToInt64(data[2]);
            RecordCount = Convert.ToInt32(data[3]);
            Successful = Convert.ToBoolean(data[4]);
            ErrorCount = Convert.ToInt32(data[5]);
            ErrorsSaved = Convert.ToBoolean(data[6]);
            TraceRecords = Convert.ToBoolean(data[7]);
            UserId = new Guid(data[8].ToString());
            StartTime = DateTime.Parse(data[9].ToString());
            EndTime = DateTime.Parse(data[10].ToString());
            ElapsedTime = data[11].ToString();
        }
    }
    public class PendingMapsModel
    {
        public string MapId { get; set; }
        public string StartTime { get; set; }
        public string ScheduleServer { get; set; }
        public bool IsLocal { get; set; }

        public PendingMapsModel() { }
        public PendingMapsModel(object[] data)
        {
            MapId = data[0].ToString();
            // The start time is parsed and written back in the current culture's format.
            // ScheduleServer and IsLocal always begin empty and false here.
            StartTime = DateTime.Parse(data[1].ToString()).ToString();
            ScheduleServer = string.Empty;
            IsLocal = false;
        }
    }
    public class TaskModel
    {
        public Guid Id;
        public string TaskName;
        public TaskBase.TaskTypes TaskType;
    }
}
