/*
 * A nail that can be pulled only while Cartera contains a Tenaza. Pulling it drops the nail with
 * physics and counts it on the scene's TrabaMadera, which falls once two nails are out.
 */
using UnityEngine;

public class TrabaClavo : Elemento
{
    private TrabaMadera trabaMadera;
    private Rigidbody rb;
    private bool caido;  
    protected override void Awake()
    {
        base.Awake();
        rb = GetComponent<Rigidbody>();
        trabaMadera = FindObjectOfType<TrabaMadera>();
    }

    void Update()
    {
        // Rechecked every frame, so the action appears as soon as a Tenaza is held and disappears
        // once the nail has dropped.
        if (Cartera.cartera.contiene<Tenaza>() && !caido)
        {
            asignar_accion(Accion.Agarrar);
        }
        else
        {
            asignar_accion(Accion.SinAccion);
        }
    }

    public override void accion_general()
    {
        if (!caido)
        {
            rb.isKinematic = false;
            rb.useGravity = true;
            rb.linearVelocity = new Vector3(0, 0, -0.5f);
            caido = true;
            AudioSource.PlayClipAtPoint(Sonidos.sonidos.quitando_clavo, transform.position, 0.3f);
            trabaMadera.clavosSacados++;
            // The equality test means only the nail that brings the count to exactly 2 calls Caer.
            if (trabaMadera.clavosSacados == 2)
            {
                trabaMadera.Caer();
            }
        }
    }
}
