/*
 * Takes the key through Objeto's base action first, then shows ObjetosEnMano.llaveRoja in hand.
 */
using UnityEngine;

public class LlaveRoja : Objeto
{
    public override void accion_general()
    {
        base.accion_general();
        ObjetosEnMano.activar_elemento(ObjetosEnMano.llaveRoja, "E_LlaveRoja");
    }
}
