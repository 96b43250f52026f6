using UnityEngine;

public class takeItem : MonoBehaviour
{
	public int itemNb;
	
    void Start()
    {
    }
    
	
	
    void Update()
    {}
	
	void OnMouseDown(){
		Debug.Log("asfsd");
	}
	
	public void doIt(){
	}
	
	//called by game mab management when completing a TASK of taking stuff
	public void deleteMe(){
		// Destroys the whole GameObject, taking this component and itemNb with it.
		Destroy(this.gameObject); 
	}

}
