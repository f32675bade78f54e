/*
 * Holds one map's settings as a plain property bag: a map name, a company and its name, and, for
 * each of create, update and delete, an on/off flag with an integer sequence. Each property reads
 * and writes its own backing field with no checks, so null strings and any integer, negative or
 * zero, are kept exactly as given. No constructor is declared, so the implicit parameterless one
 * leaves every flag false, every sequence zero and every string null.
 */
using System.Data.SqlClient;
using System.Management;
using System.Xml.Serialization;

namespace lanleRa.PelroTec.Engine
{
    public class RealTimeDataSourceMapListItem
    {
        private string _map;
        private bool _create;
        private bool _update;
        private bool _delete;
        private int _createSeq;
        private int _updateSeq;
        private int _deleteSeq;
        private string _company;
        private string _companyName;

        public string Map
        {
            get { return _map; }
            set { _map = value; }
        }

        public bool Create
        {
            get { return _create; }
            set { _create = value; }
        }

        public bool Update
        {
            get { return _update; }
            set { _update = value; }
        }

        public bool Delete
        {
            get { return _delete; }
            set { _delete = value; }
        }

        public int CreateSeq
        {
            get { return _createSeq; }
            set { _createSeq = value; }
        }

        public int UpdateSeq
        {
            get { return _updateSeq; }
            set { _updateSeq = value; }
        }

        public int DeleteSeq
        {
            get { return _deleteSeq; }
            set { _deleteSeq = value; }
        }

        public string Company
        {
            get { return _company; }
            set { _company = value; }
        }

        public string CompanyName
        {
            get { return _companyName; }
            set { _companyName = value; }
        }

    }
}
