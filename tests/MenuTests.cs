/*
 * Drives the main menu through Partida's commands. The tests cover language, difficulty and its
 * extra locks, code entry, the play folder, the options, and quitting. Most tests stay in the menu
 * scene the host starts in. Some then enter the game with EnJuego or Motor.CargarEscena to see
 * what the menu saved, and one restarts the host with the same data folder to check what
 * persisted.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : Partida
{
    [Fact]
    public void ElIdiomaCambiaTextosMarcaElBotonAbreLaDificultadYSeRecuerda()
    {
        Jugar("clic BotonIdioma2");
        Assert.Contains("idioma=es", Ver("ManagerIdioma"));
        Assert.Contains("activo=True", Ver("CheckOn2"));
        // Choosing the second language checks its box and unchecks the first.
        Assert.Contains("activo=True", Ver("CheckOff1"));
        Assert.Contains("text=Elige la dificultad", Ver("TextoTraductor"));
        Assert.Contains("activo=True", Ver("TituloEspañol"));
        Assert.Contains("activo=False", Ver("TituloIngles"));

        // Restarting with the same data folder shows the chosen language was saved and loaded
        // back.
        Anfitrion.Iniciar();
        Assert.Contains("idioma=es", Ver("ManagerIdioma"));
        Assert.Contains("activo=True", Ver("CheckOn2"));
    }

    [Fact]
    public void LaDificultadMuestraSuCuadroYSusBloqueosYFacilFuerzaLosAdicionales()
    {
        Jugar("clic UI_SonidoAlClickear");
        Assert.Contains("text=3 locks in the door.", Ver("UI_BloqueosEnLaPuerta"));
        // On the default easy difficulty, extra locks are forced on: the toggle is checked but
        // cannot be changed.
        Assert.Contains("isOn=True enabled=True interactable=False", Ver("BloqueosAdicionales"));
        Assert.Contains("activo=True", Ver("CuadroFacil"));

        Jugar("elegir Dificultad 2");
        Assert.Contains("text=5 locks in the door.", Ver("UI_BloqueosEnLaPuerta"));
        Assert.Contains("activo=True", Ver("CuadroDificil"));
        Assert.Contains("activo=False", Ver("CuadroFacil"));

        // Disabling SelectorDeDificultad by message stands for closing it. On hard, closing
        // unchecks the extra locks.
        Jugar("mensaje SelectorDeDificultad SetActive false");
        Assert.Contains("isOn=False", Ver("BloqueosAdicionales"));

        // En otra dificultad, lo que marca el jugador queda al cerrar
        Jugar("clic UI_SonidoAlClickear", "elegir BloqueosAdicionales 1", "mensaje SelectorDeDificultad SetActive false");
        Assert.Contains("isOn=True", Ver("BloqueosAdicionales"));
    }

    [Fact]
    public void UnCodigoListadoSeGuardaYMuestraSuCuadroEnElJuego()
    {
        Jugar("activar AdministradorCodigo", "escribir CampoDeEntrada itown", "mensaje AdministradorCodigo Aceptar");
        // The code is accepted in capitals and the code button is recolored.
        Assert.Contains("text=ITOWN", Ver("TextoCodigo"));
        Assert.Contains("color=RGBA(0.9, 0.9, 0.9, 1)", Ver("BotonCodigo"));
        Assert.Contains("activo=False", Ver("AdministradorCodigo"));

        EnJuego();
        // A stored code changes which objects the game scene shows.
        Assert.Contains("activo=True", Ver("iTownGamePlay"));
        Assert.Contains("activo=False", Ver("RageElixir"));
    }

    [Fact]
    public void JugarMuestraLaCarpetaYSuBotonCargaElJuegoConLosBloqueos()
    {
        Jugar("clic UI_SonidoAlClickear", "elegir Dificultad 1", "clic BotonJugar1");
        Assert.Contains("sonido: seleccionar", Motor.lineas);
        Assert.Contains("activo=False", Ver("Carpeta"));
        Jugar("esperar 0.2");
        // The folder stays hidden at first and appears within 0.2 s.
        Assert.Contains("activo=True", Ver("Carpeta"));

        Jugar("clic BotonJugar2");
        Assert.Contains("escena: EscenaJuego", Motor.lineas);
        // Difficulty index 1 gives 4 locks, between easy's 3 and hard's 5 in the other test.
        Assert.Contains("bloqueos=4", Ver("EstadoJuego"));
    }

    [Fact]
    public void LasOpcionesCambianCalidadObjetosYEfectos()
    {
        Jugar("clic BotonOpciones", "esperar 0.2", "elegir QualityDropdown 3");
        Assert.Equal(3, QualitySettings.GetQualityLevel());
        Jugar("elegir QualityDropdown 6");
        // Index 6 is not handled: the level stays at 3 and a warning is logged.
        Assert.Equal(3, QualitySettings.GetQualityLevel());
        Assert.Contains("aviso: Selected quality level not handled!", Motor.lineas);

        // The VHS and TV effect settings are set by message and read back from the effect objects.
        Jugar("elegir ToggleObjectActivation 0", "mensaje VHSCanvasControl NoiseTexture 0.5", "mensaje TVCanvasControl Resolution 3");
        Assert.Contains("activo=False", Ver("TV_Effect"));
        Assert.Contains("_resolution=3", Ver("TV_Effect"));
        Assert.Contains("_textureIntensity=0.5", Ver("VHS_Effect"));
    }

    [Fact]
    public void SalirCierraElJuego()
    {
        Jugar("clic BotonSalir");
        Assert.Contains("salir", Motor.lineas);
        Assert.True(Motor.terminado);
    }

    [Fact]
    public void UnCodigoDesconocidoSeRechazaYCancelarBorraElGuardado()
    {
        Jugar("activar AdministradorCodigo", "escribir CampoDeEntrada nada", "mensaje AdministradorCodigo Aceptar");
        // An unknown code tints the field, empties it, plays the second select sound and keeps the
        // panel open.
        Assert.Contains("color=RGBA(1, 0.9, 0.9, 1)", Ver("CampoDeEntrada"));
        Assert.Equal("", Componente<UnityEngine.UI.InputField>("CampoDeEntrada").text);
        Assert.Contains("sonido: seleccionar_2", Motor.lineas);
        Assert.Contains("activo=True", Ver("AdministradorCodigo"));

        // RageX is accepted, then Rechazar clears the saved code, so the game shows no RageElixir.
        Jugar("escribir CampoDeEntrada RageX", "mensaje AdministradorCodigo Aceptar", "activar AdministradorCodigo", "mensaje AdministradorCodigo Rechazar");
        Assert.Equal("", Componente<AdministradorCodigo>("AdministradorCodigo").codigo);
        EnJuego();
        Assert.Contains("activo=False", Ver("RageElixir"));
    }

    [Fact]
    public void SinNadaGuardadoElIdiomaEsInglesYElJuegoSoloPideCincoBloqueos()
    {
        // This test checks that no language file exists yet.
        Assert.False(File.Exists(Path.Combine(carpeta, "idioma.dat")));
        Assert.Contains("idioma=en", Ver("ManagerIdioma"));
        Assert.Contains("activo=True", Ver("TituloIngles"));

        // Loading the game scene directly, without passing through the menu, leaves 5 locks.
        Motor.CargarEscena("EscenaJuego");
        Assert.Contains("bloqueos=5", Ver("EstadoJuego"));
    }
}
