/*
 * Shares a screenshot with a score message through the VoxelBusters native share sheet.
 * ShareSocialMedia only sets a flag, and LateUpdate turns that flag into one capture coroutine.
 * The message text embeds the chars and speed strings.
 */
using System.Collections;
using UnityEngine;
using VoxelBusters.NativePlugins;

public class Share : MonoBehaviour
{
    private bool isSharing;
    public string chars = string.Empty;
    public string speed = string.Empty;
    public void ShareSocialMedia()
    {
        isSharing = true;
    }
    private void LateUpdate()
    {
        if (isSharing)
        {
            isSharing = false;
            StartCoroutine(CaptureScreenshot());
        }
    }
    IEnumerator CaptureScreenshot()
    {
        // Capturing at the end of the frame gets the fully rendered frame.
        yield return new WaitForEndOfFrame();
        Texture2D texture = ScreenCapture.CaptureScreenshotAsTexture();
        ShareSheet(texture);
        Destroy(texture);
    }
    private void ShareSheet(Texture2D texture)
    {
        ShareSheet _shareSheet = new ShareSheet();
        _shareSheet.Text = "My latest score in 'Twin Hoverboards 2' with " + chars + " and " + speed + "! #TwinHoverboards2";
        _shareSheet.AttachImage(texture);
        _shareSheet.URL = "https://twitter.com/examplestudio";
        NPBinding.Sharing.ShowView(_shareSheet, FinishSharing);
    }
    private void FinishSharing(eShareResult _result) { }
}
