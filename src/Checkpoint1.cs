/*
 * Marks the second checkpoint by setting checkPointAchieved1 on the car object whose tag matches;
 * for ForceZ, CarMove3 scores it if it is reached within 180 s.
 */
using UnityEngine;

public class Checkpoint1 : MonoBehaviour {

	void OnTriggerEnter(Collider collide)
	{  
	 // Each tag is checked separately; GameObject.Find needs the named object in the scene, or the
	 // call throws.
	 if(collide.gameObject.tag == "Car"){
		GameObject.Find("Tsunami").GetComponent<CarMove>().checkPointAchieved1=true;
     }
		
		if(collide.gameObject.tag == "Car1"){
			GameObject.Find("Vulcan").GetComponent<CarMove1>().checkPointAchieved1=true;
     }
		
		if(collide.gameObject.tag == "Car2"){
			GameObject.Find("Bullet350").GetComponent<CarMove2>().checkPointAchieved1=true;
     }
		
		if(collide.gameObject.tag == "Car3"){
			GameObject.Find("ForceZ").GetComponent<CarMove3>().checkPointAchieved1=true;
     }
}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
