/*
 * Tests the level's interactive objects through Level. It covers the key door and the auto door,
 * whose left and right halves are checked together by Both, and the ammo crate. It also covers the
 * rewarded-ad button with its success, failure and limit paths, the auto-aim toggle, the shadow
 * animations, and the flashlight that follows the player.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class ObjectTests : GameTest
{
    /// <summary>
    /// Is true only when the named Animator bool is set on both the _left and _right halves.
    /// </summary>
    static bool Both(string door, string name) => Level.Find(door + "_left").GetComponent<Animator>().GetBool(name) && Level.Find(door + "_right").GetComponent<Animator>().GetBool(name);

    [Fact]
    public void TheKeyDoorOpensOnlyWithItsKey()
    {
        GameObject door = Level.Find("KeyDoor");
        Key key = UnityEngine.Object.FindObjectOfType<Key>();
        Assert.Same(key.keySprite, Level.Find("key").GetComponent<SpriteRenderer>().sprite);
        // Without the key, the door only shows a message and stays shut.
        Level.Walk(door);
        Assert.Equal("需要红色", Text("message"));
        Assert.False(Both("Scene_KeyDoor", "Open"));
        Level.Walk(key.gameObject);
        Assert.Null(Level.Find("Key"));
        Level.Walk(door);
        Assert.Equal("插入红色钥匙卡", Text("message"));
        Assert.True(Both("Scene_KeyDoor", "Open"));
        // Using the key takes it from the player and disables the door's collider so the player
        // can pass.
        Assert.Empty(Player.Instance.playerKeys);
        Assert.False(door.GetComponent<Collider2D>().enabled);
    }

    [Fact]
    public void TheAutoDoorOpensWhileThePlayerIsIn()
    {
        GameObject door = Level.Find("AutoDoor");
        Level.Walk(door);
        Assert.True(Both("Scene_AutoDoor", "Open") && !Both("Scene_AutoDoor", "Close"));
        // Leaving the trigger turns Open off and Close on for both halves.
        Level.Touch(Player.Instance.gameObject, door, "OnTriggerExit2D");
        Assert.True(Both("Scene_AutoDoor", "Close") && !Both("Scene_AutoDoor", "Open"));
    }

    [Fact]
    public void TheAmmoCrateFillsEachListedGunOnce()
    {
        GameObject crate = Level.Find("AmmoCrate");
        Level.Walk(crate);
        // A second touch must add nothing: the crate is gone after the frame. Gun 0 ends at 15
        // from its starting 10, and the shotgun label reads 6 after its +2.
        Level.Touch(Player.Instance.gameObject, crate);
        Level.Frame();
        Assert.Equal(15, GunManage.Instance.guns[0].gunZidanNum);
        Assert.Equal("霰弹枪使用次数+2", Text("message"));
        Assert.Equal("霰弹枪:6", Text("Gun1"));
        Assert.Null(Level.Find("AmmoCrate"));
    }

    [Fact]
    public void AFinishedAdRefillsTheGunAndCountsDown()
    {
        Button button = Level.Find("AdButton").GetComponent<Button>();
        // The button is disabled before the ad; a finished ad re-enables it, adds 5 to gun 0 (10
        // to 15) and leaves the count at 2.
        button.interactable = false;
        button.gameObject.SendMessage("PlayVideo");
        Level.Frame();
        Assert.Equal("手枪使用次数+5", Text("message"));
        Assert.Equal("手枪:15", Text("Gun0"));
        Assert.Equal("2", Text("Count"));
        Assert.True(button.interactable);
    }

    [Fact]
    public void AdsThatFailOrRunOutAddNothing()
    {
        ADVmanage ads = UnityEngine.Object.FindObjectOfType<ADVmanage>();
        // Skipped, failed and errored ads each write the failure message and leave gun 0 at 10.
        foreach (Action fail in new Action[] { () => ads.OnUnityAdsDidFinish("", ShowResult.Skipped), () => ads.OnUnityAdsDidFinish("", ShowResult.Failed), () => ads.OnUnityAdsDidError("") })
        {
            // Clearing the message first proves each case writes it anew.
            Level.Find("message").GetComponent<Text>().text = "";
            fail();
            Assert.Equal("填充物资失败", Text("message"));
        }
        Assert.Equal(10, GunManage.Instance.guns[0].gunZidanNum);
        // Three plays in a row use up the views: the limit message shows and the button is hidden.
        for (int i = 0; i < 3; i++)
            Level.Find("AdButton").SendMessage("PlayVideo");
        Level.Frame();
        Assert.Equal("广告观看次数不足", Text("message"));
        Assert.False(Level.Find("AdButton").activeInHierarchy);
    }

    [Fact]
    public void AutoAimSwitchesOnThenOff()
    {
        GameObject button = Level.Find("AutoDown");
        // Each call flips CanAutoToEnemy and updates the button's child label and the message.
        button.SendMessage("SwitchAuto");
        Assert.True(Player.Instance.CanAutoToEnemy);
        Assert.Equal("ON", button.GetComponentInChildren<Text>().text);
        Assert.Equal("自动瞄准ON", Text("message"));
        button.SendMessage("SwitchAuto");
        Assert.False(Player.Instance.CanAutoToEnemy);
        Assert.Equal("自动瞄准OFF", Text("message"));
    }

    [Fact]
    public void TheShadowPlaysLightThenDarkOnEachAnimation()
    {
        GameObject autoShadow = Level.Find("AutoShadow");
        Animation[] shadows = autoShadow.GetComponentsInChildren<Animation>();
        autoShadow.SendMessage("ShaodwToLight");
        Assert.All(shadows, s => Assert.True(s.IsPlaying("autoShadow_light")));
        autoShadow.SendMessage("LightToShaodw");
        Assert.All(shadows, s => Assert.True(s.IsPlaying("autoShadow_dark")));
    }

    [Fact]
    public void TheFlashlightStaysOnThePlayerAndShinesAhead()
    {
        // Walking the player away checks that the light follows it. The child Light sits 3 units
        // ahead along the (6,4) direction.
        Level.Walk(Level.Find("Glass"));
        Level.Frame();
        Transform player = Player.Instance.transform;
        Transform light = UnityEngine.Object.FindObjectOfType<LightRange>().transform;
        Assert.Equal(player.position, light.position);
        Assert.True(Vector3.Distance(player.position + new Vector3(6, 4, 0).normalized * 3, light.Find("Light").position) < 0.001f);
    }
}
