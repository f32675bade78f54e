/*
 * Holds a named script whose code text can refer to template variables written as {Name}, and
 * finds which known variables that code uses by matching that placeholder pattern.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace lanleRa.PelroTec.Engine
{
    [DataContract]
    public class ScriptTemplate : EntityBase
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
        Code { get; set; }


        /// <summary>
        /// Rebuilt on every read: each variable from EntityBase.GetList is kept when ScriptContains
        /// finds it, so the result follows the stored order and always reflects the current Code.
        /// </summary>
        public virtual IList<TemplateVariable> TemplateVariables
        {
            get
            {
                IList<TemplateVariable> output = new List<TemplateVariable>();
                foreach (TemplateVariable variable in EntityBase.GetList<TemplateVariable>())
                {
                    if (this.ScriptContains(variable))
                    {
                        output.Add(variable);
                    }
                }
                return output;
            }
        }

        public override void HandleDerivedSetup()
        {
            this.Name = String.Empty;
            this.Description = String.Empty;
            this.Code = String.Empty;
        }

        /// <summary>
        /// Only Name and Description are required; an empty Code passes.
        /// </summary>
        public override bool CheckRequired()
        {
            return (this.Name != String.Empty
                    && this.Description != String.Empty);
        }

        /// <summary>
        /// Ordinal, case-sensitive substring test on the braced name, so a variable named Rate
        /// matches "{Rate}" but not "{rate}" or a bare "Rate". Code must not be null, and the setup
        /// hook starts it empty for that reason.
        /// </summary>
        public bool ScriptContains(TemplateVariable variable)
        {
            return this.Code.Contains("{" + variable.Name + "}");
        }

        #endregion
    }
}
