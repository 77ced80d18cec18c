/*
 * A panel whose button asks the ad interface to show a rewarded video.
 */
using UnityEngine;

public class ShopPanel : BasePanel
{
    public void OnAdsBtnClick()
    {
        AdmobInterface.instance.showRewardedVideo();
    }
}
