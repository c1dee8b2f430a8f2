/*
 * Snaps this object onto the player object's position every frame.
 */
using UnityEngine;

public class CB_RaquetCollision : MonoBehaviour
{

    public GameObject player;

    void Update()
    {
        transform.position = player.transform.position;
    }

}
