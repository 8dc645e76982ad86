// Stand-in for the outside player controller: only the hit points that damage_dino drains.
using UnityEngine;

public class FPSPlayer : MonoBehaviour {
    public float hitPoints = 100;
}
