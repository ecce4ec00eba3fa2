using System.Linq;
using AutoMate.Plugins.ActiveDirectory.Actions.ActiveDirectory;
using AutoMate.Plugins.ActiveDirectory.Binders.ActiveDirectory;
using AutoMate.Plugins.ActiveDirectory.Data;
using Xunit;

namespace AutoMate.Plugins.ActiveDirectory.UI.Tests
{
    public class BinderTests
    {
        [Fact]
        public void ModifyGroupMembersComeBackInOrderWithTheOtherInputs()
        {
            var binder = new ModifyGroupBinder() { Ldap = "LDAP://CN=Staff,DC=example,DC=com", GroupAction = GroupAction.RemoveMembers, AuthType = "Secure" };
            // The escaped comma in the DN checks that a comma inside a member's path survives
            // saving and loading; the second member checks the order.
            binder.UserAttribute.Add(new User() { Ldap = "LDAP://CN=Lovelace\\, Ada,OU=People,DC=example,DC=com" });
            binder.UserAttribute.Add(new User() { Ldap = "LDAP://CN=Babbage,OU=People,DC=example,DC=com" });
            var parameters = new AmlParam();

            binder.Save(parameters, null);
            var loaded = new ModifyGroupBinder();
            // A fresh binder, so every value asserted below comes from the parameters alone.
            loaded.Load(parameters);

            Assert.Equal(binder.UserAttribute.Select(user => user.Ldap), loaded.UserAttribute.Select(user => user.Ldap));
            Assert.Equal(binder.Ldap, loaded.Ldap);
            Assert.Equal(GroupAction.RemoveMembers, loaded.GroupAction);
            Assert.Equal("Secure", loaded.AuthType);
        }

        [Fact]
        public void LoadingAStepWithNoMembersLeavesAnEmptyList()
        {
            var binder = new ModifyGroupBinder();
            // The member added before Load checks that Load replaces the list rather than
            // appending to it.
            binder.UserAttribute.Add(new User() { Ldap = "LDAP://CN=Babbage,DC=example,DC=com" });

            binder.Load(new AmlParam());

            Assert.Empty(binder.UserAttribute);
        }
    }
}
