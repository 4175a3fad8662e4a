using UnityEngine;

/// <summary>
/// This is car selection
/// </summary>
public class SelectionBasis : MonoBehaviour 
{

    //Here we are simply acquiring the power-ups and the vehicles that we will need to change with the selection of a car.
    public GameObject car1;
    public GameObject car2;
    public GameObject car3;
    public GameObject car4;
    public GameObject u1;
    public GameObject u2;
    public GameObject u3;
    public GameObject u4;
	

    /// <summary>
    /// Each car turns on a different power-up: car1 with u2, car2 with u3, car3 with u4, car4 with
    /// u1. If selecting is 0 or above 4, no branch runs and the scene's default active states stay.
    /// </summary>
    void Awake()
    {
		//Here we are saying that if the player selects car # 1, all other cars remain inactive, while car 1 becomes active
		//it is similar for the rest of the cars.
		//the purpose in having two power-ups for every replacement vehicle is because we are using two power-ups at the moment, and will
		//be adding more after the release of the game.
        if (MainMenu.selecting == 1)
        {
            car1.SetActive(true);
            u2.SetActive(true);
            car2.SetActive(false);
            u1.SetActive(false);
            car3.SetActive(false);
            u3.SetActive(false);
            car4.SetActive(false);
            u4.SetActive(false);

        }
        else if (MainMenu.selecting == 2)
        {
            car2.SetActive(true);
            u3.SetActive(true);
            car1.SetActive(false);
            u1.SetActive(false);
            car3.SetActive(false);
            u2.SetActive(false);
            car4.SetActive(false);
            u4.SetActive(false);

        }

        else if (MainMenu.selecting == 3)
        {
            car3.SetActive(true);
            u4.SetActive(true);
            car2.SetActive(false);
            u1.SetActive(false);
            car1.SetActive(false);
            u3.SetActive(false);
            car4.SetActive(false);
            u2.SetActive(false);

        }

        else if (MainMenu.selecting == 4)
        {
            car4.SetActive(true);
            u1.SetActive(true);
            car2.SetActive(false);
            u2.SetActive(false);
            car3.SetActive(false);
            u3.SetActive(false);
            car1.SetActive(false);
            u4.SetActive(false);

        }

    }


    // Update is called once per frame
    void Update()
    {
        
    }

}
