/*
 * Stands in for the CRM 4.0 SDK's typed properties of a dynamic entity (Microsoft.Crm.Sdk
 * StringProperty, CrmMoneyProperty, ... and their value types), which Crm's HelperBase reads.
 */
using System;

namespace Microsoft.Crm.Sdk
{
    public abstract class Property { public string Name { get; set; } }
    public class StringProperty : Property { public string Value { get; set; } }
    public class CrmMoneyProperty : Property { public CrmMoney Value { get; set; } }
    public class CrmBooleanProperty : Property { public CrmBoolean Value { get; set; } }
    public class CrmDateTimeProperty : Property { public CrmDateTime Value { get; set; } }
    public class PicklistProperty : Property { public Picklist Value { get; set; } }
    public class CrmDecimalProperty : Property { public CrmDecimal Value { get; set; } }
    public class CrmFloatProperty : Property { public CrmFloat Value { get; set; } }
    public class CrmNumberProperty : Property { public CrmNumber Value { get; set; } }
    public class KeyProperty : Property { public Key Value { get; set; } }
    public class UniqueIdentifierProperty : Property { public UniqueIdentifier Value { get; set; } }

    /// <summary>
    /// These value classes hold only Value; the CRM 4.0 SDK's also carry IsNull and
    /// IsNullSpecified, so a null value cannot be marked here.
    /// </summary>
    public class CrmMoney { public decimal Value { get; set; } }
    public class CrmBoolean { public bool Value { get; set; } }
    /// <summary>CRM 4 carries dates as text.</summary>
    public class CrmDateTime { public string Value { get; set; } }
    public class Picklist { public int Value { get; set; } }
    public class CrmDecimal { public decimal Value { get; set; } }
    public class CrmFloat { public double Value { get; set; } }
    public class CrmNumber { public int Value { get; set; } }
    public class UniqueIdentifier { public Guid Value { get; set; } }
}
