/*
 * Exposes the most recently awakened instance through the static _instance, giving other code
 * access to swf_resultLines.
 */
using UnityEngine;
using UnityEngine.UI;

public class swfControl : MonoBehaviour
{
    public static swfControl _instance = null;
	
	public GameObject swf_resultLines;
	
    void Awake()
    {
        _instance = this;
    }

    void Start()
    {
	}

    void Update()
    {
	}
	
}
