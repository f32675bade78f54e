/*
 * Written for the build (FormCalculatedBase opens it from Load Template; the repo lacks it): asks
 * the values of the chosen script template's variables and inserts the template's code, with the
 * values in place, at the caret of the calling script editor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
    public class FormScriptTemplateSelect : FormTemplateSelectBase
    {
        private readonly ScriptTemplate _template;
        private readonly FormCalculatedBase _form;

        public FormScriptTemplateSelect(ScriptTemplate template, FormCalculatedBase form)
        {
            _template = template;
            _form = form;
            Name = "FormScriptTemplateSelect";
        }

        protected override bool Uses(TemplateVariable variable)
        {
            return _template.ScriptContains(variable);
        }

        protected override void Apply(Func<string, string> replace)
        {
            _form.txtSyntax.Text = _form.txtSyntax.Text.Insert(_form.txtSyntax.SelectionStart, replace(_template.Code));
        }

        /// <summary>
        /// Source columns under the names the script editor gives them ("_" and the upper-case
        /// name).
        /// </summary>
        protected override IList<string> SourceColumns()
        {
            return _form.Map.Columns.Where(c => c.GetType() == typeof(DataSourceColumn)).Select(c => "_" + c.Name.Trim().ToUpper()).OrderBy(n => n).ToList();
        }
    }
}
