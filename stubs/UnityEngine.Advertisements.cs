// Stand-in for the ad service (UnityEngine.Advertisements): no ad network; an ad is ready only once the
// host says one has loaded, and showing it logs that and uses it up.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool loaded;

        public static bool IsReady() => loaded;

        public static void Show()
        {
            Debug.Log("Showing an ad");
            loaded = false;
        }
    }
}
