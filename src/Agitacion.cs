using UnityEngine;

// En el juego "S.A.G.R.", un nivel se pone cada vez peor mientras el juego el psicópata está despierto, aumentando el nivel de sonido.
// Ese es el trabajo de este script: Llevar el sonido de cierta fuente al nivel deseado según el nivel de peligro.
public class Agitacion : MonoBehaviour
{
    // Fuentes involucradas
    private AudioSource[] fuentes;

    // Volumenes iniciales de las fuentes involucradas
    private float[] volumenesIniciales;

    // Si esta activada, el volumen de las fuentes va tendera al estado inicial. Y en caso contrario, tenderan a la ausencia de volumen
    [HideInInspector]
    public bool activada;

    // Es la referencia del psicópata en la escena. Sirve para tomar datos del psicópata como si está despierto o no
    private Psicopata psicopata;

    /// <summary>
    /// The volumes read here are the levels restored while activada is true.
    /// </summary>
    private void Awake() 
    {
        // Toma todas las fuentes de audio sueltas en el objeto
        fuentes = GetComponents<AudioSource>();

        // Toma la referencia del psicópata de la escena
        psicopata = FindObjectOfType<Psicopata>();

        // Almacena los volumenes iniciales
        volumenesIniciales = new float[fuentes.Length];
        for(int i = 0; i < fuentes.Length; i++) {volumenesIniciales[i] = fuentes[i].volume;}
    }

    /// <summary>
    /// Once the psicopata is unconscious, activada is forced off every frame, so setting it true
    /// elsewhere has no lasting effect.
    /// </summary>
    private void Update() 
    {
        // Si el psicópata está dormido es porque el juego terminó. Por lo tanto, no reproducirá música
        if(psicopata.desmayado) activada = false; 

        // Recorre cada fuente
        for(int i = 0; i < fuentes.Length; i++)
        {
            // The fade-in uses 1000*deltaTime, which Lerp clamps to 1 at normal frame rates, so
            // volume jumps back at once. The fade-out is gradual: at 60 fps each frame removes
            // about 1.7% of the remaining volume.
            if(activada)
            {
                // Tendera a volver al volumen inicial
                fuentes[i].volume = Mathf.Lerp(fuentes[i].volume, volumenesIniciales[i], (1000f * Time.deltaTime));
            }
            else
            {
                // Tendera a ser nada
                fuentes[i].volume = Mathf.Lerp(fuentes[i].volume, 0f ,(1f * Time.deltaTime));
            }
        }
    }
}
