/*
 * Turns a tapped object named "Cube" red after setting the previously chosen cube back to a fixed
 * blue, so only the latest one stays red; taps count only while the component is enabled.
 */
using UnityEngine;

public class CubeSelect : MonoBehaviour {

	private GameObject cube;
	
	void OnEnable(){
		EasyTouch.On_SimpleTap += On_SimpleTap;
	}
	
	void OnDisable(){
		EasyTouch.On_SimpleTap -= On_SimpleTap;
	}
	
	void OnDestroy(){
		// Repeats the unsubscribe from OnDisable; removing a handler that is not attached has no
		// effect.
		EasyTouch.On_SimpleTap -= On_SimpleTap;
	}
	
	// Use this for initialization
	void Start () {
		cube = null;
	}
	
	#region Event
	private void On_SimpleTap(Gesture gesture){
		
		if( gesture.pickedObject != null && gesture.pickedObject.name == "Cube"){
			
			ResetColor();
			
			cube = gesture.pickedObject;
			cube.GetComponent<Renderer>().material.color = Color.red;
			
		}
		
	}
	
	#endregion
	
	private void ResetColor(){
		
		if (cube != null){
			cube.GetComponent<Renderer>().material.color = new Color( 60.0f/255.0f, 143.0f/255.0f, 201.0f/255.0f);
			
		}
		
	}
	
}
