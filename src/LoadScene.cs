/*
 * Shows a loading panel and loads a scene asynchronously, keeping it from activating until AllTime
 * counts down from 3 to 0. Meanwhile, a text and a slider show the load progress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour
{
    public Text m_Text;//进度文字  
    public GameObject panelLoadind;
    private float AllTime = 3;
    public Slider scrollbar; //引用  
    private bool IsStart = false;

    void Start()
    {
    }


    public void LoadButton(string scene)
    {
        // Resets the time scale so a paused game does not stretch the three-second wait.
        Time.timeScale = 1;
        panelLoadind.SetActive(true);
        StartCoroutine(LoadSceneProgress(scene));

    }

    private void Update()
    {
        if (IsStart) AllTime -= Time.deltaTime;

    }

    IEnumerator LoadSceneProgress(string scene)
    {
        IsStart = true;
        AsyncOperation asyncOperation = SceneManager.LoadSceneAsync(scene);
        asyncOperation.allowSceneActivation = false;
        Debug.Log("Pro :" + asyncOperation.progress);
        while (!asyncOperation.isDone)
        {
            m_Text.text = "Loading progress: " + (asyncOperation.progress * 100) + "%"; //m_Text上显示数字的百分比  
            // While activation is held back, Unity reports progress only up to 0.9, so the display
            // stops at 90% until the scene activates.
            scrollbar.value = asyncOperation.progress; //将读取的进度赋值给slider的value  
            if (AllTime <= 0)
            {
                asyncOperation.allowSceneActivation = true;
                AllTime = 3;
            }

            yield return null;
        }


    }

}
