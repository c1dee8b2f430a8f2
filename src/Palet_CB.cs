/*
 * Launches the puck along its right axis with an impulse and caps its speed at speedMax on every
 * physics step. After a collision it multiplies its velocity by ten, immediately if it hit the
 * player and after 0.1 s otherwise.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Palet_CB : MonoBehaviour
{
    public float speed;
    public float speedMax;

    public GameObject player;

    void Start()
    {
        transform.GetComponent<Rigidbody>().AddForce(transform.right * speed, ForceMode.Impulse);
    }

    private void FixedUpdate()
    {
        transform.GetComponent<Rigidbody>().velocity = Vector3.ClampMagnitude(transform.GetComponent<Rigidbody>().velocity, speedMax);
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject != player)
        {
            StartCoroutine("waitImpulse");
        } else
        {
            // The next FixedUpdate clamps the result; for example, a velocity of 3 becomes 30 and
            // then drops to speedMax if that is lower.
            transform.GetComponent<Rigidbody>().velocity = transform.GetComponent<Rigidbody>().velocity * 10;
        }
    }

    IEnumerator waitImpulse()
    {
        yield return new WaitForSeconds(0.1f);
        transform.GetComponent<Rigidbody>().velocity = transform.GetComponent<Rigidbody>().velocity * 10;
    }
}
