/*
 * Steps this object through target1, target2 and target3: each moveToTarget call picks the next
 * target and resumes movement, and Update stops the object within 0.01 units of it. goodChoice
 * counts addGoodChoice calls.
 */
using UnityEngine;

public class PaletDeplacement : MonoBehaviour
{
    public GameObject target1, target2,target3;
    GameObject target;
    public float speedMovement;

    private bool canMove =false;
    public int goodChoice;
    void Update()
    {
        //mouvement
        if (canMove)
        {
            transform.position = Vector3.MoveTowards(transform.position, target.transform.position, speedMovement * Time.deltaTime);            
        }

        if (target != null && Vector3.Distance(transform.position, target.transform.position) < 0.01)
        {
            canMove = false;
        }
    }

    /// <summary>
    /// Once target3 is the target, further calls keep it and only set canMove again.
    /// </summary>
    public void moveToTarget() {
        if(target == null)
        {
            target = target1;

        } else if(target == target1){
            target = target2;

        } else if (target == target2){
            target = target3;
        }
        canMove = true;
    }

    public void addGoodChoice()
    {
        goodChoice++;
    }
}
