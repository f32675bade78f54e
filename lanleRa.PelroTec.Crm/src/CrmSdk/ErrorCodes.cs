/*
 * Declares one part of a sealed class that outside code cannot instantiate.
 */
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;


namespace lanleRa.PelroTec.Crm.CrmSdk
{
    public sealed partial class ErrorCodes
    {
        /// <summary>
        /// Being private, this replaces the default public constructor.
        /// </summary>
        private ErrorCodes()
        {
        }
    }
}
