// Stand-in for the VoxelBusters native plug-ins. The device's share sheet and rating dialog are not
// rebuilt: sharing prints what would be shared, and the rating prompt prints its message.
using System;
using UnityEngine;

namespace VoxelBusters.NativePlugins
{
    public enum eShareResult
    {
        CLOSED
    }

    public class ShareSheet
    {
        public string Text;
        public string URL;
        private Texture2D image;

        public void AttachImage(Texture2D texture) => image = texture;

        internal string Describe() => Text + " | " + URL + " | image " + (image ? image.width + "x" + image.height : "none");
    }

    public static class NPBinding
    {
        public static readonly Sharing Sharing = new Sharing();
        public static readonly Utility Utility = new Utility();
    }

    public class Sharing
    {
        public void ShowView(ShareSheet shareSheet, Action<eShareResult> onCompletion)
        {
            Debug.Log("Share sheet: " + shareSheet.Describe());
            onCompletion?.Invoke(eShareResult.CLOSED);
        }
    }

    public class Utility
    {
        public readonly RateMyApp RateMyApp = new RateMyApp();
    }

    public interface IRateMyAppDelegate
    {
        bool CanShowRateMyAppDialog();
        void OnBeforeShowingRateMyAppDialog();
    }

    /// <summary>Once the game has started with a delegate set, the prompt asks it and shows its message.</summary>
    public class RateMyApp
    {
        private IRateMyAppDelegate appDelegate;

        public IRateMyAppDelegate Delegate
        {
            get => appDelegate;
            set {
                appDelegate = value;
                new GameObject("RateMyApp").AddComponent<Prompt>();
            }
        }

        private class Prompt : MonoBehaviour
        {
            private void Start()
            {
                IRateMyAppDelegate d = NPBinding.Utility.RateMyApp.Delegate;
                if (d != null && d.CanShowRateMyAppDialog()) {
                    d.OnBeforeShowingRateMyAppDialog();
                    Debug.Log("Rate my app: " + NPSettings.Utility.RateMyApp.Message);
                }
                Destroy(gameObject);
            }
        }
    }

    public static class NPSettings
    {
        public static readonly UtilitySettings Utility = new UtilitySettings();
    }

    public class UtilitySettings
    {
        public readonly RateMyAppSettings RateMyApp = new RateMyAppSettings();
    }

    public class RateMyAppSettings
    {
        public string Message = string.Empty;
    }

    /// <summary>Declared for the plug-in's demo files only.</summary>
    public class AddressBookContact
    {
    }
}

namespace VoxelBusters.NativePlugins.Demo
{
    /// <summary>Declared for the plug-in's demo files only.</summary>
    public class NPDisabledFeatureDemo : MonoBehaviour
    {
    }
}

namespace VoxelBusters.Utility
{
    /// <summary>Declared for the plug-in's demo files only.</summary>
    public class GUIScrollView
    {
    }
}
