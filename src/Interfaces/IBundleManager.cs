namespace Client.BundleServices.Portable.Interfaces
{
    /// <summary>
    /// Bundle manager interface
    /// </summary>
    public interface IBundleManager
    {
    }
}
