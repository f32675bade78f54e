/*
 * An exception type that carries a separate, settable PelroTecMessage string next to the
 * standard message and inner exception. It keeps the usual constructor set, including the
 * protected serialization constructor.
 */
using System;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Engine
{
    [Serializable]
    public class DynamicAssemblyException : Exception
    {
        #region Properties

        /// <summary>
        /// No constructor assigns this field, so PelroTecMessage stays null until a caller sets
        /// it after construction.
        /// </summary>
        private string _scMessage;
        public string PelroTecMessage
        {
            get { return _scMessage; }
            set { _scMessage = value; }
        }

        #endregion

        #region Constructors

        public DynamicAssemblyException() { }
        public DynamicAssemblyException(string message) : base(message) { }
        public DynamicAssemblyException(string message, Exception inner) : base(message, inner) { }
        protected DynamicAssemblyException(
        SerializationInfo info,
        StreamingContext context) : base(info, context) { }

        #endregion
    }
}
