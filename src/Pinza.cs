/*
 * Grabbable pliers. After the base grab has dropped and hidden any item already held, the hand
 * pliers model is shown and plays E_Pinza.
 */
using UnityEngine;

public class Pinza : Objeto
{
    public override void accion_general()
    {
        base.accion_general();
        ObjetosEnMano.activar_elemento(ObjetosEnMano.pinza, "E_Pinza");
    }

    public override void accion_secundaria(bool expulsarHaciaAdelante)
    {
        base.accion_secundaria(expulsarHaciaAdelante);
    }
}
