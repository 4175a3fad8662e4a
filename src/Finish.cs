/*
 * Marks the finish line by setting checkPointFinished on the car object whose tag matches; for
 * ForceZ, CarMove3 then drops the 360 s timeout and shows results at 200 s.
 */
using UnityEngine;

public class Finish : MonoBehaviour {

	void OnTriggerEnter(Collider collide)
	{  
	 // Each tag is checked separately; GameObject.Find needs the named object in the scene, or the
	 // call throws.
	 if(collide.gameObject.tag == "Car"){
		GameObject.Find("Tsunami").GetComponent<CarMove>().checkPointFinished=true;
     }
		
		if(collide.gameObject.tag == "Car1"){
			GameObject.Find("Vulcan").GetComponent<CarMove1>().checkPointFinished=true;
     }
		
		if(collide.gameObject.tag == "Car2"){
			GameObject.Find("Bullet350").GetComponent<CarMove2>().checkPointFinished=true;
     }
		
		if(collide.gameObject.tag == "Car3"){
			GameObject.Find("ForceZ").GetComponent<CarMove3>().checkPointFinished=true;
     }
 
}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
