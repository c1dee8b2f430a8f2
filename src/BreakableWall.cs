/*
 * Destroys this wall when a Palet-tagged body hits it faster than 4 units per second while that
 * body's Palet component has isAggro false.
 */
using UnityEngine;

public class BreakableWall : MonoBehaviour
{
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.transform.tag == "Palet") {

            if (collision.transform.GetComponent<Rigidbody>().velocity.magnitude > 4 && !collision.transform.GetComponent<Palet>().isAggro)
            {
                Destroy(gameObject);
            }

        } 
    }
}
