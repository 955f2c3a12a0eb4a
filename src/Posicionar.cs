/*
 * Snaps this transform's world position, rotation or both to objetivo's, only when Copiar is
 * called.
 */
using UnityEngine;

public class Posicionar : MonoBehaviour
{
    public Transform objetivo;
    public bool copiarPosicion;
    public bool copiarRotacion;

    public void Copiar()
    {
        if (copiarPosicion)
        {
            transform.position = objetivo.position;
        }

        if (copiarRotacion)
        {
            transform.rotation = objetivo.rotation;
        }
    }
}
