/*
 * Builds a player and a dinosaur in the stub engine's scene and steps ten simulated seconds,
 * printing the dino's state once a second; the tests reuse Build and Plays.
 */
using System;
using UnityEngine;

// The host's part: the scene in code, then the engine's frames.
public static class Program {
    static readonly string[] anims = { "idle", "walk", "attack", "die" };

    /// <summary>
    /// Clears the scene first, so each call starts with just these two objects, with the dino
    /// placed distance units along z from the player at the origin.
    /// </summary>
    public static damage_dino Build(float distance) {
        Engine.scene.Clear();
        var player = new GameObject();
        player.AddComponent<FPSPlayer>();
        player.AddComponent<dino_counter>();
        var dino = new GameObject();
        dino.transform.position = new(0, 0, distance);
        dino.AddComponent<Animation>();
        dino.AddComponent<brontomove>();
        var d = dino.AddComponent<damage_dino>();
        (d.player, d.range_detect, d.attack_range, d.health) = (player, 10, 2, 100);
        (d.def_anim_name, d.walk_anim_name, d.attack_anim_name, d.die_anim_name) = (anims[0], anims[1], anims[2], anims[3]);
        return d;
    }

    /// <summary>
    /// Gives the first name in anims that the Animation reports playing, or null if none is.
    /// </summary>
    public static string Plays(damage_dino d) => Array.Find(anims, d.GetComponent<Animation>().IsPlaying);

    static void Main() {
        var d = Build(5);
        // At 1/60 s a frame, 600 frames make ten seconds and frame 300 falls five seconds in.
        for (int frame = 1; frame <= 600; frame++) {
            Engine.Frame(1 / 60f);
            if (frame == 300) d.ApplyDamage(100);
            if (frame % 60 == 0)
                Console.WriteLine($"{Time.time:0}s z {d.transform.position.z:0.00} {Plays(d)} hitPoints {d.player.GetComponent<FPSPlayer>().hitPoints:0.0} current_dino {d.player.GetComponent<dino_counter>().current_dino} in scene {Engine.scene.Contains(d.gameObject)}");
        }
    }
}
