/*
 * Copies the float it receives into the resolution field of the referenced TV effect.
 */
using UnityEngine;

public class TVCanvasControl : MonoBehaviour
{
    public TV_Effect _tv;

    void Start()
    {
    }

    void Update()
    {
    }
                            
    public void Resolution(float f){
        _tv._resolution = f;
    }
    
}
