using UnityEngine;


/// <summary>
/// This script controls whether the game is muted or not
/// </summary>
public class SoundCont : MonoBehaviour {
	
	/// <summary>
	/// The s bool is set as either true or false based on whether or not the player has toggled sound as off or on
	/// by default it is true, which is why you hear music when you first launch the game.
	/// 
	/// The c variable holds a number we use to tell the app whether the music is muted. It is set
	/// to 1, which means the music should be off, or 0, which would mean the music should be on.
	/// </summary>
	public bool s = true;
	/// <summary>
	/// Mirrors s: 1 when muted, 0 when sound is on. Static so other scenes can read it.
	/// </summary>
	public static int c = 0;
	
	void Awake()
	{
		//so we don't lose our music transitioning between scenes
		DontDestroyOnLoad(this.gameObject);

		// When the menu reloads, its new copy finds the persisted one and destroys itself, so only
		// one music source ever plays.
		if (FindObjectsOfType(GetType()).Length > 1) 
		{
			Destroy (gameObject);
		}

	}
	
	// Update is called once per frame
	void Update () 
	{
		//Here we are simply saying: 
		//if we are in the menu level, if sound is false (aka we toggled sound off)
        if (Application.loadedLevel == 0)
        {
            if (!s)
            {
                //our c variable records that we have muted the sound
                c = 1;

                //we turn audioSource off since sound is false
                this.GetComponent<AudioSource>().enabled = false;
                //We find the speaker object we have on our scene so we can change the sprite.
                GameObject.Find("SoundOn").GetComponent<UISprite>().spriteName = "SOUND OF";
            }

            else if (s)
            {
                c = 0;

                GameObject.Find("SoundOn").GetComponent<UISprite>().spriteName = "SOUND";
                this.GetComponent<AudioSource>().enabled = true;

            }
        }
    


    } 


}
