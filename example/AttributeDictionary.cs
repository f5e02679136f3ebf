// The caller's part: the attribute dictionary that TextAttributeSerializer fills.
namespace Client.BundleServices.Portable.Example
{
    using System.Collections.Generic;

    using Client.BundleServices.Portable.Interfaces;

    /// <summary>
    /// Attribute values by name; a missing name throws KeyNotFoundException.
    /// </summary>
    public class AttributeDictionary : Dictionary<string, object>, IAttributeDictionary
    {
    }
}
