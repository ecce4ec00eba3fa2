using System;

namespace AutoMate.Plugins.ActiveDirectory.Client
{
    // The values are objsel.h's. Only the ones that the plug-in uses are declared.

    /// <summary>
    /// DSOP_FILTER_*: object kinds listed from uplevel (Active Directory) scopes.
    /// </summary>
    [Flags]
    public enum adPickerUplevelFilter : uint
    {
        DSOP_FILTER_USERS = 0x00000002,
        DSOP_FILTER_BUILTIN_GROUPS = 0x00000004,
        DSOP_FILTER_UNIVERSAL_GROUPS_DL = 0x00000010,
        DSOP_FILTER_UNIVERSAL_GROUPS_SE = 0x00000020,
        DSOP_FILTER_GLOBAL_GROUPS_DL = 0x00000040,
        DSOP_FILTER_GLOBAL_GROUPS_SE = 0x00000080,
        DSOP_FILTER_DOMAIN_LOCAL_GROUPS_DL = 0x00000100,
        DSOP_FILTER_DOMAIN_LOCAL_GROUPS_SE = 0x00000200,
        DSOP_FILTER_CONTACTS = 0x00000400,
        DSOP_FILTER_COMPUTERS = 0x00000800
    }

    /// <summary>
    /// DSOP_DOWNLEVEL_FILTER_*: object kinds listed from downlevel (pre-Active Directory) scopes.
    /// </summary>
    [Flags]
    public enum adPickerDownlevelFilter : uint
    {
        DSOP_DOWNLEVEL_FILTER_USERS = 0x80000001,
        DSOP_DOWNLEVEL_FILTER_LOCAL_GROUPS = 0x80000002,
        DSOP_DOWNLEVEL_FILTER_GLOBAL_GROUPS = 0x80000004,
        DSOP_DOWNLEVEL_FILTER_COMPUTERS = 0x80000008
    }

    /// <summary>
    /// DSOP_SCOPE_FLAG_*
    /// </summary>
    [Flags]
    public enum adPickerScopeFormat : uint
    {
        DSOP_SCOPE_FLAG_WANT_PROVIDER_LDAP = 0x00000004
    }

    /// <summary>
    /// DSOP_SCOPE_TYPE_*
    /// </summary>
    [Flags]
    public enum adPickerScopeType : uint
    {
        DSOP_SCOPE_TYPE_UPLEVEL_JOINED_DOMAIN = 0x00000002,
        DSOP_SCOPE_TYPE_DOWNLEVEL_JOINED_DOMAIN = 0x00000004,
        DSOP_SCOPE_TYPE_ENTERPRISE_DOMAIN = 0x00000008,
        DSOP_SCOPE_TYPE_GLOBAL_CATALOG = 0x00000010,
        DSOP_SCOPE_TYPE_EXTERNAL_UPLEVEL_DOMAIN = 0x00000020,
        DSOP_SCOPE_TYPE_EXTERNAL_DOWNLEVEL_DOMAIN = 0x00000040,
        DSOP_SCOPE_TYPE_USER_ENTERED_UPLEVEL_SCOPE = 0x00000100,
        DSOP_SCOPE_TYPE_USER_ENTERED_DOWNLEVEL_SCOPE = 0x00000200
    }

    /// <summary>
    /// DSOP_FLAG_*
    /// </summary>
    [Flags]
    public enum adPickerOptions : uint
    {
        DSOP_FLAG_MULTISELECT = 0x00000001
    }

    /// <summary>
    /// What ADPicker.ReturnValues holds for each picked object.
    /// </summary>
    public enum adPickerReturnFormat
    {
        ADsPath
    }
}
