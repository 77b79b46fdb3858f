// Stand-in for the ad network's interstitial component: it contacts no network and shows no ad.
using UnityEngine;

public class AD : MonoBehaviour
{
    public void RequestInterstitial() { Debug.Log("[ad] interstitial requested (stand-in: no ad network)"); }

    public void ShowInterstitial() { Debug.Log("[ad] interstitial not shown (stand-in: no ad network)"); }
}
