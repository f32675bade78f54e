/*
 * Written for the build (missing from the first commit): the kinds of CRM SDK message fields,
 * the values InstallCrmMessages, eCrmSdkMessageField and Helper name.
 */
namespace lanleRa.PelroTec.Connectors.Crm2011
{
    public enum eCrmSdkMessageFieldType
    {
        String,
        Guid,
        GuidArray,
        Int,
        Int32,
        NullableInt,
        NullableInt32,
        Boolean,
        DateTime,
        Entity,
        ActivityEntity,
        EntityReference,
        EntityReferenceCollection,
        Relationship,
        ColumnSet,
        Label,
        OptionSetValue,
        PrincipalAccess,
        PropagationOwnershipOptions,
        RolePrivilegeArray
    }
}
