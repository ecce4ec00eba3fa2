// Stand-in for the LDAP encoder library, which no registry here serves.
using System;
using System.Text;

namespace Microsoft.Security.Application
{
    public static class Encoder
    {
        /// <summary>
        /// Escapes what RFC 4514 requires in a distinguished name's attribute value: the
        /// characters " + , ; &lt; &gt; \ anywhere, a leading space or '#', a trailing space, and
        /// NUL.
        /// </summary>
        public static string LdapDistinguishedNameEncode(string input)
        {
            if (String.IsNullOrEmpty(input))
                return input;

            var encoded = new StringBuilder(input.Length);
            for (int i = 0; i < input.Length; i++)
            {
                char c = input[i];
                if (c == '\0')
                    encoded.Append("\\00");
                else if ("\"+,;<>\\".IndexOf(c) >= 0 || (i == 0 && (c == ' ' || c == '#')) || (i == input.Length - 1 && c == ' '))
                    encoded.Append('\\').Append(c);
                else
                    encoded.Append(c);
            }

            return encoded.ToString();
        }
    }
}
