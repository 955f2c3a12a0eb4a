using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

// La escena de salida
public class Exterior : MonoBehaviour
{
    // Tras un momento, vuelve al menú
    public IEnumerator Saltar()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("EscenaMenu");
    }
}
