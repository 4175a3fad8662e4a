/*
 * Marks the third checkpoint by setting checkPointAchieved2 on the car object whose tag matches;
 * for ForceZ, CarMove3 scores it if it is reached within 210 s.
 */
using UnityEngine;

public class Checkpoint2 : MonoBehaviour {

	void OnTriggerEnter(Collider collide)
	{  
	 // Each tag is checked separately; GameObject.Find needs the named object in the scene, or the
	 // call throws.
	 if(collide.gameObject.tag == "Car"){
		GameObject.Find("Tsunami").GetComponent<CarMove>().checkPointAchieved2=true;
     }
		
		if(collide.gameObject.tag == "Car1"){
			GameObject.Find("Vulcan").GetComponent<CarMove1>().checkPointAchieved2=true;
     }
		
		if(collide.gameObject.tag == "Car2"){
			GameObject.Find("Bullet350").GetComponent<CarMove2>().checkPointAchieved2=true;
     }
		
		if(collide.gameObject.tag == "Car3"){
			GameObject.Find("ForceZ").GetComponent<CarMove3>().checkPointAchieved2=true;
     }
}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
