/*
 * Runs rewarded Unity Ads for the ad buttons and pays the reward into GunManage. Start registers
 * this object as the ads listener and initializes the service. When the placement reports ready,
 * the buttons in the button list are enabled. After a finished video it adds gunZidanNum uses to
 * the gun at gunid, then counts down adv_num. ADV.PlayVideo writes gunid and gunZidanNum just
 * before calling ShowRewardedVideo, so the reward uses the values of the last button pressed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class ADVmanage : MonoBehaviour, IUnityAdsListener
{
    string gameId = "YOUR_UNITY_ADS_GAME_ID";

    public int gunid;
    public int gunZidanNum;
    /// <summary>
    /// Remaining rewarded views. Each finished video subtracts one, and once it reaches zero Update
    /// hides this object.
    /// </summary>
    public int adv_num = 3;
    public string myPlacementId = "Rewarded_Android";
    public List<Button> button;

    void Start()
    {
        Advertisement.AddListener(this);
        // The second argument turns on test mode.
        Advertisement.Initialize(gameId, true);
    }
    void OnDestroy()
    {
        Advertisement.RemoveListener(this);
    }

    private void Update()
    {
        if (adv_num <= 0)
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            this.gameObject.GetComponentInChildren<Text>().text = adv_num.ToString();
        }
    }

    public void ShowRewardedVideo()
    {
        Advertisement.Show(myPlacementId);
    }

    public  void OnUnityAdsReady(string placementId)
    {
        if (Advertisement.IsReady(placementId) && adv_num >= 1)
        {
            foreach (Button b in button)
            {
                b.interactable = Advertisement.IsReady(myPlacementId);
            }
        }
        else if (adv_num <= 0)
        {
            GameManage.Instance.SendMessageToCanvas("广告观看次数不足");
        }
    }
    public void OnUnityAdsDidFinish(string placementId, ShowResult showResult)
    {
        if (showResult == ShowResult.Finished)
        {
            GunManage gm = GunManage.Instance;
            // gunid indexes the guns list directly, so it must be a valid position in that list.
            gm.guns[gunid].gunZidanNum += gunZidanNum;
            GameManage.Instance.SendMessageToCanvas(gm.guns[gunid].gunName + "使用次数+" + gunZidanNum.ToString());
            UI_ChangeGun.ChangeZidanNumText(gm.guns[gunid].gunId);
            adv_num--;
            Debug.Log(adv_num);
        }
        else if (showResult == ShowResult.Skipped)
        {
            GameManage.Instance.SendMessageToCanvas("填充物资失败");
        }
        else if (showResult == ShowResult.Failed)
        {
            GameManage.Instance.SendMessageToCanvas("填充物资失败");
            Debug.LogWarning("The ad did not finish due to an error.");
        }
    }

    public void OnUnityAdsDidError(string message)
    {
        GameManage.Instance.SendMessageToCanvas("填充物资失败");
    }
    public void OnUnityAdsDidStart(string placementId)
    {

    }
}
