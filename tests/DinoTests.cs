/*
 * These xUnit checks of damage_dino rebuild the scene with Program.Build for each test and step
 * whole one-second frames, then read the dino's position, rotation and animation and the player's
 * state.
 */
using UnityEngine;
using Xunit;

public class DinoTests {
    /// <summary>
    /// A delta of 1 advances Time.time by a full second each frame.
    /// </summary>
    static void Frames(int n) { for (int i = 0; i < n; i++) Engine.Frame(1); }

    [Fact]
    public void Idle() {
        var d = Program.Build(20);
        Frames(2);
        Assert.Equal(20, d.transform.position.z);
        Assert.Equal("idle", Program.Plays(d));
    }

    [Fact]
    public void Chase() {
        var d = Program.Build(8);
        Frames(2);
        Assert.Equal(6, d.transform.position.z);
        // From (0,0,6), LookAt toward the origin gives d = (0,0,-6) and yaw atan2(0,-6) = π, a
        // half-turn whose quaternion y is sin(π/2) = 1.
        Assert.Equal(1, d.transform.rotation.y, 3);
        Assert.Equal("walk", Program.Plays(d));
    }

    [Theory, InlineData(1), InlineData(2)]
    public void Attack(float distance) {
        var d = Program.Build(distance);
        Frames(2);
        Assert.Equal("attack", Program.Plays(d));
        Assert.Equal(99.8f, d.player.GetComponent<FPSPlayer>().hitPoints, 3);
    }

    [Fact]
    public void Death() {
        var d = Program.Build(20);
        d.ApplyDamage(100);
        Frames(2);
        Assert.Equal(1, d.player.GetComponent<dino_counter>().current_dino);
        Assert.Equal("die", Program.Plays(d));
        Assert.False(d.enabled);
        Assert.Contains(d.gameObject, Engine.scene);
        Frames(1);
        Assert.DoesNotContain(d.gameObject, Engine.scene);
    }

    [Theory, InlineData(20, 1), InlineData(8, 0.7071)]
    public void Spin(float distance, float y) {
        var d = Program.Build(distance);
        (d.is_rotate, d.y_rotat) = (true, 90);
        Frames(2);
        // Expected 1 is a half-turn about y, and 0.7071, which is sin 45°, is a quarter-turn.
        Assert.Equal(y, d.transform.rotation.y, 3);
    }
}
