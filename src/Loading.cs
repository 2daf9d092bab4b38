/*
 * Shows a loading bar that starts at a random value, then loads the "Game" scene asynchronously
 * with activation held back. The displayed percentage climbs one step per frame toward the real
 * load progress, so it never jumps ahead of the actual loading. When loading reaches its ready
 * point, the display counts up to 100 and the scene is allowed to activate.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour {
	[Header("进度条")]
	public Slider slider;
    [Header("百分比")]
    public Text percent;

    int displayProgress = 0;  //用于记录Text上文本百分比，刷新速度小于真实进度值，以免一加载完的情况
	// Use this for initialization
	void Start ()
    {
        StartCoroutine(StartLoading1());
    }

    IEnumerator StartLoading1()
    {
        // Random.Range with int arguments excludes the maximum, so the start value is 10 to 29.
        int displayProgress = Random.Range(10, 30);
        this.displayProgress = displayProgress;
        percent.text = displayProgress + "%";
        slider.value = displayProgress / 100f;
        yield return new WaitForSeconds(0.05f);
        // The random start is stored in the field, so StartLoading continues counting from it
        // instead of from zero.
        StartCoroutine(StartLoading());
    }

    // Update is called once per frame
    void Update ()
    {
     
    }

    IEnumerator StartLoading()
    {
        // This local only holds the target percentage and shadows the field, which is the value
        // actually shown.
        int displayProgress = 0;
        //异步操作
        AsyncOperation async = SceneManager.LoadSceneAsync("Game"); //不允许异步加载完成后自动切换场景，等资源全部加载完毕后手动切换
        // While activation is held back, Unity stops progress at 0.9, which is why the loop below
        // waits for 0.9 rather than 1.
        async.allowSceneActivation = false;

        //异步加载进度更新的循环，直到资源全部加载完毕
        while (async.progress < 0.9f)
        {
            // For example, a progress of 0.45 gives a target of 45; if the display is at 25, the
            // inner loop takes 20 frames to catch up.
            displayProgress = (int)(async.progress * 100);
            //直到显示进度值到达真实进度值
            while (this.displayProgress < displayProgress)
            {
                this.displayProgress++;

                // The text is capped at 99 so that 100 is never shown before the scene switches.
                if (this.displayProgress >= 100)
                {
                    percent.text = 99 + "%";
                }
                else
                {
                    percent.text = this.displayProgress + "%";
                }

                slider.value = this.displayProgress / 100f;
                yield return new WaitForEndOfFrame();  //等待一小段时间，使运行时间均等
            }
            yield return null; //等待进度条更新到真实值
        }

        displayProgress = 100;
        while (this.displayProgress < displayProgress)
        {
            this.displayProgress++;

            if (this.displayProgress >= 100)
            {
                // Activation is released as soon as the counter reaches 100.
                async.allowSceneActivation = true;
                percent.text = 99 + "%";
            }
            else
            {
                percent.text = this.displayProgress + "%";
            }

            slider.value = this.displayProgress / 100f;
            yield return new WaitForEndOfFrame();  //等待一小段时间，使运行时间均等
        }

        // This also covers the case where the counter was already at 100 or more, so the loop
        // above never ran.
        async.allowSceneActivation = true;
    }
}
