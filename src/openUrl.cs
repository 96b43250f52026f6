/*
 * Opens the address held in urlString through Application.OpenURL when urlGo runs.
 */
using UnityEngine;


public class openUrl : MonoBehaviour {

    public string urlString;

    public void urlGo() {
        Application.OpenURL(urlString);
    }
}
