// Stand-in for a type of another package of the client, which is not served: only what this library uses.
namespace Client.Core.Portable.Enums
{
    /// <summary>
    /// What kind of content a bundle was opened for.
    /// </summary>
    public enum BundleSourceType
    {
        WhiteboardRevision,
        ContentItem,
        ContentItemRevision
    }
}
