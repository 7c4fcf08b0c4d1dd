// Stand-in for DOTween (DG.Tweening, a tweening library): its callback type.
namespace DG.Tweening
{
    public delegate void TweenCallback();
}
