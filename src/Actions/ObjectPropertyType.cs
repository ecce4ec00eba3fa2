/*
 * Enums of the object types and query modes that the editors offer, and of the attribute names
 * that can be read or set on each object type. The first two reach the combos through ComboItems,
 * where a row's index is the value. In each property enum the member names carry the meaning,
 * since they are turned back into attribute names.
 */
namespace AutoMate.Plugins.ActiveDirectory.Actions
{
    /// <summary>
    /// The object type combos list these values in this order, and their SelectedIndex is cast to
    /// this type.
    /// </summary>
    public enum ObjectPropertyType
    {
        /// <summary>
        /// The members must stay in the combo's order because SelectedIndex is cast to this type:
        /// User is 0 and OU is 5, so index 3 gives Contact; adding or reordering members changes
        /// which row maps to which value in every binder's ObjectType.
        /// </summary>
        User,
        BuiltIn,
        Computer,
        Contact,
        Group,
        OU
    }

    /// <summary>
    /// ListObjectPathBinder.QueryMode holds one of these, picked through the same index-to-value
    /// cast.
    /// </summary>
    public enum QueryType
    {
        Query,
        ADsiSearcher,
        ADOQuery
    }

    // The property enums below hold the LDAP display names of common attributes of each object
    // type, with '-' written '_'; Utilities.GetADObjectProperties turns them back.

    public enum UserProperties
    {
        accountExpires,
        c,
        cn,
        co,
        company,
        department,
        description,
        displayName,
        distinguishedName,
        employeeID,
        facsimileTelephoneNumber,
        givenName,
        homeDirectory,
        homeDrive,
        info,
        initials,
        ipPhone,
        l,
        lastLogonTimestamp,
        mail,
        manager,
        memberOf,
        mobile,
        /// <summary>
        /// Written with '_' because an identifier cannot hold '-'; the conversion gives back
        /// msDS-UserPasswordExpiryTimeComputed.
        /// </summary>
        msDS_UserPasswordExpiryTimeComputed,
        pager,
        physicalDeliveryOfficeName,
        postalCode,
        postOfficeBox,
        profilePath,
        pwdLastSet,
        sAMAccountName,
        scriptPath,
        sn,
        st,
        streetAddress,
        telephoneNumber,
        title,
        userAccountControl,
        userPrincipalName,
        whenChanged,
        whenCreated,
        wWWHomePage
    }

    public enum BuiltInProperties
    {
        cn,
        creationTime,
        description,
        distinguishedName,
        forceLogoff,
        lockoutDuration,
        lockOutObservationWindow,
        lockoutThreshold,
        maxPwdAge,
        minPwdAge,
        minPwdLength,
        modifiedCount,
        name,
        nextRid,
        objectSid,
        pwdHistoryLength,
        pwdProperties,
        serverState,
        uASCompat,
        whenChanged,
        whenCreated
    }

    public enum ComputerProperties
    {
        cn,
        description,
        distinguishedName,
        dNSHostName,
        lastLogonTimestamp,
        location,
        managedBy,
        memberOf,
        /// <summary>
        /// Likewise read as msDS-SupportedEncryptionTypes.
        /// </summary>
        msDS_SupportedEncryptionTypes,
        name,
        objectSid,
        operatingSystem,
        operatingSystemServicePack,
        operatingSystemVersion,
        pwdLastSet,
        sAMAccountName,
        servicePrincipalName,
        userAccountControl,
        whenChanged,
        whenCreated
    }

    public enum ContactsProperties
    {
        cn,
        co,
        company,
        department,
        description,
        displayName,
        distinguishedName,
        facsimileTelephoneNumber,
        givenName,
        homePhone,
        info,
        initials,
        l,
        mail,
        manager,
        memberOf,
        mobile,
        pager,
        physicalDeliveryOfficeName,
        postalCode,
        proxyAddresses,
        sn,
        st,
        streetAddress,
        targetAddress,
        telephoneNumber,
        title,
        whenChanged,
        whenCreated
    }

    public enum GroupProperties
    {
        cn,
        description,
        displayName,
        distinguishedName,
        groupType,
        info,
        mail,
        managedBy,
        member,
        memberOf,
        /// <summary>
        /// Likewise read as msDS-PrincipalName.
        /// </summary>
        msDS_PrincipalName,
        name,
        objectSid,
        sAMAccountName,
        whenChanged,
        whenCreated
    }

    public enum OUProperties
    {
        c,
        co,
        description,
        distinguishedName,
        gPLink,
        gPOptions,
        l,
        managedBy,
        name,
        ou,
        postalCode,
        st,
        street,
        whenChanged,
        whenCreated
    }
}
