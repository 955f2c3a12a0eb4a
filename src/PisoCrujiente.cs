/*
 * A trigger floor that creaks when the Jugador-tagged object enters, if the global flag allows it.
 * It alerts the psicopata at this floor and plays a random creak at the player's chase position.
 */
using UnityEngine;

public class PisoCrujiente : MonoBehaviour
{
    private Psicopata psicopata;
    private Jugador jugador;

    private void Awake()
    {
        psicopata = FindFirstObjectByType<Psicopata>();
        jugador = FindFirstObjectByType<Jugador>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Jugador"))
        {
            crujir();
        }
    }

    private void crujir()
    {
        if (EstadoJuego.estadoJuego.pisosCrujen)
        {
            psicopata.nuevo_ruido(transform);
            AudioSource.PlayClipAtPoint(Sonidos.sonidos.piso_cruje[Random.Range(0, Sonidos.sonidos.piso_cruje.Length)], jugador.posicion_para_la_persecucion(), 0.4f);
        }
    }
}
