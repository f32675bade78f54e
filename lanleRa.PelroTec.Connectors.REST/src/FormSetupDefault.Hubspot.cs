/*
 * Builds a complete contacts profile on one provider object and saves it. It maps the engine's
 * paging concepts and named parameters to the names the remote API expects. It fills a status-code
 * table used by the write methods, marks which JSON fields to read in three return types, and
 * binds each method to a URL template, a return type, parameters and a group. The form fields
 * _definition, _returnType, _returnFieldN and _method act as reusable cursors, so each block must
 * finish with one object before the next block reassigns it. Everything is looked up by name and
 * referenced later by name, so parameters and return types are configured before the methods that
 * use them, and Save runs last.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using lanleRa.PelroTec.Engine;
using Newtonsoft.Json;

namespace lanleRa.PelroTec.Connectors.REST
{
    public partial class FormSetupDefault : PelroTecXtraForm
    {
        /// <summary>
        /// Called for its side effects on the provider named "Hubspot"; it takes nothing and
        /// returns nothing, and every setting it makes is written to that provider before Save
        /// persists the lot.
        /// </summary>
        private void CreateHubspotSetup()
        {
            // All later lookups go through this one provider instance, so every group, parameter,
            // return type and method below belongs to it.
            RestProvider newProvider = GetProvider("Hubspot");

            // The returned groups are discarded, so these four calls matter only for their effect
            // on the provider before methods are associated with groups further down.
            newProvider.GetGroupByName("Lists");
            newProvider.GetGroupByName("Create");
            newProvider.GetGroupByName("Updates");
            newProvider.GetGroupByName("Deletes");

            // The engine's generic limit, offset and completion concepts are renamed to "count",
            // "vidOffset" and "has-more", with starting values of 20 for the limit, 0 for the
            // offset and blank for the completion flag.
            newProvider.GetQueryParameterByName(RestQueryParameter.QueryName.Limit).UpdateParameter("20", "count", true);
            newProvider.GetQueryParameterByName(RestQueryParameter.QueryName.Offset).UpdateParameter("0", "vidOffset", true);
            newProvider.GetQueryParameterByName(RestQueryParameter.QueryName.Completed).UpdateParameter("", "has-more", true);

            // The last argument is the name that fills the URL template, so "hapikey" here must
            // match the {hapikey} placeholder in every method URL below, just as "email" and "vid"
            // match {email} and {vid}.
            newProvider.GetParameterByName("HubSpotAPIKey").UpdateParameter(false, "", false, false, "hapikey");
            newProvider.GetParameterByName("email").UpdateParameter(false, "", false, false, "email");
            newProvider.GetParameterByName("vid").UpdateParameter(false, "", false, false, "vid");

            // Unlike the plain request parameters above, these four pass true in the third
            // argument, as do "Filters" and "companyId" further down.
            newProvider.GetParameterByName("Client Id").UpdateParameter(false, "", true, false, "client_id");
            newProvider.GetParameterByName("Hub Id").UpdateParameter(false, "", true, false, "portalId");
            // Two entries here carry non-blank defaults: the redirect address and the scope
            // string. The scope string keeps its literal plus sign between the two scopes.
            newProvider.GetParameterByName("Redirect Url").UpdateParameter(false, "http://hubspot.com", true, false, "redirect_uri");
            newProvider.GetParameterByName("Scopes").UpdateParameter(false, "contacts-rw+offline", true, false, "scope");
            newProvider.GetParameterByName("List Count").UpdateParameter(false, "", false, false, "count");
            newProvider.GetParameterByName("List Offset").UpdateParameter(false, "", false, false, "offset");
            newProvider.GetParameterByName("Property").UpdateParameter(false, "", false, false, "property");
            // Three defaults are set in a row: "value_only" for property mode, "newest" for form
            // submission mode, and "false" for list memberships. "Include Deleted Contacts" also
            // defaults to "false".
            newProvider.GetParameterByName("Property Mode").UpdateParameter(false, "value_only", false, false, "propertyMode");
            newProvider.GetParameterByName("Form Submission Mode").UpdateParameter(false, "newest", false, false, "formSubmissionMode");
            newProvider.GetParameterByName("List Memberships").UpdateParameter(false, "false", false, false, "showListMemberships");
            newProvider.GetParameterByName("Time Offset").UpdateParameter(false, "", false, false, "timeOffset");
            newProvider.GetParameterByName("Count").UpdateParameter(false, "", false, false, "count");
            newProvider.GetParameterByName("Contact Email Address").UpdateParameter(false, "", false, false, "email");
            newProvider.GetParameterByName("Include Deleted Contacts").UpdateParameter(false, "false", false, false, "includeDeletes");
            newProvider.GetParameterByName("Contact ID").UpdateParameter(false, "", false, false, "vid");
            newProvider.GetParameterByName("Contact JSON").UpdateParameter(false, "", false, false, "contact");
            newProvider.GetParameterByName("List Name").UpdateParameter(false, "", false, false, "name");
            newProvider.GetParameterByName("Dynamic List").UpdateParameter(false, "", false, false, "dynamic");
            newProvider.GetParameterByName("Hub ID").UpdateParameter(false, "", false, false, "portId");
            newProvider.GetParameterByName("Filters").UpdateParameter(false, "", true, false, "filters");
            newProvider.GetParameterByName("companyId").UpdateParameter(false, "companyId", true, false, "companyId");

            // This definition is referenced by name from the two write methods at the end. Its
            // message template takes one argument through the {0} placeholder.
            _definition = newProvider.GetDefinitionByName("Entity Entry Definition");
            _definition.UpdateDefinition("Rest action failed : {0}");
            // Clearing first means the definition holds exactly the six status entries below, even
            // if the provider already had items under this name.
            _definition.ClearRestDefinitionItems();
            // OK, NoContent and Accepted pass true in the third argument, and the three error
            // codes pass false. OK carries no message, while NoContent and Accepted carry the
            // short texts "Updated" and "Successful".
            _definition.SetRestDefinitionItem(true, System.Net.HttpStatusCode.OK, true, string.Empty, string.Empty);
            _definition.SetRestDefinitionItem(true, System.Net.HttpStatusCode.NoContent, true, "Updated", string.Empty);
            _definition.SetRestDefinitionItem(true, System.Net.HttpStatusCode.Accepted, true, "Successful", string.Empty);
            // The Unauthorized message keeps a {0} placeholder like the definition's own template,
            // while the BadRequest and InternalServerError texts are fixed.
            _definition.SetRestDefinitionItem(true, System.Net.HttpStatusCode.BadRequest, false, "The property/Object does not exist or is not valid.", string.Empty);
            _definition.SetRestDefinitionItem(true, System.Net.HttpStatusCode.InternalServerError, false, "Internal Server Error", string.Empty);
            _definition.SetRestDefinitionItem(true, System.Net.HttpStatusCode.Unauthorized, false, "Could not access specified record: {0}", string.Empty);

            // Nested JSON fields are found by name under a parent's FieldNo, so each level must be
            // fetched before its children can be located.
            _returnType = newProvider.GetReturnTypeByName("Contacts");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnType.GetFieldByName("contacts").UpdateField(true);

            // The same "contacts" field is fetched again and regrouped as a List, and its FieldNo
            // becomes the parent for the per-contact fields "addedAt", "vid" and "properties".
            _returnField1 = _returnType.GetFieldByName("contacts");
            _returnField1.UpdateField(false, RestReturnTypeGrouping.List);
            _returnType.GetFieldByNameByParent("addedAt", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("vid", _returnField1.FieldNo).UpdateField(true);

            // Each property is an object holding its data under a child named "value". The path
            // traced here is contacts, then properties, then lastname, then value, and that leaf
            // is the field marked.
            _returnField2 = _returnType.GetFieldByNameByParent("properties", _returnField1.FieldNo);
            _returnField3 = _returnType.GetFieldByNameByParent("lastname", _returnField2.FieldNo);
            _returnType.GetFieldByNameByParent("value", _returnField3.FieldNo).UpdateField(true);

            // _returnField3 is reused for the next property, which is safe only because the
            // lastname leaf has already been marked above.
            _returnField3 = _returnType.GetFieldByNameByParent("firstname", _returnField2.FieldNo);
            _returnType.GetFieldByNameByParent("value", _returnField3.FieldNo).UpdateField(true);

            // Here "vid" and "properties" sit at the top level rather than under a "contacts"
            // list, so _returnField1 is the properties object and _returnField2 walks each named
            // property.
            _returnType = newProvider.GetReturnTypeByName("Recent Contacts");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnType.GetFieldByName("vid").UpdateField(true);
            _returnField1 = _returnType.GetFieldByName("properties");
            _returnField2 = _returnType.GetFieldByNameByParent("lastname", _returnField1.FieldNo);
            _returnType.GetFieldByNameByParent("value", _returnField2.FieldNo).UpdateField(true);
            _returnField2 = _returnType.GetFieldByNameByParent("firstname", _returnField1.FieldNo);
            _returnType.GetFieldByNameByParent("value", _returnField2.FieldNo).UpdateField(true);

            // This is the single-contact shape used by the get-by-id, get-by-email and write
            // methods. The same two-step pattern repeats for every property: find it under
            // "properties", then mark its "value" child.
            _returnType = newProvider.GetReturnTypeByName("Contact");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnType.GetFieldByName("vid").UpdateField(true);
            _returnField1 = _returnType.GetFieldByName("properties");
            _returnField2 = _returnType.GetFieldByNameByParent("lastname", _returnField1.FieldNo);
            _returnType.GetFieldByNameByParent("value", _returnField2.FieldNo).UpdateField(true);
            _returnField2 = _returnType.GetFieldByNameByParent("firstname", _returnField1.FieldNo);
            _returnType.GetFieldByNameByParent("value", _returnField2.FieldNo).UpdateField(true);
            _returnField2 = _returnType.GetFieldByNameByParent("createdate", _returnField1.FieldNo);
            _returnType.GetFieldByNameByParent("value", _returnField2.FieldNo).UpdateField(true);
            _returnField2 = _returnType.GetFieldByNameByParent("phone", _returnField1.FieldNo);
            _returnType.GetFieldByNameByParent("value", _returnField2.FieldNo).UpdateField(true);
            _returnField2 = _returnType.GetFieldByNameByParent("lifecyclestage", _returnField1.FieldNo);
            _returnType.GetFieldByNameByParent("value", _returnField2.FieldNo).UpdateField(true);
            _returnField2 = _returnType.GetFieldByNameByParent("hs_analytics_first_timestamp", _returnField1.FieldNo);
            _returnType.GetFieldByNameByParent("value", _returnField2.FieldNo).UpdateField(true);
            _returnField2 = _returnType.GetFieldByNameByParent("hs_analytics_source_data_1", _returnField1.FieldNo);
            _returnType.GetFieldByNameByParent("value", _returnField2.FieldNo).UpdateField(true);
            _returnField2 = _returnType.GetFieldByNameByParent("hs_analytics_last_url", _returnField1.FieldNo);
            _returnType.GetFieldByNameByParent("value", _returnField2.FieldNo).UpdateField(true);
            _returnField2 = _returnType.GetFieldByNameByParent("hs_analytics_source_data_2", _returnField1.FieldNo);
            _returnType.GetFieldByNameByParent("value", _returnField2.FieldNo).UpdateField(true);
            _returnField2 = _returnType.GetFieldByNameByParent("hs_analytics_num_page_views", _returnField1.FieldNo);
            _returnType.GetFieldByNameByParent("value", _returnField2.FieldNo).UpdateField(true);
            _returnField2 = _returnType.GetFieldByNameByParent("hs_analytics_last_timestamp", _returnField1.FieldNo);
            _returnType.GetFieldByNameByParent("value", _returnField2.FieldNo).UpdateField(true);
            _returnField2 = _returnType.GetFieldByNameByParent("hs_analytics_last_referrer", _returnField1.FieldNo);
            _returnType.GetFieldByNameByParent("value", _returnField2.FieldNo).UpdateField(true);
            _returnField2 = _returnType.GetFieldByNameByParent("field_text_7", _returnField1.FieldNo);
            _returnType.GetFieldByNameByParent("value", _returnField2.FieldNo).UpdateField(true);
            _returnField2 = _returnType.GetFieldByNameByParent("hs_analytics_first_referrer", _returnField1.FieldNo);
            _returnType.GetFieldByNameByParent("value", _returnField2.FieldNo).UpdateField(true);
            _returnField2 = _returnType.GetFieldByNameByParent("hs_analytics_first_url", _returnField1.FieldNo);
            _returnType.GetFieldByNameByParent("value", _returnField2.FieldNo).UpdateField(true);
            _returnField2 = _returnType.GetFieldByNameByParent("hs_analytics_num_visits", _returnField1.FieldNo);
            _returnType.GetFieldByNameByParent("value", _returnField2.FieldNo).UpdateField(true);
            _returnField2 = _returnType.GetFieldByNameByParent("field_text_9", _returnField1.FieldNo);
            _returnType.GetFieldByNameByParent("value", _returnField2.FieldNo).UpdateField(true);
            _returnField2 = _returnType.GetFieldByNameByParent("field_text_8", _returnField1.FieldNo);
            _returnType.GetFieldByNameByParent("value", _returnField2.FieldNo).UpdateField(true);
            _returnField2 = _returnType.GetFieldByNameByParent("ipaddress", _returnField1.FieldNo);
            _returnType.GetFieldByNameByParent("value", _returnField2.FieldNo).UpdateField(true);
            _returnField2 = _returnType.GetFieldByNameByParent("email", _returnField1.FieldNo);
            _returnType.GetFieldByNameByParent("value", _returnField2.FieldNo).UpdateField(true);
            _returnField2 = _returnType.GetFieldByNameByParent("hs_analytics_source", _returnField1.FieldNo);
            _returnType.GetFieldByNameByParent("value", _returnField2.FieldNo).UpdateField(true);

            // Each read method passes an empty body, JSON content type, a URL template, the return
            // type to parse, GET, the flags true and false, a broad accept list and no definition.
            // The write methods below reverse the two flags and name "Entity Entry Definition".
            _method = newProvider.GetMethodByName("Get Contacts");
            _method.UpdateMethod(string.Empty, "application/json", "https://api.hubapi.com/contacts/v1/lists/all/contacts/all?hapikey={hapikey}", newProvider.GetReturnTypeByName("Contacts"), "GET", true, false, "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml", string.Empty);
            // Attaching the key parameter is what lets the {hapikey} placeholder in the URL above
            // be filled.
            _method.GetParameter(newProvider.GetParameterByName("HubSpotAPIKey"));
            _method.SetGroupAssociation(newProvider.GetGroupByName("Lists"));

            // This method is bound to the "Contacts" return type, the same one used by "Get
            // Contacts".
            _method = newProvider.GetMethodByName("Get Recent Contacts");
            _method.UpdateMethod(string.Empty, "application/json", "https://api.hubapi.com/contacts/v1/lists/recently_updated/contacts/recent?hapikey={hapikey}", newProvider.GetReturnTypeByName("Contacts"), "GET", true, false, "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml", string.Empty);
            _method.GetParameter(newProvider.GetParameterByName("HubSpotAPIKey"));
            _method.SetGroupAssociation(newProvider.GetGroupByName("Lists"));

            // This URL has two placeholders, so both the key and "vid" parameters are attached.
            // "Get Contact By Email" does the same with "email".
            _method = newProvider.GetMethodByName("Get Contact By Id");
            _method.UpdateMethod(string.Empty, "application/json", "https://api.hubapi.com/contacts/v1/contact/vid/{vid}/profile?hapikey={hapikey}", newProvider.GetReturnTypeByName("Contact"), "GET", true, false, "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml", string.Empty);
            _method.GetParameter(newProvider.GetParameterByName("HubSpotAPIKey"));
            _method.GetParameter(newProvider.GetParameterByName("vid"));
            _method.SetGroupAssociation(newProvider.GetGroupByName("Lists"));

            _method = newProvider.GetMethodByName("Get Contact By Email");
            _method.UpdateMethod(string.Empty, "application/json", "https://api.hubapi.com/contacts/v1/contact/email/{email}/profile?hapikey={hapikey}", newProvider.GetReturnTypeByName("Contact"), "GET", true, false, "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml", string.Empty);
            _method.GetParameter(newProvider.GetParameterByName("HubSpotAPIKey"));
            _method.GetParameter(newProvider.GetParameterByName("email"));
            _method.SetGroupAssociation(newProvider.GetGroupByName("Lists"));

            // The key parameter is attached before the body fields are configured and before
            // UpdateMethod is called.
            _method = newProvider.GetMethodByName("Create Contact");
            _method.GetParameter(newProvider.GetParameterByName("HubSpotAPIKey"));

            // Fields come in property/value pairs whose third and fifth arguments form a chain:
            // each field's fifth value equals the next field's third. For example, property2 runs
            // 3 to 4 and value2 runs 4 to 5, and the chain ends at value10 running 20 to 21.
            _method.GetFieldByName("property1").UpdateField("property", true, 1, "email", 2);
            _method.GetFieldByName("value1").UpdateField("value", true, 2, "value", 3);
            // Only the first pair, the email property and its value, passes true in the second
            // argument; pairs two to ten pass false.
            _method.GetFieldByName("property2").UpdateField("property", false, 3, "firstname", 4);
            _method.GetFieldByName("value2").UpdateField("value", false, 4, "value", 5);
            _method.GetFieldByName("property3").UpdateField("property", false, 5, "lastname", 6);
            _method.GetFieldByName("value3").UpdateField("value", false, 6, "value", 7);
            _method.GetFieldByName("property4").UpdateField("property", false, 7, "website", 8);
            _method.GetFieldByName("value4").UpdateField("value", false, 8, "value", 9);
            _method.GetFieldByName("property5").UpdateField("property", false, 9, "company", 10);
            _method.GetFieldByName("value5").UpdateField("value", false, 10, "value", 11);
            _method.GetFieldByName("property6").UpdateField("property", false, 11, "phone", 12);
            _method.GetFieldByName("value6").UpdateField("value", false, 12, "value", 13);
            _method.GetFieldByName("property7").UpdateField("property", false, 13, "address", 14);
            _method.GetFieldByName("value7").UpdateField("value", false, 14, "value", 15);
            _method.GetFieldByName("property8").UpdateField("property", false, 15, "city", 16);
            _method.GetFieldByName("value8").UpdateField("value", false, 16, "value", 17);
            _method.GetFieldByName("property9").UpdateField("property", false, 17, "state", 18);
            _method.GetFieldByName("value9").UpdateField("value", false, 18, "value", 19);
            _method.GetFieldByName("property10").UpdateField("property", false, 19, "zip", 20);
            _method.GetFieldByName("value10").UpdateField("value", false, 20, "value", 21);

            // The body text is produced from the method only after all twenty fields are set, so
            // moving this call above the field updates would build it from their earlier state.
            // Writes send POST, accept only JSON, and report through "Entity Entry Definition".
            _method.UpdateMethod(_method.GetJsonString(_method), "application/json", "https://api.hubapi.com/contacts/v1/contact?hapikey={hapikey}", newProvider.GetReturnTypeByName("Contact"), "POST", false, true, "application/json", "Entity Entry Definition");
            // This method goes into the "Create" group, while the other write method below goes
            // into "Updates".
            _method.SetGroupAssociation(newProvider.GetGroupByName("Create"));

            // This method reuses the same ten property/value pairs as "Create Contact", plus an
            // "email" field. The email parameter is attached so the {email} placeholder in its URL
            // can be filled.
            _method = newProvider.GetMethodByName("Create Or Update Contact");
            _method.GetParameter(newProvider.GetParameterByName("HubSpotAPIKey"));
            _method.GetParameter(newProvider.GetParameterByName("email"));

            _method.GetFieldByName("property1").UpdateField("property", true, 1, "email", 2);
            _method.GetFieldByName("value1").UpdateField("value", true, 2, "value", 3);
            _method.GetFieldByName("property2").UpdateField("property", false, 3, "firstname", 4);
            _method.GetFieldByName("value2").UpdateField("value", false, 4, "value", 5);
            _method.GetFieldByName("property3").UpdateField("property", false, 5, "lastname", 6);
            _method.GetFieldByName("value3").UpdateField("value", false, 6, "value", 7);
            _method.GetFieldByName("property4").UpdateField("property", false, 7, "website", 8);
            _method.GetFieldByName("value4").UpdateField("value", false, 8, "value", 9);
            _method.GetFieldByName("property5").UpdateField("property", false, 9, "company", 10);
            _method.GetFieldByName("value5").UpdateField("value", false, 10, "value", 11);
            _method.GetFieldByName("property6").UpdateField("property", false, 11, "phone", 12);
            _method.GetFieldByName("value6").UpdateField("value", false, 12, "value", 13);
            _method.GetFieldByName("property7").UpdateField("property", false, 13, "address", 14);
            _method.GetFieldByName("value7").UpdateField("value", false, 14, "value", 15);
            _method.GetFieldByName("property8").UpdateField("property", false, 15, "city", 16);
            _method.GetFieldByName("value8").UpdateField("value", false, 16, "value", 17);
            _method.GetFieldByName("property9").UpdateField("property", false, 17, "state", 18);
            _method.GetFieldByName("value9").UpdateField("value", false, 18, "value", 19);
            _method.GetFieldByName("property10").UpdateField("property", false, 19, "zip", 20);
            _method.GetFieldByName("value10").UpdateField("value", false, 20, "value", 21);
            // The email field extends the chain by one step, taking 21 to 22 after value10 ends at
            // 21.
            _method.GetFieldByName("email").UpdateField("email", false, 21, "email", 22);

            // The body is built the same way as for "Create Contact", but the URL also carries the
            // contact's email, so a request needs both the key and email parameters.
            _method.UpdateMethod(_method.GetJsonString(_method), "application/json", "https://api.hubapi.com/contacts/v1/contact/createOrUpdate/email/{email}?hapikey={hapikey}", newProvider.GetReturnTypeByName("Contact"), "POST", false, true, "application/json", "Entity Entry Definition");
            _method.SetGroupAssociation(newProvider.GetGroupByName("Updates"));

            // Saving comes last so that every group, parameter, definition, return type and method
            // change made above is stored together.
            newProvider.Save();
        }
    }
}
