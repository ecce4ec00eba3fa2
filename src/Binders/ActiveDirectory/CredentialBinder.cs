namespace AutoMate.Plugins.ActiveDirectory.Binders.ActiveDirectory
{
    /// <summary>
    /// The credentials of a step. Every activity binder derives from it, because
    /// CredentialsControl reads its inherited DataContext as a CredentialBinder.
    /// </summary>
    public class CredentialBinder : ActivityBinder
    {
        /// <summary>
        /// "Default" or an AuthenticationTypes name; only "Default" needs no user name and
        /// password.
        /// </summary>
        public string AuthType { get; set; } = "Default";

        public string Username { get; set; } = string.Empty;

        public string UserPassword { get; set; } = string.Empty;
    }
}
