/*
 * Stores the control scheme and drive type picked on the customization screens as strings in
 * ConstantClass. Each method compares its argument, case-sensitively, against fixed names and
 * stores a match. Any other string leaves the earlier choice unchanged, and a null argument throws
 * at the first Equals call.
 */
using DG.Tweening;
using UnityEngine.UI;  //must import
using UnityEngine;  //This statement is required by default in MonoDevelop/Visual Code Editor
using UnityEngine.SocialPlatforms.Impl;

public class CarCustomization : MonoBehaviour
{
  
	void Start ()
    {
      
	}

    void Update () 
    {
      
	}

    public void Customize()
    {
    }

    public void Controls(string str)    //CustomizeScreen1
    {
        if(str.Equals("Steering"))
        {
            //Default
            ConstantClass.ControlSelected = "Steering";  //Wheel Steer
        }
            
        if(str.Equals("Tilt"))
        {
            ConstantClass.ControlSelected = "Tilt";
        }
            
        if(str.Equals("Buttons"))
        {
            ConstantClass.ControlSelected = "Buttons";
        }
            
    }

    public void DriveType(string str)   //CustomizeScreen2
    {
        if(str.Equals("AWD"))
        {
            ConstantClass.DriveTypeSelected = "AWD";
        }

        if(str.Equals("FWD"))
        {
            ConstantClass.DriveTypeSelected = "FWD";
        }

        if(str.Equals("RWD"))
        {
            ConstantClass.DriveTypeSelected = "RWD";
        }
    }
   
}
