/*
 * Shows a rating popup until a rating is saved. A star click records the star's index, lights the
 * stars up to it and switches to the thanks panel. After half a second it may open the store page,
 * then marks the game as rated.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RatePopup : MonoBehaviour
{
    public static RatePopup Ins;

    public GameObject Thanks;

    public GameObject StarPanel;
    public int star;
    public List<StarBtn> starBtn = new List<StarBtn>();

    void Awake()
    {
        Ins = this;
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }
    public void Show()
    {
        // Only whether the key exists is checked, so any stored value counts as rated.
        if(PlayerPrefs.HasKey("IsRated") == false)
        {
            this.gameObject.SetActive(true);
        }
    }

    public void ShowThanks()
    {
        StarPanel.SetActive(false);
        Thanks.SetActive(true);
    }
    public void RateBtn()
    {
        this.HideAllStar();
        // The bound is inclusive, so star 2 lights stars 0, 1 and 2; star must stay below
        // starBtn.Count.
        for(int i = 0; i <= star; i++)
        {
            starBtn[i].Show();
        }
        this.ShowThanks();
        StartCoroutine(RateInStore());
    }
    IEnumerator RateInStore()
    {
        yield return new WaitForSeconds(0.5f);
        // Star is zero-based, so only the fourth star or higher opens the store.
        if(star >= 3)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
        }
        PlayerPrefs.SetInt("IsRated", 0);
    }

    public void HideAllStar()
    {
        for(int i = 0; i < starBtn.Count; i++)
        {
            starBtn[i].Hide();
        }
    }
}
