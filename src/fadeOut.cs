using UnityEngine;

/// <summary>
/// Draws a full-screen texture whose alpha moves toward 1 (BeginFade(1)) or 0 (BeginFade(-1)) at
/// fadeSpeed per second.
/// </summary>
public class fadeOut : MonoBehaviour
{
    public Texture2D fadeOutTexture;
    public float fadeSpeed = 0.8f;

    private float alpha;
    private int fadeDir;

    void Update()
    {
        alpha = Mathf.Clamp01(alpha + fadeDir * fadeSpeed * Time.deltaTime);
    }

    void OnGUI()
    {
        GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);
    }

    public void BeginFade(int direction)
    {
        fadeDir = direction;
    }
}
