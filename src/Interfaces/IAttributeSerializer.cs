namespace Client.BundleServices.Portable.Interfaces
{
    /// <summary>
    /// Turns the bytes of an attributes stream into an attribute dictionary.
    /// </summary>
    public interface IAttributeSerializer
    {
        IAttributeDictionary Deserialize(byte[] bytes);
    }
}
