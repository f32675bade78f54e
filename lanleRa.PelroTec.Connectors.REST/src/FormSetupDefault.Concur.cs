/*
 * Fills one REST provider model with a ready-made preset: default paging and sort query
 * parameters, named request parameters mapped to their wire names, per-status handling on a shared
 * entry definition, the JSON field trees that responses are read into, and the read, create and
 * update calls that join these together. Every object is fetched from the model by its display
 * name and edited in place. Return types are configured before the methods that fetch them again
 * by name, and body fields are set before each body string is built. The class-level fields
 * _definition, _returnType, _returnField to _returnField4, _method and _methodField act as
 * reusable cursors. The model is saved once, at the very end.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.RemoteLoader;

namespace lanleRa.PelroTec.Connectors.REST
{
    public partial class FormSetupDefault : PelroTecXtraForm
    {
        #region [Methods-Privates]

        /// <summary>
        /// Runs from top to bottom with no branches and no return value. Save is the final
        /// statement, so an exception thrown by any lookup or update above stops the method before
        /// Save is called.
        /// </summary>
        private void CreateConcurSetup()
        {
            // All later lookups go through this single model object, so every parameter,
            // definition, return type and method configured below belongs to the same provider.
            var model = GetProvider("Concur");

            var listsParentGroup = model.GetGroupByName("Lists");

            var createParentGroup = model.GetGroupByName("Create");

            var updateParentGroup = model.GetGroupByName("Update");

            var deleteParentGroup = model.GetGroupByName("Delete");

            // Paging defaults: a request asks for 25 records starting at offset 0, sent under the
            // names limit and offset. Both pass true as the third argument, while the two sort
            // entries below pass false.
            model.GetQueryParameterByName(RestQueryParameter.QueryName.Limit).UpdateParameter("25", "limit", true);

            model.GetQueryParameterByName(RestQueryParameter.QueryName.Offset).UpdateParameter("0", "offset", true);

            // Sorting defaults to ascending under the name sortDirection. sortBy starts as an
            // empty string, so no sort column is preset and a user has to supply one.
            model.GetQueryParameterByName(RestQueryParameter.QueryName.Direction).UpdateParameter("ascending", "sortDirection", false);

            model.GetQueryParameterByName(RestQueryParameter.QueryName.Order).UpdateParameter("", "sortBy", false);

            // Authorization is the only request parameter here with true as its third argument;
            // every parameter after it passes false, false. Every method configured below attaches
            // Authorization.
            model.GetParameterByName("Authorization").UpdateParameter(false, "", true, false, "Authorization");

            // Each call pairs a display name with the name given as the last argument. Later code
            // attaches parameters to methods through GetParameterByName with the display name. The
            // last name keeps the words but drops the spaces or turns them into underscores. For
            // example, "Last Name" becomes lastName and "HotelDetail CheckinDateTime" becomes
            // HotelDetail_CheckinDateTime.
            model.GetParameterByName("Action").UpdateParameter(false, "", false, false, "Action");

            model.GetParameterByName("Amount").UpdateParameter(false, "", false, false, "Amount");

            model.GetParameterByName("Content").UpdateParameter(false, "", false, false, "content");

            model.GetParameterByName("Currency Code").UpdateParameter(false, "", false, false, "CurrencyCode");

            // Two-part display names map with an underscore between the parts, so "CustomField
            // Name" becomes CustomField_Name. LineItem, Location, Merchant, PaymentCard and
            // RideDetail follow the same pattern further down.
            model.GetParameterByName("CustomField Name").UpdateParameter(false, "", false, false, "CustomField_Name");

            model.GetParameterByName("CustomField Value").UpdateParameter(false, "", false, false, "CustomField_Value");

            model.GetParameterByName("Display Code First").UpdateParameter(false, "", false, false, "DisplayCodeFirst");

            model.GetParameterByName("Form of Payment Code").UpdateParameter(false, "", false, false, "FormofPaymentCode");

            model.GetParameterByName("HotelDetail AverageDailyRoomRate").UpdateParameter(false, "", false, false, "HotelDetail_AverageDailyRoomRate");

            model.GetParameterByName("HotelDetail CheckinDateTime").UpdateParameter(false, "", false, false, "HotelDetail_CheckinDateTime");

            model.GetParameterByName("HotelDetail CheckoutDateTime").UpdateParameter(false, "", false, false, "HotelDetail_CheckoutDateTime");

            // "Invoice Amount" and "Invoice ID" map to InvoiceAmount and InvoiceID. Only "Invoice
            // ID" is attached to a method below: the read and update of a digital tax invoice by
            // ID.
            model.GetParameterByName("Invoice Amount").UpdateParameter(false, "", false, false, "InvoiceAmount");

            model.GetParameterByName("Invoice ID").UpdateParameter(false, "", false, false, "InvoiceID");

            model.GetParameterByName("Is Vendor List").UpdateParameter(false, "", false, false, "IsVendorList");

            model.GetParameterByName("Last Name").UpdateParameter(false, "", false, false, "lastName");

            // From Action to Vendor Remit To Identifier the calls run in alphabetical order of
            // display name. That is why Level10 Code sits directly after Level1 Code. Moving a
            // call does not change any of its arguments.
            model.GetParameterByName("Level1 Code").UpdateParameter(false, "", false, false, "Level1Code");

            model.GetParameterByName("Level10 Code").UpdateParameter(false, "", false, false, "Level10Code");

            model.GetParameterByName("Level2 Code").UpdateParameter(false, "", false, false, "Level2Code");

            model.GetParameterByName("Level3 Code").UpdateParameter(false, "", false, false, "Level3Code");

            model.GetParameterByName("Level4 Code").UpdateParameter(false, "", false, false, "Level4Code");

            model.GetParameterByName("Level5 Code").UpdateParameter(false, "", false, false, "Level5Code");

            model.GetParameterByName("Level6 Code").UpdateParameter(false, "", false, false, "Level6Code");

            model.GetParameterByName("Level7 Code").UpdateParameter(false, "", false, false, "Level7Code");

            model.GetParameterByName("Level8 Code").UpdateParameter(false, "", false, false, "Level8Code");

            model.GetParameterByName("Level9 Code").UpdateParameter(false, "", false, false, "Level9Code");

            model.GetParameterByName("LineItem Amount").UpdateParameter(false, "", false, false, "LineItem_Amount");

            model.GetParameterByName("LineItem Description").UpdateParameter(false, "", false, false, "LineItem_Description");

            model.GetParameterByName("LineItem SequenceNumber").UpdateParameter(false, "", false, false, "LineItem_SequenceNumber");

            // "List ID" maps to listId, while "List Item ID" maps to the bare name id. The by-ID
            // list and list-item URLs further down end in an {id} placeholder.
            model.GetParameterByName("List ID").UpdateParameter(false, "", false, false, "listId");

            model.GetParameterByName("List Item ID").UpdateParameter(false, "", false, false, "id");

            model.GetParameterByName("Location CountryCode").UpdateParameter(false, "", false, false, "Location_CountryCode");

            model.GetParameterByName("Matching Fact Type").UpdateParameter(false, "", false, false, "MatchingFact_Type");

            model.GetParameterByName("Matching Fact Value").UpdateParameter(false, "", false, false, "MatchingFact_Value");

            // "Matching Fact" maps to MatchingFact, and its Type and Value companions map to
            // MatchingFact_Type and MatchingFact_Value. This follows the same underscore rule as
            // the other two-part names.
            model.GetParameterByName("Matching Fact").UpdateParameter(false, "", false, false, "MatchingFact");

            model.GetParameterByName("Merchant Location").UpdateParameter(false, "", false, false, "Merchant_Location");

            model.GetParameterByName("Merchant Name").UpdateParameter(false, "", false, false, "Merchant_Name");

            model.GetParameterByName("Merchant").UpdateParameter(false, "", false, false, "Merchant");

            model.GetParameterByName("Name").UpdateParameter(false, "", false, false, "Name");

            // "Opportunity ID" and "Payment Request ID" map to OpportunityID and PaymentRequestID.
            // Of these, only "Payment Request ID" is attached below, to the payment-request read
            // by ID.
            model.GetParameterByName("Opportunity ID").UpdateParameter(false, "", false, false, "OpportunityID");

            model.GetParameterByName("Payment Request ID").UpdateParameter(false, "", false, false, "PaymentRequestID");

            model.GetParameterByName("PaymentCard MaskedNumber").UpdateParameter(false, "", false, false, "PaymentCard_MaskedNumber");

            model.GetParameterByName("PaymentCard Type").UpdateParameter(false, "", false, false, "PaymentCard_Type");

            model.GetParameterByName("Percentage").UpdateParameter(false, "", false, false, "Percentage");

            model.GetParameterByName("Primary Email").UpdateParameter(false, "", false, false, "primaryEmail");

            model.GetParameterByName("Request ID").UpdateParameter(false, "", false, false, "RequestID");

            model.GetParameterByName("RideDetail EndDateTime").UpdateParameter(false, "", false, false, "RideDetail_EndDateTime");

            model.GetParameterByName("RideDetail StartDateTime").UpdateParameter(false, "", false, false, "RideDetail_StartDateTime");

            model.GetParameterByName("Search Criteria Code").UpdateParameter(false, "", false, false, "SearchCriteriaCode");

            model.GetParameterByName("Transaction DateTime").UpdateParameter(false, "", false, false, "TransactionDateTime");

            // "User" maps to the lowercase name user, in the same camel-case style as lastName,
            // primaryEmail and listId. Most of the other names keep their leading capital.
            model.GetParameterByName("User").UpdateParameter(false, "", false, false, "user");

            model.GetParameterByName("Vendor Remit To Identifier").UpdateParameter(false, "", false, false, "VendorRemitToIdentifier");

            // These last four entries come after the alphabetical block. Their names are camel
            // case: tripId, opportunityType, fromUtc and toUtc.
            model.GetParameterByName("Trip ID").UpdateParameter(false, "", false, false, "tripId");

            model.GetParameterByName("Opportunity Type").UpdateParameter(false, "", false, false, "opportunityType");

            model.GetParameterByName("From UTC").UpdateParameter(false, "", false, false, "fromUtc");

            model.GetParameterByName("To UTC").UpdateParameter(false, "", false, false, "toUtc");

            // After this method, _definition still points at the entry definition. Its message
            // template carries a {0} slot, and the 404, 403 and 401 messages below use the same
            // slot.
            _definition = model.GetDefinitionByName("Entity Entry Definition");

            _definition.UpdateDefinition("Rest action failed : {0}");

            // The clear call comes before the eight SetRestDefinitionItem calls, one for each HTTP
            // status. Keep new status entries after it.
            _definition.ClearRestDefinitionItems();

            // Each call names one status. The third argument is true for 200, 409, 400, 500 and
            // 503, and false for 404, 403 and 401. Only 404, 403, 401 and 409 carry a message. The
            // three false entries keep the {0} slot, while the 409 text has none. The final
            // argument is always empty.
            _definition.SetRestDefinitionItem(true, HttpStatusCode.OK, true, string.Empty, string.Empty);

            _definition.SetRestDefinitionItem(true, HttpStatusCode.NotFound, false, "Could not find specified record : {0}", string.Empty);

            _definition.SetRestDefinitionItem(true, HttpStatusCode.Forbidden, false, "Could not delete this record: {0}", string.Empty);

            _definition.SetRestDefinitionItem(true, HttpStatusCode.Unauthorized, false, "Could not access specified record: {0}", string.Empty);

            _definition.SetRestDefinitionItem(true, HttpStatusCode.Conflict, true, "A job for the specified definition is already queued or running", string.Empty);

            _definition.SetRestDefinitionItem(true, HttpStatusCode.BadRequest, true, string.Empty, string.Empty);

            _definition.SetRestDefinitionItem(true, HttpStatusCode.InternalServerError, true, string.Empty, string.Empty);

            _definition.SetRestDefinitionItem(true, HttpStatusCode.ServiceUnavailable, true, string.Empty, string.Empty);

            #region [Return Types]

            // Each return-type block fetches a type by name, sets JSON format and marks fields
            // with UpdateField(true). The list types share one shape: an Items field switched to
            // List grouping, child fields found under Items through its FieldNo, and a NextPage
            // field at the top level.
            _returnType = model.GetReturnTypeByName("Digital Tax Invoice List");

            _returnType.UpdateReturnType(ReturnFormat.json);

            // Items is marked with UpdateField(true) and then looked up again by the same name
            // into _returnField1 to receive the List grouping. The parent lookups below need
            // _returnField1 to hold this field.
            _returnType.GetFieldByName("Items").UpdateField(true);

            _returnField1 = _returnType.GetFieldByName("Items");

            _returnField1.UpdateField(false, RestReturnTypeGrouping.List);

            // GetFieldByNameByParent takes the parent's FieldNo, so it picks the child under
            // Items. This matters because names such as ID, URI and Name occur at more than one
            // level across these types.
            _returnType.GetFieldByNameByParent("ConcurReceiptID", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("ID", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("URI", _returnField1.FieldNo).UpdateField(true);

            // NextPage is looked up without a parent, which makes it the top-level sibling of
            // Items rather than one of its children.
            _returnType.GetFieldByName("NextPage").UpdateField(true);

            // _returnType and _returnField1 are overwritten here for the next type. The methods
            // section does not rely on these cursors; it fetches each type again with
            // GetReturnTypeByName.
            _returnType = model.GetReturnTypeByName("List Item List");

            _returnType.UpdateReturnType(ReturnFormat.json);

            _returnType.GetFieldByName("Items").UpdateField(true);

            _returnField1 = _returnType.GetFieldByName("Items");

            _returnField1.UpdateField(false, RestReturnTypeGrouping.List);

            // List Item List marks fifteen children under Items: ID, all ten level codes, ListID,
            // Name, ParentID and URI. As with the parameters, Level10Code sorts directly after
            // Level1Code.
            _returnType.GetFieldByNameByParent("ID", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Level10Code", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Level1Code", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Level2Code", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Level3Code", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Level4Code", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Level5Code", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Level6Code", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Level7Code", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Level8Code", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Level9Code", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("ListID", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Name", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("ParentID", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("URI", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByName("NextPage").UpdateField(true);

            // Opportunity List uses the same Items-plus-NextPage shape. Its children are start and
            // end city codes, local dates and postal codes, plus ID, IsActive, TripId, Type and
            // URI.
            _returnType = model.GetReturnTypeByName("Opportunity List");

            _returnType.UpdateReturnType(ReturnFormat.json);

            _returnType.GetFieldByName("Items").UpdateField(true);

            _returnField1 = _returnType.GetFieldByName("Items");

            _returnField1.UpdateField(false, RestReturnTypeGrouping.List);

            _returnType.GetFieldByNameByParent("EndCityCode", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("EndDateLocal", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("EndPostalCode", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("ID", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("IsActive", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("StartCityCode", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("StartDateLocal", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("StartPostalCode", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("TripId", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Type", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("URI", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByName("NextPage").UpdateField(true);

            // Payment Request List describes a single payment request. Its fields sit at the top
            // level with no Items wrapper and no NextPage. The only List groupings are LineItems
            // and the Allocations inside each line item.
            _returnType = model.GetReturnTypeByName("Payment Request List");

            _returnType.UpdateReturnType(ReturnFormat.json);

            _returnType.GetFieldByName("AmountWithoutVat").UpdateField(true);

            _returnType.GetFieldByName("ApprovalStatus").UpdateField(true);

            _returnType.GetFieldByName("ApprovedByDelegate").UpdateField(true);

            _returnType.GetFieldByName("AssignedByUsername").UpdateField(true);

            _returnType.GetFieldByName("AssignedDate").UpdateField(true);

            _returnType.GetFieldByName("BuyerCostCenter").UpdateField(true);

            _returnType.GetFieldByName("CalculatedAmount").UpdateField(true);

            _returnType.GetFieldByName("CheckNumber").UpdateField(true);

            _returnType.GetFieldByName("CompanyBillToAddress").UpdateField(true);

            // CompanyBillToAddress is kept in _returnField1 but, unlike Items, is not switched to
            // List grouping. Its eight address children are looked up under its FieldNo.
            _returnField1 = _returnType.GetFieldByName("CompanyBillToAddress");

            _returnType.GetFieldByNameByParent("Address1", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Address2", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Address3", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("City", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("CountryCode", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Name", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("PostalCode", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("State", _returnField1.FieldNo).UpdateField(true);

            // CompanyShipToAddress is marked at the top level, but none of its children are looked
            // up or marked.
            _returnType.GetFieldByName("CompanyShipToAddress").UpdateField(true);

            _returnType.GetFieldByName("CountryCode").UpdateField(true);

            _returnType.GetFieldByName("CreatedByUsername").UpdateField(true);

            _returnType.GetFieldByName("CurrencyCode").UpdateField(true);

            // Custom1 to Custom24 are top-level fields of the payment request. Line items and
            // allocations below have their own Custom1 to Custom20, which is why those are always
            // looked up by parent.
            _returnType.GetFieldByName("Custom1").UpdateField(true);

            _returnType.GetFieldByName("Custom2").UpdateField(true);

            _returnType.GetFieldByName("Custom3").UpdateField(true);

            _returnType.GetFieldByName("Custom4").UpdateField(true);

            _returnType.GetFieldByName("Custom5").UpdateField(true);

            _returnType.GetFieldByName("Custom6").UpdateField(true);

            _returnType.GetFieldByName("Custom7").UpdateField(true);

            _returnType.GetFieldByName("Custom8").UpdateField(true);

            _returnType.GetFieldByName("Custom9").UpdateField(true);

            _returnType.GetFieldByName("Custom10").UpdateField(true);

            _returnType.GetFieldByName("Custom11").UpdateField(true);

            _returnType.GetFieldByName("Custom12").UpdateField(true);

            _returnType.GetFieldByName("Custom13").UpdateField(true);

            _returnType.GetFieldByName("Custom14").UpdateField(true);

            _returnType.GetFieldByName("Custom15").UpdateField(true);

            _returnType.GetFieldByName("Custom16").UpdateField(true);

            _returnType.GetFieldByName("Custom17").UpdateField(true);

            _returnType.GetFieldByName("Custom18").UpdateField(true);

            _returnType.GetFieldByName("Custom19").UpdateField(true);

            _returnType.GetFieldByName("Custom20").UpdateField(true);

            _returnType.GetFieldByName("Custom21").UpdateField(true);

            _returnType.GetFieldByName("Custom22").UpdateField(true);

            _returnType.GetFieldByName("Custom23").UpdateField(true);

            _returnType.GetFieldByName("Custom24").UpdateField(true);

            _returnType.GetFieldByName("DataSource").UpdateField(true);

            _returnType.GetFieldByName("DeletedDate").UpdateField(true);

            _returnType.GetFieldByName("DeliverySlipNumber").UpdateField(true);

            _returnType.GetFieldByName("Description").UpdateField(true);

            _returnType.GetFieldByName("DiscountPercentage").UpdateField(true);

            _returnType.GetFieldByName("DiscountTerms").UpdateField(true);

            _returnType.GetFieldByName("EmployeeName").UpdateField(true);

            _returnType.GetFieldByName("ExternalPolicyId").UpdateField(true);

            _returnType.GetFieldByName("ExtractDate").UpdateField(true);

            _returnType.GetFieldByName("FirstApprovalDate").UpdateField(true);

            _returnType.GetFieldByName("FirstSubmitDate").UpdateField(true);

            // This ID uses the one-argument GetFieldByName, so it is the request's own top-level
            // ID and not an ID nested in an address or line item.
            _returnType.GetFieldByName("ID").UpdateField(true);

            _returnType.GetFieldByName("InvoiceAmount").UpdateField(true);

            _returnType.GetFieldByName("InvoiceDate").UpdateField(true);

            _returnType.GetFieldByName("InvoiceNumber").UpdateField(true);

            _returnType.GetFieldByName("InvoiceReceivedDate").UpdateField(true);

            _returnType.GetFieldByName("IsAssigned").UpdateField(true);

            _returnType.GetFieldByName("IsInvoiceConfirmed").UpdateField(true);

            _returnType.GetFieldByName("IsPaymentRequestDeleted").UpdateField(true);

            _returnType.GetFieldByName("IsPaymentRequestDuplicate").UpdateField(true);

            _returnType.GetFieldByName("IsTestTransaction").UpdateField(true);

            _returnType.GetFieldByName("LastSubmitDate").UpdateField(true);

            _returnType.GetFieldByName("LedgerCode").UpdateField(true);

            // The line-item tree is four levels deep: LineItems (a list), then LineItem, then
            // Allocations (a list), then Allocation. Each level's FieldNo stays in its own cursor,
            // _returnField1 to _returnField4, because later lookups still need the shallower
            // parent numbers after a deeper level has been fetched.
            _returnType.GetFieldByName("LineItems").UpdateField(true);

            _returnField1 = _returnType.GetFieldByName("LineItems");

            _returnField1.UpdateField(false, RestReturnTypeGrouping.List);

            // LineItem is only fetched, not marked. It serves as the parent for Allocations and
            // for the line-item columns further down.
            _returnField2 = _returnType.GetFieldByNameByParent("LineItem", _returnField1.FieldNo);

            _returnType.GetFieldByNameByParent("Allocations", _returnField2.FieldNo).UpdateField(true);

            // Allocations is marked first and then given List grouping, the same two-step pattern
            // used for Items and LineItems.
            _returnField3 = _returnType.GetFieldByNameByParent("Allocations", _returnField2.FieldNo);

            _returnField3.UpdateField(false, RestReturnTypeGrouping.List);

            // Allocation is only fetched as a parent. Its twenty custom fields, IsTestUser and
            // Percentage are looked up under _returnField4.
            _returnField4 = _returnType.GetFieldByNameByParent("Allocation", _returnField3.FieldNo);

            _returnType.GetFieldByNameByParent("Custom1", _returnField4.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Custom2", _returnField4.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Custom3", _returnField4.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Custom4", _returnField4.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Custom5", _returnField4.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Custom6", _returnField4.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Custom7", _returnField4.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Custom8", _returnField4.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Custom9", _returnField4.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Custom10", _returnField4.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Custom11", _returnField4.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Custom12", _returnField4.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Custom13", _returnField4.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Custom14", _returnField4.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Custom15", _returnField4.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Custom16", _returnField4.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Custom17", _returnField4.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Custom18", _returnField4.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Custom19", _returnField4.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Custom20", _returnField4.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("IsTestUser", _returnField4.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Percentage", _returnField4.FieldNo).UpdateField(true);

            // From here the parent goes back to _returnField2. AllocationStatus and the columns
            // after it belong to LineItem, next to Allocations, not to Allocation. Custom1 under
            // _returnField2 and Custom1 under _returnField4 are different fields, so using the
            // wrong cursor would mark the wrong one.
            _returnType.GetFieldByNameByParent("AllocationStatus", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("AmountWithoutVat", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("ApprovedLineItemAmount", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Custom1", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Custom2", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Custom3", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Custom4", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Custom5", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Custom6", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Custom7", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Custom8", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Custom9", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Custom10", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Custom11", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Custom12", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Custom13", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Custom14", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Custom15", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Custom16", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Custom17", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Custom18", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Custom19", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Custom20", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("DeliverySlipNumber", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("ExpenseTypeCode", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("IsMatched", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("ItemCode", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("LineItemId", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("LineItemIsTestUser", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("MatchedPurchaseOrderId", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("MatchedPurchaseOrderLineItemId", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Quantity", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("RequestedLineItemAmount", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("RequestLineItemNumber", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("ShipFromPostalCode", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("ShipToPostalCode", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("SupplierPartId", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Tax", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("TaxCode", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("TotalPrice", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("UnitOfMeasure", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("VatAmount", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("VatRate", _returnField2.FieldNo).UpdateField(true);

            _returnField = _returnType.GetFieldByName("LineItemTotalAmount");

            _returnField.UpdateField(true);

            // These are top-level fields again, looked up without a parent and marked one by one.
            _returnType.GetFieldByName("LineItemVatAmount").UpdateField(true);

            _returnType.GetFieldByName("Name").UpdateField(true);

            _returnType.GetFieldByName("NotesToVendor").UpdateField(true);

            _returnType.GetFieldByName("OB10BuyerId").UpdateField(true);

            _returnType.GetFieldByName("OB10TransactionId").UpdateField(true);

            // OrgUnit01 to OrgUnit06 are six separate top-level fields, each marked by its own
            // call.
            _returnType.GetFieldByName("OrgUnit01").UpdateField(true);

            _returnType.GetFieldByName("OrgUnit02").UpdateField(true);

            _returnType.GetFieldByName("OrgUnit03").UpdateField(true);

            _returnType.GetFieldByName("OrgUnit04").UpdateField(true);

            _returnType.GetFieldByName("OrgUnit05").UpdateField(true);

            _returnType.GetFieldByName("OrgUnit06").UpdateField(true);

            _returnType.GetFieldByName("PaidAmount").UpdateField(true);

            _returnType.GetFieldByName("PaidDate").UpdateField(true);

            _returnType.GetFieldByName("PaymentAdjustmentNotes").UpdateField(true);

            _returnType.GetFieldByName("PaymentDueDate").UpdateField(true);

            _returnType.GetFieldByName("PaymentMethod").UpdateField(true);

            _returnType.GetFieldByName("PaymentRequestCreatedByTestUser").UpdateField(true);

            _returnType.GetFieldByName("PaymentRequestDeletedBy").UpdateField(true);

            _returnType.GetFieldByName("PaymentStatus").UpdateField(true);

            _returnType.GetFieldByName("PaymentTermsDays").UpdateField(true);

            _returnType.GetFieldByName("ProvincialTaxId").UpdateField(true);

            _returnType.GetFieldByName("ReceiptConfirmationType").UpdateField(true);

            _returnType.GetFieldByName("ShippingAmount").UpdateField(true);

            _returnType.GetFieldByName("SubmittedByDelegate").UpdateField(true);

            _returnType.GetFieldByName("TaxAmount").UpdateField(true);

            _returnType.GetFieldByName("TaxCode").UpdateField(true);

            _returnType.GetFieldByName("TotalApprovedAmount").UpdateField(true);

            _returnType.GetFieldByName("URI").UpdateField(true);

            _returnType.GetFieldByName("UserCreationDate").UpdateField(true);

            _returnType.GetFieldByName("VatAmountOne").UpdateField(true);

            _returnType.GetFieldByName("VatAmountTwo").UpdateField(true);

            _returnType.GetFieldByName("VatRateOne").UpdateField(true);

            _returnType.GetFieldByName("VatRateTwo").UpdateField(true);

            _returnType.GetFieldByName("VendorRemitAddress").UpdateField(true);

            _returnField1 = _returnType.GetFieldByName("VendorRemitAddress");

            _returnType.GetFieldByNameByParent("Address1", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Address2", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Address3", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("City", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("CountryCode", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("DiscountTerms", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Name", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("PostalCode", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("State", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByName("VendorShipFromAddress").UpdateField(true);

            _returnType.GetFieldByName("VendorTaxId").UpdateField(true);

            _returnType.GetFieldByName("WorkflowCompleteDate").UpdateField(true);

            // Receipt List marks only a top-level ID and URI, with no Items list and no NextPage.
            _returnType = model.GetReturnTypeByName("Receipt List");

            _returnType.UpdateReturnType(ReturnFormat.json);

            _returnType.GetFieldByName("ID").UpdateField(true);

            _returnType.GetFieldByName("URI").UpdateField(true);

            // User List returns to the Items-plus-NextPage shape. Its eleven children cover the
            // user's names, IDs, contact details, Active and URI.
            _returnType = model.GetReturnTypeByName("User List");

            _returnType.UpdateReturnType(ReturnFormat.json);

            _returnType.GetFieldByName("Items").UpdateField(true);

            _returnField1 = _returnType.GetFieldByName("Items");

            _returnField1.UpdateField(false, RestReturnTypeGrouping.List);

            _returnType.GetFieldByNameByParent("Active", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("CellPhoneNumber", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("EmployeeID", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("FirstName", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("ID", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("LastName", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("LoginID", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("MiddleName", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("OrganizationUnit", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("PrimaryEmail", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("URI", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByName("NextPage").UpdateField(true);

            // The Lists type marks the same six names that "Create a new list" later sets as body
            // fields: ConnectorID, DisplayCodeFirst, ExternalThreshold, IsVendorList, Name and
            // SearchCriteriaCode. It also marks ID and URI under Items, and NextPage at the top
            // level.
            _returnType = model.GetReturnTypeByName("Lists");

            _returnType.UpdateReturnType(ReturnFormat.json);

            _returnType.GetFieldByName("Items").UpdateField(true);

            _returnField1 = _returnType.GetFieldByName("Items");

            _returnField1.UpdateField(false, RestReturnTypeGrouping.List);

            _returnType.GetFieldByNameByParent("ConnectorID", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("DisplayCodeFirst", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("ExternalThreshold", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("ID", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("IsVendorList", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("Name", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("SearchCriteriaCode", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("URI", _returnField1.FieldNo).UpdateField(true);

            _returnType.GetFieldByName("NextPage").UpdateField(true);

            #endregion

            #region [Methods]

            // Every read call passes an empty body, the content type application/json, its URL, a
            // return type fetched again by name, the verb GET and the flag pair true, false. The
            // write calls pass false, true instead. All methods get the same accept list of JSON
            // and XML media types and an empty final argument.
            _method = model.GetMethodByName("Get digital tax invoices");

            _method.UpdateMethod(string.Empty, "application/json", "https://www.concursolutions.com/api/v3.0/expense/digitaltaxinvoices", model.GetReturnTypeByName("Digital Tax Invoice List"), "GET", true, false, "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml", string.Empty);

            // The list-wide reads attach only the Authorization parameter.
            _method.GetParameter(model.GetParameterByName("Authorization"));

            // Reads are grouped under Lists, POST calls under Create and PUT calls under Update.
            // Each group is fetched again by name at the point of use.
            _method.SetGroupAssociation(model.GetGroupByName("Lists"));

            _method = model.GetMethodByName("Get digital tax invoice by ID");

            // By-ID reads use a URL ending in {id} and attach an ID parameter as well as
            // Authorization. They reuse the same return type as the list-wide read.
            _method.UpdateMethod(string.Empty, "application/json", "https://www.concursolutions.com/api/v3.0/expense/digitaltaxinvoices/{id}", model.GetReturnTypeByName("Digital Tax Invoice List"), "GET", true, false, "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml", string.Empty);

            _method.GetParameter(model.GetParameterByName("Invoice ID"));

            _method.GetParameter(model.GetParameterByName("Authorization"));

            _method.SetGroupAssociation(model.GetGroupByName("Lists"));

            // For calls with a body, fields are configured first and UpdateMethod comes last. Its
            // first argument is GetJsonString, evaluated at that moment, so calling UpdateMethod
            // above the field updates would pass a string built before them.
            _method = model.GetMethodByName("Update digital tax invoice by ID");

            _method.GetParameter(model.GetParameterByName("Invoice ID"));

            // After a label, UpdateField takes a flag, a number and a default value. Here Comment
            // gets false, 0 and an empty default, and Status gets the label "Invoice Status" with
            // true, 1 and the default VALID.
            _method.GetFieldByName("Comment").UpdateField("Comment", false, 0, string.Empty);

            _methodField = _method.GetFieldByName("Status");

            // Status is kept in _methodField so that options can be attached to it. Its default,
            // VALID, matches the only option whose last argument is true.
            _methodField.UpdateField("Invoice Status", true, 1, "VALID");

            // GetOption pairs a label with a code, for example "Valid with warnings" with WARNG.
            // Three options are offered, and only the first passes true.
            _methodField.GetOption("Valid", "VALID", true);

            _methodField.GetOption("Invalid", "INVLD", false);

            _methodField.GetOption("Valid with warnings", "WARNG", false);

            _method.GetParameter(model.GetParameterByName("Authorization"));

            // GetJsonString is evaluated here, after Comment and Status are configured. The body
            // goes out with PUT to the by-ID invoice URL, with the digital tax invoice type as the
            // return type.
            _method.UpdateMethod(_method.GetJsonString(_method), "application/json", "https://www.concursolutions.com/api/v3.0/expense/digitaltaxinvoices/{id}", model.GetReturnTypeByName("Digital Tax Invoice List"), "PUT", false, true, "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml", string.Empty);

            _method.SetGroupAssociation(model.GetGroupByName("Update"));

            // This read of all list items attaches only Authorization and returns List Item List,
            // the same type used by the single-item read, the create and the update.
            _method = model.GetMethodByName("Gets all List Items");

            _method.UpdateMethod(string.Empty, "application/json", "https://www.concursolutions.com/api/v3.0/common/listitems", model.GetReturnTypeByName("List Item List"), "GET", true, false, "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml", string.Empty);

            _method.GetParameter(model.GetParameterByName("Authorization"));

            _method.SetGroupAssociation(model.GetGroupByName("Lists"));

            _method = model.GetMethodByName("Get a single list item by ID");

            _method.UpdateMethod(string.Empty, "application/json", "https://www.concursolutions.com/api/v3.0/common/listitems/{id} ", model.GetReturnTypeByName("List Item List"), "GET", true, false, "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml", string.Empty);

            _method.GetParameter(model.GetParameterByName("Authorization"));

            _method.GetParameter(model.GetParameterByName("List Item ID"));

            _method.SetGroupAssociation(model.GetGroupByName("Lists"));

            // Name and List ID are attached as parameters, and Name and ListID are also configured
            // as body fields below, so the same values appear under both.
            _method = model.GetMethodByName("Create a new list item");

            _method.GetParameter(model.GetParameterByName("Authorization"));

            _method.GetParameter(model.GetParameterByName("Name"));

            _method.GetParameter(model.GetParameterByName("List ID"));

            // The body fields are numbered 0 to 11 in the order they are set: Level1Code gets 0,
            // Level5Code gets 4 and ListID gets 11. Level1Code, Name and ListID have true as the
            // flag; the other level codes have false.
            _method.GetFieldByName("Level1Code").UpdateField("Level1 Code", true, 0, string.Empty);

            _method.GetFieldByName("Level2Code").UpdateField("Level2 Code", false, 1, string.Empty);

            _method.GetFieldByName("Level3Code").UpdateField("Level3 Code", false, 2, string.Empty);

            _method.GetFieldByName("Level4Code").UpdateField("Level4 Code", false, 3, string.Empty);

            _method.GetFieldByName("Level5Code").UpdateField("Level5 Code", false, 4, string.Empty);

            _method.GetFieldByName("Level6Code").UpdateField("Level6 Code", false, 5, string.Empty);

            _method.GetFieldByName("Level7Code").UpdateField("Level7 Code", false, 6, string.Empty);

            _method.GetFieldByName("Level8Code").UpdateField("Level8 Code", false, 7, string.Empty);

            _method.GetFieldByName("Level9Code").UpdateField("Level9 Code", false, 8, string.Empty);

            _method.GetFieldByName("Level10Code").UpdateField("Level10 Code", false, 9, string.Empty);

            _method.GetFieldByName("Name").UpdateField("Name", true, 10, string.Empty);

            _method.GetFieldByName("ListID").UpdateField("List ID", true, 11, string.Empty);

            // GetJsonString runs after all twelve field updates above. The result is sent with
            // POST, the pair false, true and the List Item List return type.
            _method.UpdateMethod(_method.GetJsonString(_method), "application/json", "https://www.concursolutions.com/api/v3.0/common/listitems", model.GetReturnTypeByName("List Item List"), "POST", false, true, "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml", string.Empty);

            _method.SetGroupAssociation(model.GetGroupByName("Create"));

            _method = model.GetMethodByName("Update list item");

            _method.GetParameter(model.GetParameterByName("List Item ID"));

            _method.GetParameter(model.GetParameterByName("Authorization"));

            // The list-item update sets three body fields, Code, ListID and Name, numbered 0 to 2.
            // Only ListID has true as the flag.
            _method.GetFieldByName("Code").UpdateField("Code", false, 0, string.Empty);

            _method.GetFieldByName("ListID").UpdateField("List ID", true, 1, string.Empty);

            _method.GetFieldByName("Name").UpdateField("Name", false, 2, string.Empty);

            _method.UpdateMethod(_method.GetJsonString(_method), "application/json", "https://www.concursolutions.com/api/v3.0/common/listitems/{id}", model.GetReturnTypeByName("List Item List"), "PUT", false, true, "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml", string.Empty);

            _method.SetGroupAssociation(model.GetGroupByName("Update"));

            // Opportunities are read with only Authorization and returned as Opportunity List.
            _method = model.GetMethodByName("Gets Opportunities");

            _method.UpdateMethod(string.Empty, "application/json", "https://www.concursolutions.com/api/v3.0/insights/opportunities", model.GetReturnTypeByName("Opportunity List"), "GET", true, false, "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml", string.Empty);

            _method.GetParameter(model.GetParameterByName("Authorization"));

            _method.SetGroupAssociation(model.GetGroupByName("Lists"));

            // The payment-request read takes its ID through "Payment Request ID". It returns the
            // single-record Payment Request List shape, not an Items list.
            _method = model.GetMethodByName("Get Payment Request details by Id");

            _method.UpdateMethod(string.Empty, "application/json", "https://www.concursolutions.com/api/v3.0/invoice/paymentrequest/{id} ", model.GetReturnTypeByName("Payment Request List"), "GET", true, false, "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml", string.Empty);

            _method.GetParameter(model.GetParameterByName("Payment Request ID"));

            _method.GetParameter(model.GetParameterByName("Authorization"));

            _method.SetGroupAssociation(model.GetGroupByName("Lists"));

            // Users are read with only Authorization, into the Items-plus-NextPage shape of User
            // List.
            _method = model.GetMethodByName("Get Users");

            _method.UpdateMethod(string.Empty, "application/json", "https://www.concursolutions.com/api/v3.0/common/users", model.GetReturnTypeByName("User List"), "GET", true, false, "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml", string.Empty);

            _method.GetParameter(model.GetParameterByName("Authorization"));

            _method.SetGroupAssociation(model.GetGroupByName("Lists"));

            // Both list reads return the Lists type. The by-ID read below also attaches "List ID".
            _method = model.GetMethodByName("Get lists");

            _method.UpdateMethod(string.Empty, "application/json", "https://www.concursolutions.com/api/v3.0/common/lists ", model.GetReturnTypeByName("Lists"), "GET", true, false, "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml", string.Empty);

            _method.GetParameter(model.GetParameterByName("Authorization"));

            _method.SetGroupAssociation(model.GetGroupByName("Lists"));

            _method = model.GetMethodByName("Get list by Id");

            _method.UpdateMethod(string.Empty, "application/json", "https://www.concursolutions.com/api/v3.0/common/lists/{id}", model.GetReturnTypeByName("Lists"), "GET", true, false, "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml", string.Empty);

            _method.GetParameter(model.GetParameterByName("List ID"));

            _method.GetParameter(model.GetParameterByName("Authorization"));

            _method.SetGroupAssociation(model.GetGroupByName("Lists"));

            // The new-list body has six fields, each flagged true and each given a sample default:
            // "string" for text fields, "true" for the two flag fields and "0" for
            // ExternalThreshold.
            _method = model.GetMethodByName("Create a new list");

            _method.GetParameter(model.GetParameterByName("Authorization"));

            _method.GetFieldByName("ConnectorID").UpdateField("ConnectorID", true, 0, "string");

            _method.GetFieldByName("DisplayCodeFirst").UpdateField("DisplayCodeFirst", true, 0, "true");

            _method.GetFieldByName("ExternalThreshold").UpdateField("ExternalThreshold", true, 0, "0");

            _method.GetFieldByName("IsVendorList").UpdateField("IsVendorList", true, 0, "true");

            _method.GetFieldByName("Name").UpdateField("Name", true, 0, "string");

            _method.GetFieldByName("SearchCriteriaCode").UpdateField("SearchCriteriaCode", true, 0, "string");

            _method.UpdateMethod(_method.GetJsonString(_method), "application/json", "https://www.concursolutions.com/api/v3.0/common/lists", model.GetReturnTypeByName("Lists"), "POST", false, true, "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml", string.Empty);

            _method.SetGroupAssociation(model.GetGroupByName("Create"));

            // The list update sends three of those six fields, with spaced labels such as "Display
            // Code First". Its body string is built after they are set and sent with PUT.
            _method = model.GetMethodByName("Update list");

            _method.GetParameter(model.GetParameterByName("List ID"));

            _method.GetParameter(model.GetParameterByName("Authorization"));

            _method.GetFieldByName("DisplayCodeFirst").UpdateField("Display Code First", true, 0, "true");

            _method.GetFieldByName("Name").UpdateField("Name", true, 0, "string");

            _method.GetFieldByName("SearchCriteriaCode").UpdateField("Search Criteria Code", true, 0, "string");

            _method.UpdateMethod(_method.GetJsonString(_method), "application/json", "https://www.concursolutions.com/api/v3.0/common/lists/{id}", model.GetReturnTypeByName("Lists"), "PUT", false, true, "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml", string.Empty);

            _method.SetGroupAssociation(model.GetGroupByName("Update"));

            #endregion

            // Save runs only after every lookup and update above has returned without throwing.
            model.Save();
        }

        #endregion
    }
}
