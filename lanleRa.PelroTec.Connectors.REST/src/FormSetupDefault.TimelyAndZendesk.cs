/*
 * Builds two ready-made REST provider setups, named "Timely" and "Zendesk", by fetching each
 * provider through GetProvider and then configuring it top-down: groups, parameters, a status-code
 * definition, response field trees, and finally methods that tie a URL, verb, return type,
 * parameters, group and JSON body template together. The body templates come from the Get...Json
 * helpers, which serialize nested dictionaries whose string values are {placeholder} tokens named
 * like the method fields set up right after each template is passed in. The scratch fields
 * _definition, _returnType, _returnField, _returnField1, _method, _methodField and _methodField1
 * are shared and reassigned block by block, so each block must set them before it reads them. Each
 * setup ends with a single Save on its provider once every change has been made.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using lanleRa.PelroTec.Engine;
using Newtonsoft.Json;

namespace lanleRa.PelroTec.Connectors.REST
{
    public partial class FormSetupDefault : PelroTecXtraForm
    {
        /// <summary>
        /// Builds the "Timely" setup in dependency order: the groups, parameters, definition and
        /// return types it creates are held in locals or looked up again by name, then attached to
        /// the methods further down, so a method block must stay below anything it references.
        /// </summary>
        private void CreateTimelySetups()
        {
            //lets get Timely, if it doesn't exist we will create it
            RestProvider restProvider = GetProvider("Timely");

            //Group
            RestProviderGroup restGroupLists = restProvider.GetGroupByName("Lists");

            //Group
            RestProviderGroup restGroupEntries = restProvider.GetGroupByName("Entries");

            //Parameter
            RestQueryParameter restParameterQueryLimit =
                restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.Limit);
            // The three query parameters are set through their QueryName enum members rather than
            // by string; limit starts at "100" and offset at "0", and these two pass true as the
            // last argument while direction, starting at "asc" under the key "order", passes
            // false.
            restParameterQueryLimit.UpdateParameter("100", "limit", true);

            //Parameter
            RestQueryParameter restParameterQueryOffset =
                restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.Offset);
            restParameterQueryOffset.UpdateParameter("0", "offset", true);

            //Parameter
            RestQueryParameter restParameterQueryDirection =
                restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.Direction);
            restParameterQueryDirection.UpdateParameter("asc", "order", false);

            //Parameter
            RestParameter restParameterAuthorization = restProvider.GetParameterByName("Authorization");
            // Authorization is the only named parameter passing true in the third position; the
            // last string on each of these calls is the key, and "accountid" here is the same
            // token that appears as {accountid} in every method URL below.
            restParameterAuthorization.UpdateParameter(false, "", true, false, "authorization");

            //Parameter
            RestParameter restParameterAccountId = restProvider.GetParameterByName("Account Id");
            // The remaining id parameters all get the same flags and an empty value; only Account
            // Id, User Id and Project Id are attached to methods further down, while Client Id and
            // Event Id are configured but not attached anywhere in this setup.
            restParameterAccountId.UpdateParameter(false, "", false, false, "accountid");

            //Parameter
            RestParameter restParameterClientId = restProvider.GetParameterByName("Client Id");
            restParameterClientId.UpdateParameter(false, "", false, false, "client_id");

            //Parameter
            RestParameter restParameterUserId = restProvider.GetParameterByName("User Id");
            restParameterUserId.UpdateParameter(false, "", false, false, "user_id");

            //Parameter
            RestParameter restParameterProjectId = restProvider.GetParameterByName("Project Id");
            restParameterProjectId.UpdateParameter(false, "", false, false, "project_id");

            //Parameter
            RestParameter restParameterEventId = restProvider.GetParameterByName("Event Id");
            restParameterEventId.UpdateParameter(false, "", false, false, "event_id");

            // The definition name "Entity Entry Definition" is referenced by string, not by this
            // object, in every POST method below, so renaming it here means changing those strings
            // too.
            _definition = restProvider.GetDefinitionByName("Entity Entry Definition");
            _definition.UpdateDefinition("Rest action failed : {0}");
            // Clearing first means the five status items set next go onto an emptied list.
            _definition.ClearRestDefinitionItems();
            // The true third argument marks 201 Created and 200 OK as the accepted outcomes, with
            // no message; the other three codes pass false together with a message.
            _definition.SetRestDefinitionItem(true, HttpStatusCode.Created, true, "", "");
            _definition.SetRestDefinitionItem(true, HttpStatusCode.OK, true, "", "");
            // The {0} in each message is a composite-format slot, as in the definition's own "Rest
            // action failed : {0}" text set above; 404, 403 and 401 each get their own wording.
            _definition.SetRestDefinitionItem(true, HttpStatusCode.NotFound, false, "Could not find specified record : {0}", "");
            _definition.SetRestDefinitionItem(true, HttpStatusCode.Forbidden, false, "Could not delete this record: {0}", "");
            _definition.SetRestDefinitionItem(true, HttpStatusCode.Unauthorized, false, "Could not access specified record: {0}", "");

            // Return types are configured before any method because each method fetches its return
            // type by name, for example "Client List" at the Get Clients and Create Client calls.
            _returnType = restProvider.GetReturnTypeByName("Client List");
            _returnType.UpdateReturnType(ReturnFormat.json);
            // Each top-level field is fetched by name and switched on with UpdateField(true); only
            // the names listed here are touched.
            _returnType.GetFieldByName("id").UpdateField(true);
            _returnType.GetFieldByName("name").UpdateField(true);
            _returnType.GetFieldByName("archived").UpdateField(true);

            // "Project List" has a nested shape, so child fields are reached with
            // GetFieldByNameByParent using the parent's FieldNo; a name such as "id" can therefore
            // exist at several levels, and the parent number decides which one is updated.
            _returnType = restProvider.GetReturnTypeByName("Project List");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnType.GetFieldByName("id").UpdateField(true);
            _returnType.GetFieldByName("account_id").UpdateField(true);
            _returnType.GetFieldByName("active").UpdateField(true);
            _returnType.GetFieldByName("budget").UpdateField(true);
            _returnType.GetFieldByName("budget_type").UpdateField(true);
            // _returnField is pointed at "client" so that the following id, name and archived
            // calls update the client's children, not the project's own "id" and "name".
            _returnField = _returnType.GetFieldByName("client");
            _returnType.GetFieldByNameByParent("id", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("name", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("archived", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByName("hour_rate").UpdateField(true);
            _returnType.GetFieldByName("name").UpdateField(true);
            _returnType.GetFieldByName("rate_type").UpdateField(true);
            _returnType.GetFieldByName("billable").UpdateField(true);
            // "users" is also switched on as a List grouping, unlike "client", which is only used
            // as a parent here and never updated itself.
            _returnField = _returnType.GetFieldByName("users");
            _returnField.UpdateField(true, RestReturnTypeGrouping.List);
            _returnType.GetFieldByNameByParent("id", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("hour_rate", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByName("updated_at").UpdateField(true);
            _returnType.GetFieldByName("color").UpdateField(true);
            // Two levels deep: _returnField holds "total_estimated" and _returnField1 its
            // "duration" child, so total_minutes through formatted are grandchildren of
            // total_estimated.
            _returnField = _returnType.GetFieldByName("total_estimated");
            _returnField1 = _returnType.GetFieldByNameByParent("duration", _returnField.FieldNo);
            _returnType.GetFieldByNameByParent("total_minutes", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("total_hours", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("minutes", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("hours", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("formatted", _returnField1.FieldNo).UpdateField(true);
            // "cost" is looked up under _returnField, not _returnField1, so it is a direct child
            // of total_estimated beside "duration"; mixing up the two scratch fields here would
            // target the wrong level.
            _returnType.GetFieldByNameByParent("cost", _returnField.FieldNo).UpdateField(true);
            // Same two-level layout repeated for "total_logged", which reassigns both scratch
            // fields, so nothing from the total_estimated block can be reused after this point.
            _returnField = _returnType.GetFieldByName("total_logged");
            _returnField1 = _returnType.GetFieldByNameByParent("duration", _returnField.FieldNo);
            _returnType.GetFieldByNameByParent("total_minutes", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("total_hours", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("minutes", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("hours", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("formatted", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("cost", _returnField.FieldNo).UpdateField(true);

            // "User List" is flat apart from "avatar", whose image-size children are reached
            // through avatar's FieldNo.
            _returnType = restProvider.GetReturnTypeByName("User List");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnType.GetFieldByName("id").UpdateField(true);
            _returnType.GetFieldByName("email").UpdateField(true);
            _returnType.GetFieldByName("name").UpdateField(true);
            _returnType.GetFieldByName("user_level").UpdateField(true);
            _returnType.GetFieldByName("time_zone").UpdateField(true);
            _returnType.GetFieldByName("account_id").UpdateField(true);
            _returnType.GetFieldByName("updated_at").UpdateField(true);
            _returnType.GetFieldByName("active").UpdateField(true);
            _returnType.GetFieldByName("deleted").UpdateField(true);
            _returnType.GetFieldByName("hide_hourly_rate").UpdateField(true);
            _returnField = _returnType.GetFieldByName("avatar");
            _returnType.GetFieldByNameByParent("large_retina", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("large", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("medium_retina", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("medium", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("timeline", _returnField.FieldNo).UpdateField(true);


            // "Event List" backs four GETs and both event POSTs, so a change to its field tree
            // affects all six methods.
            _returnType = restProvider.GetReturnTypeByName("Event List");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnType.GetFieldByName("id").UpdateField(true);
            _returnField = _returnType.GetFieldByName("user");
            _returnType.GetFieldByNameByParent("id", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("email", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("name", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("user_level", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("active", _returnField.FieldNo).UpdateField(true);
            _returnField = _returnType.GetFieldByName("project");
            _returnType.GetFieldByNameByParent("id", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("active", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("budget", _returnField.FieldNo).UpdateField(true);
            // Here the client object sits inside project, so _returnField1 is taken under
            // project's FieldNo; event > project > client is the deepest path in this return type.
            _returnField1 = _returnType.GetFieldByNameByParent("client", _returnField.FieldNo);
            _returnType.GetFieldByNameByParent("id", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("name", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("archived", _returnField1.FieldNo).UpdateField(true);
            // Back to _returnField (project) for the rest of project's own fields after the nested
            // client block.
            _returnType.GetFieldByNameByParent("hour_rate", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("color", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("name", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("rate_type", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("billable", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("updated_at", _returnField.FieldNo).UpdateField(true);
            // "duration" and "estimated_duration" are top-level on an event, so their children
            // hang directly off _returnField and _returnField1 is not needed here.
            _returnField = _returnType.GetFieldByName("duration");
            _returnType.GetFieldByNameByParent("total_minutes", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("total_hours", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("minutes", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("hours", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("formatted", _returnField.FieldNo).UpdateField(true);
            _returnField = _returnType.GetFieldByName("estimated_duration");
            _returnType.GetFieldByNameByParent("total_minutes", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("total_hours", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("minutes", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("hours", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("formatted", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByName("day").UpdateField(true);
            _returnType.GetFieldByName("days_count").UpdateField(true);
            _returnType.GetFieldByName("cost").UpdateField(true);
            _returnType.GetFieldByName("estimated_cost").UpdateField(true);
            _returnType.GetFieldByName("hour_rate").UpdateField(true);
            _returnType.GetFieldByName("note").UpdateField(true);
            _returnType.GetFieldByName("sequence").UpdateField(true);
            _returnType.GetFieldByName("estimated").UpdateField(true);
            _returnType.GetFieldByName("updated_at").UpdateField(true);

            //Method
            _method = restProvider.GetMethodByName("Get Clients");
            // UpdateMethod receives, in order: the body (empty for a GET), content type, URL with
            // {accountid}, return type, verb, two flags, the accepted response types and a
            // definition name, empty for every GET here. The two flags are true, false on every
            // GET and false, true on every POST.
            _method.UpdateMethod("", "application/json", "https://api.timelyapp.com/1.0/{accountid}/clients", restProvider.GetReturnTypeByName("Client List"), "GET", true, false, "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml", "");
            // Parameters are attached after UpdateMethod using the local parameter objects from
            // above, so the same parameter instance is shared by every method that uses it.
            _method.GetParameter(restParameterAccountId);
            _method.GetParameter(restParameterAuthorization);
            _method.SetGroupAssociation(restGroupLists);

            //Method
            _method = restProvider.GetMethodByName("Get Projects");
            _method.UpdateMethod("", "application/json", "https://api.timelyapp.com/1.0/{accountid}/projects", restProvider.GetReturnTypeByName("Project List"), "GET", true, false, "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml", "");
            _method.GetParameter(restParameterAccountId);
            _method.GetParameter(restParameterAuthorization);
            _method.SetGroupAssociation(restGroupLists);

            //Method
            _method = restProvider.GetMethodByName("Get Users");
            _method.UpdateMethod("", "application/json", "https://api.timelyapp.com/1.0/{accountid}/users", restProvider.GetReturnTypeByName("User List"), "GET", true, false, "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml", "");
            _method.GetParameter(restParameterAccountId);
            _method.GetParameter(restParameterAuthorization);
            _method.SetGroupAssociation(restGroupLists);

            //Method
            _method = restProvider.GetMethodByName("Get User Events");
            // The URL adds a {user_id} segment, and User Id is attached as a third parameter only
            // on this method.
            _method.UpdateMethod("", "application/json", "https://api.timelyapp.com/1.0/{accountid}/users/{user_id}/events", restProvider.GetReturnTypeByName("Event List"), "GET", true, false, "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml", "");
            _method.GetParameter(restParameterAccountId);
            _method.GetParameter(restParameterAuthorization);
            _method.GetParameter(restParameterUserId);
            _method.SetGroupAssociation(restGroupLists);

            //Method
            _method = restProvider.GetMethodByName("Get Project Events");
            // Same shape as the user events call, with Project Id attached as the extra parameter
            // for the {project_id} segment.
            _method.UpdateMethod("", "application/json", "https://api.timelyapp.com/1.0/{accountid}/projects/{project_id}/events", restProvider.GetReturnTypeByName("Event List"), "GET", true, false, "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml", "");
            _method.GetParameter(restParameterAccountId);
            _method.GetParameter(restParameterAuthorization);
            _method.GetParameter(restParameterProjectId);
            _method.SetGroupAssociation(restGroupLists);

            //Method
            _method = restProvider.GetMethodByName("Get Active Events For User");
            _method.UpdateMethod("", "application/json", "https://api.timelyapp.com/1.0/{accountid}/event", restProvider.GetReturnTypeByName("Event List"), "GET", true, false, "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml", "");
            _method.GetParameter(restParameterAccountId);
            _method.GetParameter(restParameterAuthorization);
            _method.SetGroupAssociation(restGroupLists);

            //Method
            _method = restProvider.GetMethodByName("Create Client");
            // POST methods take their body from the template helpers and name "Entity Entry
            // Definition" as the definition, so the status rules set above apply to these calls.
            _method.UpdateMethod(GetTimelyClientJson(), "application/json", "https://api.timelyapp.com/1.0/{accountid}/clients"
                , restProvider.GetReturnTypeByName("Client List"), "POST", false, true, "application/json"
                , "Entity Entry Definition");
            _method.GetParameter(restParameterAccountId);
            _method.GetParameter(restParameterAuthorization);
            // UpdateField on a method field takes a label, a true/false flag, a position and a
            // default value; here the position numbering starts at 1, while the other create
            // methods below start at 0.
            _method.GetFieldByName("name").UpdateField("Client Name", true, 1, "");
            // The colour field is held in _methodField so that the option list can be added after
            // its label and default are set.
            _methodField = _method.GetFieldByName("color");
            _methodField.UpdateField("Client Display Color", false, 2, "47b17c");
            // Each option is a display label and a stored value; the option flagged true has the
            // same value as the default "47b17c" passed just above.
            _methodField.GetOption("Green", "47b17c", true);
            _methodField.GetOption("Blue", "67a3bc", false);
            _methodField.GetOption("Red", "bd4c4f", false);
            _methodField.GetOption("Orange", "d0915a", false);
            _methodField.GetOption("Purple", "866b9c", false);
            _methodField.GetOption("Yellow", "cdae4f", false);
            _methodField.GetOption("Aqua", "5ab8b7", false);
            _methodField.GetOption("Pink", "c697c0", false);
            _method.GetFieldByName("archived").UpdateField("Archived", false, 3, "false");
            _method.SetGroupAssociation(restGroupEntries);

            //Method
            _method = restProvider.GetMethodByName("Create Project");
            // The project template uses literal false and 0 for billable and budget, while the
            // field setup below still gives those two fields labels and defaults.
            _method.UpdateMethod(GetTimelyProjectJson(), "application/json", "https://api.timelyapp.com/1.0/{accountid}/projects"
                , restProvider.GetReturnTypeByName("Project List"), "POST", false, true, "application/json"
                , "Entity Entry Definition");
            _method.GetParameter(restParameterAccountId);
            _method.GetParameter(restParameterAuthorization);
            // The field names used here, such as "project_hour_rate" and "user_id", match the
            // placeholder tokens in GetTimelyProjectJson, not the JSON keys, which are "hour_rate"
            // and "user_id" inside the users array.
            _method.GetFieldByName("name").UpdateField("Project Name", true, 0, "");
            _methodField = _method.GetFieldByName("color");
            _methodField.UpdateField("Project Display Color", false, 1, "47b17c");
            _methodField.GetOption("Green", "47b17c", true);
            _methodField.GetOption("Blue", "67a3bc", false);
            _methodField.GetOption("Red", "bd4c4f", false);
            _methodField.GetOption("Orange", "d0915a", false);
            _methodField.GetOption("Purple", "866b9c", false);
            _methodField.GetOption("Yellow", "cdae4f", false);
            _methodField.GetOption("Aqua", "5ab8b7", false);
            _methodField.GetOption("Pink", "c697c0", false);
            _method.GetFieldByName("billable").UpdateField("Billable", false, 2, "false");
            _method.GetFieldByName("budget").UpdateField("Budget", false, 3, "0");
            _method.GetFieldByName("project_hour_rate").UpdateField("Project Hourly Rate", false, 4, "0");
            // Client Id and User Id are set with true as the second argument, as is Project Name.
            _method.GetFieldByName("client_id").UpdateField("Client Id", true, 5, "");
            _method.GetFieldByName("rate_type").UpdateField("Rate Type", false, 6, "");
            _method.GetFieldByName("user_id").UpdateField("User Id", true, 7, "");
            _method.GetFieldByName("hour_rate").UpdateField("User Hourly Rate", false, 8, "0");
            _method.SetGroupAssociation(restGroupEntries);


            //Method
            _method = restProvider.GetMethodByName("Create User");
            // The user template nests a "projects" object whose {project_id} and {hour_rate}
            // placeholders are the fields configured below.
            _method.UpdateMethod(GetTimelyUserJson(), "application/json", "https://api.timelyapp.com/1.0/{accountid}/users"
                , restProvider.GetReturnTypeByName("User List"), "POST", false, true, "application/json", "Entity Entry Definition");
            _method.GetParameter(restParameterAccountId);
            _method.GetParameter(restParameterAuthorization);
            _method.GetFieldByName("name").UpdateField("User name", true, 0, "");
            _method.GetFieldByName("email").UpdateField("User email", true, 1, "");
            // user_level defaults to "normal", and the Normal option is the one flagged true;
            // Administrator and Limited are the other choices.
            _methodField = _method.GetFieldByName("user_level");
            _methodField.UpdateField("User security level", false, 2, "normal");
            _methodField.GetOption("Administrator", "admin", false);
            _methodField.GetOption("Normal", "normal", true);
            _methodField.GetOption("Limited", "limited", false);
            _method.GetFieldByName("project_id").UpdateField("Project id", true, 3, "");
            _method.GetFieldByName("hour_rate").UpdateField("Hourly rate", false, 4, "0");
            _method.SetGroupAssociation(restGroupEntries);

            //Method
            _method = restProvider.GetMethodByName("Create Event for Logged In User");
            // This method reuses the event template but adds no field labels or options; only its
            // parameters and group are set.
            _method.UpdateMethod(GetTimelyEventJson(), "application/json", "https://api.timelyapp.com/1.0/{accountid}/events"
                , restProvider.GetReturnTypeByName("Event List"), "POST", false, true, "application/json"
                , "Entity Entry Definition");
            _method.GetParameter(restParameterAccountId);
            _method.GetParameter(restParameterAuthorization);
            _method.SetGroupAssociation(restGroupEntries);

            //Method
            _method = restProvider.GetMethodByName("Create event for project");
            // The same event template as above; this call also attaches Project Id and labels each
            // event field, giving positions 0 through 6.
            _method.UpdateMethod(GetTimelyEventJson(), "application/json", "https://api.timelyapp.com/1.0/{accountid}/projects/{project_id}/events"
                , restProvider.GetReturnTypeByName("Event List"), "POST", false, true, "application/json"
                , "Entity Entry Definition");
            _method.GetParameter(restParameterAccountId);
            _method.GetParameter(restParameterAuthorization);
            _method.GetParameter(restParameterProjectId);
            // Minutes and hours are flagged true with a default of "0", while the estimated values
            // are flagged false.
            _method.GetFieldByName("day").UpdateField("Date", true, 0, "");
            _method.GetFieldByName("minutes").UpdateField("Minutes", true, 1, "0");
            _method.GetFieldByName("hours").UpdateField("Hours", true, 2, "0");
            _method.GetFieldByName("estimated_minutes").UpdateField("Estimated minutes", false, 3, "0");
            _method.GetFieldByName("estimated_hours").UpdateField("Estimated hours", false, 4, "0");
            _method.GetFieldByName("note").UpdateField("Note", false, 5, "");
            // "project_id" is labelled here, but GetTimelyEventJson has no {project_id}
            // placeholder; the project appears only in this method's URL.
            _method.GetFieldByName("project_id").UpdateField("Project Id", false, 6, "");
            _method.SetGroupAssociation(restGroupEntries);

            // Single save after every group, parameter, definition, return type and method has
            // been changed on the provider.
            restProvider.Save();

        }

        private void CreateZendeskSetup()
        {
            //lets get Zendesk, if it doesn't exist we will create it
            RestProvider restProvider = GetProvider("Zendesk");

            //Group
            RestProviderGroup restGroupTickets = restProvider.GetGroupByName("Tickets");

            //Parameter
            RestParameter restParameterAuthorization = restProvider.GetParameterByName("Authorization");
            // Same flags as the Timely Authorization parameter, but the key is capitalised
            // "Authorization" here; the two providers do not share this parameter object.
            restParameterAuthorization.UpdateParameter(false, "", true, false, "Authorization");

            _returnType = restProvider.GetReturnTypeByName("Ticket List");
            _returnType.UpdateReturnType(ReturnFormat.json);

            // The ticket list response is wrapped in a "tickets" array, so every ticket field is a
            // child of this field's FieldNo; this one passes false, not true, together with the
            // List grouping.
            _returnField = _returnType.GetFieldByName("tickets");
            _returnField.UpdateField(false, RestReturnTypeGrouping.List);
            // Each of these fields sits under "tickets"; fetching them with GetFieldByName instead
            // would address the top level, not the ticket items.
            _returnType.GetFieldByNameByParent("id", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("external_id", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("created_at", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("updated_at", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("type", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("subject", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("raw_subject", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("description", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("priority", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("status", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("recipient", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("requester_id", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("submitter_id", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("assignee_id", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("organization_id", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("group_id", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("collaborator_ids", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("forum_topic_id", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("problem_id", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("has_incidents", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("due_at", _returnField.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("tags", _returnField.FieldNo).UpdateField(true);
            // "via" is used only as a parent: its single child "channel" is switched on, but "via"
            // itself is not updated.
            _returnField1 = _returnType.GetFieldByNameByParent("via", _returnField.FieldNo);
            _returnType.GetFieldByNameByParent("channel", _returnField1.FieldNo).UpdateField(true);
            // _returnField1 is reassigned from "via" to "satisfaction_rating"; its id, score and
            // comment are separate from the ticket's own "id".
            _returnField1 = _returnType.GetFieldByNameByParent("satisfaction_rating", _returnField.FieldNo);
            _returnType.GetFieldByNameByParent("id", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("score", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("comment", _returnField1.FieldNo).UpdateField(true);
            // Back under _returnField, so sharing_agreement_ids is a ticket field, not part of the
            // satisfaction rating.
            _returnType.GetFieldByNameByParent("sharing_agreement_ids", _returnField.FieldNo).UpdateField(true);

            //Method
            _method = restProvider.GetMethodByName("Get Tickets");
            // Only Authorization is attached, with no paging parameters, and the group is set just
            // after it.
            _method.UpdateMethod("", "application/json", "https://", restProvider.GetReturnTypeByName("Ticket List")
                , "GET", true, false, "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml"
                , "");
            _method.GetParameter(restParameterAuthorization);
            // ReSharper disable once AssignNullToNotNullAttribute
            _method.SetGroupAssociation(restGroupTickets);

            //Method
            _method = restProvider.GetMethodByName("Update Tickets");
            
            // The template from GetZendeskTicketUpdateJson wraps its fields in "ticket", and the
            // method uses PUT with the same two flags as the Timely POSTs but an empty definition
            // name.
            _method.UpdateMethod(GetZendeskTicketUpdateJson(), "application/json"
                , "https://", restProvider.GetReturnTypeByName("Ticket List"), "PUT", false, true
                , "application/json", "");

            _method.GetParameter(restParameterAuthorization);
            // ReSharper disable once AssignNullToNotNullAttribute
            _method.SetGroupAssociation(restGroupTickets);
            // "tickets" is set as a JSON array through the JObjectType overload, with an empty
            // label; children then get their JSON kind the same way.
            _methodField = _method.GetFieldByName("tickets");
            _methodField.UpdateField("", JObjectType.jarray);
            // subject is a property inside the tickets array, while comment is set as an object
            // using the two-argument overload, with no required flag, position or default.
            _method.GetFieldByNameByParent("subject", _methodField.FieldNo).UpdateField("Subject", false, 0, "", JObjectType.jproperty);
            _method.GetFieldByNameByParent("comment", _methodField.FieldNo).UpdateField("comment", JObjectType.jobject);
            // These four fields are looked up at the top level, not under tickets, and are marked
            // as plain properties.
            _method.GetFieldByName("requester_id").UpdateField("Requester Id", false, 0, "", JObjectType.jproperty);
            _method.GetFieldByName("assignee_id").UpdateField("Assignee Id", false, 0, "", JObjectType.jproperty);
            _method.GetFieldByName("assignee_email").UpdateField("Assignee Email", false, 0, "", JObjectType.jproperty);
            _method.GetFieldByName("group_id").UpdateField("Group Id", false, 0, "", JObjectType.jproperty);
            // A priority field under "tickets" is configured through _methodField1 with position
            // 1; it is separate from the top-level "priority" configured further down because the
            // parent FieldNo differs.
            _methodField1 = _method.GetFieldByNameByParent("priority", _methodField.FieldNo);
            _methodField1.UpdateField("Priority", false, 1, "", JObjectType.jproperty);
            _methodField1.GetOption("Urgent", "urgent", false);
            _methodField1.GetOption("High", "high", false);
            _methodField1.GetOption("Normal", "normal", true);
            _methodField1.GetOption("Low", "low", false);
            // From here on the overload without a JObjectType is used, so these fields get only a
            // label, flag, position and default.
            _method.GetFieldByName("collaborator_ids").UpdateField("Collaborator Ids", false, 0, "");
            // _methodField is reassigned from "tickets" to "type", so any further child lookup
            // under tickets after this line would need that field fetched again.
            _methodField = _method.GetFieldByName("type");
            _methodField.UpdateField("Type", false, 0, "problem");
            _methodField.GetOption("Problem", "problem", true);
            _methodField.GetOption("Incident", "incident", false);
            _methodField.GetOption("Question", "question", false);
            _methodField.GetOption("Task", "task", false);
            // The top-level priority mirrors the nested one's options but also sets "normal" as
            // its default.
            _methodField = _method.GetFieldByName("priority");
            _methodField.UpdateField("Priority", false, 0, "normal");
            _methodField.GetOption("Urgent", "urgent", false);
            _methodField.GetOption("High", "high", false);
            _methodField.GetOption("Normal", "normal", true);
            _methodField.GetOption("Low", "low", false);
            // Status defaults to "open", and the Open option is the one flagged true.
            _methodField = _method.GetFieldByName("status");
            _methodField.UpdateField("Status", false, 0, "open");
            _methodField.GetOption("Open", "open", true);
            _methodField.GetOption("Pending", "pending", false);
            _methodField.GetOption("Hold", "hold", false);
            _methodField.GetOption("Solved", "solved", false);
            _methodField.GetOption("Closed", "closed", false);
            _method.GetFieldByName("tags").UpdateField("Tags", false, 0, "");
            _method.GetFieldByName("external_id").UpdateField("External Id", false, 0, "");
            _method.GetFieldByName("forum_topic_id").UpdateField("Forum Topic Id", false, 0, "");
            _method.GetFieldByName("problem_id").UpdateField("Problem Id", false, 0, "");
            _method.GetFieldByName("due_at").UpdateField("Due At", false, 0, "");
            _method.GetFieldByName("custom_fields").UpdateField("Custom Fields", false, 0, "");
            _method.GetFieldByName("updated_stamp").UpdateField("Updated", false, 0, "");
            // safe_update passes an empty default while its True option is flagged true; its
            // option values are the strings "true" and "false".
            _methodField = _method.GetFieldByName("safe_update");
            _methodField.UpdateField("Safe Update", false, 0, "");
            _methodField.GetOption("True", "true", true);
            _methodField.GetOption("False", "false", false);

            // As with Timely, the provider is saved once at the end, after both methods are
            // complete.
            restProvider.Save();

        }

        /// <summary>
        /// Returns the cached provider with this name from _providers, or creates, saves and caches
        /// a new one, so each setup method works on one provider object per name.
        /// </summary>
        private RestProvider GetProvider(string providerName)
        {
            // All returns true when the list is empty or no name matches; the != comparison is
            // ordinal and case-sensitive, so "timely" would not match "Timely" and would create a
            // second provider.
            if (_providers.All(t => t.ProviderName != providerName))
            {
                // The new provider is saved before it is cached, so it exists in the store even if
                // a later step in the setup throws before the final Save.
                var provider = new RestProvider { ProviderName = providerName };
                provider.Save();
                _providers.Add(provider);
                return provider;
            }

            // First cannot throw here because the All check has just shown at least one match; if
            // several share the name, the earliest in the list wins.
            return _providers.First(t => t.ProviderName == providerName);
        }

        /// <summary>
        /// Produces the client body template, for example
        /// {"client":{"name":"{name}","color":"{color}","archived":"{archived}"}}; every value is a
        /// string token, so archived is sent as a quoted placeholder rather than a JSON boolean.
        /// </summary>
        public string GetTimelyClientJson()
        {
            var clientJsonObject = new Dictionary<string, object>();
            var clientObject = new Dictionary<string, object>();

            // Dictionary.Add throws on a duplicate key, so each key may be added only once per
            // template.
            clientObject.Add("name", "{name}");
            clientObject.Add("color", "{color}");
            clientObject.Add("archived", "{archived}");

            clientJsonObject.Add("client", clientObject);

            return JsonConvert.SerializeObject(clientJsonObject);
        }

        /// <summary>
        /// Produces {"project":{...,"users":[{"user_id":"{user_id}","hour_rate":"{hour_rate}"}]}},
        /// with the project rate under the placeholder {project_hour_rate} so it does not clash
        /// with the user's {hour_rate}.
        /// </summary>
        public string GetTimelyProjectJson()
        {
            var projectJsonObject = new Dictionary<string, object>();
            var projectObject = new Dictionary<string, object>();

            projectObject.Add("name", "{name}");
            projectObject.Add("color", "{color}");
            // These two are real JSON values, false and 0, not placeholders, so they serialize
            // unquoted and no field value is substituted into them.
            projectObject.Add("billable", false);
            projectObject.Add("budget", 0);
            projectObject.Add("hour_rate", "{project_hour_rate}");
            projectObject.Add("client_id", "{client_id}");
            projectObject.Add("rate_type", "{rate_type}");
            var userObject = new Dictionary<string, object>();

            // The single user dictionary is wrapped in a one-element list below, which Json.NET
            // writes as a JSON array with one object.
            userObject.Add("user_id", "{user_id}");
            userObject.Add("hour_rate", "{hour_rate}");


            //add the users array to the project object
            projectObject.Add("users", new List<Dictionary<string, object>>() { userObject });

            //add the project to the project json object
            projectJsonObject.Add("project", projectObject);

            return JsonConvert.SerializeObject(projectJsonObject);
        }

        /// <summary>
        /// Produces
        /// {"user":{"name":"{name}","email":"{email}","user_level":"{user_level}","projects":{"id":"{project_id}","hour_rate":"{hour_rate}"}}};
        /// "projects" is a single object here, not an array.
        /// </summary>
        public string GetTimelyUserJson()
        {
            var userJsonObject = new Dictionary<string, object>();
            var userObject = new Dictionary<string, object>();
            var projectsObject = new Dictionary<string, object>();

            userObject.Add("name", "{name}");
            userObject.Add("email", "{email}");
            userObject.Add("user_level", "{user_level}");
            // The JSON key is "id", but the placeholder is {project_id}, which matches the
            // "project_id" field name configured for Create User.
            projectsObject.Add("id", "{project_id}");
            projectsObject.Add("hour_rate", "{hour_rate}");

            //add the projetc subobject to the the user object
            userObject.Add("projects", projectsObject);

            //add the user object to the user json object
            userJsonObject.Add("user", userObject);

            //serialize the user json object
            return JsonConvert.SerializeObject(userJsonObject);
        }

        /// <summary>
        /// Produces {"event":{...}} with six string placeholders; both event POST methods share
        /// this exact template.
        /// </summary>
        public string GetTimelyEventJson()
        {
            var eventsJsonObject = new Dictionary<string, object>();
            var eventObject = new Dictionary<string, object>();

            eventObject.Add("day", "{day}");
            eventObject.Add("minutes", "{minutes}");
            eventObject.Add("hours", "{hours}");
            eventObject.Add("estimated_minutes", "{estimated_minutes}");
            eventObject.Add("estimated_hours", "{estimated_hours}");
            eventObject.Add("note", "{note}");

            eventsJsonObject.Add("event", eventObject);

            return JsonConvert.SerializeObject(eventsJsonObject);
        }

        /// <summary>
        /// Produces a body wrapped in "ticket" with fifteen string placeholders; the top-level keys
        /// follow the order added, from subject to safe_update.
        /// </summary>
        public string GetZendeskTicketUpdateJson()
        {
            var ticketJsonObject = new Dictionary<string, object>();
            var ticketObject = new Dictionary<string, object>();

            ticketObject.Add("subject", "{subject}");
            ticketObject.Add("comment", "{comment}");
            ticketObject.Add("requester_id", "{requester_id}");
            ticketObject.Add("assignee_id", "{assignee_id}");
            ticketObject.Add("assignee_email", "{assignee_email}");
            ticketObject.Add("group_id", "{group_id}");
            ticketObject.Add("type", "{type}");
            ticketObject.Add("priority", "{priority}");
            ticketObject.Add("status", "{status}");
            ticketObject.Add("external_id", "{external_id}");
            ticketObject.Add("forum_topic_id", "{forum_topic_id}");
            ticketObject.Add("problem_id", "{problem_id}");
            ticketObject.Add("due_at", "{due_at}");
            ticketObject.Add("updated_stamp", "{updated_stamp}");
            ticketObject.Add("safe_update", "{safe_update}");

            // The outer key is the singular "ticket", while the field setup for Update Tickets
            // looks up a "tickets" parent.
            ticketJsonObject.Add("ticket", ticketObject);

            return JsonConvert.SerializeObject(ticketJsonObject);
        }

    }
}
