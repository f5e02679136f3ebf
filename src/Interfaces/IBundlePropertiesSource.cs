namespace Client.BundleServices.Portable.Interfaces
{
    using System.IO;
    using System.Threading.Tasks;

    /// <summary>
    /// Bundle source that reads the bundle's properties dictionary.
    /// </summary>
    public interface IBundlePropertiesSource : IBundleSource
    {
        Task<Stream> ReadProperties();
    }
}
