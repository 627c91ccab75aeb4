/*
 * Runs the bus paint-shop screen, where the player steps through four shop slots: slots 0–1 are
 * the two skins of the first bus and slots 2–3 the two skins of the second. TextureChooser is the
 * hub. It records the bus type in Constants.vehicleType and the skin in the "vehicleno"
 * preference, swaps the shown model and its materials, then refreshes the price, padlock and buy
 * button through SetPriceOfBus and SetLock. Ownership is kept in the PlayerPrefs keys
 * "Type1Vehicle{n}Lock" and "Type2Vehicle{n}Lock", where 1 means owned, and cash is kept in
 * "score", which BuyBus spends through SetCash. Play moves on to the next scene only when the
 * selected skin is owned.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PaintShopScript : MonoBehaviour
{
    /// <summary>
    /// Toggled once a second by SwitchLED to make a blinking light.
    /// </summary>
    public GameObject led_on;

    public GameObject vehicles;

    public GameObject not_enough_cash;

    /// <summary>
    /// Indexed by skin number within each bus type, matching the value stored under "vehicleno".
    /// </summary>
    public Material[] vehicle1Materials, vehicle2Materials;

    /// <summary>
    /// door1 keeps its glass and other materials and only its third slot is repainted, while door2
    /// takes the skin as its single material.
    /// </summary>
    public MeshRenderer bus1, bus2, door1, door2;

    /// <summary>
    /// Indexed by shop slot 0–3; the selected slot's button is drawn at 0.8 scale and the others at
    /// full size.
    /// </summary>
    public GameObject[] TextureButtonArray;

    private GameObject Prevvehicle;

    private int vehicleno;

    public SoundManager sound;

    public GameObject Lock;

    public Text cashText;
    public Text buyText;

    public GameObject buyBtn;

    /// <summary>
    /// Prices per skin, indexed the same way as the material arrays.
    /// </summary>
    public int[] bus1Price, bus2Price;
   
    /// <summary>
    /// Stays false until the first TextureChooser call finishes, so only choices made after loading
    /// play a click.
    /// </summary>
    private bool soundOn = false;

    /// <summary>
    /// Current shop slot, kept within 0–3 by Right and Left.
    /// </summary>
    private int index;
	// Use this for initialization
	void Start ()
    {
        // On first run the player starts with 1000 cash.
        if (!PlayerPrefs.HasKey("score"))
        {
            PlayerPrefs.SetInt("score", 1000);
        }

        soundOn = false;
        // soundOn is cleared first so that restoring the saved choice plays no click. "vehicleno" is
        // the skin within the bus type, so a bus2 skin is shop index "vehicleno" + 2.
        index = PlayerPrefs.GetInt("vehicleno") + (Constants.vehicleType == eVehicleType.bus2 ? 2 : 0);
        TextureChooser(index);

        //default unlocked
        PlayerPrefs.SetInt("Type1Vehicle0Lock", 1);

        // Refreshes the padlock and buy button for skin 0 of the bus type chosen above.
        SetLock(0);
        // A zero delta leaves the balance unchanged and only writes it into cashText.
        SetCash(0);
        // SwitchLED first runs after one second and then every second after that.
        InvokeRepeating("SwitchLED", 1f, 1f);
    }


    void SwitchLED()
    {
        if (led_on.activeSelf)
        {
            led_on.SetActive(false);
        }
        else
        {
            led_on.SetActive(true);
        }
    }


    /// <summary>
    /// Reads the Type1 or Type2 key according to the current bus type. A stored 1 hides the padlock
    /// and buy button; any other value, including a missing key read as 0, shows both.
    /// </summary>
    public void SetLock(int vehiclenum)
    {
        if (Constants.vehicleType == eVehicleType.bus1)
        {
            if (PlayerPrefs.GetInt("Type"+1+"Vehicle" + vehiclenum + "Lock") == 1)
            {
                Lock.SetActive(false);
                buyBtn.SetActive(false);
            }
            else
            {
                Lock.SetActive(true);
                   buyBtn.SetActive(true);
            }
        }
        else
        {
            if (PlayerPrefs.GetInt("Type"+2+"Vehicle" + vehiclenum + "Lock") == 1)
            {
                Lock.SetActive(false);
                buyBtn.SetActive(false);
            }
            else
            {
                Lock.SetActive(true);
                buyBtn.SetActive(true);
            }
        }

    }



    /// <summary>
    /// Adds a signed delta to the saved balance and redisplays it. For example, 1000 with a delta
    /// of −600 saves and shows 400. Nothing here stops the balance going below zero, so BuyBus
    /// checks the balance before calling it.
    /// </summary>
    public void SetCash(int cash)
    {
        PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") + cash);
        cashText.text = PlayerPrefs.GetInt("score").ToString();
    }

    /// <summary>
    /// vehicleIndex must be a valid index into bus1Price or bus2Price, whichever matches the
    /// current bus type.
    /// </summary>
    void SetPriceOfBus(int vehicleIndex)
    {
        if (Constants.vehicleType == eVehicleType.bus1)
            buyText.text = bus1Price[vehicleIndex].ToString();
        else
            buyText.text = bus2Price[vehicleIndex].ToString();
    }
    

    /// <summary>
    /// Buys the skin saved in "vehicleno" for the current bus type. If score is at least the price,
    /// it stores 1 under the ownership key, hides the padlock and buy button, and deducts the
    /// price; otherwise it opens the not-enough-cash panel. A click plays in both cases.
    /// </summary>
    public void BuyBus()
    {
        print("BuyBus");
        if(Constants.vehicleType == eVehicleType.bus1)
        {
            print("Constants.vehicleType == eVehicleType.bus1");
            // For example, a score of 700 against a price of 500 buys the skin and leaves 200,
            // while a score of 400 opens the panel instead.
            if (PlayerPrefs.GetInt("score") >= bus1Price[PlayerPrefs.GetInt("vehicleno")])
            {
                PlayerPrefs.SetInt("Type"+1+"Vehicle" + PlayerPrefs.GetInt("vehicleno") + "Lock", 1);
                SetLock(PlayerPrefs.GetInt("vehicleno"));
                SetCash(-bus1Price[PlayerPrefs.GetInt("vehicleno")]);
            }
            else
            {
                Debug.Log("not enough cash for bus1 : " + PlayerPrefs.GetInt("score"));
                not_enough_cash.SetActive(true);
            }
        }
        else
        {
            print("bus 2 purchase");
            if (PlayerPrefs.GetInt("score") >= bus2Price[PlayerPrefs.GetInt("vehicleno")])
            {
                PlayerPrefs.SetInt("Type"+2+"Vehicle" + PlayerPrefs.GetInt("vehicleno") + "Lock", 1);
                SetLock(PlayerPrefs.GetInt("vehicleno"));
                SetCash(-bus2Price[PlayerPrefs.GetInt("vehicleno")]);
            }
            else
            {
                Debug.Log("not enough cash for bus1 : " + PlayerPrefs.GetInt("score"));
                not_enough_cash.SetActive(true);
            }
        }
        sound.playClickSound();
    }

    public void BackNotEnoughCash()
    {
        sound.playClickSound();
        not_enough_cash.SetActive(false);
    }
    

    /// <summary>
    /// Moves to the next slot and stops at slot 3; Left likewise stops at slot 0.
    /// </summary>
    public void Right()
    {
        if (index < 3)
        {
            index++;
            TextureChooser(index);
        }
    }

    public void Left()
    {
        if (index > 0)
        {
            index--;
            TextureChooser(index);
        }
    }

    /// <summary>
    /// Slot i picks the bus type and skin: slots 0–1 are the first bus with skin i, and slots 2–3
    /// the second bus with skin i−2. For example, i = 3 shows the second child of vehicles, saves
    /// vehicleno 1 and paints with vehicle2Materials[1].
    /// </summary>
    public void TextureChooser(int i)
    {

        print("i : " + i);
        if (i <= 1)
        {
            Constants.vehicleType = eVehicleType.bus1;
            PlayerPrefs.SetInt("vehicleno",i);
            vehicles.transform.GetChild(0).gameObject.SetActive(true);
            vehicles.transform.GetChild(1).gameObject.SetActive(false);
            bus1.material = vehicle1Materials[PlayerPrefs.GetInt("vehicleno")];
        }
        else
        {
            Constants.vehicleType = eVehicleType.bus2;
            PlayerPrefs.SetInt("vehicleno", i-2);
            vehicles.transform.GetChild(0).gameObject.SetActive(false);
            vehicles.transform.GetChild(1).gameObject.SetActive(true);
            bus2.material = vehicle2Materials[PlayerPrefs.GetInt("vehicleno")];
            // Renderer.materials returns a copy of the array, so the edited array has to be
            // assigned back before the change shows.
            Material[] doorMaterials = door1.materials;
            doorMaterials[2] = vehicle2Materials[PlayerPrefs.GetInt("vehicleno")];//because driver bus doors have glasses and materials
            door1.materials = doorMaterials;
            door2.material = vehicle2Materials[PlayerPrefs.GetInt("vehicleno")];
            print("vehicle no : " + PlayerPrefs.GetInt("vehicleno"));
        }

        for (int j = 0; j < TextureButtonArray.Length; j++)
        {
            if (j == i)
            {
                TextureButtonArray[j].GetComponent<RectTransform>().localScale = new Vector3(0.8f, 0.8f, 0.8f);
            }
            else
            {
                TextureButtonArray[j].GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
            }
        }
       

        // These run after the preference is written, so the price and padlock match the skin just
        // chosen.
        SetPriceOfBus(PlayerPrefs.GetInt("vehicleno"));
        SetLock(PlayerPrefs.GetInt("vehicleno"));
        if(soundOn)
            sound.playClickSound();

        soundOn = true;
    }

    public void Play()
    {
        sound.playClickSound();

        // The padlock doubles as the ownership flag, since it is hidden only for an owned skin.
        // The click plays even when the load is refused.
        if (Lock.activeSelf == false)
        { 
            Application.LoadLevel(Application.loadedLevel + 1);
        }
    }

    public void back()
    {
        sound.playClickSound();
        // Returns to the scene one build index earlier.
        Application.LoadLevel(Application.loadedLevel - 1);
    }
}
