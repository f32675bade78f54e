/*
 * A serialisable record of a global variable's name and value, with Remove and IsSecure flags. All
 * four properties are data members, so DataContractSerializer writes each one, and the
 * Serializable attribute covers serialisation of the private fields.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace lanleRa.PelroTec.Engine
{
    [Serializable]
    [DataContract]
    public class UnusedVariable
    {
        private string _name;
        private string _value;
        private bool _remove;
        private bool _isSecure;

        [DataMember]
		public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [DataMember]
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        [DataMember]
        public bool Remove
        {
            get { return _remove; }
            set { _remove = value; }
        }

        [DataMember]
        public bool IsSecure
        {
            get { return _isSecure; }
            set { _isSecure = value; }
        }
    }
}
