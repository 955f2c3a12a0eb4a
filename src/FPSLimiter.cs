using UnityEngine;

/// <summary>
/// Applied once in Start; changing targetFPS later at runtime has no effect.
/// </summary>
public class FPSLimiter : MonoBehaviour
{
    // Objetivo de frames por segundo deseado
    public int targetFPS = 60;

    // Start is called before the first frame update
    void Start()
    {
        // Configura el objetivo de FPS al inicio del juego
        Application.targetFrameRate = targetFPS;
    }
}
