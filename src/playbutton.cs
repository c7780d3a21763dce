/*
 * Responds to a click on its object by logging a message and loading the scene at build index 1.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button")]
public class playbutton : MonoBehaviour {
    public System.Collections.Generic.List<EventDelegate> onClick = new System.Collections.Generic.List<EventDelegate>();

	// Use this for initialization
	void Start (){
	
	}

	void OnClick () {
	    print ("click");    
	    
		Application.LoadLevel (1);
	}  
}
