namespace Client.BundleServices.Portable.Interfaces
{
    /// <summary>
    /// Attribute values by name.
    /// </summary>
    public interface IAttributeDictionary
    {
        object this[string name] { get; }
    }
}
