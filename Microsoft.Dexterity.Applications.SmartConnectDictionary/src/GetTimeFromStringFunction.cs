using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    ///<summary>
    ///Wrapper class for the 'GetTimeFromString' script.
    ///</summary>
    public class GetTimeFromStringFunction : FunctionBase
    {
        /// <summary>
        /// Holds the one wrapper handed out by _Instance; it is created on first read and kept for
        /// the life of the process.
        /// </summary>
        private static GetTimeFromStringFunction instance;
        private Dictionary<String, String> userProperties;
        private String documentation;
        
        /// <summary>
        /// Attach an event handler to the GetTimeFromStringFunction.InvokeBeforeOriginal event.
        /// </summary>
        /// <param name="handler">The event handler that will receive notification of the given event.</param>
        public event InvokeEventHandler InvokeBeforeOriginal
        {
            // Handlers added here run before the dictionary script and see the arguments as they
            // stand at that point.
            add { AddEventHandler(value, AttachType.Before); }
            // Removal does not take the attach type, so a handler is removed the same way whether
            // it was added before or after.
            remove { RemoveEventHandler(value); }
        }
        
        /// <summary>
        /// Attach an event handler to the GetTimeFromStringFunction.InvokeAfterOriginal event.
        /// </summary>
        /// <param name="handler">The event handler that will receive notification of the given event.</param>
        public event InvokeEventHandler InvokeAfterOriginal
        {
            // Handlers added here run after the dictionary script, so they see the values it
            // produced.
            add { AddEventHandler(value, AttachType.After); }
            remove { RemoveEventHandler(value); }
        }
        
        /// <summary>
        /// Private contructor so that a static instance is used - see: _Instance
        /// </summary>
        private GetTimeFromStringFunction()
        {
        }
        
        protected override Microsoft.Dexterity.Bridge.Script WrappedScript
        {
            // The script is looked up by name on each read, so this name must match the dictionary
            // function exactly.
            get { return root.Dictionary.Functions["GetTimeFromString"]; }
        }
        
        /// <summary>
        /// Returns the single instance of type GetTimeFromStringFunction.
        /// </summary>
        [CLSCompliant(false)]
        public static GetTimeFromStringFunction _Instance
        {
            get
            {
                // Lazy creation has no lock, so two threads reading this at the same moment could
                // each build an instance.
                if (instance is null)
                {
                    instance = new GetTimeFromStringFunction();
                }
                return instance;
            }
        }
        
        /// <summary>
        /// Gets a dictionary of properties set in the Dynamics GP development tool.
        /// </summary>
        public Dictionary<String, String> UserProperties
        {
            get
            {
                if (userProperties is null)
                {
                    // Starts empty; nothing shown here fills it, so callers get an empty
                    // dictionary unless they add entries themselves.
                    userProperties = new Dictionary<String, String>();
                }
                return userProperties;
            }
        }
        
        /// <summary>
        /// Gets provided documentation.
        /// </summary>
        public String Documentation
        {
            get
            {
                // Return String.Empty rather than null.
                if (documentation is null)
                {
                    documentation = String.Empty;
                }
                return documentation;
            }
        }
        
        /// <summary>
        /// Called once for each attached handler; every call builds fresh event args from the same
        /// argument array.
        /// </summary>
        protected override void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler)
        {
            InvokeEventHandler scriptHandler = (InvokeEventHandler)handler;
            scriptHandler(this, new InvokeEventArgs(args, returnValue));
        }

        /// <summary>
        /// Invokes the script.
        /// </summary>
        public DateTime Invoke(FieldReadOnly<String> IsTime, [Optional] ref Field<Int16> OiHour, [Optional] ref Field<Int16> OiMinute, [Optional] ref Field<Int16> OiSecond)
        {
            // Slot 0 holds the return value and slots 1 to 4 hold the script parameters in
            // declared order, so five slots are needed for four parameters.
            Argument[] args = new Argument[5];
            // Starts as the default DateTime, which is returned unchanged if the script never
            // writes slot 0.
            Field<DateTime> RtTime = (Field<DateTime>)default(DateTime);
            args[0] = PrimitiveToArgument(RtTime);
            args[1] = PrimitiveToArgument(IsTime);
            args[2] = PrimitiveToArgument(OiHour);
            args[3] = PrimitiveToArgument(OiMinute);
            args[4] = PrimitiveToArgument(OiSecond);
            // The script may write the time, hour, minute and second back into the argument slots.
            WrappedScript.Invoke(args);
            // Anchored fields are bound to a live value and are skipped here; only unanchored ones
            // are copied back from their slots.
            if (!OiSecond.IsAnchored)
            {
                // The cast to Int16 throws if the script leaves a value of another type in the
                // slot.
                OiSecond.Value = (Int16)(args[4].Value);
            }
            if (!OiMinute.IsAnchored)
            {
                OiMinute.Value = (Int16)(args[3].Value);
            }
            if (!OiHour.IsAnchored)
            {
                OiHour.Value = (Int16)(args[2].Value);
            }
            if (!RtTime.IsAnchored)
            {
                RtTime.Value = (DateTime)(args[0].Value);
            }
            // Returns RtTime rather than args[0] directly, so an anchored RtTime keeps its own
            // value.
            return (DateTime)RtTime;
        }
        
        /// <summary>
        /// Invokes the script.
        /// </summary>
        public DateTime Invoke(String IsTime, [Optional] out Int16? OiHour, [Optional] out Int16? OiMinute, [Optional] out Int16? OiSecond)
        {
            // Convenience overload that wraps plain values in fields and unwraps the results into
            // nullable outputs.
            FieldReadOnly<String> p1 = (FieldReadOnly<String>)IsTime;
            // Default fields are passed in, so the hour, minute and second start at their default
            // values before the call.
            Field<Int16> p2 = default(Field<Int16>);
            Field<Int16> p3 = default(Field<Int16>);
            Field<Int16> p4 = default(Field<Int16>);
            DateTime ret = Invoke(p1, ref p2, ref p3, ref p4);
            // The outputs are always set, even if the caller did not need them, because the fields
            // are unwrapped in every case.
            OiHour = (Int16)p2;
            OiMinute = (Int16)p3;
            OiSecond = (Int16)p4;
            return ret;
        }
        
        /// <summary>
        /// Event arguments that are passed to scripts attached to the GetTimeFromStringFunction.InvokeBeforeOriginal or GetTimeFromStringFunction.InvokeAfterOriginal events.
        /// </summary>
        public class InvokeEventArgs : FunctionEventArgs
        {
            private DateTime _RtTime;
            private String _IsTime;
            private Int16 _OiHour;
            private Int16 _OiMinute;
            private Int16 _OiSecond;
            
            /// <summary>
            /// Here args[0] is the IsTime input and the return value comes in separately, so each
            /// index is one lower than in Invoke, where slot 0 holds the return value.
            /// </summary>
            internal InvokeEventArgs(Argument[] args, Argument returnValue) : base(args, returnValue)
            {
                // Convert.ChangeType throws if a value cannot be turned into the target type, so
                // building the event args fails on a mismatched value.
                _RtTime = (DateTime)Convert.ChangeType(returnValue.Value, typeof(DateTime));
                _IsTime = (String)Convert.ChangeType(args[0].Value, typeof(String));
                _OiHour = (Int16)Convert.ChangeType(args[1].Value, typeof(Int16));
                _OiMinute = (Int16)Convert.ChangeType(args[2].Value, typeof(Int16));
                _OiSecond = (Int16)Convert.ChangeType(args[3].Value, typeof(Int16));
            }
            
            /// <summary>
            /// Gets or sets the value returned by the script.
            /// </summary>
            public virtual DateTime result
            {
                get { return _RtTime; }
                // Setting the result writes through to the shared return value, so a handler can
                // change what the script call yields.
                set { _RtTime = value; _returnValue.Value = value;}
            }
            
            /// <summary>
            /// Gets the value of the input parameter with name 'IsTime'.
            /// </summary>
            public virtual String inParam1
            {
                get { return _IsTime; }
            }
            
            /// <summary>
            /// Gets or sets the value of the input/output parameter with name 'OiHour'.
            /// </summary>
            public virtual Int16 outOptionalParam2
            {
                get { return _OiHour; }
                // Writes through to the shared argument, so a before handler can change the hour
                // the script sees.
                set { _OiHour = value; _arguments[1].Value = value;}
            }
            
            /// <summary>
            /// Gets or sets the value of the input/output parameter with name 'OiMinute'.
            /// </summary>
            public virtual Int16 outOptionalParam3
            {
                get { return _OiMinute; }
                set { _OiMinute = value; _arguments[2].Value = value;}
            }
            
            /// <summary>
            /// Gets or sets the value of the input/output parameter with name 'OiSecond'.
            /// </summary>
            public virtual Int16 outOptionalParam4
            {
                get { return _OiSecond; }
                set { _OiSecond = value; _arguments[3].Value = value;}
            }
        }
        
        /// <summary>
        /// Event handler for scripts attached to GetTimeFromStringFunction.InvokeBeforeOriginal and GetTimeFromStringFunction.InvokeAfterOriginal events.
        /// </summary>
        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
    }
}
