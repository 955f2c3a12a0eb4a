// Las tres escenas del juego, armadas con las clases reales de src/ como las arma Unity al cargarlas.
// El arte y el sonido son de relleno: clips de 1 s con el nombre de su campo, sprites y materiales vacíos.
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Escenas
{
    /// <summary>
    /// The names must match the ones passed to Motor.CargarEscena, such as "EscenaMenu" in
    /// Anfitrion.Iniciar; each name maps to the method that builds that scene.
    /// </summary>
    public static void Registrar()
    {
        Motor.RegistrarEscena("EscenaMenu", Menu);
        Motor.RegistrarEscena("EscenaJuego", Juego);
        Motor.RegistrarEscena("EscenaSalida", Salida);
    }

    // ---------- Ayudas ----------

    private static GameObject O(string nombre, float x, float y, float z, Transform padre = null, bool activo = true, string tag = null, string capa = null)
    {
        // O creates a plain GameObject and places it with Poner, so position, parent, active
        // state, tag and layer are all set in one call.
        GameObject go = new GameObject(nombre);
        Poner(go, padre, x, y, z, activo, tag, capa);
        return go;
    }

    private static GameObject UI(string nombre, Transform padre = null, bool activo = true)
    {
        // UI objects get a RectTransform from creation, always sit at the local origin and always
        // go in the UI layer.
        GameObject go = new GameObject(nombre, typeof(RectTransform));
        Poner(go, padre, 0, 0, 0, activo, null, "UI");
        return go;
    }

    private static void Poner(GameObject go, Transform padre, float x, float y, float z, bool activo, string tag, string capa)
    {
        // The parent is set first, so the local rotation, scale and position that follow are
        // relative to it. Setting a Unity parent keeps the world transform, which is why the local
        // values are reset afterwards.
        go.transform.parent = padre;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = new Vector3(x, y, z);
        go.SetActive(activo);
        if (tag != null) go.tag = tag;
        // The layer is looked up by name, so the name must be one of the project's defined layers.
        if (capa != null) go.layer = LayerMask.NameToLayer(capa);
    }

    /// <summary>
    /// Each call adds a new component, so calling C twice with the same type gives two of them.
    /// </summary>
    private static T C<T>(this GameObject go) where T : Component => go.AddComponent<T>();

    private static BoxCollider Caja(GameObject go, float x, float y, float z, bool disparador = false)
    {
        BoxCollider caja = go.C<BoxCollider>();
        caja.size = new Vector3(x, y, z);
        caja.isTrigger = disparador;
        return caja;
    }

    private static Rigidbody Cuerpo(GameObject go)
    {
        Rigidbody rb = go.C<Rigidbody>();
        // The body starts frozen and ignores gravity until a script releases it;
        // DispararRigidbody, for example, turns both back on when it launches the object.
        rb.isKinematic = true;
        rb.useGravity = false;
        return rb;
    }

    /// <summary>
    /// 44100 samples on one channel at 44100 Hz make a one-second clip.
    /// </summary>
    private static AudioClip Clip(string nombre) => AudioClip.Create(nombre, 44100, 1, 44100, false);
    /// <summary>
    /// The pair is named with suffixes, so "voz_alerta" gives "voz_alerta_1" and "voz_alerta_2".
    /// </summary>
    private static AudioClip[] Clips(string nombre) => new[] { Clip(nombre + "_1"), Clip(nombre + "_2") };
    private static Sprite Imagen(string nombre) => new Sprite { name = nombre };

    private static AudioSource Fuente(GameObject go, string clip = null, float volumen = 1f, bool bucle = false)
    {
        AudioSource fuente = go.C<AudioSource>();
        // Without a clip name the source stays empty, for scripts that assign clips at runtime.
        fuente.clip = clip == null ? null : Clip(clip);
        fuente.volume = volumen;
        fuente.loop = bucle;
        return fuente;
    }

    // Un objeto que se usa: en la capa Elemento, con su caja y su cuerpo quieto
    private static T Elemento<T>(string nombre, float x, float y, float z, float tam = 0.3f, Transform padre = null) where T : Component
    {
        // The collider is a cube with side tam in the Elemento layer, over a frozen body. The
        // added T is returned so the caller can set its fields.
        GameObject go = O(nombre, x, y, z, padre, capa: "Elemento");
        Caja(go, tam, tam, tam);
        Cuerpo(go);
        return go.C<T>();
    }

    private static Text Texto(string nombre, Transform padre, bool activo = true)
    {
        return UI(nombre, padre, activo).C<Text>();
    }

    // Los que pasan de escena en escena y los sonidos
    private static void Comunes()
    {
        // Every scene calls Comunes first, so these objects exist before anything else in the
        // scene.
        O("ManagerIdioma", 0, 0, 0).C<ManagerIdioma>();
        O("EstadoJuego", 0, 0, 0).C<EstadoJuego>();
        Sonidos sonidos = O("Sonidos", 0, 0, 0).C<Sonidos>();
        // Reflection fills each instance field declared on Sonidos itself. AudioClip fields get
        // one clip named after the field; any other field gets a two-clip array, so those fields
        // must accept AudioClip[].
        foreach (FieldInfo campo in typeof(Sonidos).GetFields().Where(f => !f.IsStatic && f.DeclaringType == typeof(Sonidos)))
            campo.SetValue(sonidos, campo.FieldType == typeof(AudioClip) ? Clip(campo.Name) : Clips(campo.Name));
    }

    // ---------- Menú ----------

    private static void Menu()
    {
        Comunes();
        Transform canvas = UI("Canvas").transform;
        canvas.gameObject.C<Canvas>();

        EstadoMenu estado = O("EstadoMenu", 0, 0, 0).C<EstadoMenu>();
        // EstadoMenu gets an empty audio source to play through.
        Fuente(estado.gameObject);

        BotonIdioma ingles = UI("BotonIdioma1", canvas).C<BotonIdioma>();
        BotonIdioma espanol = UI("BotonIdioma2", canvas).C<BotonIdioma>();
        // Only the second button changes its language; the first keeps the enum's default value.
        espanol.idioma = BotonIdioma.Idioma.Español;
        foreach (var (boton, n) in new[] { (ingles, 1), (espanol, 2) })
        {
            boton.gameObject.C<Image>();
            // Each button owns its own CheckOn and CheckOff children and points at the other
            // button, so pressing one can update both.
            boton.checkOn = UI("CheckOn" + n, boton.transform);
            boton.checkOff = UI("CheckOff" + n, boton.transform);
            boton.botonContrario = boton == ingles ? espanol : ingles;
        }
        for (int i = 0; i < 2; i++)
        {
            ActivacionPorIdioma activacion = UI("ActivacionPorIdioma" + (i + 1), canvas).C<ActivacionPorIdioma>();
            // The loop index is cast to the enum, so index 0 goes with TituloIngles and index 1
            // with TituloEspañol; this relies on the enum's value order.
            activacion.idioma = (ActivacionPorIdioma.Idioma)i;
            UI(i == 0 ? "TituloIngles" : "TituloEspañol", activacion.transform);
        }

        UI("UI_SonidoAlClickear", canvas).C<UI_SonidoAlClickear>();
        // The difficulty selector starts hidden and is reachable through EstadoMenu, which is
        // given the reference.
        GameObject selector = UI("SelectorDeDificultad", canvas, false);
        estado.selectorDeDificultad = selector;
        TextoTraductor traductor = UI("TextoTraductor", selector.transform).C<TextoTraductor>();
        traductor.gameObject.C<Text>();
        traductor.TextoIngles = "Choose the difficulty";
        // Each language has its own text and font size: 22 for English and 20 for Spanish.
        traductor.tamaño_Ing = 22;
        traductor.TextoEspañol = "Elige la dificultad";
        traductor.tamaño_Esp = 20;
        estado.desplegableDificultad = UI("Dificultad", selector.transform).C<TMP_Dropdown>();
        estado.bloqueosAdicionalesCheck = UI("BloqueosAdicionales", selector.transform).C<Toggle>();
        UI_Cuadro cuadro = UI("UI_Cuadro", selector.transform).C<UI_Cuadro>();
        // Three difficulty boxes start hidden under UI_Cuadro, in easy, normal, hard order, so an
        // index picks the matching one.
        cuadro.cuadrosDificultad = new[] { "CuadroFacil", "CuadroNormal", "CuadroDificil" }.Select(n => UI(n, cuadro.transform, false)).ToArray();
        UI("UI_BloqueosEnLaPuerta", selector.transform).C<Text>().gameObject.C<UI_BloqueosEnLaPuerta>();

        UI("BotonJugar1", canvas).C<BotonJugar>().gameObject.C<Image>();
        estado.carpeta = UI("Carpeta", canvas, false);
        // The second play button sits inside the hidden folder and is marked as the Carpeta kind;
        // the first uses the default kind.
        UI("BotonJugar2", estado.carpeta.transform).C<BotonJugar>().tipo = BotonJugar.Tipo.Carpeta;

        UI("BotonOpciones", canvas).C<BotonOpciones>();
        estado.opciones = UI("Opciones", canvas, false);
        Transform opciones = estado.opciones.transform;
        QualityDropdown calidad = UI("QualityDropdown", opciones).C<QualityDropdown>();
        calidad.dropdown = calidad.gameObject.C<TMP_Dropdown>();
        // The TV and VHS effects are ordinary scene objects outside the canvas. The options
        // controls only hold references to them, and the toggle switches the TV object on and off.
        TV_Effect tv = O("TV_Effect", 0, 0, 0).C<TV_Effect>();
        VHS_Effect vhs = O("VHS_Effect", 0, 0, 0).C<VHS_Effect>();
        ToggleObjectActivation activacionTv = UI("ToggleObjectActivation", opciones).C<ToggleObjectActivation>();
        activacionTv.toggle = activacionTv.gameObject.C<Toggle>();
        activacionTv.targetObject = tv.gameObject;
        UI("TVCanvasControl", opciones).C<TVCanvasControl>()._tv = tv;
        UI("VHSCanvasControl", opciones).C<VHSCanvasControl>()._vhs = vhs;

        UI("BotonSalir", canvas).C<BotonSalir>();

        Image botonCodigo = UI("BotonCodigo", canvas).C<Image>();
        // The code panel starts hidden and is exposed to EstadoMenu as codigoCartel. It is given
        // the accepted codes, the button image and label it updates, and a text field that also
        // carries an Image.
        AdministradorCodigo codigo = UI("AdministradorCodigo", canvas, false).C<AdministradorCodigo>();
        estado.codigoCartel = codigo.gameObject;
        codigo.codigos.AddRange(new[] { "ITOWN", "RAGEX" });
        codigo.imagenDelBoton = botonCodigo;
        codigo.codigoDelBoton = Texto("TextoCodigo", botonCodigo.transform);
        GameObject campo = UI("CampoDeEntrada", codigo.transform);
        codigo.campoDeEntrada = campo.C<InputField>();
        codigo.imagenDelCampo = campo.C<Image>();
    }

    // ---------- Juego ----------

    private static void Juego()
    {
        Comunes();
        // Scene-wide state, the wallet and the frame limiter are single objects at the origin.
        O("EstadoEscena", 0, 0, 0).C<EstadoEscena>();
        O("Cartera", 0, 0, 0).C<Cartera>();
        O("FPSLimiter", 0, 0, 0).C<FPSLimiter>();
        Musica musica = O("Musica", 0, 0, 0).C<Musica>();
        musica.fuente = Fuente(musica.gameObject, "musica", bucle: true);
        // The agitation loop plays at volume 0.8, and its source is added before the Agitacion
        // component.
        Fuente(O("Agitacion", 0, 0, 0), "agitacion", 0.8f, true).gameObject.C<Agitacion>();
        Voz voz = O("Voz", 0, 0, 0).C<Voz>();
        voz.fuente = Fuente(voz.gameObject);
        // Each voice state gets a two-clip pair named after it.
        voz.estadoPatrulla = Clips("voz_patrulla");
        voz.estadoAlerta = Clips("voz_alerta");
        voz.estadoPersecucion = Clips("voz_persecucion");
        voz.estadoPatrullaYAlerta = Clips("voz_patrulla_y_alerta");
        voz.estadoPatrullaYPersecucion = Clips("voz_patrulla_y_persecucion");

        // La casa: pisos, pared, escalera, agua
        Caja(O("Piso1", 10, -0.5f, 0, tag: "Piso", capa: "PisoAgente"), 40, 1, 40);
        // The main floor is centered at x 10 and is 40 wide and 40 deep, so it covers x from -10
        // to 30 and z from -20 to 20, with its top at y 0.
        Caja(O("Escalera", 10, 0.25f, -4, tag: "Escalera", capa: "PisoAgente"), 2, 0.5f, 2);
        Caja(O("Pared", 12, 1.5f, 0, capa: "Estatico"), 0.3f, 3, 4);
        Caja(O("TechoBajo", 10, 2.5f, 4, capa: "Estatico"), 4, 0.2f, 4);
        GameObject agua = O("Agua", -18, -1, 0, tag: "Agua");
        // The water object sits at y -1 with two boxes. A thin solid surface centered at local y 1
        // puts it at world y 0. A trigger 3 high centered at local y 0.5 spans world y -2 to 1.
        Caja(agua, 4, 0.1f, 4).center = new Vector3(0, 1, 0);
        Caja(agua, 4, 3, 4, true).center = new Vector3(0, 0.5f, 0);

        // El jugador y su cámara
        GameObject jugador = O("Jugador", 0, 1, 0, tag: "Jugador", capa: "Jugador");
        // The player's body is frozen like every other built body, and FP_Controller is added
        // disabled.
        Cuerpo(jugador);
        jugador.C<CapsuleCollider>();
        jugador.C<FP_Controller>().enabled = false;
        jugador.C<Jugador>();
        // The hierarchy runs Jugador, Cabeza, Parpadeo, Camara, so blinking and the camera follow
        // the head at world y 1.6.
        Transform cabeza = O("Cabeza", 0, 0.6f, 0, jugador.transform).transform;
        GameObject parpadeo = O("Parpadeo", 0, 0, 0, cabeza);
        parpadeo.C<Parpadeo>();
        GameObject camara = O("Camara", 0, 0, 0, parpadeo.transform);
        camara.C<Camara>();
        camara.C<Camera>();
        Fuente(camara);
        camara.C<AudioListener>();
        camara.C<Animator>();
        camara.C<Vista>().distancia_minima = 3;
        // The look script turns the camera's own transform. Mirar_A gets its target only once the
        // psychopath exists, below.
        camara.C<FP_CameraLook>().camara = camara.transform;
        Mirar_A mirarAlPsicopata = camara.C<Mirar_A>();
        mirarAlPsicopata.tipo = Mirar_A.Tipo.Suave;

        // Los modelos en mano, en el orden que lee ObjetosEnMano; siguen a la cámara
        GameObject manos = O("ObjetosEnMano", 0, 0, 0, camara.transform);
        manos.C<ObjetosEnMano>();
        Copiar copiar = manos.C<Copiar>();
        copiar.objetivo = camara.transform;
        copiar.copiar_posicion = true;
        copiar.copiar_rotacion = true;
        // The models are created in this array order under the holder, each at local (0,-0.2,0.4)
        // in front of the camera.
        string[] modelos = { "E_Bambu", "E_Martillo", "E_Pinza", "E_Codigo", "E_LlaveOxidada", "E_LlaveRoja", "E_LlaveAzul", "E_Tenaza", "E_Caja", "E_Escopeta", "E_Agarrar", "E_Soplete", "Mujer", "E_Botella_1", "E_Botella_2", "E_Botella_3" };
        foreach (string modelo in modelos) O(modelo, 0, -0.2f, 0.4f, manos.transform).C<Animator>();
        // These find the in-hand models just created. Escopeta.accion_general takes the Escopeta
        // from the in-hand model as arma_en_mano, so this component is the one that gets loaded
        // and fires.
        Bambu bambuEnMano = Motor.Buscar("E_Bambu").C<Bambu>();
        Motor.Buscar("E_Escopeta").C<Escopeta>();

        // El psicópata
        Psicopata psicopata = O("Psicopata", 20, 1, 15, capa: "Psicopata").C<Psicopata>();
        mirarAlPsicopata.objetivo = psicopata.transform;
        psicopata.ojos = O("Ojos", 0, 0.6f, 0, psicopata.transform).transform;
        // Four patrol points form a 6 by 6 square at y 1, named PuntoPatrulla1 to 4 in that order.
        psicopata.puntosDePatrulla = new[] { (20, 12), (26, 12), (26, 18), (20, 18) }
            .Select((p, i) => O("PuntoPatrulla" + (i + 1), p.Item1, 1, p.Item2).transform).ToArray();
        GameObject vista = O("VistaPsicopata", 0, 0, 4, psicopata.transform, capa: "Disparador");
        // The vision volume sits 4 units ahead of the psychopath and is scaled 4×2×8. Its mesh
        // trigger is active, while the capsule trigger starts disabled.
        vista.transform.localScale = new Vector3(4, 2, 8);
        vista.C<MeshCollider>().isTrigger = true;
        CapsuleCollider capsula = vista.C<CapsuleCollider>();
        capsula.isTrigger = true;
        capsula.enabled = false;
        capsula.radius = 0.75f;
        capsula.height = 1;
        vista.C<VistaPsicopata>();
        // The bone rides on the psychopath with a one-unit box. Its tag and layer are then changed
        // from Elemento to Hueso, which is what the shotgun's raycast mask and tag check look for.
        // SinAccion means it offers no action.
        Hueso hueso = Elemento<Hueso>("Hueso2", 0, 0.5f, 0, 1, psicopata.transform);
        hueso.tag = "Hueso";
        hueso.gameObject.layer = LayerMask.NameToLayer("Hueso");
        hueso.accion = global::Elemento.Accion.SinAccion;

        // La interfaz
        GameObject canvas = UI("Canvas");
        canvas.C<Canvas>();
        UI_Canvas ui = UI("UI_Canvas", canvas.transform).C<UI_Canvas>();
        Transform t = ui.transform;
        // Blood, game over, fade, black screen and the end and settings panels start hidden, while
        // the rest of the HUD starts visible.
        ui.sangre = UI("Sangre", t, false);
        ui.sangreEstatica = UI("SangreEstatica", t, false);
        ui.parpado = UI("Parpado", t);
        ui.parpado.C<Animator>();
        ui.joystick = UI("Joystick", t);
        ui.agacharse = UI("Agacharse", t);
        Sprite[] iconos = { Imagen("agachado"), Imagen("de_pie") };
        // The crouch button starts on the standing icon, iconos[1], and Agacharse keeps both icons
        // to swap between.
        ui.agacharse.C<Image>().sprite = iconos[1];
        ui.agacharse.C<Agacharse>().iconos = iconos;
        ui.disparar = UI("BotonDisparar", t);
        ui.disparar.C<Image>();
        ui.disparar.C<BotonDisparar>();
        ui.hora = UI("Hora", t);
        ui.hora.C<Text>();
        ui.hora.C<UI_Hora>();
        ui.game_over = UI("GameOver", t, false);
        ui.desvanecer = UI("Desvanecer", t, false);
        ui.pantalla_negra = UI("PantallaNegra", t, false);
        ui.dejar_caer = UI("DejarCaer", t);
        ui.dejar_caer.C<DejarCaer>();
        ui.mano = UI("Mano", t);
        ui.configuracion = UI("BotonConfiguracion", t);
        ui.configuracion.C<BotonConfiguracion>();
        ui.cartel_configuracion = UI("CartelConfiguracion", t, false);
        UI("BotonResumir", ui.cartel_configuracion.transform).C<BotonResumir>();
        UI("BotonMenu", ui.cartel_configuracion.transform).C<BotonMenu>();
        ui.punto = UI("Punto", t);
        ui.cartel_fin = UI("CartelFin", t, false);
        GameObject arrojar = UI("BotonArrojar", t);
        arrojar.C<Image>();
        arrojar.C<BotonArrojar>();
        Controlador controlador = UI("Controlador", t).C<Controlador>();
        controlador.gameObject.C<Image>();
        controlador.imagenPrincipal = UI("IconoAccion", t).C<Image>();
        controlador.imagenInferior = UI("IconoInferior", t).C<Image>();
        // The upper-left image is the same Image as the crouch button, not a copy.
        controlador.imagenSuperiorIzquierda = ui.agacharse.GetComponent<Image>();
        // The icons follow Accion's order — Agarrar, Romper, Cortar — so an action value indexes
        // its icon, and SinAccion has none.
        controlador.iconos = new[] { Imagen("icono_agarrar"), Imagen("icono_romper"), Imagen("icono_cortar") };
        AvisoPsicopataDespierte aviso = UI("AvisoPsicopataDespierte", t).C<AvisoPsicopataDespierte>();
        // The warning text starts hidden under its own component.
        aviso.texto = Texto("TextoAviso", aviso.transform, false);

        // Fila de herramientas
        Tirador cajon = Elemento<Tirador>("Tirador1", -8, 1, 4, 0.6f);
        // Tool row at z 4, every three units along x. The pliers sit inside the drawer at local y
        // 0.45, so they move with it.
        cajon.gameObject.C<Animator>();
        Elemento<Pinza>("Pinza", 0, 0.45f, 0, 0.3f, cajon.transform);
        Tirador puerta = Elemento<Tirador>("Tirador2", -5, 1.5f, 4, 0.8f);
        puerta.tipo = Tirador.Tipo.Puerta;
        puerta.gameObject.C<Animator>();
        Tirador mueble = Elemento<Tirador>("Tirador3", -2, 1, 4, 0.8f);
        mueble.tipo = Tirador.Tipo.Pasadiso;
        mueble.gameObject.C<Animator>();
        Elemento<Martillo>("Martillo", 1, 1, 4);
        Elemento<Tenaza>("Tenaza", 4, 1, 4);
        Elemento<Soplete>("Soplete", 7, 1, 4);

        // Fila de acertijos
        Elemento<LlaveOxidada>("LlaveOxidada", -8, 1, 7);
        // The chest is a one-unit box, and the wooden crate rests on it at y 1.25.
        Baul baul = Elemento<Baul>("Baul", -5, 0.5f, 7, 1);
        baul.gameObject.C<Animator>();
        CajaDeMadera caja = Elemento<CajaDeMadera>("CajaDeMadera", -5, 1.25f, 7, 0.4f);
        caja.baul = baul;
        // The crate's two fragments are frozen bodies; each gets a trigger box, in the same order
        // as trozos.
        caja.trozos = new[] { Cuerpo(O("TrozoCaja1", -0.1f, 0, 0, caja.transform)), Cuerpo(O("TrozoCaja2", 0.1f, 0, 0, caja.transform)) };
        caja.box_colliders = caja.trozos.Select(trozo => Caja(trozo.gameObject, 0.2f, 0.4f, 0.4f, true)).ToArray();
        // The vise is built by hand, without a body, but shares the Elemento layer. It holds the
        // crate at local (0,0.4,0) and carries the blue key as a child.
        Morza morza = O("Morza", -2, 1, 7, capa: "Elemento").C<Morza>();
        Caja(morza.gameObject, 0.6f, 0.4f, 0.4f);
        morza.gameObject.C<Animator>();
        morza.caja_de_madera = caja;
        morza.caja_posicion = new Vector3(0, 0.4f, 0);
        Elemento<LlaveAzul>("LlaveAzul", 0, 0.5f, 0, 0.3f, morza.transform);
        Espejo espejo = Elemento<Espejo>("Espejo", 7, 1.5f, 7, 0.8f);
        // Cuadro and Espejo both get healthy and broken children named after them, such as
        // "EspejoSano" and "EspejoRoto".
        foreach (Cuadro c in new Cuadro[] { Elemento<Cuadro>("Cuadro", 4, 1.5f, 7, 0.8f), espejo })
        {
            O(c.name + "Sano", 0, 0, 0, c.transform);
            O(c.name + "Roto", 0, 0, 0, c.transform);
        }
        CajaFuerte fuerte = Elemento<CajaFuerte>("CajaFuerte", 1, 1, 7, 0.8f);
        fuerte.gameObject.C<Animator>();
        // The safe is linked to the mirror, and the red key lies 0.6 behind it.
        fuerte.espejo = espejo;
        Elemento<LlaveRoja>("LlaveRoja", 1, 1, 7.6f);

        // Fila de armas
        Bambu bambu = Elemento<Bambu>("Bambu", -8, 1, 10);
        bambu.espejo = espejo;
        // Both the floor bamboo and the in-hand bamboo are linked to the mirror, while the dart is
        // linked to the in-hand bamboo.
        bambuEnMano.espejo = espejo;
        Elemento<Dardo>("Dardo", -5, 1, 10, 0.2f).bambu = bambuEnMano;
        Elemento<Escopeta>("Escopeta", -2, 1, 10);
        Elemento<Cartucho>("Cartucho", 1, 1, 10);
        Elemento<Codigo>("Codigo", 4, 1, 10);
        Elemento<CamaraFotografica>("CamaraFotografica", 7, 1, 10);

        // Fila de cosas sueltas
        for (int i = 0; i < 3; i++)
        {
            // Three bottles sit at x -8, -5 and -2; each loop index is cast to a bottle type and
            // uses the glass fall sound.
            Botella botella = Elemento<Botella>("Botella" + (i + 1), -8 + 3 * i, 1, -4);
            botella.tipo = (Botella.Tipo)i;
            botella.sonidoAlCaer = Objeto.SonidoAlCaer.Vidrio;
        }
        Elemento<Vestimenta>("Vestimenta", 1, 1, -4);
        Hueso suelto = Elemento<Hueso>("Hueso1", 4, 1, -4);
        suelto.tag = "Hueso";
        suelto.gameObject.layer = LayerMask.NameToLayer("Hueso");
        // This loose bone can be launched: DispararRigidbody releases its frozen body and hands it
        // to gravity.
        suelto.gameObject.C<DispararRigidbody>();
        Calefon calefon = Elemento<Calefon>("Calefon", 7, 1, -4, 0.8f);
        // The steam starts playing while the scene is built. The deadly zone sits one unit behind
        // the heater.
        O("Vapor", 0, 0.5f, 0, calefon.transform).C<ParticleSystem>().Play();
        O("ZonaMortal", 0, 0, -1, calefon.transform);

        // Fila de electricidad
        CamaraDeVigilancia vigilancia = Elemento<CamaraDeVigilancia>("CamaraDeVigilancia", -8, 2, -8, 0.5f);
        // The camera's healthy, broken and danger children are created at its origin, while the
        // particles start hidden.
        foreach (string n in new[] { "CamaraSana", "CamaraRota", "ZonaPeligrosa" }) O(n, 0, 0, 0, vigilancia.transform);
        vigilancia.particulas = O("Particulas", 0, 0, 0, vigilancia.transform, false).C<ParticleSystem>();
        GameObject fusibles = O("Fusibles", -5, 1, -8);
        fusibles.C<Animator>();
        // The unstable panel overrides the cube from Elemento with a flat 0.6×0.6×0.1 box, 0.3
        // units in front of the fuse box.
        Elemento<Inestable>("Inestable", 0, 0, 0.3f, 0.6f, fusibles.transform).GetComponent<BoxCollider>().size = new Vector3(0.6f, 0.6f, 0.1f);
        Elemento<CajaDeFusibles>("CajaDeFusibles", 0, 0, 0, 0.4f, fusibles.transform);
        // The passage has no body. Its two points stand one unit either side of it along z, at -7
        // and -9, and it knows the camera.
        Pasadiso pasadiso = O("Pasadiso", 4, 0.5f, -8, capa: "Elemento").C<Pasadiso>();
        Caja(pasadiso.gameObject, 1, 1, 0.5f);
        pasadiso.camara = camara;
        pasadiso.punto_1 = O("PuntoPasadiso1", 4, 1, -7).transform;
        pasadiso.punto_2 = O("PuntoPasadiso2", 4, 1, -9).transform;
        GameObject cortador = O("Cortador", 1, 1, -8);
        cortador.C<Animator>();
        Elemento<CortadorDeElectricidad>("CortadorDeElectricidad", 0, 0, 0, 0.4f, cortador.transform).pasadiso = pasadiso;

        // La puerta de salida y sus trabas
        PuertaFinal puertaFinal = Elemento<PuertaFinal>("PuertaFinal", 0, 1.5f, -16, 1);
        puertaFinal.gameObject.C<Animator>();
        // The wooden bar is not an Elemento; it is a 2-unit box on a frozen body in the default
        // layer.
        GameObject madera = O("TrabaMadera", -3, 1.5f, -16.2f);
        Caja(madera, 2, 0.2f, 0.2f);
        Cuerpo(madera).gameObject.C<TrabaMadera>();
        Elemento<TrabaClavo>("TrabaClavo1", -3.5f, 1.5f, -15.8f, 0.2f);
        Elemento<TrabaClavo>("TrabaClavo2", -2.5f, 1.5f, -15.8f, 0.2f);
        TrabaElectricidad electricidad = Elemento<TrabaElectricidad>("TrabaElectricidad", -6, 1.2f, -16, 0.4f);
        electricidad.gameObject.C<MeshRenderer>();
        electricidad.cable_1 = O("Cable1", 0, 0.3f, 0, electricidad.transform);
        electricidad.cable_2 = O("Cable2", 0, 0.3f, 0, electricidad.transform);
        electricidad.cable_cortado_1 = O("CableCortado1", 0, 0.3f, 0, electricidad.transform);
        electricidad.cable_cortado_2 = O("CableCortado2", 0, 0.3f, 0, electricidad.transform);
        electricidad.caja = fusibles;
        // The electric lock gets the fuse-box object, the intact and cut cable pairs, and three
        // materials to swap between.
        electricidad.caja_de_fusibles = new Material("caja_de_fusibles");
        electricidad.rojo = new Material("rojo");
        electricidad.verde = new Material("verde");
        // The padlock is a separate frozen body just below the blue-key lock.
        Elemento<TrabaLlaveAzul>("TrabaLlaveAzul", 3, 1.2f, -16).candado = Cuerpo(O("Candado", 3, 1, -16));
        Elemento<TrabaLlaveRoja>("TrabaLlaveRoja", 5, 1.2f, -16).gameObject.C<Animator>();
        TrabaSoplete soplete = Elemento<TrabaSoplete>("TrabaSoplete", 7, 1, -16, 0.4f);
        soplete.caño_sano = O("CañoSano", 0, 0, 0, soplete.transform);
        soplete.caño_cortado_1 = O("CañoCortado1", 0, 0, 0, soplete.transform);
        soplete.caño_cortado_2 = O("CañoCortado2", 0, 0, 0, soplete.transform);
        Animator final = O("CamaraFinal", 0, 2, -18).C<Animator>();
        // The final camera's animator starts disabled. On the Cinematica_1 clip it calls
        // activar_pantalla_negra at time 2 and cambiar_de_escena at time 4.
        final.enabled = false;
        final.AgregarEvento("Cinematica_1", 2, "activar_pantalla_negra");
        final.AgregarEvento("Cinematica_1", 4, "cambiar_de_escena");
        final.gameObject.C<CamaraFinal>();

        // El suelo que se derrumba sobre el sótano
        GameObject suelo = O("SueloCaida", -12, -0.5f, 0, tag: "Piso", capa: "PisoAgente");
        // The collapsing floor is scaled 4×1×4 and uses a mesh collider that Caida controls.
        suelo.transform.localScale = new Vector3(4, 1, 4);
        Caida caida = O("Caida", -12, 1.5f, 0, capa: "Disparador").C<Caida>();
        // The fall trigger is 4×3×4 centered at y 1.5, so it covers from floor level up to y 3
        // above the collapsing floor.
        Caja(caida.gameObject, 4, 3, 4, true);
        caida.suelo = suelo.C<MeshCollider>();
        caida.trozo_techo = O("TrozoTecho", -12, 3, 0);
        caida.caida_lugar = O("LugarCaida", -12, 0, 0).transform;
        caida.trozos_suelo = O("TrozosSuelo", -12, 0, 0).C<Animator>();
        // The basement floor's top is at y -4, four units below the main floor.
        Caja(O("Sotano", -12, -4.5f, 0, tag: "Piso", capa: "PisoAgente"), 6, 1, 6);

        // Zonas del piso
        Caja(O("PisoCrujiente", 10, 1, -8, capa: "Disparador"), 2, 2, 2, true).gameObject.C<PisoCrujiente>();
        // Three optimizer zones sit at x -5, 0 and 5 along z -20, each naming floor 1 to 3. Each
        // floor's list holds only its furniture parent, whose child mesh hangs beneath it.
        Optimizador optimizador = O("Optimizador", 0, 0, 0).C<Optimizador>();
        GameObject[][] pisos = new GameObject[3][];
        for (int i = 0; i < 3; i++)
        {
            ColisionOptimizador zona = O("ColisionOptimizador" + (i + 1), -5 + 5 * i, 1, -20, capa: "Disparador").C<ColisionOptimizador>();
            zona.activarPiso = i + 1;
            Caja(zona.gameObject, 2, 2, 2, true);
            GameObject muebles = O("MueblesPiso" + (i + 1), 0, 0, 0);
            muebles.C<MeshRenderer>();
            O("MallaPiso" + (i + 1), 0, 0, 0, muebles.transform).C<MeshRenderer>();
            pisos[i] = new[] { muebles };
        }
        optimizador.objetosPiso1 = pisos[0];
        optimizador.objetosPiso2 = pisos[1];
        optimizador.objetosPiso3 = pisos[2];

        // Sonidos del lugar
        GameObject radio = O("Radio", 14, 1, 0);
        AudioSource fuenteRadio = Fuente(radio, "radio", 0.5f, true);
        // The radio loops at half volume, and AudioHD holds that one source.
        radio.C<AudioHD>().fuentes = new[] { fuenteRadio };
        PatrullaDePolicia patrulla = O("PatrullaDePolicia", 30, 1, 30).C<PatrullaDePolicia>();
        patrulla.patrullaDePolicia = Fuente(patrulla.gameObject, "sirena");
        // The siren source is built without playing on load.
        patrulla.patrullaDePolicia.playOnAwake = false;
        // The first delayed-audio object gets a clip, with its source added after the component;
        // the second gets only an empty source, added before the component.
        RiproduciAudioDopoTempo conClip = O("RiproduciAudioDopoTempo1", 0, 0, 0).C<RiproduciAudioDopoTempo>();
        conClip.audioDaRiprodurre = Clip("voz_lejana");
        Fuente(conClip.gameObject);
        Fuente(O("RiproduciAudioDopoTempo2", 0, 0, 0)).gameObject.C<RiproduciAudioDopoTempo>();

        // Ayudas de cámara y el código del menú
        Mirar_A cartel = O("Mirar_A", 0, 2, 2).C<Mirar_A>();
        // This Mirar_A follows the player. The positioning target stands at (3,2,3), turned 90
        // degrees around y.
        cartel.objetivo = jugador.transform;
        Posicionar posicionar = O("Posicionar", 0, 0, 0).C<Posicionar>();
        posicionar.objetivo = O("ObjetivoPosicionar", 3, 2, 3).transform;
        posicionar.objetivo.rotation = Quaternion.Euler(0, 90, 0);
        posicionar.copiarPosicion = true;
        posicionar.copiarRotacion = true;
        CodigoEnEscena cuadros = O("CodigoEnEscena", 0, 0, 0).C<CodigoEnEscena>();
        // Both objects are children of CodigoEnEscena, two units apart along z.
        cuadros.iTownGamePlay = O("iTownGamePlay", -9, 2, 0, cuadros.transform);
        cuadros.RageElixir = O("RageElixir", -9, 2, 2, cuadros.transform);
    }

    // ---------- Salida ----------

    private static void Salida()
    {
        Comunes();
        // The exit scene adds only the outside and the skip button on top of the shared objects.
        O("Exterior", 0, 0, 0).C<Exterior>();
        UI("UI_Saltar").C<UI_Saltar>();
    }
}
