// Stand-in for the DOTween plug-in: its namespace only, which two scripts import and never call.
namespace DG.Tweening
{
    public static class DOTween { }
}
