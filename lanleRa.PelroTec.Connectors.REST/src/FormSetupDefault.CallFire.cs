/*
 * Loads the existing "Callfire" provider record and fills in its default REST setup, then persists
 * it. Every piece is fetched by name from the provider and then updated: first the two credential
 * parameters, then the status-to-message definition, then the JSON field trees of two return
 * types, and finally five GET methods. Parts are fetched by name from the provider, and methods
 * link return types by name, so the return types need these names before the methods are set up.
 * The form fields _definition, _returnType, _returnField1 to _returnField3 and _method hold
 * whichever object is being edited and are reused from step to step.
 */
#region

using lanleRa.PelroTec.Engine;
using System;
using System.Collections.Generic;
using System.Net;

#endregion

namespace lanleRa.PelroTec.Connectors.REST
{
    public partial class FormSetupDefault : PelroTecXtraForm
    {
        private void CreateCallFireSetup()
        {
            RestProvider provider;

            provider = GetProvider("Callfire");

            RestProviderGroup groupLists = provider.GetGroupByName("Lists");
            RestProviderGroup groupCreate = provider.GetGroupByName("Create");
            RestProviderGroup groupUpdate = provider.GetGroupByName("Update");
            RestProviderGroup groupDelete = provider.GetGroupByName("Delete");

            // Both credentials get the same flags. Each method further down attaches them by
            // looking them up under these same names.
            RestParameter parameterUsername = provider.GetParameterByName("Username");
            parameterUsername.UpdateParameter(false, "<username>", true, false, "Username");
            
            RestParameter parameterPassword = provider.GetParameterByName("Password");
            parameterPassword.UpdateParameter(false, "<password>", true, false, "Password");
            
            _definition = provider.GetDefinitionByName("Entity Entry Definition");
            // The format has one {0} slot. Several of the per-status messages below use the same
            // slot.
            _definition.UpdateDefinition("Rest action failed : {0}");
            // Clearing first means the definition ends with exactly the six status entries below,
            // so running the setup again does not add duplicates.
            _definition.ClearRestDefinitionItems();
            // Only InternalServerError and OK pass true as the third argument. NotFound,
            // Forbidden, Unauthorized and BadRequest pass false.
            _definition.SetRestDefinitionItem(true, HttpStatusCode.InternalServerError, true, "Sorry, we've run into a problem.Please try again or contact support", string.Empty);
            _definition.SetRestDefinitionItem(true, HttpStatusCode.OK, true, string.Empty, string.Empty);
            _definition.SetRestDefinitionItem(true, HttpStatusCode.NotFound, false, "Could not find specified record : {0}", string.Empty);
            _definition.SetRestDefinitionItem(true, HttpStatusCode.Forbidden, false, "Not allowed for a Non-agency Customer", string.Empty);
            _definition.SetRestDefinitionItem(true, HttpStatusCode.Unauthorized, false, "Could not access specified record: {0}", string.Empty);
            _definition.SetRestDefinitionItem(true, HttpStatusCode.BadRequest, false, "List title must be unique within a client", string.Empty);

            #region Return Types

            _returnType = provider.GetReturnTypeByName("Broadcasts");
            _returnType.UpdateReturnType(ReturnFormat.json);
            
            // Fields form a tree keyed by FieldNo. Each child is found by name under its parent's
            // FieldNo, so the same name, such as "@id", resolves separately under Broadcast and
            // under Contact.
            _returnField1 = _returnType.GetFieldByName("ResourceList");
            _returnType.GetFieldByNameByParent("@totalResults", _returnField1.FieldNo).UpdateField(true);

            _returnField2 = _returnType.GetFieldByNameByParent("Broadcast", _returnField1.FieldNo);
            // Broadcast is the element repeated inside ResourceList, so it is grouped as a List
            // and not flagged itself. Only its leaf fields are passed true.
            _returnField2.UpdateField(false, RestReturnTypeGrouping.List);
            _returnType.GetFieldByNameByParent("@id", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("Name", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("Status", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("LastModified", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("Type", _returnField2.FieldNo).UpdateField(true);

            // TextBroadcastConfig is a nested object under Broadcast. Its three leaves are found
            // under its own FieldNo and not under Broadcast's.
            _returnField3 = _returnType.GetFieldByNameByParent("TextBroadcastConfig", _returnField2.FieldNo);
            _returnType.GetFieldByNameByParent("Created", _returnField3.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("FromNumber", _returnField3.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("Message", _returnField3.FieldNo).UpdateField(true);
            

            // This leaf is found under _returnField2, the Broadcast node, and not under
            // TextBroadcastConfig, even though it comes after that block.
            _returnType.GetFieldByNameByParent("@mobilePhone", _returnField2.FieldNo).UpdateField(true);

            // _returnType, _returnField1 and _returnField2 are reassigned here. After this point
            // they refer to the Contacts tree, so any Broadcasts edit must come before this line.
            _returnType = provider.GetReturnTypeByName("Contacts");

            _returnType.UpdateReturnType(ReturnFormat.json);

            _returnField1 = _returnType.GetFieldByName("ResourceList");
            _returnType.GetFieldByNameByParent("@totalResults", _returnField1.FieldNo).UpdateField(true);

            // Same shape as Broadcasts: ResourceList holds a List of Contact elements. Only "@id"
            // and "@totalResults" are flagged for Contacts.
            _returnField2 = _returnType.GetFieldByNameByParent("Contact", _returnField1.FieldNo);
            _returnField2.UpdateField(false, RestReturnTypeGrouping.List);
            _returnType.GetFieldByNameByParent("@id", _returnField2.FieldNo).UpdateField(true);
            #endregion


            #region Methods

            // Each method is set up with the same pattern: a JSON content type, its endpoint URL,
            // a return type fetched by name, the GET verb, and one shared Accept list. It then
            // gets both credential parameters and the "Lists" group.
            _method = provider.GetMethodByName("Get Contacts");
            _method.UpdateMethod(string.Empty, "application/json", "https://www.callfire.com/api/1.1/rest/contact.json", provider.GetReturnTypeByName("Contacts"), "GET", true, false, "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml", string.Empty);
            _method.GetParameter(provider.GetParameterByName("Username"));
            _method.GetParameter(provider.GetParameterByName("Password"));
            _method.SetGroupAssociation(provider.GetGroupByName("Lists"));


            _method = provider.GetMethodByName("Get Broadcasts");
            _method.UpdateMethod(string.Empty, "application/json", "https://www.callfire.com/api/1.1/rest/broadcast.json", provider.GetReturnTypeByName("Broadcasts"), "GET", true, false, "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml", string.Empty);
            _method.GetParameter(provider.GetParameterByName("Username"));
            _method.GetParameter(provider.GetParameterByName("Password"));
            _method.SetGroupAssociation(provider.GetGroupByName("Lists"));

            // The method name is looked up exactly as written, so it must match the stored record
            // character for character.
            _method = provider.GetMethodByName("Get Suscriptions");
            _method.UpdateMethod(string.Empty, "application/json", "https://www.callfire.com/api/1.1/rest/subscription.json", provider.GetReturnTypeByName("Subscriptions"), "GET", true, false, "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml", string.Empty);
            _method.GetParameter(provider.GetParameterByName("Username"));
            _method.GetParameter(provider.GetParameterByName("Password"));
            _method.SetGroupAssociation(provider.GetGroupByName("Lists"));

            _method = provider.GetMethodByName("Get Texts");
            _method.UpdateMethod(string.Empty, "application/json", "https://www.callfire.com/api/1.1/rest/text.json", provider.GetReturnTypeByName("Texts"), "GET", true, false, "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml", string.Empty);
            _method.GetParameter(provider.GetParameterByName("Username"));
            _method.GetParameter(provider.GetParameterByName("Password"));
            _method.SetGroupAssociation(provider.GetGroupByName("Lists"));
                        
            _method = provider.GetMethodByName("Get inbound and outbound calls");
            _method.UpdateMethod(string.Empty, "application/json", "https://www.callfire.com/api/1.1/rest/call.json", provider.GetReturnTypeByName("Calls"), "GET", true, false, "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml", string.Empty);
            _method.GetParameter(provider.GetParameterByName("Username"));
            _method.GetParameter(provider.GetParameterByName("Password"));
            _method.SetGroupAssociation(provider.GetGroupByName("Lists"));

            #endregion

            // All the edits above are made to objects obtained from provider. This call comes last
            // so that the whole configured state is saved in one step.
            provider.Save();              
        }
    }
}
