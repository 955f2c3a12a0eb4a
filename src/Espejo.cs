using UnityEngine;

// El espejo se rompe igual que un cuadro
public class Espejo : Cuadro
{
}
