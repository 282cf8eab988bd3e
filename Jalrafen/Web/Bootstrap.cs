namespace Bootstrap
{
    /// <summary>
    /// Placeholder for the obfuscator's start-up hook that the Contact and Attachment constructors
    /// call: the hook is not part of the source and nothing in the source depends on what it sets
    /// up, so it does nothing.
    /// </summary>
    public static class InitHelper
    {
        public static void Initialize()
        {
        }
    }
}
