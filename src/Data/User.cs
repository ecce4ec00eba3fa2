namespace AutoMate.Plugins.ActiveDirectory.Data
{
    /// <summary>
    /// One member row of ModifyGroup: the member's LDAP path.
    /// </summary>
    public class User
    {
        public string Ldap { get; set; }
    }
}
