using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Permite que las fuentes puedan crear sonidos muy fuertes, pero que si se colocan atrás de una pared se va a oir poco
public class AudioHD : MonoBehaviour
{
    // La transformación de donde viene el sonido que recibe el jugador XD
    private Transform audioListener;

    // Cuánto va a bajar de volumen si un muro estorba al jugador
    private static float APAGADOR = 0.2f;

    // Fuentes a las cuales voy a regular
    public AudioSource[] fuentes;

    // Volumenes iniciales de las fuentes
    private float[] volumenesIniciales;

    /// <summary>
    /// Throws if the scene has no AudioListener.
    /// </summary>
    private void Awake() {
        // Toma la posición de únde viene el sonido
        this.audioListener = FindObjectOfType<AudioListener>().transform;
    }

    private void Start() {
        // Toma el volumen inicial de las fuentes
        volumenesIniciales = new float[fuentes.Length];
        for(int i = 0; i < fuentes.Length; i ++)
        {
            volumenesIniciales[i] = fuentes[i].volume;
        }
        // Inicia la rutina para cambiar el volumen de las fuentes
        StartCoroutine(ReguladorDeSonido());
    }

    // Un linecast entre el objeto que tiene el componente y donde viene el sonido propiamente. Si hay un objeto dentro de la capas mencionadas entre la fuente y el jugador, devolverá true
    private bool Linecast()
    {
        // True when any collider on these three layers lies between source and listener; colliders
        // on other layers never muffle.
        return Physics.Linecast(this.transform.position, this.audioListener.position, LayerMask.GetMask("Estatico", "ElementoConColision", "PisoAgente"));
    }


    /// <summary>
    /// Runs every frame. A blocked source aims for 20% of its initial volume (0.5 becomes 0.1) and
    /// moves 5*deltaTime of the way there each frame.
    /// </summary>
    IEnumerator ReguladorDeSonido()
    {
        // Represéntativo del volumen a establecer
        float volume = 0; 

        // Se repite por siempre
        while (true)
        {
            // Almacena el resultado
            bool obstruido = Linecast();

            // Recorre cada fuente
            for(int i = 0; i < fuentes.Length; i++)
            {
                // El volumen a establecer dependerá si el linecast dio o no verdadero
                volume = obstruido ? (this.volumenesIniciales[i] * APAGADOR) : this.volumenesIniciales[i];
                // Establece el nuevo volumen de a poco
                fuentes[i].volume = Mathf.Lerp(fuentes[i].volume, volume, 5.0f * Time.deltaTime);
            }

            yield return null;
        }
    }
}
