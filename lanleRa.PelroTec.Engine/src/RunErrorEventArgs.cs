/*
 * Carries the text of an error reported while a run is in progress.
 */
using System;

namespace lanleRa.PelroTec.Engine
{
    public class RunErrorEventArgs : EventArgs
    {
        public string Message;

        public RunErrorEventArgs(string message)
        {
            Message = message;
        }
    }
}
