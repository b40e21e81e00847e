/*
 * Sets up the player at level start as either robot or vehicle and switches between the two forms
 * on request. Start picks the character pair from PlayerPrefs, enables the matching model, camera
 * and canvas, registers the pair with HealthManager and places it through PlayerSpawnManager. It
 * then switches off the level's audio objects until AutoType's okay button calls OnTypingFinished.
 * DoTransform hands the model swap to Transformation, and Update keeps the ITS spawner on
 * whichever model the current state names.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TransformManager : MonoBehaviour
{
    public CanvasGroup RCCCanvas;
    public CanvasGroup RobotCanvas;
    public GameObject RccCamera;
    public GameObject RobotCamera;
    public GameObject ITSSpawner;
    public GameObject[] vehicles;
    public GameObject[] robots;
    public Transformation transformation;
    /// <summary>
    /// Indexes robots, vehicles and Transformation.TransformAnimation in parallel, so each of them
    /// needs an entry at this index.
    /// </summary>
    public int activePalyerIndex;
    public bool isStartWithVehicle;

    /// <summary>
    /// Holds the audio parents that GetAllSounds switches off and OnTypingFinished switches back
    /// on.
    /// </summary>
    public List<GameObject> goList;
   public GameObject ToRobot;
   public GameObject ToCar;
    
    public enum currentTransformationState
    {
        Robot,
        Vehicle
    }

    public currentTransformationState state;

    void Start()
    {
        // Both transform buttons are hidden on levels 8 and 13; level 1 hides only the button to
        // robot form.
        if (GameManager.Instance.CurrentLevel == 8 || GameManager.Instance.CurrentLevel == 13)
        {
            ToRobot.SetActive(false);
            ToCar.SetActive(false);
        }

        if (GameManager.Instance.CurrentLevel == 1)
        {
            ToRobot.SetActive(false);
            
        }
        // GetInt returns 0 when the key was never saved, so the first pair is used by default.
        activePalyerIndex =PlayerPrefs.GetInt("ActivePlayerNo");
        HealthManager.instance.AssignPlayers(robots[activePalyerIndex],vehicles[activePalyerIndex]);
        
        if (!isStartWithVehicle)
        {
            robots[activePalyerIndex].SetActive(true);
            
         RobotCanvas.gameObject.SetActive(true);
            RobotCanvas.alpha = 1;
            RobotCanvas.interactable = true;
            RobotCanvas.blocksRaycasts = true;

            RCCCanvas.gameObject.SetActive(false);
            RCCCanvas.alpha = 0;
            RCCCanvas.interactable = false;
            RCCCanvas.blocksRaycasts = false;

            RobotCamera.SetActive(true);

            state = currentTransformationState.Robot;
            HealthManager.instance.iscar = false;
            HealthManager.instance.isrobot = true;
            // The level is passed zero-based, so CurrentLevel 1 places the player at spawn index
            // 0.
            FindObjectOfType<PlayerSpawnManager>().SetPlayerInitailPosition(robots[activePalyerIndex],(GameManager.Instance.CurrentLevel-1));
        }
        else
        {
            state = currentTransformationState.Vehicle;
            RccCamera.SetActive(true);
            vehicles[activePalyerIndex].SetActive(true);
            RobotCanvas.alpha = 0;
            RobotCanvas.interactable = false;
            RobotCanvas.blocksRaycasts = false;
            
            RCCCanvas.gameObject.SetActive(true);
            RCCCanvas.alpha = 1;
            RCCCanvas.interactable = true;
            RCCCanvas.blocksRaycasts = true;
            HealthManager.instance.iscar = true;
            HealthManager.instance.isrobot = false;
            FindObjectOfType<PlayerSpawnManager>().SetPlayerInitailPosition(vehicles[activePalyerIndex],(GameManager.Instance.CurrentLevel-1));
        }
        // FindObjectsOfType only returns active objects, so audio parents that start inactive are
        // not collected here.
        GetAllSounds();
    }

    public  void OnTypingFinished()
    {
        // Reactivates what GetAllSounds switched off; AutoType calls this once the player confirms
        // the level description.
        foreach (GameObject go in goList)
        {
            go.SetActive(true);
        }
    }
    private void GetAllSounds()
    {
        goList = new List<GameObject>();
       
        string parentName = "All Audio Sources";
        
        // Matches by exact name, and every object with this name is collected, not just the first
        // one.
        foreach (GameObject go in (GameObject[])FindObjectsOfType(typeof(GameObject)))
        {
            if (go.name == parentName)
            {
                goList.Add(go);
            }

        }

        foreach (GameObject go in goList)
        {
            Debug.Log("Sound Obj  name is :::" + go.name);
            go.SetActive(false);
        }


    }
    /// <summary>
    /// state flips immediately, while Transformation swaps the models only after its 2.5-second
    /// animation. A press while that animation runs is ignored.
    /// </summary>
    public void DoTransform()
    {
        if (transformation.isTransforming) return;
        if (state.Equals(currentTransformationState.Robot))
        {
            transformation.ToCar(vehicles[activePalyerIndex],robots[activePalyerIndex],activePalyerIndex);
            state = currentTransformationState.Vehicle;
            // HealthManager's iscar and isrobot flags are kept opposite to each other and in step
            // with state.
            HealthManager.instance.iscar = true;
            HealthManager.instance.isrobot = false;
          
          
            
            Debug.Log("ToCar is Called ");
        }
        else
        {
           
            transformation.ToRobot(robots[activePalyerIndex], vehicles[activePalyerIndex],activePalyerIndex);
           
            state = currentTransformationState.Robot;
            HealthManager.instance.iscar = false;
            HealthManager.instance.isrobot = true;
         
            Debug.Log("ToRobot is Called ");
        }
    }
    private void Update()
    {
        // While the 2.5-second animation runs, state already names the new form, so the spawner
        // follows that model even though it is not yet active.
        if (state == currentTransformationState.Robot)
        {
            ITSSpawner.transform.position = robots[activePalyerIndex].transform.position;
           
        }
        else
        {
            ITSSpawner.transform.position = vehicles[activePalyerIndex].transform.position;
          
        }
    }
}
