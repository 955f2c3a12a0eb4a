/*
 * Global access to the hand-held models under this object, found by child order. Awake stores
 * children 0 to 15 in static fields, and Start hides them all. Other code calls activar_elemento
 * to show one model and vaciar_manos to hide them again. Both static methods dereference these
 * fields, so they need this component to have woken first. A second instance would overwrite every
 * field.
 */
using UnityEngine;

public class ObjetosEnMano : MonoBehaviour
{
    public static GameObject bambu;
    public static GameObject martillo;
    public static GameObject pinza;
    public static GameObject codigo;
    public static GameObject llaveOxidada;
    public static GameObject llaveRoja;
    public static GameObject llaveAzul;
    public static GameObject tenaza;
    public static GameObject caja_de_madera;
    public static GameObject escopeta;
    public static GameObject agarrar;
    public static GameObject soplete;
    public static GameObject mujer;

    public static GameObject botella_1;
    public static GameObject botella_2;
    public static GameObject botella_3;

    private void Awake()
    {
        // The order of the children must match this list exactly, and the object needs at least 16
        // children, or GetChild throws.
        bambu = transform.GetChild(0).gameObject;
        martillo = transform.GetChild(1).gameObject;
        pinza = transform.GetChild(2).gameObject;
        codigo = transform.GetChild(3).gameObject;
        llaveOxidada = transform.GetChild(4).gameObject;
        llaveRoja = transform.GetChild(5).gameObject;
        llaveAzul = transform.GetChild(6).gameObject;
        tenaza = transform.GetChild(7).gameObject;
        caja_de_madera = transform.GetChild(8).gameObject;
        escopeta = transform.GetChild(9).gameObject;
        agarrar = transform.GetChild(10).gameObject;
        soplete = transform.GetChild(11).gameObject;
        mujer = transform.GetChild(12).gameObject;
        botella_1 = transform.GetChild(13).gameObject;
        botella_2 = transform.GetChild(14).gameObject;
        botella_3 = transform.GetChild(15).gameObject;
    }

    private void Start()
    {
        vaciar_manos();
    }

    public static void activar_elemento(GameObject elemento, string animacion_inicial = "")
    {
        elemento.SetActive(true);
        if (animacion_inicial != string.Empty)
        {
            // Rebind resets the first Animator in the children before Play, so the start clip
            // begins from its first frame each time the model is shown.
            elemento.GetComponentInChildren<Animator>().Rebind();
            elemento.GetComponentInChildren<Animator>().Play(animacion_inicial);
        }
    }

    public static void vaciar_manos()
    {
        bambu.SetActive(false);
        martillo.SetActive(false);
        pinza.SetActive(false);
        codigo.SetActive(false);
        llaveOxidada.SetActive(false);
        llaveRoja.SetActive(false);
        llaveAzul.SetActive(false);
        tenaza.SetActive(false);
        caja_de_madera.SetActive(false);
        escopeta.SetActive(false);
        agarrar.SetActive(false);
        soplete.SetActive(false);
        mujer.SetActive(false);
        botella_1.SetActive(false);
        botella_2.SetActive(false);
        botella_3.SetActive(false);
    }
}
