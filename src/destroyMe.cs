using UnityEngine;

public class destroyMe : MonoBehaviour
{
    private float timer;
    public float deathtimer = 10f;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Destroys the object on the first frame that accumulated scaled time reaches deathtimer.
        timer = timer + Time.deltaTime;

        if (timer >= deathtimer)
        {

            Destroy(gameObject);
        }
    }
}
