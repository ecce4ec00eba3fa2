/*
 * Enums of the group and user edit choices and of a new group's type and scope, listed by the
 * combos in declaration order.
 */
namespace AutoMate.Plugins.ActiveDirectory.Actions.ActiveDirectory
{
    public enum GroupAction
    {
        AddMembers,
        RemoveMembers,
        EditMembership
    }

    public enum UserAction
    {
        ResetPassword,
        ManageContactDetail
    }

    public enum GroupType
    {
        Security,
        Distribution
    }

    public enum GroupScope
    {
        DomainLocal,
        Global,
        Universal
    }
}
