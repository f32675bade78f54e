/*
 * Event argument types that a map run hands to its listeners: the start with a range, progress,
 * run number, information, process messages, errors and the end with per-tenant error tables.
 * Others carry the finalized default lines, a compiled map run and a per-document send result.
 * Nearly all of them carry MapId to say which map raised the event. Their fields are public and
 * writable, so a handler can write back into the arguments, for example through the Successful,
 * RunComplete and Success flags.
 */
using System;
using System.Collections.Generic;
using System.Data;
using lanleRa.PelroTec.RemoteLoader;

namespace lanleRa.PelroTec.Engine
{
    public class StartRunEventArgs : EventArgs
    {
        /// <summary>
        /// The range bounds are stored as given; nothing here checks that Min is not above Max.
        /// </summary>
        public int Max;
        public int Min;
        public string MapId;

        public StartRunEventArgs(int max, int min, string mapId)
        {
            MapId = mapId;
            Max = max;
            Min = min;
        }
    }

    public class RunProgressEventArgs : EventArgs
    {
        public string Message;
        public bool Step;
        public DestinationBase.LabelOption LabelOption;
        public string MapId;

        public RunProgressEventArgs(string message, bool step, DestinationBase.LabelOption labelOption, string mapId)
        {
            MapId = mapId;
            Message = message;
            Step = step;
            LabelOption = labelOption;    
        }
    }

    public class RunNumberEventArgs : EventArgs
    {
        public long RunNumber;
        public string MapId;

        public RunNumberEventArgs(long runNumber, string mapid)
        {
            RunNumber = runNumber;
            MapId = mapid;
        }
    }

    public class DefaultLinesFinalisedEventArgs : EventArgs
    {
        /// <summary>
        /// The caller's list reference is kept, not copied, so later changes to that list show
        /// through Lines even though the property has no setter.
        /// </summary>
        private IList<MapLine> _lines;

        public IList<MapLine> Lines
        {
            get { return _lines; }
        }

        public DefaultLinesFinalisedEventArgs(IList<MapLine> lines)
        {
            _lines = lines;
        }
    }

    public class RunInformationEventArgs : EventArgs
    {
        public string Message;
        public string MapId;

        public RunInformationEventArgs(string message, string mapId)
        {
            MapId = mapId;
            Message = message;
        }
    }

    public class RunProcessMessageEventArgs : EventArgs
    {
        public string Message;
        public bool Show;
        public string MapId;


        public RunProcessMessageEventArgs(string message, bool show, string mapId)
        {
            MapId = mapId;
            Message = message;
            Show = show;

        }
    }

    public class RunMapEventArgs : EventArgs
    {
        public TaskRunMap MapTask;
        public string Message;
        public DataTable MapData;
        public IRemoteInterface Executer;
        public string ClassName;
        public bool Successful;
        public bool RunComplete;
        public string MapId;

        /// <summary>
        /// Successful and RunComplete always start false here and change only when someone assigns
        /// them after construction.
        /// </summary>
        public RunMapEventArgs(TaskRunMap mapTask, DataTable table, IRemoteInterface executer, string className, string message, string mapId)
        {
            MapId = mapId;
            MapTask = mapTask;
            Message = message;
            MapData = table;
            Executer = executer;
            ClassName = className;
            Successful = false;
            RunComplete = false;
        }
    }

    public class RunErrorEventArgs : EventArgs
    {
        public string Message;
        public string MapId;

        public RunErrorEventArgs(string message, string mapId)
        {
            MapId = mapId;
            Message = message;
        }
    }

    public class EndRunEventArgs : EventArgs
    {
        /// <summary>
        /// Pairs each tenant with a table of its process errors; the list is stored exactly as
        /// passed, null included.
        /// </summary>
        public IList<KeyValuePair<TenantBase, DataTable>> Errors;
        public string MapId;

        public EndRunEventArgs(IList<KeyValuePair<TenantBase, DataTable>> processErrors, string mapId)
        {
            MapId = mapId;
            Errors = processErrors;
        }
    }

    public class SendEventArgs : EventArgs
    {
        public string Error;
        public string LongError;
        public string Document;
        public bool Success;
        public bool RunPostTasks;
        public TenantBase Tenant;

        /// <summary>
        /// Both constructors start the three text fields as empty strings rather than null. Success
        /// and RunPostTasks keep the default false.
        /// </summary>
        public SendEventArgs(TenantBase tenant)
        {
            Tenant = tenant;
            Error = string.Empty;
            LongError = string.Empty;
            Document = string.Empty;
        }

        public SendEventArgs()
        {
            Tenant = null;
            Error = string.Empty;
            LongError = string.Empty;
            Document = string.Empty;
        }
    }
}
