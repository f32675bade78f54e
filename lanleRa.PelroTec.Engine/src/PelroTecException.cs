/*
 * Engine exception that carries, alongside the message, a flag showing whether the failure should
 * raise the error count; the flag is false unless set.
 */
using System;

namespace lanleRa.PelroTec.Engine
{
    public class PelroTecException : Exception
    {
        public bool _increment;

        public PelroTecException(string error, bool incErrorCount)
            : base(error)
        {
            _increment = incErrorCount;
        }

        public PelroTecException(string error)
            : base(error)
        {
            _increment = false;
        }
    }
}
