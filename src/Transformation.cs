/*
 * Plays the transformation between the robot and vehicle forms of the active character. ToCar and
 * ToRobot store the two models, place that character's animation object and the action camera at
 * the current model's pose, and start a coroutine. The coroutine hides the old model and its
 * camera, waits 2.5 seconds, then shows the new model at the old one's pose and swaps the canvases
 * and cameras. isTransforming spans the whole sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Transformation : MonoBehaviour
{
    public GameObject[] TransformAnimation;
    public CanvasGroup RobotCanvas;

    public CanvasGroup RCCCanvas;
    public GameObject MainCamera;

    public GameObject ActionCam;
    public GameObject VehicleCam;
    private GameObject Robot;
    private GameObject Vehicle;
    private Animator anim;
    private int playerIndex;
    // Set while a transformation's 2.5-second animation runs; TransformManager ignores presses then.
    public bool isTransforming;

    
    // Use this for initialization
    void Start()
    {
        // This is only a starting value; ToCar and ToRobot overwrite Robot with the model passed
        // in.
        Robot = GameObject.FindGameObjectWithTag("Player");
    }

    public void ToCar(GameObject vehicle, GameObject robot,int activePlayerIndex)
    {
        Vehicle = vehicle;
        Robot = robot;
        playerIndex = activePlayerIndex;
        ActionCam.SetActive(true);
        // TransformAnimation is indexed by player index, with one animation object per character.
        TransformAnimation[playerIndex].SetActive(true);
        
        anim = TransformAnimation[playerIndex].GetComponent<Animator>();
        TransformAnimation[playerIndex].transform.position = Robot.transform.position;
        TransformAnimation[playerIndex].transform.rotation = Robot.transform.rotation;

        ActionCam.SetActive(true);
        ActionCam.transform.position = Robot.transform.position;
        ActionCam.transform.rotation = Robot.transform.rotation;
       
        StartCoroutine(ToCarTransformation());
    }

    IEnumerator ToCarTransformation()
    {
        isTransforming = true;
        // The opposite bool is cleared first, so the animator never has both ToCar and ToRobot
        // set.
        anim.SetBool("ToRobot", false);
        anim.SetBool("ToCar", true);
        Robot.SetActive(false);
        MainCamera.SetActive(false);
        // WaitForSeconds uses scaled time, so the swap stalls while Time.timeScale is 0.
        yield return new WaitForSeconds(2.5f);
        ActionCam.SetActive(false);
        Vehicle.SetActive(true);
        // Robot is inactive but keeps its last pose, so the vehicle appears where the robot stood
        // when hidden: a robot at (10, 0, 5) gives a vehicle at (10, 0, 5).
        Vehicle.transform.position = Robot.transform.position;
        Vehicle.transform.rotation = Robot.transform.rotation;
        TransformAnimation[playerIndex].SetActive(false);

        RobotCanvas.alpha = 0;
        RobotCanvas.interactable = false;
        RobotCanvas.blocksRaycasts = false;
        
        RCCCanvas.gameObject.SetActive(true);
        RCCCanvas.alpha = 1;
        RCCCanvas.interactable = true;
        RCCCanvas.blocksRaycasts = true;
        
        VehicleCam.SetActive(true);
        // Cleared only after the swap completes, so TransformManager accepts the next press from
        // here on.
        isTransforming = false;
    }

    public void ToRobot(GameObject robot, GameObject vehicle, int activePlayerIndex)
    {
        Robot = robot;
        Vehicle = vehicle;
        
        
        playerIndex = activePlayerIndex;
        TransformAnimation[playerIndex].SetActive(true);
            anim = TransformAnimation[playerIndex].GetComponent<Animator>();
        TransformAnimation[playerIndex].transform.position = Vehicle.transform.position;
        TransformAnimation[playerIndex].transform.rotation = Vehicle.transform.rotation;

        ActionCam.SetActive(true);
        ActionCam.transform.position = Vehicle.transform.position;
        ActionCam.transform.rotation = Vehicle.transform.rotation;
        StartCoroutine(ToRobotTransformation());
    }

    IEnumerator ToRobotTransformation()
    {
        isTransforming = true;
        anim.SetBool("ToCar", false);
        anim.SetBool("ToRobot", true);
        Vehicle.SetActive(false);
        VehicleCam.SetActive(false);
        yield return new WaitForSeconds(2.5f);
        ActionCam.SetActive(false);
        Robot.SetActive(true);
       
        Robot.transform.position = Vehicle.transform.position;
        Robot.transform.rotation = Vehicle.transform.rotation;
        TransformAnimation[playerIndex].SetActive(false);
        
        RobotCanvas.gameObject.SetActive(true);
        RobotCanvas.alpha = 1;
        RobotCanvas.interactable = true;
        RobotCanvas.blocksRaycasts = true;
        
        RCCCanvas.gameObject.SetActive(false);
        RCCCanvas.alpha = 0;
        RCCCanvas.interactable = false;
        RCCCanvas.blocksRaycasts = false;
        // MainCamera is the robot-form camera: ToCar turns it off and this turns it back on.
        MainCamera.SetActive(true);
        isTransforming = false;
    }
}
