// The caller's part: a key provider over a keys file.
namespace Client.BundleServices.Portable.Example
{
    using System;
    using System.IO;

    using Client.BundleServices.Portable.Interfaces;
    using Client.Security.Portable.Interfaces;

    /// <summary>
    /// Bundle keys from a keys file of name=value lines: attributes=BASE64 and files/PATH=BASE64.
    /// </summary>
    public class FileKeyProvider : IBundleKeyProvider
    {
        private readonly IAttributeDictionary keys;

        public FileKeyProvider(string path, IAttributeSerializer serializer)
        {
            keys = serializer.Deserialize(File.ReadAllBytes(path));
        }

        public byte[] GetFileKey(string path)
        {
            return GetKey("files/" + path);
        }

        public byte[] GetAttributesKey()
        {
            return GetKey("attributes");
        }

        private byte[] GetKey(string name)
        {
            return Convert.FromBase64String((string)keys[name]);
        }
    }
}
