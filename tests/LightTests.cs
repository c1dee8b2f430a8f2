/*
 * Checks that a wall in front of the spotlight cuts its range and cone length, and that moving the
 * Zombie in front or the wall far away restores range 10 and cone z 2.
 */
using UnityEngine;
using Xunit;

public class LightTests
{
    static void Run(string line) => Assert.True(Program.Run(line), line);

    [Fact]
    public void WallShortensTheSpotlightAndZombieOrFarWallRestoreIt()
    {
        Run("load Light");
        Light light = GameObject.Find("Spotlight").GetComponent<Light>();
        Transform cone = GameObject.Find("LightCone").transform;
        // With the cone at z 2, the shortened z of 1.1 shows it shrinks by the range's factor, 5.5
        // of 10.
        cone.localScale = new Vector3(1, 1, 2);
        Run("wait 0.02");
        Assert.Equal(5.5f, light.range, 3);
        Assert.Equal(1.1f, cone.localScale.z, 3);
        Run("move Zombie 0 1 3");
        Run("wait 0.02");
        Assert.Equal(10f, light.range);
        Assert.Equal(2f, cone.localScale.z);
        Run("move Zombie 3 1 3");
        Run("wait 0.02");
        Assert.Equal(5.5f, light.range, 3);
        Run("move Wall 0 1 20");
        Run("wait 0.02");
        Assert.Equal(10f, light.range);
        Assert.Equal(2f, cone.localScale.z);
    }
}
