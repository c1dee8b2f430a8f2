/*
 * Destroys this wall when a Palet-tagged body hits it faster than 4 units per second, and in the
 * Casse-brique scene plays PauseMenu's wall audio source.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CB_breakwall : MonoBehaviour
{
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.transform.tag == "Palet") {

            if (collision.transform.GetComponent<Rigidbody>().velocity.magnitude > 4)
            {
                Destroy(gameObject);

                // Destroy takes effect at the end of the frame, so this check and the sound still
                // run.
                if (SceneManager.GetActiveScene().name == "Casse-brique")
                {
                    PauseMenu.m_pauseMenu.audioSourceWall.Play();
                }
                
			}

        } 
    }


}
