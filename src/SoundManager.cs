using UnityEngine;


//if you didn't get it from our SoundCont script, 
//this is where we simple say either mute or don't mute the sound.
public class SoundManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void sound()
	{
		// Flips the flag on the persistent "Sound" object. SoundCont.Update applies the change.
		GameObject.Find("Sound").GetComponent<SoundCont>().s = !GameObject.Find("Sound").GetComponent<SoundCont>().s;
	}
}
