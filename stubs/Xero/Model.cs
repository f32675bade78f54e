/*
 * Stand-in for the Xero API client library's model (namespace XeroApi.Model): the entity and
 * collection types the Xero connector (Connectors.Xero) reads, fills and sends, with the members it calls.
 * [Required] properties must have a value, [Values] lists the values a property accepts (and what
 * GetValues offers the setup screens), [ItemId] marks the id the organisation gives a new record
 * and [ItemNumber] the number or name by which UpdateOrCreate finds a stored record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace XeroApi.Model
{
    [AttributeUsage(AttributeTargets.Property)]
    public class Required : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ItemIdAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ItemNumberAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ValuesAttribute : Attribute
    {
        public ValuesAttribute(params string[] values)
        {
            // a value may hold several, comma-separated (the tax types several properties share)
            Values = values.SelectMany(v => v.Split(',')).ToArray();
        }

        public string[] Values { get; private set; }
    }

    public enum ValidationStatus
    {
        OK,
        WARNING,
        ERROR
    }

    public class ValidationError
    {
        public string Message { get; set; }
    }

    public class Warning
    {
        public string Message { get; set; }
    }

    public static class AttributeExtensions
    {
        public static bool HasAttribute(this PropertyInfo info, Type attributeType)
        {
            return info.GetCustomAttributes(attributeType, true).Length > 0;
        }
    }

    public abstract class ModelBase
    {
        // what the service answers about a record sent to it, not kept with the record
        [Newtonsoft.Json.JsonIgnore]
        public ValidationStatus ValidationStatus { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        public List<ValidationError> ValidationErrors { get; set; } = new List<ValidationError>();

        [Newtonsoft.Json.JsonIgnore]
        public List<Warning> Warnings { get; set; } = new List<Warning>();

        /// <summary>
        /// The values the named property accepts; none for a property without [Values] or a name
        /// this type does not have.
        /// </summary>
        public string[] GetValues(string propertyName)
        {
            PropertyInfo property = GetType().GetProperty(propertyName);
            ValuesAttribute values = property == null ? null : property.GetCustomAttributes(typeof(ValuesAttribute), true).OfType<ValuesAttribute>().FirstOrDefault();
            return values == null ? new string[0] : values.Values;
        }
    }

    internal static class Lists
    {
        /// <summary>
        /// Only five tax types are listed. The Xero API accepts many more, and which ones depends
        /// on the organisation's region, so GetValues never offers the others.
        /// </summary>
        public const string TaxTypes = "NONE,INPUT,OUTPUT,EXEMPTINPUT,EXEMPTOUTPUT";
    }

    public class Organisation : ModelBase
    {
        public string Name { get; set; }
        public string Version { get; set; }
        public string BaseCurrency { get; set; }
    }

    public class Address : ModelBase
    {
        [Values("POBOX", "STREET")]
        public string AddressType { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string City { get; set; }
        public string Region { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }
    }

    public class Addresses : List<Address>
    {
    }

    public class Phone : ModelBase
    {
        [Values("DEFAULT", "DDI", "MOBILE", "FAX")]
        public string PhoneType { get; set; }
        public string PhoneNumber { get; set; }
        public string PhoneAreaCode { get; set; }
        public string PhoneCountryCode { get; set; }
    }

    public class Phones : List<Phone>
    {
    }

    public class ContactGroup : ModelBase
    {
        [ItemId]
        public Guid? ContactGroupID { get; set; }
        public string Name { get; set; }
        public string Status { get; set; }
    }

    public class ContactGroups : List<ContactGroup>
    {
    }

    public class Contact : ModelBase
    {
        [ItemId]
        public Guid? ContactID { get; set; }
        public string ContactNumber { get; set; }
        [Values("ACTIVE", "ARCHIVED", "DELETED")]
        public string ContactStatus { get; set; }
        [Required, ItemNumber]
        public string Name { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string EmailAddress { get; set; }
        public bool? IsSupplier { get; set; }
        public bool? IsCustomer { get; set; }
        public Addresses Addresses { get; set; }
        public Phones Phones { get; set; }
        public ContactGroups ContactGroups { get; set; }
        public DateTime? UpdatedDateUTC { get; set; }
    }

    public class Option : ModelBase
    {
        public string Name { get; set; }
        public string Status { get; set; }
    }

    public class Options : List<Option>
    {
    }

    public class TrackingCategory : ModelBase
    {
        [ItemId]
        public Guid? TrackingCategoryID { get; set; }
        [Required, ItemNumber]
        public string Name { get; set; }
        [Values("ACTIVE", "ARCHIVED", "DELETED")]
        public string Status { get; set; }
        public string Option { get; set; }
        public Options Options { get; set; }
    }

    public class TrackingCategories : List<TrackingCategory>
    {
    }

    public class LineItem : ModelBase
    {
        [Required]
        public string Description { get; set; }
        public decimal? Quantity { get; set; }
        public decimal? UnitAmount { get; set; }
        public string ItemCode { get; set; }
        public string AccountCode { get; set; }
        [Values(Lists.TaxTypes)]
        public string TaxType { get; set; }
        public decimal? TaxAmount { get; set; }
        public decimal? LineAmount { get; set; }
        public TrackingCategories Tracking { get; set; }
    }

    public class LineItems : List<LineItem>
    {
    }

    public class Account : ModelBase
    {
        [ItemId]
        public Guid? AccountID { get; set; }
        [Required, ItemNumber]
        public string Code { get; set; }
        [Required]
        public string Name { get; set; }
        /// <summary>
        /// Xero has further account types, such as DIRECTCOSTS, OVERHEADS, CURRLIAB, TERMLIAB,
        /// INVENTORY and PREPAYMENT. Only these eight are listed here.
        /// </summary>
        [Required, Values("BANK", "CURRENT", "EQUITY", "EXPENSE", "FIXED", "LIABILITY", "REVENUE", "SALES")]
        public string Type { get; set; }
        [Values(Lists.TaxTypes)]
        public string TaxType { get; set; }
        [Values("ACTIVE", "ARCHIVED")]
        public string Status { get; set; }
        public string Description { get; set; }
    }

    public class Payment : ModelBase
    {
        [ItemId]
        public Guid? PaymentID { get; set; }
        [Required]
        public Invoice Invoice { get; set; }
        [Required]
        public Account Account { get; set; }
        public DateTime? Date { get; set; }
        [Required]
        public decimal? Amount { get; set; }
        public string Reference { get; set; }
    }

    public class Payments : List<Payment>
    {
    }

    public class CreditNote : ModelBase
    {
        [ItemId]
        public Guid? CreditNoteID { get; set; }
        [ItemNumber]
        public string CreditNoteNumber { get; set; }
        [Required, Values("ACCPAYCREDIT", "ACCRECCREDIT")]
        public string Type { get; set; }
        [Required]
        public Contact Contact { get; set; }
        public DateTime? Date { get; set; }
        [Values("DRAFT", "SUBMITTED", "AUTHORISED", "PAID", "VOIDED", "DELETED")]
        public string Status { get; set; }
        public LineItems LineItems { get; set; }
        public decimal? Total { get; set; }
    }

    public class CreditNotes : List<CreditNote>
    {
    }

    /// <summary>
    /// Only some of Xero's invoice fields are present. The Xero invoice also has fields such as
    /// LineAmountTypes and BrandingThemeID, which this type cannot carry.
    /// </summary>
    public class Invoice : ModelBase
    {
        [ItemId]
        public Guid? InvoiceID { get; set; }
        [ItemNumber]
        public string InvoiceNumber { get; set; }
        [Required, Values("ACCREC", "ACCPAY")]
        public string Type { get; set; }
        [Required]
        public Contact Contact { get; set; }
        public DateTime? Date { get; set; }
        public DateTime? DueDate { get; set; }
        [Values("DRAFT", "SUBMITTED", "AUTHORISED", "PAID", "VOIDED", "DELETED")]
        public string Status { get; set; }
        public string Reference { get; set; }
        public string CurrencyCode { get; set; }
        public LineItems LineItems { get; set; }
        public decimal? SubTotal { get; set; }
        public decimal? Total { get; set; }
        public decimal? AmountDue { get; set; }
        public Payments Payments { get; set; }
        public CreditNotes CreditNotes { get; set; }
    }

    public class ItemPrice : ModelBase
    {
        public decimal? UnitPrice { get; set; }
        public string AccountCode { get; set; }
    }

    public class Item : ModelBase
    {
        [ItemId]
        public Guid? ItemID { get; set; }
        [Required, ItemNumber]
        public string Code { get; set; }
        public string Description { get; set; }
        public ItemPrice SalesDetails { get; set; }
        public ItemPrice PurchaseDetails { get; set; }
    }

    public class User : ModelBase
    {
        [ItemId]
        public string UserID { get; set; }
        public string EmailAddress { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
    }

    public class Receipt : ModelBase
    {
        [ItemId]
        public Guid? ReceiptID { get; set; }
        [ItemNumber]
        public string ReceiptNumber { get; set; }
        public string Reference { get; set; }
        public DateTime? Date { get; set; }
        [Required]
        public Contact Contact { get; set; }
        [Required]
        public User User { get; set; }
        public LineItems LineItems { get; set; }
        [Values("DRAFT", "SUBMITTED", "AUTHORISED", "DECLINED", "DELETED")]
        public string Status { get; set; }
        public decimal? Total { get; set; }
    }

    public class Receipts : List<Receipt>
    {
    }

    public class ExpenseClaim : ModelBase
    {
        [ItemId]
        public Guid? ExpenseClaimID { get; set; }
        [Required]
        public User User { get; set; }
        [Required]
        public Receipts Receipts { get; set; }
        public DateTime? Date { get; set; }
        public DateTime? CreatedDateUTC { get; set; }
        [Values("SUBMITTED", "AUTHORISED", "PAID", "VOIDED", "DELETED")]
        public string Status { get; set; }
        public decimal? Total { get; set; }
    }

    public class BankTransaction : ModelBase
    {
        [ItemId]
        public Guid? BankTransactionID { get; set; }
        /// <summary>
        /// Xero also has overpayment, prepayment and transfer variants of RECEIVE and SPEND, such
        /// as RECEIVE-OVERPAYMENT. Only the two plain types are listed.
        /// </summary>
        [Required, Values("RECEIVE", "SPEND")]
        public string Type { get; set; }
        [Required]
        public Contact Contact { get; set; }
        [Required]
        public Account BankAccount { get; set; }
        public LineItems LineItems { get; set; }
        public DateTime? Date { get; set; }
        public string Reference { get; set; }
        [Values("AUTHORISED", "DELETED")]
        public string Status { get; set; }
        public decimal? Total { get; set; }
    }

    public class JournalLine : ModelBase
    {
        public string AccountCode { get; set; }
        public string AccountName { get; set; }
        public string Description { get; set; }
        public decimal? NetAmount { get; set; }
        public decimal? GrossAmount { get; set; }
        public decimal? TaxAmount { get; set; }
        [Values(Lists.TaxTypes)]
        public string TaxType { get; set; }
        public TrackingCategories Tracking { get; set; }
    }

    public class JournalLines : List<JournalLine>
    {
    }

    public class Journal : ModelBase
    {
        [ItemId]
        public Guid? JournalID { get; set; }
        [ItemNumber]
        public string JournalNumber { get; set; }
        public DateTime? JournalDate { get; set; }
        public string Reference { get; set; }
        public JournalLines JournalLines { get; set; }
    }

    public class ManualJournalLineItem : ModelBase
    {
        public string Description { get; set; }
        public decimal? LineAmount { get; set; }
        [Required]
        public string AccountCode { get; set; }
        [Values(Lists.TaxTypes)]
        public string TaxType { get; set; }
        public TrackingCategories Tracking { get; set; }
    }

    public class ManualJournalLineItems : List<ManualJournalLineItem>
    {
    }

    public class ManualJournal : ModelBase
    {
        [ItemId]
        public Guid? ManualJournalID { get; set; }
        [Required]
        public string Narration { get; set; }
        public DateTime? Date { get; set; }
        [Values("DRAFT", "POSTED", "DELETED", "VOIDED")]
        public string Status { get; set; }
        [Required]
        public ManualJournalLineItems JournalLines { get; set; }
    }

    public class Link : ModelBase
    {
        public string Url { get; set; }
        public string Description { get; set; }
    }

    public class Employee : ModelBase
    {
        [ItemId]
        public Guid? EmployeeID { get; set; }
        [Required]
        public string FirstName { get; set; }
        [Required]
        public string LastName { get; set; }
        [Values("ACTIVE", "DELETED")]
        public string Status { get; set; }
        public Link ExternalLink { get; set; }
    }

    public class TaxRate : ModelBase
    {
        [Required, ItemNumber]
        public string Name { get; set; }
        [Values(Lists.TaxTypes)]
        public string TaxType { get; set; }
        public decimal? EffectiveRate { get; set; }
        public string Status { get; set; }
    }

    public class Currency : ModelBase
    {
        [Required, ItemNumber]
        public string Code { get; set; }
        public string Description { get; set; }
    }

    public class BrandingTheme : ModelBase
    {
        [ItemId]
        public Guid? BrandingThemeID { get; set; }
        [ItemNumber]
        public string Name { get; set; }
        public int? SortOrder { get; set; }
    }
}
