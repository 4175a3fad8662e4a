/*
 * Marks the first checkpoint: a car entering this trigger is matched by its tag to one of four car
 * objects found by name, and that object's checkPointAchieved is set.
 */
using UnityEngine;

public class Checkpoint : MonoBehaviour {

	void OnTriggerEnter(Collider collide)
	{  
	 if(collide.gameObject.tag == "Car"){
		GameObject.Find("Tsunami").GetComponent<CarMove>().checkPointAchieved=true;
     }
		
		if(collide.gameObject.tag == "Car1"){
			GameObject.Find("Vulcan").GetComponent<CarMove1>().checkPointAchieved=true;
     }
		
		if(collide.gameObject.tag == "Car2"){
			GameObject.Find("Bullet350").GetComponent<CarMove2>().checkPointAchieved=true;
     }
		
		if(collide.gameObject.tag == "Car3"){
			GameObject.Find("ForceZ").GetComponent<CarMove3>().checkPointAchieved=true;
     }
 
}
}
