using System;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// This class stores every process error.
    /// </summary>
    public class ProcessErrors : EntityBase
    {
        /// <summary>
        /// The map identifier
        /// </summary>
        private string _mapId;

        /// <summary>
        /// The data table XML
        /// </summary>
        private string _dataTableXml;

        /// <summary>
        /// The run number
        /// </summary>
        private long _runNumber;

        /// <summary>
        /// The identifier
        /// </summary>
        private Guid _id;

        /// <summary>
        /// The tenant server name
        /// </summary>
        private string _tenantServerName;

        /// <summary>
        /// The tenant technical name
        /// </summary>
        private string _tenantTechnicalName;

        /// <summary>
        /// The run date
        /// </summary>
        private DateTime _runDate;

        /// <summary>
        /// The run user
        /// </summary>
        private string _runUser;

        /// <summary>
        /// The run type
        /// </summary>
        private Map.MapRunType _runType;

        private int _errorCount;

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Gets or sets the map identifier.
        /// </summary>
        /// <value>The map identifier.</value>
        public string MapId
        {
            get { return _mapId; }
            set { _mapId = value; }
        }

        /// <summary>
        /// Gets or sets the run number.
        /// </summary>
        /// <value>The run number.</value>
        public long RunNumber
        {
            get { return _runNumber; }
            set { _runNumber = value; }
        }

        /// <summary>
        /// Gets or sets the data table XML.
        /// </summary>
        /// <value>The data table XML.</value>
        public string DataTableXml
        {
            get { return _dataTableXml; }
            set { _dataTableXml = value; }
        }

        /// <summary>
        /// Gets or sets the name of the tenant server.
        /// </summary>
        /// <value>The name of the tenant server.</value>
        public string TenantServerName
        {
            get { return _tenantServerName; }
            set { _tenantServerName = value; }
        }

        /// <summary>
        /// Gets or sets the name of the tenant technical.
        /// </summary>
        /// <value>The name of the tenant technical.</value>
        public string TenantTechnicalName
        {
            get { return _tenantTechnicalName; }
            set { _tenantTechnicalName = value; }
        }

        /// <summary>
        /// Gets or sets the run date.
        /// </summary>
        /// <value>The run date.</value>
        public DateTime RunDate
        {
            get { return _runDate; }
            set { _runDate = value; }
        }

        /// <summary>
        /// Gets or sets the run user.
        /// </summary>
        /// <value>The run user.</value>
        public string RunUser
        {
            get { return _runUser; }
            set { _runUser = value; }
        }

        /// <summary>
        /// Gets or sets the run type.
        /// </summary>
        /// <value>The run type.</value>
        public Map.MapRunType RunType
        {
            get { return _runType; }
            set { _runType = value; }
        }

        public int ErrorCount
        {
            get { return _errorCount; }
            set { _errorCount = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessErrors" /> class.
        /// </summary>
        public ProcessErrors()
        {
            
        }

        /// <summary>
        /// Handles the entity setup.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _mapId = string.Empty;
            _dataTableXml = string.Empty;
            _runNumber = 0;
            _tenantServerName = string.Empty;
            _tenantTechnicalName = string.Empty;
            _runDate = DateTime.Now;
            _runUser = Setup.User.AdUserName;
            _runType = Map.MapRunType.Other;
            _errorCount = 0;
            _id = new Guid();
        }

        /// <summary>
        /// Checks the required fields.
        /// </summary>
        /// <returns>True.</returns>
        public override bool CheckRequired()
        {
            return true;
        }
    }
}
