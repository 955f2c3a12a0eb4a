/*
 * Keeps every sound clip in one scene component that other scripts reach through the static
 * sonidos field. That field is set only in Awake, so any read before this Awake runs finds null.
 */
using UnityEngine;

// Todos los sonidos del juego en un solo lugar
public class Sonidos : MonoBehaviour
{
    public static Sonidos sonidos;

    public AudioClip abrir_cajon;
    public AudioClip abrir_puerta_de_metal;
    public AudioClip[] abrir_puerta_pequeña;
    public AudioClip agarrar_objeto;
    public AudioClip arrastrar_mueble;
    public AudioClip atravesar_agujero;
    public AudioClip baul_abrir;
    public AudioClip caida_al_agua;
    public AudioClip caida_botella;
    public AudioClip[] caida_objeto;
    public AudioClip caja_rompiendose;
    public AudioClip cortar;
    public AudioClip desbloquear_candado;
    public AudioClip destruir_camara;
    public AudioClip escopeta_recarga;
    public AudioClip lanzar_dardo;
    public AudioClip madera_rompiendose;
    public AudioClip[] piso_cruje;
    public AudioClip quitando_clavo;
    public AudioClip romper_pintura;
    public AudioClip seleccionar;
    public AudioClip seleccionar_2;
    public AudioClip soplete;
    public AudioClip suelo_derrumbe;

    private void Awake()
    {
        // There is no duplicate check as in EstadoJuego, so the last instance to run Awake
        // replaces any earlier one.
        sonidos = this;
    }
}
