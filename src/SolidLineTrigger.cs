using UnityEngine;

public class SolidLineTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	private void OnTriggerEnter(Collider C)
	{
		if(C.gameObject.tag == "MyCar")
		{
			Debug.Log("Enter");
		}
	}

	private void OnTriggerExit(Collider C)
	{
		if(C.gameObject.tag == "MyCar")
		{
			Debug.Log("Exit");
			// Points are scored on exit, so every pass across the line scores again; entering
			// alone never scores.
			PointsPopUp.Instance.SolidLinePoints();
		}
	}
}
