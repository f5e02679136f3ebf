namespace Client.BundleServices.Portable.Enums
{
    /// <summary>
    /// The attribute dictionaries that a bundle holds.
    /// </summary>
    public enum BundleAttributeDictionaryType
    {
        Properties,
        Information
    }
}
