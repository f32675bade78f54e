/*
 * Registers the field-service record types the connector can write, in one fixed pass. For each
 * type it first creates a node under a string id and then that node's fields, in rising order. A
 * List, Option or Checkbox field is followed right away by its pick-list items. Each item finds
 * its field again through GetNodeById and GetFieldnNode, using the same node id and field name
 * strings, so those strings must match the CreateField call above them character for character.
 * Everything runs in one private static method. Only the extra service call line fields at the end
 * depend on PostGP10.
 */
#region Namespaces
using System;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;
#endregion

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    /// <summary>
    /// Creates default configuration for Microsoft Dynamics
    /// </summary>
    public static partial class MSGPInstall
    {
        #region Methods

        #region FieldService

        /// <summary>An installation method that installs the Field Service nodes.</summary>
        private static void InstallFieldServiceNodes()
        {
            // Equipment
            CreateNode("taFSEquipmentMaster", "Create Equipment", 48, false, true);

            // The equipment node starts its numbering at 1, and so does every node below.
            // SERLNMBR, ITEMNMBR, CUSTNMBR and ADRSCODE (1, 2, 6 and 7) are the only equipment
            // fields that pass true as the fifth argument. Every other equipment field passes
            // false. The last argument repeats the id given to CreateNode, so renaming the node
            // means changing it in every call of the block.
            CreateField(1, "SERLNMBR", "Serial number", Field.FieldTypes.String, true, "taFSEquipmentMaster");
            // ITEMNMBR is paired with SERLNMBR at the top of the equipment node. The same two
            // names, with the same labels, also open the reading node below.
            CreateField(2, "ITEMNMBR", "Item number", Field.FieldTypes.String, true, "taFSEquipmentMaster");
            // REFRENCE, Version and SRLSTAT are free strings. They get no list items, so no set of
            // allowed values is defined for them here.
            CreateField(3, "REFRENCE", "Reference", Field.FieldTypes.String, false, "taFSEquipmentMaster");
            CreateField(4, "Version", "Version", Field.FieldTypes.String, false, "taFSEquipmentMaster");
            CreateField(5, "SRLSTAT", "Status", Field.FieldTypes.String, false, "taFSEquipmentMaster");
            // The customer number and address code are the only flagged fields past the first two.
            // The free address lines that follow (8 to 14) pass false.
            CreateField(6, "CUSTNMBR", "Customer number", Field.FieldTypes.String, true, "taFSEquipmentMaster");
            CreateField(7, "ADRSCODE", "Address code", Field.FieldTypes.String, true, "taFSEquipmentMaster");
            // The address block from ADDRESS1 to COUNTRY uses the same field names as the service
            // call master's address block. The one difference is ZIP, which other nodes spell
            // ZIPCODE, and each spelling must stay as written.
            CreateField(8, "ADDRESS1", "Address 1", Field.FieldTypes.String, false, "taFSEquipmentMaster");
            CreateField(9, "ADDRESS2", "Address 2", Field.FieldTypes.String, false, "taFSEquipmentMaster");
            CreateField(10, "ADDRESS3", "Address 3", Field.FieldTypes.String, false, "taFSEquipmentMaster");
            CreateField(11, "CITY", "City", Field.FieldTypes.String, false, "taFSEquipmentMaster");
            CreateField(12, "STATE", "State", Field.FieldTypes.String, false, "taFSEquipmentMaster");
            CreateField(13, "ZIP", "Postal code", Field.FieldTypes.String, false, "taFSEquipmentMaster");
            CreateField(14, "COUNTRY", "Country", Field.FieldTypes.String, false, "taFSEquipmentMaster");
            // The contact person is a plain string. The service call master uses the same field
            // name, CNTCPRSN, with the same label.
            CreateField(15, "CNTCPRSN", "Contact person", Field.FieldTypes.String, false, "taFSEquipmentMaster");
            // Fields 16 to 20 are the equipment's lifecycle dates, from install to the last
            // service call. All five use Field.FieldTypes.Date and are optional.
            CreateField(16, "INSTDTE", "Installed date", Field.FieldTypes.Date, false, "taFSEquipmentMaster");
            CreateField(17, "Shipped_Date", "Shipped date", Field.FieldTypes.Date, false, "taFSEquipmentMaster");
            CreateField(18, "SVC_Register_Date", "Registered date", Field.FieldTypes.Date, false, "taFSEquipmentMaster");
            CreateField(19, "LSTPMDTE", "Last preventive maintenance date", Field.FieldTypes.Date, false, "taFSEquipmentMaster");
            CreateField(20, "LSTSRVDTE", "Last service call date", Field.FieldTypes.Date, false, "taFSEquipmentMaster");
            // TECHID, OFFID, SVCAREA and TIMEZONE appear again with the same names on the service
            // call master. A mapping written for one node can reuse these column names on the
            // other.
            CreateField(21, "TECHID", "Technician ID", Field.FieldTypes.String, false, "taFSEquipmentMaster");
            CreateField(22, "OFFID", "Office ID", Field.FieldTypes.String, false, "taFSEquipmentMaster");
            CreateField(23, "SVCAREA", "Service area", Field.FieldTypes.String, false, "taFSEquipmentMaster");
            CreateField(24, "TIMEZONE", "Time zone", Field.FieldTypes.String, false, "taFSEquipmentMaster");
            // VENDORID, shown as Purchase vendor, opens the warranty section. Two parallel triples
            // follow: vendor warranty (WARRCDE, WARRSTART, WARREND) and seller warranty (SLRWARR,
            // SLRWSTART, SLRWEND). Each triple is a code string plus a Date start and a Date end.
            CreateField(25, "VENDORID", "Purchase vendor", Field.FieldTypes.String, false, "taFSEquipmentMaster");
            CreateField(26, "WARRCDE", "Warranty code", Field.FieldTypes.String, false, "taFSEquipmentMaster");
            CreateField(27, "WARRSTART", "Vendor warranty start date", Field.FieldTypes.Date, false, "taFSEquipmentMaster");
            CreateField(28, "WARREND", "Vendor warranty end date", Field.FieldTypes.Date, false, "taFSEquipmentMaster");
            // The seller warranty triple mirrors the vendor one above, with the same types in the
            // same order. The SLR prefix keeps the names distinct.
            CreateField(29, "SLRWARR", "Seller warranty code", Field.FieldTypes.String, false, "taFSEquipmentMaster");
            CreateField(30, "SLRWSTART", "Seller warranty start date", Field.FieldTypes.Date, false, "taFSEquipmentMaster");
            CreateField(31, "SLRWEND", "Seller warranty end date", Field.FieldTypes.Date, false, "taFSEquipmentMaster");
            // NOTETXT, a plain string, appears on almost every node in this method with the same
            // label.
            CreateField(32, "NOTETXT", "Notes text", Field.FieldTypes.String, false, "taFSEquipmentMaster");

            // Despite its name, SVC_PM_Date is a List, and the twelve items below give its allowed
            // values. Each item pairs a month name with its number as text, so March carries the
            // value "3" and December carries "12". None of the twelve passes true as its last
            // argument.
            CreateField(33, "SVC_PM_Date", "Preventive maintenance month", Field.FieldTypes.List, false, "taFSEquipmentMaster");
            // Each item call runs its own GetNodeById and GetFieldnNode lookup with the node id
            // and field name typed out again. A month added or renamed here needs both strings to
            // match field 33 exactly.
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSEquipmentMaster"), "SVC_PM_Date"), "January", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSEquipmentMaster"), "SVC_PM_Date"), "February", "2", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSEquipmentMaster"), "SVC_PM_Date"), "March", "3", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSEquipmentMaster"), "SVC_PM_Date"), "April", "4", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSEquipmentMaster"), "SVC_PM_Date"), "May", "5", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSEquipmentMaster"), "SVC_PM_Date"), "June", "6", false);
            // The values run from "1" to "12" in calendar order. Each value is the month's
            // position, so July, the seventh entry, carries "7".
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSEquipmentMaster"), "SVC_PM_Date"), "July", "7", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSEquipmentMaster"), "SVC_PM_Date"), "August", "8", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSEquipmentMaster"), "SVC_PM_Date"), "September", "9", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSEquipmentMaster"), "SVC_PM_Date"), "October", "10", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSEquipmentMaster"), "SVC_PM_Date"), "November", "11", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSEquipmentMaster"), "SVC_PM_Date"), "December", "12", false);

            // SVC_PM_Day is a Number with no list items after it. Unlike the month field just
            // above, its value is not limited to a set of choices by this method.
            CreateField(34, "SVC_PM_Day", "Preventive maintenance day", Field.FieldTypes.Number, false, "taFSEquipmentMaster");
            // Five user-defined strings follow, numbered 35 to 39. Their names differ in form,
            // USERDEF1 and USERDEF2 against USRDEF03 to USRDEF05. The same five names recur on
            // most nodes below and must be kept exactly as written.
            CreateField(35, "USERDEF1", "User defined 1", Field.FieldTypes.String, false, "taFSEquipmentMaster");
            CreateField(36, "USERDEF2", "User defined 2", Field.FieldTypes.String, false, "taFSEquipmentMaster");
            CreateField(37, "USRDEF03", "User defined 3", Field.FieldTypes.String, false, "taFSEquipmentMaster");
            CreateField(38, "USRDEF04", "User defined 4", Field.FieldTypes.String, false, "taFSEquipmentMaster");
            CreateField(39, "USRDEF05", "User defined 5", Field.FieldTypes.String, false, "taFSEquipmentMaster");
            // SVC_Serial_ID and SVC_Asset_Tag are optional strings kept apart from SERLNMBR, the
            // flagged serial number at field 1.
            CreateField(40, "SVC_Serial_ID", "Serial ID", Field.FieldTypes.String, false, "taFSEquipmentMaster");
            CreateField(41, "SVC_Asset_Tag", "Asset tag", Field.FieldTypes.String, false, "taFSEquipmentMaster");

            // UpdateIfExists closes most nodes in this method. It is an Option with two items.
            // Here TRUE carries "1" and FALSE carries "0", and FALSE is the item that passes true.
            CreateField(42, "UpdateIfExists", "Update if exists", Field.FieldTypes.Option, false, "taFSEquipmentMaster");
            // The TRUE/"1" and FALSE/"0" pair appears unchanged on the reading, RMA and RTV nodes.
            // Some service call nodes use other labels and flag the other item.
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSEquipmentMaster"), "UpdateIfExists"), "TRUE", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSEquipmentMaster"), "UpdateIfExists"), "FALSE", "0", true);

            // Equipment meter
            CreateNode("taFSEquipmentReading", "Add Reading", 47, false, true);

            // The reading node repeats the equipment node's identifying pair, SERLNMBR and
            // ITEMNMBR, with the same names, labels, types and true flags.
            CreateField(1, "SERLNMBR", "Serial number", Field.FieldTypes.String, true, "taFSEquipmentReading");
            CreateField(2, "ITEMNMBR", "Item number", Field.FieldTypes.String, true, "taFSEquipmentReading");

            // Five meter readings are Number fields numbered 3 to 7. Each Meters_n has a matching
            // Replaces_n checkbox further down: Meters_1 pairs with Replaces_1 (field 8), and so
            // on up to Meters_5 with Replaces_5 (field 12).
            CreateField(3, "Meters_1", "Reading for meter 1", Field.FieldTypes.Number, false, "taFSEquipmentReading");
            CreateField(4, "Meters_2", "Reading for meter 2", Field.FieldTypes.Number, false, "taFSEquipmentReading");
            CreateField(5, "Meters_3", "Reading for meter 3", Field.FieldTypes.Number, false, "taFSEquipmentReading");
            CreateField(6, "Meters_4", "Reading for meter 4", Field.FieldTypes.Number, false, "taFSEquipmentReading");
            CreateField(7, "Meters_5", "Reading for meter 5", Field.FieldTypes.Number, false, "taFSEquipmentReading");

            // Each Replaces checkbox gets a True "1" and False "0" item, and False passes true.
            // The labels are in mixed case, unlike the upper-case TRUE and FALSE of
            // UpdateIfExists. The labels are text and are kept exactly as written.
            CreateField(8, "Replaces_1", "Meter 1 replaced", Field.FieldTypes.Checkbox, false, "taFSEquipmentReading");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSEquipmentReading"), "Replaces_1"), "True", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSEquipmentReading"), "Replaces_1"), "False", "0", true);
            // Replaces_2 to Replaces_5 repeat the same three-call pattern: the field, then True,
            // then False. A sixth meter would need a Meters field, a Replaces field and two items,
            // with every later number shifted.
            CreateField(9, "Replaces_2", "Meter 2 replaced", Field.FieldTypes.Checkbox, false, "taFSEquipmentReading");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSEquipmentReading"), "Replaces_2"), "True", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSEquipmentReading"), "Replaces_2"), "False", "0", true);
            CreateField(10, "Replaces_3", "Meter 3 replaced", Field.FieldTypes.Checkbox, false, "taFSEquipmentReading");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSEquipmentReading"), "Replaces_3"), "True", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSEquipmentReading"), "Replaces_3"), "False", "0", true);
            CreateField(11, "Replaces_4", "Meter 4 replaced", Field.FieldTypes.Checkbox, false, "taFSEquipmentReading");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSEquipmentReading"), "Replaces_4"), "True", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSEquipmentReading"), "Replaces_4"), "False", "0", true);
            CreateField(12, "Replaces_5", "Meter 5 replaced", Field.FieldTypes.Checkbox, false, "taFSEquipmentReading");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSEquipmentReading"), "Replaces_5"), "True", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSEquipmentReading"), "Replaces_5"), "False", "0", true);

            // LSTDTEDT is the only date on the reading node. It sits after all ten meter fields,
            // so adding a meter shifts its number along with UpdateIfExists.
            CreateField(13, "LSTDTEDT", "Last updated", Field.FieldTypes.Date, false, "taFSEquipmentReading");

            // On this node UpdateIfExists is field 14, the last field, and it follows the same
            // TRUE/FALSE pattern as on the equipment node.
            CreateField(14, "UpdateIfExists", "Update if exists", Field.FieldTypes.Option, false, "taFSEquipmentReading");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSEquipmentReading"), "UpdateIfExists"), "TRUE", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSEquipmentReading"), "UpdateIfExists"), "FALSE", "0", true);

            // RMA line
            CreateNode("taFSRMALine", "Add Line", 45, false, true);

            // Return_Record_Type is a Number with no list items on all three RMA nodes. The
            // service call equipment and multitech nodes make their record type a List instead.
            CreateField(1, "Return_Record_Type", "RMA type", Field.FieldTypes.Number, true, "taFSRMALine");
            // RETDOCID, shown as RMA number, is flagged on the line, serial and master RMA nodes
            // alike. The RTV line and master nodes use the same name, shown there as the
            // customer's RMA number.
            CreateField(2, "RETDOCID", "RMA number", Field.FieldTypes.String, true, "taFSRMALine");
            // LNSEQNBR passes false here. The RMA serial node passes true for the same field.
            CreateField(3, "LNSEQNBR", "Sequence number", Field.FieldTypes.Number, false, "taFSRMALine");
            CreateField(4, "RETTYPE", "Return type", Field.FieldTypes.String, false, "taFSRMALine");
            CreateField(5, "RETSTAT", "Status code", Field.FieldTypes.String, false, "taFSRMALine");
            // CUSTNMBR, ADRSCODE, ITEMNMBR and LOCNCODE (fields 6, 7, 8 and 10) pass true here.
            // The RMA master passes false for the customer number and address code.
            CreateField(6, "CUSTNMBR", "Customer number", Field.FieldTypes.String, true, "taFSRMALine");
            CreateField(7, "ADRSCODE", "Customer address code", Field.FieldTypes.String, true, "taFSRMALine");
            CreateField(8, "ITEMNMBR", "Item number", Field.FieldTypes.String, true, "taFSRMALine");
            CreateField(9, "ITEMDESC", "Item description", Field.FieldTypes.String, false, "taFSRMALine");
            CreateField(10, "LOCNCODE", "Return location code", Field.FieldTypes.String, true, "taFSRMALine");

            // SVC_Ready_To_Close is a Checkbox whose items are labelled Yes and No rather than
            // TRUE and FALSE. No ("0") passes true.
            CreateField(11, "SVC_Ready_To_Close", "Ready to close", Field.FieldTypes.Checkbox, false, "taFSRMALine");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRMALine"), "SVC_Ready_To_Close"), "Yes", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRMALine"), "SVC_Ready_To_Close"), "No", "0", true);

            // The reason code and notes are plain strings. The RMA master carries the same reason
            // code name, SVC_RMA_Reason_Code.
            CreateField(12, "SVC_RMA_Reason_Code", "RMA Reason code", Field.FieldTypes.String, false, "taFSRMALine");
            CreateField(13, "NOTETXT", "Notes text", Field.FieldTypes.String, false, "taFSRMALine");

            // RETORIG offers None ("1", the item passing true), Service Call ("2") and SOP ("3").
            // The RMA master defines the same three items with the same values and order, and the
            // two lists are best kept in step.
            CreateField(14, "RETORIG", "Origin", Field.FieldTypes.List, false, "taFSRMALine");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRMALine"), "RETORIG"), "None", "1", true);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRMALine"), "RETORIG"), "Service Call", "2", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRMALine"), "RETORIG"), "SOP", "3", false);

            // RETREF holds the referenced document number as a string. EQPLINE and LNITMSEQ are
            // Number fields with the same names the service call nodes use for their sequence
            // numbers.
            CreateField(15, "RETREF", "Reference document number", Field.FieldTypes.String, false, "taFSRMALine");
            CreateField(16, "EQPLINE", "Equipment sequence number", Field.FieldTypes.Number, false, "taFSRMALine");
            CreateField(17, "LNITMSEQ", "Service call sequence number", Field.FieldTypes.Number, false, "taFSRMALine");

            // SVC_RMA_From_Service gets Yes "1" and No "0" here, and neither item passes true. On
            // the RMA master, No passes true.
            CreateField(18, "SVC_RMA_From_Service", "Created from service call", Field.FieldTypes.Checkbox, false, "taFSRMALine");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRMALine"), "SVC_RMA_From_Service"), "Yes", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRMALine"), "SVC_RMA_From_Service"), "No", "0", false);

            // CMPNTSEQ and SOP_Line_Item_Sequence are optional Number fields for the sales invoice
            // the return came from.
            CreateField(19, "CMPNTSEQ", "Sales invoice component sequence number", Field.FieldTypes.Number, false, "taFSRMALine");
            CreateField(20, "SOP_Line_Item_Sequence", "Sales invoice sequence number", Field.FieldTypes.Number, false, "taFSRMALine");
            // Fields 21 to 30 are five date and time pairs: entry, expected return, commit, actual
            // return and close. PRMDATE follows as a single date. Every part of a pair is its own
            // field with its own name.
            CreateField(21, "ENTDTE", "RMA entry date", Field.FieldTypes.Date, false, "taFSRMALine");
            CreateField(22, "ENTTME", "RMA entry time", Field.FieldTypes.Date, false, "taFSRMALine");
            CreateField(23, "ETADTE", "Expected return date", Field.FieldTypes.Date, false, "taFSRMALine");
            CreateField(24, "ETATME", "Expected return time", Field.FieldTypes.Date, false, "taFSRMALine");
            CreateField(25, "Commit_Date", "Commit date", Field.FieldTypes.Date, false, "taFSRMALine");
            CreateField(26, "Commit_Time", "Commit time", Field.FieldTypes.Date, false, "taFSRMALine");
            CreateField(27, "RETUDATE", "Actual return date", Field.FieldTypes.Date, false, "taFSRMALine");
            CreateField(28, "Return_Time", "Actual return time", Field.FieldTypes.Date, false, "taFSRMALine");
            CreateField(29, "COMPDTE", "Close date", Field.FieldTypes.Date, false, "taFSRMALine");
            CreateField(30, "COMPTME", "Close time", Field.FieldTypes.Date, false, "taFSRMALine");
            CreateField(31, "PRMDATE", "Date promised", Field.FieldTypes.Date, false, "taFSRMALine");
            // USERID and OFFID are optional strings here. Both names recur on the RMA and RTV
            // master nodes.
            CreateField(32, "USERID", "Created user", Field.FieldTypes.String, false, "taFSRMALine");
            CreateField(33, "OFFID", "Office ID", Field.FieldTypes.String, false, "taFSRMALine");
            // The return location block (34 to 41) uses the same names, such as RTRNNAME,
            // SVC_Return_State and Return_Country, as fields 19 to 26 on the RMA master.
            CreateField(34, "RTRNNAME", "Return location name", Field.FieldTypes.String, false, "taFSRMALine");
            CreateField(35, "RETADDR1", "Return address 1", Field.FieldTypes.String, false, "taFSRMALine");
            CreateField(36, "RETADDR2", "Return address 2", Field.FieldTypes.String, false, "taFSRMALine");
            CreateField(37, "RETADDR3", "Return address 3", Field.FieldTypes.String, false, "taFSRMALine");
            CreateField(38, "RTRNCITY", "Return city", Field.FieldTypes.String, false, "taFSRMALine");
            CreateField(39, "SVC_Return_State", "Return state", Field.FieldTypes.String, false, "taFSRMALine");
            CreateField(40, "RTRNZIP", "Return postal code", Field.FieldTypes.String, false, "taFSRMALine");
            CreateField(41, "Return_Country", "Return country", Field.FieldTypes.String, false, "taFSRMALine");
            // The customer block (42 to 50) matches the RMA master's fields 30 to 38 name for
            // name, including ZIPCODE.
            CreateField(42, "CUSTNAME", "Customer name", Field.FieldTypes.String, false, "taFSRMALine");
            CreateField(43, "CONTACT", "Customer contact", Field.FieldTypes.String, false, "taFSRMALine");
            // Only the spacing of this call differs from its neighbours. Its arguments follow the
            // same pattern as the other address lines.
            CreateField(44, "ADDRESS1", "Customer address 1", Field.FieldTypes.String,false, "taFSRMALine");
            CreateField(45, "ADDRESS2", "Customer address 2", Field.FieldTypes.String, false, "taFSRMALine");
            CreateField(46, "ADDRESS3", "Customer address 3", Field.FieldTypes.String, false, "taFSRMALine");
            CreateField(47, "CITY", "Customer city", Field.FieldTypes.String, false, "taFSRMALine");
            CreateField(48, "STATE", "Customer state", Field.FieldTypes.String, false, "taFSRMALine");
            CreateField(49, "ZIPCODE", "Customer postal code", Field.FieldTypes.String, false, "taFSRMALine");
            CreateField(50, "COUNTRY", "Customer country", Field.FieldTypes.String, false, "taFSRMALine");
            // CSTPONBR is followed by quantity, unit of measure, unit cost, unit price and
            // extended price (52 to 56).
            CreateField(51, "CSTPONBR", "Customer PO number", Field.FieldTypes.String, false, "taFSRMALine");
            CreateField(52, "QUANTITY", "Quantity", Field.FieldTypes.String, false, "taFSRMALine");
            CreateField(53, "UOFM", "Unit of measure", Field.FieldTypes.String, false, "taFSRMALine");
            CreateField(54, "UNITCOST", "Unit cost", Field.FieldTypes.String, false, "taFSRMALine");
            CreateField(55, "UNITPRCE", "Unit price", Field.FieldTypes.String, false, "taFSRMALine");
            CreateField(56, "XTNDPRCE", "Extended price", Field.FieldTypes.String, false, "taFSRMALine");

            // CUSTOWN and FACTSEAL are Checkbox fields with Yes "1" and No "0", and No passes
            // true. On the RTV line, CUSTOWN is labelled TRUE and FALSE instead.
            CreateField(57, "CUSTOWN", "Owned by customer", Field.FieldTypes.Checkbox, false, "taFSRMALine");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRMALine"), "CUSTOWN"), "Yes", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRMALine"), "CUSTOWN"), "No", "0", true);

            CreateField(58, "FACTSEAL", "Factory sealed", Field.FieldTypes.Checkbox, false, "taFSRMALine");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRMALine"), "FACTSEAL"), "Yes", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRMALine"), "FACTSEAL"), "No", "0", true);

            // The flat rate repair price, repair price, not-to-exceed price and repair cost are
            // optional Number fields.
            CreateField(59, "Flat_Rate_Repair_Price", "Flat rate repair price", Field.FieldTypes.Number, false, "taFSRMALine");
            CreateField(60, "Repair_Price", "Repair price", Field.FieldTypes.Number, false, "taFSRMALine");
            CreateField(61, "NTE_Price", "Not to exceed price", Field.FieldTypes.Number, false, "taFSRMALine");
            CreateField(62, "Repair_Cost", "Repair cost", Field.FieldTypes.Number, false, "taFSRMALine");
            // Bill_of_Lading and SHIPMTHD take the same names on the RMA master and RTV nodes. On
            // the RTV nodes they are labelled as the return leg.
            CreateField(63, "Bill_of_Lading", "Bill of lading", Field.FieldTypes.String, false, "taFSRMALine");
            CreateField(64, "SHIPMTHD", "Shipping method", Field.FieldTypes.String, false, "taFSRMALine");
            // The replacement block (65 to 71) covers location, item, unit of measure, price
            // level, quantity, cost and price. Location_Code_Replacemen is used exactly as
            // spelled.
            CreateField(65, "Location_Code_Replacemen", "Replacement location code", Field.FieldTypes.String, false, "taFSRMALine");
            CreateField(66, "Replace_Item_Number", "Replacement item number", Field.FieldTypes.String, false, "taFSRMALine");
            CreateField(67, "Replace_U_Of_M", "Replacement unit of measure", Field.FieldTypes.String, false, "taFSRMALine");
            CreateField(68, "Replace_Price_Level", "Replacement price level", Field.FieldTypes.String, false, "taFSRMALine");
            CreateField(69, "Replace_QTY", "Replacement quantity", Field.FieldTypes.Number, false, "taFSRMALine");
            CreateField(70, "Replace_Cost", "Replacement unit cost", Field.FieldTypes.Number, false, "taFSRMALine");
            CreateField(71, "Replace_Price", "Replacement unit price", Field.FieldTypes.Number, false, "taFSRMALine");
            // Item_Number_Invoice is a separate string from ITEMNMBR and from the replacement and
            // return item numbers around it.
            CreateField(72, "Item_Number_Invoice", "Invoice item number", Field.FieldTypes.String, false, "taFSRMALine");
            // The five user-defined strings take numbers 73 to 77 on this node, with the same
            // names as on the equipment node.
            CreateField(73, "USERDEF1", "User defined 1", Field.FieldTypes.String, false, "taFSRMALine");
            CreateField(74, "USERDEF2", "User defined 2", Field.FieldTypes.String, false, "taFSRMALine");
            CreateField(75, "USRDEF03", "User defined 3", Field.FieldTypes.String, false, "taFSRMALine");
            CreateField(76, "USRDEF04", "User defined 4", Field.FieldTypes.String, false, "taFSRMALine");
            CreateField(77, "USRDEF05", "User defined 5", Field.FieldTypes.String, false, "taFSRMALine");
            // CURNCYID is optional here, as on every node that carries it.
            CreateField(78, "CURNCYID", "Currency ID", Field.FieldTypes.String, false, "taFSRMALine");

            // The return item block (79 to 87) holds item, description, location, quantity, unit
            // of measure, cost, price level, price and extended price. SVC_Extended_Return_Pric is
            // used exactly as spelled.
            CreateField(79, "Return_Item_Number", "Return item number", Field.FieldTypes.String, false, "taFSRMALine");
            CreateField(80, "Return_Item_Description", "Return item description", Field.FieldTypes.String, false, "taFSRMALine");
            CreateField(81, "Return_Location_Code", "Return location code", Field.FieldTypes.String, false, "taFSRMALine");
            CreateField(82, "Return_QTY", "Return quantity", Field.FieldTypes.Number, false, "taFSRMALine");
            CreateField(83, "Return_U_Of_M", "Return unit of measure", Field.FieldTypes.String, false, "taFSRMALine");
            CreateField(84, "RETCOST", "Return unit cost", Field.FieldTypes.Number, false, "taFSRMALine");
            CreateField(85, "SVC_Return_Price_Level", "Return price level", Field.FieldTypes.String, false, "taFSRMALine");
            CreateField(86, "SVC_Return_Price", "Return unit price", Field.FieldTypes.Number, false, "taFSRMALine");
            CreateField(87, "SVC_Extended_Return_Pric", "Return extended price", Field.FieldTypes.Number, false, "taFSRMALine");

            // SVC_SCM_Complete uses Yes "1" and No "0", and No passes true.
            CreateField(88, "SVC_SCM_Complete", "SCM complete", Field.FieldTypes.Checkbox, false, "taFSRMALine");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRMALine"), "SVC_SCM_Complete"), "Yes", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRMALine"), "SVC_SCM_Complete"), "No", "0", true);

            // SVC_FO_ID, shown as Front office integration ID, is an optional string that also
            // appears on the RMA master, service call master and service call line.
            CreateField(89, "SVC_FO_ID", "Front office integration ID", Field.FieldTypes.String, false, "taFSRMALine");

            // UpdateIfExists is field 90, the last field on the RMA line. It follows the
            // TRUE/FALSE pattern with FALSE passing true.
            CreateField(90, "UpdateIfExists", "Update if exists", Field.FieldTypes.Option, false, "taFSRMALine");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRMALine"), "UpdateIfExists"), "TRUE", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRMALine"), "UpdateIfExists"), "FALSE", "0", true);

            // RMA serial
            CreateNode("taFSRMALineSerial", "Add Serial Number", 44, false, true);

            // The first five serial fields repeat the RMA line's type, number, customer, address
            // code and line sequence. All five pass true, including LNSEQNBR, which is optional on
            // the line node.
            CreateField(1, "Return_Record_Type", "RMA type", Field.FieldTypes.Number, true, "taFSRMALineSerial");
            CreateField(2, "RETDOCID", "RMA number", Field.FieldTypes.String, true, "taFSRMALineSerial");
            CreateField(3, "CUSTNMBR", "Customer number", Field.FieldTypes.String, true, "taFSRMALineSerial");
            CreateField(4, "ADRSCODE", "Customer address code", Field.FieldTypes.String, true, "taFSRMALineSerial");
            CreateField(5, "LNSEQNBR", "Sequence number", Field.FieldTypes.Number, true, "taFSRMALineSerial");

            // QTYTYPE is a flagged List with On Hand "1", Returned "2", In Use "3", In Service "4"
            // and Damaged "5". On Hand passes true here. The RTV serial and service call serial
            // nodes reuse the same labels and values.
            CreateField(6, "QTYTYPE", "Quantity Type", Field.FieldTypes.List, true, "taFSRMALineSerial");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRMALineSerial"), "QTYTYPE"), "On Hand", "1", true);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRMALineSerial"), "QTYTYPE"), "Returned", "2", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRMALineSerial"), "QTYTYPE"), "In Use", "3", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRMALineSerial"), "QTYTYPE"), "In Service", "4", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRMALineSerial"), "QTYTYPE"), "Damaged", "5", false);

            // SERLTQTY is an Amount rather than a Number, as on the other two serial nodes.
            CreateField(7, "SERLTQTY", "Serial/Lot quantity", Field.FieldTypes.Amount, false, "taFSRMALineSerial");
            // ITEMNMBR, SERLNMBR and LOCNCODE (8, 9 and 10) pass true. SLTSQNUM and BIN after them
            // pass false.
            CreateField(8, "ITEMNMBR", "Item number", Field.FieldTypes.String, true, "taFSRMALineSerial");
            CreateField(9, "SERLNMBR", "Serial number", Field.FieldTypes.String, true, "taFSRMALineSerial");
            CreateField(10, "LOCNCODE", "Location code", Field.FieldTypes.String, true, "taFSRMALineSerial");
            CreateField(11, "SLTSQNUM", "Serial sequence number", Field.FieldTypes.Number, false, "taFSRMALineSerial");
            CreateField(12, "BIN", "Bin number", Field.FieldTypes.String, false, "taFSRMALineSerial");

            // SVC_Original_Serial gets Yes "1" and No "0", and neither passes true. ReplaceItem
            // below gets the same pair, also with neither passing true.
            CreateField(13, "SVC_Original_Serial", "Original inventory serial", Field.FieldTypes.Checkbox, false, "taFSRMALineSerial");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRMALineSerial"), "SVC_Original_Serial"), "Yes", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRMALineSerial"), "SVC_Original_Serial"), "No", "0", false);

            // DATERECD is the serial node's only date.
            CreateField(14, "DATERECD", "Date received", Field.FieldTypes.Date, false, "taFSRMALineSerial");

            // ReplaceItem is a Checkbox, field 15, and the last field before UpdateIfExists.
            CreateField(15, "ReplaceItem", "Replacement item", Field.FieldTypes.Checkbox, false, "taFSRMALineSerial");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRMALineSerial"), "ReplaceItem"), "Yes", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRMALineSerial"), "ReplaceItem"), "No", "0", false);

            // UpdateIfExists is field 16 and closes the RMA serial node with the TRUE/FALSE
            // pattern.
            CreateField(16, "UpdateIfExists", "Update if exists", Field.FieldTypes.Option, false, "taFSRMALineSerial");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRMALineSerial"), "UpdateIfExists"), "TRUE", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRMALineSerial"), "UpdateIfExists"), "FALSE", "0", true);

            // RMA Master
            CreateNode("taFSRMAMaster", "Create RMA", 46, false, true);

            // On the RMA master only Return_Record_Type, RETDOCID and RETTYPE (1, 2 and 6) pass
            // true. The customer and location fields pass false, while the line and serial nodes
            // flag them.
            CreateField(1, "Return_Record_Type", "RMA type", Field.FieldTypes.Number, true, "taFSRMAMaster");
            CreateField(2, "RETDOCID", "RMA number", Field.FieldTypes.String, true, "taFSRMAMaster");

            // The RETORIG items must match the RMA line's list exactly: None "1" passes true,
            // Service Call is "2" and SOP is "3".
            CreateField(3, "RETORIG", "Origin", Field.FieldTypes.List, false, "taFSRMAMaster");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRMAMaster"), "RETORIG"), "None", "1", true);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRMAMaster"), "RETORIG"), "Service Call", "2", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRMAMaster"), "RETORIG"), "SOP", "3", false);

            // RETREF and RETSTAT are optional. RETTYPE, shown as Return Type, passes true here but
            // false on the RMA line.
            CreateField(4, "RETREF", "Reference document number", Field.FieldTypes.String, false, "taFSRMAMaster");
            CreateField(5, "RETSTAT", "RMA Status Code", Field.FieldTypes.String, false, "taFSRMAMaster");
            CreateField(6, "RETTYPE", "Return Type", Field.FieldTypes.String, true, "taFSRMAMaster");
            // The five date and time pairs (7 to 16) use Field.FieldTypes.Date for each date and
            // Field.FieldTypes.Time for each time.
            CreateField(7, "ENTDTE", "RMA entry date", Field.FieldTypes.Date, false, "taFSRMAMaster");
            CreateField(8, "ENTTME", "RMA entry time", Field.FieldTypes.Time, false, "taFSRMAMaster");
            CreateField(9, "ETADTE", "Expected return date", Field.FieldTypes.Date, false, "taFSRMAMaster");
            CreateField(10, "ETATME", "Expected return time", Field.FieldTypes.Time, false, "taFSRMAMaster");
            CreateField(11, "Commit_Date", "Commit date", Field.FieldTypes.Date, false, "taFSRMAMaster");
            CreateField(12, "Commit_Time", "Commit time", Field.FieldTypes.Time,false, "taFSRMAMaster");
            CreateField(13, "RETUDATE", "Actual return date", Field.FieldTypes.Date, false, "taFSRMAMaster");
            CreateField(14, "Return_Time", "Actual return time", Field.FieldTypes.Time, false, "taFSRMAMaster");
            CreateField(15, "COMPDTE", "Close date", Field.FieldTypes.Date, false, "taFSRMAMaster");
            CreateField(16, "COMPTME", "Close time", Field.FieldTypes.Time, false, "taFSRMAMaster");
            // USERID and OFFID are optional strings, as on the RMA line.
            CreateField(17, "USERID", "Created user", Field.FieldTypes.String, false, "taFSRMAMaster");
            CreateField(18, "OFFID", "Office ID", Field.FieldTypes.String, false, "taFSRMAMaster");
            // The return location block (19 to 26) mirrors fields 34 to 41 on the RMA line.
            CreateField(19, "RTRNNAME", "Return location name", Field.FieldTypes.String, false, "taFSRMAMaster");
            CreateField(20, "RETADDR1", "Return address 1", Field.FieldTypes.String, false, "taFSRMAMaster");
            CreateField(21, "RETADDR2", "Return address 2", Field.FieldTypes.String, false, "taFSRMAMaster");
            CreateField(22, "RETADDR3", "Return address 3", Field.FieldTypes.String, false, "taFSRMAMaster");
            CreateField(23, "RTRNCITY", "Return city", Field.FieldTypes.String, false, "taFSRMAMaster");
            CreateField(24, "SVC_Return_State", "Return state", Field.FieldTypes.String, false, "taFSRMAMaster");
            CreateField(25, "RTRNZIP", "Return postal code", Field.FieldTypes.String, false, "taFSRMAMaster");
            CreateField(26, "Return_Country", "Return country", Field.FieldTypes.String, false, "taFSRMAMaster");
            // LOCNCODE passes false here but true on the RMA line and RMA serial nodes.
            CreateField(27, "LOCNCODE", "Return location code", Field.FieldTypes.String, false, "taFSRMAMaster");
            // The customer block (28 to 38) uses the labels Customer ID and Customer Address ID,
            // where the line node says Customer number and Customer address code. The field names
            // are the same.
            CreateField(28, "CUSTNMBR", "Customer ID", Field.FieldTypes.String, false, "taFSRMAMaster");
            CreateField(29, "ADRSCODE", "Customer Address ID", Field.FieldTypes.String, false, "taFSRMAMaster");
            CreateField(30, "CUSTNAME", "Customer name", Field.FieldTypes.String, false, "taFSRMAMaster");
            CreateField(31, "CONTACT", "Customer contact", Field.FieldTypes.String, false, "taFSRMAMaster");
            CreateField(32, "ADDRESS1", "Customer address 1", Field.FieldTypes.String, false, "taFSRMAMaster");
            CreateField(33, "ADDRESS2", "Customer address 2", Field.FieldTypes.String, false, "taFSRMAMaster");
            CreateField(34, "ADDRESS3", "Customer address 3", Field.FieldTypes.String, false, "taFSRMAMaster");
            CreateField(35, "CITY", "Customer city", Field.FieldTypes.String, false, "taFSRMAMaster");
            CreateField(36, "STATE", "Customer state", Field.FieldTypes.String, false, "taFSRMAMaster");
            CreateField(37, "ZIPCODE", "Customer postal code", Field.FieldTypes.String, false, "taFSRMAMaster");
            CreateField(38, "COUNTRY", "Customer country", Field.FieldTypes.String, false, "taFSRMAMaster");
            // The notes, bill of lading and shipping method fields match the line node's names.
            CreateField(39, "NOTETXT", "Notes text", Field.FieldTypes.String, false, "taFSRMAMaster");
            CreateField(40, "Bill_of_Lading", "Bill of Lading", Field.FieldTypes.String, false, "taFSRMAMaster");
            CreateField(41, "SHIPMTHD", "Shipping Method", Field.FieldTypes.String, false, "taFSRMAMaster");
            // Bill_To_Customer and SVC_Bill_To_Address_Code give a second customer and address
            // pair, separate from CUSTNMBR and ADRSCODE above.
            CreateField(42, "Bill_To_Customer", "Bill To Customer ID", Field.FieldTypes.String, false, "taFSRMAMaster");
            CreateField(43, "SVC_Bill_To_Address_Code", "Bill To Customer Address ID", Field.FieldTypes.String, false, "taFSRMAMaster");
            // The user-defined strings take numbers 44 to 48 here.
            CreateField(44, "USERDEF1", "User defined 1", Field.FieldTypes.String, false, "taFSRMAMaster");
            CreateField(45, "USERDEF2", "User defined 2", Field.FieldTypes.String, false, "taFSRMAMaster");
            CreateField(46, "USRDEF03", "User defined 3", Field.FieldTypes.String, false, "taFSRMAMaster");
            CreateField(47, "USRDEF04", "User defined 4", Field.FieldTypes.String, false, "taFSRMAMaster");
            CreateField(48, "USRDEF05", "User defined 5", Field.FieldTypes.String, false, "taFSRMAMaster");
            // CURNCYID, CSTPONBR and SVC_RMA_Reason_Code are optional strings shared by name with
            // the RMA line.
            CreateField(49, "CURNCYID", "Currency ID", Field.FieldTypes.String, false, "taFSRMAMaster");
            CreateField(50, "CSTPONBR", "Customer PO number", Field.FieldTypes.String, false, "taFSRMAMaster");
            CreateField(51, "SVC_RMA_Reason_Code", "RMA Reason code", Field.FieldTypes.String, false, "taFSRMAMaster");

            // Here No ("0") passes true. On the RMA line neither item of this field does.
            CreateField(52, "SVC_RMA_From_Service", "Created from service call", Field.FieldTypes.Checkbox, false, "taFSRMAMaster");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRMAMaster"), "SVC_RMA_From_Service"), "Yes", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRMAMaster"), "SVC_RMA_From_Service"), "No", "0", true);

            // SVC_FO_ID is an optional string, the same name carried by the RMA line and the
            // service call nodes.
            CreateField(54, "SVC_FO_ID", "Front office integration ID", Field.FieldTypes.String, false, "taFSRMAMaster");

            // UpdateIfExists closes the RMA master with the TRUE/FALSE pattern, FALSE passing
            // true.
            CreateField(55, "UpdateIfExists", "Update if exists", Field.FieldTypes.Option, false, "taFSRMAMaster");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRMAMaster"), "UpdateIfExists"), "TRUE", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRMAMaster"), "UpdateIfExists"), "FALSE", "0", true);

            // Return line serial
            CreateNode("taFSRTVLineSerial", "Add Serial Number", 41, false, true);

            // The RTV serial node opens on vendor fields instead of customer fields. RTV_Number,
            // VENDORID and ADRSCODE pass true, and RTV_Line, the sequence number, passes false.
            CreateField(1, "RTV_Number", "RTV number", Field.FieldTypes.String, true, "taFSRTVLineSerial");
            CreateField(2, "RTV_Line", "Sequence number", Field.FieldTypes.Number, false, "taFSRTVLineSerial");
            CreateField(3, "VENDORID", "Vendor ID", Field.FieldTypes.String, true, "taFSRTVLineSerial");
            CreateField(4, "ADRSCODE", "Vendor address code", Field.FieldTypes.String, true, "taFSRTVLineSerial");

            // QTYTYPE uses the same five labels and values as on the RMA serial node. It passes
            // true itself, but none of its items passes true here.
            CreateField(5, "QTYTYPE", "Quantity type", Field.FieldTypes.List, true, "taFSRTVLineSerial");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRTVLineSerial"), "QTYTYPE"), "On Hand", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRTVLineSerial"), "QTYTYPE"), "Returned", "2", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRTVLineSerial"), "QTYTYPE"), "In Use", "3", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRTVLineSerial"), "QTYTYPE"), "In Service", "4", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRTVLineSerial"), "QTYTYPE"), "Damaged", "5", false);

            // SERLTQTY is an Amount and SLTSQNUM a Number, matching the RMA serial node.
            CreateField(6, "SERLTQTY", "Serial/Lot quantity", Field.FieldTypes.Amount, false, "taFSRTVLineSerial");
            CreateField(7, "SLTSQNUM", "Serial sequence number", Field.FieldTypes.Number, false, "taFSRTVLineSerial");

            // InOrOut gives two items, Sent/ Out "1", which passes true, and Received/ In "2". The
            // labels keep the space after the slash as written.
            CreateField(8, "InOrOut", "In/Out", Field.FieldTypes.List, false, "taFSRTVLineSerial");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRTVLineSerial"), "InOrOut"), "Sent/ Out", "1", true);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRTVLineSerial"), "InOrOut"), "Received/ In", "2", false);

            // ITEMNMBR and LOCNCODE pass true, but SERLNMBR passes false here, unlike on the RMA
            // serial node.
            CreateField(9, "ITEMNMBR", "Item number", Field.FieldTypes.String, true, "taFSRTVLineSerial");
            CreateField(10, "SERLNMBR", "Serial number", Field.FieldTypes.String, false, "taFSRTVLineSerial");
            CreateField(11, "LOCNCODE", "Location code", Field.FieldTypes.String, true, "taFSRTVLineSerial");
            CreateField(12, "BIN", "Bin number", Field.FieldTypes.String, false, "taFSRTVLineSerial");

            // The No item is registered before Yes here, and neither passes true. The values "0"
            // and "1" keep the same meaning as elsewhere.
            CreateField(13, "SVC_Original_Serial", "Original serial number", Field.FieldTypes.Checkbox, false, "taFSRTVLineSerial");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRTVLineSerial"), "SVC_Original_Serial"), "No", "0", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRTVLineSerial"), "SVC_Original_Serial"), "Yes", "1", false);

            CreateField(14, "DATERECD", "Date received", Field.FieldTypes.Date, false, "taFSRTVLineSerial");

            // Shipped has Yes "1" and No "0", and No passes true.
            CreateField(15, "Shipped", "Shipped", Field.FieldTypes.Checkbox, false, "taFSRTVLineSerial");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRTVLineSerial"), "Shipped"), "Yes", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRTVLineSerial"), "Shipped"), "No", "0", true);

            // CREATEEQUIPMENT registers No first, and No passes true. Only the call order differs
            // from Shipped above.
            CreateField(16, "CREATEEQUIPMENT", "Create equipment", Field.FieldTypes.Checkbox, false, "taFSRTVLineSerial");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRTVLineSerial"), "CREATEEQUIPMENT"), "No", "0", true);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRTVLineSerial"), "CREATEEQUIPMENT"), "Yes", "1", false);

            // UpdateIfExists is field 17, the last field on the RTV serial node.
            CreateField(17, "UpdateIfExists", "Update if exists", Field.FieldTypes.Option, false, "taFSRTVLineSerial");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRTVLineSerial"), "UpdateIfExists"), "TRUE", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRTVLineSerial"), "UpdateIfExists"), "FALSE", "0", true);

            // Add Return line
            CreateNode("taFSRTVLine", "Add Line", 42, false, true);

            // The RTV line passes true for RTV_Number, ITEMNMBR, UOFM, VENDORID and ADRSCODE.
            // RTV_Line, the sequence number, passes false.
            CreateField(1, "RTV_Number", "RTV number", Field.FieldTypes.String, true, "taFSRTVLine");
            CreateField(2, "RTV_Line", "Sequence number", Field.FieldTypes.Number, false, "taFSRTVLine");

            // RTV_Type passes false here but true on the RTV master.
            CreateField(3, "RTV_Type", "RTV Type", Field.FieldTypes.String, false, "taFSRTVLine");

            // VRMA_Document_ID and RETDOCID hold the vendor's and the customer's RMA numbers.
            // LNSEQNBR is a Number, but SVC_Process_SEQ_Number is typed String.
            CreateField(4, "VRMA_Document_ID", "Vendor's RMA Number", Field.FieldTypes.String, false, "taFSRTVLine");
            CreateField(5, "RETDOCID", "Customer's RMA Number", Field.FieldTypes.String, false, "taFSRTVLine");
            CreateField(6, "LNSEQNBR", "RMA line sequence number", Field.FieldTypes.Number, false, "taFSRTVLine");
            CreateField(7, "SVC_Process_SEQ_Number", "RMA process sequence number", Field.FieldTypes.String, false, "taFSRTVLine");
            // DSCRIPTN, REFRENCE and Reference2 are free strings.
            CreateField(8, "DSCRIPTN", "RTV description", Field.FieldTypes.String, false, "taFSRTVLine");
            CreateField(9, "REFRENCE", "Reference information", Field.FieldTypes.String, false, "taFSRTVLine");
            CreateField(10, "Reference2", "Additional reference information", Field.FieldTypes.String, false, "taFSRTVLine");
            // ITEMNMBR passes true and ITEMDESC does not. QUANTITY is an Amount, and UOFM after it
            // passes true.
            CreateField(11, "ITEMNMBR", "Item number", Field.FieldTypes.String, true, "taFSRTVLine");
            CreateField(12, "ITEMDESC", "Item description", Field.FieldTypes.String, false, "taFSRTVLine");
            CreateField(13, "QUANTITY", "Quantity", Field.FieldTypes.Amount, false, "taFSRTVLine");
            CreateField(14, "UOFM", "Unit of measure", Field.FieldTypes.String, true, "taFSRTVLine");
            // VENDORID and ADRSCODE pass true. ADRSCODE is labelled Vendor Address ID here, as on
            // the RTV master.
            CreateField(15, "VENDORID", "Vendor ID", Field.FieldTypes.String, true, "taFSRTVLine");
            CreateField(16, "ADRSCODE", "Vendor Address ID", Field.FieldTypes.String, true, "taFSRTVLine");
            // The ship-to block (17 to 24) uses the same names as fields 11 to 18 on the RTV
            // master, with ZIPCODE among the Ship_ names.
            CreateField(17, "Ship_Address_Name", "Contact person", Field.FieldTypes.String, false, "taFSRTVLine");
            CreateField(18, "Ship_Address_1", "Ship to address 1", Field.FieldTypes.String, false, "taFSRTVLine");
            CreateField(19, "Ship_Address_2", "Ship to address 2", Field.FieldTypes.String, false, "taFSRTVLine");
            CreateField(20, "Ship_Address_3", "Ship to address 3", Field.FieldTypes.String, false, "taFSRTVLine");
            CreateField(21, "Ship_City", "Ship to city", Field.FieldTypes.String, false, "taFSRTVLine");
            CreateField(22, "Ship_State", "Ship to state", Field.FieldTypes.String, false, "taFSRTVLine");
            CreateField(23, "ZIPCODE", "Ship to postal code", Field.FieldTypes.String, false, "taFSRTVLine");
            CreateField(24, "Ship_Country", "Ship to country", Field.FieldTypes.String, false, "taFSRTVLine");
            // VNDITNUM and Return_Item_Number are optional strings after the ship-to block.
            CreateField(25, "VNDITNUM", "Vendor's item number", Field.FieldTypes.String, false, "taFSRTVLine");
            CreateField(26, "Return_Item_Number", "Return item number", Field.FieldTypes.String, false, "taFSRTVLine");
            // LOCCODEB is the shipping location and LOCNCODE the receiving location, the same
            // split as on the RTV master.
            CreateField(27, "OFFID", "Office ID", Field.FieldTypes.String, false, "taFSRTVLine");
            CreateField(28, "LOCCODEB", "Shipping location code", Field.FieldTypes.String, false, "taFSRTVLine");
            CreateField(29, "LOCNCODE", "Receiving location code", Field.FieldTypes.String, false, "taFSRTVLine");
            // The date and time pairs (30 to 39) cover entry, promised, shipped, received and
            // close. Each date uses Date and each time uses Time.
            CreateField(30, "ENTDTE", "RTV entry date", Field.FieldTypes.Date, false, "taFSRTVLine");
            CreateField(31, "ENTTME", "RTV entry time", Field.FieldTypes.Time, false, "taFSRTVLine");
            CreateField(32, "PRMDATE", "Promised date", Field.FieldTypes.Date, false, "taFSRTVLine");
            CreateField(33, "Promised_Time", "Promised time", Field.FieldTypes.Time, false, "taFSRTVLine");
            CreateField(34, "Shipped_Date", "Date shipped", Field.FieldTypes.Date, false, "taFSRTVLine");
            CreateField(35, "Shipped_Time", "Time shipped", Field.FieldTypes.Time, false, "taFSRTVLine");
            CreateField(36, "Receiptdate", "Date received", Field.FieldTypes.Date, false, "taFSRTVLine");
            CreateField(37, "Receipt_Time", "Time received", Field.FieldTypes.Time, false, "taFSRTVLine");
            CreateField(38, "COMPDTE", "Close date", Field.FieldTypes.Date, false, "taFSRTVLine");
            CreateField(39, "COMPTME", "Close time", Field.FieldTypes.Time, false, "taFSRTVLine");
            // The _Out names hold the outbound bill of lading and method. Bill_of_Lading and
            // SHIPMTHD hold the return leg, matching the names used on the RMA nodes.
            CreateField(40, "Bill_of_Lading_Out", "Shipping bill of lading", Field.FieldTypes.String, false, "taFSRTVLine");
            CreateField(41, "Shipping_Method_Out", "Shipping method", Field.FieldTypes.String, false, "taFSRTVLine");
            CreateField(42, "Bill_of_Lading", "Return bill of lading", Field.FieldTypes.String, false, "taFSRTVLine");
            CreateField(43, "SHIPMTHD", "Return shipping method", Field.FieldTypes.String, false, "taFSRTVLine");
            // Tracking_Number and NOTETXT are optional strings.
            CreateField(44, "Tracking_Number", "Shipment tracking number", Field.FieldTypes.String, false, "taFSRTVLine");
            CreateField(45, "NOTETXT", "Notes text", Field.FieldTypes.String, false, "taFSRTVLine");

            // CUSTOWN uses TRUE and FALSE labels here, where the RMA line uses Yes and No. The
            // values are "1" and "0" in both places.
            CreateField(46, "CUSTOWN", "Owned by customer", Field.FieldTypes.Checkbox, false, "taFSRTVLine");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRTVLine"), "CUSTOWN"), "TRUE", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRTVLine"), "CUSTOWN"), "FALSE", "0", true);

            // The user-defined strings take numbers 47 to 51 on the RTV line.
            CreateField(47, "USERDEF1", "User defined 1", Field.FieldTypes.String, false, "taFSRTVLine");
            CreateField(48, "USERDEF2", "User defined 2", Field.FieldTypes.String, false, "taFSRTVLine");
            CreateField(49, "USRDEF03", "User defined 3", Field.FieldTypes.String, false, "taFSRTVLine");
            CreateField(50, "USRDEF04", "User defined 4", Field.FieldTypes.String, false, "taFSRTVLine");
            CreateField(51, "USRDEF05", "User defined 5", Field.FieldTypes.String, false, "taFSRTVLine");
            CreateField(52, "CURNCYID", "Currency ID", Field.FieldTypes.String, false, "taFSRTVLine");
            // Four price and cost pairs (53 to 60), for part, labor, expense and travel, are all
            // Amount fields.
            CreateField(53, "Part_Price", "Unit price", Field.FieldTypes.Amount, false, "taFSRTVLine");
            CreateField(54, "Part_Cost", "Unit cost", Field.FieldTypes.Amount, false, "taFSRTVLine");
            CreateField(55, "Labor_Price", "Labor price", Field.FieldTypes.Amount, false, "taFSRTVLine");
            CreateField(56, "Labor_Cost", "Labor cost", Field.FieldTypes.Amount, false, "taFSRTVLine");
            CreateField(57, "Expense_Price", "Expense price", Field.FieldTypes.Amount, false, "taFSRTVLine");
            CreateField(58, "Expense_Cost", "Expense cost", Field.FieldTypes.Amount, false, "taFSRTVLine");
            CreateField(59, "Travel_Price", "Travel price", Field.FieldTypes.Amount, false, "taFSRTVLine");
            CreateField(60, "Travel_Cost", "Travel cost", Field.FieldTypes.Amount, false, "taFSRTVLine");

            // UpdateIfExists is field 61 and closes the RTV line.
            CreateField(61, "UpdateIfExists", "Update if exists", Field.FieldTypes.Option, false, "taFSRTVLine");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRTVLine"), "UpdateIfExists"), "TRUE", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRTVLine"), "UpdateIfExists"), "FALSE", "0", true);

            // Return Master 
            CreateNode("taFSRTVMaster", "Create RTV", 43, false, true);

            // On the RTV master, RTV_Number, RTV_Type, VENDORID and ADRSCODE (1, 2, 7 and 10) pass
            // true.
            CreateField(1, "RTV_Number", "RTV number", Field.FieldTypes.String, true, "taFSRTVMaster");
            CreateField(2, "RTV_Type", "RTV Type", Field.FieldTypes.String, true, "taFSRTVMaster");
            // RTV_Return_Status and the two RMA numbers are optional. They use the same names as
            // the RTV line where both carry them.
            CreateField(3, "RTV_Return_Status", "RTV Status", Field.FieldTypes.String, false, "taFSRTVMaster");
            CreateField(4, "VRMA_Document_ID", "Vendor's RMA Number", Field.FieldTypes.String, false, "taFSRTVMaster");
            CreateField(5, "RETDOCID", "Customer's RMA Number", Field.FieldTypes.String, false, "taFSRTVMaster");
            CreateField(6, "DSCRIPTN", "RTV description", Field.FieldTypes.String, false, "taFSRTVMaster");
            CreateField(7, "VENDORID", "Vendor ID", Field.FieldTypes.String, true, "taFSRTVMaster");
            CreateField(8, "VENDNAME", "Vendor name", Field.FieldTypes.String, false, "taFSRTVMaster");

            // CKHOLD is a Checkbox with TRUE "1" and FALSE "0" here, and FALSE passes true. The
            // service call master uses the same field name with a Number type and other labels.
            CreateField(9, "CKHOLD", "Check vendor's hold status", Field.FieldTypes.Checkbox, false, "taFSRTVMaster");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRTVMaster"), "CKHOLD"), "TRUE", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRTVMaster"), "CKHOLD"), "FALSE", "0", true);

            CreateField(10, "ADRSCODE", "Vendor Address ID", Field.FieldTypes.String, true, "taFSRTVMaster");
            // The ship-to block runs from 11 to 18 here and from 17 to 24 on the RTV line.
            CreateField(11, "Ship_Address_Name", "Contact person", Field.FieldTypes.String, false, "taFSRTVMaster");
            CreateField(12, "Ship_Address_1", "Ship to address 1", Field.FieldTypes.String, false, "taFSRTVMaster");
            CreateField(13, "Ship_Address_2", "Ship to address 2", Field.FieldTypes.String, false, "taFSRTVMaster");
            CreateField(14, "Ship_Address_3", "Ship to address 3", Field.FieldTypes.String, false, "taFSRTVMaster");
            CreateField(15, "Ship_City", "Ship to city", Field.FieldTypes.String, false, "taFSRTVMaster");
            CreateField(16, "Ship_State", "Ship to state", Field.FieldTypes.String, false, "taFSRTVMaster");
            CreateField(17, "ZIPCODE", "Ship to postal code", Field.FieldTypes.String, false, "taFSRTVMaster");
            CreateField(18, "Ship_Country", "Ship to country", Field.FieldTypes.String, false, "taFSRTVMaster");
            // The master carries only the entry date and time. The other date and time pairs
            // appear on the RTV line alone.
            CreateField(19, "ENTDTE", "RTV entry date", Field.FieldTypes.Date, false, "taFSRTVMaster");
            CreateField(20, "ENTTME", "RTV entry time", Field.FieldTypes.Time, false, "taFSRTVMaster");
            // The shipping and receiving locations and the two bill of lading and method pairs
            // match the RTV line's names.
            CreateField(21, "LOCCODEB", "Shipping location code", Field.FieldTypes.String, false, "taFSRTVMaster");
            CreateField(22, "LOCNCODE", "Receiving location code", Field.FieldTypes.String, false, "taFSRTVMaster");
            CreateField(23, "Bill_of_Lading_Out", "Shipping bill of lading", Field.FieldTypes.String, false, "taFSRTVMaster");
            CreateField(24, "Shipping_Method_Out", "Shipping method", Field.FieldTypes.String, false, "taFSRTVMaster");
            CreateField(25, "Bill_of_Lading", "Return bill of lading", Field.FieldTypes.String, false, "taFSRTVMaster");
            CreateField(26, "SHIPMTHD", "Return shipping method", Field.FieldTypes.String, false, "taFSRTVMaster");
            // OFFID, NOTETXT and USERID are optional strings.
            CreateField(27, "OFFID", "Office ID", Field.FieldTypes.String, false, "taFSRTVMaster");
            CreateField(28, "NOTETXT", "Notes text", Field.FieldTypes.String, false, "taFSRTVMaster");
            CreateField(29, "USERID", "Created user", Field.FieldTypes.String, false, "taFSRTVMaster");
            // The user-defined strings take numbers 30 to 34 here.
            CreateField(30, "USERDEF1", "User defined 1", Field.FieldTypes.String, false, "taFSRTVMaster");
            CreateField(31, "USERDEF2", "User defined 2", Field.FieldTypes.String, false, "taFSRTVMaster");
            CreateField(32, "USRDEF03", "User defined 3", Field.FieldTypes.String, false, "taFSRTVMaster");
            CreateField(33, "USRDEF04", "User defined 4", Field.FieldTypes.String, false, "taFSRTVMaster");
            CreateField(34, "USRDEF05", "User defined 5", Field.FieldTypes.String, false, "taFSRTVMaster");
            CreateField(35, "CURNCYID", "Currency ID", Field.FieldTypes.String, false, "taFSRTVMaster");

            // UpdateIfExists is field 36 and closes the RTV master.
            CreateField(36, "UpdateIfExists", "Update if exists", Field.FieldTypes.Option, false, "taFSRTVMaster");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRTVMaster"), "UpdateIfExists"), "TRUE", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSRTVMaster"), "UpdateIfExists"), "FALSE", "0", true);

            // Service Call Master
            CreateNode("taFSServiceCallMaster", "Create Service Call", 37, false, true);

            // The service call master passes true only for SRVRECTYPE, CALLNBR and CUSTNMBR (1, 2
            // and 7). SRVRECTYPE is a Number here with no list items.
            CreateField(1, "SRVRECTYPE", "Service record type", Field.FieldTypes.Number, true, "taFSServiceCallMaster");
            CreateField(2, "CALLNBR", "Service call number", Field.FieldTypes.String, true, "taFSServiceCallMaster");
            // SRVSTAT, SRVTYPE and SVCDESCR are optional strings.
            CreateField(3, "SRVSTAT", "Service call status code", Field.FieldTypes.String, false, "taFSServiceCallMaster");
            CreateField(4, "SRVTYPE", "Service type", Field.FieldTypes.String, false, "taFSServiceCallMaster");
            CreateField(5, "SVCDESCR", "Service description", Field.FieldTypes.String, false, "taFSServiceCallMaster");
            // PriorityLevel is a Number with no list items, so its range is not set by this
            // method.
            CreateField(6, "PriorityLevel", "Priority level", Field.FieldTypes.Number, false, "taFSServiceCallMaster");
            CreateField(7, "CUSTNMBR", "Customer number", Field.FieldTypes.String, true, "taFSServiceCallMaster");
            CreateField(8, "Customer_Reference", "Customer reference", Field.FieldTypes.String, false, "taFSServiceCallMaster");
            // ADRSCODE passes false here, while the service call line and line serial nodes pass
            // true for it.
            CreateField(9, "ADRSCODE", "Address code", Field.FieldTypes.String, false, "taFSServiceCallMaster");
            // The address block (10 to 17) uses ZIP, like the equipment node, rather than ZIPCODE.
            CreateField(10, "CUSTNAME", "Customer name", Field.FieldTypes.String, false, "taFSServiceCallMaster");
            CreateField(11, "ADDRESS1", "Address 1", Field.FieldTypes.String, false, "taFSServiceCallMaster");
            CreateField(12, "ADDRESS2", "Address 2", Field.FieldTypes.String, false, "taFSServiceCallMaster");
            CreateField(13, "ADDRESS3", "Address 3", Field.FieldTypes.String, false, "taFSServiceCallMaster");
            CreateField(14, "CITY", "City", Field.FieldTypes.String, false, "taFSServiceCallMaster");
            CreateField(15, "STATE", "State", Field.FieldTypes.String, false, "taFSServiceCallMaster");
            CreateField(16, "ZIP", "Postal code", Field.FieldTypes.String, false, "taFSServiceCallMaster");
            CreateField(17, "COUNTRY", "Country", Field.FieldTypes.String, false, "taFSServiceCallMaster");
            CreateField(18, "CNTCPRSN", "Contact person", Field.FieldTypes.String, false, "taFSServiceCallMaster");
            // PHONE1 is the only phone field defined in this method.
            CreateField(19, "PHONE1", "Phone number", Field.FieldTypes.String, false, "taFSServiceCallMaster");

            // CKHOLD is typed Number here and still gets two list items with long labels. "0"
            // (Does not check hold status) passes true and "1" checks hold status.
            CreateField(20, "CKHOLD", "Check on hold status", Field.FieldTypes.Number, false, "taFSServiceCallMaster");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallMaster"), "CKHOLD"), "Does not check hold status", "0", true);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallMaster"), "CKHOLD"), "Checks hold status", "1", false);

            // OFFID, SVCAREA, TECHID and TIMEZONE share their names with the equipment node's
            // fields 21 to 24.
            CreateField(21, "OFFID", "Office ID", Field.FieldTypes.String, false, "taFSServiceCallMaster");
            CreateField(22, "SVCAREA", "Service area", Field.FieldTypes.String, false, "taFSServiceCallMaster");
            CreateField(23, "TECHID", "Technician ID", Field.FieldTypes.String, false, "taFSServiceCallMaster");
            CreateField(24, "TIMEZONE", "Time zone", Field.FieldTypes.String, false, "taFSServiceCallMaster");
            // CONTNBR and PRICELVL are optional strings. PRICELVL appears again on the service
            // call line.
            CreateField(25, "CONTNBR", "Contract number", Field.FieldTypes.String, false, "taFSServiceCallMaster");
            CreateField(26, "PRICELVL", "Price level", Field.FieldTypes.String, false, "taFSServiceCallMaster");
            // Six date and time pairs (27 to 38) cover entry, ETA, dispatch, arrival, complete and
            // response. Each date uses Date and each time uses Time.
            CreateField(27, "ENTDTE", "Entry date", Field.FieldTypes.Date, false, "taFSServiceCallMaster");
            CreateField(28, "ENTTME", "Entry time", Field.FieldTypes.Time, false, "taFSServiceCallMaster");
            CreateField(29, "ETADTE", "ETA date", Field.FieldTypes.Date, false, "taFSServiceCallMaster");
            CreateField(30, "ETATME", "ETA Time", Field.FieldTypes.Time, false, "taFSServiceCallMaster");
            CreateField(31, "DISPDTE", "Dispatch date", Field.FieldTypes.Date, false, "taFSServiceCallMaster");
            CreateField(32, "DISPTME", "Dispatch time", Field.FieldTypes.Time, false, "taFSServiceCallMaster");
            CreateField(33, "ARRIVDTE", "Arrival date", Field.FieldTypes.Date, false, "taFSServiceCallMaster");
            CreateField(34, "ARRIVTME", "Arrival time", Field.FieldTypes.Time, false, "taFSServiceCallMaster");
            CreateField(35, "COMPDTE", "Complete date", Field.FieldTypes.Date, false, "taFSServiceCallMaster");
            CreateField(36, "COMPTME", "Complete time", Field.FieldTypes.Time, false, "taFSServiceCallMaster");
            CreateField(37, "Response_Date", "Response date", Field.FieldTypes.Date, false, "taFSServiceCallMaster");
            CreateField(38, "Response_Time", "Response time", Field.FieldTypes.Time, false, "taFSServiceCallMaster");
            // SLPRSNID and PORDNMBR are optional strings.
            CreateField(39, "SLPRSNID", "Salesperson ID", Field.FieldTypes.String, false, "taFSServiceCallMaster");
            CreateField(40, "PORDNMBR", "Purchase order number", Field.FieldTypes.String, false, "taFSServiceCallMaster");
            CreateField(41, "NOTETXT", "Notes text", Field.FieldTypes.String, false, "taFSServiceCallMaster");
            // The user-defined strings take numbers 42 to 46 here.
            CreateField(42, "USERDEF1", "User defined 1", Field.FieldTypes.String, false, "taFSServiceCallMaster");
            CreateField(43, "USERDEF2", "User defined 2", Field.FieldTypes.String, false, "taFSServiceCallMaster");
            CreateField(44, "USRDEF03", "User defined 3", Field.FieldTypes.String, false, "taFSServiceCallMaster");
            CreateField(45, "USRDEF04", "User defined 4", Field.FieldTypes.String, false, "taFSServiceCallMaster");
            CreateField(46, "USRDEF05", "User defined 5", Field.FieldTypes.String, false, "taFSServiceCallMaster");

            // SVC_On_Hold is a Checkbox with TRUE "1" and FALSE "0", and FALSE passes true.
            CreateField(47, "SVC_On_Hold", "On hold", Field.FieldTypes.Checkbox, false, "taFSServiceCallMaster");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallMaster"), "SVC_On_Hold"), "TRUE", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallMaster"), "SVC_On_Hold"), "FALSE", "0", true);

            // PYMTRMID and CURNCYID are optional strings.
            CreateField(48, "PYMTRMID", "Payment terms ID", Field.FieldTypes.String, false, "taFSServiceCallMaster");
            CreateField(49, "CURNCYID", "Currency ID", Field.FieldTypes.String, false, "taFSServiceCallMaster");
            
            // AutoCreateLabor is an Option with Yes "1" and No "0", and No passes true.
            CreateField(50, "AutoCreateLabor", "Automatically create labor", Field.FieldTypes.Option, false, "taFSServiceCallMaster");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallMaster"), "AutoCreateLabor"), "Yes", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallMaster"), "AutoCreateLabor"), "No", "0", true);
            
            // UpdateIfExists is field 51 here. It is not the last field, since SVC_FO_ID follows
            // as 52.
            CreateField(51, "UpdateIfExists", "Update if exists", Field.FieldTypes.Option, false, "taFSServiceCallMaster");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallMaster"), "UpdateIfExists"), "TRUE", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallMaster"), "UpdateIfExists"), "FALSE", "0", true);

            // SVC_FO_ID closes the service call master as field 52.
            CreateField(52, "SVC_FO_ID", "Front office integration ID", Field.FieldTypes.String, false, "taFSServiceCallMaster");

            // Service Call Equipment 
            CreateNode("taFSServiceCallCodesEquipment", "Add Equipment", 38, false, true);

            // On the equipment codes node SRVRECTYPE is a List with only Quote "1" and Open "2",
            // and neither item passes true. The master's SRVRECTYPE is a Number with no items.
            CreateField(1, "SRVRECTYPE", "Service record type", Field.FieldTypes.List, true, "taFSServiceCallCodesEquipment");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallCodesEquipment"), "SRVRECTYPE"), "Quote", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallCodesEquipment"), "SRVRECTYPE"), "Open", "2", false);

            // CALLNBR passes true. The item, serial number and customer after it pass false.
            CreateField(2, "CALLNBR", "Call number", Field.FieldTypes.String, true, "taFSServiceCallCodesEquipment");
            CreateField(3, "ITEMNMBR", "Item number", Field.FieldTypes.String, false, "taFSServiceCallCodesEquipment");
            CreateField(4, "SERLNMBR", "Serial number", Field.FieldTypes.String, false, "taFSServiceCallCodesEquipment");
            CreateField(5, "CUSTNMBR", "Customer number", Field.FieldTypes.String, false, "taFSServiceCallCodesEquipment");
            // PROBCDE, CAUSECDE and RPRCODE are three free code strings with no list items.
            CreateField(6, "PROBCDE", "Problem code", Field.FieldTypes.String, false, "taFSServiceCallCodesEquipment");
            CreateField(7, "CAUSECDE", "Cause code", Field.FieldTypes.String, false, "taFSServiceCallCodesEquipment");
            CreateField(8, "RPRCODE", "Repair code", Field.FieldTypes.String, false, "taFSServiceCallCodesEquipment");
            // PMPERF is an optional Number.
            CreateField(12, "PMPERF", "PM performed", Field.FieldTypes.Number, false, "taFSServiceCallCodesEquipment");

            // The UpdateIfExists items are registered FALSE first, and FALSE passes true. The
            // values keep the usual "0" and "1".
            CreateField(13, "UpdateIfExists", "Update if exists", Field.FieldTypes.Option, false, "taFSServiceCallCodesEquipment");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallCodesEquipment"), "UpdateIfExists"), "FALSE", "0", true);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallCodesEquipment"), "UpdateIfExists"), "TRUE", "1", false);

            // Service call line serial
            CreateNode("taFSServiceCallLineSerial", "Add Serial Number", 39, false, true);

            // The line serial node's first five fields pass true: record type, call number,
            // customer, address code and EQPLINE.
            CreateField(1, "SRVRECTYPE", "Service record type", Field.FieldTypes.Number, true, "taFSServiceCallLineSerial");
            CreateField(2, "CALLNBR", "Service call number", Field.FieldTypes.String, true, "taFSServiceCallLineSerial");
            CreateField(3, "CUSTNMBR", "Customer number", Field.FieldTypes.String, true, "taFSServiceCallLineSerial");
            CreateField(4, "ADRSCODE", "Customer address code", Field.FieldTypes.String, true, "taFSServiceCallLineSerial");
            CreateField(5, "EQPLINE", "Equipment sequence number", Field.FieldTypes.Number, true, "taFSServiceCallLineSerial");

            // LINITMTYP uses letters as values: Additional Charge "A", Expense "E", Labor "L" and
            // Parts "P". Parts passes true. The service call line's list has the same letters
            // except A.
            CreateField(6, "LINITMTYP", "Service call line type", Field.FieldTypes.List, false, "taFSServiceCallLineSerial");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallLineSerial"), "LINITMTYP"), "Additional Charge", "A", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallLineSerial"), "LINITMTYP"), "Expense", "E", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallLineSerial"), "LINITMTYP"), "Labor", "L", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallLineSerial"), "LINITMTYP"), "Parts", "P", true);

            // LNITMSEQ passes true here but false on the service call line.
            CreateField(7, "LNITMSEQ", "Line sequence number", Field.FieldTypes.Number, true, "taFSServiceCallLineSerial");

            // QTYTYPE reuses the five labels and values of the other serial nodes, and none of its
            // items passes true here.
            CreateField(8, "QTYTYPE", "Quantity type", Field.FieldTypes.List, true, "taFSServiceCallLineSerial");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallLineSerial"), "QTYTYPE"), "On Hand", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallLineSerial"), "QTYTYPE"), "Returned", "2", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallLineSerial"), "QTYTYPE"), "In Use", "3", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallLineSerial"), "QTYTYPE"), "In Service", "4", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallLineSerial"), "QTYTYPE"), "Damaged", "5", false);

            // Item and serial number both pass true. The serial field is named SERLTNUM here, not
            // SERLNMBR as on the RMA and RTV serial nodes.
            CreateField(9, "ITEMNMBR", "Item number", Field.FieldTypes.String, true, "taFSServiceCallLineSerial");
            CreateField(10, "SERLTNUM", "Serial number", Field.FieldTypes.String, true, "taFSServiceCallLineSerial");
            // SERLTQTY is an Amount and SLTSQNUM a Number, as on the other serial nodes.
            CreateField(11, "SERLTQTY", "Serial/Lot quantity", Field.FieldTypes.Amount, false, "taFSServiceCallLineSerial");
            CreateField(12, "SLTSQNUM", "Serial sequence number", Field.FieldTypes.Number, false, "taFSServiceCallLineSerial");
            // LOCNCODE passes true and BIN does not.
            CreateField(13, "LOCNCODE", "Location code", Field.FieldTypes.String, true, "taFSServiceCallLineSerial");
            CreateField(14, "BIN", "Bin number", Field.FieldTypes.String, false, "taFSServiceCallLineSerial");

            // This UpdateIfExists uses the labels Do not update "0" and Update "1". Update passes
            // true, the opposite of the TRUE/FALSE nodes, where "0" passes true.
            CreateField(15, "UpdateIfExists", "Update if exists", Field.FieldTypes.Option, false, "taFSServiceCallLineSerial");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallLineSerial"), "UpdateIfExists"), "Do not update", "0", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallLineSerial"), "UpdateIfExists"), "Update", "1", true);

            // Service line
            CreateNode("taFSServiceCallLine", "Add Line", 40, false, true);

            // The service call line passes true for SRVRECTYPE and CALLNBR. EQPLINE and LNITMSEQ
            // pass false here, though the line serial node flags both.
            CreateField(1, "SRVRECTYPE", "Service record type", Field.FieldTypes.Number, true, "taFSServiceCallLine");
            CreateField(2, "CALLNBR", "Service call number", Field.FieldTypes.String, true, "taFSServiceCallLine");
            CreateField(3, "EQPLINE", "Equipment sequence number", Field.FieldTypes.Number, false, "taFSServiceCallLine");
            CreateField(4, "LNITMSEQ", "Line sequence number", Field.FieldTypes.Number, false, "taFSServiceCallLine");

            // LINITMTYP passes true and offers Expense "E", Labor "L" and Parts "P", with Parts
            // passing true.
            CreateField(5, "LINITMTYP", "Service call line type", Field.FieldTypes.List, true, "taFSServiceCallLine");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallLine"), "LINITMTYP"), "Expense", "E", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallLine"), "LINITMTYP"), "Labor", "L", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallLine"), "LINITMTYP"), "Parts", "P", true);

            // SRVSTAT and TECHID are optional strings on the line.
            CreateField(6, "SRVSTAT", "Status", Field.FieldTypes.String, false, "taFSServiceCallLine");
            CreateField(7, "TECHID", "Technician", Field.FieldTypes.String, false, "taFSServiceCallLine");
            // CUSTNMBR, ADRSCODE and ITEMNMBR (8 to 10) pass true.
            CreateField(8, "CUSTNMBR", "Customer number", Field.FieldTypes.String, true, "taFSServiceCallLine");
            CreateField(9, "ADRSCODE", "Customer address code", Field.FieldTypes.String, true, "taFSServiceCallLine");
            CreateField(10, "ITEMNMBR", "Item number", Field.FieldTypes.String, true, "taFSServiceCallLine");

            // CKNORETURNS has TRUE "1" and FALSE "0", and FALSE passes true.
            CreateField(11, "CKNORETURNS", "Do not create returnable lines", Field.FieldTypes.Checkbox, false, "taFSServiceCallLine");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallLine"), "CKNORETURNS"), "TRUE", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallLine"), "CKNORETURNS"), "FALSE", "0", true);

            CreateField(12, "ITEMDESC", "Item description", Field.FieldTypes.String, false, "taFSServiceCallLine");
            // LOCNCODE passes true and UOFM after it does not.
            CreateField(13, "LOCNCODE", "Location code", Field.FieldTypes.String, true, "taFSServiceCallLine");
            CreateField(14, "UOFM", "Unit of measure", Field.FieldTypes.String, false, "taFSServiceCallLine");
            // Four quantities (15 to 18) are Amount fields: ordered, allocated, backordered and
            // used. ATYALLOC is used exactly as spelled.
            CreateField(15, "QTYORDER", "Quantity", Field.FieldTypes.Amount, false, "taFSServiceCallLine");
            CreateField(16, "ATYALLOC", "Quantity allocated", Field.FieldTypes.Amount, false, "taFSServiceCallLine");
            CreateField(17, "QTYBACKO", "Quantity backordered", Field.FieldTypes.Amount, false, "taFSServiceCallLine");
            CreateField(18, "QTYSOLD", "Quantity used", Field.FieldTypes.Amount, false, "taFSServiceCallLine");
            // Unit cost, unit price and extended price are Amount fields, where the RMA line types
            // its equivalents as String.
            CreateField(19, "UNITCOST", "Unit cost", Field.FieldTypes.Amount, false, "taFSServiceCallLine");
            CreateField(20, "UNITPRCE", "Unit price", Field.FieldTypes.Amount, false, "taFSServiceCallLine");
            CreateField(21, "XTNDPRCE", "Extended price", Field.FieldTypes.Amount, false, "taFSServiceCallLine");
            CreateField(22, "NOTETXT", "Notes text", Field.FieldTypes.String, false, "taFSServiceCallLine");
            // The start and end date and time pairs are followed by TRANSTME and BILLABLTIM, both
            // typed Time.
            CreateField(23, "STRTDATE", "Start date", Field.FieldTypes.Date, false, "taFSServiceCallLine");
            CreateField(24, "STRTTIME", "Start time", Field.FieldTypes.Time, false, "taFSServiceCallLine");
            CreateField(25, "ENDDATE", "End date", Field.FieldTypes.Date, false, "taFSServiceCallLine");
            CreateField(26, "ENDTME", "End time", Field.FieldTypes.Time, false, "taFSServiceCallLine");
            CreateField(27, "TRANSTME", "Actual time", Field.FieldTypes.Time, false, "taFSServiceCallLine");
            CreateField(28, "BILLABLTIM", "Billable time", Field.FieldTypes.Time, false, "taFSServiceCallLine");
            // ENTDTE and ENTTME repeat the master's entry pair at line level.
            CreateField(29, "ENTDTE", "Entry date", Field.FieldTypes.Date, false, "taFSServiceCallLine");
            CreateField(30, "ENTTME", "Entry time", Field.FieldTypes.Time, false, "taFSServiceCallLine");
            // The three billable percentages (31 to 33) are Amount fields with no range set here.
            CreateField(31, "LABPCT", "Labor billable percentage", Field.FieldTypes.Amount, false, "taFSServiceCallLine");
            CreateField(32, "PARTPCT", "Parts billable percentage", Field.FieldTypes.Amount, false, "taFSServiceCallLine");
            CreateField(33, "MISCPCT", "Miscellaneous billable percentage", Field.FieldTypes.Amount, false, "taFSServiceCallLine");
            // CKCREATEPO has TRUE "1" and FALSE "0", and FALSE passes true. VENDORID and PRMDATE
            // follow it as fields 35 and 36.
            CreateField(34, "CKCREATEPO", "Create purchase order", Field.FieldTypes.Checkbox, false, "taFSServiceCallLine");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallLine"), "CKCREATEPO"), "TRUE", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallLine"), "CKCREATEPO"), "FALSE", "0", true);

            CreateField(35, "VENDORID", "Vendor number", Field.FieldTypes.String, false, "taFSServiceCallLine");
            CreateField(36, "PRMDATE", "Promised date", Field.FieldTypes.Date, false, "taFSServiceCallLine");
            // Start, end and total mileage are three separate Number fields. Nothing in this
            // method links Miles_Used to the other two.
            CreateField(37, "Miles_Start", "Starting mileage", Field.FieldTypes.Number, false, "taFSServiceCallLine");
            CreateField(38, "Miles_End", "Ending mileage", Field.FieldTypes.Number, false, "taFSServiceCallLine");
            CreateField(39, "Miles_Used", "Total mileage", Field.FieldTypes.Number, false, "taFSServiceCallLine");
            // PRICELVL on the line has the same name as on the service call master.
            CreateField(40, "PRICELVL", "Price level", Field.FieldTypes.String, false, "taFSServiceCallLine");

            // SVC_Address_Option offers four items, "1" to "4", and none passes true.
            // SVC_Misc_Address_Code follows it as a free string.
            CreateField(41, "SVC_Address_Option", "Address option", Field.FieldTypes.List, false, "taFSServiceCallLine");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallLine"), "SVC_Address_Option"), "Customer Address ID", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallLine"), "SVC_Address_Option"), "Tech Site", "2", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallLine"), "SVC_Address_Option"), "Misc Address Code", "3", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallLine"), "SVC_Address_Option"), "Transfer Header Modified", "4", false);

            CreateField(42, "SVC_Misc_Address_Code", "Miscellaneous address", Field.FieldTypes.String, false, "taFSServiceCallLine");

            // SVC_Disable_XFR_Grouping has True "1" and False "0", and False passes true.
            CreateField(43, "SVC_Disable_XFR_Grouping", "Consolidated transfers or purchase orders", Field.FieldTypes.Checkbox, false, "taFSServiceCallLine");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallLine"), "SVC_Disable_XFR_Grouping"), "True", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallLine"), "SVC_Disable_XFR_Grouping"), "False", "0", true);

            // Work_Type, CURNCYID and SVC_FO_ID are optional strings.
            CreateField(44, "Work_Type", "Work type code", Field.FieldTypes.String, false, "taFSServiceCallLine");
            CreateField(45, "CURNCYID", "Currency ID", Field.FieldTypes.String, false, "taFSServiceCallLine");
            CreateField(46, "SVC_FO_ID", "Front office integration ID", Field.FieldTypes.String, false, "taFSServiceCallLine");

            // UpdateIfExists uses Do not update "0" and Update "1" here, with Update passing true,
            // the same as the line serial node.
            CreateField(47, "UpdateIfExists", "Update if exists", Field.FieldTypes.Option, false, "taFSServiceCallLine");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallLine"), "UpdateIfExists"), "Do not update", "0", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallLine"), "UpdateIfExists"), "Update", "1", true);

            // PostGP10 is read once, at this point. When it is true the line gains fields 48 to
            // 50. When it is false the line ends at UpdateIfExists, field 47.
            if (PostGP10)
            {
                // NonInventory is a List with Inventory item "0", which passes true, and
                // Noninventory item "1".
                CreateField(48, "NonInventory", "Non-inventory items", Field.FieldTypes.List, false, "taFSServiceCallLine");
                CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallLine"), "NonInventory"), "Inventory item", "0", true);
                CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallLine"), "NonInventory"), "Noninventory item", "1", false);

                // Create_Overtime_Labor is an Option that registers False "0" first, and False
                // passes true.
                CreateField(49, "Create_Overtime_Labor", "Overtime rates to be used for labor outside schedule",  Field.FieldTypes.Option, false, "taFSServiceCallLine");
                CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallLine"), "Create_Overtime_Labor"), "False", "0", true);
                CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallLine"), "Create_Overtime_Labor"), "True", "1", false);

                // Overtime_Labor_Item_Number is an optional string and the last field added under
                // PostGP10.
                CreateField(50, "Overtime_Labor_Item_Number", "Overtime labor if auto overtime enabled",  Field.FieldTypes.String, false, "taFSServiceCallLine");
            }

            // Service call multitech
            CreateNode("taFSServiceCallMultiTech", "Specifies a multitech service call", 0, true, false);

            // The multitech node is the only one created with 0, true, false; every other node
            // passes a number, false, true. Its SRVRECTYPE is a List with Quote "1" and Open "2",
            // and neither passes true.
            CreateField(1, "SRVRECTYPE", "Service record type", Field.FieldTypes.List, true, "taFSServiceCallMultiTech");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallMultiTech"), "SRVRECTYPE"), "Quote", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallMultiTech"), "SRVRECTYPE"), "Open", "2", false);

            // Only SRVRECTYPE and CALLNBR pass true on this node. The item, serial number,
            // sequence numbers, customer and technician after them pass false.
            CreateField(2, "CALLNBR", "Call number", Field.FieldTypes.String, true, "taFSServiceCallMultiTech");
            CreateField(3, "ITEMNMBR", "Item number", Field.FieldTypes.String, false, "taFSServiceCallMultiTech");
            CreateField(4, "SERLNMBR", "Serial number", Field.FieldTypes.String, false, "taFSServiceCallMultiTech");
            // EQPLINE and LNITMSEQ are Number fields, here labelled equipment line number and line
            // item sequence number.
            CreateField(5, "EQPLINE", "Equipment line number", Field.FieldTypes.Number, false, "taFSServiceCallMultiTech");
            CreateField(6, "LNITMSEQ", "Line item sequence number", Field.FieldTypes.Number, false, "taFSServiceCallMultiTech");
            CreateField(7, "CUSTNMBR", "Customer number", Field.FieldTypes.String, false, "taFSServiceCallMultiTech");
            // TECHID, shown as Tech ID, is an optional string.
            CreateField(8, "TECHID", "Tech ID", Field.FieldTypes.String, false, "taFSServiceCallMultiTech");

            // The last UpdateIfExists uses No "0" and Yes "1", and neither item passes true.
            CreateField(9, "UpdateIfExists", "Update if exists flag", Field.FieldTypes.Option, false, "taFSServiceCallMultiTech");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallMultiTech"), "UpdateIfExists"), "No", "0", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taFSServiceCallMultiTech"), "UpdateIfExists"), "Yes", "1", false);
        }

        #endregion

        #endregion
    }
}
