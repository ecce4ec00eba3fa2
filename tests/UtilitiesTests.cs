using System;
using System.Linq;
using AutoMate.Plugins.ActiveDirectory.Actions;
using Xunit;

namespace AutoMate.Plugins.ActiveDirectory.UI.Tests
{
    public class UtilitiesTests
    {
        [Theory]
        [InlineData(ObjectPropertyType.User, typeof(UserProperties))]
        [InlineData(ObjectPropertyType.BuiltIn, typeof(BuiltInProperties))]
        [InlineData(ObjectPropertyType.Computer, typeof(ComputerProperties))]
        [InlineData(ObjectPropertyType.Contact, typeof(ContactsProperties))]
        [InlineData(ObjectPropertyType.Group, typeof(GroupProperties))]
        [InlineData(ObjectPropertyType.OU, typeof(OUProperties))]
        public void EachObjectTypeListsItsOwnAttributeNames(ObjectPropertyType type, Type properties)
        {
            // Assert.Equal compares the sequences in order, so the list must follow each enum's
            // declaration order.
            var expected = Enum.GetNames(properties).Select(name => name.Replace("_", "-"));

            Assert.Equal(expected, Utilities.GetADObjectProperties(type));
        }

        [Fact]
        public void UnderscoresBecomeHyphens()
        {
            Assert.Contains("msDS-UserPasswordExpiryTimeComputed", Utilities.GetADObjectProperties(ObjectPropertyType.User));
            Assert.Contains("msDS-SupportedEncryptionTypes", Utilities.GetADObjectProperties(ObjectPropertyType.Computer));
        }

        [Fact]
        public void ATypeOutsideTheEnumListsNothing()
        {
            // 99 casts to a value that no member has; the expected result is an empty list, not an
            // exception.
            Assert.Empty(Utilities.GetADObjectProperties((ObjectPropertyType)99));
        }
    }
}
