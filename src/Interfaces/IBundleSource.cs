namespace Client.BundleServices.Portable.Interfaces
{
    using System;

    /// <summary>
    /// Where a bundle's data comes from; closed when the bundle is disposed.
    /// </summary>
    public interface IBundleSource : IDisposable
    {
    }
}
