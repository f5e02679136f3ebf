namespace Client.BundleServices.Portable.Interfaces.BundleDownload
{
    using System;

    /// <summary>
    /// Data of the BundleDownloadingStarted event.
    /// </summary>
    public class BundleDownloadingStartedEventArgs : EventArgs
    {
    }
}
