/*
 * Each frame finds the Player-tagged object, shows its CarController speed rounded down as text,
 * and turns a speedometer needle to an angle between the min and max needle angles.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;
using UnityEngine.UI;

public class VehicleGUI : MonoBehaviour {

    public RectTransform needle;
    private float needleRotation;
    public float minNeedleAngle = -20.0f;
    public float maxNeedleAngle = 160.0f;

    public float rotationMultiplier = 0.85f;

    public GameObject Car;
    public Text speedText;
    public int SpeedFloor;

	// Update is called once per frame
	void Update () {

        Car = GameObject.FindGameObjectWithTag("Player");


        SpeedFloor = Mathf.FloorToInt(Car.GetComponent<CarController>().CurrentSpeed);
        speedText.text = SpeedFloor.ToString();

        // Speed is divided by maxNeedleAngle, then scaled by rotationMultiplier; e.g. speed 90
        // gives 90/160 * 0.85 ≈ 0.478, so Lerp(-20, 160, 0.478) ≈ 66 degrees, and Lerp clamps t so
        // the needle stops at maxNeedleAngle.
        float pct = Car.GetComponent<CarController>().CurrentSpeed / maxNeedleAngle;
        needleRotation = Mathf.Lerp(minNeedleAngle, maxNeedleAngle, pct * rotationMultiplier);
        // The angle is negated on z, keeping the needle's x and y rotation as they are.
        needle.transform.eulerAngles = new Vector3(needle.transform.eulerAngles.x, needle.transform.eulerAngles.y,
            -needleRotation);
    }
}
