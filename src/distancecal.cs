/*
 * Tracks the path length driven by the Player-tagged vehicle, shows it and a point count on two
 * Text fields, and every CashInceremet units of travel adds 5 to the points total kept in
 * PlayerPrefs and submits that total as a score through the GooglePlugin component. Start must
 * find the vehicle and record its position before Update can sum movement. AchievementCheck
 * unlocks ten achievements in a single call.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.SceneManagement;
using CnControls;

public class distancecal : MonoBehaviour {
    public GameObject GooglePlugin;

    public Text dist;
    public Text points;

    float distanceTravelled = 0;
    Vector3 lastPosition;
    public int mypoints = 0;
    public GameObject Vehicle;
    public float initial;
    public float CashInceremet = 100;
    bool[] flags = new bool[10];

    public void AchievementCheck()
    {
        // Each line looks up the GooglePlugin component again before calling it.
        GooglePlugin.GetComponent<GooglePlugin>().unlockAchievement1();
        GooglePlugin.GetComponent<GooglePlugin>().unlockAchievement2();
        GooglePlugin.GetComponent<GooglePlugin>().unlockAchievement3();
        GooglePlugin.GetComponent<GooglePlugin>().unlockAchievement4();
        GooglePlugin.GetComponent<GooglePlugin>().unlockAchievement5();
        GooglePlugin.GetComponent<GooglePlugin>().unlockAchievement6();
        GooglePlugin.GetComponent<GooglePlugin>().unlockAchievement7();
        GooglePlugin.GetComponent<GooglePlugin>().unlockAchievement8();
        GooglePlugin.GetComponent<GooglePlugin>().unlockAchievement9();
        GooglePlugin.GetComponent<GooglePlugin>().unlockAchievement10();
    }

       void Start()
    {
        Vehicle = GameObject.FindGameObjectWithTag("Player");
        lastPosition= Vehicle.transform.position;
    }

    
    void Update()
    {
        // Per-frame movement is summed, so driving back and forth counts fully rather than net
        // displacement.
        distanceTravelled += Vector3.Distance(Vehicle.transform.position, lastPosition);
        lastPosition = Vehicle.transform.position;
        int roundedDist = Mathf.CeilToInt(distanceTravelled);
        dist.text = roundedDist.ToString();

        // Integer division gives 5 points per full 100 units; e.g. 250 → 2 * 5 = 10, and 99 → 0.
        mypoints = (roundedDist / 100) * 5;
        points.text =mypoints.ToString();
        // With initial 0 and step 100, crossing 100 raises initial to 100 and awards once; at most
        // one step is awarded per frame, and any further steps are caught up in later frames.
        if(distanceTravelled > initial+ CashInceremet)
        {
        
            initial += CashInceremet;
            // GetInt returns 0 when the key is absent, so the first award stores 5.
            PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs)+5);
            GooglePlugin.GetComponent<GooglePlugin>().SubmitScore(PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs));
        }
    }
    

}
