/*
 * Carries the DataTable of errors passed on when a run ends.
 */
using System;
using System.Data;

namespace lanleRa.PelroTec.Engine
{
    public class EndRunEventArgs : EventArgs
    {
        public DataTable Errors;

        public EndRunEventArgs(DataTable errors)
        {
            Errors = errors;
        }
    }
}
