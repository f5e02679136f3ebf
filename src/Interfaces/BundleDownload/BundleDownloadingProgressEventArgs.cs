namespace Client.BundleServices.Portable.Interfaces.BundleDownload
{
    using System;

    /// <summary>
    /// Data of the BundleDownloadingProgress event.
    /// </summary>
    public class BundleDownloadingProgressEventArgs : EventArgs
    {
    }
}
