/*
 * Three stage-scene checks, each built from one spawned object or a chosen slice. The B press
 * first brings the boss's dialogue, so no waves are about while items or bullets are placed by
 * hand through EVEBulletSpawn.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

// Three slips, each seen when the stage runs.
public class SlipTests
{
    [Fact]
    public void AnUncollectedItemExpiresAfter600Ticks()
    {
        Stage();
        Press(KeyCode.B, 40);                      // the boss's dialogue: nothing about
        var item = GameObject.Find("EVEBulletSpawn").GetComponent<bulletspawn>().SpawnObject(79);
        item.transform.position = new Vector2(3, 3);
        var point = item.GetComponent<scorepointfather>().scorepoint;
        for (int i = 0; i < 590; i++)
        {
            // Set again before every frame, so the item keeps hovering whatever its own ticks do
            // to its speed.
            point.downspeed = -0.001f;             // hovers: it neither falls out nor is taken
            Run(1);
        }
        // Unity's overloaded == treats a destroyed object as null, so this means the item still
        // exists.
        Assert.True(item != null);
        // 590 + 20 = 610 frames, which passes the 600-tick limit.
        Run(20);
        Assert.True(item == null);
    }

    [Fact]
    public void BothSliceEightEnemiesFireTheLargeDropPattern()
    {
        var game = Stage();
        game.slice = 8;
        game.stfcount = 0;
        // Enough ticks for the slice's enemies to enter.
        Run(70);
        var twins = Live("enemyobj").Select(o => o.GetComponent<EnemyObjectinfo>())
            .Where(e => e.movingmethod == 3 || e.movingmethod == 4).ToArray();
        Assert.Equal(2, twins.Length);
        Assert.All(twins, e => Assert.Equal((-2, 0), (e.diedblsnumber, e.cirnonumberint)));
    }

    [Fact]
    public void ABulletFlaggedToSurviveLivesOnTheBound()
    {
        Stage();
        Press(KeyCode.B, 40);
        var bullet = GameObject.Find("EVEBulletSpawn").GetComponent<bulletspawn>().SpawnObject(70).GetComponent<bullet>();
        bullet.sendvelocity(1, Mathf.PI / 2, 0, 0, 0, 0);
        bullet.sendposition(GameObject.Find("Point_Leftbound").transform.position, 0, -1);
        bullet.sendscreensurvive(true);
        Run(30);
        // After 30 frames the flagged bullet still exists.
        Assert.True(bullet != null);
        Assert.True(bullet.transform.position.x > -4.5f);
    }
}
