/*
 * Shows btnEat when this body collides with an object tagged camfire; nothing here hides it.
 */
using UnityEngine;

public class camfire_collider : MonoBehaviour {

    public GameObject btnEat;

    void Start () {
    }

    void OnCollisionEnter(Collision col) {
        if(col.gameObject.tag == "camfire"){
            btnEat.active = true;
        }
    }
}
