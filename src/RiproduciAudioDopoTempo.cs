using UnityEngine;

public class RiproduciAudioDopoTempo : MonoBehaviour
{
    public AudioClip audioDaRiprodurre; // L'audio da riprodurre
    private AudioSource audioSource;    // Componente AudioSource
    private bool audioGiàRiprodotto;     // Per evitare di riprodurre più volte

    /// <summary>
    /// Plays the clip once, 4 seconds after Start. Needs an AudioSource on the same object.
    /// </summary>
    void Start()
    {
        // Ottieni il componente AudioSource
        audioSource = GetComponent<AudioSource>();

        // Richiama la funzione dopo 4 secondi
        Invoke("RiproduciAudio", 4f);
    }

    /// <summary>
    /// The flag only matters if this is invoked again. A missing clip logs a warning on each call.
    /// </summary>
    void RiproduciAudio()
    {
        // Se l'audio non è già stato riprodotto, lo riproduce
        if (!audioGiàRiprodotto && audioDaRiprodurre != null)
        {
            audioSource.clip = audioDaRiprodurre;  // Imposta l'audio
            audioSource.Play();                    // Riproduce l'audio
            audioGiàRiprodotto = true;              // Imposta il flag a true
        }
        else if (audioDaRiprodurre == null)
        {
            Debug.LogWarning("Nessun AudioClip è stato assegnato!");
        }
    }
}
