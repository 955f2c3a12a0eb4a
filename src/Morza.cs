/*
 * A vise that takes the wooden box from the player and later breaks it. Update offers the grab
 * action only while the box is in the wallet or already clamped. accion_general alternates between
 * the two cases: the first use fixes the box in the vise, and the next explodes it, shows the blue
 * key, plays the closing animation and makes noise for the psicopata.
 */
using UnityEngine;

public class Morza : Elemento
{
    public CajaDeMadera caja_de_madera;
    public Vector3 caja_posicion;
    public Vector3 caja_rotacion;

    private GameObject llave_azul;
    private Animator animator;
    private bool caja_colocada;

    private Psicopata psicopata;

    protected override void Awake()
    {
        base.Awake();
        animator = GetComponent<Animator>();
        // The blue key must be the first child in the hierarchy; Start hides it until the box is
        // broken.
        llave_azul = transform.GetChild(0).gameObject;

        psicopata = FindFirstObjectByType<Psicopata>();
    }

    protected override void Start()
    {
        base.Start();
        llave_azul.SetActive(false);
    }

    private void Update()
    {
        if (Cartera.cartera.contiene<CajaDeMadera>() || caja_colocada)
        {
            asignar_accion(Accion.Agarrar);
        }
        else
        {
            asignar_accion(Accion.SinAccion);
        }
    }

    public override void accion_general()
    {
        if (caja_colocada)
        {
            romper_caja();
        }
        else
        {
            colocar_caja();
        }
    }

    private void colocar_caja()
    {
        caja_de_madera.gameObject.SetActive(true);
        caja_de_madera.transform.GetComponent<Collider>().isTrigger = true;
        caja_de_madera.asignar_accion(Accion.SinAccion);

        // Parenting comes first so that caja_posicion and caja_rotacion apply in the vise's local
        // space.
        caja_de_madera.transform.parent = transform;
        caja_de_madera.transform.localPosition = caja_posicion;
        caja_de_madera.transform.localEulerAngles = caja_rotacion;

        caja_de_madera.inmovilizar();
        caja_de_madera.colocar();

        ObjetosEnMano.vaciar_manos();
        Cartera.cartera.objeto_en_mano = null;

        caja_colocada = true;
    }

    private void romper_caja()
    {
        caja_de_madera.explotar();
        llave_azul.SetActive(true);
        animator.Play("Cerrar");
        caja_colocada = false;

        caja_de_madera.trigger(false);

        // The noise is placed at the player's position, not at the vise.
        psicopata.nuevo_ruido(FindFirstObjectByType<Jugador>().transform);
    }
}
