/*
 * Singleton store of what the player holds, in three slots: one Objeto, one Arma and one Hueso. It
 * is reached through cartera, assigned in Awake. Many elements query it every frame to decide
 * which action to offer.
 */
using UnityEngine;

public class Cartera : MonoBehaviour
{
    [HideInInspector] public Objeto objeto_en_mano;
    [HideInInspector] public Arma arma_en_mano;
    [HideInInspector] public Hueso hueso_en_mano;
    public static Cartera cartera;
    void Awake()
    {
        cartera = this;
    }

    public bool contiene_algo()
    {
        return objeto_en_mano != null || arma_en_mano != null || hueso_en_mano != null;
    }
    public bool contiene_objeto()
    {
        return objeto_en_mano != null;
    }
    public bool contiene_arma()
    {
        return arma_en_mano != null;
    }
    public bool contiene_hueso()
    {
        return hueso_en_mano != null;
    }

    /// <summary>
    /// Type test on each slot; null slots never match. For example, contiene&lt;Pinza&gt;() is true
    /// only if some slot holds a Pinza or a subclass of it.
    /// </summary>
    public bool contiene<T>()
    {
        return objeto_en_mano is T || arma_en_mano is T || hueso_en_mano is T;
    }

    /// <summary>
    /// Returns the first filled slot in the order objeto, arma, hueso. With both an arma and a
    /// hueso held, the arma is returned; with nothing held, null.
    /// </summary>
    public Elemento obtener_contenido()
    {
        if (objeto_en_mano != null)
        {
            return objeto_en_mano;
        }
        if (arma_en_mano != null)
        {
            return arma_en_mano;
        }
        if (hueso_en_mano != null)
        {
            return hueso_en_mano;
        }
        return null;
    }
}
