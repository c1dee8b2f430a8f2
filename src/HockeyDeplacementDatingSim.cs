/*
 * Moves this object toward the target at speedMovement units per second, and stops it for good
 * once it is within 0.1 units.
 */
using UnityEngine;

public class HockeyDeplacementDatingSim : MonoBehaviour
{
    public GameObject target;
    public float speedMovement;

    private bool canMove = true;

    // Update is called once per frame
    void Update()
    {
        //mouvement
        if (canMove)
        {
        transform.position = Vector3.MoveTowards(transform.position,target.transform.position,speedMovement * Time.deltaTime);
        }
        if (Vector3.Distance(transform.position, target.transform.position) < 0.1) {
            canMove = false;
        }
    }
}
