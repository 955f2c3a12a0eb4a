using UnityEngine;

// Este script sirve de superclase por si en algún momento se agrega un arma, aunque la clase es capaz de lanzar objetos. Su principal uso a la larga es que posee un booleano que dice si está cargada o no.
public class Arma : Objeto
{
    // Si el arma está cargada    
    [HideInInspector]
    public bool cargada;
    
    /// <summary>
    /// Empty by default; subclasses such as Bambu override it to launch their load.
    /// </summary>
    public virtual void disparar() { }
}
