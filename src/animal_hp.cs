/*
 * Component whose Start and Update are empty, so it does nothing.
 */
using UnityEngine;

public class animal_hp : MonoBehaviour {

    void Start () {
    }
    
    void Update () {
    }
}
