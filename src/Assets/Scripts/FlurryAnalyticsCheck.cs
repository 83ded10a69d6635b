/*
 * Sends a screen name to the shared ads singleton's LogScreen, but only on Android and iOS
 * players; in the editor and on other platforms StartFlurry does nothing.
 */
using UnityEngine;

public class FlurryAnalyticsCheck : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }

    public static void StartFlurry(string EventsName)
    {
        // Both branches make the same call, so the platform check only excludes other runtimes.
        if (Application.platform == RuntimePlatform.Android)
        {
            ConsoliAds.Instance.LogScreen(EventsName);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            ConsoliAds.Instance.LogScreen(EventsName);
        }
    }

    public static void EndSessionFlurry()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            return;
        }
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
        }
    }
}
