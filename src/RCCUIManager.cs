using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Has no fields, and neither method changes the scene.
/// </summary>
public class RCCUIManager : MonoBehaviour
{
    

    // Start is called before the first frame update
    void Start()
    {
        

    }

  

    

    
    public void ToRobotTransformation()
    {
          
    }
}
