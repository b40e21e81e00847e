/*
 * Runs two timed progress fills with DOTween. The release fill, if it is not cancelled, hides its
 * UI and starts the robot steal animation. The repair fill shrinks the cover, enables the lab
 * robot's Animator and then reports the task complete. The reset methods stop a fill part-way and
 * set it back to zero.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class MainCanvasController : MonoBehaviour
{
    public Image robotReleaseFG;
    public Image repairRobotFGs;

    private bool isRobotReleased;
    public Button RobotReleasedBtn;
    public Button RepairRobotBtn;
    public GameObject labRebot;
    public GameObject RobotControll;
    public GameObject robotLabControll;
    public GameObject RobotStealCover;

    void Start()
    {
        isRobotReleased = false;
        // The lab robot controls are switched on only when GameManager reports level 2.
        if (GameManager.Instance.CurrentLevel == 2) robotLabControll.SetActive(true);

    }

    void Update()
    {
        
    }

    public void RobotRelease()
    {
        Debug.Log("Pointer Down is calling");
        // The fill tweens to 1 over 3 seconds, and the release is committed only on completion, so
        // LockRobotAgain can cancel it before then.
        robotReleaseFG.DOFillAmount(1f, 3f).OnComplete(() =>
        {
            robotReleaseFG.gameObject.SetActive(false);
            isRobotReleased = true;
            robotReleaseFG.gameObject.transform.parent.gameObject.SetActive(false);
            RobotReleasedBtn.transform.gameObject.SetActive(false);
            RobotStealContoller.instance.RobotStealAnimation();
            Debug.Log("Robot is Relased");
        });
    }
    public void EnableRobotControll()
    {
        RobotControll.SetActive(true);

    }
    


    public void LockRobotAgain()
    {
            Debug.Log("Pointer up is calling");
        // Once the release has completed, this flag stops a later call from clearing the finished
        // bar.
        if (!isRobotReleased)
        {
            isRobotReleased = false;
            robotReleaseFG.DOKill();
            robotReleaseFG.fillAmount = 0;
        }

    }
    public void ActiveRepairRobotControl()
    {
        repairRobotFGs.gameObject.SetActive(true);
        RepairRobotBtn.gameObject.SetActive(true);    
    }
    public void OnRepairBtnClick()
    {
        repairRobotFGs.DOFillAmount(1f, 3f).OnComplete(() =>
        {
            RobotStealCover.transform.DOScaleY(0, 3f);
            labRebot.GetComponent<Animator>().enabled= true;
            Debug.Log("ABC   "); 
            // Delay is looked up by name, so renaming it breaks this call. It fires 2 seconds
            // after completion, while the 3-second cover scale is still running.
            Invoke("Delay", 2);
        });
    }
    public void ResetRobotRepairProgress()
    {
        repairRobotFGs.DOKill();
        repairRobotFGs.fillAmount = 0;
    }
    public void Delay()
    {
        Debug.Log("ABCDEFGH   ");
        repairRobotFGs.gameObject.SetActive(false);
        repairRobotFGs.gameObject.transform.parent.gameObject.SetActive(false);
        RepairRobotBtn.transform.gameObject.SetActive(false);
        GameManager.Instance.TaskComplete();
    }
}
