/*
 * Each frame, casts a ray forward up to distancia_minima and records the Elemento hit, exposed
 * through a static instance. obtener_elemento turns that record into an action code.
 */
using UnityEngine;

public class Vista : MonoBehaviour
{
    public static Vista vista;
    public Elemento elemento_en_vista;
    public float distancia_minima;

    private void Awake()
    {
        vista = this;
    }

    private void Update()
    {        
        Physics.Raycast(transform.position, transform.forward, out RaycastHit hit,  distancia_minima, LayerMask.GetMask 
            (
                "Estatico",
                "Elemento",
                "ElementoConColision",
                "Hueso"
            ));

        if (hit.collider != null)
        {
            // A static hit clears the record, so walls hide items behind them; a hit object with
            // no Elemento component also leaves it null.
            if (hit.transform.gameObject.layer == LayerMask.NameToLayer("Estatico")) elemento_en_vista = null;
            else elemento_en_vista = hit.transform.GetComponent<Elemento>();
        }
        else
        {
            elemento_en_vista = null;
        }
    }

    /// <summary>
    /// Returns -1 while Cartera holds a bone, when nothing is in view, or when the item has
    /// SinAccion; otherwise returns the item's Accion value as an int.
    /// </summary>
    public int obtener_elemento()
    {
        if (Cartera.cartera.contiene_hueso()) return -1;

        if (elemento_en_vista == null || elemento_en_vista.accion == Elemento.Accion.SinAccion)
        {
            return -1;
        }
        return (int)elemento_en_vista.accion;
    }
    /// <summary>
    /// True even when the item in view has SinAccion.
    /// </summary>
    public bool algun_objeto_en_vista()
    {
        return elemento_en_vista != null;
    }
}
