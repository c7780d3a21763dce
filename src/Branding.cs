/*
 * Each frame, casts a ray from the UICamera through the mouse and, on a left click hitting an
 * object named logo_btn or add_btn, opens that button's web page.
 */
using UnityEngine;

public class Branding : MonoBehaviour {
    
    // Use this for initialization
    void Start () {
    
    }
    
    // Update is called once per frame
    void Update () {
        
        Camera cam = GameObject.Find("UICamera").camera;
        
        RaycastHit hit;
        
        Ray camRay = cam.ScreenPointToRay(Input.mousePosition);
        
        // The raycast runs only on the frame the left button goes down, since && skips it
        // otherwise.
        if(Input.GetMouseButtonDown(0) && Physics.Raycast(camRay,out hit)){
            
            if(hit.transform.name=="logo_btn"){
                
                Application.OpenURL("http://www.talladex.example/?utm_source=unityGame&utm_medium=cpc&utm_campaign=Jet_flight_simulator");
            }
            
            if(hit.transform.name=="add_btn"){
                
                Application.OpenURL("http://www.talladex.example/free-games-for-your-website/?utm_source=unityGame&utm_medium=cpc&utm_campaign=Jet_flight_simulator");
            }
            
        }
        
    }
    
}
