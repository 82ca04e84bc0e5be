using UnityEngine;

public class eat_collider : MonoBehaviour {

    public GameObject btnEat;

    Player_Hp player_Hp;
    Transform player;

    void Start () {
    
        // Needs a Player-tagged object that carries Player_Hp.
        player = GameObject.FindGameObjectWithTag("Player").transform;
        player_Hp = player.GetComponent<Player_Hp>();

    }

    /// <summary>
    /// Runs every physics step while overlapping, so water rises by 1 per step, up to 150.
    /// </summary>
    void OnTriggerStay(Collider other) {
        if (other.tag == "water"){
            if(player_Hp.pl_water < 150){
                player_Hp.pl_water += 1;
            }
        }
        if(other.tag == "camfire"){
            btnEat.active = true;
        }
    }

    void OnTriggerExit(Collider other) {
        if(other.tag == "camfire"){
            btnEat.active = false;
        }
    }
}
