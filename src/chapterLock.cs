/*
 * Holds an nb value and a boxx array set on the component; Start and Update are empty.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GAF.Core;

public class chapterLock : MonoBehaviour
{
	public int nb;
	public GameObject[] boxx;
	
	void Start()
	{
	}
	
	void Update()
	{
	}
}
