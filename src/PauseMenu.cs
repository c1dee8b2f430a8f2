using UnityEngine;

/// <summary>
/// The brick-breaker scene's menu object, on the camera: holds the wall sound and shakes the camera
/// while shakeDuration is above zero.
/// </summary>
public class PauseMenu : MonoBehaviour
{
    public static PauseMenu m_pauseMenu;
    public AudioSource audioSourceWall;
    public float shakeDuration;

    private float shakeAmount = 0.1f;
    private Vector3 restPosition;

    void Awake()
    {
        m_pauseMenu = this;
    }

    void Start()
    {
        restPosition = transform.position;
    }

    void Update()
    {
        if (shakeDuration > 0)
        {
            transform.position = restPosition + Random.insideUnitSphere * shakeAmount;
            shakeDuration -= Time.deltaTime;
        }
        else
        {
            shakeDuration = 0f;
            transform.position = restPosition;
        }
    }
}
