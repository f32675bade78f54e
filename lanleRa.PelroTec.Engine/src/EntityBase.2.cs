using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Diagnostics;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// This is a base class for all entities that will inherit from it
    /// This will make sure that all classes that inherit will perform all of the code here
    /// </summary>
    [XmlInclude(typeof(ExtenderChangeDataSource))]
    [XmlInclude(typeof(MsCrmQueryDataSource))]
    [XmlInclude(typeof(ExtenderRealTimeDataSource))]
    [XmlInclude(typeof(ExtenderBulkDataSource))]
    [XmlInclude(typeof(MsGPChangeDataSource))] 
    [XmlInclude(typeof(FolderDataSource))]
    [XmlInclude(typeof(MsGpRealTimeDataSourceAssociation))]
    [XmlInclude(typeof(MsGPQueryDataSource))]
    [XmlInclude(typeof(MsGpRealTimeDataSource))]
    [XmlInclude(typeof(ODBCDataSource))]       
    [XmlInclude(typeof(Excel2003DataSource))]
    [XmlInclude(typeof(MsCrmRealTimeDataSource))]
    [XmlInclude(typeof(MsCrmRealTimeDataSourceAssociation))]
    [XmlInclude(typeof(MsCrmChangeDataSource))]
    [XmlInclude(typeof(Excel2007DataSource))]
    [XmlInclude(typeof(OLEDBDataSource))]
    [XmlInclude(typeof(TextFileDataSource))]
    [XmlInclude(typeof(XmlDataSource))]
    [XmlInclude(typeof(InfoPathDataSource))]

    [Serializable]
    public abstract class EntityBase
    {
        //-------------------------------
        // Private Variables
        //-------------------------------
        [NonSerialized, XmlIgnore]
        private DataHelper _connection;                         //Connection to the database
        /// <summary>
        /// The helpers are excluded from serialisation, so after deserialising through the
        /// parameterless constructor the connection and message helper are null until they are
        /// assigned again.
        /// </summary>
        [NonSerialized, XmlIgnore]
        private MessageHelper _messageHelper;                   //Displays message boxes
        [NonSerialized, XmlIgnore]
        private RoutineHelper _routineHelper = new RoutineHelper();
        [NonSerialized, XmlIgnore]
        private EventLogHelper _eventLogHelper = new EventLogHelper();   //Write message to the event log
        /// <summary>
        /// These plain fields carry no ignore attribute, so they travel with the XML form of the
        /// entity while the helpers above do not.
        /// </summary>
        private bool _changed;                                  //Has an entity been changed
        private bool _displayExistingRecord;                    //Has the user selected an entity from the entity list to load
        private int _languageID;                                //Languguage of the user
        private Setup _setup;

        //-------------------------------
        // Abstract Methods
        //-------------------------------
        public abstract void HandleDerivedSetup();
        public abstract string Serialise();
        public abstract void HandleDelete();
        public abstract void Load();
        public abstract void EntityExists();
        public abstract bool CheckRequired();
        public abstract void SaveRecord();

        #region Getters
        [XmlIgnore]
        public DataHelper Connection
        {
            get { return _connection; }
            set { _connection = value; }
        }
        [XmlIgnore]
        public MessageHelper MessageHelper
        {
            get { return _messageHelper; }
            set { _messageHelper = value; }
        }
        [XmlIgnore]
        public EventLogHelper EventLogHelper
        {
            get { return _eventLogHelper; }
            set { _eventLogHelper = value; }
        }

        public bool DisplayingExistingRecord
        {
            get { return _displayExistingRecord; }
            set { _displayExistingRecord = value; }
        }
        public bool Changed
        {
            get { return _changed; }
            set { _changed = value; }
        }

        public int LanguageID
        {
            get { return _languageID; }
            set { _languageID = value; }
        }

        public Setup Setup
        {
            get { return _setup; }
            set { _setup = value; }
        }
        #endregion

        //-------------------------------
        // Constructor
        //-------------------------------
        public EntityBase(DataHelper connection, int languageID)
        {
            _languageID = languageID;
            _connection = connection;
            SetupDefaults();
        }

        public EntityBase() { }
        #region Setup
        private void SetupDefaults()
        {
            _displayExistingRecord = false;
            _changed = false;
            _setup = new Setup(_connection);
            _messageHelper = new MessageHelper(_connection);
            // The derived setup runs from the base constructor, before any derived constructor
            // body, so it must not rely on values the derived constructor sets.
            HandleDerivedSetup();
        }
        #endregion

        #region Routine Methods

        #region Save Methods
        /// <summary>
        /// Returns false if saving throws; the user sees message 163 and the exception text goes to
        /// the event log instead of being rethrown.
        /// </summary>
        public bool Save()
        {
            try
            {
                //Save the record
                SaveRecord();
            }
            catch (Exception ex)
            {
                MessageHelper.Show(_languageID, 163, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _eventLogHelper.Entry(ex.Message, EventLogEntryType.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// This is a check to see if the user needs to be prompted to save before switching options or quiting the software
        /// </summary>
        public Boolean HandleChanges()
        {
            bool returnValue = false;

            //Has the entity been changed
            if (_changed == true && CheckRequired()==true)
            {
                // Ask if they wish to save first
                DialogResult result = MessageHelper.Show(_languageID, 25, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (result)
                {
                    // A Yes/No dialog never returns Cancel, so this branch and the default both
                    // leave the result false.
                    case DialogResult.Cancel:
                        break;
                    case DialogResult.Yes:
                        if (Required() == true)
                        {
                            // The result of Save is returned, so a failed save returns false;
                            // the user has already seen the error message.
                            returnValue = Save();
                        }
                        break;
                    case DialogResult.No:
                        returnValue = true;
                        break;
                }
            }
            else
            {
                returnValue = true;
            }
            return returnValue;
        }
        #endregion

        /// <summary>
        /// Check if the required fields have all be completed
        /// </summary>
        public Boolean Required()
        {
            if (CheckRequired() == false)
            {
                MessageHelper.Show(_languageID, 26, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            else
            {
                return true;
            }
        }

        #region Load Methods
        /// <summary>
        /// Check if the entity exists and then load
        /// </summary>
        public Boolean DisplayExistingRecord()
        {
            bool returnValue = false;
            try
            {
                //Check if the user has selected an entity from the entity list and the entity exists
                EntityExists();
                //if true then load the record
                Create();
                returnValue = true;
            }
            catch (Exception ex)
            {
                MessageHelper.Show(_languageID, 164, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _eventLogHelper.Entry(ex.Message, EventLogEntryType.Error);

                returnValue = false;
            }
            return returnValue;
        }

        private void Create()
        {
            //Check that an entity has been selected from the entity list to load
            if (_displayExistingRecord == true)
            {
                Load();
            }
        }
        #endregion

        #region Delete Methods
        /// <summary>
        /// Check if the fields are full and cinfirm that the user wants to delete the entity
        /// </summary>
        public Boolean Delete()
        {
            bool returnValue = false;

            if (CheckRequired() == true)
            {
                DialogResult result = MessageHelper.Show(_languageID, 24, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (result)
                {
                    case DialogResult.Yes:
                        returnValue = DeleteRecord();
                        break;
                    case DialogResult.No:
                        break;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Delete the records
        /// </summary>
        private Boolean DeleteRecord()
        {
            try
            {
                HandleDelete();
            }
            catch (Exception ex)
            {
                MessageHelper.Show(_languageID, 165, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _eventLogHelper.Entry(ex.Message, EventLogEntryType.Error);
                return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Returns the friendly name of the first entity attribute on the type; other attributes
        /// are not included in the list.
        /// </summary>
        public string GetEntityFriendlyName()
        {
            Object[] attributes = this.GetType().GetCustomAttributes(typeof(EntityAttribute), false);
            foreach (EntityAttribute entityAttribute in attributes)
            {
                return entityAttribute.FriendlyName;
            }

            return string.Empty;
        }
        #endregion
    }
}
