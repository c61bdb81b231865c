using UnityEngine;

/// <summary>
/// Trigger that penalises leaving it without the right indicator on; after the penalty it
/// deactivates, so it scores only once.
/// </summary>
public class RightIndicatorScript : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	private void OnTriggerExit(Collider C)
	{
		if(C.gameObject.tag == "MyCar")
		{
            if (ConstantClass.RI == true)
            {
                
            }
            else
            {
                // Penalty applies only while ConstantClass.RI is false when the car exits.
                PointsPopUp.Instance.NoRightIndicatorPressedPoints();

                this.gameObject.SetActive(false);
            }
		}
	}
}
