/*
 * Trigger that collapses a floor section when an object tagged Jugador enters. It disables the
 * floor collider, marks the player airborne, sends the Psicopata a noise at caida_lugar, hides the
 * ceiling chunk and plays the collapse sound. Invoke turns the floor collider back on 3 seconds
 * later.
 */
using UnityEngine;

public class Caida : MonoBehaviour
{
    private Psicopata psicopata;
    public MeshCollider suelo;
    private Jugador jugador;
    private bool ya_roto;
    private VistaPsicopata vista_psicopata;
    public GameObject trozo_techo;
    public Transform caida_lugar;
    public Animator trozos_suelo;

    private void Awake()
    {
        psicopata=FindObjectOfType<Psicopata>();
        jugador=FindObjectOfType<Jugador>();
        vista_psicopata=FindObjectOfType<VistaPsicopata>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Jugador"))
        {
            romper_suelo();
        }
    }

    private void romper_suelo()
    {
        // Only the Caer animation is guarded by ya_roto. Every later entry repeats the rest,
        // including the noise and sound, and schedules another reactivation.
        if(!ya_roto)
        {
            trozos_suelo.Play("Caer");
        }
        ya_roto=true;
        suelo.enabled=false;
        jugador.asignar_en_el_aire(true);
        psicopata.nuevo_ruido(caida_lugar,false);
        trozo_techo.SetActive(false);
        AudioSource.PlayClipAtPoint(Sonidos.sonidos.suelo_derrumbe,transform.position,0.7f);

        Invoke("reactivar_suelo",3f);
    }

    void reactivar_suelo()
    {
        suelo.enabled=true;
    }
}
