using UnityEngine;
/// <summary>
/// Attach this to any Gui Text (Make > Other > GUI Text)
/// Display Frames per second of your game, using the smooth delta time.
/// </summary>

[ExecuteInEditMode()]
public class FPSDispay : MonoBehaviour
{
    void Update()
    {
        // Smoothed delta keeps the reading steady; for example 0.016 s gives 62.5 FPS. A GUIText
        // component is required.
        float currFPS = 1.0f / Time.smoothDeltaTime;
        guiText.text = "FPS: " + currFPS.ToString("#,##0.0");
    }
}
