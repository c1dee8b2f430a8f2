/*
 * Moves the player body along its local z axis from Horizontal input and caps its speed while any
 * Horizontal or Vertical input is held. It fires the Run and Idle animator triggers once per
 * change of state, and adds an extra impulse along the same direction when the Impulse button is
 * pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Deplacement_CB : MonoBehaviour
{
    public float speedForce, speedMax;
    public float speedImpulsion;
    public float impulseForce;

    private Animator characterAnim;
    /// <summary>
    /// Defaults to idle, the enum's first value, so Idle is not triggered until Run has been.
    /// </summary>
    private animationPlay currentAnim;
    private enum animationPlay { idle, run, shoot, victory, defeat };
    private Rigidbody rb;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
        characterAnim = GetComponentInChildren<Animator>();
    }

    void Update()
    {
        float z = Input.GetAxis("Horizontal");

        // Positive Horizontal input pushes toward local negative z.
        Vector3 move = new Vector3(0, 0, -z);

        rb.AddRelativeForce(move * speedForce * Time.deltaTime);

        if (Input.GetAxis("Horizontal")  != 0f || Input.GetAxis("Vertical") != 0f)
        {
            rb.velocity = Vector3.ClampMagnitude(rb.velocity, speedMax);

            if (currentAnim != animationPlay.run)
            {
                characterAnim.SetTrigger("Run");
                currentAnim = animationPlay.run;
            }
        }

        else if (Input.GetAxis("Horizontal") == 0f && Input.GetAxis("Vertical") == 0f)
        {
            // Idle fires only once the body has slowed below 2, so a body still sliding keeps the
            // run animation.
            if (rb.velocity.magnitude < 2f && currentAnim != animationPlay.idle)
            {
                characterAnim.SetTrigger("Idle");
                currentAnim = animationPlay.idle;
            }
        }

        if (Input.GetButtonDown("Impulse"))
        {
            rb.AddRelativeForce(move * impulseForce, ForceMode.Impulse);

        }
    }
}
