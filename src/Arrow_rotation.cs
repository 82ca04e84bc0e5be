/*
 * Keeps the arrow pointed along its Rigidbody velocity every frame, and on hitting anything not
 * tagged Player spawns effArrow and destroys itself.
 */
using UnityEngine;

public class Arrow_rotation : MonoBehaviour {

    private Rigidbody rb;
    public GameObject effArrow;

    void Start () {
        rb = GetComponent<Rigidbody>();
    }
    
    void Update () {
        transform.rotation = Quaternion.LookRotation(rb.velocity);
    }

    void OnCollisionEnter(Collision Col) {
        if(Col.gameObject.tag != "Player"){
            Instantiate (effArrow, this.transform.position,  Quaternion.Euler (0, 90, 0));
            Destroy (gameObject);
        }
    }
}
