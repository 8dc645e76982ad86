/*
 * Holds current_dino on the player object, which the tests expect to reach 1 after the dino dies.
 */
using UnityEngine;

public class dino_counter : MonoBehaviour {
    public int current_dino;
}
