/*
 * Written for the build from the callers in FormServiceProvider: the dialogs that edit one part of
 * a REST provider (parameter, return type, method, success definition). Each shows the part's
 * properties in a property grid; OK keeps the edits and closes with DialogResult.OK. A new
 * parameter joins its provider's list; a return type is saved, since the caller adds it to the
 * provider only once it has an id.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.REST
{
    public class FormRestEntityEditor : PelroTecXtraForm
    {
        protected FormRestEntityEditor(string caption, object entity)
        {
            Text = caption;
            Width = 520;
            Height = 480;
            var grid = new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = entity };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = "OK" };
            ok.Click += (s, e) => { if (Accept()) { DialogResult = DialogResult.OK; Close(); } };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(grid);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>Takes the edits; false keeps the dialog open.</summary>
        protected virtual bool Accept()
        {
            return true;
        }
    }

    public class FormRestParameter : FormRestEntityEditor
    {
        private readonly RestParameterBase _parameter;

        public FormRestParameter(RestParameterBase parameter) : base("REST Parameter", parameter)
        {
            _parameter = parameter;
        }

        protected override bool Accept()
        {
            var provider = _parameter.RestProvider;
            if (string.IsNullOrEmpty(_parameter.ParameterName) || string.IsNullOrEmpty(_parameter.ParameterTechnicalName))
                return false;
            if (_parameter is RestQueryParameter query)
            {
                if (!provider.ProviderQueryParameters.Contains(query)) provider.ProviderQueryParameters.Add(query);
            }
            else if (_parameter is RestParameter parameter)
            {
                if (!provider.ProviderParameters.Contains(parameter)) provider.ProviderParameters.Add(parameter);
            }
            else if (provider.ProviderParameters.All(p => p.ParameterName != _parameter.ParameterName))
            {
                // a new parameter from the Add button becomes an ordinary parameter of the provider
                provider.ProviderParameters.Add(new RestParameter(provider)
                {
                    ParameterName = _parameter.ParameterName,
                    ParameterTechnicalName = _parameter.ParameterTechnicalName,
                    DefaultValue = _parameter.DefaultValue
                });
            }
            return true;
        }
    }

    public class FormRestReturnType : FormRestEntityEditor
    {
        private readonly RestReturnType _returnType;

        public FormRestReturnType(RestReturnType returnType, RestProvider provider) : base("REST Return Type", returnType)
        {
            _returnType = returnType;
        }

        protected override bool Accept()
        {
            return _returnType.Save();
        }
    }

    public class FormRestMethod : FormRestEntityEditor
    {
        public FormRestMethod(RestMethod method, RestProvider provider) : base("REST Method", method)
        {
        }
    }

    public class FormRestSuccessDefinition : FormRestEntityEditor
    {
        public FormRestSuccessDefinition(RestSuccessDefinition definition, RestProvider provider) : base("REST Success Definition", definition)
        {
        }
    }
}
