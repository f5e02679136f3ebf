// The caller's part: the attributes format.
namespace Client.BundleServices.Portable.Example
{
    using System.Text;

    using Client.BundleServices.Portable.Interfaces;

    /// <summary>
    /// Reads UTF-8 text of name=value lines; the values stay strings.
    /// </summary>
    public class TextAttributeSerializer : IAttributeSerializer
    {
        public IAttributeDictionary Deserialize(byte[] bytes)
        {
            AttributeDictionary attributes = new AttributeDictionary();
            foreach (string line in Encoding.UTF8.GetString(bytes).Split('\n'))
            {
                int equals = line.IndexOf('=');
                if (equals > 0)
                {
                    attributes[line.Substring(0, equals)] = line.Substring(equals + 1).TrimEnd('\r');
                }
            }
            return attributes;
        }
    }
}
