/*
 * Registers five import nodes for company setup records and their fields, all from one method that
 * runs straight through. Each block calls CreateNode, then CreateField with positions counting up
 * from 1, and for checkbox, option and list fields it fetches the new field back through
 * GetNodeById and GetFieldnNode to attach choices with CreateFieldListItem. One nodeName variable
 * is shared by every block, so each field lands on whichever node name was assigned last. The only
 * branch is the PostGP10 check on the last node.
 */
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    // installation
    public static partial class MSGPInstall
    {
        /// <summary>
        /// Runs as a single sequence: a node must be created before any CreateField naming it, and
        /// a field before any list item looked up by its name.
        /// </summary>
        static void InstallCompanyNodes()
        {
            // Reassigned at the start of each later block; skipping a reassignment would attach
            // that block's fields to the previous node.
            var nodeName = "taCreateBank";
            // The third argument takes a distinct value per node, rising by one from 32 here to 36
            // for the internet address node.
            CreateNode(nodeName, "Create Bank", 32, false, true);
            // The first position is 1, and the field names and the required flag are passed for
            // each field. Only BANKID and BANKNAME are required; the other fourteen bank fields
            // are optional strings.
            CreateField(1, "BANKID", "Bank ID", Field.FieldTypes.String, true, nodeName);
            CreateField(2, "BANKNAME", "Bank Name", Field.FieldTypes.String, true, nodeName);
            CreateField(3, "ADDRESS1", "Address 1", Field.FieldTypes.String, false, nodeName);
            CreateField(4, "ADDRESS2", "Address 2", Field.FieldTypes.String, false, nodeName);
            CreateField(5, "ADDRESS3", "Address 3", Field.FieldTypes.String, false, nodeName);
            CreateField(6, "CITY", "City", Field.FieldTypes.String, false, nodeName);
            CreateField(7, "STATE", "State", Field.FieldTypes.String, false, nodeName);
            CreateField(8, "ZIPCODE", "Postal Code", Field.FieldTypes.String, false, nodeName);
            CreateField(9, "COUNTRY", "Country", Field.FieldTypes.String, false, nodeName);
            CreateField(10, "PHNUMBR1", "Phone Number 1", Field.FieldTypes.String, false, nodeName);
            CreateField(11, "PHNUMBR2", "Phone Number 2", Field.FieldTypes.String, false, nodeName);
            CreateField(12, "PHONE3", "Phone Number 3", Field.FieldTypes.String, false, nodeName);
            CreateField(13, "FAXNUMBR", "Fax Number", Field.FieldTypes.String, false, nodeName);
            CreateField(14, "TRNSTNBR", "Transit Number", Field.FieldTypes.String, false, nodeName);
            CreateField(15, "BNKBRNCH", "Bank Branch", Field.FieldTypes.String, false, nodeName);
            CreateField(16, "DDTRANUM", "DD Transit Number", Field.FieldTypes.String, false, nodeName);



            // Same pattern with a new node name, so position numbering restarts at 1 for this
            // node.
            nodeName = "taUpdateCreateCountryCode";
            CreateNode(nodeName, "Create Country Code", 33, false, true);
            // Both the code and its description are required, so a country row needs at least
            // these two values.
            CreateField(1, "CCode", "Country Code", Field.FieldTypes.String, true, nodeName);
            CreateField(2, "CCodeDesc", "Country Description", Field.FieldTypes.String, true, nodeName);
            CreateField(3, "ECFLAG", "EU Member", Field.FieldTypes.Checkbox, false, nodeName);
            // Looks the field up by node id and field name, so the name here must match the one
            // passed to CreateField exactly. The fourth argument is true only on the "0" choice.
            CreateFieldListItem(GetFieldnNode(GetNodeById(nodeName), "ECFLAG"), "TRUE", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById(nodeName), "ECFLAG"), "FALSE", "0", true);
            
            // Declared as Option rather than Checkbox, yet it gets the same TRUE/1 and FALSE/0
            // pair with FALSE flagged.
            CreateField(4, "UpdateIfExists", "Update if exists", Field.FieldTypes.Option, false, nodeName);
            CreateFieldListItem(GetFieldnNode(GetNodeById(nodeName), "UpdateIfExists"), "TRUE", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById(nodeName), "UpdateIfExists"), "FALSE", "0", true);


            nodeName = "taCreateCreditCard";
            CreateNode(nodeName, "Create Credit Card", 34, false, true);
            CreateField(1, "CARDNAME", "Credit Card Name", Field.FieldTypes.String, true, nodeName);
            // A List field whose two choices store "0" and "1". Unlike the TRUE/FALSE pairs,
            // neither choice passes true as the last argument.
            CreateField(2, "RCVBGRBX", "Card Type", Field.FieldTypes.List, false, nodeName);
            CreateFieldListItem(GetFieldnNode(GetNodeById(nodeName), "RCVBGRBX"), "Bank Card", "0", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById(nodeName), "RCVBGRBX"), "Charge Card", "1", false);
            // Each checkbox is followed at once by its own two items, so creation and choices stay
            // together per field.
            CreateField(3, "CBPAYBLE", "Used by company", Field.FieldTypes.Checkbox, false, nodeName);
            CreateFieldListItem(GetFieldnNode(GetNodeById(nodeName), "CBPAYBLE"), "TRUE", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById(nodeName), "CBPAYBLE"), "FALSE", "0", true);
            CreateField(4, "CBRCVBLE", "Accepted from customers", Field.FieldTypes.Checkbox, false, nodeName);
            CreateFieldListItem(GetFieldnNode(GetNodeById(nodeName), "CBRCVBLE"), "TRUE", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById(nodeName), "CBRCVBLE"), "FALSE", "0", true);
            CreateField(5, "CKBKNUM1", "Checkbook Number", Field.FieldTypes.String, false, nodeName);
            CreateField(6, "ACTNUMST", "Account Number", Field.FieldTypes.String, false, nodeName);
            CreateField(7, "VENDORID", "Vendor ID", Field.FieldTypes.String, false, nodeName);
            CreateField(8, "USERID", "User ID", Field.FieldTypes.String, false, nodeName);
            // The two date fields use Field.FieldTypes.Date. The next node repeats them, with
            // USERID and the same field names.
            CreateField(9, "CREATDDT", "Create date", Field.FieldTypes.Date, false, nodeName);
            CreateField(10, "MODIFDT", "Modified date", Field.FieldTypes.Date, false, nodeName);



            // Shipping methods need only SHIPMTHD; everything else, including the choice fields,
            // is optional.
            nodeName = "taCreateShippingMethod";
            CreateNode(nodeName, "Create Shipping Method", 35, false, true);
            CreateField(1, "SHIPMTHD", "Shipping Method", Field.FieldTypes.String, true, nodeName);
            CreateField(2, "SHMTHDSC", "Description", Field.FieldTypes.String, false, nodeName);
            CreateField(3, "PHONNAME", "Phone Number", Field.FieldTypes.String, false, nodeName);
            CreateField(4, "CONTACT", "Contact", Field.FieldTypes.String, false, nodeName);
            CreateField(5, "CARRACCT", "Carrier Account", Field.FieldTypes.String, false, nodeName);
            CreateField(6, "CARRIER", "Carrier", Field.FieldTypes.String, false, nodeName);
            CreateField(7, "SHIPTYPE", "Shipping Type", Field.FieldTypes.List, false, nodeName);
            CreateFieldListItem(GetFieldnNode(GetNodeById(nodeName), "SHIPTYPE"), "Pickup", "0", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById(nodeName), "SHIPTYPE"), "Delivery", "1", false);
            // UpdateIfExists sits at position 8, between the list field and the note text, so
            // positions follow the call order rather than grouping option fields last.
            CreateField(8, "UpdateIfExists", "Update if exists", Field.FieldTypes.Option, false, nodeName);
            CreateFieldListItem(GetFieldnNode(GetNodeById(nodeName), "UpdateIfExists"), "TRUE", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById(nodeName), "UpdateIfExists"), "FALSE", "0", true);
            CreateField(9, "NOTETEXT", "Note text", Field.FieldTypes.String, false, nodeName);
            CreateField(10, "USERID", "User ID", Field.FieldTypes.String, false, nodeName);
            CreateField(11, "CREATDDT", "Created date", Field.FieldTypes.Date, false, nodeName);
            CreateField(12, "MODIFDT", "Modified date", Field.FieldTypes.Date, false, nodeName);



            // Two required fields here, Master_Type and Master_ID, both plain strings with no
            // listed choices.
            nodeName = "taCreateInternetAddresses";
            CreateNode(nodeName, "Create Internet Address", 36, false, true);
            CreateField(1, "Master_Type", "Master Type", Field.FieldTypes.String, true, nodeName);
            CreateField(2, "Master_ID", "Master Record ID", Field.FieldTypes.String, true, nodeName);
            CreateField(3, "ADRSCODE", "Address code", Field.FieldTypes.String, false, nodeName);
            CreateField(4, "INET1", "E-mail address", Field.FieldTypes.String, false, nodeName);
            CreateField(5, "INET2", "Website address", Field.FieldTypes.String, false, nodeName);
            CreateField(6, "INET3", "FTP address", Field.FieldTypes.String, false, nodeName);
            CreateField(7, "INET4", "Image", Field.FieldTypes.String, false, nodeName);
            CreateField(8, "INET5", "Logon", Field.FieldTypes.String, false, nodeName);
            CreateField(9, "INET6", "Password", Field.FieldTypes.String, false, nodeName);
            CreateField(10, "INET7", "User Defined 1", Field.FieldTypes.String, false, nodeName);
            CreateField(11, "INET8", "User Defined 2", Field.FieldTypes.String, false, nodeName);
            CreateField(12, "INETINFO", "Internet Information", Field.FieldTypes.String, false, nodeName);
            // When PostGP10 is false the node ends at position 12. When it is true, positions 13
            // to 16 carry on in sequence, so numbering has no gaps in either case.
            if (PostGP10)
            {
                CreateField(13, "Messenger_Address", "Messenger address", Field.FieldTypes.String, false, nodeName);
                CreateField(14, "EmailBccAddress", "Email BCC address", Field.FieldTypes.String, false, nodeName);
                CreateField(15, "EmailCcAddress", "Email CC address", Field.FieldTypes.String, false, nodeName);
                CreateField(16, "EmailToAddress", "Email to address", Field.FieldTypes.String, false, nodeName);
            }
        }
    }
}
