/*
 * Keeps this GameObject alive across scene loads once started.
 */
using UnityEngine;

public class dontDestroy : MonoBehaviour
{
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {
        
    }
}
