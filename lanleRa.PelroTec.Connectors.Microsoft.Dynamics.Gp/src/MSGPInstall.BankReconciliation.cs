/*
 * Builds seven bank reconciliation nodes through one private method on the partial MSGPInstall
 * class. Each block is a CreateNode call, then CreateField calls that attach fields by repeating
 * the node's id string, then CreateFieldListItem calls that fill list fields with choices. The
 * list-item calls find their field again through GetNodeById and GetFieldnNode, so a node and its
 * field must already be registered when items are added, and the id and field-name strings must
 * match across all three calls. The method holds no state of its own and only issues the calls in
 * sequence. Field names such as CHEKBKID, depositnumber and the exchange-rate group recur on
 * several nodes, each time scoped by a different node id.
 */
using System;
using System.Collections.Generic;


namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public static partial class MSGPInstall
    {

        /// <summary>
        /// Takes no input and returns nothing, and every registration happens as a side effect of
        /// the helper calls. Running it twice issues every call again, and what the helpers do with
        /// a repeated node id is decided inside them, not here.
        /// </summary>
        private static void InstallBankReconciliationNodes()
        {

            #region Node - taBRBankDepositsHeader
            // The node id "taBRBankDepositsHeader" is typed out again in every CreateField and
            // lookup call of this block rather than shared through a constant, so renaming the
            // node means changing every occurrence. The third arguments of the nodes (3 to 9) do
            // not follow the order in which the nodes are created.
            CreateNode("taBRBankDepositsHeader", "Create Deposit Header", 4,
                isGroup: false, canDelete: true);

            // The first CreateField argument is a running position that restarts at 1 in each
            // node, and the fifth (false here) is the required flag. Each list item passes a
            // display label, its stored value as a string and a flag that is true for at most one
            // item per list in this method; here that item is "Enter/ Edit" with value "1".
            CreateField(1, "Option", "Deposit option", Field.FieldTypes.List, false, "taBRBankDepositsHeader");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankDepositsHeader"), "Option"), "Enter/ Edit", "1", true);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankDepositsHeader"), "Option"), "Void", "2", false);

            // DEPTYPE offers the values "1" to "3", and "Deposit With Receipt" is the flagged
            // item.
            CreateField(2, "DEPTYPE", "Deposit type", Field.FieldTypes.List, false, "taBRBankDepositsHeader");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankDepositsHeader"), "DEPTYPE"), "Deposit With Receipt", "1", true);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankDepositsHeader"), "DEPTYPE"), "Deposit Without Receipt", "2", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankDepositsHeader"), "DEPTYPE"), "Clear Unused Receipts", "3", false);

            // Dates use the Date type, money fields further down use Amount and counts use Number,
            // so the type passed decides which kind of value each field is declared to take.
            CreateField(3, "DEPDATE", "Deposit date", Field.FieldTypes.Date, false, "taBRBankDepositsHeader");
            CreateField(4, "GLPOSTDT", "Posting date", Field.FieldTypes.Date, false, "taBRBankDepositsHeader");
            // CHEKBKID and depositnumber are the only fields on this node created with the
            // required flag set to true. The delete and post nodes at the end ask for this same
            // pair, and there both are required as well.
            CreateField(5, "CHEKBKID", "Checkbook ID", Field.FieldTypes.String, true, "taBRBankDepositsHeader");
            CreateField(6, "depositnumber", "Deposit number", Field.FieldTypes.String, true, "taBRBankDepositsHeader");
            CreateField(7, "DSCRIPTN", "Description", Field.FieldTypes.String, false, "taBRBankDepositsHeader");
            // Totals and counts come in pairs by payment kind: checks, credit cards and currency
            // each get an Amount and a Number field, while coin at position 15 gets only an
            // amount.
            CreateField(8, "DepAmt", "Deposit amount", Field.FieldTypes.Amount, false, "taBRBankDepositsHeader");
            CreateField(9, "CheckTotal", "Check total", Field.FieldTypes.Amount, false, "taBRBankDepositsHeader");
            CreateField(10, "CheckCount", "Check count", Field.FieldTypes.Number, false, "taBRBankDepositsHeader");
            CreateField(11, "CreditCardTotal", "Credit card total", Field.FieldTypes.Amount, false, "taBRBankDepositsHeader");
            CreateField(12, "CreditCardCount", "Credit card count", Field.FieldTypes.Number, false, "taBRBankDepositsHeader");
            CreateField(13, "CurrencyAmount", "Currency total", Field.FieldTypes.Amount, false, "taBRBankDepositsHeader");
            CreateField(14, "CurrencyCount", "Currency count", Field.FieldTypes.Number, false, "taBRBankDepositsHeader");
            CreateField(15, "CoinAmount", "Coin total", Field.FieldTypes.Amount, false, "taBRBankDepositsHeader");
            // Positions 16 to 29 form the exchange-rate group. The deposit line and transaction
            // header nodes repeat it with the same field names, though their positions, some types
            // and the flagged list items differ.
            CreateField(16, "XCHGRATE", "Exchange rate", Field.FieldTypes.Amount, false, "taBRBankDepositsHeader");
            CreateField(17, "RATETPID", "Rate type ID", Field.FieldTypes.String, false, "taBRBankDepositsHeader");
            CreateField(18, "EXPNDATE", "Expiration date", Field.FieldTypes.Date, false, "taBRBankDepositsHeader");
            CreateField(19, "EXCHDATE", "Exchange date", Field.FieldTypes.Date, false, "taBRBankDepositsHeader");
            CreateField(20, "EXGTBDSC", "Exchange rate description", Field.FieldTypes.String, false, "taBRBankDepositsHeader");
            CreateField(21, "EXTBLSRC", "Exchange rate source", Field.FieldTypes.String, false, "taBRBankDepositsHeader");

            // The values run from "0" to "8", but Biweekly with "3" is added last rather than
            // between Weekly and Semimonthly. Each item carries its own value string, so the code
            // stored for a choice comes from that string, not from where the call stands. No item
            // of this list is flagged on this node.
            CreateField(22, "RATEEXPR", "Rate expiration", Field.FieldTypes.List, false, "taBRBankDepositsHeader");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankDepositsHeader"), "RATEEXPR"), "None", "0", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankDepositsHeader"), "RATEEXPR"), "Daily", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankDepositsHeader"), "RATEEXPR"), "Weekly", "2", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankDepositsHeader"), "RATEEXPR"), "Semimonthly", "4", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankDepositsHeader"), "RATEEXPR"), "Monthly", "5", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankDepositsHeader"), "RATEEXPR"), "Quarterly", "6", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankDepositsHeader"), "RATEEXPR"), "Annually", "7", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankDepositsHeader"), "RATEEXPR"), "Miscellaneous", "8", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankDepositsHeader"), "RATEEXPR"), "Biweekly", "3", false);

            CreateField(23, "DYSTINCR", "Days to increment", Field.FieldTypes.Number, false, "taBRBankDepositsHeader");
            CreateField(24, "RATEVARC", "Rate variance", Field.FieldTypes.Amount, false, "taBRBankDepositsHeader");

            // The items come in the order "1", "2", "0". The deposit line and transaction header
            // nodes register the same three values starting with "0".
            CreateField(25, "TRXDTDEF", "Transaction date default", Field.FieldTypes.List, false, "taBRBankDepositsHeader");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankDepositsHeader"), "TRXDTDEF"), "Next Date", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankDepositsHeader"), "TRXDTDEF"), "Previous Date", "2", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankDepositsHeader"), "TRXDTDEF"), "Exact Date", "0", false);

            // Multiply maps to "0" and Divide to "1". The transaction header registers the same
            // pair in reverse call order with the same values.
            CreateField(26, "RTCLCMTD", "Rate calculation method", Field.FieldTypes.List, false, "taBRBankDepositsHeader");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankDepositsHeader"), "RTCLCMTD"), "Multiply", "0", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankDepositsHeader"), "RTCLCMTD"), "Divide", "1", false);

            // PRVDSLMT is created as a Number here, while the deposit line and transaction header
            // nodes create a field of the same name as an Amount.
            CreateField(27, "PRVDSLMT", "Previous day's limit", Field.FieldTypes.Number, false, "taBRBankDepositsHeader");

            CreateField(28, "DATELMTS", "Date limits", Field.FieldTypes.List, false, "taBRBankDepositsHeader");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankDepositsHeader"), "DATELMTS"), "Unlimited", "0", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankDepositsHeader"), "DATELMTS"), "Limited", "1", false);

            // TIME1 is the only Time-typed field on this node. MDFUSRID, which follows, has no
            // counterpart among the deposit line node's fields.
            CreateField(29, "TIME1", "Exchange Time", Field.FieldTypes.Time, false, "taBRBankDepositsHeader");
            CreateField(30, "MDFUSRID", "Modified User", Field.FieldTypes.String, false, "taBRBankDepositsHeader");

            #endregion

            #region Node - taBRBankDepositsLine
            // Created with the same isGroup and canDelete flags as the header node; its field
            // positions start again from 1.
            CreateNode("taBRBankDepositsLine", "Create Deposit Line", 5,
                isGroup: false, canDelete: true);

            // Only depositnumber is required on this node. CHEKBKID, which is required on the
            // header node, is created here with the flag set to false.
            CreateField(1, "depositnumber", "Deposit number", Field.FieldTypes.String, true, "taBRBankDepositsLine");
            CreateField(2, "RCPTNMBR", "Receipt number", Field.FieldTypes.String, false, "taBRBankDepositsLine");
            CreateField(3, "CHEKBKID", "Checkbook ID", Field.FieldTypes.String, false, "taBRBankDepositsLine");

            // Receipt types are registered out of numeric order, "3", "1", "2", and Check ("1") is
            // the flagged item. The transaction header's RcpType list maps the same labels to the
            // same values in order "1", "2", "3" and flags none of them.
            CreateField(4, "RcpType", "Receipt type", Field.FieldTypes.List, false, "taBRBankDepositsLine");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankDepositsLine"), "RcpType"), "Credit Card", "3", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankDepositsLine"), "RcpType"), "Check", "1", true);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankDepositsLine"), "RcpType"), "Cash", "2", false);

            CreateField(5, "CMRECNUM", "Receipt number", Field.FieldTypes.Amount, false, "taBRBankDepositsLine");
            CreateField(6, "DEPDATE", "Deposit date", Field.FieldTypes.Date, false, "taBRBankDepositsLine");
            CreateField(7, "BANKNAME", "Bank name", Field.FieldTypes.String, false, "taBRBankDepositsLine");
            CreateField(8, "BNKBRNCH", "Bank branch", Field.FieldTypes.String, false, "taBRBankDepositsLine");
            CreateField(9, "CURRENCYTOTAL", "Currency Total", Field.FieldTypes.Amount, false, "taBRBankDepositsLine");
            CreateField(10, "COINTOTAL", "Coin Total", Field.FieldTypes.Amount, false, "taBRBankDepositsLine");
            CreateField(11, "XCHGRATE", "Exchange Rate", Field.FieldTypes.Amount, false, "taBRBankDepositsLine");
            CreateField(12, "RATETPID", "Rate type ID", Field.FieldTypes.String, false, "taBRBankDepositsLine");
            CreateField(13, "EXPNDATE", "Expiration date", Field.FieldTypes.Date, false, "taBRBankDepositsLine");
            CreateField(14, "EXCHDATE", "Exchange date", Field.FieldTypes.Date, false, "taBRBankDepositsLine");
            CreateField(15, "EXGTBDSC", "Exchange rate description", Field.FieldTypes.String, false, "taBRBankDepositsLine");
            CreateField(16, "EXTBLSRC", "Exchange rate source", Field.FieldTypes.String, false, "taBRBankDepositsLine");
            // On this node RATEEXPR starts at Daily "1" in ascending order, has no "None"/"0"
            // item, and flags Daily. The header's list of the same name flags nothing.
            CreateField(17, "RATEEXPR", "Rate expiration", Field.FieldTypes.List, false, "taBRBankDepositsLine");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankDepositsLine"), "RATEEXPR"), "Daily", "1", true);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankDepositsLine"), "RATEEXPR"), "Weekly", "2", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankDepositsLine"), "RATEEXPR"), "Biweekly", "3", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankDepositsLine"), "RATEEXPR"), "Semimonthly", "4", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankDepositsLine"), "RATEEXPR"), "Monthly", "5", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankDepositsLine"), "RATEEXPR"), "Quarterly", "6", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankDepositsLine"), "RATEEXPR"), "Annually", "7", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankDepositsLine"), "RATEEXPR"), "Miscellaneous", "8", false);

            CreateField(18, "DYSTINCR", "Days to increment", Field.FieldTypes.Number, false, "taBRBankDepositsLine");
            CreateField(19, "RATEVARC", "Rate variance", Field.FieldTypes.Amount, false, "taBRBankDepositsLine");

            // Exact date "0" is the flagged item here, just as Multiply "0" is for RTCLCMTD and
            // Limited "1" is for DATELMTS below; every list on this node has one flagged item.
            CreateField(20, "TRXDTDEF", "Transaction date default", Field.FieldTypes.List, false, "taBRBankDepositsLine");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankDepositsLine"), "TRXDTDEF"), "Exact date", "0", true);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankDepositsLine"), "TRXDTDEF"), "Next date", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankDepositsLine"), "TRXDTDEF"), "Previous date", "2", false);

            CreateField(21, "RTCLCMTD", "Rate calculation method", Field.FieldTypes.List, false, "taBRBankDepositsLine");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankDepositsLine"), "RTCLCMTD"), "Multiply", "0", true);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankDepositsLine"), "RTCLCMTD"), "Divide", "1", false);

            CreateField(22, "PRVDSLMT", "Previous day's limit", Field.FieldTypes.Amount, false, "taBRBankDepositsLine");

            CreateField(23, "DATELMTS", "Date limits", Field.FieldTypes.List, false, "taBRBankDepositsLine");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankDepositsLine"), "DATELMTS"), "Unlimited", "0", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankDepositsLine"), "DATELMTS"), "Limited", "1", true);

            CreateField(24, "TIME1", "Exchange Time", Field.FieldTypes.Time, false, "taBRBankDepositsLine");
            #endregion

            #region Node - taBRBankTransactionDist
            // Only Option and ACTNUMST are required on this node. It carries no CHEKBKID or
            // CMTrxNum field of its own, and it splits the money into separate debit and credit
            // fields.
            CreateNode("taBRBankTransactionDist", "Create Transaction Distribution", 7,
                isGroup: false, canDelete: true);

            // Option lists all four choices, "1" to "4", with none flagged. The transaction header
            // below offers only "1" and "2" and the void node only "3" and "4", and each value
            // keeps the same label on every node.
            CreateField(1, "Option", "Transaction option", Field.FieldTypes.List, true, "taBRBankTransactionDist");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankTransactionDist"), "Option"), "Enter Transaction", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankTransactionDist"), "Option"), "Enter Receipt", "2", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankTransactionDist"), "Option"), "Void Transaction", "3", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankTransactionDist"), "Option"), "Void Receipt", "4", false);

            CreateField(2, "ACTNUMST", "Account number", Field.FieldTypes.String, true, "taBRBankTransactionDist");
            // DEBITAMT and CRDTAMNT are both optional Amount fields, so this registration neither
            // requires one of them nor limits a row to one side.
            CreateField(3, "DEBITAMT", "Debit amount", Field.FieldTypes.Amount, false, "taBRBankTransactionDist");
            CreateField(4, "CRDTAMNT", "Credit amount", Field.FieldTypes.Amount, false, "taBRBankTransactionDist");
            CreateField(5, "DistRef", "Distribution reference", Field.FieldTypes.String, false, "taBRBankTransactionDist");
            CreateField(6, "USRDEFND1", "User Defined 1", Field.FieldTypes.String, false, "taBRBankTransactionDist");
            CreateField(7, "USRDEFND2", "User Defined 2", Field.FieldTypes.String, false, "taBRBankTransactionDist");
            CreateField(8, "USRDEFND3", "User Defined 3", Field.FieldTypes.String, false, "taBRBankTransactionDist");
            CreateField(9, "USRDEFND4", "User Defined 4", Field.FieldTypes.String, false, "taBRBankTransactionDist");
            CreateField(10, "USRDEFND5", "User Defined 5", Field.FieldTypes.String, false, "taBRBankTransactionDist");
            #endregion

            #region Node - taBRBankTransactionHeader
            // Four fields on this node are required: Option, CHEKBKID, CMTrxNum and TRXAMNT. The
            // void node asks again for CHEKBKID and CMTrxNum, both required there too.
            CreateNode("taBRBankTransactionHeader", "Create Transaction Header", 8,
                isGroup: false, canDelete: true);

            CreateField(1, "Option", "Transaction option", Field.FieldTypes.List, true, "taBRBankTransactionHeader");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankTransactionHeader"), "Option"), "Enter Transaction", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankTransactionHeader"), "Option"), "Enter Receipt", "2", false);

            // CMTrxType values start at "3" (Check) and run to "6". Check is the only flagged item
            // in any of this node's lists.
            CreateField(2, "CMTrxType", "Transaction type", Field.FieldTypes.List, false, "taBRBankTransactionHeader");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankTransactionHeader"), "CMTrxType"), "Check", "3", true);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankTransactionHeader"), "CMTrxType"), "Withdrawal", "4", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankTransactionHeader"), "CMTrxType"), "Increase Adjustment", "5", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankTransactionHeader"), "CMTrxType"), "Decrease Adjustment", "6", false);

            // None of these three items is flagged, unlike the deposit line's list of the same
            // name, where Check is.
            CreateField(3, "RcpType", "Receipt type", Field.FieldTypes.List, false, "taBRBankTransactionHeader");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankTransactionHeader"), "RcpType"), "Check", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankTransactionHeader"), "RcpType"), "Cash", "2", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankTransactionHeader"), "RcpType"), "Credit Card", "3", false);

            CreateField(4, "TRXDATE", "Transaction date", Field.FieldTypes.Date, false, "taBRBankTransactionHeader");
            CreateField(5, "CHEKBKID", "Checkbook ID", Field.FieldTypes.String, true, "taBRBankTransactionHeader");
            CreateField(6, "CURNCYID", "Currency ID", Field.FieldTypes.String, false, "taBRBankTransactionHeader");
            CreateField(7, "CMTrxNum", "Transaction number", Field.FieldTypes.String, true, "taBRBankTransactionHeader");
            CreateField(8, "CARDNAME", "Credit card name", Field.FieldTypes.String, false, "taBRBankTransactionHeader");
            CreateField(9, "paidtorcvdfrom", "Paid to/Received from", Field.FieldTypes.String, false, "taBRBankTransactionHeader");
            CreateField(10, "DSCRIPTN", "Description", Field.FieldTypes.String, false, "taBRBankTransactionHeader");
            // TRXAMNT is the only Amount field in this method created with the required flag set
            // to true.
            CreateField(11, "TRXAMNT", "Transaction amount", Field.FieldTypes.Amount, true, "taBRBankTransactionHeader");
            CreateField(12, "USERID", "User ID", Field.FieldTypes.String, false, "taBRBankTransactionHeader");
            CreateField(13, "GLPOSTDT", "Posting date", Field.FieldTypes.Date, false, "taBRBankTransactionHeader");
            CreateField(14, "DistRef", "Distribution reference", Field.FieldTypes.String, false, "taBRBankTransactionHeader");
            // BACHNUMB appears here and on the void node, optional on both.
            CreateField(15, "BACHNUMB", "Batch number", Field.FieldTypes.String, false, "taBRBankTransactionHeader");
            CreateField(16, "XCHGRATE", "Exchange rate", Field.FieldTypes.Amount, false, "taBRBankTransactionHeader");
            CreateField(17, "RATETPID", "Rate type ID", Field.FieldTypes.String, false, "taBRBankTransactionHeader");
            CreateField(18, "EXPNDATE", "Expiration date", Field.FieldTypes.Date, false, "taBRBankTransactionHeader");
            CreateField(19, "EXCHDATE", "Exchange date", Field.FieldTypes.Date, false, "taBRBankTransactionHeader");
            CreateField(20, "EXGTBDSC", "Exchange rate description", Field.FieldTypes.String, false, "taBRBankTransactionHeader");
            CreateField(21, "EXTBLSRC", "Exchange rate source", Field.FieldTypes.String, false, "taBRBankTransactionHeader");
            // Here the nine RATEEXPR items are added in value order from "0" to "8", with none
            // flagged; in the deposit header's list, by contrast, "3" comes last.
            CreateField(22, "RATEEXPR", "Rate expiration", Field.FieldTypes.List, false, "taBRBankTransactionHeader");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankTransactionHeader"), "RATEEXPR"), "None", "0", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankTransactionHeader"), "RATEEXPR"), "Daily", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankTransactionHeader"), "RATEEXPR"), "Weekly", "2", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankTransactionHeader"), "RATEEXPR"), "Biweekly", "3", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankTransactionHeader"), "RATEEXPR"), "Semimonthly", "4", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankTransactionHeader"), "RATEEXPR"), "Monthly", "5", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankTransactionHeader"), "RATEEXPR"), "Quarterly", "6", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankTransactionHeader"), "RATEEXPR"), "Annually", "7", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankTransactionHeader"), "RATEEXPR"), "Miscellaneous", "8", false);

            CreateField(23, "DYSTINCR", "Days to increment", Field.FieldTypes.Number, false, "taBRBankTransactionHeader");
            CreateField(24, "RATEVARC", "Rate variance", Field.FieldTypes.Amount, false, "taBRBankTransactionHeader");

            CreateField(25, "TRXDTDEF", "Transaction date default", Field.FieldTypes.List, false, "taBRBankTransactionHeader");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankTransactionHeader"), "TRXDTDEF"), "Exact Date", "0", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankTransactionHeader"), "TRXDTDEF"), "Next Date", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankTransactionHeader"), "TRXDTDEF"), "Previous Date", "2", false);

            // Divide is added before Multiply here. The values "1" and "0" match the other two
            // nodes, so only the call order differs.
            CreateField(26, "RTCLCMTD", "Rate calculation method", Field.FieldTypes.List, false, "taBRBankTransactionHeader");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankTransactionHeader"), "RTCLCMTD"), "Divide", "1", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankTransactionHeader"), "RTCLCMTD"), "Multiply", "0", false);

            CreateField(27, "PRVDSLMT", "Previous days limit", Field.FieldTypes.Amount, false, "taBRBankTransactionHeader");

            CreateField(28, "DATELMTS", "Date limits", Field.FieldTypes.List, false, "taBRBankTransactionHeader");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankTransactionHeader"), "DATELMTS"), "Unlimited", "0", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankTransactionHeader"), "DATELMTS"), "Limited", "1", false);

            CreateField(29, "TIME1", "Exchange Time", Field.FieldTypes.Time, false, "taBRBankTransactionHeader");
            #endregion

            #region Node - taBRBankTransactionVoid
            // The void node asks for identifying fields plus void details and has no amount field.
            // Its two-item Option list reuses the values "3" and "4" that the distribution node
            // also offers, with the same labels.
            CreateNode("taBRBankTransactionVoid", "Void Transaction", 9,
                isGroup: false, canDelete: true);

            CreateField(1, "Option", "Transaction option", Field.FieldTypes.List, true, "taBRBankTransactionVoid");
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankTransactionVoid"), "Option"), "Void Transaction", "3", false);
            CreateFieldListItem(GetFieldnNode(GetNodeById("taBRBankTransactionVoid"), "Option"), "Void Receipt", "4", false);
            // VOIDDATE and GLPOSTDT are both optional dates, so these calls alone make neither one
            // required for a void.
            CreateField(2, "VOIDDATE", "Void date", Field.FieldTypes.Date, false, "taBRBankTransactionVoid");
            CreateField(3, "CHEKBKID", "Checkbook ID", Field.FieldTypes.String, true, "taBRBankTransactionVoid");
            CreateField(4, "CMTrxNum", "Transaction number", Field.FieldTypes.String, true, "taBRBankTransactionVoid");
            CreateField(5, "VOIDDESC", "Void description", Field.FieldTypes.String, false, "taBRBankTransactionVoid");
            CreateField(6, "USERID", "User ID", Field.FieldTypes.String, false, "taBRBankTransactionVoid");
            CreateField(7, "GLPOSTDT", "Posting date", Field.FieldTypes.Date, false, "taBRBankTransactionVoid");
            CreateField(8, "DistRef", "Distribution reference", Field.FieldTypes.String, false, "taBRBankTransactionVoid");
            // CreateDist is the only field in this method created with FieldTypes.Option, and it
            // gets no list items, unlike the List fields.
            CreateField(9, "CreateDist", "Use original distributions", Field.FieldTypes.Option, false, "taBRBankTransactionVoid");
            CreateField(10, "CMDNUMWK", "Control Number", Field.FieldTypes.String, false, "taBRBankTransactionVoid");
            CreateField(11, "BACHNUMB", "Batch number", Field.FieldTypes.String, false, "taBRBankTransactionVoid");
            #endregion

            #region Node - taBRDeleteBankDeposits
            // Delete and post are the smallest nodes. Each asks for the required pair CHEKBKID and
            // depositnumber, using the same field-name strings as the deposit header, lowercase
            // "depositnumber" included.
            CreateNode("taBRDeleteBankDeposits", "Delete Deposit", 3, isGroup: false, canDelete: true);

            CreateField(1, "CHEKBKID", "Checkbook ID", Field.FieldTypes.String, true, "taBRDeleteBankDeposits");
            CreateField(2, "depositnumber", "Deposit Number", Field.FieldTypes.String, true, "taBRDeleteBankDeposits");
            #endregion

            #region Node - taBRPostBankDeposits
            // Post adds one optional field, PTDUSRID, at position 3. This node is created last, so
            // its fields close the method.
            CreateNode("taBRPostBankDeposits", "Post Deposit", 6, isGroup: false, canDelete: true);

            CreateField(1, "CHEKBKID", "Checkbook ID", Field.FieldTypes.String, true, "taBRPostBankDeposits");
            CreateField(2, "depositnumber", "Deposit Number", Field.FieldTypes.String, true, "taBRPostBankDeposits");
            CreateField(3, "PTDUSRID", "User ID for posting", Field.FieldTypes.String, false, "taBRPostBankDeposits");
            #endregion
        }
    }
}
