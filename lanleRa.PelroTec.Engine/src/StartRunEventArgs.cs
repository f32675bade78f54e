/*
 * Carries the Max and Min values sent when a run starts; the constructor takes max first.
 */
using System;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine
{
    public class StartRunEventArgs : EventArgs
    {       
        public int Max;
        public int Min;

        public StartRunEventArgs(int max, int min)
        {
            Max = max;
            Min = min;
        }
    }
}
