/*
 * Takes the key through Objeto's base action first, then shows ObjetosEnMano.llaveAzul in hand.
 */
using UnityEngine;

public class LlaveAzul : Objeto
{
    public override void accion_general()
    {
        base.accion_general();
        ObjetosEnMano.activar_elemento(ObjetosEnMano.llaveAzul, "E_LlaveAzul");
    }
}
