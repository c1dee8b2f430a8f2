/*
 * Slides the camera toward the target at speedMovement units per second; once within 0.1 units it
 * stops moving and activates the dialog canvas one second later through waitDialog.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraDatingSim : MonoBehaviour
{
    public GameObject canvasDialog, target;
    public float speedMovement;
    public float rotationMovement;

    private bool canMove = true;

    // Update is called once per frame
    void Update()
    {
        //mouvement
        if (canMove)
        {
        transform.position = Vector3.MoveTowards(transform.position,target.transform.position,speedMovement * Time.deltaTime);
        }


        //triggerDialog
        if (Vector3.Distance(transform.position, target.transform.position) < 0.1) {
            // The distance test is not gated by canMove, so it stays true on every later frame.
            canMove = false;
            StartCoroutine("waitDialog");
        }
    }

    IEnumerator waitDialog()
    {
        yield return new WaitForSeconds(1.0f);
        canvasDialog.SetActive(true);
    }
}
