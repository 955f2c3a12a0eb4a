/*
 * A hole the player can crawl through between two points, available within 2 units. While it
 * carries electricity, using it only shocks the player. Otherwise the player is moved to the end
 * opposite the nearer one, the camera plays a pass-through animation, and a sound plays. If a
 * chase is under way, the psicopata gets a noise at the destination.
 */
using UnityEngine;

public class Pasadiso : Elemento
{
    private Jugador jugador;
    private Psicopata psicopata;

    public GameObject camara;
    public Transform punto_1;
    public Transform punto_2;

    private Animator animator_camara;

    [HideInInspector] public bool con_electricidad;

    private AudioSource audioSource;

    protected override void Awake()
    {
        base.Awake();
        jugador = FindFirstObjectByType<Jugador>();
        animator_camara = camara.GetComponent<Animator>();
        psicopata = FindFirstObjectByType<Psicopata>();
        audioSource = FindFirstObjectByType<Camara>().GetComponent<AudioSource>();
    }

    // Empieza con electricidad, hasta que el cortador la corta
    protected override void Start()
    {
        base.Start();
        con_electricidad = true;
    }

    private void Update()
    {
        if (Vector3.Distance(jugador.transform.position, transform.position) > 2f)
        {
            asignar_accion(Accion.SinAccion);
        }
        else
        {
            asignar_accion(Accion.Agarrar);
        }
    }

    public override void accion_general()
    {
        // Con electricidad da la descarga y no lleva al jugador.
        if (con_electricidad)
        {
            electrocutar();
            return;
        }

        // True when the player is nearer to punto_2. The player then travels to punto_1, and in
        // the other case to punto_2. A tie counts as nearer to punto_1.
        bool elegirPunto = Vector3.Distance(jugador.transform.position, punto_1.position) <= Vector3.Distance(jugador.transform.position, punto_2.position) ? false : true;

        if (psicopata.persiguiendo)
        {
            psicopata.nuevo_ruido(elegirPunto ? punto_1 : punto_2, true);
        }

        jugador.lerp(elegirPunto ? punto_1 : punto_2, 3);

        animator_camara.enabled = true;
        animator_camara.Rebind();
        animator_camara.Play("Pasar");
        // After 1.5 s the camera animator is reset and disabled again, so it stops driving the
        // camera.
        Invoke(nameof(desactivar), 1.5f);

        // This borrows the AudioSource on the Camara object and overwrites its clip, volume and
        // loop settings.
        audioSource.clip = Sonidos.sonidos.atravesar_agujero;
        audioSource.volume = 0.2f;
        audioSource.loop = false;
        audioSource.Play();
    }

    private void desactivar()
    {
        animator_camara.Rebind();
        animator_camara.enabled = false;
    }

    private void electrocutar()
    {
        jugador.electrocutar();
    }
}
