namespace VoxelBusters.AssetStoreProductUtility.Internal
{
    using UnityEngine;

    /// <summary>
    /// Fixed UI strings. They are internal, so they are visible only within this assembly.
    /// </summary>
    internal class Constants : MonoBehaviour
    {
        internal const string kButtonDownloadFromAssetStore = "Go To Asset Store";
        internal const string kButtonDownloadFromOurServer = "Download";
        internal const string kButtonSkipVersion = "Skip";
        internal const string kCopyrights = "Copyright © 2015 Sample Studio Ltd. All rights reserved.";
    }
}
