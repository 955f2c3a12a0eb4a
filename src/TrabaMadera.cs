/*
 * A wooden bar held in place until Caer is called by the second pulled nail; it then falls under
 * gravity and counts one unlock.
 */
using UnityEngine;

public class TrabaMadera : MonoBehaviour
{
    private Rigidbody rb;
    [HideInInspector]
    public int clavosSacados;
    void Awake()
    {
        rb = GetComponent<Rigidbody>();
    }
    public void Caer()
    {
        rb.isKinematic = false;
        rb.useGravity = true;
        AudioSource.PlayClipAtPoint(Sonidos.sonidos.madera_rompiendose, transform.position, 0.5f);
        PuertaFinal.puertaFinal.trabas_desbloqueadas++;
    }
}
