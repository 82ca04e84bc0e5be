/*
 * Destroys its GameObject two seconds after Start, through the Del coroutine started by name.
 */
using UnityEngine;
using System.Collections;

public class eff_delete : MonoBehaviour {

    void Start () {
       StartCoroutine("Del");
    }

    IEnumerator Del(){
        yield return new WaitForSeconds(2.0f);
        Destroy (this.gameObject);
    }

}
