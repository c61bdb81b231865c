using UnityEngine;

public class RightTurn : MonoBehaviour {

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
			if(ConstantClass.RI == true)
			{
				// Awards points only if RI is on at exit; otherwise the trigger stays active and
				// can score on a later pass.
				PointsPopUp.Instance.RIPoints();
				this.gameObject.SetActive(false);
                // Set after the trigger is deactivated; the rest of this method still runs once
                // SetActive(false) is called.
                ConstantClass.RightTurn = true;
			}
		}
	}
}
