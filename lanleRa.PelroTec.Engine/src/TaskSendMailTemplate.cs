/*
 * Holds an e-mail task template and reports which known template variables appear as {Name}
 * placeholders in its address fields, subject or body. The setup hook puts every text field in an
 * empty, non-null state, which MailContains relies on because it calls Contains on each field. The
 * same hook gives OnFailure and OnSuccess their defaults. TemplateVariables runs MailContains once
 * for each variable returned by EntityBase.GetList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace lanleRa.PelroTec.Engine
{
    [DataContract]
    public class TaskSendMailTemplate : EntityBase
    {
        #region Overrides / Interface Implementations
        [DataMember]
        public virtual
        string
        Name { get; set; }


        [DataMember]
        public virtual
        string
        Description { get; set; }


        [DataMember]
        public virtual
        string
        ToAddress { get; set; }


        [DataMember]
        public virtual
        string
        CcAddress { get; set; }


        [DataMember]
        public virtual
        string
        BccAddress { get; set; }


        [DataMember]
        public virtual
        string
        FromAddress { get; set; }


        [DataMember]
        public virtual
        string
        Message { get; set; }


        [DataMember]
        public virtual
        string
        Subject { get; set; }


        [DataMember]
        public virtual
        int
        OnFailure { get; set; }


        [DataMember]
        public virtual
        int
        OnSuccess { get; set; }


        /// <summary>
        /// Recomputed on each read from the full variable list. A variable used in several fields
        /// appears only once, because MailContains stops at its first match.
        /// </summary>
        public virtual IList<TemplateVariable> TemplateVariables
        {
            get
            {
                IList<TemplateVariable> output = new List<TemplateVariable>();
                foreach (TemplateVariable variable in EntityBase.GetList<TemplateVariable>())
                {
                    if (this.MailContains(variable))
                    {
                        output.Add(variable);
                    }
                }
                return output;
            }
        }

        /// <summary>
        /// Every string starts non-null so MailContains can search each field; OnFailure starts at
        /// 0 and OnSuccess at 1.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            this.Name = String.Empty;
            this.Description = String.Empty;
            this.ToAddress = String.Empty;
            this.CcAddress = String.Empty;
            this.BccAddress = String.Empty;
            this.FromAddress = String.Empty;
            this.Message = String.Empty;
            this.Subject = String.Empty;
            this.OnFailure = TaskBase.TaskActionQuitValue;
            this.OnSuccess = TaskBase.TaskActionNextstepValue;
        }

        /// <summary>
        /// Only Name and Description are checked; the addresses, subject and body may stay empty.
        /// </summary>
        public override bool CheckRequired()
        {
            return (this.Name != String.Empty
                    && this.Description != String.Empty);
        }

        /// <summary>
        /// Checks To, Cc, Bcc, From, Subject and then Message, and returns true at the first field
        /// that holds the braced name. For example, a variable Order found in the subject "Order
        /// {Order}" returns before the body is searched. Every field must be non-null, or Contains
        /// throws.
        /// </summary>
        public bool MailContains(TemplateVariable variable)
        {
            if (this.ToAddress.Contains("{" + variable.Name + "}")) { return true; }
            if (this.CcAddress.Contains("{" + variable.Name + "}")) { return true; }
            if (this.BccAddress.Contains("{" + variable.Name + "}")) { return true; }
            if (this.FromAddress.Contains("{" + variable.Name + "}")) { return true; }
            if (this.Subject.Contains("{" + variable.Name + "}")) { return true; }
            if (this.Message.Contains("{" + variable.Name + "}")) { return true; }
            return false;
        }

        #endregion
    }
}
