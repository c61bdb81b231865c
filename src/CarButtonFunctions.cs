/*
 * Handles the dashboard buttons of a Unity driving scene. Each public method is a button handler
 * that flips flags on the static ConstantClass and swaps the pressed button's sprite to match. The
 * lights, weather and sky buttons each step through a three-state cycle stored as two booleans.
 * The indicator and hazard handlers clear each other's flags, so at most one of
 * LeftIndicatorLight, RightIndicatorLight and CautionLights is on after any of them runs. The
 * weather and sky buttons lock after a press and are unlocked by a coroutine three seconds later,
 * while a repeating invoke started in Start nags about the seat belt until it is fastened.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class CarButtonFunctions : MonoBehaviour
{
    //Refer to button images
    public Sprite PressedSeatBelt;
    public Sprite PressedWarning;
    public Sprite PressedLeftIndicator;
    public Sprite PressedRightIndicator;
    public Sprite SeatBeltSimple;
    public Sprite WarningSimple;
    public Sprite LeftIndicatorSimple;
    public Sprite RightIndicatorSimple;
    public Sprite LightS;
    public Sprite LightDarkS;
    public Sprite NoLightS;
    public Sprite DayS;
    public Sprite EveningS;
    public Sprite NightS;
    public Sprite RainS;
    public Sprite SnowS;
    public Sprite NothingS;

    //Refer to button game objects
    public GameObject RainSnowButton;
    public GameObject SkyboxButton;
    public GameObject SeatBeltBtn;
    public GameObject LightBtn;
    public GameObject WarningButton;
    public GameObject LeftIndicatorBtn;
    public GameObject RightIndicatorBtn;

    //Refer to some game objects/components
    public GameObject SkyBoxCamera;
    public Material DaySkyBoxMaterial;         //Day Skybox
    public Material NightSkyBoxMaterial;        //Night Skybox
    public Material EveningSkyBoxMaterial;      //Evening Skybox
    public GameObject Day;
    public GameObject Evening;
    public GameObject Night;
    public GameObject Rain;
    public GameObject Snow;

    //Variables for driving
    public float SteerValue, SteerValueFloor;

    public GameObject LeftIndicatorButton;
    public GameObject RightIndicatorButton;

    public bool LIndicator = false, RIndicator = false;
    /// <summary>
    /// Set true only by SeatBelt and read every five seconds by SeatBeltPromptUpdate to decide
    /// whether to keep nagging or stop.
    /// </summary>
    public bool seatBelt;
    /// <summary>
    /// SeatBelt changes the sprite and animation on this object but disables the Button on
    /// SeatBeltBtn, so both fields must be assigned.
    /// </summary>
    public GameObject seatBeltBtn;
    public bool WrongTurn = false;

    public bool OnTimeCheck = false;

    void Start()
    {
        // Starts the five-second seat-belt reminder loop as soon as the scene begins.
        SeatBeltPrompt();
    }

    void Update () 
    {
      
	}

    void FixedUpdate()
    {
       
    }

    /// <summary>
    /// Cycles the lights through off, CarHeadLights1 only (LightS), then both flags (LightDarkS),
    /// then back to off (NoLightS); the sprite always reflects the state just entered.
    /// </summary>
    public void CarLightsPrompt()             //Method called when lights button is pressed
    {
        if (ConstantClass.CarHeadLights1 == false && ConstantClass.CarHeadLights2 == false)
        {
            ConstantClass.CarHeadLights1 = true;
            LightBtn.GetComponent<Image>().sprite = LightS;
        }

        else if (ConstantClass.CarHeadLights1 == true && ConstantClass.CarHeadLights2 == false)
        {
            ConstantClass.CarHeadLights2 = true;
            LightBtn.GetComponent<Image>().sprite = LightDarkS;
        }

        else if (ConstantClass.CarHeadLights2 == true && ConstantClass.CarHeadLights1 == true)
        {
            LightBtn.GetComponent<Image>().sprite = NoLightS;
            ConstantClass.CarHeadLights1 = false;
            ConstantClass.CarHeadLights2 = false;
        }
    }

    /// <summary>
    /// Cycles none, rain, snow, none, and shows the matching effect object and sprite. Every branch
    /// disables both the Button and the Image raycast so extra taps are ignored until
    /// RainSnowButtonWait restores them three seconds later.
    /// </summary>
    public void RainSnowPrompt()
    {
        if (ConstantClass.Snow == false && ConstantClass.Rain == false)
        {
            ConstantClass.Rain = true;
            ConstantClass.Snow = false;
            Rain.SetActive(true);
            RainSnowButton.GetComponent<Image>().sprite = RainS;
            RainSnowButton.GetComponent<Button>().enabled = false;
            RainSnowButton.GetComponent<Image>().raycastTarget = false;
            StartCoroutine(RainSnowButtonWait(3));
            Debug.Log("Here");
        }
        else if (ConstantClass.Snow == false && ConstantClass.Rain == true)
        {
            // Rain is left true, so Rain and Snow both true is how the snow state is stored, and
            // that is what the third branch matches.
            ConstantClass.Snow = true;
            Snow.SetActive(true);
            Rain.SetActive(false);
            RainSnowButton.GetComponent<Image>().sprite = SnowS;
            RainSnowButton.GetComponent<Button>().enabled = false;
            RainSnowButton.GetComponent<Image>().raycastTarget = false;
            StartCoroutine(RainSnowButtonWait(3));
            Debug.Log("There");
        }
        else if (ConstantClass.Rain == true && ConstantClass.Snow == true)
        {
            ConstantClass.Snow = false;
            ConstantClass.Rain = false;
            Rain.SetActive(false);
            Snow.SetActive(false);
            RainSnowButton.GetComponent<Image>().sprite = NothingS;
            RainSnowButton.GetComponent<Button>().enabled = false;
            RainSnowButton.GetComponent<Image>().raycastTarget = false;
            StartCoroutine(RainSnowButtonWait(3));
            Debug.Log("Where");
        }
    }

    /// <summary>
    /// Clears the hazard and right-indicator flags first, so switching the left indicator on
    /// replaces either of them. Turning it on also resets the other two button sprites, and turning
    /// it off clears LI as well.
    /// </summary>
    public void LeftIndicatorPrompt()                 //Method called when left indicator button is pressed - LI is left indicator
    {
        ConstantClass.CautionLights = false;
        ConstantClass.RightIndicatorLight = false;

        if (ConstantClass.LeftIndicatorLight == false)
        {
            ConstantClass.LeftIndicatorLight = true;
            ConstantClass.LI = true;
            LeftIndicatorBtn.GetComponent<Image>().sprite = PressedLeftIndicator;
            WarningButton.GetComponent<Image>().sprite = WarningSimple;
            RightIndicatorBtn.GetComponent<Image>().sprite = RightIndicatorSimple;  
        }
        else
        {
            ConstantClass.LI = false;                                              //Left indicator light off
            ConstantClass.LeftIndicatorLight = false;
            LeftIndicatorBtn.GetComponent<Image>().sprite = LeftIndicatorSimple;
        }
    }

    /// <summary>
    /// Mirrors LeftIndicatorPrompt: clears the hazard and left flags, then toggles the right
    /// indicator together with RI.
    /// </summary>
    public void RightIndicatorPrompt()                  //Method called when right indicator button is pressed - RI is right indicator
    {
        ConstantClass.CautionLights = false;
        ConstantClass.LeftIndicatorLight = false;

        if (ConstantClass.RightIndicatorLight == false)
        {
            ConstantClass.RightIndicatorLight = true;
            ConstantClass.RI = true;
            RightIndicatorBtn.GetComponent<Image>().sprite = PressedRightIndicator;
            LeftIndicatorBtn.GetComponent<Image>().sprite = LeftIndicatorSimple;
            WarningButton.GetComponent<Image>().sprite = WarningSimple;
        }
        else
        {
            ConstantClass.RI = false;
            ConstantClass.RightIndicatorLight = false;
            RightIndicatorBtn.GetComponent<Image>().sprite = RightIndicatorSimple;
        }
    }

    /// <summary>
    /// Clears both indicator flags before toggling, so switching the hazards on overrides any
    /// active indicator and resets both indicator sprites.
    /// </summary>
    public void CautionButtonPrompt()                  //Method called when caution button is pressed  
    {
        ConstantClass.LeftIndicatorLight = false;
        ConstantClass.RightIndicatorLight = false;

        if (ConstantClass.CautionLights == false)
        {
            ConstantClass.CautionLights = true;
            WarningButton.GetComponent<Image>().sprite = PressedWarning;
            RightIndicatorBtn.GetComponent<Image>().sprite = RightIndicatorSimple;
            LeftIndicatorBtn.GetComponent<Image>().sprite = LeftIndicatorSimple;
        }
        else
        {
            ConstantClass.CautionLights = false;
            WarningButton.GetComponent<Image>().sprite = WarningSimple;
        }
    }

    /// <summary>
    /// Marks the belt as fastened, stops the reminder animation, credits the points through
    /// PointsPopUp and disables the button so the points can't be earned again. The reminder loop
    /// itself ends on its next tick, when it sees the flag.
    /// </summary>
    public void SeatBelt()
    {
        seatBeltBtn.GetComponent<Image>().sprite = PressedSeatBelt;
        seatBelt = true;

        if (seatBelt == true)
        {
            seatBeltBtn.GetComponent<Animation>().Stop();
            PointsPopUp.Instance.SeatBeltOnPoints();
            SeatBeltBtn.GetComponent<Button>().enabled = false;
        }
    }

    /// <summary>
    /// Runs every five seconds from SeatBeltPrompt. While the belt is unfastened, each tick calls
    /// PointsPopUp.SeatBeltPoints and replays the button animation.
    /// </summary>
    public void SeatBeltPromptUpdate()
    {
        if (seatBelt == false)
        {
            PointsPopUp.Instance.SeatBeltPoints();
            seatBeltBtn.GetComponent<Animation>().Play();
        }
        else
        {
            // CancelInvoke with no arguments stops every Invoke on this behaviour, which ends the
            // repeating reminder.
            CancelInvoke();
        }
    }

    public void SeatBeltPrompt()
    {
        // The first call comes after five seconds, then one every five seconds. The method is
        // named by a string, so renaming SeatBeltPromptUpdate would break this without a compile
        // error.
        InvokeRepeating("SeatBeltPromptUpdate", 5, 5);
    }

    /// <summary>
    /// Cycles day, evening, night, day. Each step swaps the active environment object, the camera's
    /// Skybox material and the button sprite, then locks the button for three seconds as the
    /// weather button does.
    /// </summary>
    public void SkyBoxChange()
    {
        if(ConstantClass.Night == false && ConstantClass.Evening == false)
        {
            ConstantClass.Evening = true;
            ConstantClass.Night = false;
            Evening.SetActive(true);
            Day.SetActive(false);
            SkyBoxCamera.GetComponent<Skybox>().material = EveningSkyBoxMaterial;
            SkyboxButton.GetComponent<Image>().sprite = EveningS;
            SkyboxButton.GetComponent<Button>().enabled = false;
            SkyboxButton.GetComponent<Image>().raycastTarget = false;
            StartCoroutine(SkyBoxButtonWait(3));
            Debug.Log("Here");
        }
        else if(ConstantClass.Night == false && ConstantClass.Evening == true)
        {
            // Evening stays true, so Evening and Night both true is how night is stored, and that
            // is the condition for the return to day.
            ConstantClass.Night = true;
            Night.SetActive(true);
            Evening.SetActive(false);
            SkyBoxCamera.GetComponent<Skybox>().material = NightSkyBoxMaterial;
            SkyboxButton.GetComponent<Image>().sprite = NightS;
            SkyboxButton.GetComponent<Button>().enabled = false;
            SkyboxButton.GetComponent<Image>().raycastTarget = false;
            StartCoroutine(SkyBoxButtonWait(3));
            Debug.Log("There");
        }
        else if(ConstantClass.Evening == true && ConstantClass.Night == true)
        {
            ConstantClass.Night = false;
            ConstantClass.Evening = false;
            Evening.SetActive(false);
            Night.SetActive(false);
            Day.SetActive(true);
            SkyBoxCamera.GetComponent<Skybox>().material = DaySkyBoxMaterial;
            SkyboxButton.GetComponent<Image>().sprite = DayS;
            SkyboxButton.GetComponent<Button>().enabled = false;
            SkyboxButton.GetComponent<Image>().raycastTarget = false;
            StartCoroutine(SkyBoxButtonWait(3));
            Debug.Log("Where");
        }
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so with Time.timeScale at zero the button stays locked.
    /// </summary>
    IEnumerator SkyBoxButtonWait(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        SkyboxButton.GetComponent<Button>().enabled = true;
        SkyboxButton.GetComponent<Image>().raycastTarget = true;
    }

    IEnumerator RainSnowButtonWait(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        RainSnowButton.GetComponent<Button>().enabled = true;
        RainSnowButton.GetComponent<Image>().raycastTarget = true;
    }
}
