using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows a full-screen ad; Game calls Show5Ad on every tenth finished round.
/// </summary>
public class Ad5 : MonoBehaviour
{
    public void Show5Ad()
    {
        Advertisement.Show();
    }
}
