/*
 * Flattens a stored web-form option and its details into simple view models. The FormOptionModel
 * constructor copies the form name and builds one FormOptionDetailModel per stored detail, in the
 * stored order.
 */
using lanleRa.PelroTec.Engine.Entities;
using System.Collections.Generic;

namespace lanleRa.PelroTec.Engine.Online
{
    public class FormOptionModel
    {
        public FormOptionModel(UserWebFormOption option)
        {
            FormName = option.FormName;
            FormDetails = new List<FormOptionDetailModel>();
            // An empty FormOptionDetails collection gives an empty FormDetails list, and a null
            // one throws here.
            foreach(var detail in option.FormOptionDetails)
            {
                FormDetails.Add(new FormOptionDetailModel(detail.Identifier, detail.SelectedValue, detail.DefaultValue));
            }
        }

        public string FormName { get; set; }
        public IList<FormOptionDetailModel> FormDetails { get; set; }
    }

    public class FormOptionDetailModel
    {
        public FormOptionDetailModel(string ident, object val, object def)
        {
            Identifier = ident; SelectedValue = val; DefaultValue = def;
        }

        public string Identifier { get; set; }
        public object SelectedValue { get; set; }
        public object DefaultValue { get; set; }
    }
}
