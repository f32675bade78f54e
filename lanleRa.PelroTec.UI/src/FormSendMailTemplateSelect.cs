/*
 * Written for the build (FormMapTasksEmail opens it from Load; the repo lacks it): asks the values
 * of the chosen email template's variables and fills the calling email task editor with the
 * template's addresses, subject, message and outcomes, the values in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
    public class FormSendMailTemplateSelect : FormTemplateSelectBase
    {
        private readonly TaskSendMailTemplate _template;
        private readonly FormMapTasksEmail _form;
        private readonly Map _map;

        public FormSendMailTemplateSelect(TaskSendMailTemplate template, FormMapTasksEmail form, Map map)
        {
            _template = template;
            _form = form;
            _map = map;
            Name = "FormSendMailTemplateSelect";
        }

        protected override bool Uses(TemplateVariable variable)
        {
            return _template.MailContains(variable);
        }

        /// <summary>
        /// The editor's change handlers write each value into its task.
        /// </summary>
        protected override void Apply(Func<string, string> replace)
        {
            _form.txtTo.Text = replace(_template.ToAddress);
            _form.txtCc.Text = replace(_template.CcAddress);
            _form.txtBcc.Text = replace(_template.BccAddress);
            _form.txtFrom.Text = replace(_template.FromAddress);
            _form.txtSubject.Text = replace(_template.Subject);
            _form.txtMessage.Text = replace(_template.Message);
            _form.cmbSuccess.SelectedIndex = _template.OnSuccess;
            _form.cmbFailure.SelectedIndex = _template.OnFailure;
        }

        /// <summary>
        /// Only document tasks see the source row, under "_" and the column name, as the email
        /// editor's own variable lookup lists them.
        /// </summary>
        protected override IList<string> SourceColumns()
        {
            TaskBase.TaskTypes type = _form._task.TaskType;
            if (type != TaskBase.TaskTypes.DocumentPre && type != TaskBase.TaskTypes.DocumentPostSuccess && type != TaskBase.TaskTypes.DocumentPostFailure)
            {
                return new List<string>();
            }
            return _map.Columns.Where(c => c.GetType() == typeof(DataSourceColumn)).Select(c => "_" + c.Name).OrderBy(n => n).ToList();
        }
    }
}
