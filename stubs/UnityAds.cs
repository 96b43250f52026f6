// Stand-in for Unity Ads (UnityEngine.Advertisements), which can't be had here: buttons.cs imports
// the namespace and calls nothing in it, so no ad is ever shown.
namespace UnityEngine.Advertisements
{
    static class placeholder
    {
    }
}
