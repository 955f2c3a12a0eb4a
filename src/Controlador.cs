/*
 * Singleton input hub for the player, holding a static reference to itself. Each frame it reads E,
 * R, C and space for grab, drop, crouch and shoot, then refreshes the HUD. The main image shows
 * the iconos entry for the element Vista reports, and the lower image is shown while Cartera holds
 * anything. The same public actions serve touch input: OnPointerDown grabs, and buttons such as
 * DejarCaer call soltar_objeto.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Controlador : MonoBehaviour, IPointerDownHandler
{
    public static Controlador controlador;
    public Image imagenPrincipal, imagenInferior, imagenSuperiorIzquierda;
    public Sprite[] iconos;
    FP_Controller fp_controller;
    Transform camara;


    void Awake()
    {
        controlador = this;
        fp_controller = FindObjectOfType<FP_Controller>();
        camara = FindObjectOfType<Camara>().transform;
    }

    private void Update()
    {
        AlPresionar();
        ActualizarIcono();
    }

    void ActualizarIcono()
    {
        // -1 means nothing is in view and hides the icon; any other value indexes iconos directly,
        // so it must stay below iconos.Length.
        if (Vista.vista.obtener_elemento() == -1)
        {
            imagenPrincipal.enabled = false;
        }
        else
        {
            imagenPrincipal.enabled = true;
            imagenPrincipal.sprite = iconos[Vista.vista.obtener_elemento()];
        }

        imagenInferior.enabled = Cartera.cartera.contiene_algo() ? true : false;
    }
    public void AlPresionar()
    {
        if (Input.GetKeyDown("e"))
        {
            agarrar_objeto();
        }
        if (Input.GetKeyDown("r"))
        {
            soltar_objeto();
        }
        if (Input.GetKeyDown("c"))
        {
            agacharse();
        }
        if (Input.GetKeyDown("space"))
        {
            disparar();
        }
    }

    public void agarrar_objeto()
    {
        // Acts only when something is in view and its action is not SinAccion, so elements that
        // switch themselves off in Update cannot be triggered.
        if (Vista.vista.algun_objeto_en_vista() && Vista.vista.elemento_en_vista.accion != Elemento.Accion.SinAccion)
        {
            Vista.vista.elemento_en_vista.accion_general();
        }
    }

    public void soltar_objeto()
    {
        // A held Hueso is first launched along the camera's forward with force 1 from its current
        // position. After that, accion_secundaria(true) goes to the slot obtener_contenido
        // returns, which is the hueso only when no objeto or arma is also held.
        if (Cartera.cartera.hueso_en_mano != null)
        {
            Cartera.cartera.hueso_en_mano.GetComponent<DispararRigidbody>().disparar(camara.position, camara.forward, 1, Cartera.cartera.hueso_en_mano.transform.position);
        }

        if (Cartera.cartera.contiene_algo())
        {
            Cartera.cartera.obtener_contenido().accion_secundaria(true);
        }
    }

    public void disparar()
    {
        if (Cartera.cartera.arma_en_mano != null)
        {
            Cartera.cartera.arma_en_mano.disparar();
        }
    }

    /// <summary>
    /// pararse true forces standing. Otherwise the crouch state toggles: the player stands only
    /// when crouching with room to stand; in every other case, including standing now, crouch
    /// becomes true. Returns the resulting crouch state.
    /// </summary>
    public bool agacharse(bool pararse = false)
    {
        if (pararse)
        {
            fp_controller.crouch = false;
        }
        else
        {
            fp_controller.crouch = fp_controller.IsCrouching() && fp_controller.CanStand() ? false : true;
        }
        return fp_controller.crouch;
    }

    /// <summary>
    /// A pointer press on this UI object runs the same grab as the E key.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        if (Vista.vista.algun_objeto_en_vista() && Vista.vista.elemento_en_vista.accion != Elemento.Accion.SinAccion)
        {
            Vista.vista.elemento_en_vista.accion_general();
        }
    }
}
