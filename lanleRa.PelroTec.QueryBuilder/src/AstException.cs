/* AST Exception Wrapper for Query Builder Namespace
                  
/===============================================================================*/
using System;

namespace lanleRa.PelroTec.QueryBuilder
{
    /// <summary>
    /// Wrapper for the Ast Library Exception 
    /// </summary>
    public class AstException : Exception
    {
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public AstException()
            : base() { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">Exception message</param>
        public AstException(string message)
            : base(message) { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <param name="internalException">Internal exception</param>
        public AstException(string message, Exception internalException)
            : base(message, internalException) { }

        #endregion
    }
}
