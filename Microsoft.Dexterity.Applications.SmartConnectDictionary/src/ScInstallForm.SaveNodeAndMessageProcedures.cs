/*
 * Exposes the SC_Install form's save procedures as .NET classes, so code can call each procedure
 * and attach handlers that run before or after it. Each class's WrappedScript finds its procedure
 * by form and procedure name. Invoke packs typed field values into a positional Argument array and
 * runs that script. When a handler is called, FireInvokeEvent casts it to the class's delegate and
 * passes an InvokeEventArgs that converts each argument back by position, so the slot order in
 * Invoke and in that constructor must stay the same. Classes with an _Instance property create
 * their one object on first read and share it with all callers.
 */
using System;
using System.Collections.Generic;
using Microsoft.Dexterity.Bridge;
using System.Windows.Forms;
namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
    /// <summary>
    /// Code for form 'SC_Install'.
    /// </summary>
    public partial class ScInstallForm : FormProxy, IDisposable
    {
        /// <summary>
        /// Provides access to script 'SaveConstringTemplate'.
        /// </summary>
        public partial class SaveConstringTemplateProcedure : ProcedureBase
        {
            /// <summary>
            /// Created on first read, so callers never get null, and every later read returns the
            /// same dictionary; entries added through it last as long as this procedure object.
            /// </summary>
            public Dictionary<string, string> UserProperties { get { if (userProperties == null) { userProperties = new Dictionary<string, string>(); } return userProperties; } }

            /// <summary>
            /// Never returns null: a null backing field is replaced on first read by an empty
            /// string, which is then kept for later reads.
            /// </summary>
            public string Documentation { get { if (documentation == null) { documentation = ""; } return documentation; } }
            /// <summary>
            /// Delegate for implementing the procedure.
            /// </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            /// <summary>
            /// Event arguments for the procedure.
            /// </summary>
            public class InvokeEventArgs : ProcedureEventArgs
            {
                /// <summary>
                /// These fields are set once in the constructor and exposed only through getters,
                /// so a handler cannot change the values it was given.
                /// </summary>
                private Int16 _IiSeq;
                private String _IsName;
                private String _IsString;
                private String _ItQuery;
                internal InvokeEventArgs( Argument[] args ) : base( args )
                {
                    // Convert.ChangeType turns position 0 into Int16; a numeric value outside
                    // -32768..32767 throws OverflowException, and a null value throws
                    // InvalidCastException because Int16 is a value type.
                    _IiSeq = (System.Int16)Convert.ChangeType( args[0].Value, typeof( System.Int16 ) );
                    // For string positions, Convert.ChangeType returns null when the argument
                    // value is null, so handlers may see null here rather than an empty string.
                    _IsName = (System.String)Convert.ChangeType( args[1].Value, typeof( System.String ) );
                    _IsString = (System.String)Convert.ChangeType( args[2].Value, typeof( System.String ) );
                    // An Argument array with fewer than four entries throws
                    // IndexOutOfRangeException here, before any handler runs.
                    _ItQuery = (System.String)Convert.ChangeType( args[3].Value, typeof( System.String ) );
                }
                /// <summary>
                /// Properties are named by position, not meaning: inParam1 returns args[0] and
                /// inParam4 returns args[3], in the same order that Invoke fills the slots.
                /// </summary>
                public virtual System.Int16 inParam1 { get { return _IiSeq; } }
                public virtual System.String inParam2 { get { return _IsName; } }
                public virtual System.String inParam3 { get { return _IsString; } }
                public virtual System.String inParam4 { get { return _ItQuery; } }
            }
            /// <summary>
            /// Receives one attached handler per call and builds the typed event arguments for it.
            /// </summary>
            protected override void FireInvokeEvent( Argument[] args, Delegate handler )
            {
                // The cast throws InvalidCastException if the handler is not this class's
                // InvokeEventHandler.
                InvokeEventHandler callback = (InvokeEventHandler)handler;
                // A new InvokeEventArgs is built on every call, so the conversions run again for
                // each handler, and a conversion error is raised here before the handler body
                // starts.
                callback( this, new InvokeEventArgs( args ) );
            }
            /// <summary>
            /// Invokes the procedure. WARNING: Do not specify arguments for pass-by-writeback parameters.
            /// </summary>
            public void Invoke(FieldReadOnly<Int16> IiSeq,FieldReadOnly<String> IsName,FieldReadOnly<String> IsString,FieldReadOnly<String> ItQuery)
            {
                // The array length and slot order must match the four reads in InvokeEventArgs;
                // swapping two slots here would give handlers the wrong value in each inParam.
                Argument[] args = new Argument[4];
                args[0] = PrimitiveToArgument( IiSeq );
                args[1] = PrimitiveToArgument( IsName );
                args[2] = PrimitiveToArgument( IsString );
                args[3] = PrimitiveToArgument( ItQuery );
                // WrappedScript is resolved at this point and run with InvokeOptions.None; nothing
                // is returned to the caller.
                WrappedScript.Invoke( args, InvokeOptions.None );
            }
        }

        /// <summary>
        /// Provides access to script 'SaveGroup'.
        /// </summary>
        public class SaveGroupProcedure : ProcedureBase
        {
            /// <summary>
            /// Holds the one object handed out by _Instance; it stays null until the property is
            /// first read.
            /// </summary>
            private static SaveGroupProcedure instance;
            /// <summary>
            /// Private, so _Instance is the only way to obtain an object of this class.
            /// </summary>
            private SaveGroupProcedure()
            {
            }

            /// <summary>
            /// Event handler to attach code to the procedure being invoked.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal { add { AddEventHandler(value, AttachType.Before); } remove { RemoveEventHandler(value); } }
            /// <summary>
            /// Event handler to attach code to the procedure being invoked.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal { add { AddEventHandler(value, AttachType.After); } remove { RemoveEventHandler(value); } }
            /// <summary>
            /// Looked up by name on every read, so the strings SC_Install and SaveGroup must match
            /// the dictionary's form and procedure names exactly, or the lookup fails.
            /// </summary>
            protected override Script WrappedScript
            {
                get { return root.Dictionary.Forms[@"SC_Install"].Procedures[@"SaveGroup"]; }
            }

            /// <summary>
            /// Provides access to the singleton instance of the procedure class.
            /// </summary>
            [CLSCompliant( false )]
            public static SaveGroupProcedure _Instance
            {
                get
                {
                    // The first read creates the object and later reads return the same one, so
                    // handlers, UserProperties and Documentation are shared by every caller of
                    // _Instance.
                    if( instance == null ) { instance = new SaveGroupProcedure(); }
                    return instance;
                }
            }
            /// <summary>
            /// Backing field for UserProperties; null until the property is first read.
            /// </summary>
            Dictionary<string, string> userProperties;
            public Dictionary<string, string> UserProperties { get { if (userProperties == null) { userProperties = new Dictionary<string, string>(); } return userProperties; } }

            /// <summary>
            /// Backing field for Documentation; the getter below replaces a null value with an
            /// empty string on first read.
            /// </summary>
            string documentation;
            public string Documentation { get { if (documentation == null) { documentation = ""; } return documentation; } }
            /// <summary>
            /// Delegate for implementing the procedure.
            /// </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            /// <summary>
            /// Event arguments for the procedure.
            /// </summary>
            public class InvokeEventArgs : ProcedureEventArgs
            {
                /// <summary>
                /// The group number is held as Int16 and the description as a string, in the order
                /// of args[0] and args[1].
                /// </summary>
                private Int16 _IiGroupNumber;
                private String _IsGroupDescription;
                internal InvokeEventArgs( Argument[] args ) : base( args )
                {
                    // Example: an Int32 value of 5 in args[0] converts to Int16 5, while 70000
                    // throws OverflowException when the event arguments are built.
                    _IiGroupNumber = (System.Int16)Convert.ChangeType( args[0].Value, typeof( System.Int16 ) );
                    _IsGroupDescription = (System.String)Convert.ChangeType( args[1].Value, typeof( System.String ) );
                }
                public virtual System.Int16 inParam1 { get { return _IiGroupNumber; } }
                public virtual System.String inParam2 { get { return _IsGroupDescription; } }
            }
            /// <summary>
            /// The handler receives this singleton as sender, along with a freshly converted copy
            /// of the two arguments.
            /// </summary>
            protected override void FireInvokeEvent( Argument[] args, Delegate handler )
            {
                InvokeEventHandler callback = (InvokeEventHandler)handler;
                callback( this, new InvokeEventArgs( args ) );
            }
            /// <summary>
            /// Invokes the procedure. WARNING: Do not specify arguments for pass-by-writeback parameters.
            /// </summary>
            public void Invoke(FieldReadOnly<Int16> IiGroupNumber,FieldReadOnly<String> IsGroupDescription)
            {
                // Two slots: the group number first, then the description, matching the reads of
                // args[0] and args[1] in InvokeEventArgs.
                Argument[] args = new Argument[2];
                args[0] = PrimitiveToArgument( IiGroupNumber );
                args[1] = PrimitiveToArgument( IsGroupDescription );
                // Both values are passed as they were when Invoke was called; nothing is written
                // back to the fields.
                WrappedScript.Invoke( args, InvokeOptions.None );
            }
        }

        /// <summary>
        /// Provides access to script 'SaveListItem'.
        /// </summary>
        public class SaveListItemProcedure : ProcedureBase
        {
            private static SaveListItemProcedure instance;
            private SaveListItemProcedure()
            {
            }

            /// <summary>
            /// Event handler to attach code to the procedure being invoked.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal { add { AddEventHandler(value, AttachType.Before); } remove { RemoveEventHandler(value); } }
            /// <summary>
            /// Event handler to attach code to the procedure being invoked.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal { add { AddEventHandler(value, AttachType.After); } remove { RemoveEventHandler(value); } }
            protected override Script WrappedScript
            {
                // Resolved under the procedure name SaveListItem on every read of the property.
                get { return root.Dictionary.Forms[@"SC_Install"].Procedures[@"SaveListItem"]; }
            }

            /// <summary>
            /// Provides access to the singleton instance of the procedure class.
            /// </summary>
            [CLSCompliant( false )]
            public static SaveListItemProcedure _Instance
            {
                get
                {
                    // Created lazily like the other procedure singletons; all callers share one
                    // instance and its attached handlers.
                    if( instance == null ) { instance = new SaveListItemProcedure(); }
                    return instance;
                }
            }
            Dictionary<string, string> userProperties;
            public Dictionary<string, string> UserProperties { get { if (userProperties == null) { userProperties = new Dictionary<string, string>(); } return userProperties; } }

            string documentation;
            public string Documentation { get { if (documentation == null) { documentation = ""; } return documentation; } }
            /// <summary>
            /// Delegate for implementing the procedure.
            /// </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            /// <summary>
            /// Event arguments for the procedure.
            /// </summary>
            public class InvokeEventArgs : ProcedureEventArgs
            {
                /// <summary>
                /// The three numeric positions are Int32, so they overflow only outside
                /// -2147483648..2147483647, unlike the Int16 values of the other procedures.
                /// </summary>
                private Int32 _IlNodeNumber;
                private Int32 _IlParameterNumber;
                private Int32 _IlListItem;
                private String _IsListValue;
                internal InvokeEventArgs( Argument[] args ) : base( args )
                {
                    // Example: an Int16 value of 12 in args[0] widens to Int32 12 without loss; a
                    // string "12" is parsed, while a non-numeric string throws FormatException.
                    _IlNodeNumber = (System.Int32)Convert.ChangeType( args[0].Value, typeof( System.Int32 ) );
                    _IlParameterNumber = (System.Int32)Convert.ChangeType( args[1].Value, typeof( System.Int32 ) );
                    _IlListItem = (System.Int32)Convert.ChangeType( args[2].Value, typeof( System.Int32 ) );
                    _IsListValue = (System.String)Convert.ChangeType( args[3].Value, typeof( System.String ) );
                }
                /// <summary>
                /// inParam1 to inParam3 return the node, parameter and list item numbers, and
                /// inParam4 returns the list value text.
                /// </summary>
                public virtual System.Int32 inParam1 { get { return _IlNodeNumber; } }
                public virtual System.Int32 inParam2 { get { return _IlParameterNumber; } }
                public virtual System.Int32 inParam3 { get { return _IlListItem; } }
                public virtual System.String inParam4 { get { return _IsListValue; } }
            }
            protected override void FireInvokeEvent( Argument[] args, Delegate handler )
            {
                InvokeEventHandler callback = (InvokeEventHandler)handler;
                // Each handler call converts all four arguments again from the shared args array.
                callback( this, new InvokeEventArgs( args ) );
            }
            /// <summary>
            /// Invokes the procedure. WARNING: Do not specify arguments for pass-by-writeback parameters.
            /// </summary>
            public void Invoke(FieldReadOnly<Int32> IlNodeNumber,FieldReadOnly<Int32> IlParameterNumber,FieldReadOnly<Int32> IlListItem,FieldReadOnly<String> IsListValue)
            {
                // Four slots in the order node number, parameter number, list item, list value,
                // which InvokeEventArgs reads back at positions 0 to 3.
                Argument[] args = new Argument[4];
                args[0] = PrimitiveToArgument( IlNodeNumber );
                args[1] = PrimitiveToArgument( IlParameterNumber );
                args[2] = PrimitiveToArgument( IlListItem );
                args[3] = PrimitiveToArgument( IsListValue );
                // Runs the script without options; any error from the script lookup or call
                // reaches the caller of Invoke.
                WrappedScript.Invoke( args, InvokeOptions.None );
            }
        }

        /// <summary>
        /// Provides access to script 'SaveMessage'.
        /// </summary>
        public class SaveMessageProcedure : ProcedureBase
        {
            private static SaveMessageProcedure instance;
            private SaveMessageProcedure()
            {
            }

            /// <summary>
            /// Event handler to attach code to the procedure being invoked.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal { add { AddEventHandler(value, AttachType.Before); } remove { RemoveEventHandler(value); } }
            /// <summary>
            /// Event handler to attach code to the procedure being invoked.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal { add { AddEventHandler(value, AttachType.After); } remove { RemoveEventHandler(value); } }
            protected override Script WrappedScript
            {
                // Resolved under the procedure name SaveMessage each time the base class reads it.
                get { return root.Dictionary.Forms[@"SC_Install"].Procedures[@"SaveMessage"]; }
            }

            /// <summary>
            /// Provides access to the singleton instance of the procedure class.
            /// </summary>
            [CLSCompliant( false )]
            public static SaveMessageProcedure _Instance
            {
                get
                {
                    // Created on first read; later reads reuse it, so a handler attached once
                    // stays attached for every caller.
                    if( instance == null ) { instance = new SaveMessageProcedure(); }
                    return instance;
                }
            }
            Dictionary<string, string> userProperties;
            public Dictionary<string, string> UserProperties { get { if (userProperties == null) { userProperties = new Dictionary<string, string>(); } return userProperties; } }

            string documentation;
            public string Documentation { get { if (documentation == null) { documentation = ""; } return documentation; } }
            /// <summary>
            /// Delegate for implementing the procedure.
            /// </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            /// <summary>
            /// Event arguments for the procedure.
            /// </summary>
            public class InvokeEventArgs : ProcedureEventArgs
            {
                /// <summary>
                /// The language id and the message id are both Int16; a value such as 40000 at
                /// either position throws OverflowException when handler arguments are built.
                /// </summary>
                private Int16 _IiLanguageId;
                private Int16 _IiMessageId;
                private String _IsMessage;
                internal InvokeEventArgs( Argument[] args ) : base( args )
                {
                    _IiLanguageId = (System.Int16)Convert.ChangeType( args[0].Value, typeof( System.Int16 ) );
                    _IiMessageId = (System.Int16)Convert.ChangeType( args[1].Value, typeof( System.Int16 ) );
                    // The message text comes from position 2 and may be null if the argument value
                    // is null.
                    _IsMessage = (System.String)Convert.ChangeType( args[2].Value, typeof( System.String ) );
                }
                public virtual System.Int16 inParam1 { get { return _IiLanguageId; } }
                public virtual System.Int16 inParam2 { get { return _IiMessageId; } }
                public virtual System.String inParam3 { get { return _IsMessage; } }
            }
            protected override void FireInvokeEvent( Argument[] args, Delegate handler )
            {
                InvokeEventHandler callback = (InvokeEventHandler)handler;
                // The sender is the shared singleton, so handlers can read its UserProperties
                // while handling the call.
                callback( this, new InvokeEventArgs( args ) );
            }
            /// <summary>
            /// Invokes the procedure. WARNING: Do not specify arguments for pass-by-writeback parameters.
            /// </summary>
            public void Invoke(FieldReadOnly<Int16> IiLanguageId,FieldReadOnly<Int16> IiMessageId,FieldReadOnly<String> IsMessage)
            {
                // Three slots in the order language id, message id, message text; this must match
                // the three reads in InvokeEventArgs.
                Argument[] args = new Argument[3];
                args[0] = PrimitiveToArgument( IiLanguageId );
                args[1] = PrimitiveToArgument( IiMessageId );
                args[2] = PrimitiveToArgument( IsMessage );
                WrappedScript.Invoke( args, InvokeOptions.None );
            }
        }

        /// <summary>
        /// Provides access to script 'SaveNode'.
        /// </summary>
        public class SaveNodeProcedure : ProcedureBase
        {
            private static SaveNodeProcedure instance;
            private SaveNodeProcedure()
            {
            }

            /// <summary>
            /// Event handler to attach code to the procedure being invoked.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal { add { AddEventHandler(value, AttachType.Before); } remove { RemoveEventHandler(value); } }
            /// <summary>
            /// Event handler to attach code to the procedure being invoked.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal { add { AddEventHandler(value, AttachType.After); } remove { RemoveEventHandler(value); } }
            protected override Script WrappedScript
            {
                // Resolved under the procedure name SaveNode; a change to the dictionary name
                // requires a change here as well.
                get { return root.Dictionary.Forms[@"SC_Install"].Procedures[@"SaveNode"]; }
            }

            /// <summary>
            /// Provides access to the singleton instance of the procedure class.
            /// </summary>
            [CLSCompliant( false )]
            public static SaveNodeProcedure _Instance
            {
                get
                {
                    // Lazily created; the same object serves Invoke calls and event attachment.
                    if( instance == null ) { instance = new SaveNodeProcedure(); }
                    return instance;
                }
            }
            Dictionary<string, string> userProperties;
            public Dictionary<string, string> UserProperties { get { if (userProperties == null) { userProperties = new Dictionary<string, string>(); } return userProperties; } }

            string documentation;
            public string Documentation { get { if (documentation == null) { documentation = ""; } return documentation; } }
            /// <summary>
            /// Delegate for implementing the procedure.
            /// </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            /// <summary>
            /// Event arguments for the procedure.
            /// </summary>
            public class InvokeEventArgs : ProcedureEventArgs
            {
                /// <summary>
                /// Six positional values are read. The node type is converted to Int32 while the
                /// node order is converted to Int16, so the two integers accept different ranges.
                /// </summary>
                private Int32 _IiNodeType;
                private String _IsNodeTechName;
                private String _IsNodeDisplayName;
                private Int32 _IlNodeNumber;
                private Int32 _IlNodeParentNode;
                private Int16 _IiNodeOrder;
                internal InvokeEventArgs( Argument[] args ) : base( args )
                {
                    // Conversion runs from position 0 to 5; the first one to fail throws, and the
                    // later positions are not read.
                    _IiNodeType = (System.Int32)Convert.ChangeType( args[0].Value, typeof( System.Int32 ) );
                    _IsNodeTechName = (System.String)Convert.ChangeType( args[1].Value, typeof( System.String ) );
                    _IsNodeDisplayName = (System.String)Convert.ChangeType( args[2].Value, typeof( System.String ) );
                    _IlNodeNumber = (System.Int32)Convert.ChangeType( args[3].Value, typeof( System.Int32 ) );
                    _IlNodeParentNode = (System.Int32)Convert.ChangeType( args[4].Value, typeof( System.Int32 ) );
                    // Example: a node order of 3 passed in Invoke's sixth slot arrives in args[5],
                    // converts to Int16 3, and is exposed as inParam6.
                    _IiNodeOrder = (System.Int16)Convert.ChangeType( args[5].Value, typeof( System.Int16 ) );
                }
                public virtual System.Int32 inParam1 { get { return _IiNodeType; } }
                public virtual System.String inParam2 { get { return _IsNodeTechName; } }
                public virtual System.String inParam3 { get { return _IsNodeDisplayName; } }
                /// <summary>
                /// inParam4 returns the node's own number and inParam5 returns its parent node
                /// number, both Int32.
                /// </summary>
                public virtual System.Int32 inParam4 { get { return _IlNodeNumber; } }
                public virtual System.Int32 inParam5 { get { return _IlNodeParentNode; } }
                public virtual System.Int16 inParam6 { get { return _IiNodeOrder; } }
            }
            protected override void FireInvokeEvent( Argument[] args, Delegate handler )
            {
                InvokeEventHandler callback = (InvokeEventHandler)handler;
                // A new six-field InvokeEventArgs is built for each handler call.
                callback( this, new InvokeEventArgs( args ) );
            }
            /// <summary>
            /// Invokes the procedure. WARNING: Do not specify arguments for pass-by-writeback parameters.
            /// </summary>
            public void Invoke(FieldReadOnly<Int32> IiNodeType,FieldReadOnly<String> IsNodeTechName,FieldReadOnly<String> IsNodeDisplayName,FieldReadOnly<Int32> IlNodeNumber,FieldReadOnly<Int32> IlNodeParentNode,FieldReadOnly<Int16> IiNodeOrder)
            {
                // Six slots in the order type, technical name, display name, number, parent,
                // order; reordering them would mislabel every value a handler sees.
                Argument[] args = new Argument[6];
                args[0] = PrimitiveToArgument( IiNodeType );
                args[1] = PrimitiveToArgument( IsNodeTechName );
                args[2] = PrimitiveToArgument( IsNodeDisplayName );
                args[3] = PrimitiveToArgument( IlNodeNumber );
                args[4] = PrimitiveToArgument( IlNodeParentNode );
                args[5] = PrimitiveToArgument( IiNodeOrder );
                // Runs the SaveNode script with all six values as they were at the time of the
                // call.
                WrappedScript.Invoke( args, InvokeOptions.None );
            }
        }

        /// <summary>
        /// Provides access to script 'SaveNodeMaster1'.
        /// </summary>
        public class SaveNodeMaster1Procedure : ProcedureBase
        {
            private static SaveNodeMaster1Procedure instance;
            private SaveNodeMaster1Procedure()
            {
            }

            /// <summary>
            /// Event handler to attach code to the procedure being invoked.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal { add { AddEventHandler(value, AttachType.Before); } remove { RemoveEventHandler(value); } }
            /// <summary>
            /// Event handler to attach code to the procedure being invoked.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal { add { AddEventHandler(value, AttachType.After); } remove { RemoveEventHandler(value); } }
            protected override Script WrappedScript
            {
                // Resolved under the procedure name SaveNodeMaster1.
                get { return root.Dictionary.Forms[@"SC_Install"].Procedures[@"SaveNodeMaster1"]; }
            }

            /// <summary>
            /// Provides access to the singleton instance of the procedure class.
            /// </summary>
            [CLSCompliant( false )]
            public static SaveNodeMaster1Procedure _Instance
            {
                get
                {
                    if( instance == null ) { instance = new SaveNodeMaster1Procedure(); }
                    return instance;
                }
            }
            Dictionary<string, string> userProperties;
            public Dictionary<string, string> UserProperties { get { if (userProperties == null) { userProperties = new Dictionary<string, string>(); } return userProperties; } }

            string documentation;
            public string Documentation { get { if (documentation == null) { documentation = ""; } return documentation; } }
            /// <summary>
            /// Delegate for implementing the procedure.
            /// </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            /// <summary>
            /// Event arguments for the procedure.
            /// </summary>
            public class InvokeEventArgs : ProcedureEventArgs
            {
                /// <summary>
                /// Reads no positions, so the class exposes nothing beyond what ProcedureEventArgs
                /// itself provides.
                /// </summary>
                internal InvokeEventArgs( Argument[] args ) : base( args )
                {
                }
            }
            protected override void FireInvokeEvent( Argument[] args, Delegate handler )
            {
                InvokeEventHandler callback = (InvokeEventHandler)handler;
                callback( this, new InvokeEventArgs( args ) );
            }
            /// <summary>
            /// Invokes the procedure. WARNING: Do not specify arguments for pass-by-writeback parameters.
            /// </summary>
            public void Invoke()
            {
                // A zero-length array because this procedure takes no parameters.
                Argument[] args = new Argument[0];
                WrappedScript.Invoke( args, InvokeOptions.None );
            }
        }

        /// <summary>
        /// Provides access to script 'SaveNodeMaster2'.
        /// </summary>
        public class SaveNodeMaster2Procedure : ProcedureBase
        {
            private static SaveNodeMaster2Procedure instance;
            private SaveNodeMaster2Procedure()
            {
            }

            /// <summary>
            /// Event handler to attach code to the procedure being invoked.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal { add { AddEventHandler(value, AttachType.Before); } remove { RemoveEventHandler(value); } }
            /// <summary>
            /// Event handler to attach code to the procedure being invoked.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal { add { AddEventHandler(value, AttachType.After); } remove { RemoveEventHandler(value); } }
            protected override Script WrappedScript
            {
                // Resolved under the procedure name SaveNodeMaster2.
                get { return root.Dictionary.Forms[@"SC_Install"].Procedures[@"SaveNodeMaster2"]; }
            }

            /// <summary>
            /// Provides access to the singleton instance of the procedure class.
            /// </summary>
            [CLSCompliant( false )]
            public static SaveNodeMaster2Procedure _Instance
            {
                get
                {
                    if( instance == null ) { instance = new SaveNodeMaster2Procedure(); }
                    return instance;
                }
            }
            Dictionary<string, string> userProperties;
            public Dictionary<string, string> UserProperties { get { if (userProperties == null) { userProperties = new Dictionary<string, string>(); } return userProperties; } }

            string documentation;
            public string Documentation { get { if (documentation == null) { documentation = ""; } return documentation; } }
            /// <summary>
            /// Delegate for implementing the procedure.
            /// </summary>
            public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
            /// <summary>
            /// Event arguments for the procedure.
            /// </summary>
            public class InvokeEventArgs : ProcedureEventArgs
            {
                /// <summary>
                /// Like SaveNodeMaster1's arguments, this reads no positions, and handlers get only
                /// the base event data.
                /// </summary>
                internal InvokeEventArgs( Argument[] args ) : base( args )
                {
                }
            }
            protected override void FireInvokeEvent( Argument[] args, Delegate handler )
            {
                InvokeEventHandler callback = (InvokeEventHandler)handler;
                callback( this, new InvokeEventArgs( args ) );
            }
            /// <summary>
            /// Invokes the procedure. WARNING: Do not specify arguments for pass-by-writeback parameters.
            /// </summary>
            public void Invoke()
            {
                // Passes an empty argument array, since the procedure takes no parameters.
                Argument[] args = new Argument[0];
                WrappedScript.Invoke( args, InvokeOptions.None );
            }
        }

        /// <summary>
        /// Provides access to script 'SaveNodeType'.
        /// </summary>
        public partial class SaveNodeTypeProcedure : ProcedureBase
        {
            private static SaveNodeTypeProcedure instance;
            private SaveNodeTypeProcedure()
            {
            }

            /// <summary>
            /// Event handler to attach code to the procedure being invoked.
            /// </summary>
            public event InvokeEventHandler InvokeBeforeOriginal { add { AddEventHandler(value, AttachType.Before); } remove { RemoveEventHandler(value); } }
            /// <summary>
            /// Event handler to attach code to the procedure being invoked.
            /// </summary>
            public event InvokeEventHandler InvokeAfterOriginal { add { AddEventHandler(value, AttachType.After); } remove { RemoveEventHandler(value); } }
            protected override Script WrappedScript
            {
                // Resolved under the procedure name SaveNodeType from the SC_Install form.
                get { return root.Dictionary.Forms[@"SC_Install"].Procedures[@"SaveNodeType"]; }
            }

            /// <summary>
            /// Provides access to the singleton instance of the procedure class.
            /// </summary>
            [CLSCompliant( false )]
            public static SaveNodeTypeProcedure _Instance
            {
                get
                {
                    if( instance == null ) { instance = new SaveNodeTypeProcedure(); }
                    return instance;
                }
            }
            Dictionary<string, string> userProperties;
            public Dictionary<string, string> UserProperties { get { if (userProperties == null) { userProperties = new Dictionary<string, string>(); } return userProperties; } }

            string documentation;
            public string Documentation { get { if (documentation == null) { documentation = ""; } return documentation; } }
            /// <summary>
            /// Event arguments for the procedure.
            /// </summary>
            public partial class InvokeEventArgs : ProcedureEventArgs
            {
                /// <summary>
                /// Four values are converted: the technical name and the display name as strings,
                /// then the group number and the node type number as Int16.
                /// </summary>
                private String _IsNodeTypeTechName;
                private String _IsNodeTypeDisplayName;
                private Int16 _IiGroupNumber;
                private Int16 _IiNodeTypeNumber;
                internal InvokeEventArgs( Argument[] args ) : base( args )
                {
                    _IsNodeTypeTechName = (System.String)Convert.ChangeType( args[0].Value, typeof( System.String ) );
                    _IsNodeTypeDisplayName = (System.String)Convert.ChangeType( args[1].Value, typeof( System.String ) );
                    // Positions 2 and 3 must be convertible to Int16; a non-numeric string throws
                    // FormatException, and a value beyond 32767 throws OverflowException.
                    _IiGroupNumber = (System.Int16)Convert.ChangeType( args[2].Value, typeof( System.Int16 ) );
                    _IiNodeTypeNumber = (System.Int16)Convert.ChangeType( args[3].Value, typeof( System.Int16 ) );
                }
                /// <summary>
                /// Returns the technical name read from args[0].
                /// </summary>
                public virtual System.String inParam1 { get { return _IsNodeTypeTechName; } }
            }
            protected override void FireInvokeEvent( Argument[] args, Delegate handler )
            {
                InvokeEventHandler callback = (InvokeEventHandler)handler;
                // InvokeEventHandler is this class's delegate type, and the cast fails for any
                // other delegate.
                callback( this, new InvokeEventArgs( args ) );
            }
            /// <summary>
            /// Invokes the procedure. WARNING: Do not specify arguments for pass-by-writeback parameters.
            /// </summary>
            public void Invoke(FieldReadOnly<String> IsNodeTypeTechName,FieldReadOnly<String> IsNodeTypeDisplayName,FieldReadOnly<Int16> IiGroupNumber,FieldReadOnly<Int16> IiNodeTypeNumber)
            {
                // Four slots in the order technical name, display name, group number, node type
                // number, matching the constructor's reads at positions 0 to 3.
                Argument[] args = new Argument[4];
                args[0] = PrimitiveToArgument( IsNodeTypeTechName );
                args[1] = PrimitiveToArgument( IsNodeTypeDisplayName );
                args[2] = PrimitiveToArgument( IiGroupNumber );
                args[3] = PrimitiveToArgument( IiNodeTypeNumber );
                // Runs the script with InvokeOptions.None after all four slots are filled.
                WrappedScript.Invoke( args, InvokeOptions.None );
            }
        }
    }
}
