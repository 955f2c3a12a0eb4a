/*
 * Declares six ad event handlers, and every one has an empty body, so calls to them do nothing.
 */
using UnityEngine;

public class AdEventBehaviour : MonoBehaviour
{
    void OnAdLoaded()
    {
    }
    
    void OnAdFailedToLoad(object errorMessage)
    {
    }     
    
    void OnAdOpened()
    {
    }     
    
    void OnAdLeftApplication()
    {
    }     
    
    void OnAdClosing()
    {
    }     
    
    void OnAdClosed()
    {
    }    
}
