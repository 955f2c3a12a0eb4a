/*
 * Takes the key through Objeto's base action first, then shows ObjetosEnMano.llaveOxidada in hand.
 */
using UnityEngine;

public class LlaveOxidada : Objeto
{
    public override void accion_general()
    {
        base.accion_general();
        ObjetosEnMano.activar_elemento(ObjetosEnMano.llaveOxidada, "E_LlaveOxidada");
    }
}
