/*
 * When the player touches this object, a ragdoll is spawned at its position and rotation, and the
 * object is deactivated.
 */
using UnityEngine;

public class collisions : MonoBehaviour
{
    public GameObject ragdoll;
    void Start()
    {
	}
    void Update()
    {
	}
 void OnCollisionEnter( Collision col) {
 if(col.gameObject.tag=="Player"){

    Instantiate(ragdoll, transform.position, transform.rotation);
	 this.gameObject.SetActive(false);
 }
}
}
