/*
 * Written for the build from its callers and ReturnLineMap: one line of a web service
 * destination's return value tree, laid out as MethodLine but owned by a WsService, with its
 * derived class names in ReturnLineDerived.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.WebService
{
    /// <summary>
    /// The tree shape is kept only as the two integers NodeId and ParentNodeId. No line holds
    /// references to its child lines, so walking the tree means matching those numbers across the
    /// WsService's lines.
    /// </summary>
    [DataContract, Serializable]
    public class ReturnLine : EntityBase
    {
        /// <summary>
        /// Id has no DataMember attribute, so data contract serialization leaves it out while every
        /// other marked property goes through.
        /// </summary>
        public Guid Id { get; set; }
        [DataMember]
        public string EnpointName { get; set; }
        [DataMember]
        public string MethodName { get; set; }
        [DataMember]
        public string PropertyName { get; set; }
        [DataMember]
        public string HeaderType { get; set; }
        [DataMember]
        public string HeaderName { get; set; }
        [DataMember]
        public string PropertyType { get; set; }
        [DataMember]
        public string BaseClassType { get; set; }
        [DataMember]
        public bool AllowAdd { get; set; }
        [DataMember]
        public bool AddColumn { get; set; }
        [DataMember]
        public int NodeId { get; set; }
        [DataMember]
        public int ParentNodeId { get; set; }
        /// <summary>
        /// Each ReturnLineDerived points back here through its ReturnLine property. Adding an item
        /// to this plain list does not set that back reference, so the caller sets both sides.
        /// </summary>
        [DataMember]
        public IList<ReturnLineDerived> DerivedClasses { get; set; }
        [DataMember]
        public WsService WsService { get; set; }

        /// <summary>
        /// Every text field starts as an empty string and DerivedClasses as a fresh empty list, so
        /// a line set up here has no null text or null collection. AllowAdd and AddColumn stay
        /// false, and NodeId and ParentNodeId stay 0.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            EnpointName = string.Empty;
            MethodName = string.Empty;
            PropertyName = string.Empty;
            HeaderType = string.Empty;
            HeaderName = string.Empty;
            PropertyType = string.Empty;
            BaseClassType = string.Empty;
            DerivedClasses = new List<ReturnLineDerived>();
        }

        /// <summary>
        /// Always true, so a line with empty names and node ids of 0 still passes.
        /// </summary>
        public override bool CheckRequired()
        {
            return true;
        }
    }

    [DataContract, Serializable]
    public class ReturnLineDerived : EntityBase
    {
        public Guid Id { get; set; }
        [DataMember]
        public string BaseClassName { get; set; }
        [DataMember]
        public ReturnLine ReturnLine { get; set; }

        /// <summary>
        /// Sets nothing, so BaseClassName stays null until it is assigned.
        /// </summary>
        public override void HandleDerivedSetup()
        {
        }

        /// <summary>
        /// Always true, even with no BaseClassName and no owning ReturnLine.
        /// </summary>
        public override bool CheckRequired()
        {
            return true;
        }
    }
}
