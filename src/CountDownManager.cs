/*
 * Runs a three-second start countdown on a UI text. It then releases the two AI racers by making
 * their rigidbodies non-kinematic, and hides the countdown panel a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CountDownManager : MonoBehaviour
{
    public Text countDown;
    public GameObject racer1;
    public GameObject racer2;
    public GameObject player;
    private int countDownValue = 3;

    // Start is called before the first frame update
    void Start()
    {
        countDown.text = countDownValue + "";
        player = GameObject.FindGameObjectWithTag("Player");
      
        StartCoroutine(CountDown());
    }

    IEnumerator CountDown()
    {
        countDown.text = countDownValue + "";
        yield return new WaitForSeconds(1f);
        // countDownValue starts at 3, and pre-decrement shows 2 and then 1, so the displayed
        // sequence is 3, 2, 1, GO.
        countDown.text = (--countDownValue) + "";
        yield return new WaitForSeconds(1f);
        countDown.text = (--countDownValue) + "";
        yield return new WaitForSeconds(1f);
        countDown.text = "GO";
        racer1.GetComponent<Rigidbody>().isKinematic = false;
        racer2.GetComponent<Rigidbody>().isKinematic = false;
        yield return new WaitForSeconds(1f);
        countDown.gameObject.SetActive(false);
        // Deactivates the text's parent as well, which hides the whole countdown panel.
        countDown.gameObject.transform.parent.gameObject.SetActive(false);
        StopCoroutine(CountDown());
    }
}
