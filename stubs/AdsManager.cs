// Stand-in for the ad layer: it shows and earns nothing, but keeps and logs which banner and icon
// are on and which wall ad was asked for, so a run can read it.
using System.Collections.Generic;
using UnityEngine;

public enum AdsView { bannertop, bannerunder }
public enum AdsIcon { IconMain }

public class AdsManager
{
    public static AdsManager instance = new AdsManager();

    public Dictionary<AdsView, bool> BannerView = new Dictionary<AdsView, bool>();
    public Dictionary<AdsIcon, bool> IconView = new Dictionary<AdsIcon, bool>();
    public List<string> WallAdRequests = new List<string>();

    public void ctrlBannerView(AdsView view, bool show)
    {
        BannerView[view] = show;
        Debug.Log("Ads: " + view + " " + (show ? "on" : "off"));
    }

    public void ctrlIconView(AdsIcon icon, bool show)
    {
        IconView[icon] = show;
        Debug.Log("Ads: " + icon + " " + (show ? "on" : "off"));
    }

    public void ctrlWallAdView(string network)
    {
        WallAdRequests.Add(network);
        Debug.Log("Ads: wall ad " + network);
    }
}

// The ad settings.
public class AdsUseDefine
{
    public static AdsUseDefine Instance = new AdsUseDefine();
    public bool AdsIconDisplaySizeViewFlg = true;
}
