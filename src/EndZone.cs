/*
 * Takes a life each time a Palet-tagged collider enters this trigger and sets PauseMenu's
 * shakeDuration to 0.2. At zero lives it starts the fadeOut component and reloads the scene after
 * 1.5 s. The count is written to canvasLifePoint on each physics step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EndZone : MonoBehaviour
{
    public Text canvasLifePoint;
    public int lifePoint = 3;

    private void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag == "Palet")
        {
            lifePoint -= 1;
            PauseMenu.m_pauseMenu.shakeDuration = 0.2f;
        }

        // Checked on every trigger entry, so once lives reach zero, each later entry starts the
        // fade and reload again.
        if (lifePoint <= 0)
        {
            PauseMenu.m_pauseMenu.gameObject.GetComponent<fadeOut>().fadeSpeed = 0.5f;
            PauseMenu.m_pauseMenu.gameObject.GetComponent<fadeOut>().BeginFade(1);
            StartCoroutine("waitDeath");
        }

    }

    private void FixedUpdate()
    {
        canvasLifePoint.text = lifePoint.ToString();
    }

    IEnumerator waitDeath()
    {
        yield return new WaitForSeconds(1.5f);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
}
