/*
 * Shotgun shell pickup that shows Agarrar from Start onward. Acting only works when the held
 * weapon is an unloaded Escopeta. It then plays the reload sound, calls asignar_cartucho on the
 * Escopeta found in Awake and deactivates itself.
 */
using UnityEngine;

public class Cartucho : Objeto
{
    Escopeta escopeta;
    Rigidbody body;
    BoxCollider box_collider;

    protected override void Awake()
    {
        base.Awake();
        escopeta = FindObjectOfType<Escopeta>();
        body = GetComponent<Rigidbody>();
        box_collider = GetComponent<BoxCollider>();
    }

    protected override void Start()
    {
        base.Start();
        asignar_accion(Accion.Agarrar);
    }

    public override void accion_general()
    {
        // contiene_arma is checked first, so arma_en_mano is non-null before cargada is read.
        if (Cartera.cartera.contiene_arma() && Cartera.cartera.arma_en_mano is Escopeta && !Cartera.cartera.arma_en_mano.cargada)
        {
            agarrar_cartucho();
        }
    }

    void agarrar_cartucho()
    {
        AudioSource.PlayClipAtPoint(Sonidos.sonidos.escopeta_recarga, transform.position, 0.5f);
        escopeta.asignar_cartucho();
        gameObject.SetActive(false);
    }
}
