/*
 * Sets this object's Text once, at Start, to CSVReader.DebugOutputGrid(9, 40).
 */
using UnityEngine;
using UnityEngine.UI;

public class changeTxt : MonoBehaviour
{

	void Start()
	{
		this.GetComponent<Text>().text = CSVReader.DebugOutputGrid(9, 40);
	}
}
