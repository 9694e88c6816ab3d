/*
 * Handles one star in the rating popup; a click passes the star's sibling index as the rating, so
 * hierarchy order sets each star's value.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarBtn : MonoBehaviour
{
    public Color ShowColor, HideColor;
    public Image img;

    public void Show()
    {
        img.color = ShowColor;
    }
    public void Hide()
    {
        img.color = HideColor;
    }

    public void Click()
    {
        RatePopup.Ins.star = transform.GetSiblingIndex();
        RatePopup.Ins.RateBtn();
    }
}
