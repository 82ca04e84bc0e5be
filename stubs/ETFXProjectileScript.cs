// Stand-in for the effect pack's projectile script, which isn't here: only the field Time_Day sets.
using UnityEngine;

public class ETFXProjectileScript : MonoBehaviour {
    public Vector3 impactNormal;
}
