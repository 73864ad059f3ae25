/*
 * Holds one hope value shared by all callers through static methods and keeps it between 0 and a
 * maximum. Each instance sets the value to 50 and the maximum to 100 in Start, then redraws its
 * bar image and text every frame. ChangeHopeByEnergy turns an energy reading into a hope change
 * plus a message for the caller to show.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// the hope bar status management
/// </summary>

public class HopeController : MonoBehaviour
{
    public Text hopeNumber;
    private static int hopeCurrent;
    private static int hopeMax;
    private Image hopeBar;

    public static void ChangeHope(int v)
    {   // not beyond (0, max), then you can only suffer...(this has been consider when called)
        // Clamps into 0 to hopeMax: 95 plus 15 gives 110, which is stored as 100.
        hopeCurrent += v;
        if(hopeMax < hopeCurrent)
        {
            hopeCurrent = hopeMax;
        }
        else if(hopeCurrent <= 0)
        {
            hopeCurrent = 0;
            Debug.Log("You drop out for your hope");
        }
        return ;
    }

    public static int GetHope ()
    {
        return hopeCurrent;
    }

    /// <summary>
    /// Energy above 75, from 7 to 14, or below 5 changes hope. Energy of 5, 6 or 15 to 75 falls
    /// through to null with hope unchanged.
    /// </summary>
    public static string ChangeHopeByEnergy(int energy)
    {
        if (energy > 75)
        {
            ChangeHope(2);
            return config.EnergyInfoDialog0;
        }
        if(energy <15 && energy >= 7){
            ChangeHope(-1);
            return config.EnergyInfoDialog1;
        }
        if (energy < 5 && energy >= 0)
        {
            ChangeHope(-2);
            return config.EnergyInfoDialog2;
        }
        if (energy < 0 && energy >= -10)
        {
            ChangeHope(-5);
            return config.EnergyInfoDialog3;
        }
        if(energy < -10)
        {
            ChangeHope(-10);
            return config.EnergyInfoDialog4;
        }
        return null;
    }


    
    private void Start()
    {
        hopeBar = GetComponent<Image>();
        hopeMax = 100;
        hopeCurrent = 50;
    }

    private void Update()
    {
        hopeBar.fillAmount = (float)hopeCurrent / hopeMax;
        hopeNumber.text = hopeCurrent.ToString() + " / " + hopeMax.ToString();
    }

    


    
}
