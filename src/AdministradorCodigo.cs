using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Checks a typed unlock code against codigos and stores the match in codigo; the last instance to
/// run Awake becomes the static administradorCodigo.
/// </summary>
public class AdministradorCodigo : MonoBehaviour
{
    // Almacena los códigos aceptables
    public List<string> codigos = new List<string>();

    // Color utilizado como respuesta normal
    private Color colorNormal = Color.white; 

    // Color utilizado como respuesta incorrecta
    private Color colorDeError = new Color(1f, 0.9f, 0.9f, 1.0f); 

    // El administrador de los códigos en toda la escena
    public static AdministradorCodigo administradorCodigo;

    // Campo de texto por donde se recibe la entrada de los usuarios
    public InputField campoDeEntrada;

    // Fondo del botón que contiene el campo de entrada
    public Image imagenDelBoton;

    // Texto representativo del nombre del código guardado
    public Text codigoDelBoton;

    // Fondo del campo de entrada
    public Image imagenDelCampo;

    // Codigo guardado. Inicia vacío
    [HideInInspector]
    public string codigo = string.Empty;

    // Asigna el código administrador
    private void Awake() {administradorCodigo = this;}

    // Este evento se ejecuta cada vez que el objeto es habilitado
    private void OnEnable() {
        // Vacía el campo de texto
        VaciarCampoDeEntrada();
    }

    // Start is called before the first frame update
    private void Start()
    {
        // Asigna el evento para aclarar el campo de entrada
        campoDeEntrada.onEndEdit.AddListener(delegate{AclararCampoDeEntrada();});
    }

    /// <summary>
    /// Clears the error tint once editing ends, so the tint lasts only until the next edit.
    /// </summary>
    private void AclararCampoDeEntrada() {imagenDelCampo.color = colorNormal;}
    private void VaciarCampoDeEntrada() {campoDeEntrada.text = string.Empty;}

    // Analiza el texto recibido, lo busca en la lista y devuelve el índice del código si lo encuentra
    // En caso de no encontrarlo, devuelve -1 
    private int Analizar(InputField input)
    {
        // Ordinal, case-insensitive match; the first matching entry wins when entries differ only
        // in case.
        for(int i = 0; i < codigos.Count; i++) { if (string.Equals(input.text, codigos[i], System.StringComparison.OrdinalIgnoreCase)) {return i;}}
        return -1;
    }

    // Se ejecuta al aceptar el código
    public void Aceptar()
    {
        // An empty codigos list always gives -1, so every input is rejected.
        int index = Analizar(campoDeEntrada);
        // Si se encontró
        if (index != -1) 
        {
            // Color del campo de entrada en normal
            imagenDelCampo.color = colorNormal;

            // Cambia el color y texto del botón que contiene el campo de entrada indicando que se ha registrado correctamente el código
            imagenDelBoton.color = new Color(0.9f, 0.9f, 0.9f, 1f);
            // Stores the list's spelling, not the typed text; typed "abc" against entry "ABC"
            // saves "ABC".
            codigoDelBoton.text = codigos[index];
            codigo = codigos[index];

            // Desactiva el cartel de códigos
            FindObjectOfType<EstadoMenu>().DesactivarCodigoCartel();
        }
        // Si no lo encontró
        else 
        {
            // Color del campo de entrada como incorrecto
            imagenDelCampo.color = colorDeError;

            // Cambia el color y texto del botón que contiene el campo de entrada indicando que se ha registrado incorrectamente el código
            imagenDelBoton.color = new Color(1f, 1f, 1f, 1f);
            codigoDelBoton.text = string.Empty;
            codigo = string.Empty;

            // Vacía el campo de entrada
            VaciarCampoDeEntrada();

            // Reproduce sonido de error
            FindObjectOfType<EstadoMenu>().reproducir_sonido_seleccionar(2, .5f);
        }
    }

    // Se ejecuta al rechazar el código
    public void Rechazar()
    {
        // Cambios visuales
        imagenDelCampo.color = colorNormal; // Campo a normal
        imagenDelBoton.color = new Color(1f, 1f, 1f, 1f); // Botón a normal
        codigoDelBoton.text = string.Empty; // Texto del codigo del botón a vacío
        codigo = string.Empty; // Código guardado a vacío
        VaciarCampoDeEntrada(); // Campo de texto a vacío
        // Cancelling also drops a code accepted earlier; an EstadoMenu must exist in the scene.
        FindObjectOfType<EstadoMenu>().DesactivarCodigoCartel(); // Desactiva el cartel de códigos
    }
}
