/*
 * Fills in the default REST setup of the provider record fetched under the name "Campaign Monitor"
 * and saves it once at the end. The steps run in a fixed order: group lookups, the six paging
 * query parameters, the named path and body parameters, the status-to-message definition, the JSON
 * field trees of the return types, the GET methods, and last the four POST methods. Methods reach
 * every other part by a name string, so each string a method passes must be spelled exactly like
 * the name used where that part was configured. The form fields _definition, _returnType,
 * _returnField1 to _returnField3, _method and _methodField are shared with the other setup
 * routines of the partial class and are reassigned from block to block.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace lanleRa.PelroTec.Connectors.REST
{
    public partial class FormSetupDefault
    {
        /// <summary>
        /// Takes no input and returns nothing; its only lasting effect is the state of restProvider
        /// written by the final Save. The body runs from top to bottom with no branches, loops or
        /// early returns, so an exception in any call leaves that Save unreached. Methods are
        /// configured after all the parameters and return types they refer to, so every lookup a
        /// method makes reaches a part this run has already updated.
        /// </summary>
        private void CreateCampaignMonitorSetup()
        {
            // Every later lookup goes through the restProvider returned here, so the whole setup
            // stays scoped to that one record, and no part of another provider is touched even
            // where names such as "Lists" or "Username" repeat across providers.
            RestProvider restProvider = GetProvider("Campaign Monitor");
            // None of the seven group lookups keeps its result. The methods further down fetch
            // their group again by one of these same strings when they call SetGroupAssociation,
            // for example "Campaigns" for the campaign reports and "Lists" for the list methods.
            restProvider.GetGroupByName("Campaigns");
            restProvider.GetGroupByName("Clients");
            restProvider.GetGroupByName("Lists");
            restProvider.GetGroupByName("Segments");
            restProvider.GetGroupByName("Subscribers");
            restProvider.GetGroupByName("Templates");
            restProvider.GetGroupByName("Transactional");

            // Each query parameter is taken by its QueryName slot and given a default value, a
            // token name and a flag. Step pairs "1" with pagenumber and Take pairs "1000" with
            // pagesize; those two token names are the ones written as {pagenumber} and {pagesize}
            // in the paged URLs below.
            restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.Step).UpdateParameter("1", "pagenumber", true);
            restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.Take).UpdateParameter("1000", "pagesize", true);
            // Order and Direction are the only two of the six query parameters that pass false as
            // the third argument; Step, Take, TotalPageRecords and NumberOfPages all pass true.
            restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.Order).UpdateParameter("email", "orderfield", false);
            restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.Direction).UpdateParameter("asc", "orderdirection", false);
            // TotalPageRecords and NumberOfPages get an empty default. Their token names,
            // TotalNumberOfRecords and NumberOfPages, are spelled exactly like the top-level
            // fields flagged in the Results-based return types such as Campaign recipients, so a
            // change of spelling on one side should be made on the other as well.
            restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.TotalPageRecords).UpdateParameter("", "TotalNumberOfRecords", true);
            restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.NumberOfPages).UpdateParameter("", "NumberOfPages", true);

            // Each named parameter pairs a display name, which the method lookups below use, with
            // a technical name passed last. The technical names are what the URL tokens spell:
            // "Campaign Id" gets campaignid, matching {campaignid}, and "Client Id" gets clientid,
            // matching {clientid}. Apart from Username, every parameter here passes the same first
            // four arguments: false, an empty default, false and false.
            RestParameter name = restProvider.GetParameterByName("Name");
            name.UpdateParameter(false, "", false, false, "Name");
            RestParameter subject = restProvider.GetParameterByName("Subject");
            subject.UpdateParameter(false, "", false, false, "Subject");
            // For these body-style parameters, the display name and the technical name differ only
            // by the space. "From Name" becomes FromName, "From Email" FromEmail and "Reply To"
            // ReplyTo, which are the same spellings Create Campaign uses for its body fields at
            // the end.
            RestParameter fromName = restProvider.GetParameterByName("From Name");
            fromName.UpdateParameter(false, "", false, false, "FromName");
            RestParameter fromEmail = restProvider.GetParameterByName("From Email");
            fromEmail.UpdateParameter(false, "", false, false, "FromEmail");
            RestParameter replyTo = restProvider.GetParameterByName("Reply To");
            replyTo.UpdateParameter(false, "", false, false, "ReplyTo");
            RestParameter htmlUrl = restProvider.GetParameterByName("Html Url");
            htmlUrl.UpdateParameter(false, "", false, false, "HtmlUrl");
            // Username is the only parameter given true as the third argument. Every method in
            // this routine, GET and POST alike, attaches it, even though none of the URLs below
            // carries a token spelled Username.
            RestParameter username = restProvider.GetParameterByName("Username");
            username.UpdateParameter(false, "", true, false, "Username");
            RestParameter accountId = restProvider.GetParameterByName("Account Id");
            accountId.UpdateParameter(false, "", false, false, "accountid");
            RestParameter clientID = restProvider.GetParameterByName("Client Id");
            clientID.UpdateParameter(false, "", false, false, "clientid");
            // The technical name email matches the ?email={email} query of the person-details URL,
            // the lists-for-an-email-address URL and the two subscriber URLs. Each of those
            // methods therefore attaches Email next to its path parameter.
            RestParameter email = restProvider.GetParameterByName("Email");
            email.UpdateParameter(false, "", false, false, "email");
            RestParameter companyName = restProvider.GetParameterByName("Company Name");
            companyName.UpdateParameter(false, "", false, false, "CompanyName");
            RestParameter country = restProvider.GetParameterByName("Country");
            country.UpdateParameter(false, "", false, false, "Country");
            // campaignid, listid, segmentid and templateid each fill exactly one kind of path
            // segment: {campaignid} in the campaign report URLs, {listid} in the list,
            // segment-creation and subscriber URLs, {segmentid} in the segment URLs and
            // {templateid} in the template URL.
            RestParameter campaignId = restProvider.GetParameterByName("Campaign Id");
            campaignId.UpdateParameter(false, "", false, false, "campaignid");
            RestParameter listId = restProvider.GetParameterByName("List Id");
            listId.UpdateParameter(false, "", false, false, "listid");
            RestParameter segmentId = restProvider.GetParameterByName("Segment Id");
            segmentId.UpdateParameter(false, "", false, false, "segmentid");
            RestParameter templateId = restProvider.GetParameterByName("Template Id");
            templateId.UpdateParameter(false, "", false, false, "templateid");
            // Status gets the lower-case technical name status, matching the {status} token of the
            // smart transactional email list URL. That URL also has clientID={clientid}: the query
            // key there is spelled clientID, while the token inside the braces stays clientid to
            // match the Client Id parameter.
            RestParameter status = restProvider.GetParameterByName("Status");
            status.UpdateParameter(false, "", false, false, "status");
            // Smart Email Id is the one technical name here with mixed case, smartEmailID. The Get
            // Smart Email Details URL writes its token {smartEmailID} with the same capitals, so
            // both spellings should be kept alike.
            RestParameter smartEmailId = restProvider.GetParameterByName("Smart Email Id");
            smartEmailId.UpdateParameter(false, "", false, false, "smartEmailID");

            // The definition is fetched under the name "Entity Entry Definition". Each of the four
            // POST methods at the end passes this same string as its last UpdateMethod argument,
            // so the name must stay identical in both places.
            _definition = restProvider.GetDefinitionByName("Entity Entry Definition");
            // The format has one {0} slot. Two of the per-status messages below, the NotFound and
            // Unauthorized ones, have their own {0} slot as well.
            _definition.UpdateDefinition("Rest action failed : {0}");
            // The clear call comes before the seven SetRestDefinitionItem calls. If it ran after
            // them, it would remove the entries they had just set.
            _definition.ClearRestDefinitionItems();
            // InternalServerError, OK and Created pass true as the third argument. NotFound,
            // Forbidden, Unauthorized and BadRequest pass false.
            _definition.SetRestDefinitionItem(true, System.Net.HttpStatusCode.InternalServerError, true, "Sorry, we've run into a problem.Please try again or contact support", string.Empty);
            _definition.SetRestDefinitionItem(true, System.Net.HttpStatusCode.OK, true, string.Empty, string.Empty);
            // Created is the only entry with a non-empty fifth argument, "Created". It is also the
            // one status in this list that the Callfire setup's list lacks.
            _definition.SetRestDefinitionItem(true, System.Net.HttpStatusCode.Created, true, string.Empty, "Created");
            _definition.SetRestDefinitionItem(true, System.Net.HttpStatusCode.NotFound, false, "Could not find specified record : {0}", string.Empty);
            _definition.SetRestDefinitionItem(true, System.Net.HttpStatusCode.Forbidden, false, "Not allowed for a Non-agency Customer", string.Empty);
            _definition.SetRestDefinitionItem(true, System.Net.HttpStatusCode.Unauthorized, false, "Could not access specified record: {0}", string.Empty);
            _definition.SetRestDefinitionItem(true, System.Net.HttpStatusCode.BadRequest, false, "List title must be unique within a client", string.Empty);


            // Each return type is set to ReturnFormat.json before its fields are looked up. In
            // Client, ApiKey is flagged at the top level. BasicDetails and BillingDetails are
            // looked up only so that their FieldNo is available as a parent; neither object gets
            // an UpdateField call or a grouping of its own, so only their leaves are flagged.
            _returnType = restProvider.GetReturnTypeByName("Client");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnType.GetFieldByName("ApiKey").UpdateField(true);
            _returnField1 = _returnType.GetFieldByName("BasicDetails");
            _returnType.GetFieldByNameByParent("ClientID", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("CompanyName", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("Country", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("TimeZone", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("PrimaryContactName", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("PrimaryContactEmail", _returnField1.FieldNo).UpdateField(true);
            // BillingDetails goes into _returnField2, so _returnField1 still points at
            // BasicDetails. Both slots keep those values only until the next return type that
            // needs a parent node reassigns them.
            _returnField2 = _returnType.GetFieldByName("BillingDetails");
            _returnType.GetFieldByNameByParent("CanPurchaseCredits", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("Credits", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("MarkupOnDesignSpamTest", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("ClientPays", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("BaseRatePerRecipient", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("MarkupPerRecipient", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("MarkupOnDelivery", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("BaseDeliveryRate", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("Currency", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("BaseDesignSpamTestRate", _returnField2.FieldNo).UpdateField(true);


            // List and List details get the same six flat fields, set twice because they are two
            // return types reached by different names. Create List returns "List" and Get list
            // details returns "List details", so an edit to one does not change the other.
            _returnType = restProvider.GetReturnTypeByName("List");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnType.GetFieldByName("ConfirmedOptIn").UpdateField(true);
            _returnType.GetFieldByName("Title").UpdateField(true);
            _returnType.GetFieldByName("UnsubscribePage").UpdateField(true);
            _returnType.GetFieldByName("UnsubscribeSetting").UpdateField(true);
            _returnType.GetFieldByName("ListID").UpdateField(true);
            _returnType.GetFieldByName("ConfirmationSuccessPage").UpdateField(true);


            // Campaign and Campaign Summary flag the same thirteen top-level fields. Create
            // Campaign points at "Campaign" and Get Campaign Summary at "Campaign Summary", so a
            // field added to only one of them is not seen through the other method.
            _returnType = restProvider.GetReturnTypeByName("Campaign");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnType.GetFieldByName("Recipients").UpdateField(true);
            _returnType.GetFieldByName("TotalOpened").UpdateField(true);
            _returnType.GetFieldByName("Clicks").UpdateField(true);
            _returnType.GetFieldByName("Unsubscribed").UpdateField(true);
            _returnType.GetFieldByName("Bounced").UpdateField(true);
            _returnType.GetFieldByName("UniqueOpened").UpdateField(true);
            _returnType.GetFieldByName("SpamComplaints").UpdateField(true);
            _returnType.GetFieldByName("WebVersionURL").UpdateField(true);
            _returnType.GetFieldByName("WebVersionTextURL").UpdateField(true);
            _returnType.GetFieldByName("WorldviewURL").UpdateField(true);
            _returnType.GetFieldByName("Forwards").UpdateField(true);
            _returnType.GetFieldByName("Likes").UpdateField(true);
            _returnType.GetFieldByName("Mentions").UpdateField(true);


            // Draft Campaigns flags nine flat fields, from CampaignID to PreviewTextURL. Scheduled
            // Campaigns below repeats those nine and adds DateScheduled and ScheduledTimeZone in
            // front of them.
            _returnType = restProvider.GetReturnTypeByName("Draft Campaigns");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnType.GetFieldByName("CampaignID").UpdateField(true);
            _returnType.GetFieldByName("Name").UpdateField(true);
            _returnType.GetFieldByName("Subject").UpdateField(true);
            _returnType.GetFieldByName("FromName").UpdateField(true);
            _returnType.GetFieldByName("FromEmail").UpdateField(true);
            _returnType.GetFieldByName("ReplyTo").UpdateField(true);
            _returnType.GetFieldByName("DateCreated").UpdateField(true);
            _returnType.GetFieldByName("PreviewURL").UpdateField(true);
            _returnType.GetFieldByName("PreviewTextURL").UpdateField(true);


            _returnType = restProvider.GetReturnTypeByName("Campaign Summary");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnType.GetFieldByName("Recipients").UpdateField(true);
            _returnType.GetFieldByName("TotalOpened").UpdateField(true);
            _returnType.GetFieldByName("Clicks").UpdateField(true);
            _returnType.GetFieldByName("Unsubscribed").UpdateField(true);
            _returnType.GetFieldByName("Bounced").UpdateField(true);
            _returnType.GetFieldByName("UniqueOpened").UpdateField(true);
            _returnType.GetFieldByName("SpamComplaints").UpdateField(true);
            _returnType.GetFieldByName("WebVersionURL").UpdateField(true);
            _returnType.GetFieldByName("WebVersionTextURL").UpdateField(true);
            _returnType.GetFieldByName("WorldviewURL").UpdateField(true);
            _returnType.GetFieldByName("Forwards").UpdateField(true);
            _returnType.GetFieldByName("Likes").UpdateField(true);
            _returnType.GetFieldByName("Mentions").UpdateField(true);


            _returnType = restProvider.GetReturnTypeByName("Scheduled Campaigns");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnType.GetFieldByName("DateScheduled").UpdateField(true);
            _returnType.GetFieldByName("ScheduledTimeZone").UpdateField(true);
            _returnType.GetFieldByName("CampaignID").UpdateField(true);
            _returnType.GetFieldByName("Name").UpdateField(true);
            _returnType.GetFieldByName("Subject").UpdateField(true);
            _returnType.GetFieldByName("FromName").UpdateField(true);
            _returnType.GetFieldByName("FromEmail").UpdateField(true);
            _returnType.GetFieldByName("ReplyTo").UpdateField(true);
            _returnType.GetFieldByName("DateCreated").UpdateField(true);
            _returnType.GetFieldByName("PreviewURL").UpdateField(true);
            _returnType.GetFieldByName("PreviewTextURL").UpdateField(true);


            // Sent Campaigns shares the sender, subject and name fields with the draft and
            // scheduled types, but it has SentDate, TotalRecipients and the two web-version URLs
            // where those have DateCreated and the two preview URLs.
            _returnType = restProvider.GetReturnTypeByName("Sent Campaigns");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnType.GetFieldByName("FromName").UpdateField(true);
            _returnType.GetFieldByName("FromEmail").UpdateField(true);
            _returnType.GetFieldByName("ReplyTo").UpdateField(true);
            _returnType.GetFieldByName("WebVersionURL").UpdateField(true);
            _returnType.GetFieldByName("WebVersionTextURL").UpdateField(true);
            _returnType.GetFieldByName("CampaignID").UpdateField(true);
            _returnType.GetFieldByName("Subject").UpdateField(true);
            _returnType.GetFieldByName("Name").UpdateField(true);
            _returnType.GetFieldByName("SentDate").UpdateField(true);
            _returnType.GetFieldByName("TotalRecipients").UpdateField(true);


            // Lists and Segments are sibling top-level arrays. Each is grouped as a List and
            // passed false itself. Both contain a ListID, and the lookup under each parent's
            // FieldNo keeps them apart: the ListID under Lists and the ListID under Segments
            // resolve to two separate fields.
            _returnType = restProvider.GetReturnTypeByName("Campaign Lists and Segments");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnField1 = _returnType.GetFieldByName("Lists");
            _returnField1.UpdateField(false, RestReturnTypeGrouping.List);
            _returnType.GetFieldByNameByParent("ListID", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("Name", _returnField1.FieldNo).UpdateField(true);
            _returnField2 = _returnType.GetFieldByName("Segments");
            _returnField2.UpdateField(false, RestReturnTypeGrouping.List);
            _returnType.GetFieldByNameByParent("ListID", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("SegmentID", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("Title", _returnField2.FieldNo).UpdateField(true);


            // Campaign email client usage is flat. Client, Version, Percentage and Subscribers are
            // all looked up with GetFieldByName, with no list node above them.
            _returnType = restProvider.GetReturnTypeByName("Campaign email client usage");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnType.GetFieldByName("Client").UpdateField(true);
            _returnType.GetFieldByName("Version").UpdateField(true);
            _returnType.GetFieldByName("Percentage").UpdateField(true);
            _returnType.GetFieldByName("Subscribers").UpdateField(true);




            // Results is fetched first so that its FieldNo is on hand, but its own UpdateField
            // call with the List grouping comes only after the seven paging fields. Those seven
            // are found with GetFieldByName, so they sit beside Results at the top level and not
            // inside it.
            _returnType = restProvider.GetReturnTypeByName("Campaign recipients");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnField1 = _returnType.GetFieldByName("Results");
            _returnType.GetFieldByName("ResultsOrderedBy").UpdateField(true);
            _returnType.GetFieldByName("OrderDirection").UpdateField(true);
            _returnType.GetFieldByName("PageNumber").UpdateField(true);
            _returnType.GetFieldByName("PageSize").UpdateField(true);
            _returnType.GetFieldByName("RecordsOnThisPage").UpdateField(true);
            _returnType.GetFieldByName("TotalNumberOfRecords").UpdateField(true);
            _returnType.GetFieldByName("NumberOfPages").UpdateField(true);
            // Only once Results is grouped are its children, EmailAddress and ListID, looked up
            // under its FieldNo.
            _returnField1.UpdateField(false, RestReturnTypeGrouping.List);
            _returnType.GetFieldByNameByParent("EmailAddress", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("ListID", _returnField1.FieldNo).UpdateField(true);


            // Bounces, opens, clicks, unsubscribes and spam complaints repeat the recipients
            // shape: the same seven top-level paging fields and one Results list. Only the
            // children under Results differ; here they add BounceType, Date and Reason to
            // EmailAddress and ListID.
            _returnType = restProvider.GetReturnTypeByName("Campaign bounces");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnField1 = _returnType.GetFieldByName("Results");
            _returnType.GetFieldByName("ResultsOrderedBy").UpdateField(true);
            _returnType.GetFieldByName("OrderDirection").UpdateField(true);
            _returnType.GetFieldByName("PageNumber").UpdateField(true);
            _returnType.GetFieldByName("PageSize").UpdateField(true);
            _returnType.GetFieldByName("RecordsOnThisPage").UpdateField(true);
            _returnType.GetFieldByName("TotalNumberOfRecords").UpdateField(true);
            _returnType.GetFieldByName("NumberOfPages").UpdateField(true);
            _returnField1.UpdateField(false, RestReturnTypeGrouping.List);
            _returnType.GetFieldByNameByParent("EmailAddress", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("ListID", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("BounceType", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("Date", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("Reason", _returnField1.FieldNo).UpdateField(true);


            // Opens gives each Results entry ten leaves: address, list, date, IPAddress, the two
            // coordinates, City, Region and both country fields. Campaign clicks below has the
            // same set, with URL in place of ListID.
            _returnType = restProvider.GetReturnTypeByName("Campaign opens");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnField1 = _returnType.GetFieldByName("Results");
            _returnType.GetFieldByName("ResultsOrderedBy").UpdateField(true);
            _returnType.GetFieldByName("OrderDirection").UpdateField(true);
            _returnType.GetFieldByName("PageNumber").UpdateField(true);
            _returnType.GetFieldByName("PageSize").UpdateField(true);
            _returnType.GetFieldByName("RecordsOnThisPage").UpdateField(true);
            _returnType.GetFieldByName("TotalNumberOfRecords").UpdateField(true);
            _returnType.GetFieldByName("NumberOfPages").UpdateField(true);
            _returnField1.UpdateField(false, RestReturnTypeGrouping.List);
            _returnType.GetFieldByNameByParent("EmailAddress", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("ListID", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("Date", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("IPAddress", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("Latitude", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("Longitude", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("City", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("Region", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("CountryCode", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("CountryName", _returnField1.FieldNo).UpdateField(true);


            _returnType = restProvider.GetReturnTypeByName("Campaign clicks");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnField1 = _returnType.GetFieldByName("Results");
            _returnType.GetFieldByName("ResultsOrderedBy").UpdateField(true);
            _returnType.GetFieldByName("OrderDirection").UpdateField(true);
            _returnType.GetFieldByName("PageNumber").UpdateField(true);
            _returnType.GetFieldByName("PageSize").UpdateField(true);
            _returnType.GetFieldByName("RecordsOnThisPage").UpdateField(true);
            _returnType.GetFieldByName("TotalNumberOfRecords").UpdateField(true);
            _returnType.GetFieldByName("NumberOfPages").UpdateField(true);
            _returnField1.UpdateField(false, RestReturnTypeGrouping.List);
            _returnType.GetFieldByNameByParent("EmailAddress", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("URL", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("Date", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("IPAddress", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("Latitude", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("Longitude", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("City", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("Region", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("CountryCode", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("CountryName", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("EmailAddress", _returnField1.FieldNo).UpdateField(true);


            // Unsubscribes keeps four children under Results. Spam complaints below keeps three of
            // them, leaving out IPAddress.
            _returnType = restProvider.GetReturnTypeByName("Campaign unsubscribes");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnField1 = _returnType.GetFieldByName("Results");
            _returnType.GetFieldByName("ResultsOrderedBy").UpdateField(true);
            _returnType.GetFieldByName("OrderDirection").UpdateField(true);
            _returnType.GetFieldByName("PageNumber").UpdateField(true);
            _returnType.GetFieldByName("PageSize").UpdateField(true);
            _returnType.GetFieldByName("RecordsOnThisPage").UpdateField(true);
            _returnType.GetFieldByName("TotalNumberOfRecords").UpdateField(true);
            _returnType.GetFieldByName("NumberOfPages").UpdateField(true);
            _returnField1.UpdateField(false, RestReturnTypeGrouping.List);
            _returnType.GetFieldByNameByParent("EmailAddress", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("ListID", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("Date", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("IPAddress", _returnField1.FieldNo).UpdateField(true);


            _returnType = restProvider.GetReturnTypeByName("Campaign spam complaints");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnField1 = _returnType.GetFieldByName("Results");
            _returnType.GetFieldByName("ResultsOrderedBy").UpdateField(true);
            _returnType.GetFieldByName("OrderDirection").UpdateField(true);
            _returnType.GetFieldByName("PageNumber").UpdateField(true);
            _returnType.GetFieldByName("PageSize").UpdateField(true);
            _returnType.GetFieldByName("RecordsOnThisPage").UpdateField(true);
            _returnType.GetFieldByName("TotalNumberOfRecords").UpdateField(true);
            _returnType.GetFieldByName("NumberOfPages").UpdateField(true);
            _returnField1.UpdateField(false, RestReturnTypeGrouping.List);
            _returnType.GetFieldByNameByParent("EmailAddress", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("ListID", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("Date", _returnField1.FieldNo).UpdateField(true);

            // Clients and Subscriber Lists are each a flat pair of an id and Name. Get Clients
            // returns the first and Get subscriber lists the second.
            _returnType = restProvider.GetReturnTypeByName("Clients");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnType.GetFieldByName("ClientID").UpdateField(true);
            _returnType.GetFieldByName("Name").UpdateField(true);

            _returnType = restProvider.GetReturnTypeByName("Subscriber Lists");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnType.GetFieldByName("ListID").UpdateField(true);
            _returnType.GetFieldByName("Name").UpdateField(true);


            // The lookup uses the exact string "Subscriber Lists for an email address", with a
            // capital S. The method "Get subscriber lists for an email address" passes this same
            // string as its return type, so the two strings must stay spelled alike.
            _returnType = restProvider.GetReturnTypeByName("Subscriber Lists for an email address");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnType.GetFieldByName("ListID").UpdateField(true);
            _returnType.GetFieldByName("ListName").UpdateField(true);
            _returnType.GetFieldByName("DateSubscriberAdded").UpdateField(true);


            // This return type name starts in lower case. Get client's suppression list passes the
            // same lower-case spelling when it looks the type up.
            _returnType = restProvider.GetReturnTypeByName("client suppression list");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnType.GetFieldByName("SuppressionReason").UpdateField(true);
            _returnType.GetFieldByName("EmailAddress").UpdateField(true);
            _returnType.GetFieldByName("Date").UpdateField(true);
            _returnType.GetFieldByName("State").UpdateField(true);

            // People and Person Details carry the same four flat fields, but they are two separate
            // return types, one for Get People and one for Get Person Details.
            _returnType = restProvider.GetReturnTypeByName("People");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnType.GetFieldByName("EmailAddress").UpdateField(true);
            _returnType.GetFieldByName("Name").UpdateField(true);
            _returnType.GetFieldByName("AccessLevel").UpdateField(true);
            _returnType.GetFieldByName("Status").UpdateField(true);

            _returnType = restProvider.GetReturnTypeByName("Person Details");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnType.GetFieldByName("EmailAddress").UpdateField(true);
            _returnType.GetFieldByName("Name").UpdateField(true);
            _returnType.GetFieldByName("AccessLevel").UpdateField(true);
            _returnType.GetFieldByName("Status").UpdateField(true);


            // Primary Contact flags only EmailAddress, the one field Get Primary Contact maps.
            _returnType = restProvider.GetReturnTypeByName("Primary Contact");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnType.GetFieldByName("EmailAddress").UpdateField(true);


            _returnType = restProvider.GetReturnTypeByName("List details");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnType.GetFieldByName("ConfirmedOptIn").UpdateField(true);
            _returnType.GetFieldByName("Title").UpdateField(true);
            _returnType.GetFieldByName("UnsubscribePage").UpdateField(true);
            _returnType.GetFieldByName("UnsubscribeSetting").UpdateField(true);
            _returnType.GetFieldByName("ListID").UpdateField(true);
            _returnType.GetFieldByName("ConfirmationSuccessPage").UpdateField(true);

            // List stats flags twenty-four flat counters in four groups of six: new active
            // subscribers, unsubscribes, deletions and bounces. Each group has a total, then
            // today, yesterday, this week, this month and this year.
            _returnType = restProvider.GetReturnTypeByName("List stats");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnType.GetFieldByName("TotalActiveSubscribers").UpdateField(true);
            _returnType.GetFieldByName("NewActiveSubscribersToday").UpdateField(true);
            _returnType.GetFieldByName("NewActiveSubscribersYesterday").UpdateField(true);
            _returnType.GetFieldByName("NewActiveSubscribersThisWeek").UpdateField(true);
            _returnType.GetFieldByName("NewActiveSubscribersThisMonth").UpdateField(true);
            _returnType.GetFieldByName("NewActiveSubscribersThisYear").UpdateField(true);
            _returnType.GetFieldByName("TotalUnsubscribes").UpdateField(true);
            _returnType.GetFieldByName("UnsubscribesToday").UpdateField(true);
            _returnType.GetFieldByName("UnsubscribesYesterday").UpdateField(true);
            _returnType.GetFieldByName("UnsubscribesThisWeek").UpdateField(true);
            _returnType.GetFieldByName("UnsubscribesThisMonth").UpdateField(true);
            _returnType.GetFieldByName("UnsubscribesThisYear").UpdateField(true);
            _returnType.GetFieldByName("TotalDeleted").UpdateField(true);
            _returnType.GetFieldByName("DeletedToday").UpdateField(true);
            _returnType.GetFieldByName("DeletedYesterday").UpdateField(true);
            _returnType.GetFieldByName("DeletedThisWeek").UpdateField(true);
            _returnType.GetFieldByName("DeletedThisMonth").UpdateField(true);
            _returnType.GetFieldByName("DeletedThisYear").UpdateField(true);
            _returnType.GetFieldByName("TotalBounces").UpdateField(true);
            _returnType.GetFieldByName("BouncesToday").UpdateField(true);
            _returnType.GetFieldByName("BouncesYesterday").UpdateField(true);
            _returnType.GetFieldByName("BouncesThisWeek").UpdateField(true);
            _returnType.GetFieldByName("BouncesThisMonth").UpdateField(true);
            _returnType.GetFieldByName("BouncesThisYear").UpdateField(true);

            // List segments has the same three fields as the Segments array of Campaign Lists and
            // Segments (ListID, SegmentID and Title), but here they sit at the top level with no
            // list node.
            _returnType = restProvider.GetReturnTypeByName("List segments");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnType.GetFieldByName("ListID").UpdateField(true);
            _returnType.GetFieldByName("SegmentID").UpdateField(true);
            _returnType.GetFieldByName("Title").UpdateField(true);

            // Subscribers nests one list inside another. CustomFields is looked up under Results
            // and grouped as a List too, and Key and Value are then found under CustomFields' own
            // FieldNo. The active, unconfirmed, unsubscribed, bounced and deleted list methods all
            // share this one return type.
            _returnType = restProvider.GetReturnTypeByName("Subscribers");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnField1 = _returnType.GetFieldByName("Results");
            _returnField1.UpdateField(false, RestReturnTypeGrouping.List);
            _returnType.GetFieldByNameByParent("EmailAddress", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("Name", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("Date", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("State", _returnField1.FieldNo).UpdateField(true);
            _returnField2 = _returnType.GetFieldByNameByParent("CustomFields", _returnField1.FieldNo);
            _returnField2.UpdateField(false, RestReturnTypeGrouping.List);
            _returnType.GetFieldByNameByParent("Key", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("Value", _returnField2.FieldNo).UpdateField(true);
            // ReadsEmailWith is looked up under _returnField1 again, after the CustomFields block.
            // It therefore sits in each Results entry beside CustomFields and not inside it.
            _returnType.GetFieldByNameByParent("ReadsEmailWith", _returnField1.FieldNo).UpdateField(true);

            // subscriber is the single-record form of a Subscribers entry: the same fields at the
            // top level, with CustomFields as the only list. Its name differs from Subscribers in
            // case and in the trailing s, and Getting a subscribers' details looks it up by this
            // lower-case singular spelling.
            _returnType = restProvider.GetReturnTypeByName("subscriber");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnType.GetFieldByName("EmailAddress").UpdateField(true);
            _returnType.GetFieldByName("Name").UpdateField(true);
            _returnType.GetFieldByName("Date").UpdateField(true);
            _returnType.GetFieldByName("State").UpdateField(true);
            _returnField1 = _returnType.GetFieldByName("CustomFields");
            _returnField1.UpdateField(false, RestReturnTypeGrouping.List);
            _returnType.GetFieldByNameByParent("Key", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("Value", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByName("ReadsEmailWith").UpdateField(true);

            // Events is grouped as a List, but no child is looked up under it. Url, Status and
            // PayloadFormat are found with GetFieldByName, so they belong to the top level beside
            // Events and WebhookID.
            _returnType = restProvider.GetReturnTypeByName("Webhooks");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnType.GetFieldByName("WebhookID").UpdateField(true);
            _returnField1 = _returnType.GetFieldByName("Events");
            _returnField1.UpdateField(false, RestReturnTypeGrouping.List);
            _returnType.GetFieldByName("Url").UpdateField(true);
            _returnType.GetFieldByName("Status").UpdateField(true);
            _returnType.GetFieldByName("PayloadFormat").UpdateField(true);

            // Segment details nests two lists: Rules sits under RuleGroups, and RuleType and
            // Clause sit under Rules through _returnField2. ListID, SegmentID and Title then go
            // back to the top level. Create Segment's body fields at the end follow the same
            // RuleGroups, Rules, RuleType and Clause nesting.
            _returnType = restProvider.GetReturnTypeByName("Segment details");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnType.GetFieldByName("ActiveSubscribers").UpdateField(true);
            _returnField1 = _returnType.GetFieldByName("RuleGroups");
            _returnField1.UpdateField(false, RestReturnTypeGrouping.List);
            _returnField2 = _returnType.GetFieldByNameByParent("Rules", _returnField1.FieldNo);
            _returnField2.UpdateField(false, RestReturnTypeGrouping.List);
            _returnType.GetFieldByNameByParent("RuleType", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("Clause", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByName("ListID").UpdateField(true);
            _returnType.GetFieldByName("SegmentID").UpdateField(true);
            _returnType.GetFieldByName("Title").UpdateField(true);

            // Active Subscribers combines the seven paging fields of the campaign reports with the
            // Results and CustomFields nesting of Subscribers, but has no ReadsEmailWith. Only
            // Getting active subscribers, under Segments, returns it; the list-level subscriber
            // methods use Subscribers instead.
            _returnType = restProvider.GetReturnTypeByName("Active Subscribers");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnField1 = _returnType.GetFieldByName("Results");
            _returnType.GetFieldByName("ResultsOrderedBy").UpdateField(true);
            _returnType.GetFieldByName("OrderDirection").UpdateField(true);
            _returnType.GetFieldByName("PageNumber").UpdateField(true);
            _returnType.GetFieldByName("PageSize").UpdateField(true);
            _returnType.GetFieldByName("RecordsOnThisPage").UpdateField(true);
            _returnType.GetFieldByName("TotalNumberOfRecords").UpdateField(true);
            _returnType.GetFieldByName("NumberOfPages").UpdateField(true);
            _returnField1.UpdateField(false, RestReturnTypeGrouping.List);
            _returnType.GetFieldByNameByParent("EmailAddress", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("Name", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("Date", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("State", _returnField1.FieldNo).UpdateField(true);
            _returnField2 = _returnType.GetFieldByNameByParent("CustomFields", _returnField1.FieldNo);
            _returnField2.UpdateField(false, RestReturnTypeGrouping.List);
            _returnType.GetFieldByNameByParent("Key", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("Value", _returnField2.FieldNo).UpdateField(true);

            // Subscriber History flags ID, Type and Name at the top level and has an Actions list
            // whose entries each carry Event, Date, IPAddress and Detail.
            _returnType = restProvider.GetReturnTypeByName("Subscriber History");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnType.GetFieldByName("ID").UpdateField(true);
            _returnType.GetFieldByName("Type").UpdateField(true);
            _returnType.GetFieldByName("Name").UpdateField(true);
            _returnField1 = _returnType.GetFieldByName("Actions");
            _returnField1.UpdateField(false, RestReturnTypeGrouping.List);
            _returnType.GetFieldByNameByParent("Event", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("Date", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("IPAddress", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("Detail", _returnField1.FieldNo).UpdateField(true);


            _returnType = restProvider.GetReturnTypeByName("Template");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnType.GetFieldByName("TemplateID").UpdateField(true);
            _returnType.GetFieldByName("Name").UpdateField(true);
            _returnType.GetFieldByName("PreviewURL").UpdateField(true);
            _returnType.GetFieldByName("ScreenshotURL").UpdateField(true);

            // Smart Email List and Smart Email Details both flag CreatedAt, Status and Name. The
            // list uses ID as its key field, while the details use SmartEmailID.
            _returnType = restProvider.GetReturnTypeByName("Smart Email List");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnType.GetFieldByName("ID").UpdateField(true);
            _returnType.GetFieldByName("Name").UpdateField(true);
            _returnType.GetFieldByName("CreatedAt").UpdateField(true);
            _returnType.GetFieldByName("Status").UpdateField(true);

            // Smart Email Details is the deepest tree here and uses all three field slots at once:
            // Properties in _returnField1, Content under it in _returnField2, and EmailVariables
            // under Content in _returnField3.
            _returnType = restProvider.GetReturnTypeByName("Smart Email Details");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnType.GetFieldByName("SmartEmailID").UpdateField(true);
            _returnType.GetFieldByName("CreatedAt").UpdateField(true);
            _returnType.GetFieldByName("Status").UpdateField(true);
            _returnType.GetFieldByName("Name").UpdateField(true);
            // Properties and Content are looked up only for their FieldNo. Neither gets an
            // UpdateField call, so like Client's detail objects only their leaves are flagged.
            _returnField1 = _returnType.GetFieldByName("Properties");
            _returnType.GetFieldByNameByParent("From", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("ReplyTo", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("Subject", _returnField1.FieldNo).UpdateField(true);
            _returnField2 = _returnType.GetFieldByNameByParent("Content", _returnField1.FieldNo);
            _returnType.GetFieldByNameByParent("Html", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("Text", _returnField2.FieldNo).UpdateField(true);
            // EmailVariables is the only node in this tree grouped as a List. Its two children,
            // username and user_id, are found under its own FieldNo.
            _returnField3 = _returnType.GetFieldByNameByParent("EmailVariables", _returnField2.FieldNo);
            _returnField3.UpdateField(false, RestReturnTypeGrouping.List);
            _returnType.GetFieldByNameByParent("username", _returnField3.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("user_id", _returnField3.FieldNo).UpdateField(true);
            // After the EmailVariables block the lookups step back out level by level: InlineCss
            // goes under Content through _returnField2, TextPreviewUrl and HtmlPreviewUrl go under
            // Properties through _returnField1, and AddRecipientsToList goes to the top level.
            // Passing the wrong slot would look the name up under a different parent.
            _returnType.GetFieldByNameByParent("InlineCss", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("TextPreviewUrl", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("HtmlPreviewUrl", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByName("AddRecipientsToList").UpdateField(true);


            // The GET methods start here. Each UpdateMethod call passes an empty first argument,
            // the JSON content type, the URL with its brace tokens, a return type fetched by name,
            // "GET", true, false, the shared Accept list and an empty last argument. GetParameter
            // then attaches the parameters whose technical names match those tokens, plus
            // Username, and SetGroupAssociation files the method under a group.
            _method = restProvider.GetMethodByName("Campaign email client usage");
            _method.UpdateMethod(string.Empty,
                "application/json",
                "https://api.createsend.com/api/v3.1/campaigns/{campaignid}/emailclientusage.json",
                restProvider.GetReturnTypeByName("Campaign email client usage"),
                "GET",
                true,
                false,
                "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
                string.Empty);
            // Campaign Id is attached because the URL has {campaignid}, the technical name given
            // to that parameter above.
            _method.GetParameter(restProvider.GetParameterByName("Campaign Id"));
            _method.GetParameter(restProvider.GetParameterByName("Username"));
            _method.SetGroupAssociation(restProvider.GetGroupByName("Campaigns"));

            _method = restProvider.GetMethodByName("Campaign recipients");
            _method.UpdateMethod(string.Empty,
                "application/json",
                "https://api.createsend.com/api/v3.1/campaigns/{campaignid}/recipients.json?page={pagenumber}&pagesize={pagesize}",
                restProvider.GetReturnTypeByName("Campaign recipients"),
                "GET",
                true,
                false,
                "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
                string.Empty);
            // The six paged campaign reports attach four query parameters before their path
            // parameter. Step and Take have the token names written as {pagenumber} and {pagesize}
            // in the URL. TotalPageRecords and NumberOfPages have the names of the paging fields
            // in the Results-based return types.
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.Step));
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.Take));
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.TotalPageRecords));
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.NumberOfPages));
            _method.GetParameter(restProvider.GetParameterByName("Campaign Id"));
            _method.GetParameter(restProvider.GetParameterByName("Username"));
            _method.SetGroupAssociation(restProvider.GetGroupByName("Campaigns"));
            // Bounces, opens, clicks, unsubscribes and spam complaints repeat the recipients
            // block. Only the URL segment and the return type change, and each return type name is
            // the same string as its method name.
            _method = restProvider.GetMethodByName("Campaign bounces");
            _method.UpdateMethod(string.Empty,
                "application/json",
                "https://api.createsend.com/api/v3.1/campaigns/{campaignid}/bounces.json?page={pagenumber}&pagesize={pagesize}",
                restProvider.GetReturnTypeByName("Campaign bounces"),
                "GET",
                true,
                false,
                "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
                string.Empty);
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.Step));
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.Take));
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.TotalPageRecords));
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.NumberOfPages));
            _method.GetParameter(restProvider.GetParameterByName("Campaign Id"));
            _method.GetParameter(restProvider.GetParameterByName("Username"));
            _method.SetGroupAssociation(restProvider.GetGroupByName("Campaigns"));
            _method = restProvider.GetMethodByName("Campaign opens");
            _method.UpdateMethod(string.Empty,
                "application/json",
                "https://api.createsend.com/api/v3.1/campaigns/{campaignid}/opens.json?page={pagenumber}&pagesize={pagesize}",
                restProvider.GetReturnTypeByName("Campaign opens"),
                "GET",
                true,
                false,
                "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
                string.Empty);
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.Step));
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.Take));
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.TotalPageRecords));
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.NumberOfPages));
            _method.GetParameter(restProvider.GetParameterByName("Campaign Id"));
            _method.GetParameter(restProvider.GetParameterByName("Username"));
            _method.SetGroupAssociation(restProvider.GetGroupByName("Campaigns"));
            _method = restProvider.GetMethodByName("Campaign clicks");
            _method.UpdateMethod(string.Empty,
                "application/json",
                "https://api.createsend.com/api/v3.1/campaigns/{campaignid}/clicks.json?page={pagenumber}&pagesize={pagesize}",
                restProvider.GetReturnTypeByName("Campaign clicks"),
                "GET",
                true,
                false,
                "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml", string.Empty);
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.Step));
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.Take));
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.TotalPageRecords));
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.NumberOfPages));
            _method.GetParameter(restProvider.GetParameterByName("Campaign Id"));
            _method.GetParameter(restProvider.GetParameterByName("Username"));
            _method.SetGroupAssociation(restProvider.GetGroupByName("Campaigns"));
            _method = restProvider.GetMethodByName("Campaign unsubscribes");
            _method.UpdateMethod(string.Empty,
                "application/json",
                "https://api.createsend.com/api/v3.1/campaigns/{campaignid}/unsubscribes.json?page={pagenumber}&pagesize={pagesize}",
                restProvider.GetReturnTypeByName("Campaign unsubscribes"),
                "GET",
                true,
                false,
                "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
                string.Empty);
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.Step));
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.Take));
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.TotalPageRecords));
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.NumberOfPages));
            _method.GetParameter(restProvider.GetParameterByName("Campaign Id"));
            _method.GetParameter(restProvider.GetParameterByName("Username"));
            _method.SetGroupAssociation(restProvider.GetGroupByName("Campaigns"));

            // Draft, scheduled and sent campaign lists use a client rather than a campaign. They
            // attach Client Id for {clientid} instead of Campaign Id, and none of them is paged.
            _method = restProvider.GetMethodByName("Get Draft Campaigns");
            _method.UpdateMethod(string.Empty,
                "application/json",
                "https://api.createsend.com/api/v3.1/clients/{clientid}/drafts.json",
                restProvider.GetReturnTypeByName("Draft Campaigns"),
                "GET",
                true,
                false,
                "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
                string.Empty);
            _method.GetParameter(restProvider.GetParameterByName("Client Id"));
            _method.GetParameter(restProvider.GetParameterByName("Username"));
            _method.SetGroupAssociation(restProvider.GetGroupByName("Campaigns"));
            _method = restProvider.GetMethodByName("Campaign spam complaints");
            _method.UpdateMethod(string.Empty,
                "application/json",
                "https://api.createsend.com/api/v3.1/campaigns/{campaignid}/spam.json?page={pagenumber}&pagesize={pagesize}",
                restProvider.GetReturnTypeByName("Campaign spam complaints"),
                "GET",
                true,
                false,
                "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
                string.Empty);
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.Step));
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.Take));
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.TotalPageRecords));
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.NumberOfPages));
            _method.GetParameter(restProvider.GetParameterByName("Campaign Id"));
            _method.GetParameter(restProvider.GetParameterByName("Username"));
            _method.SetGroupAssociation(restProvider.GetGroupByName("Campaigns"));
            // Lists and segments and the campaign summary are single-campaign reads. Their method
            // names have a Get prefix, while their return types, "Campaign Lists and Segments" and
            // "Campaign Summary", do not.
            _method = restProvider.GetMethodByName("Get Campaign Lists and Segments");
            _method.UpdateMethod(string.Empty,
                "application/json",
                "https://api.createsend.com/api/v3.1/campaigns/{campaignid}/listsandsegments.json",
                restProvider.GetReturnTypeByName("Campaign Lists and Segments"), "GET",
                true,
                false,
                "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
                string.Empty);
            _method.GetParameter(restProvider.GetParameterByName("Campaign Id"));
            _method.GetParameter(restProvider.GetParameterByName("Username"));
            _method.SetGroupAssociation(restProvider.GetGroupByName("Campaigns"));
            _method = restProvider.GetMethodByName("Get Campaign Summary");
            _method.UpdateMethod(string.Empty,
                "application/json",
                "https://api.createsend.com/api/v3.1/campaigns/{campaignid}/summary.json",
                restProvider.GetReturnTypeByName("Campaign Summary"),
                "GET",
                true,
                false,
                "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
                string.Empty);
            _method.GetParameter(restProvider.GetParameterByName("Campaign Id"));
            _method.GetParameter(restProvider.GetParameterByName("Username"));
            _method.SetGroupAssociation(restProvider.GetGroupByName("Campaigns"));
            // The method is looked up as "Get Schedules Campaigns", while its return type is
            // "Scheduled Campaigns". Each lookup must match its own stored string exactly.
            _method = restProvider.GetMethodByName("Get Schedules Campaigns");
            _method.UpdateMethod(string.Empty,
                "application/json",
                "https://api.createsend.com/api/v3.1/clients/{clientid}/scheduled.json",
                restProvider.GetReturnTypeByName("Scheduled Campaigns"),
                "GET",
                true,
                false,
                "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
                string.Empty);
            _method.GetParameter(restProvider.GetParameterByName("Client Id"));
            _method.GetParameter(restProvider.GetParameterByName("Username"));
            _method.SetGroupAssociation(restProvider.GetGroupByName("Campaigns"));
            _method = restProvider.GetMethodByName("Get Sent Campaigns");
            _method.UpdateMethod(string.Empty,
                "application/json",
                "https://api.createsend.com/api/v3.1/clients/{clientid}/campaigns.json",
                restProvider.GetReturnTypeByName("Sent Campaigns"),
                "GET",
                true,
                false,
                "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
                string.Empty);
            _method.GetParameter(restProvider.GetParameterByName("Client Id"));
            _method.GetParameter(restProvider.GetParameterByName("Username"));
            _method.SetGroupAssociation(restProvider.GetGroupByName("Campaigns"));

            // The Clients group starts here. Get Clients is the only GET method whose URL has no
            // brace token, so Username is the only parameter it attaches.
            _method = restProvider.GetMethodByName("Get Clients");
            _method.UpdateMethod(string.Empty,
                "application/json",
                "https://api.createsend.com/api/v3.1/clients.json",
                restProvider.GetReturnTypeByName("Clients"),
                "GET",
                true,
                false,
                "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
                string.Empty);
            _method.GetParameter(restProvider.GetParameterByName("Username"));
            _method.SetGroupAssociation(restProvider.GetGroupByName("Clients"));
            _method = restProvider.GetMethodByName("Get People");
            _method.UpdateMethod(string.Empty,
                "application/json",
                "https://api.createsend.com/api/v3.1/clients/{clientid}/people.json",
                restProvider.GetReturnTypeByName("People"),
                "GET",
                true,
                false,
                "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
                string.Empty);
            _method.GetParameter(restProvider.GetParameterByName("Client Id"));
            _method.GetParameter(restProvider.GetParameterByName("Username"));
            _method.SetGroupAssociation(restProvider.GetGroupByName("Clients"));
            // Get Person Details attaches Email before Client Id. Its URL has {clientid} in the
            // path and {email} in the query, and both must have a matching parameter.
            _method = restProvider.GetMethodByName("Get Person Details");
            _method.UpdateMethod(string.Empty,
                "application/json",
                "https://api.createsend.com/api/v3.1/clients/{clientid}/people.json?email={email}",
                restProvider.GetReturnTypeByName("Person Details"),
                "GET",
                true,
                false,
                "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
                string.Empty);
            _method.GetParameter(restProvider.GetParameterByName("Email"));
            _method.GetParameter(restProvider.GetParameterByName("Client Id"));
            _method.GetParameter(restProvider.GetParameterByName("Username"));
            _method.SetGroupAssociation(restProvider.GetGroupByName("Clients"));
            _method = restProvider.GetMethodByName("Get Primary Contact");
            _method.UpdateMethod(string.Empty,
                "application/json",
                "https://api.createsend.com/api/v3.1/clients/{clientid}/primarycontact.json",
                restProvider.GetReturnTypeByName("Primary Contact"),
                "GET",
                true,
                false,
                "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
                string.Empty);
            _method.GetParameter(restProvider.GetParameterByName("Client Id"));
            _method.GetParameter(restProvider.GetParameterByName("Username"));
            _method.SetGroupAssociation(restProvider.GetGroupByName("Clients"));
            // Get Client Details returns the Client tree set up earlier, with the BasicDetails and
            // BillingDetails leaves flagged.
            _method = restProvider.GetMethodByName("Get Client Details");
            _method.UpdateMethod(string.Empty,
                "application/json",
                "https://api.createsend.com/api/v3.1/clients/{clientid}.json",
                restProvider.GetReturnTypeByName("Client"),
                "GET",
                true,
                false,
                "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
                string.Empty);
            _method.GetParameter(restProvider.GetParameterByName("Client Id"));
            _method.GetParameter(restProvider.GetParameterByName("Username"));
            // Each GetFieldByName call fetches a method field named after one of the six
            // BasicDetails leaves of the Client return type. Every result goes into the shared
            // _methodField, which after the sixth call holds the PrimaryContactEmail field.
            _methodField = _method.GetFieldByName("ClientID");
            _methodField = _method.GetFieldByName("CompanyName");
            _methodField = _method.GetFieldByName("Country");
            _methodField = _method.GetFieldByName("TimeZone");
            _methodField = _method.GetFieldByName("PrimaryContactName");
            _methodField = _method.GetFieldByName("PrimaryContactEmail");
            _method.SetGroupAssociation(restProvider.GetGroupByName("Clients"));
            _method = restProvider.GetMethodByName("Get subscriber lists");
            _method.UpdateMethod(string.Empty,
                "application/json",
                "https://api.createsend.com/api/v3.1/clients/{clientid}/lists.json",
                restProvider.GetReturnTypeByName("Subscriber Lists"),
                "GET",
                true,
                false,
                "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
                string.Empty);
            _method.GetParameter(restProvider.GetParameterByName("Client Id"));
            _method.GetParameter(restProvider.GetParameterByName("Username"));
            _method.SetGroupAssociation(restProvider.GetGroupByName("Clients"));
            // This method attaches Client Id and Email, one for the {clientid} path segment and
            // one for the {email} query.
            _method = restProvider.GetMethodByName("Get subscriber lists for an email address");
            _method.UpdateMethod(string.Empty,
                "application/json",
                "https://api.createsend.com/api/v3.1/clients/{clientid}/listsforemail.json?email={email}",
                restProvider.GetReturnTypeByName("Subscriber Lists for an email address"),
                "GET",
                true,
                false,
                "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
                string.Empty);
            _method.GetParameter(restProvider.GetParameterByName("Client Id"));
            _method.GetParameter(restProvider.GetParameterByName("Email"));
            _method.GetParameter(restProvider.GetParameterByName("Username"));
            _method.SetGroupAssociation(restProvider.GetGroupByName("Clients"));
            _method = restProvider.GetMethodByName("Get client's suppression list");
            _method.UpdateMethod(string.Empty,
                "application/json",
                "https://api.createsend.com/api/v3.1/clients/{clientid}/suppressionlist.json",
                restProvider.GetReturnTypeByName("client suppression list"),
                "GET",
                true,
                false,
                "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
                string.Empty);
            _method.GetParameter(restProvider.GetParameterByName("Client Id"));
            _method.GetParameter(restProvider.GetParameterByName("Username"));
            _method.SetGroupAssociation(restProvider.GetGroupByName("Clients"));

            // The Lists group starts here. Every URL in this group begins with a {listid} path
            // segment, so each method attaches List Id.
            _method = restProvider.GetMethodByName("Get list details");
            _method.UpdateMethod(string.Empty,
                "application/json",
                "https://api.createsend.com/api/v3.1/lists/{listid}.json",
                restProvider.GetReturnTypeByName("List details"),
                "GET",
                true,
                false,
                "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
                string.Empty);
            _method.GetParameter(restProvider.GetParameterByName("List Id"));
            _method.GetParameter(restProvider.GetParameterByName("Username"));
            _method.SetGroupAssociation(restProvider.GetGroupByName("Lists"));
            _method = restProvider.GetMethodByName("Get list stats");
            _method.UpdateMethod(string.Empty,
                "application/json",
                "https://api.createsend.com/api/v3.1/lists/{listid}/stats.json",
                restProvider.GetReturnTypeByName("List stats"),
                "GET",
                true,
                false,
                "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
                string.Empty);
            _method.GetParameter(restProvider.GetParameterByName("List Id"));
            _method.GetParameter(restProvider.GetParameterByName("Username"));
            _method.SetGroupAssociation(restProvider.GetGroupByName("Lists"));
            _method = restProvider.GetMethodByName("Get list segments");
            _method.UpdateMethod(string.Empty,
                "application/json",
                "https://api.createsend.com/api/v3.1/lists/{listid}/segments.json",
                restProvider.GetReturnTypeByName("List segments"),
                "GET",
                true,
                false,
                "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
                string.Empty);
            _method.GetParameter(restProvider.GetParameterByName("List Id"));
            _method.GetParameter(restProvider.GetParameterByName("Username"));
            _method.SetGroupAssociation(restProvider.GetGroupByName("Lists"));
            // The active, unconfirmed, unsubscribed, bounced and deleted subscriber methods differ
            // only in the last URL segment. All five are paged and all share the Subscribers
            // return type, so a field change there reaches every one of them.
            _method = restProvider.GetMethodByName("Get Active Subscribers");
            _method.UpdateMethod(string.Empty,
                "application/json",
                "https://api.createsend.com/api/v3.1/lists/{listid}/active.json?page={pagenumber}&pagesize={pagesize}",
                restProvider.GetReturnTypeByName("Subscribers"),
                "GET",
                true,
                false,
                "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
                string.Empty);
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.Step));
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.Take));
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.TotalPageRecords));
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.NumberOfPages));
            _method.GetParameter(restProvider.GetParameterByName("List Id"));
            _method.GetParameter(restProvider.GetParameterByName("Username"));
            _method.SetGroupAssociation(restProvider.GetGroupByName("Lists"));
            _method = restProvider.GetMethodByName("Get Unconfirmed subscribers");
            _method.UpdateMethod(string.Empty,
                "application/json",
                "https://api.createsend.com/api/v3.1/lists/{listid}/unconfirmed.json?page={pagenumber}&pagesize={pagesize}",
                restProvider.GetReturnTypeByName("Subscribers"), "GET",
                true,
                false,
                "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
                string.Empty);
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.Step));
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.Take));
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.TotalPageRecords));
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.NumberOfPages));
            _method.GetParameter(restProvider.GetParameterByName("List Id"));
            _method.GetParameter(restProvider.GetParameterByName("Username"));
            _method.SetGroupAssociation(restProvider.GetGroupByName("Lists"));
            _method = restProvider.GetMethodByName("Get Unsubscribed subscribers");
            _method.UpdateMethod(string.Empty,
                "application/json",
                "https://api.createsend.com/api/v3.1/lists/{listid}/unsubscribed.json?page={pagenumber}&pagesize={pagesize}",
                restProvider.GetReturnTypeByName("Subscribers"),
                "GET",
                true,
                false,
                "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
                string.Empty);
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.Step));
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.Take));
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.TotalPageRecords));
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.NumberOfPages));
            _method.GetParameter(restProvider.GetParameterByName("List Id"));
            _method.GetParameter(restProvider.GetParameterByName("Username"));
            _method.SetGroupAssociation(restProvider.GetGroupByName("Lists"));
            _method = restProvider.GetMethodByName("Get Bounced subscribers");
            _method.UpdateMethod(string.Empty,
                "application/json",
                "https://api.createsend.com/api/v3.1/lists/{listid}/bounced.json?page={pagenumber}&pagesize={pagesize}",
                restProvider.GetReturnTypeByName("Subscribers"),
                "GET",
                true,
                false,
                "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
                string.Empty);
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.Step));
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.Take));
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.TotalPageRecords));
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.NumberOfPages));
            _method.GetParameter(restProvider.GetParameterByName("List Id"));
            _method.GetParameter(restProvider.GetParameterByName("Username"));
            _method.SetGroupAssociation(restProvider.GetGroupByName("Lists"));
            _method = restProvider.GetMethodByName("Get Deleted subscribers");
            _method.UpdateMethod(string.Empty,
                "application/json",
                "https://api.createsend.com/api/v3.1/lists/{listid}/deleted.json?page={pagenumber}&pagesize={pagesize}",
                restProvider.GetReturnTypeByName("Subscribers"),
                "GET",
                true,
                false,
                "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
                string.Empty);
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.Step));
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.Take));
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.TotalPageRecords));
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.NumberOfPages));
            _method.GetParameter(restProvider.GetParameterByName("List Id"));
            _method.GetParameter(restProvider.GetParameterByName("Username"));
            _method.SetGroupAssociation(restProvider.GetGroupByName("Lists"));
            // List Webhooks is not paged. It returns the Webhooks tree, whose Events list is the
            // only grouped node.
            _method = restProvider.GetMethodByName("List Webhooks");
            _method.UpdateMethod(string.Empty,
                "application/json",
                "https://api.createsend.com/api/v3.1/lists/{listid}/webhooks.json",
                restProvider.GetReturnTypeByName("Webhooks"),
                "GET",
                true,
                false,
                "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
                string.Empty);
            _method.GetParameter(restProvider.GetParameterByName("List Id"));
            _method.GetParameter(restProvider.GetParameterByName("Username"));
            _method.SetGroupAssociation(restProvider.GetGroupByName("Lists"));

            // The Segments group starts here. Both methods attach Segment Id for {segmentid}; the
            // second one is also paged and returns Active Subscribers.
            _method = restProvider.GetMethodByName("Getting a segment's details");
            _method.UpdateMethod(string.Empty,
                "application/json",
                "https://api.createsend.com/api/v3.1/segments/{segmentid}.json",
                restProvider.GetReturnTypeByName("Segment details"),
                "GET",
                true,
                false,
                "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
                string.Empty);
            _method.GetParameter(restProvider.GetParameterByName("Segment Id"));
            _method.GetParameter(restProvider.GetParameterByName("Username"));
            _method.SetGroupAssociation(restProvider.GetGroupByName("Segments"));
            _method = restProvider.GetMethodByName("Getting active subscribers");
            _method.UpdateMethod(string.Empty,
                "application/json",
                "https://api.createsend.com/api/v3.1/segments/{segmentid}/active.json?page={pagenumber}&pagesize={pagesize}",
                restProvider.GetReturnTypeByName("Active Subscribers"),
                "GET",
                true,
                false,
                "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
                string.Empty);
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.Step));
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.Take));
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.TotalPageRecords));
            _method.GetParameter(restProvider.GetQueryParameterByName(RestQueryParameter.QueryName.NumberOfPages));
            _method.GetParameter(restProvider.GetParameterByName("Segment Id"));
            _method.GetParameter(restProvider.GetParameterByName("Username"));
            _method.SetGroupAssociation(restProvider.GetGroupByName("Segments"));

            // The Subscribers group starts here. The URL puts {listid} in the path and {email} in
            // the query, so both List Id and Email are attached. This method name is looked up
            // with a typographic apostrophe, while the history method below uses a plain one, and
            // each must match its stored name exactly.
            _method = restProvider.GetMethodByName("Getting a subscribers’ details");
            _method.UpdateMethod(string.Empty,
                "application/json",
                "https://api.createsend.com/api/v3.1/subscribers/{listid}.json?email={email}",
                restProvider.GetReturnTypeByName("subscriber"),
                "GET",
                true,
                false,
                "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
                string.Empty);
            _method.GetParameter(restProvider.GetParameterByName("List Id"));
            _method.GetParameter(restProvider.GetParameterByName("Email"));
            _method.GetParameter(restProvider.GetParameterByName("Username"));
            _method.SetGroupAssociation(restProvider.GetGroupByName("Subscribers"));
            _method = restProvider.GetMethodByName("Getting a subscriber's history");
            _method.UpdateMethod(string.Empty,
                "application/json",
                "https://api.createsend.com/api/v3.1/subscribers/{listid}/history.json?email={email}",
                restProvider.GetReturnTypeByName("Subscriber History"),
                "GET",
                true,
                false,
                "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
                string.Empty);
            _method.GetParameter(restProvider.GetParameterByName("List Id"));
            _method.GetParameter(restProvider.GetParameterByName("Email"));
            _method.GetParameter(restProvider.GetParameterByName("Username"));
            _method.SetGroupAssociation(restProvider.GetGroupByName("Subscribers"));

            // The Templates group has one method. Template Id's technical name, templateid, is the
            // single token in its URL.
            _method = restProvider.GetMethodByName("Getting a template");
            _method.UpdateMethod(string.Empty,
                "application/json",
                "https://api.createsend.com/api/v3.1/templates/{templateid}.json",
                restProvider.GetReturnTypeByName("Template"),
                "GET",
                true,
                false,
                "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
                string.Empty);
            _method.GetParameter(restProvider.GetParameterByName("Template Id"));
            _method.GetParameter(restProvider.GetParameterByName("Username"));
            _method.SetGroupAssociation(restProvider.GetGroupByName("Templates"));

            // The Transactional group starts here. The list URL has two query tokens, {status} and
            // {clientid}, so Client Id and Status are attached together.
            _method = restProvider.GetMethodByName("Get Smart Transactional Emails");
            _method.UpdateMethod(string.Empty,
                "application/json",
                "https://api.createsend.com/api/v3.1/transactional/smartEmail?status={status}&clientID={clientid}",
                restProvider.GetReturnTypeByName("Smart Email List"),
                "GET",
                true,
                false,
                "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
                string.Empty);
            _method.GetParameter(restProvider.GetParameterByName("Client Id"));
            _method.GetParameter(restProvider.GetParameterByName("Status"));
            _method.GetParameter(restProvider.GetParameterByName("Username"));
            _method.SetGroupAssociation(restProvider.GetGroupByName("Transactional"));

            // The details method needs only Smart Email Id, whose technical name smartEmailID has
            // the same capitals as the URL token.
            _method = restProvider.GetMethodByName("Get Smart Email Details");
            _method.UpdateMethod(string.Empty,
                "application/json",
                "https://api.createsend.com/api/v3.1/transactional/smartEmail/{smartEmailID}",
                restProvider.GetReturnTypeByName("Smart Email Details"),
                "GET",
                true,
                false,
                "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml",
                string.Empty);
            _method.GetParameter(restProvider.GetParameterByName("Smart Email Id"));
            _method.GetParameter(restProvider.GetParameterByName("Username"));
            _method.SetGroupAssociation(restProvider.GetGroupByName("Transactional"));

            // The POST methods reverse the GET order. Parameters and body fields are set first and
            // UpdateMethod comes after them, because its first argument is built by GetJsonString
            // from _method at the moment of the call. A field changed after UpdateMethod would not
            // be in the string passed to it.
            _method = restProvider.GetMethodByName("Create Client");
            _method.GetParameter(restProvider.GetParameterByName("Username"));
            _method.GetParameter(restProvider.GetParameterByName("Company Name"));
            _method.GetParameter(restProvider.GetParameterByName("Country"));
            // This UpdateField overload takes a body name, a flag, a number and a default. The
            // display names "Company Name" and "Time Zone" map to body names without the space.
            // Company Name and Country pass true with the numbers 2 and 3; Time Zone passes false
            // with 4.
            _method.GetFieldByName("Company Name").UpdateField("CompanyName", true, 2, "");
            _method.GetFieldByName("Country").UpdateField("Country", true, 3, "");
            _method.GetFieldByName("Time Zone").UpdateField("TimeZone", false, 4, "");
            // Unlike the GET methods, the POST methods pass false then true as the two flags after
            // the verb, an Accept list of only application/json, and "Entity Entry Definition" as
            // the last argument, which is the name of the definition set up near the top.
            _method.UpdateMethod(_method.GetJsonString(_method),
                "application/json", "https://api.createsend.com/api/v3.1/clients.json",
                restProvider.GetReturnTypeByName("Client List"), "POST",
                false,
                true,
                "application/json",
                "Entity Entry Definition");
            // All four POST methods are filed under the group name "Entries".
            _method.SetGroupAssociation(restProvider.GetGroupByName("Entries"));
            _method = restProvider.GetMethodByName("Create Campaign");
            _method.GetParameter(restProvider.GetParameterByName("Client Id"));
            _method.GetParameter(restProvider.GetParameterByName("Username"));
            // Each of Create Campaign's body fields is looked up under the same name it passes as
            // its UpdateField first argument. The numbers run 0, 0, 1, 2, 3 and 4 in call order.
            _method.GetFieldByName("Name").UpdateField("Name", true, 0, "");
            _method.GetFieldByName("Subject").UpdateField("Subject", true, 0, "");
            _method.GetFieldByName("FromName").UpdateField("FromName", true, 1, "");
            _method.GetFieldByName("FromEmail").UpdateField("FromEmail", true, 2, "");
            _method.GetFieldByName("ReplyTo").UpdateField("ReplyTo", true, 3, "");
            _method.GetFieldByName("HtmlUrl").UpdateField("HtmlUrl", true, 4, "");
            // ListIDs and SegmentIDs use a second overload that takes a JObjectType in place of
            // the flag, number and default; both are given jarray.
            _method.GetFieldByName("ListIDs").UpdateField("ListIDs", JObjectType.jarray);
            _method.GetFieldByName("SegmentIDs").UpdateField("SegmentIDs", JObjectType.jarray);
            // The URL has {clientid}, which is why Client Id is attached above.
            _method.UpdateMethod(_method.GetJsonString(_method),
                "application/json", "https://api.createsend.com/api/v3.1/campaigns/{clientid}.json",
                restProvider.GetReturnTypeByName("Campaign"), "POST",
                false,
                true,
                "application/json",
                "Entity Entry Definition");
            _method.SetGroupAssociation(restProvider.GetGroupByName("Entries"));

            _method = restProvider.GetMethodByName("Create Segment");
            _method.GetParameter(restProvider.GetParameterByName("Username"));
            _method.GetParameter(restProvider.GetParameterByName("List Id"));

            // Create Segment uses a third overload: a name, a JObjectType, three numbers and a
            // flag. The first number runs 1 to 5 in call order. The second number is 0 for Title
            // and RuleGroups, 2 for Rules (RuleGroups' first number) and 3 for RuleType and Clause
            // (Rules' first number), following the RuleGroups, Rules, RuleType and Clause nesting
            // of the Segment details return type. The third number runs 0 to 4, and only Title
            // passes true.
            _method.GetFieldByName("Title").UpdateField("Title", JObjectType.jproperty, 1, 0, 0, true);
            _method.GetFieldByName("RuleGroups").UpdateField("RuleGroups", JObjectType.jobjectArray, 2, 0, 1, false);
            _method.GetFieldByName("Rules").UpdateField("Rules", JObjectType.jobjectArray, 3, 2, 2, false);
            _method.GetFieldByName("RuleType").UpdateField("RuleType", JObjectType.jproperty, 4, 3, 3, false);
            _method.GetFieldByName("Clause").UpdateField("Clause", JObjectType.jproperty, 5, 3, 4, false);
            // GetJsonString runs here, after all five field updates above, so the string passed as
            // the first argument is built once those updates are in place.
            _method.UpdateMethod(_method.GetJsonString(_method),
                "application/json", "https://api.createsend.com/api/v3.1/segments/{listid}.json",
                restProvider.GetReturnTypeByName("Segment"), "POST",
                false,
                true,
                "application/json",
                "Entity Entry Definition");
            _method.SetGroupAssociation(restProvider.GetGroupByName("Entries"));
            // Create List attaches Client Id for the {clientid} token in its URL.
            _method = restProvider.GetMethodByName("Create List");
            _method.GetParameter(restProvider.GetParameterByName("Username"));
            _method.GetParameter(restProvider.GetParameterByName("Client Id"));
            _method.GetFieldByName("Title").UpdateField("Title", true, 1, "");
            _method.GetFieldByName("UnsubscribePage").UpdateField("UnsubscribePage", true, 2, "");
            // UnsubscribeSetting and ConfirmedOptIn are the only fields here with a non-empty
            // default: "AllClientLists" and the text "false". In this overload the default is
            // always passed as a string.
            _method.GetFieldByName("UnsubscribeSetting").UpdateField("UnsubscribeSetting", true, 3, "AllClientLists");
            _method.GetFieldByName("ConfirmedOptIn").UpdateField("ConfirmedOptIn", true, 4, "false");
            _method.GetFieldByName("ConfirmationSuccessPage").UpdateField("ConfirmationSuccessPage", true, 5, "");
            _method.UpdateMethod(_method.GetJsonString(_method),
                "application/json", "https://api.createsend.com/api/v3.1/lists/{clientid}.json",
                restProvider.GetReturnTypeByName("List"), "POST",
                false,
                true,
                "application/json",
                "Entity Entry Definition");
            _method.SetGroupAssociation(restProvider.GetGroupByName("Entries"));

            // Save runs once, after every block above. Any exception in an earlier call leaves it
            // unreached.
            restProvider.Save();
        }
    }
}
