/*
 * Turns this object toward a target, either snapping every frame or easing round once whenever a
 * flag is raised. In Estatico mode Update calls LookAt each frame. In Suave mode Update waits for
 * activado to become true, starts one coroutine for the chosen axis or for all axes, switches off
 * the scene's FP_CameraLook and clears the flag. Turning on all axes also starts a zoom on the
 * first Camera found: the field of view narrows to 25 and then eases back to 60.
 */
using System.Collections;
using UnityEngine;

public class Mirar_A : MonoBehaviour
{
    /// <summary>
    /// Raised from outside to ask for one smooth turn; Update clears it in the same frame it starts
    /// the coroutines, so each raise starts a single turn.
    /// </summary>
    [HideInInspector] public bool activado;

    public enum Tipo
    {
        Estatico,
        Suave
    }
    public Tipo tipo;

    public enum Eje
    {
        X,
        Y,
        Z,
        Todos
    }
    public Eje eje = Eje.Todos;
    public float suavidad = 5;
    public Transform objetivo;
    public Vector3 offset;

    private FP_CameraLook look;
    private Camera camara;

    private void Awake()
    {
        look = FindFirstObjectByType<FP_CameraLook>();
        camara = FindFirstObjectByType<Camera>();
    }

    // Update is called once per frame
    void Update()
    {
        // Static mode ignores activado and eje and re-aims every frame, so it follows a moving
        // target.
        if (tipo == Tipo.Estatico)
        {
            transform.LookAt(objetivo);
            return;
        }

        if (tipo == Tipo.Suave)
        {
            if (activado)
            {
                switch (eje)
                {
                    case Eje.X:
                        // Only one Euler component of the final look rotation is kept; FloatLerp
                        // leaves the other two axes at their current angles.
                        float rotacionFinalX = Quaternion.LookRotation(objetivo.transform.position - transform.position).eulerAngles.x;
                        StartCoroutine(FloatLerp(rotacionFinalX, 0.25f));
                        break;

                    case Eje.Y:
                        float rotacionFinalY = Quaternion.LookRotation(objetivo.transform.position - transform.position).eulerAngles.y;
                        StartCoroutine(FloatLerp(rotacionFinalY, 0.25f));
                        break;

                    case Eje.Z:
                        float rotacionFinalZ = Quaternion.LookRotation(objetivo.transform.position - transform.position).eulerAngles.z;
                        StartCoroutine(FloatLerp(rotacionFinalZ, 0.25f));
                        break;

                    case Eje.Todos:
                        Quaternion rotacionFinal = Quaternion.LookRotation(objetivo.transform.position - transform.position);
                        StartCoroutine(Lerp(rotacionFinal, 0.25f));

                        // The zoom runs alongside the turn: 0.5 s to reach 25, then a second call
                        // eases back to 60 over 1 s.
                        StartCoroutine(CambiarField(25, 0.5f, true));
                        break;
                }

                // The look component is switched off here, and nothing in this class turns it back
                // on.
                look.enabled = false;
                activado = false;
            }
        }
    }

    private IEnumerator FloatLerp(float rotacionFinal, float tiempoLerp)
    {
        float tiempoInicial = Time.time;
        float tiempoFinal = tiempoInicial + tiempoLerp;

        // The fraction grows from 0 toward 1. For example, 0.125 s into a 0.25 s turn it is 0.5.
        // Each step lerps from the current angle the short way round, so the turn closes in faster
        // than linear.
        while (Time.time < tiempoFinal)
        {
            float tiempoTranscurrido = Time.time - tiempoInicial;
            float porcentajeCompletado = tiempoTranscurrido / tiempoLerp;

            if (eje == Eje.X)
            {
                transform.eulerAngles = new Vector3(Mathf.LerpAngle(transform.eulerAngles.x, rotacionFinal, porcentajeCompletado), transform.eulerAngles.y, transform.eulerAngles.z);
            }
            if (eje == Eje.Y)
            {
                transform.eulerAngles = new Vector3(transform.eulerAngles.x, Mathf.LerpAngle(transform.eulerAngles.y, rotacionFinal, porcentajeCompletado), transform.eulerAngles.z);
            }
            if (eje == Eje.Z)
            {
                transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, Mathf.LerpAngle(transform.eulerAngles.z, rotacionFinal, porcentajeCompletado));
            }

            yield return new WaitForFixedUpdate();
        }
    }

    private IEnumerator Lerp(Quaternion rotacionFinal, float tiempoLerp)
    {
        float tiempoInicial = Time.time;
        float tiempoFinal = tiempoInicial + tiempoLerp;

        while (Time.time < tiempoFinal)
        {
            float tiempoTranscurrido = Time.time - tiempoInicial;
            float porcentajeCompletado = tiempoTranscurrido / tiempoLerp;

            // Slerps from the current rotation with a growing fraction, so the remaining gap
            // closes faster than linear, as in FloatLerp.
            transform.rotation = Quaternion.Slerp(transform.rotation, rotacionFinal, porcentajeCompletado);

            yield return new WaitForFixedUpdate();
        }
    }

    private IEnumerator CambiarField(float valor, float tiempoLerp, bool activarSecundaria = false)
    {
        float tiempoInicial = Time.time;
        float tiempoFinal = tiempoInicial + tiempoLerp;

        // The start value is read once, so this lerp is linear in time: going from 60 to 25 over
        // 0.5 s, at 0.25 s the fraction is 0.5 and the field is 42.5.
        float fieldInicial = camara.fieldOfView;

        while (Time.time < tiempoFinal)
        {
            float tiempoTranscurrido = Time.time - tiempoInicial;
            float porcentajeCompletado = tiempoTranscurrido / tiempoLerp;

            // Interpolar gradualmente el valor del Field
            camara.fieldOfView = Mathf.Lerp(fieldInicial, valor, porcentajeCompletado);

            yield return new WaitForFixedUpdate();
        }

        // Asegurarse de que el valor final sea exactamente el deseado
        camara.fieldOfView = valor;

        // The follow-up call takes the default false, so the chain stops after one return to 60.
        if (activarSecundaria)
        {
            StartCoroutine(CambiarField(60, 1));
        }
    }
}
