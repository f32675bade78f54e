/*
 * Carries a progress message, a flag for whether it marks a step, and a Run.LabelOption value sent
 * during a run.
 */
using System;

namespace lanleRa.PelroTec.Engine
{
    public class RunProgressEventArgs : EventArgs
    {
        public string Message;
        public bool Step;
        public Run.LabelOption LabelOption;

        public RunProgressEventArgs(string message, bool step, Run.LabelOption labelOption)
        {
            Message = message;
            Step = step;
            LabelOption = labelOption;
        }
    }
}
