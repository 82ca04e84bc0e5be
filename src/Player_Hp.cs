using UnityEngine;

/// <summary>
/// The player's state. eat_collider raises pl_water while the player stands in water.
/// </summary>
public class Player_Hp : MonoBehaviour {
    public int pl_water;
}
