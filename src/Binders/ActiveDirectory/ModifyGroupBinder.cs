using System;
using System.Collections.Generic;
using System.Linq;
using AutoMate.Plugins.ActiveDirectory.Actions.ActiveDirectory;
using AutoMate.Plugins.ActiveDirectory.Data;

namespace AutoMate.Plugins.ActiveDirectory.Binders.ActiveDirectory
{
    /// <summary>
    /// The inputs of ModifyGroupEditor, saved in the step's parameters under the property names.
    /// </summary>
    public class ModifyGroupBinder : CredentialBinder
    {
        public string Ldap { get; set; } = string.Empty;

        public GroupAction GroupAction { get; set; }

        public string NewName { get; set; } = string.Empty;

        /// <summary>
        /// The members, kept in order in one parameter as their LDAP paths, one a line.
        /// </summary>
        public List<User> UserAttribute { get; private set; } = new List<User>();

        public string RootLdap { get; set; } = string.Empty;

        public override void Load(AmlParam p)
        {
            base.Load(p);

            UserAttribute.Clear();
            string members;
            if (p.TryGetValue("UserAttribute", out members))
            {
                foreach (string ldap in members.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
                    UserAttribute.Add(new User() { Ldap = ldap });
            }
        }

        public override void Save(AmlParam p, object pane)
        {
            base.Save(p, pane);

            p["UserAttribute"] = string.Join("\n", UserAttribute.Select(user => user.Ldap));
        }
    }
}
