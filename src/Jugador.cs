using System.Collections;
using UnityEngine;

// El jugador: su movimiento, los traslados suaves y las caídas
public class Jugador : MonoBehaviour
{
    private FP_Controller controlador;
    private Rigidbody rb;
    private bool en_el_aire;

    private void Awake()
    {
        controlador = GetComponent<FP_Controller>();
        rb = GetComponent<Rigidbody>();
    }

    // Habilita o deshabilita el movimiento
    public void movimiento_estado(bool estado)
    {
        controlador.enabled = estado;
    }

    // Lo lleva suavemente hasta el destino. Mientras tanto no puede moverse
    public void lerp(Transform destino, float velocidad)
    {
        StartCoroutine(Lerp(destino, velocidad));
    }

    private IEnumerator Lerp(Transform destino, float velocidad)
    {
        movimiento_estado(false);
        while (Vector3.Distance(transform.position, destino.position) > 0.05f)
        {
            transform.position = Vector3.Lerp(transform.position, destino.position, velocidad * Time.deltaTime);
            yield return null;
        }
        transform.position = destino.position;
        movimiento_estado(true);
    }

    // En el aire cae y no puede moverse, hasta tocar un piso
    public void asignar_en_el_aire(bool estado)
    {
        en_el_aire = estado;
        rb.isKinematic = !estado;
        rb.useGravity = estado;
        rb.linearVelocity = Vector3.zero;
        movimiento_estado(!estado);
    }

    private void OnCollisionEnter(Collision coll)
    {
        if (en_el_aire && coll.gameObject.CompareTag("Piso"))
        {
            asignar_en_el_aire(false);
        }
    }

    public Vector3 posicion_para_la_persecucion()
    {
        return transform.position;
    }

    public void electrocutar()
    {
        FindObjectOfType<Parpadeo>().ActivarParpadeo(2);
    }
}
