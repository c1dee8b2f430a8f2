using UnityEngine;

/// <summary>
/// The dating-sim scene's menu object. Its object carries the fadeOut that the lose ending starts.
/// </summary>
public class PauseDatingSim : MonoBehaviour
{
    public static PauseDatingSim m_pauseMenu;

    void Awake()
    {
        m_pauseMenu = this;
    }
}
