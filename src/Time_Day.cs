/*
 * Runs a repeating day–night cycle and drops projectiles near the player. Start launches Day,
 * which steps the camera background, light intensity, fog and ambient sky colour down to black and
 * partly back, then starts itself again. Each LoopMonsterCre run lands one projectiles[0] instance
 * on a random reachable ground point around the player. Day starts one run per cycle, timeMon
 * starts several each night and creMon starts one on demand. day grows by 5 each night, so every
 * night spawns more than the last.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Time_Day : MonoBehaviour {
    public float speed = 1000; //速度
    public GameObject imgTimeDay; //日天

    public Camera cam; //プレイカメラ
    public Light light; //ダイレクトライト

    private Transform player; //プレイヤー

    public int day = 2; //日数

    RaycastHit hit; 

    public GameObject[] projectiles;
    public Transform spawnPosition;
    [HideInInspector] public int currentProjectile; 
    private AudioSource audio; //オーディオソース

    void Start() 
    {
       
        audio = GetComponent<AudioSource>();
        StartCoroutine(Day()); 
    }

    void Update () { 
        // Turns the day image at 20 degrees per second, one full turn every 18 seconds, on its own
        // clock apart from the Day coroutine.
        imgTimeDay.transform.Rotate (Vector3.forward * -20 * Time.deltaTime);
    } 

    // 時間と天気 ************************************************************************
    // 時間と天気 ************************************************************************
    // 時間と天気 ************************************************************************
    // 時間と天気 ************************************************************************

    IEnumerator Day(){
        StartCoroutine(LoopMonsterCre()); //モンスター生成コルーチン呼出し

        cam.backgroundColor = new Color32 (253, 233, 208, 255);
        light.intensity = 1f;
        RenderSettings.fogColor = new Color32 (173,140,110,255);
        RenderSettings.ambientSkyColor = new Color (1.0f,1.0f,1.0f);

        // One full cycle lasts 200 + 15 + 15 + 15 + 200 + 15 = 460 seconds.
        yield return new WaitForSeconds(200.0f); //天気変化時間


        cam.backgroundColor = new Color32 (200, 180, 150, 255);
        light.intensity = 0.8f;
        RenderSettings.fogColor = new Color32 (100,100,80,255);
        RenderSettings.ambientSkyColor = new Color (0.7f,0.7f,0.7f);

        yield return new WaitForSeconds(15.0f);
        cam.backgroundColor = new Color32 (130, 100, 70, 255);
        light.intensity = 0.5f;
        RenderSettings.fogColor = new Color32 (70,70,50,255);
        RenderSettings.ambientSkyColor = new Color (0.5f,0.5f,0.5f);

        yield return new WaitForSeconds(15.0f);
        cam.backgroundColor = new Color32 (50, 30, 20, 255);
        light.intensity = 0.2f;
        RenderSettings.fogColor = new Color32 (35,35,10,255);
        RenderSettings.ambientSkyColor = new Color (0.2f,0.2f,0.2f);

        yield return new WaitForSeconds(15.0f);
        // timeMon runs to its first wait before day += 5, and its loop re-reads day on each pass,
        // so with day = 2 the first night gives i = 0..7, eight spawns 5 seconds apart.
        audio.Play();
        StartCoroutine(timeMon());
        day += 5;
        cam.backgroundColor = new Color32 (0, 0, 0, 255);
        light.intensity = 0.0f;
        RenderSettings.fogColor = new Color32 (0,0,0,255);
        RenderSettings.ambientSkyColor = new Color (0.0f,0.0f,0.0f);

        yield return new WaitForSeconds(200.0f); //天気変化時間

        cam.backgroundColor = new Color32 (130, 100, 70, 255);
        light.intensity = 0.5f;
        RenderSettings.fogColor = new Color32 (70,70,50,255);
        RenderSettings.ambientSkyColor = new Color (0.5f,0.5f,0.5f);
        yield return new WaitForSeconds(15.0f);
        // The cycle restarts as a new coroutine, and this one ends right after.
        StartCoroutine(Day());


    }

    public void creMon(){
        StartCoroutine(LoopMonsterCre());
    }

    public IEnumerator timeMon(){
        for(int i = 0;i<=day;i++){
                yield return new WaitForSeconds(5.0f);
                StartCoroutine(LoopMonsterCre());
            }

    }


    // モンスター生成 ************************************************************************
    // モンスター生成 ************************************************************************
    // モンスター生成 ************************************************************************
    // モンスター生成 ************************************************************************

    public IEnumerator LoopMonsterCre() {
        // Looked up on every call; with no object tagged Player this line fails with a null
        // reference.
        player = GameObject.FindGameObjectWithTag("Player").transform;

        while (true) {
            // Radius is 101 to 299 because the int RandomRange excludes 200, and the point can lie
            // anywhere inside that sphere, above or below the player.
            Vector3 ranPos = Random.insideUnitSphere * (100+Random.RandomRange(1,200));
            ranPos += player.transform.position;

            // Only layer 0 is hit, up to 500 units down; a miss, or a point off NavMesh area 0,
            // retries after 0.01 seconds.
            if(Physics.Raycast(ranPos, Vector3.down, out hit, 500, 1<<0)){
            
                UnityEngine.AI.NavMeshHit navHit;
                if (UnityEngine.AI.NavMesh.SamplePosition(hit.point, out navHit, 1.0f, 1 << 0)){

                    // Spawns 250 units up over the hit, aims it at the hit point and pushes it
                    // down with force 500.
                    var projectileObj = Instantiate (projectiles[0], new Vector3(hit.point.x,250,hit.point.z), Quaternion.identity);
                    projectileObj.transform.LookAt(hit.point);
                    projectileObj.GetComponent<Rigidbody>().AddForce(projectileObj.transform.forward * 500);
                    projectileObj.GetComponent<ETFXProjectileScript>().impactNormal = hit.normal;
                
                    // After one spawn and a 1-second wait, break ends the coroutine.
                    yield return new WaitForSeconds (1f);

                    break;
    
                }else{yield return new WaitForSeconds(0.01f);}
            
            }else{yield return new WaitForSeconds(0.01f);}
        }
    }
}
