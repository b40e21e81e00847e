/*
 * Shows the current level's description one character at a time while the game is paused, then
 * waits for confirmation. When typing ends, the okay button becomes interactable and any
 * OnTextTypingEnd subscriber runs. OnOkayCick resumes time and has TransformManager reactivate the
 * audio objects it switched off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AutoType : MonoBehaviour
{
    public AudioClip sound;
    
    public Text T;

    public string message;
    public Button okay;
    
    
    public float letterPause = 0.2f;

    public TextTypingEndDelegate OnTextTypingEnd;

    void Awake()
    {
     
        Time.timeScale = 0;
        Debug.Log("GameManager.Instance.CurrentLevel is " + (GameManager.Instance.CurrentLevel-1));

        
        // Levels is zero-based while CurrentLevel starts at 1, so level 1 reads Levels[0].
        message = FindObjectOfType<GSF_GameController>().Levels[GameManager.Instance.CurrentLevel-1].currentLevelDescription;
        
        Debug.Log("The message isssssss " + message);
        StartTyping();
    }

    void OnDisable()
    {
    }


    void StartTyping()
    {
        Debug.Log("Start Typing is called");
        T.text = string.Empty;
        
        StartCoroutine(TypeText());
    }

    IEnumerator TypeText()
    {
        Debug.Log("TypeText is called and message is   " + message);
        foreach (char letter in message.ToCharArray())
        {
            T.text += letter;
            if (sound)
            {
                GetComponent<AudioSource>().PlayOneShot(sound);

            }


            yield return 0;
            // This is a realtime wait because Awake set timeScale to 0, and scaled waits do not
            // advance then. Each letter costs one frame plus letterPause, so 10 letters at 0.2 s
            // take just over 2 s.
            yield return new WaitForSecondsRealtime(letterPause);
        }

        okay.interactable = true;
        if(OnTextTypingEnd != null)
            OnTextTypingEnd();
    }

    public void OnOkayCick()
    {
        Time.timeScale = 1f;

        FindObjectOfType<TransformManager>().OnTypingFinished();

    }

    public delegate void TextTypingEndDelegate();
}
