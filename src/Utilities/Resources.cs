/*
 * Fixed English labels for the chart's orders and menu; being const, their values are copied into
 * each compiled caller, so changing one needs those callers rebuilt.
 */
namespace Utilities.My.Resources
{
    // The app's texts shown on the chart.
    public static class Resources
    {
        public const string cancelorder = "Cancel order";
        public const string modifyorder = "Modify order";
        public const string limit = "Limit";
        public const string stoploss = "Stop loss";
        public const string stoplimit = "Stop limit";
        public const string stoporder = "Stop";
        public const string buy = "Buy";
        public const string sell = "Sell";
        public const string trigger = "Trigger";
    }
}
