// Stand-in for the ad service's banner component, which is not rebuilt: the banner shows until
// HideBanner hides it, and the host can print the flag.
using UnityEngine;

public class AdBanner : MonoBehaviour
{
    public bool shown = true;

    public void HideBanner()
    {
        shown = false;
    }
}
