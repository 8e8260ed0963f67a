/*
 * Throws the object up with a random sideways force between -1300 and 1300 and an upward force of
 * 3000 to 3500, spinning it while it is above y = 1. After one second it turns its collider on
 * while at or above y = 1; once below, it shows than and turns the collider off. It destroys
 * itself after four seconds.
 */
using UnityEngine;

public class ChuotgiaNoControl : MonoBehaviour {
    
    float time_xoa;
    public GameObject than;
    // Use this for initialization
    void Start()
    {
        
        rigidbody.AddForce(Random.Range(-1300, 1300), Random.Range(3000, 3500), 0);
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.position.y > 1)
        {
            transform.Rotate(0, 0, 400 * Time.deltaTime);
            
        }
        // This test uses the time from earlier frames, because time_xoa is only advanced after it.
        if ((transform.position.y <1) & time_xoa > 1)
        {
            than.SetActive(true);
            gameObject.GetComponent<BoxCollider>().enabled = false;
            
        }
        time_xoa += Time.deltaTime;
        if (time_xoa > 1 & transform.position.y >= 1)
        {
            
            gameObject.GetComponent<BoxCollider>().enabled = true;
           
        }
        if (time_xoa > 4)
        {

            Destroy(gameObject);
        }
    }
}
