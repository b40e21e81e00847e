/*
 * Drives a parking gauge. Entering a trigger tagged ParkingPoint tweens the fill image from empty
 * to full over three seconds with DOTween, then hides the image and reports the task complete to
 * the game manager. Exiting the trigger resets the gauge.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class CollisionManager : MonoBehaviour
{
    public Image parkingPoint;
    private float time;
    public bool startFillingImage;

    void Start()
    {
    }





    private void OnTriggerEnter(Collider other)
    {
        time = 0;

        if (other.CompareTag("ParkingPoint"))
        {
            startFillingImage = true;
            // Starting from zero means every entry runs the full three seconds.
            parkingPoint.fillAmount = 0;

            if (startFillingImage)
            {
                startFillingImage = false;
                parkingPoint.DOFillAmount(1, 3).OnComplete(() =>
                {
                    parkingPoint.gameObject.SetActive(false);
                    GameManager.Instance.TaskComplete();
                });
            }

        }
    }

    private void OnTriggerExit(Collider other)
    {
        time = 0;
        if (!other.CompareTag("ParkingPoint")) return;

        startFillingImage = true;
        // Leaving the parking point kills the running fill, so OnComplete never fires and the
        // gauge restarts empty.
        parkingPoint.DOKill();
        parkingPoint.fillAmount = 0;
    }
}
