namespace WpfApplication1
{
    public static class Constants
    {
        // The maker's master password is not part of the source: null matches no typed text.
        public const string MasterPassword = null;
    }
}
