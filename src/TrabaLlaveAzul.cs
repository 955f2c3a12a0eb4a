/*
 * A padlock opened with the LlaveAzul from Cartera. The action releases both the padlock body and
 * this object to gravity, counts one unlock on PuertaFinal, and deactivates the object three
 * seconds later.
 */
using UnityEngine;

public class TrabaLlaveAzul : Elemento
{
    public Rigidbody candado;
    private Rigidbody rb;
    private bool abierto;
    protected override void Awake()
    {
        base.Awake();
        rb = GetComponent<Rigidbody>();
    }
    void Update()
    {
        if (Cartera.cartera.contiene<LlaveAzul>() && !abierto)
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
        if (!abierto)
        {
            candado.isKinematic = false;
            candado.useGravity = true;
            rb.isKinematic = false;
            rb.useGravity = true;
            abierto = true;
            AudioSource.PlayClipAtPoint(Sonidos.sonidos.desbloquear_candado, transform.position, 0.35f);
            PuertaFinal.puertaFinal.trabas_desbloqueadas++;
            // The 3 second delay keeps the falling pieces visible before the object is switched
            // off.
            Invoke("desactivar", 3f);
        }
    }
    private void desactivar()
    {
        gameObject.SetActive(false);
    }
}
