using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Arranca el anfitrión con el mundo y la carpeta de datos nuevos, y lo maneja con sus comandos
public abstract class Partida
{
    protected readonly string carpeta = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

    protected Partida()
    {
        Directory.CreateDirectory(carpeta);
        System.Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", carpeta);
        CentroDeDatos.rutaArchivo = carpeta;
        Anfitrion.Iniciar();
    }

    protected static void Jugar(params string[] comandos)
    {
        foreach (string comando in comandos) Anfitrion.Ejecutar(comando);
    }

    // Del menú al juego, despierto y con el movimiento habilitado
    protected static void EnJuego() => Jugar("clic BotonJugar1", "esperar 0.3", "clic BotonJugar2", "esperar 7");

    // Camina hasta el objeto, lo mira y aprieta E
    protected static void Usar(string objeto) => Jugar("ir " + objeto, "mirar " + objeto, "tecla e");

    // Lo que imprime "ver OBJETO"
    protected static string Ver(string objeto)
    {
        int desde = Motor.lineas.Count;
        Anfitrion.Ejecutar("ver " + objeto);
        return string.Join("\n", Motor.lineas.Skip(desde));
    }

    protected static int Veces(string linea) => Motor.lineas.Count(l => l == linea);

    protected static T Componente<T>(string objeto) => Motor.Buscar(objeto).GetComponent<T>();
}
