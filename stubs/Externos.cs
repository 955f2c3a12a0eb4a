// Sustitutos del código de terceros que no se puede tener aquí: el controlador en primera persona
// (FP_Controller, FP_CameraLook), los efectos de pantalla (TV_Effect, VHS_Effect) y el plugin para
// compartir del teléfono (NativeShare). Solo lo que el juego usa.
using UnityEngine;

// Controlador en primera persona: mueve al jugador si está habilitado y mantiene el agacharse
public class FP_Controller : MonoBehaviour
{
    public bool crouch;
    public float alturaDePie = 2f;
    private bool agachado;

    private void Update()
    {
        if (crouch) agachado = true;
        else if (agachado && CanStand()) agachado = false;
    }

    // El agacharse en efecto: sigue agachado bajo un techo bajo aunque crouch sea falso
    public bool IsCrouching() => agachado;

    // Puede pararse si no hay techo hasta la altura de pie
    public bool CanStand() => !Physics.Raycast(transform.position, Vector3.up, alturaDePie);

    // Lo que hace el joystick: lleva al jugador, si puede moverse
    public bool Mover(Vector3 destino)
    {
        if (!enabled) return false;
        transform.position = destino;
        return true;
    }
}

// Mirada de la cámara con el dedo: gira la cámara si está habilitada
public class FP_CameraLook : MonoBehaviour
{
    public Transform camara;

    public bool Mirar(Vector3 punto)
    {
        if (!enabled) return false;
        camara.LookAt(punto);
        return true;
    }
}

public class TV_Effect : MonoBehaviour
{
    public float _resolution;
}

public class VHS_Effect : MonoBehaviour
{
    public float _textureIntensity;
    public float _verticalOffset;
    public float offsetColor;
    public float _OffsetDistortion;
}

// Hoja para compartir del teléfono: imprime cada archivo que ofrecería
public class NativeShare
{
    private readonly System.Collections.Generic.List<string> archivos = new System.Collections.Generic.List<string>();

    public NativeShare AddFile(string ruta)
    {
        archivos.Add(ruta);
        return this;
    }

    public void Share()
    {
        foreach (string ruta in archivos) Motor.Imprimir("compartir: " + ruta);
    }
}
