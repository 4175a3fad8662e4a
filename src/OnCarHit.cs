using UnityEngine;

public class OnCarHit : MonoBehaviour {

    public GameObject Car;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Only objects tagged "Car" are moved. The rotation is set to a fixed -90 degree yaw, not
    /// added to the current one, and the car is shifted 5 units along world z.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Car")
        {
            collision.gameObject.transform.rotation = Quaternion.Euler(0, -90, 0);
            collision.gameObject.transform.position += new Vector3(0, 0, 5);

        }
    }

}
