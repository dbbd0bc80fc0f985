/*
 * Button handler for a rewarded ad. On click it copies this button's gun index and ammo bonus into
 * the scene's ADVmanage, then asks it to show the video.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
[RequireComponent(typeof(Button))]
public class ADV : MonoBehaviour
{
    public int gunid;
    public int gunZidanNum;
    ADVmanage advmanage;
    // Start is called before the first frame update
    void Start()
    {
        advmanage = FindObjectOfType<ADVmanage>();
    }

    public void PlayVideo()
    {
        advmanage.gunid = gunid;
        advmanage.gunZidanNum = gunZidanNum;
        advmanage.ShowRewardedVideo();
    }
}
