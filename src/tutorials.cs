/*
 * Holds an inspector-set boxx array; its Start and Update are empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class tutorials : MonoBehaviour
{ //no MT
	
	public GameObject[] boxx;
	
    void Start(){}
    void Update(){}
	
}
