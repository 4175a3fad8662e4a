/*
 * Runs a menu made of UISprite elements by switching which of them are enabled. Awake looks up
 * each sprite by scene object name and hides most of them. The public handlers then show or hide
 * groups of sprites: the control-mode choice, the quit confirmation and a four-car carousel. The
 * static count picks which car the carousel shows, and the car handlers store the choice in the
 * static selecting. play and accel store the control type in the static b and load scene 2. Static
 * fields keep their values across scene loads, so later scenes can read them.
 */
using UnityEngine;
using UnityEngine.Advertisements;



/// <summary>
/// This is our Main Menu script. Where do car selection take place along with access to many of the other scenes in the game
/// </summary>
public class MainMenu : MonoBehaviour 
{
	
	//many of these UISprite declarations are just available for when we plan to animate objects in the menu at a later point
	private UISprite sound1;
	private UISprite select;
	private UISprite btn;
	private UISprite acc;
	private UISprite l;
	private UISprite q;
	private UISprite qpan; 
	private UISprite qyes;
	private UISprite qno;
	private UISprite sel;
    private UISprite c1, c2, c3, c4;
    private UISprite next, back;
    private UISprite sell;
    /// <summary>
    /// Stays 0 until a car handler runs, then holds 1 to 4; SelectionBasis reads it in its Awake to
    /// activate the matching car and power-up.
    /// </summary>
    public static int selecting;
	

	//selecting is used to send information to selection basis
	//b is used to determine whether or not the player is to use regular(0) or accel(1) controls
    public static int b;
    public static int c = 0;
	
	//our initializor
	void Awake()
	{
		
		//we setup variables to access our Sprites from the scene
		
		//-------select car variables-------------------------
		select = GameObject.Find("Select").GetComponent<UISprite>();
        // GameObject.Find returns null for a missing or inactive object, so each GetComponent call
        // here throws if a named object is absent at Awake.
        btn = GameObject.Find("btn").GetComponent<UISprite>();
        acc = GameObject.Find("acc").GetComponent<UISprite>();
        l = GameObject.Find("Loading").GetComponent<UISprite>();
        q = GameObject.Find("Quitt").GetComponent<UISprite>(); 
        qpan = GameObject.Find("QuitPanell").GetComponent<UISprite>();
        qyes = GameObject.Find("Yess").GetComponent<UISprite>();
        qno = GameObject.Find("Noo").GetComponent<UISprite>();
        sel = GameObject.Find("SelectCar").GetComponent<UISprite>();
		
		//-------------car selection----------------
        c1 = GameObject.Find("c1").GetComponent<UISprite>();
        c2 = GameObject.Find("c2").GetComponent<UISprite>();
        c3 = GameObject.Find("c3").GetComponent<UISprite>();
        c4 = GameObject.Find("c4").GetComponent<UISprite>();
        next = GameObject.Find("Next").GetComponent<UISprite>();
        back = GameObject.Find("Back").GetComponent<UISprite>();
        sell = GameObject.Find("Selection").GetComponent<UISprite>();

        // sel and q are never disabled, so they remain visible at startup while every other group
        // starts hidden.
        sell.enabled = false;
        c1.enabled = false;
        c2.enabled = false;
        c3.enabled = false;
        c4.enabled = false;
        next.enabled = false;
        back.enabled = false;
        select.enabled = false;
        btn.enabled = false;
        acc.enabled = false;
        l.enabled = false;
        qpan.enabled = false;
        qyes.enabled = false;
        qno.enabled = false;

		
	}
	
	// Use this for initialization
	void Start () 
	{
        // The fetch calls preload ads, so HZVideoAd.isAvailable in mode can only return true after
        // a fetch has finished.
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
        HZVideoAd.fetch("default");
        HZInterstitialAd.fetch("default");
	}

    /// <summary>
    /// Index 0 to 3 of the car sprite that selection shows; because it is static, reopening the
    /// menu resumes at the last car viewed.
    /// </summary>
    public static int count = 0;
	
	// Update is called once per frame
	void Update () 
	{

	}

	/// <summary>
	/// Swaps the control-mode group for the quit panel with its yes and no sprites.
	/// </summary>
	public void quiting()
	{
		qpan.enabled = true;
		qyes.enabled = true;
		qno.enabled = true;
		select.enabled = false;
		btn.enabled = false;
		acc.enabled = false;
    }

	
	/// <summary>
	/// Application.Quit has no effect in the editor.
	/// </summary>
	public void quiting1()
	{
		Application.Quit();
	}
	
	/// <summary>
	/// Hides the quit panel and the whole carousel but re-enables nothing, so the screen is left
	/// with only the sprites Awake kept visible.
	/// </summary>
	public void quiting2()
	{
		qpan.enabled = false;
		qyes.enabled = false;
		qno.enabled = false;
        c1.enabled = false;
        c2.enabled = false;
        c3.enabled = false;
        c4.enabled = false;
        next.enabled = false;
        back.enabled = false;
        sell.enabled = false;
    }

	public void play()
	{
		// Resets the time scale before loading, so the next scene runs at normal speed whatever
		// value was set before.
		Time.timeScale=1f;
		select.alpha = 0f;	
		l.enabled = true;
        // 0 selects regular controls; accel stores 1 instead, and both then load the same scene
        // index 2.
        b = 0;
        Application.LoadLevel(2);
        
	}

	/// <summary>
	/// Shows a video ad only if one has been fetched, then shows the control-mode group and hides
	/// the quit panel and carousel.
	/// </summary>
	public void mode()
	{
         // Heyzap start
        if (HZVideoAd.isAvailable("default"))
        {
            HZVideoAd.show("default");
        }
        // Heyzap end.
		
		select.enabled = true;
        btn.enabled = true;
        acc.enabled = true;
        qpan.enabled = false;
        qyes.enabled = false;
        qno.enabled = false;
        c1.enabled = false;
        c2.enabled = false;
        c3.enabled = false;
        c4.enabled = false;
        next.enabled = false;
        back.enabled = false;
        sell.enabled = false;
        
	}

	public void accel()
	{
		Time.timeScale=1f;
		select.alpha = 0f;
		l.enabled = true;
        b = 1;
        Application.LoadLevel(2);
    }

	

    /// <summary>
    /// Enables the carousel frame and arrows, then shows only the car matching count; for example,
    /// count 2 enables c3 and disables c1, c2 and c4. A count outside 0 to 3 leaves the car sprites
    /// unchanged.
    /// </summary>
    public void selection()
    {
        sell.enabled = true; 
        next.enabled = true;
        back.enabled = true;
        

        if (count == 0)
        {
            next.enabled = true;
            back.enabled = true;
            c1.enabled = true;
            c2.enabled = false;
            c3.enabled = false;
            c4.enabled = false;
            select.enabled = false;
            btn.enabled = false;
            acc.enabled = false;
            qpan.enabled = false;
            qyes.enabled = false;
            qno.enabled = false;
        }
        else if (count == 1)
        {
            next.enabled = true;
            back.enabled = true;
            c2.enabled = true;
            c1.enabled = false;
            c3.enabled = false;
            c4.enabled = false;
            select.enabled = false;
            btn.enabled = false;
            acc.enabled = false;
            qpan.enabled = false;
            qyes.enabled = false;
            qno.enabled = false;
        }

        else if (count == 2)
        {
            next.enabled = true;
            back.enabled = true;
            next.enabled = true;
            back.enabled = true;
            c3.enabled = true;
            c2.enabled = false;
            c1.enabled = false;
            c4.enabled = false;
            select.enabled = false;
            btn.enabled = false;
            acc.enabled = false;
            qpan.enabled = false;
            qyes.enabled = false;
            qno.enabled = false;
        }
        else if (count == 3)
        {
            // This branch leaves next and back alone, because the lines above the if have already
            // enabled them.
            c4.enabled = true;
            c2.enabled = false;
            c3.enabled = false;
            c1.enabled = false;
            select.enabled = false;
            btn.enabled = false;
            acc.enabled = false;
            qpan.enabled = false;
            qyes.enabled = false;
            qno.enabled = false;
        } 




    }

    /// <summary>
    /// Records car 1 and closes the carousel; car2 to car4 do the same with 2 to 4 and their own
    /// sprite.
    /// </summary>
    public void car1()
    {
        selecting = 1;
        c1.enabled = false;
        next.enabled = false;
        back.enabled = false;
        sell.enabled = false;
    }

    public void car2()
    {
        selecting = 2;
        c2.enabled = false;
        next.enabled = false;
        back.enabled = false;
        sell.enabled = false;
    }

    public void car3()
    {
        selecting = 3;
        c3.enabled = false;
        next.enabled = false;
        back.enabled = false;
        sell.enabled = false;
    }

    public void car4()
    {
        selecting = 4;
        c4.enabled = false;
        next.enabled = false;
        back.enabled = false;
        sell.enabled = false;
    }

	
	/// <summary>
	/// Wraps forward, so 3 becomes 0 and any other value goes up by one; for example, count 1
	/// becomes 2, and selection then shows c3.
	/// </summary>
	public void nextItem()
	{
		if (count < 3)
		{
			count++;
		}
		else
		{
			count = 0;
		}
        selection();
		
	}

	/// <summary>
	/// Wraps backward, so 0 becomes 3 and 1 to 3 go down by one; any value outside 0 to 3 also
	/// resets to 3.
	/// </summary>
	public void prevItem()
	{
		if (count > 0 && count < 4)
		{
			count--;
		}
		else
		{
            count = 3;
		}	
        selection();

    }

    /// <summary>
    /// Opens a store page in the device's browser or store app through Application.OpenURL.
    /// </summary>
    public void MoreFun()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=SampleStudio ");
    }

}

namespace AnimationOrTween
{
public enum Direction
{
  Reverse = -1,
  Toggle = 0,
  Forward = 1,
}

public enum DisableCondition
{
  DisableAfterReverse = -1,
  DoNotDisable = 0,
  DisableAfterForward = 1,
}

/// <summary>
/// Has no explicit values, so its members take 0, 1 and 2 in declaration order.
/// </summary>
public enum EnableCondition
{
  DoNothing,
  EnableThenPlay,
  IgnoreDisabledState,
}

public enum Trigger
{
  OnClick,
  OnHover,
  OnPress,
  OnHoverTrue,
  OnHoverFalse,
  OnPressTrue,
  OnPressFalse,
  OnActivate,
  OnActivateTrue,
  OnActivateFalse,
  OnDoubleClick,
  OnSelect,
  OnSelectTrue,
  OnSelectFalse,
}
}
