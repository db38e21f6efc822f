/*
 * Each test drives the scene with fixed axis values and one-step key presses, then checks speed
 * and facing, jumping, animator values, ground detection, the push back from the obstacle, camera
 * limits and the out-of-view response.
 */
using UnityEngine;
using Xunit;

// One class, so that the tests run in turn: Input is static.
public class Tests
{
    Scene s = new();

    void Steps(int n, float h)
    {
        for (; n > 0; n--)
            s.Step(h);
    }

    [Fact]
    public void Run()
    {
        Steps(30, -1);
        Assert.Equal((-5, -1f), (s.body.velocity.x, s.player.transform.localScale.x));
        s.Step(1);
        Assert.Equal((-2.25f, 1f), (s.body.velocity.x, s.player.transform.localScale.x));
    }

    [Theory, InlineData("Space"), InlineData("UpArrow"), InlineData("Mouse1")]
    public void Jump(string key)
    {
        s.Step(0);
        s.Step(0, key);
        s.Step(0, key);
        // One jump of 6.5 and two steps of gravity: 6.5 − 2 × 0.1962 = 6.1076, so the repeated
        // press, made once the player is above the floor, must add nothing.
        Assert.Equal(6.5f - 2 * 9.81f * 0.02f, s.body.velocity.y, 4);
    }

    [Fact]
    public void Animation()
    {
        Steps(2, -1);
        Assert.Equal(true, s.animator.values["bSuelo"]);
        s.Step(-1, "Space");
        s.Step(0);
        Assert.Equal(false, s.animator.values["bSuelo"]);
        Assert.Equal(-s.body.velocity.x, s.animator.values["fSpeed"]);
    }

    [Fact]
    public void GroundCheck()
    {
        var player = s.player.GetComponent<scr_Player_Controller>();
        s.Step(0);
        Assert.True(player.grounded);
        s.Step(0, "Space");
        // The untagged obstacle touching the feet while the player is airborne must leave grounded
        // false.
        s.feet.SendMessage("OnCollisionStay2D", new Collision2D { gameObject = s.obstacle });
        Assert.False(player.grounded);
    }

    [Fact]
    public void Obstacle()
    {
        Steps(50, 1);
        var v = s.body.velocity;
        Assert.True(v.x < 0 && v.y > 0);
        Steps(25, 1);
        Assert.Equal(v.x, s.body.velocity.x);
        Steps(15, 1);
        Assert.True(s.body.velocity.x > 0);
        // A fresh scene with the player dropped from (5, 3) onto the obstacle's spot; it must come
        // to rest on the floor there.
        s = new();
        s.player.transform.position = new(5, 3, 0);
        Steps(60, 0);
        Assert.Equal(new(5, 0, 0), s.player.transform.position);
    }

    [Fact]
    public void CameraAndOutOfView()
    {
        s.Step(0);
        s.Step(0, "Space");
        Steps(20, 0);
        Assert.True(s.camera.transform.position.y > 0.5f);
        Steps(140, -1);
        // The camera rests at its minimum bound (-5, -1) set in Scene.
        Assert.Equal(new(-5, -1, 0), s.camera.transform.position);
        Steps(10, -1);
        Assert.Equal(-2, s.player.transform.position.z);
    }
}
