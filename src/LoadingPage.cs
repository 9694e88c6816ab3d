using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Manages the loading page display, including animated loading text
/// and automatic transition to the main page.
/// </summary>
public class LoadingPage : MonoBehaviour
{
    public Text TxtLoading;

    private bool _isFirstShow;
    public Animator Anim;

    #region Unity Lifecycle

    /// <summary>
    /// Initializes the loading page and starts the loading animation coroutine.
    /// </summary>
    private void Start()
    {
        StartCoroutine(RunLoading());
    }

    /// <summary>
    /// Coroutine that animates the loading text with cycling dot patterns.
    /// Displays "Loading.  ", "Loading.. ", and "Loading..." in sequence with 0.4 second intervals.
    /// </summary>
    /// <returns>IEnumerator for Unity coroutine</returns>
    IEnumerator RunLoading()
    {
        while (true)
        {
            TxtLoading.text = "Loading.  ";
            yield return new WaitForSeconds(0.4f);
            TxtLoading.text = "Loading.. ";
            yield return new WaitForSeconds(0.4f);
            TxtLoading.text = "Loading...";
            yield return new WaitForSeconds(0.4f);
        }
    }

    /// <summary>
    /// Monitors time conditions to automatically transition from the loading page.
    /// Handles advertisement-based transitions and timeout fallbacks.
    /// </summary>
    private void Update()
    {
        // The flag is set before HidePage so Update starts the hide coroutine only once.
        if (_isFirstShow)
            return;

        // Time.time counts seconds from app start, not from when this page became active, so the 3
        // to 5 second window is measured from launch.
        if (Time.time < 3)
            return;

        // From 5 seconds on the page hides whatever the ad state is. Between 3 and 5 it waits for
        // InterHasShow.
        if (Time.time >= 5)
        {
            _isFirstShow = true;
            HidePage();
            return;
        }

        if (AdsControl.Ins.InterHasShow())
        {
            _isFirstShow = true;
            HidePage();
        }
    }
    #endregion

    #region Public Methods

    /// <summary>
    /// Initiates the page transition animation.
    /// </summary>
    public void HidePage()
    {
        StartCoroutine(HidePageBehavior());
    }

    /// <summary>
    /// Coroutine that handles the page hide animation and advertisement display.
    /// Plays transition animation, shows ads, and deactivates the page.
    /// </summary>
    /// <returns>IEnumerator for Unity coroutine</returns>
    IEnumerator HidePageBehavior()
    {
        Anim.Play("HideLoading");
        yield return new WaitForSeconds(0.3f);

        AdsControl.Ins.ShowBanner();
        AdsControl.Ins.ShowInterstitial(null);
        yield return new WaitForSeconds(1f);
        // Deactivating the object also stops the RunLoading loop, which never exits on its own.
        this.gameObject.SetActive(false);
    }
    #endregion
}
