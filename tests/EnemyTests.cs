/*
 * Tests the enemy on the fresh level the base class loads, driving it only through Level. The
 * cases cover bullets that hurt, tint and kill it or disappear on walls or after a timeout, and
 * glass and a noise zone that leave noise rings. They also cover how rings grow, fade and outlast
 * a passed game, and how the patrol and chase states of Enemy.FSM react to a heard noise and give
 * up.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
    [Fact]
    public void ABulletHurtsTheEnemyUntilItIsRemovedAndAWallTakesItOrItGoesAfterFiveSeconds()
    {
        Level.Shoot(Enemy.gameObject);
        Assert.Null(Level.Find("Zidan"));
        // Damage is 1 per hit, so hp goes from 3 to 2 here; two more hits below kill the enemy.
        Assert.Equal(2, Enemy.hp);
        Assert.Equal(Color.grey, Enemy.GetComponent<SpriteRenderer>().color);
        Assert.Equal("1", Text("DamageText(Clone)"));
        // The grey hit tint reverts to white within 1.1 seconds.
        Level.Wait(1.1f);
        Assert.Equal(Color.white, Enemy.GetComponent<SpriteRenderer>().color);
        Level.Shoot(Enemy.gameObject);
        Level.Shoot(Enemy.gameObject);
        // A frame must pass before the destroyed enemy is gone, because Enemy looks it up anew on
        // each read.
        Level.Frame();
        Assert.Null(Enemy);
        Level.Shoot(Level.Find("Wall"));
        Assert.Null(Level.Find("Zidan"));
        // Fired at nothing, the bullet survives 4.9 seconds but not 5.1.
        Level.Shoot(null);
        Level.Wait(4.9f);
        Assert.NotNull(Level.Find("Zidan"));
        Level.Wait(0.2f);
        Assert.Null(Level.Find("Zidan"));
    }

    [Fact]
    public void GlassBreaksOnceWithANoiseWhereTheBulletIs()
    {
        GameObject glass = Level.Find("Glass");
        Level.Shoot(glass);
        // The second shot must not break the glass again; the single ring asserted below proves
        // it.
        Level.Shoot(glass);
        Assert.True(glass.GetComponent<AudioSource>().isPlaying);
        Assert.False(glass.GetComponent<Collider2D>().enabled || glass.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(glass.transform.position, Assert.Single(Rings).transform.position);
    }

    [Fact]
    public void ABulletCrossingTheNoiseZoneMakesANoiseThere()
    {
        GameObject zone = Level.Find("NoiseZone");
        Level.Shoot(zone);
        GameObject ring = Assert.Single(Rings);
        Assert.Equal(zone.transform.position, ring.transform.position);
        // A noise from the zone gets loudnessTime 2.
        Assert.Equal(2, ring.GetComponent<Loudness>().loudnessTime);
    }

    [Fact]
    public void ANoiseRingGrowsFadesAndIsGoneLaterOnceTheGameIsPassed()
    {
        // With the enemy removed, its occasional patrol noises stay out of the ring count.
        UnityEngine.Object.Destroy(Enemy.gameObject);
        LoudnessManage loudnessManage = LoudnessManage.Instance;
        loudnessManage.MakeLoud(loudnessManage.transform, 1);
        loudnessManage.MakeLoud(loudnessManage.transform, 3);
        GameObject[] rings = Rings;
        Level.Wait(1);
        // After one second the ring made with 3 is wider than the one made with 1, both have grown
        // past scale 1, and the first has begun to fade.
        Assert.True(rings[1].transform.localScale.x > rings[0].transform.localScale.x && rings[0].transform.localScale.x > 1);
        Assert.True(rings[0].GetComponent<SpriteRenderer>().color.a < 1);
        Level.Wait(0.3f);
        // Both rings are destroyed within 1.3 seconds.
        Assert.Empty(Rings);
        // Once the game is passed, a ring made with 2 lasts between 3.9 and 4.1 seconds instead.
        GameManage.Instance.isGamePassed = true;
        loudnessManage.MakeLoud(loudnessManage.transform, 2);
        Level.Wait(3.9f);
        Assert.NotEmpty(Rings);
        Level.Wait(0.2f);
        Assert.Empty(Rings);
    }

    [Fact]
    public void TheEnemyPatrolsAroundItsHomeAndNowAndThenMakesANoise()
    {
        Enemy enemy = Enemy;
        // Moving the home point 10 units right means the next patrol target must be picked around
        // the new home, within range on each axis.
        enemy.TargetPosOri += new Vector3(10, 0, 0);
        Level.Wait(5);
        Assert.InRange(enemy.TargetPos.x - enemy.TargetPosOri.x, -enemy.range, enemy.range);
        Assert.InRange(enemy.TargetPos.y - enemy.TargetPosOri.y, -enemy.range, enemy.range);
        // The child named Target marks the current patrol target.
        Assert.True(Vector3.Distance(enemy.TargetPos, enemy.transform.Find("Target").position) < 0.05f);
        Level.Wait(0.6f);
        Assert.True(enemy.transform.position.x > 8);
        // While walking, the enemy faces its target: its up vector matches the direction to
        // TargetPos.
        Assert.True(Vector3.Distance(enemy.transform.up, (enemy.TargetPos - enemy.transform.position).normalized) < 0.05f);
        // Zeroing both values forces the patrol noise on the next frame, with its sound and a ring
        // at the enemy.
        enemy.timeSet = 0;
        enemy.soundValue = 0;
        Level.Frame();
        Assert.True(enemy.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(enemy.transform.position, Assert.Single(Rings).transform.position);
    }

    [Fact]
    public void TheEnemyHearsANoiseComesToItWaitsAndGoesBack()
    {
        Enemy enemy = Enemy;
        // A fast chase speed keeps the timings below short.
        enemy.speedUp = 20;
        enemy.loudness = 0;
        Assert.Equal("EnemyRangeTarget", State);
        Level.Shoot(Level.Find("Glass"));
        Level.Wait(1);
        Assert.Equal("EnemyGoingToTarget", State);
        // Hearing the glass breaking switches the state, aims the enemy at the glass and raises
        // its speed to speedUp.
        Assert.Equal(Level.Find("Glass").transform.position, enemy.TargetPos);
        Assert.Equal(enemy.speedUp, enemy.speed);
        Vector3 heardAt = enemy.transform.position;
        // The enemy stays put for at least another 0.9 seconds after hearing before it moves.
        Level.Wait(0.9f);
        Assert.Equal(heardAt, enemy.transform.position);
        Level.Wait(2);
        Assert.True(Vector3.Distance(enemy.transform.position, enemy.TargetPos) <= 0.5f);
        Assert.Equal("EnemyGoingToTarget", State);
        // The enemy waits at the noise, then returns to patrol at speedOri, about 8.5 seconds
        // after the shot.
        Level.Wait(4.6f);
        Assert.Equal("EnemyRangeTarget", State);
        Assert.Equal(enemy.speedOri, enemy.speed);
    }

    [Fact]
    public void ASecondChaseGetsItsFullTenSecondsBeforeGivingUp()
    {
        Enemy enemy = Enemy;
        enemy.speedUp = 20;
        enemy.loudness = 0;
        // An object tagged Loundness with a collider, touched onto the enemy, counts as a heard
        // noise.
        GameObject ring = new GameObject("ring", typeof(Collider2D)) { tag = "Loundness" };
        ring.transform.position = new Vector3(6, 0, 0);
        Level.Touch(ring, enemy.gameObject);
        Level.Wait(8);
        Assert.Equal("EnemyRangeTarget", State);
        // A noise 500 units away is never reached, so this chase ends only by its time limit:
        // still chasing at 9.8 seconds and back on patrol by 10.2. That shows the timer restarts
        // for the second chase.
        ring.transform.position = new Vector3(500, 0, 0);
        Level.Touch(ring, enemy.gameObject);
        Level.Wait(9.8f);
        Assert.Equal("EnemyGoingToTarget", State);
        Level.Wait(0.4f);
        Assert.Equal("EnemyRangeTarget", State);
    }
}
