/*
 * Base for items that can be picked up, dropped or thrown, and that make noise when they land.
 * Picking up an item records it as the wallet's held object and hides it. Dropping or throwing it
 * shows it again at the camera, hands it to physics and sets arrojado, so the next floor or stair
 * hit alerts the psicopata and plays a landing sound. In water the item sinks toward the water's
 * height and its body is put to sleep after half a second.
 */
using UnityEngine;

public class Objeto : Elemento
{
    protected Psicopata psicopata;

    private Rigidbody rb;
    private Camara camara;

    private bool arrojado;

    protected bool liviano;
    public enum SonidoAlCaer { Solido, Vidrio }
    public SonidoAlCaer sonidoAlCaer;

    protected override void Awake()
    {
        base.Awake();
        psicopata = FindFirstObjectByType<Psicopata>();
        rb = GetComponent<Rigidbody>();
        camara = FindFirstObjectByType<Camara>();
        asignar_accion(Accion.Agarrar);
    }

    public override void accion_general()
    {
        // Whatever is held is first dropped straight down, so the hand holds only one item at a
        // time.
        if (Cartera.cartera.contiene_algo())
        {
            Cartera.cartera.obtener_contenido().accion_secundaria(false);
        }
        agarrar_objeto();
    }

    public override void accion_secundaria(bool expulsarHaciaAdelante)
    {
        if (Cartera.cartera.contiene_objeto() && Cartera.cartera.objeto_en_mano == this)
        {
            if (expulsarHaciaAdelante)
            {
                // A throw starts 0.1 below the camera and moves forward at speed 5. A plain drop
                // starts 0.3 below and falls along the camera's down at speed 1.
                soltar_objeto(new Vector3(0, -0.1f, 0), camara.transform.forward, 5);
            }
            else
            {
                soltar_objeto(new Vector3(0, -0.3f, 0), -camara.transform.up, 1);
            }
        }
    }

    public void agarrar_objeto()
    {
        arrojado = false;
        Cartera.cartera.objeto_en_mano = this;
        gameObject.SetActive(false);
        AudioSource.PlayClipAtPoint(Sonidos.sonidos.agarrar_objeto, transform.position);
    }

    public void soltar_objeto(Vector3 desfaseDeLaCamara, Vector3 direccion, float fuerza)
    {
        Cartera.cartera.objeto_en_mano = null;
        ObjetosEnMano.vaciar_manos();
        gameObject.SetActive(true);

        // The offset is added in world space, so it does not turn with the camera.
        gameObject.transform.position = camara.transform.position + desfaseDeLaCamara;
        rb.isKinematic = false;
        rb.useGravity = true;
        rb.linearVelocity = direccion * fuerza;
        // Random.Range with int arguments excludes its maximum, so each spin component is a whole
        // number from -3 to 2.
        rb.angularVelocity = new Vector3(Random.Range(-3, 3), Random.Range(-3, 3), Random.Range(-3, 3));

        arrojado = true;
    }

    private void OnCollisionEnter(Collision coll)
    {
        if (arrojado)
        {
            colision(coll);
        }
    }

    private void colision(Collision coll)
    {
        string tag = coll.gameObject.tag;
        switch (tag)
        {
            case "Agua":
                AudioSource.PlayClipAtPoint(Sonidos.sonidos.caida_al_agua, transform.position, 0.2f);
                break;
            // Only heavy items react to ground. Clearing arrojado means that only the first floor
            // or stair hit after a throw makes noise. Water and light items leave the flag set.
            case "Piso" or "Escalera":
                if (!liviano)
                {
                    psicopata.nuevo_ruido(transform);
                    arrojado = false;
                    switch (sonidoAlCaer)
                    {
                        case SonidoAlCaer.Solido:
                            AudioSource.PlayClipAtPoint(Sonidos.sonidos.caida_objeto[Random.Range(0, Sonidos.sonidos.caida_objeto.Length)], transform.position, 0.75f);
                            break;
                        case SonidoAlCaer.Vidrio:
                            AudioSource.PlayClipAtPoint(Sonidos.sonidos.caida_botella, transform.position, 0.225f);
                            break;
                    }
                }
                break;
        }
    }

    private void dormir_rigidbody()
    {
        if (!(Cartera.cartera.objeto_en_mano == this))
        {
            rb.isKinematic = true;
            rb.useGravity = false;
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.CompareTag("Agua"))
        {
            if (rb.isKinematic == false)
            {
                // Each physics step in the water while the body is still dynamic schedules another
                // put-to-sleep call. That call does nothing if the item has been picked up again
                // in the meantime.
                Invoke(nameof(dormir_rigidbody), 0.5f);
            }
            // Moves a deltaTime share of the gap each step, so the item settles gradually toward
            // the water object's y.
            transform.position = new Vector3(transform.position.x, Mathf.Lerp(transform.position.y, other.transform.position.y, 1f * Time.deltaTime), transform.position.z);
        }
    }
}
