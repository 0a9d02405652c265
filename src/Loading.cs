/*
 * Shows a loading screen that waits five seconds, then loads the GamePlay scene in the background
 * while tweening a fill image toward its progress, rechecking until loading completes and the bar
 * fills.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Loading : MonoBehaviour
{
    public Slider load;

    public Image fillImage;

    public GameObject rotateCirle;

    private int count;

    private AsyncOperation async;

    private bool once = true;

    private void Start()
    {
        Time.timeScale = 1f;
        base.Invoke("StartLoadNow", 5f);
        ZalrefenSdk.Instance.HideBanner();
    }

    private void StartLoadNow()
    {
        this.async = SceneManager.LoadSceneAsync("GamePlay");
        // Holds activation so the scene switches only when the final fill tween completes.
        this.async.allowSceneActivation = false;
        this._Loading();
    }

    private void Update()
    {
        this.rotateCirle.transform.Rotate(Vector3.back * 100f * Time.deltaTime);
    }

    public void _Loading()
    {
        // Unity stops reporting progress at 0.9 while activation is held, so 0.9 counts as loaded.
        if (this.async.progress >= 0.9f)
        {
            this.fillImage.DOFillAmount(1f, 4f).OnComplete(delegate
            {
                this.async.allowSceneActivation = true;
                ZalrefenSdk.Instance.HideBanner();
            }).WaitForCompletion();
        }
        else
        {
            // For example, at progress 0.4 the bar tweens to 0.4 over one second, then this method
            // reruns half a second later.
            this.fillImage.DOFillAmount(this.async.progress, 1f).OnComplete(delegate
            {
                base.Invoke("_Loading", 0.5f);
            }).WaitForCompletion();
        }
    }

    private void Update1()
    {
        if (this.async == null)
        {
            return;
        }
        if (this.async.progress >= 0.9f)
        {
            this.fillImage.fillAmount = 1f;
        }
        else
        {
            this.fillImage.fillAmount = this.async.progress;
        }
    }
}
