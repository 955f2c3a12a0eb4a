using UnityEngine;

// El hueso se lleva en la mano y se arroja con DispararRigidbody. Al recibir un golpe desmaya al psicópata
public class Hueso : Elemento
{
    private Rigidbody rb;
    private Psicopata psicopata;

    protected override void Awake()
    {
        base.Awake();
        rb = GetComponent<Rigidbody>();
        psicopata = FindFirstObjectByType<Psicopata>();
    }

    // Lo toma en la mano. Lo que tenía antes se suelta primero, como en Objeto
    public override void accion_general()
    {
        if (Cartera.cartera.contiene_algo())
        {
            Cartera.cartera.obtener_contenido().accion_secundaria(false);
        }
        Cartera.cartera.hueso_en_mano = this;
        ObjetosEnMano.activar_elemento(ObjetosEnMano.agarrar);
        gameObject.SetActive(false);
        // Mientras está en la mano va con ella
        transform.SetParent(ObjetosEnMano.agarrar.transform);
        transform.localPosition = Vector3.zero;
    }

    // Lo suelta donde está la mano y cae. Al arrojarlo, el controlador ya lo lanzó con DispararRigidbody
    public override void accion_secundaria(bool expulsarHaciaAdelante)
    {
        if (Cartera.cartera.hueso_en_mano == this)
        {
            Cartera.cartera.hueso_en_mano = null;
            transform.SetParent(null);
            rb.isKinematic = false;
            rb.useGravity = true;
            ObjetosEnMano.vaciar_manos();
            gameObject.SetActive(true);
        }
    }

    // Empuja el cuerpo en esa dirección y desmaya al psicópata
    public void aplicar_fuerza(Vector3 direccion)
    {
        rb.linearVelocity += direccion;
        psicopata.desmayar();
    }
}
