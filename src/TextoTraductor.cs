/*
 * Each time the object is enabled, sets a UI Text's content and font size from one of two
 * inspector-filled pairs, picking the pair by the shared language code.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextoTraductor : MonoBehaviour
{
    private Text texto;

    [TextArea(3, 10)]
    public string TextoEspañol;
    public int tamaño_Esp;
    [TextArea(3, 10)]
    public string TextoIngles;
    public int tamaño_Ing;
    void Awake()
    {
        texto = GetComponent<Text>();
    }

    void OnEnable()
    {
        InicializarTexto();
    }

    /// <summary>
    /// Only the codes "en" and "es" are handled; any other code leaves the text and size as they
    /// were. Awake runs before OnEnable, so texto is already set here.
    /// </summary>
    public void InicializarTexto()
    {
        if (ManagerIdioma.managerIdioma.idioma == "en")
        {
            texto.text = TextoIngles;
            texto.fontSize = tamaño_Ing;
        }
        else if (ManagerIdioma.managerIdioma.idioma == "es")
        {
            texto.text = TextoEspañol;
            texto.fontSize = tamaño_Esp;
        }
    }
}
