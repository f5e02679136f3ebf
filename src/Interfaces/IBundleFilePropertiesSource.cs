namespace Client.BundleServices.Portable.Interfaces
{
    using System.IO;
    using System.Threading.Tasks;

    /// <summary>
    /// Bundle source that reads the properties of each file.
    /// </summary>
    public interface IBundleFilePropertiesSource : IBundleSource
    {
        Task<Stream> ReadFileProperties(string path);
    }
}
