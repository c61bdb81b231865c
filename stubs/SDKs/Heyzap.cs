// Stand-in for the Heyzap rewarded-ads SDK: no ad is shown. It keeps the display listener that the game
// sets, where the host's part calls it as the SDK would.
namespace Heyzap
{
    public class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);

        public static AdDisplayListener displayListener { get; private set; }

        public static void SetDisplayListener(AdDisplayListener listener)
        {
            displayListener = listener;
        }
    }
}
