/*
 * Provides a library of spreadsheet-style functions for math, text, dates, number bases, phone
 * numbers and account numbers, each a public static method marked with a Function attribute that
 * carries a one-line description. Most methods wrap a single .NET call. A few compute by loops or
 * recursion and reuse each other: DEC2OCT calls MOD, the hex and octal converters chain through
 * decimal values, ROUNDDOWN and ROUNDUP scale by RAISE, and USPHONENUMBERFORMAT starts from
 * STRIPPHONENUMBER. TOSERIAL, TODATE and the serial helpers all count whole days from 1900-01-01,
 * so their results can be passed to one another. The two account-number methods open a new SQL
 * connection from the class constant on every call, and the only other shared state is the Random
 * used by RAND.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.Data;
using System.Collections;
using System.Data.SqlTypes;
using System.IO;
using System.Text.RegularExpressions;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Has no instance state: every member, the constant and the Random included, is static.
    /// </summary>
    public class fn
    {
        #region Nested Private Members
        /// <summary>
        /// Read only by the two account-number methods, each of which opens and disposes its own
        /// connection. Their queries name each database with a three-part name, so they do not
        /// depend on the initial catalog alone.
        /// </summary>
        const string SqlConnectionString =
        "Data Source=VIRTUALPC\\DYNAMICS;Initial Catalog=TWO;User=sa;Password=<password>;";
        #endregion

        #region Functions

        [Function("Returns the absolute value of a decimal")]
        public static decimal ABS(decimal NumericSourceValue) { return Math.Abs(NumericSourceValue); }

        /// <summary>
        /// A zero multiple throws DivideByZeroException from the decimal division. A negative
        /// multiple works from the other side: 7 and -3 give 6.
        /// </summary>
        [Function("Rounds a number up to the nearest multiple of a specified significance.")]
        public static decimal CEILING(decimal NumericSourceField, decimal Multiple_Ammount)
        {
            // The nearest multiple at or above the value: 7 and 3 give 9, 0 and 3 give 0, -7 and 3
            // give -6.
            return Math.Ceiling(NumericSourceField / Multiple_Ammount) * Multiple_Ammount;
        }

        /// <summary>
        /// Takes a UTF-16 code, not only ASCII, so 65 gives 'A'. Values outside 0–65535 throw
        /// OverflowException.
        /// </summary>
        [Function("Returns a character that corresponds to the supplied ASCII code.")]
        public static char CHARACTER(int NumericSourceField) { return Convert.ToChar(NumericSourceField); }

        /// <summary>
        /// Returns the UTF-16 code of the first character, so "Abc" gives 65. An empty string
        /// throws from Substring.
        /// </summary>
        [Function("Returns a numeric code representing the first character of the supplied string.")]
        public static int CODE(string SourceField) { int value = Convert.ToChar(SourceField.Substring(0, 1)); return value; }

        //returns the computer name
        [Function("returns the computer name.")]
        public static String COMPUTERNAME()
        {
            // This is the machine's NetBIOS name, not a fully qualified DNS name.
            return (System.Environment.MachineName.ToString());
        }

        /// <summary>
        /// With C# string concatenation a null argument counts as empty text, so null and "a" give
        /// "a".
        /// </summary>
        [Function("join several text strings into one string")]
        public static string CONCATENATE2(string Text1, string text2) { return Text1 + text2; }

        [Function("join several text strings into one string")]
        public static string CONCATENATE3(string Text1, string text2, string text3) { return Text1 + text2 + text3; }

        //new Function
        [Function("Converts the date to a different time zone according t standard UTC offsets")]
        public static DateTime CONVERTDATETIME(DateTime date, int FromUTCOffset)
        {
            // The date is first made UTC, with Local and Unspecified kinds treated as local time,
            // and the offset is then added to that UTC time. 10:00 UTC with -5 gives 05:00. The
            // result keeps Kind Utc even though it has been shifted.
            return date.ToUniversalTime().AddHours(Convert.ToDouble(FromUTCOffset));
        }

        [Function("Gets the current date")]
        public static System.DateTime CURRENTDATE()
        {
            // Includes the local time of day, unlike TODAY, which gives a whole-day serial.
            return System.DateTime.Now;
        }

        [Function("Converts date to Julian date.")]
        public static int DATE2JULIANDATE(DateTime date)
        {
            // ToOADate counts days from 1899-12-30, so the result is 2 higher than TOSERIAL for
            // the same date: 2000-01-01 gives 36526. Convert.ToInt32 rounds the fraction to the
            // nearest whole number, and exact halves go to the even number, so 18:00 moves to the
            // next day.
            return Convert.ToInt32(date.ToOADate());
        }

        [Function("Converts date to Julian date.")]
        public static int TODAY()
        {
            // The time of day is dropped because TOSERIAL truncates to whole days.
            return TOSERIAL(System.DateTime.Now);
        }

        [Function("add number of days to date")]
        public static DateTime DAYADD(DateTime Date, double Days) { return Date.AddDays(Days); }

        [Function("returns the number of days through the supplied date")]
        public static int DAYOFYEAR(DateTime date)
        {
            // Jan 1 gives 1, and Dec 31 gives 365 or 366.
            return date.DayOfYear;
        }

        [Function("returns the days in specified date.")]
        public static int DAYPART(DateTime date) { return date.Day; }

        [Function("Returns the number of days between two dates based on a 360-day year (twelve 30-day months")]
        public static int DAYS360(DateTime date1, DateTime date2)
        {
            // split up parts
            int sum_date1 = (360 * date1.Year) + (30 * date1.Month) + date1.Day;
            // Months count as 30 days and years as 360. Jan 31 to Mar 1 gives (90+1) −
            // (30+31) = 30.
            int sum_date2 = (360 * date2.Year) + (30 * date2.Month) + date2.Day;
            // The result is negative when date2 comes before date1. Day 31 is kept as it is, so
            // Jan 31 to Feb 1 gives 0, while Jan 30 to Jan 31 gives 1.
            return sum_date2 - sum_date1;
        }

        /// <summary>
        /// Time of day counts, and TimeSpan.Days truncates toward zero: Jan 1 18:00 to Jan 2 06:00
        /// gives 0. TOSERIAL, TODAY and TOSERIALSTRING rely on this.
        /// </summary>
        [Function("returns the number of days between dates")]
        public static int DAYSBETWEENDATES(DateTime date1, DateTime date2) { return (date2 - date1).Days; }

        [Function("converts a decimal number to hexidecimal number")]
        public static string DEC2HEX(string decimalNumber)
        {
            // Any parse failure, whether empty, null, non-digit or outside the int range, returns
            // "0". Output is lowercase with no prefix: "255" gives "ff". Negative numbers come out
            // as 32-bit two's complement, so "-1" gives "ffffffff".
            try
            {
                int i = int.Parse(decimalNumber);
                return i.ToString("x");
            }
            catch
            { return "0"; }
        }

        /// <summary>
        /// Builds octal digits as a decimal number by recursion on the quotient. For 100: MOD gives
        /// 4, recurse on 12 (remainder 4), then on 1, which is returned as is, and 10*(10*1+4)+4 =
        /// 144. Values below 8, negatives included, come back unchanged.
        /// </summary>
        [Function("converts a decimal number to octal number")]
        public static decimal DEC2OCT(decimal decimalNumber) { if (decimalNumber < 8) return decimalNumber; decimal remainder = MOD(decimalNumber, 8); return 10 * DEC2OCT((decimalNumber - remainder) / 8) + remainder; }

        /// <summary>
        /// Math.Round on a decimal rounds halves to even, so 2.345 to 2 places gives "$2.34". No
        /// zeros are added, so 2.5 gives "$2.5". The separator follows the current culture, and
        /// negatives give "$-3".
        /// </summary>
        [Function("converts number to dollar amount and rounds to specified number of places.")]
        public static string DOLLAR(decimal number, int Decimal_Places) { return "$" + Math.Round(number, Decimal_Places); }

        /// <summary>
        /// Seconds and milliseconds are dropped: 1 day 2 h 3 m 59 s gives 1440+120+3 = 1563. In a
        /// negative span every component is negative, so the total is negative.
        /// </summary>
        [Function("converts a timespan to minutes")]
        public static int DURATIONTOMINUTES(TimeSpan span) { return span.Minutes + (60 * span.Hours) + (1440 * span.Days); }

        //return true if string1 equals string2
        [Function("Compares two strings for equality.  Comparison is case-sensitive.")]
        public static bool EXACTSTRINGCOMPARISON(string string1, string string2)
        {
            // The == operator compares strings ordinally, so "a" and "A" differ, and two nulls are
            // equal.
            if (string1 == string2) { return true; }
            else { return false; }
        }

        [Function("Returns false. Function requires trailing parenthesis.")]
        public static bool FALSE() { return false; }


        /// <summary>
        /// The extension includes its leading dot ("x.txt" gives ".txt"), and a name without one
        /// gives "".
        /// </summary>
        [Function("Returns the extension of specified file.")]
        public static string FILEEXTENSION(string SourceField)
        { return Path.GetExtension(SourceField); }


        /// <summary>
        /// Only the last extension is removed: "a\b.tar.gz" gives "b.tar".
        /// </summary>
        [Function("Returns the name of specified file.")]
        public static String FILENAME(string SourceField)
        { return Path.GetFileNameWithoutExtension(SourceField); }


        /// <summary>
        /// Returns the directory part without a trailing separator, so "a\b\c.txt" gives "a\b".
        /// </summary>
        [Function("Returns the path of specified file.")]
        public static string FILEPATH(string SourceField)
        { return Path.GetDirectoryName(SourceField); }


        /// <summary>
        /// The position is zero-based and absence gives -1, unlike SEARCH, which is one-based and
        /// gives 0. An empty Search_Text gives 0.
        /// </summary>
        [Function("Returns first character position where a string first occurs within another string.  Search is case-sensitive.")]
        public static int FIND(string SourceField, string Search_Text)
        {
            if (SourceField.Contains(Search_Text))
            {
                return SourceField.IndexOf(Search_Text);
            }
            else
            { return -1; }
        }

        /// <summary>
        /// Rounds halves to even and adds no zeros or digit grouping, so 1234.5 to 2 places gives
        /// "1234.5" in the current culture's separator.
        /// </summary>
        [Function("Rounds a number to the supplied precision, formats the number in decimal format, and returns the result as text.")]
        public static string FIXED(decimal Number, int Round_amt) { return (Math.Round(Number, Round_amt)).ToString(); }

        [Function("Rounds a number down to the nearest multiple of a specified significance.")]
        public static decimal FLOOR(decimal NumericSourceField, decimal Multiple_Ammount)
        {
            // Climbs past the value, then one step back. For 7 and 3 it climbs to 9 and returns 6.
            if (Multiple_Ammount == 0) throw new DivideByZeroException();
            // Starting at one multiple means every value below it, zero and negatives included,
            // gives 0: 2 and 3 give 0, and -7 and 3 give 0. The number of loop passes grows with
            // value divided by multiple.
            decimal value = Multiple_Ammount;

            while (value <= NumericSourceField)
            { value = value + Multiple_Ammount; }
            return value - Multiple_Ammount;
        }


        /// <summary>
        /// Format_Patturn is a composite format string with the number as {0}: "{0:N2}" with 1234.5
        /// gives "1,234.50" in an en-US culture. A pattern without {0} comes back unchanged, and
        /// malformed braces throw FormatException.
        /// </summary>
        [Function("Returns a string formatted according to instructions contained in a format expression.")]
        public static string FORMAT(decimal NumericSourceField, string Format_Patturn) { return string.Format(Format_Patturn, NumericSourceField); }

        // Returns the index for the account
        [Function("Gets the account index from the account number in table TWO..GL00105.")]
        public static int FORMATACCOUNTNUMBER(string Account_Number)
        {
            // Returns ACTINDX for the first row in GL00105 whose ACTNUMST matches. A missing
            // account and any failure, such as a connection or conversion error, both give 0, so 0
            // cannot tell them apart. The account text is passed as a parameter, not concatenated
            // into the SQL.
            try
            {
                using (SqlConnection cnn1 = new SqlConnection(SqlConnectionString))
                {
                cnn1.Open();

                string sql = "select * from TWO..GL00105 where ACTNUMST=@AccountNumber";
                SqlCommand cmd = new SqlCommand(sql, cnn1);
                cmd.Parameters.AddWithValue("@AccountNumber", Account_Number);
                SqlDataReader drd = cmd.ExecuteReader();

                // The return inside the loop reads only the first matching row. Leaving the using
                // block disposes the connection.
                while (drd.Read())
                { return Convert.ToInt32(drd["ACTINDX"]); }

                return 0;
                }
            }
            catch { return 0; }
        }

        // reads the section separator from the company database
        [Function("Formats a given account number as defined in tables sy00300 and sy01500")]
        public static string FORMATACCOUNTNUMBERSTRING(string Account_Number, string Database)
        {
            // error counts the stages already finished, so the catch can name the stage that
            // failed and return text starting with "Error:" instead of throwing. Callers have to
            // inspect the returned string. A failure after the last increment reaches the default
            // case and returns the exception message.
            int error = 0;
            try
            {
                using (SqlConnection cnn1 = new SqlConnection(SqlConnectionString))
                {
                cnn1.Open();

                error++;
                // attempt to read sections
                int numSections = 0;

                // Only the row count is used. The next loop queries segment numbers 1 to that
                // count, so it assumes SGMTNUMB runs without gaps from 1.
                string sql = "select SGMTNUMB from TWO..SY00300";
                SqlCommand cmd = new SqlCommand(sql, cnn1);
                SqlDataReader drd = cmd.ExecuteReader();

                while (drd.Read()) // could be several sections ... count them         
                    numSections++;
                drd.Close();

                error++;
                // create our structure to hold the sections chars
                int[] SegmentLengths = new int[numSections];

                // now populate our array with section segment information
                int i;
                for (i = 0; i < numSections; i++)
                {
                    // The segment number comes from the loop counter. A number with no row leaves
                    // its length at 0, and if several rows match, the last one wins.
                    sql = "select LOFSGMNT from TWO..SY00300 where SGMTNUMB =" + (i + 1);
                    cmd = new SqlCommand(sql, cnn1);
                    drd = cmd.ExecuteReader();

                    while (drd.Read())
                        SegmentLengths[i] = Convert.ToInt32(drd["LOFSGMNT"]);
                    drd.Close();
                }
                error++;

                // next step is to look up the section separator in the proper database...
                string SectionSeperator = "";
                // Database picks only the separator row by INTERID; segment lengths always come
                // from TWO. A missing row or an empty separator throws at stage 3, which produces
                // the "Verify Database Name" message.
                sql = "select ACSEGSEP from DYNAMICS..SY01500 where INTERID=@Database";
                cmd = new SqlCommand(sql, cnn1);
                cmd.Parameters.AddWithValue("@Database", Database);
                drd = cmd.ExecuteReader();
                while (drd.Read())
                    SectionSeperator = Convert.ToString(drd["ACSEGSEP"]);
                drd.Close();

                if (SectionSeperator == "")
                    throw new System.ArgumentOutOfRangeException();

                error++;
                //now I get to cut up the account string to generate the final version, separated correctly
                string PunctuateAccountString = "";
                int AccountLength = 0;
                // With lengths 3, 4, 2, separator "-" and account "123456789", the string grows to
                // "123-4567-89-" and AccountLength reaches 9. An account shorter than the segment
                // total throws from Substring, and a longer one fails the length check that
                // follows. Both return the stage-4 message.
                for (int z = 0; z < numSections; z++)
                {
                    PunctuateAccountString = PunctuateAccountString
                        + Account_Number.Substring(AccountLength, SegmentLengths[z])
                        + SectionSeperator;
                    AccountLength = AccountLength + SegmentLengths[z];
                }

                // this should never happen if the proper data has been thrown at it...
                if (AccountLength != Account_Number.Length)
                    throw new System.ArgumentOutOfRangeException();

                error++;

                // Removes the trailing separator added by the last segment, using its full length
                // in case it is longer than one character.
                return PunctuateAccountString.Substring(0, PunctuateAccountString.Length - SectionSeperator.Length);
                }
            }

            catch (Exception ex)
            {
                // Maps the stage count to a message: 0 means Open failed, 1 the segment count, 2
                // the segment lengths, 3 the separator, 4 assembly.
                switch (error)
                {
                    case 0:
                        return "Error:  Error connecting to Database.";
                    case 1:
                        return "Error:  Error finding number of sections to separate Account Number into.";
                    case 2:
                        return "Error:  Error finding character length of Account Number sections.";
                    case 3:
                        return "Error:  Error finding character used to separate sections.  Verify Database Name.";
                    case 4:
                        return "Error:  Error creating final Account Number.  Verify correct account number";
                    default:
                        return ex.Message;
                }
            }

        }

        /// <summary>
        /// Keeps the year, month and day at midnight. The new value has Kind Unspecified whatever
        /// the input's kind was.
        /// </summary>
        [Function("Given a datetime, returns the date portion only, with time set to 12:00 AM, as required by Dynamics GP")]
        public static DateTime GPDATE(DateTime date)
        {
            DateTime returnvalue = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0);
            return returnvalue;
        }

        /// <summary>
        /// Keeps the hour, minute and second on the fixed date 1900-01-01, dropping milliseconds
        /// and the original date.
        /// </summary>
        [Function("Given a datetime, returns the date portion only, with time set to 12:00 AM, as required by Dynamics GP")]
        public static DateTime GPTIME(DateTime date)
        {

            DateTime returnvalue = new DateTime(1900, 1, 1, date.Hour, date.Minute, date.Second);

            return returnvalue;
        }

        /// <summary>
        /// Convert.ToInt32 with base 16 accepts an optional "0x" and reads 32-bit two's complement,
        /// so "ff" gives 255 and "FFFFFFFF" gives -1. Invalid digits throw FormatException.
        /// </summary>
        [Function("Converts a hexadecimal number to decimal")]
        public static decimal HEX2DEC(string Hex_Number) { return Decimal.Parse(Convert.ToInt32(Hex_Number, 16).ToString()); }

        /// <summary>
        /// "ff" becomes 255, then DEC2OCT gives 377, returned as "377". Negative values pass
        /// through DEC2OCT unchanged.
        /// </summary>
        [Function("Converts a hexadecimal number to oct")]
        public static string HEX2OCT(string Hex_Number) { return DEC2OCT(Convert.ToDecimal(HEX2DEC(Hex_Number))).ToString(); }

        [Function("Returns the hour component of the specified time in 24-hour format")]
        public static int HOUR(DateTime date) { return date.Hour; }

        /// <summary>
        /// Rounds halves to even, so 2.5 gives 2, 3.5 gives 4 and -2.7 gives -3. TRUNC cuts toward
        /// zero instead.
        /// </summary>
        [Function("Rounds the specified number to the nearest integer.")]
        public static decimal INT(decimal NumericalSourceField) { return Math.Round(NumericalSourceField, 0); }

        // checks to see if the processing rule can be converted to a valid date
        [Function("Returns a boolean value indicating whether the expresson can be converted to a date.")]
        public static bool ISDATE(string date)
        {
            // Parsing follows the current culture, so "03/04/2024" is accepted under different day
            // and month orders. Convert.ToDateTime returns DateTime.MinValue for null rather than
            // throwing, so null gives true.
            try
            {
                Convert.ToDateTime(date);
                return true;
            }

            catch
            {
                return false;
            }
        }
        //returns true if value is of zero length or all spaces
        [Function("returns true if value is of zero length or all spaces")]
        public static bool ISEMPTY(string SourceField)
        {
            // Trim removes every Unicode white-space character, so tabs and newlines alone also
            // count as empty. A null argument throws on Trim.
            SourceField = SourceField.Trim();
            if (SourceField.Length < 1) { return true; }
            else { return false; }
        }


        [Function("Determines if the specified expression is not available (N/A).")]
        public static bool ISNA(string Expression)
        {
            // Matches exactly, case included, the text NA returns.
            if (Expression == "N/A") { return true; }
            else { return false; }
        }

        [Function("Tells if the string is numeric.")]

        public static bool ISNUMERIC(string SourceField)
        {

            // Double.TryParse uses the current culture and accepts digit grouping and exponents,
            // so "1,234" and "1e5" are numeric in an en-US culture while "$5" is not. Null throws
            // on Trim before parsing.
            SourceField = SourceField.Trim();
            double result;
            bool isnumeric = Double.TryParse(SourceField, out result);

            if (isnumeric == true) { return true; }
            else { return false; }
        }

        [Function("Determines whether the specified number is positive.")]
        public static bool ISPOSITIVE(decimal NumericSourceField)
        {
            // Zero is not positive and gives false.
            if (NumericSourceField > 0) { return true; }
            else { return false; }
        }

        [Function("Determines whether the specified object is a string.")]
        public static bool ISSTRING(object SourceField)
        {
            // Compares the runtime type's full name, so only an actual string gives true. Null
            // throws on GetType.
            if (SourceField.GetType().ToString() == "System.String")
            { return true; }
            else
            { return false; }
        }

        [Function("Returns the Left-most characters.")]
        public static string LEFT(string SourceField, int Num_Chars)
        {
            // Asking for more characters than exist returns the whole string. A negative count
            // throws from Substring.
            if (Num_Chars > SourceField.Length)
            { Num_Chars = Convert.ToInt16(SourceField.Length); }

            return SourceField.Substring(0, Num_Chars);
        }

        //returns the number of chracters in the supplied string
        [Function("Returns the number of characters in the supplied string")]
        public static int LEN(string SourceField) { return SourceField.Length; }


        [Function("Returns the number of characters of the specified _classes.")]
        public static int LENGTH(string SourceField) { return SourceField.Length; }

        /// <summary>
        /// A value already of Kind Utc comes back unchanged. Unspecified is treated as local time.
        /// </summary>
        [Function("Converts the specified DateTime from the local timezone to UTC time,using the current windows Date & Time settings")]
        public static DateTime LOCAL2UTC(DateTime date)
        {
            return date.ToUniversalTime();
        }

        //converts to lower case
        [Function("Changes the characters in the specified string to lowercase characters. Numeric characters in the string are not changed")]
        public static string LOWER(string SourceField) { return SourceField.ToLower(); }

        [Function("Returns the minute of the specified date")]
        public static int MINUTE(DateTime Date) { return Date.Minute; }

        [Function("Returns the remainder after dividing a number by a specified divisor.")]
        public static decimal MOD(decimal NumericSourceField, decimal Devisor)
        {
            // Remainder by repeated addition. For 17 and 3, multiple runs 3,6,…,18 and the result
            // is 17−15 = 2. A number below the divisor comes back unchanged, and a large quotient
            // means many iterations. A zero divisor throws, as decimal division does.
            if (Devisor == 0) throw new DivideByZeroException();
            decimal multiple = Devisor;
            while (multiple <= NumericSourceField) { multiple = multiple + Devisor; }

            return NumericSourceField - (multiple - Devisor);
        }

        //new function
        [Function("gets the date for the last day of the month")]
        public static DateTime LASTDAYOFMONTH(DateTime Date)
        {
            // Feb 2024 gives the 29th. The time of day is dropped and the result's Kind is
            // Unspecified.
            int mod = DateTime.DaysInMonth(Date.Year, Date.Month);
            DateTime returndate = new DateTime(Date.Year, Date.Month, mod);
            return returndate;
        }


        [Function("add number of months to date")]
        public static DateTime MONTHADD(DateTime date, int Months) { return date.AddMonths(Months); }

        // warning: the abbreviation for September is Sept as required, not Sep
        [Function("Returns the name of the specified month with or without abbreviation.  Abbreviate values are T or F.")]
        public static string MONTHNAME(DateTime Date, string Abbreviate_T_F)
        {

            // Index 0 is left unused so Date.Month, which is 1 to 12, indexes both arrays
            // directly.
            string[] Names = new string[13];

            Names[1] = "January";
            Names[2] = "February";
            Names[3] = "March";
            Names[4] = "April";
            Names[5] = "May";
            Names[6] = "June";
            Names[7] = "July";
            Names[8] = "August";
            Names[9] = "September";
            Names[10] = "October";
            Names[11] = "November";
            Names[12] = "December";


            string[] Abbreviations = new string[13];

            Abbreviations[1] = "Jan";
            Abbreviations[2] = "Feb";
            Abbreviations[3] = "Mar";
            Abbreviations[4] = "Apr";
            Abbreviations[5] = "May";
            Abbreviations[6] = "Jun";
            Abbreviations[7] = "Jul";
            Abbreviations[8] = "Aug";
            Abbreviations[9] = "Sept";
            Abbreviations[10] = "Oct";
            Abbreviations[11] = "Nov";
            Abbreviations[12] = "Dec";

            // Only an uppercase "T" gives the abbreviation. "t", "F", null or anything else gives
            // the full name.
            if (Abbreviate_T_F == "T")
            {
                return Abbreviations[Date.Month];
            }
            else
            {
                return Names[Date.Month];
            }
        }

        [Function("returns the months in specified date.")]
        public static int MONTHPART(DateTime date) { return date.Month; }

        [Function("returns text of 'N/A', which represents 'Not Available'")]
        public static string NA() { return "N/A"; }

        /// <summary>
        /// -3.5 gives 3.5, while 0 and 2 give 0.
        /// </summary>
        [Function("If Number is positive or zero, return zero. If number is negative, returns the absolute value of the number.")]
        public static double NEGATIVESOURCE(double Numeric_SourceField)
        {
            if (Numeric_SourceField == 0) { return 0; }
            else
            {
                if (Numeric_SourceField > 0)
                { return 0; }
                else { return Numeric_SourceField * -1; }
            }
        }

        /// <summary>
        /// "17" gives 15. Eleven-digit values are read as 32-bit two's complement, so "37777777777"
        /// gives -1. A digit 8 or 9 throws FormatException.
        /// </summary>
        [Function("Converts an octal number to a decimal.")]
        public static decimal OCT2DEC(string Oct_Number) { return Decimal.Parse(Convert.ToInt32(Oct_Number, 8).ToString()); }

        /// <summary>
        /// "17" becomes 15, then "f". Bad octal input throws in OCT2DEC before DEC2HEX can catch
        /// anything.
        /// </summary>
        [Function("Converts an octal number to a decimal.")]
        public static string OCT2HEX(string Oct_Number) { return DEC2HEX(OCT2DEC(Oct_Number).ToString()); }

        /// <summary>
        /// Both numbers are total widths, not counts of spaces: "ab", 4, 6 becomes "  ab", then "
        /// ab  ". A width not larger than the current length leaves the string as it is, and a
        /// negative width throws.
        /// </summary>
        [Function("Returns a string padded on the left or right with spaces.")]
        public static string PAD(string SourceField, int Left_Pad, int Right_Pad)
        {
            SourceField = SourceField.PadLeft(Left_Pad);
            return SourceField.PadRight(Right_Pad);
        }

        [Function("If the number passed is positive, return number, else return 0.")]
        public static double POSITIVESOURCE(double Numeric_SourceField)
        {
            if (Numeric_SourceField == 0) { return 0; }
            else
            {
                if (Numeric_SourceField > 0)
                { return Numeric_SourceField; }
                else { return 0; }
            }
        }

        [Function("Returns the specified string in proper-case format.")]
        public static string PROPER(string SourceField)
        {
            // The added leading space makes index 0 a space, so the first character is capitalised
            // like any other word start.
            SourceField = " " + SourceField; // add a space to the beginning so the first word can be 
            // Only the character after each space is uppercased and the rest is left alone: "hELLO
            // world" gives "HELLO World". The bound Length - 1 stops a trailing space from
            // indexing past the end. The final Trim also removes the input's own leading and
            // trailing spaces.
            for (int i = 0; i < SourceField.Length - 1; i++)
            {
                if (SourceField.Substring(i, 1) == " ")
                {
                    SourceField = SourceField.Substring(0, i + 1) + SourceField.Substring(i + 1, 1).ToUpper() + SourceField.Substring(i + 2);
                }
            }
            return SourceField.Trim();
        }

        [Function("Raises a base to a specified power.")]
        public static decimal RAISE(decimal Base, decimal power)
        {
            // The work is done in double, so precision is limited, and Convert.ToDecimal keeps at
            // most 15 significant digits. Results beyond the decimal range, or NaN (a negative
            // base with a fractional power), throw OverflowException. RAISE(10, -2) gives 0.01.
            return Convert.ToDecimal(Math.Pow(Convert.ToDouble(Base), Convert.ToDouble(power)));
        }

        [Function("Returns a random number between zero and one.")]
        public static decimal RAND()
        {
            // One shared Random, used under a lock. NextDouble is in [0, 1): 1 is never returned.
            lock (Randomer) { return Convert.ToDecimal(Randomer.NextDouble()); }
        }

        /// <summary>
        /// Created once when the type is initialised and shared by every RAND call. Random is not
        /// safe for concurrent use, which is why RAND locks it.
        /// </summary>
        private static readonly Random Randomer = new Random();

        [Function("Repeats a text string the specified number of times.")]
        public static string REPEAT(string SourceField, int Number_Repeats)
        {
            // Zero or negative repeats skip the loop and return "".
            string Stack = "";
            for (int ctr = 0; ctr < Number_Repeats; ctr++)
            {
                Stack = Stack + SourceField;
            }
            return Stack;
        }

        [Function("Replaces a specified text with another string of text.")]
        public static string REPLACE(string SourceField, string Replaced_Text, string New_Text)
        {
            // Every occurrence is replaced, with case-sensitive ordinal matching. An empty
            // Replaced_Text passes Contains and then throws ArgumentException from string.Replace.
            if (SourceField.Contains(Replaced_Text))
            {
                SourceField = SourceField.Replace(Replaced_Text, New_Text);
            }
            return SourceField;
        }



        /// <summary>
        /// Start_Position is zero-based, unlike TEXTPART's. It overwrites as many characters as
        /// Replace_Text has, or fewer near the end: "abcdef", 4, "XYZ" picks "ef" and gives
        /// "abcdXYZ". A start equal to the length, or an empty Replace_Text, leaves the string
        /// unchanged, and a negative start throws.
        /// </summary>
        [Function("Replaces text starting at a specified position.")]
        public static string REPLACEB(string SourceField, int Start_Position, string Replace_Text)
        {
            string substring;

            // trying to start after the last character in the string...
            if (Start_Position > SourceField.Length)
                return SourceField;

            // the remaining characters in the string aren't enough to replace normally
            else if (Start_Position + Replace_Text.Length > SourceField.Length)
            {
                // get the remaining length
                substring = SourceField.Substring(Start_Position, SourceField.Length - Start_Position);
            }

            // there are enough characters to replace...
            else
            {
                substring = SourceField.Substring(Start_Position, Replace_Text.Length);
            }

            if (substring == "") 
                return SourceField;
            // Only the picked substring at Start_Position is replaced. For "abcabc", 0, "X" the
            // picked text is "a", giving "Xbcabc".
            return SourceField.Remove(Start_Position, substring.Length).Insert(Start_Position, Replace_Text);
        }


        /// <summary>
        /// "abcdef", 2 gives Substring(4, 2), which is "ef". A count above the length returns the
        /// whole string.
        /// </summary>
        [Function("Returns the rightmost characters from a given string.")]
        public static string RIGHT(string SourceField, int Num_Chars)
        {
            if (Num_Chars > SourceField.Length)
            { Num_Chars = Convert.ToInt16(SourceField.Length); }

            return SourceField.Substring(SourceField.Length - Num_Chars, Num_Chars);
        }

        /// <summary>
        /// Halves round to even: 2.345 to 2 places gives 2.34.
        /// </summary>
        [Function("Rounds a specified number to a specified number of decimal places.")]
        public static decimal ROUND(decimal SourceField, int Num_Places) { return Math.Round(SourceField, Num_Places); }


        /// <summary>
        /// 2.567 with 2 places is scaled to 256.7, floored to 256 and scaled back to 2.56. Floor
        /// goes toward negative infinity, so -2.561 gives -2.57.
        /// </summary>
        [Function("Rounds down a specified number to a specified number of decimal places.")]
        public static decimal ROUNDDOWN(decimal SourceField, int Num_Places)
        {
            SourceField = SourceField * RAISE(10, Num_Places);
            SourceField = Math.Floor(SourceField);

            return SourceField * RAISE(10, (-1 * Num_Places));
        }

        /// <summary>
        /// 2.561 with 2 places is scaled to 256.1, raised to 257 and scaled back to 2.57. Ceiling
        /// goes toward positive infinity, so -2.567 gives -2.56.
        /// </summary>
        [Function("Rounds Up a specified number to a specified number of decimal places.")]
        public static decimal ROUNDUP(decimal SourceField, int Num_Places)
        {
            SourceField = SourceField * RAISE(10, Num_Places);
            SourceField = Math.Ceiling(SourceField);

            return SourceField * RAISE(10, (-1 * Num_Places));
        }

        // the returned position starts at 1
        [Function("Locates the position of the first character of a specified text string within another text string.")]
        public static int SEARCH(string SourceField, string Search_Text)
        {
            // "abc", "c" gives 3. An empty Search_Text gives 1.
            if (SourceField.Contains(Search_Text))
            {
                return (SourceField.IndexOf(Search_Text) + 1);
            }
            else
            { return 0; }
        }

        [Function("Returns the second that corresponds to the supplied date.")]
        public static int SECOND(DateTime Date) { return Date.Second; }

        //
        //*** IT USES yyyy/mm/dd format
        //
        [Function("Returns a serial number for the supplied text representation of date in 'yyyy/mm/dd' format.")]
        public static int SERIALFROMTEXT(string SourceField)
        {
            // The fields are read at fixed positions (year 0–3, month 5–6, day 8–9) and the
            // separators are never checked, so "2024-03-05" also works but "2024/3/5" throws.
            // "2000/01/01" gives 36524.
            return TOSERIAL(new DateTime(Convert.ToInt32(SourceField.Substring(0, 4)),
                                        Convert.ToInt32(SourceField.Substring(5, 2)),
                                        Convert.ToInt32(SourceField.Substring(8, 2))));
        }

        /// <summary>
        /// Removes, rather than keeps, the characters of the chosen set: "a1b2" with "numeric"
        /// gives "ab". An unrecognised Type leaves the set empty and returns the input unchanged.
        /// Only ASCII letters and digits are in the sets.
        /// </summary>
        [Function("Returns only the requested type of characters from the text string: 'alpha', 'numeric', 'punctuation', 'whitespace'")]
        public static string STRIP(string SourceField, string Type)
        {
            string set = "";
            switch (Type)
            {
                case "alpha":
                    {
                        set = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
                        break;
                    }
                case "numeric":
                    {
                        set = "0123456789";
                        break;
                    }
                case "punctuation":
                    {
                        set = "@#$%&!?;,.";
                        break;
                    }
                case "whitespace":
                    {
                        set = " ";
                        break;
                    }
            }
            for (int i = 0; i < set.Length; i++)
            {
                for (int j = 0; j < SourceField.Length; j++)
                {
                    if (SourceField.Substring(j, 1) == set.Substring(i, 1))
                    {
                        SourceField = SourceField.Remove(j, 1);
                        // After Remove the next character moves into position j, so stepping back
                        // keeps it from being skipped: "11" loses both digits.
                        j--;
                    }
                }
            }
            return SourceField;
        }

        [Function("Removes all punctuation and any words in following list:  Inc, Incorporated, Corp , Corporation, Co, Ltd,!, ., and ?.")]
        public static string STRIPCOMPANYNAME(string SourceField)
        {
            string[] words = new string[9];
            words[0] = "!";
            words[1] = ".";
            words[2] = "?";
            words[3] = "Incorporated";
            words[4] = "Inc";
            words[5] = "Corporation";
            words[6] = "Corp";
            words[7] = "Co";
            words[8] = "Ltd";

            // Longer words come before their prefixes ("Incorporated" before "Inc") so the long
            // form is taken out whole. Matching is case-sensitive; every punctuation mark is
            // removed, and each word wherever it stands as a whole word.
            for (int i = 0; i < 9; i++)
            {
                // Entries 0–2 use plain Replace because "." and "?" are regex metacharacters and
                // \b needs word characters beside them. The words are letters only, so the pattern
                // built from them needs no escaping.
                SourceField = i < 3
                    ? SourceField.Replace(words[i], "")
                    : Regex.Replace(SourceField, @"\b" + words[i] + @"\b", "");
            }
            // No trimming or space collapsing follows: "Acme Co." ends as "Acme ", "Co-op" loses
            // "Co", and commas stay.
            return SourceField;
        }

        [Function("Strips the phone number to numbers only.")]
        public static long STRIPPHONENUMBER(string Phone_Number)
        {
            // Only characters for which char.IsNumber is true are kept. Going through a long drops
            // leading zeros, so "(012) 555" gives 12555, and a country code such as a leading 1 is
            // kept as a digit.
            string PhoneNumbers = "";
            for (int a = 0; a < Phone_Number.Length; a++)
            {
                if (char.IsNumber(Convert.ToChar(Phone_Number.Substring(a, 1))))
                {
                    PhoneNumbers = PhoneNumbers + Phone_Number.Substring(a, 1);
                }
            }
            // Int64 holds any 18 digits. No digits throws FormatException.
            return Convert.ToInt64(PhoneNumbers);
        }

        /// <param name="Start_Position"> Starts at 1, first character</param>
        [Function("Returns the specified number of characters from a text string, beginning with specified start position.")]
        public static string TEXTPART(string SourceField, int Start_Position, int Num_chars)
        {
            // Start_Position is one-based, so a start past the last character gives "". A start of
            // 0 or less throws from Substring.
            if (Start_Position > SourceField.Length)
                return "";
            // The count is clamped to what remains from the start: "abcdef", 5, 10 gives 6 - 5 + 1
            // = 2 characters, "ef".
            if (Start_Position + Num_chars > SourceField.Length)
                Num_chars = SourceField.Length - Start_Position + 1;

            return SourceField.Substring(Start_Position -1, Num_chars);
        }

        //Converts date in serial number format to date format
        [Function("Converts date in serial number format to date format.")]
        public static DateTime TODATE(int Date)
        {
            // 0 gives 1900-01-01 and 36524 gives 2000-01-01, so this undoes TOSERIAL for dates
            // without a time.
            DateTime StartDate = new DateTime(1900, 01, 01);
            return StartDate.AddDays(Convert.ToDouble(Date));
        }


        //Converts date to serial number format
        [Function(" Converts date to serial number.")]
        public static int TOSERIAL(System.DateTime Date)
        {
            // Time of day is dropped by truncation toward zero, so 1899-12-31 12:00 gives 0, while
            // whole days before 1900 give negatives.
            DateTime StartDate = new DateTime(1900, 01, 01);
            return DAYSBETWEENDATES(StartDate, Date);
        }

        //returns the date as a serial number in a text format         
        [Function("Converts current date to serial number in a text format.")]
        public static string TOSERIALSTRING(System.DateTime date)
        {
            // Gives the same count as TOSERIAL as text, for the date passed in.
            DateTime StartDate = new DateTime(1900, 01, 01);
            return DAYSBETWEENDATES(StartDate, date).ToString();
        }

        /// <summary>
        /// Only leading and trailing white space is removed; runs of spaces inside the text stay.
        /// </summary>
        [Function("Removes all spaces from text except single spaces between words.")]
        public static string TRIM(string SourceField) { return SourceField.Trim(); }

        //return true
        [Function("Returns true. Function requires trailing parenthesis.")]
        public static bool TRUE() { return true; }

        //truncates the number into an integer
        [Function("Truncates the given number.")]
        public static decimal TRUNC(decimal NumericSourceField) { return System.Decimal.Truncate(NumericSourceField); }

        /// <summary>
        /// Uppercases using the current culture's casing rules.
        /// </summary>
        [Function("Returns the text of specified string to uppercase letters.")]
        public static string UPPER(string SourceField) { return SourceField.ToUpper(); }


        // This is the currently logged on user Windows User-ID. This is returned in plain text.
        [Function("Returns the username.")]
        public static string USERNAME()
        {
            // Environment.UserName has no domain prefix.
            return (System.Environment.UserName.ToString());
        }


        [Function(" Formats the numbers-only phone number into '(###) ###-#### x###' format.")]
        public static string USPHONENUMBERFORMAT(string Phone_Number)
        {
            // "555-123-4567 ext 89" is reduced to 555123456789 and formatted as "(555) 123-4567
            // x89". At most three extension digits are kept. Fewer than ten digits makes Substring
            // throw, which returns "", and "1-555-123-4567" gives "(155) 512-3456 x7".
            try
            {
                string removed = Convert.ToString(STRIPPHONENUMBER(Phone_Number));
                string test = "(" + removed.Substring(0, 3) + ") " + removed.Substring(3, 3) + "-" + removed.Substring(6, 4);

                if (removed.Length > 10)
                    test = test + " x" + removed.Substring(10, Math.Min(3, removed.Length - 10));
                return test;
            }

            catch
            { return ""; }
        }

        [Function("Converts the specified date from UTC time to local time.")]
        public static DateTime UTC2LOCAL(DateTime date)
        {
            // A value already of Kind Local comes back unchanged. Unspecified is treated as UTC.
            return date.ToLocalTime();
        }

        [Function("Returns the specified text as a number.")]
        public static decimal VALUE(string SourceField)
        {
            // Parsing follows the current culture. Convert.ToDecimal returns 0 for a null string,
            // and text that is not a number throws FormatException.
            return Convert.ToDecimal(SourceField);
        }

        [Function("Returns the day of week from the specified date.")]
        public static string WEEKDAY(DateTime date)
        {
            // Gives the English enum name, such as "Monday", whatever the culture.
            return date.DayOfWeek.ToString();
        }

        [Function("Returns the day of week from the specified date in a serial number format.")]
        public static string WEEKDAY2(int Serial_Number)
        {
            // The serial goes through TODATE, so 0 gives 1900-01-01, a Monday.
            DateTime startDate = TODATE(Serial_Number);
            return (startDate.DayOfWeek.ToString());
        }

        [Function("Returns the year from the specified date.")]
        public static int YEAR(DateTime date)
        {
            return date.Year;
        }

        [Function("Returns the year from the specified date in a serial number format")]
        public static int YEAR2(int Date)
        {
            // The serial goes through TODATE, so 36524 gives 2000.
            DateTime StartDate = TODATE(Date);
            return StartDate.Year;
        } 
    }
        #endregion
}
