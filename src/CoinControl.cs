/*
 * Spins a coin about its y axis, then after one second collects it: it adds 200 dola and 300
 * score, shows floating "200" text, spawns an effect and plays a sound. It destroys itself right
 * after, so the award happens once.
 */
using UnityEngine;

public class CoinControl : MonoBehaviour
{
    public GameObject hieuungbanvang;
    float time;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
            transform.Rotate(0, 200 * Time.deltaTime, 0);
      
        
        time += Time.deltaTime;
        if (time > 1)
        {
            RamboState.dola+=200;
            // Needs objects named Cube, with Control, and ms, with MusicControl, in the scene.
            GameObject.Find("Cube").GetComponent<Control>().creat_text(this.transform.position + new Vector3(0, 0, -1), "200");
            Instantiate(hieuungbanvang, this.transform.position, hieuungbanvang.transform.rotation);
            GameObject.Find("ms").GetComponent<MusicControl>().play_anvatpham();
            RamboState.score += 300;
            Destroy(this.gameObject);
        }
    }

  
}
