using UnityEngine;

public class ChuotgiaBanControl : MonoBehaviour
{

    float time_xoa;
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Removes this object once it has been updating for four seconds.
        time_xoa += Time.deltaTime;
        if (time_xoa > 4)
        {
            Destroy(gameObject);
        }
    }
}
