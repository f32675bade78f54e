/*
 * Persisted record for one server that hosts the scheduling Windows service, where Id is the
 * machine name passed to ServiceController. ValidServer refreshes ServerActive from whether the
 * service on that machine is running. Activate and Deactivate start or stop the service, log the
 * error to the event log and throw PelroTecException when the controller fails. Start and Stop
 * only send the request; neither waits for the service to reach its new state.
 */
using System;
using System.ServiceProcess;
using lanleRa.PelroTec.Engine.TaskScheduler;

namespace lanleRa.PelroTec.Engine
{
    public class ScheduleServer : EntityBase
    {
        /// <summary>
        /// Only the {1} slot appears in the text, and each caller passes the same verb as both
        /// arguments.
        /// </summary>
        const string SERVICE_ERROR_MSG = "Schedule Service: could not {1} service. Please see event viewer for more details.";

        #region Members

        private string _id;
        private bool _active;

        #endregion

        #region Properties

        public virtual string Id
        {
            get { return _id; }
            set
            {
                _id = value;
            }
        }

        public virtual bool ServerActive
        {
            get { return _active; }
            set
            {
                _active = value;
            }
        }

        #endregion


        public override void HandleDerivedSetup()
        {

        }

        public override bool CheckRequired()
        {
            return true;
        }

        public bool ValidServer()
        {
            try
            {
                // Any status other than Running, including a pending start, counts as inactive. If
                // the machine or service cannot be reached, ServerActive keeps its previous value.
                using (var controller = new ServiceController("lanleRa PelroTec Service", _id))
                {
                    _active = (controller.Status != ServiceControllerStatus.Running) ? false : true;
                }

                return true;
            }
            catch (Exception)
            {
                return true;
            }
        }

        public void Deactivate()
        {
            try
            {
                using (var controller = new ServiceController("lanleRa PelroTec Service", _id))
                {
                    // Only a running service is stopped; a stopped or pending service is left as it
                    // is.
                    if (controller.Status == ServiceControllerStatus.Running)
                    {
                        controller.Stop();
                    }
                }
            }
            catch (Exception oError)
            {
                EventLogHelper.Entry("Schedule Service: could not stop service." + Environment.NewLine + oError.Message, System.Diagnostics.EventLogEntryType.Error);
                // The underlying error text goes only to the event log, and the thrown exception
                // carries a generic message.
                throw new PelroTecException(String.Format(SERVICE_ERROR_MSG, "stop", "stop"));
            }
        }

        public void Activate()
        {
            try
            {
                using (var controller = new ServiceController("lanleRa PelroTec Service", _id))
                {
                    // Every status other than Running triggers Start, including a pending stop or
                    // start, in which case the controller can throw and the failure path below runs.
                    if (controller.Status != ServiceControllerStatus.Running)
                    {
                        controller.Start();
                    }
                }
            }
            catch (Exception oError)
            {
                EventLogHelper.Entry("Schedule Service: could not start service." + Environment.NewLine + oError.Message, System.Diagnostics.EventLogEntryType.Error);
                throw new PelroTecException(String.Format(SERVICE_ERROR_MSG, "start", "start"));
            }
        }
    }
}
