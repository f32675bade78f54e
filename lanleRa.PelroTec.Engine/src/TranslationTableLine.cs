/*
 * One from-to pair in a translation table, tied to its parent table.
 */
using System;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Engine
{
    [DataContract]
    public class TranslationTableLine : EntityBase
    {
        private Guid _id;
        private String _fromValue;
        private String _toValue;
        private TranslationTable _translationTable;

        #region Properties

        [DataMember]
        public virtual Guid Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        /// <summary>
        /// The setter trims the value and stores null as an empty string; the three-argument
        /// constructor writes the field directly and skips this step.
        /// </summary>
        [DataMember]
        public virtual String FromValue
        {
            get
            {
                return _fromValue;
            }
            set
            {
                if (value == null)
                {
                    _fromValue = string.Empty;
                }
                else
                {
                    _fromValue = value.Trim();
                }
            }
        }

        /// <summary>
        /// Same trimming and null handling as FromValue.
        /// </summary>
        [DataMember]
        public virtual String ToValue
        {
            get
            {
                return _toValue;
            }
            set
            {
                if (value == null)
                {
                    _toValue = string.Empty;
                }
                else
                {
                    _toValue = value.Trim();
                }
            }
        }

         [DataMember]
        public virtual TranslationTable TranslationTable
        {
            get { return _translationTable; }
            set { _translationTable = value; }
        }
        #endregion

        #region Constructor

        public TranslationTableLine()
        {
        }

        public TranslationTableLine(TranslationTable parent, String from, String to)
        {
            _toValue = to;
            _fromValue = from;
            _translationTable = parent;
        }
        #endregion

        #region Methods
        /// <summary>
        /// A line is valid only when it belongs to a translation table; its from and to values may
        /// be empty.
        /// </summary>
        public override Boolean CheckRequired()
        {
            if (_translationTable == null)
            {
                return false;
            }
            return true;

        }

        /// <summary>
        /// Resets both values to empty strings; the parent table is not changed.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _toValue = string.Empty;
            _fromValue = string.Empty;
        }
        #endregion
    }
}
