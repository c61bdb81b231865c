using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Adds the points that the seat belt and the traffic rules give or take to the saved points and shows
/// them in the pop-up, which hides again 2 seconds later.
/// </summary>
public class PointsPopUp : MonoBehaviour
{
    //Static instance of this class
    public static PointsPopUp Instance;

    //Pop-up with a Text
    public GameObject PopUp;

    void Awake()
    {
        Instance = this;
    }

    public void SeatBeltOnPoints()
    {
        ShowPoints(10, "Seat belt on");
    }

    public void SeatBeltPoints()
    {
        ShowPoints(-5, "Fasten your seat belt");
    }

    public void RIPoints()
    {
        ShowPoints(10, "Right indicator used");
    }

    public void NoRightIndicatorPressedPoints()
    {
        ShowPoints(-10, "No right indicator");
    }

    public void SolidLinePoints()
    {
        ShowPoints(-10, "Solid line crossed");
    }

    void ShowPoints(int points, string message)
    {
        PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) + points);
        PlayerPrefs.Save();
        PopUp.GetComponent<Text>().text = points.ToString("+0;-0") + " " + message;
        PopUp.SetActive(true);
        StartCoroutine(HidePopUp(2));
    }

    IEnumerator HidePopUp(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        PopUp.SetActive(false);
    }
}
