/*
 * Painting that breaks once. Start hides the broken model on child 1 and offers Romper. Breaking
 * swaps child 0 for child 1, removes the action, sets ya_esta_roto for other scripts to read and
 * plays a sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cuadro : Elemento
{
    GameObject cuadro_sano;
    GameObject cuadro_roto;
    [HideInInspector] public bool ya_esta_roto;

    protected override void Awake()
    {
        base.Awake();
        cuadro_sano = transform.GetChild(0).gameObject;
        cuadro_roto = transform.GetChild(1).gameObject;
    }

    protected override void Start()
    {
        base.Start();
        cuadro_roto.SetActive(false);
        asignar_accion(Accion.Romper);
    }
    public override void accion_general()
    {
        romper();
    }

    void romper()
    {
        cuadro_sano.SetActive(false);
        cuadro_roto.SetActive(true);
        asignar_accion(Accion.SinAccion);
        ya_esta_roto = true;
        AudioSource.PlayClipAtPoint(Sonidos.sonidos.romper_pintura, transform.position, 0.7f);
    }
}
