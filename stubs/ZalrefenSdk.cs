// Stand-in for ZalrefenSdk, an ad SDK: ad services are not rebuilt. It shows no ad and logs the banner call.
using UnityEngine;

public class ZalrefenSdk
{
    public static ZalrefenSdk Instance { get; } = new ZalrefenSdk();

    public void HideBanner()
    {
        Debug.Log("Ad banner hidden");
    }
}
