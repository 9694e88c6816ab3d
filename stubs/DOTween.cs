// Stand-in for DOTween: RatePopup imports DG.Tweening and calls nothing in it.
namespace DG.Tweening
{
    public static class DOTween
    {
    }
}
