/*
 * Blowgun dart that is both a pickup and a projectile. It offers Agarrar only while the held
 * weapon is an unloaded Bambu. Picking it up hands this instance to the linked Bambu, clears
 * dardo_disparado, deactivates the dart and plays a sound. Once dardo_disparado is set, collisions
 * act: a Hueso-tagged hit pushes the bone, sticks the dart to it and raises the
 * AvisoPsicopataDespierte warning. Any other hit cuts its speed.
 */
using UnityEngine;

public class Dardo : Objeto
{
    public Bambu bambu;
    Rigidbody rigidbody;
    BoxCollider box_collider;
    [HideInInspector] public bool dardo_disparado;

    protected override void Awake()
    {
        base.Awake();
        rigidbody = GetComponent<Rigidbody>();
        box_collider = GetComponent<BoxCollider>();
    }

    protected override void Start()
    {
        base.Start();
        // Update runs after Start and replaces this with its own condition from the first frame.
        asignar_accion(Accion.Agarrar);
    }

    public override void accion_general()
    {
        if (Cartera.cartera.contiene_arma() && Cartera.cartera.arma_en_mano is Bambu && !Cartera.cartera.arma_en_mano.cargada)
        {
            agarrar_dardo();
        }
    }

    private void Update()
    {
        if (Cartera.cartera.contiene_arma() && Cartera.cartera.arma_en_mano is Bambu && !Cartera.cartera.arma_en_mano.cargada)
        {
            asignar_accion(Accion.Agarrar);
        }
        else
        {
            asignar_accion(Accion.SinAccion);
        }
    }

    void agarrar_dardo()
    {
        bambu.asignar_dardo(this);
        dardo_disparado = false;
        gameObject.SetActive(false);
        // Still heard after deactivation, because PlayClipAtPoint spawns its own temporary audio
        // source.
        AudioSource.PlayClipAtPoint(Sonidos.sonidos.agarrar_objeto, transform.position);
    }

    void OnCollisionEnter(Collision coll)
    {
        if (dardo_disparado)
        {
            dardo_colisiono(coll);
        }
    }

    void dardo_colisiono(Collision coll)
    {
        if (coll.gameObject.CompareTag("Hueso"))
        {
            coll.gameObject.GetComponent<Hueso>().aplicar_fuerza(transform.forward);
            // Physics is frozen and the collider turned into a trigger before parenting, so the
            // dart rides along with the bone without knocking it again.
            rigidbody.isKinematic = true;
            rigidbody.useGravity = false;
            box_collider.isTrigger = true;
            transform.parent = coll.gameObject.transform;
            FindObjectOfType<AvisoPsicopataDespierte>().Activar();
            AudioSource.PlayClipAtPoint(Sonidos.sonidos.cortar, transform.position, 0.3f);
        }
        else
        {
            // Each non-bone hit keeps 20% of the velocity; for example, 10 m/s drops to 2 m/s,
            // then 0.4 m/s on the next hit.
            rigidbody.linearVelocity *= 0.2f;
        }
    }
}
