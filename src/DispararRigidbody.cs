using UnityEngine;

// Lanza el cuerpo del objeto desde una posición hacia el punto que está delante del origen
public class DispararRigidbody : MonoBehaviour
{
    public void disparar(Vector3 origen, Vector3 direccion, float fuerza, Vector3 posicion)
    {
        Rigidbody rb = GetComponent<Rigidbody>();
        transform.position = posicion;

        // Lo entrega a la gravedad
        rb.isKinematic = false;
        rb.useGravity = true;

        rb.linearVelocity = (origen + direccion - posicion).normalized * fuerza;
    }
}
