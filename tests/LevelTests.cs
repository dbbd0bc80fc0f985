/*
 * Tests level flow: the level title and starting camera, and pausing while a finished-level flag
 * is stored. It also checks exits that step through the levels, the last enemy's drop leading to
 * the game-pass screen and credits, and restart back to the first level.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void TheLevelShowsItsNameAndTheCameraStartsOnThePlayer()
    {
        Assert.Equal("第1关", Text("LevelName"));
        // The camera starts on the player, 10 units back on z.
        Assert.Equal(Player.Instance.transform.position - new Vector3(0, 0, 10), GameManage.Instance.transform.position);
        GameManage.Instance.outingGo = true;
        // With outingGo set, a stored flag of 1 stops play on the next frame and 0 lets it resume.
        PlayerPrefs.SetInt("ThisLevelHasGameOverd", 1);
        Level.Frame();
        Assert.False(GameManage.Instance.gamePlaying);
        PlayerPrefs.SetInt("ThisLevelHasGameOverd", 0);
        Level.Frame();
        Assert.True(GameManage.Instance.gamePlaying);
    }

    [Fact]
    public void TheExitLoadsTheNextLevelAndOnTheLastOpensTheGamePassScreen()
    {
        Level.Walk(Level.Find("Exit"));
        Level.Frame();
        Assert.Equal("第2关", Text("LevelName"));
        // Level 1 is the last, so its exit opens the gamepass screen instead of loading another
        // level.
        Level.Walk(Level.Find("Exit"));
        Assert.True(Level.Find("gamepass").activeSelf);
    }

    [Fact]
    public void TheLastEnemyDropsTheItemThatOpensTheGamePassScreenWhichStopsTimeRollsTheCreditsThenShowsRestart()
    {
        Level.Load(1);
        Level.Frame();
        Vector3 diedAt = Enemy.transform.position;
        // Three hits kill level 1's only enemy; its item drops where it died, under Background.
        for (int i = 0; i < 3; i++)
            Level.Shoot(Enemy.gameObject);
        Level.Frame();
        GameObject item = Level.Find("GamePassItem(Clone)");
        Assert.Equal("Background", item.transform.parent.gameObject.name);
        Assert.Equal(diedAt, item.transform.position);
        Level.Walk(item);
        Level.Frame();
        float creditsY = Level.Find("Credits").transform.localPosition.y;
        // Credits scroll while time is stopped, and Restart stays hidden until between 44 and 46
        // seconds after the item.
        Level.Wait(44);
        Assert.True(GameManage.Instance.isGamePassed);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Level.Find("Credits").transform.localPosition.y > creditsY);
        Assert.False(Level.Find("Restart").activeSelf);
        Level.Wait(2);
        Assert.True(Level.Find("Restart").activeSelf);
    }

    [Fact]
    public void RestartLetsTimeRunAndLoadsTheFirstLevelAnew()
    {
        Level.Load(1);
        Level.Frame();
        // Restart must undo a stopped clock as well as reload level 0.
        Time.timeScale = 0;
        Level.Find("Restart").SendMessage("ReStart");
        Level.Frame();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("第1关", Text("LevelName"));
    }
}
