/*
 * Opens a Windows Forms window with a chart panel over the price range in the first argument, and
 * one chart order for each further argument. All orders share one ProchartOrderContainer, which is
 * given a delegate taking an order and an UpdateType: PRICE confirms the change, CANCEL removes
 * the order, and every call prints the type with the order's label. Any unreadable argument ends
 * startup with exit code 1 before the window opens.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using com.ve.prochart;
using obmelor.client.app.charting.prochart.orders.core;
using Utilities;
using BuySell = obmelor.client.app.charting.prochart.orders.core.OrderInfo_Constants.BuySell;

namespace Example
{
    // Plays the trading app that hosts the order overlay: a window with a chart over the price range and the
    // orders named on the command line, whose modify-order delegate does the app's part and prints each call.
    public static class Program
    {
        private const string Format = "LOW:HIGH [KIND:SIDE:PRICE[:LIMIT]:SIZE ...], KIND limit, stop or stoplimit (which takes LIMIT), SIDE buy or sell,"
            + " e.g. 1.0900:1.1200 limit:buy:1.1050:100000 stop:sell:1.0950:50000 stoplimit:buy:1.1100:1.1120:25000";

        [STAThread]
        public static int Main(string[] args)
        {
            // The text must split on ':' into exactly two numbers, e.g. 1.0900:1.1200 gives low
            // 1.09 and high 1.12; with no arguments the array is empty and Refuse gets an empty
            // text.
            string[] range = args.Length > 0 ? args[0].Split(':') : new string[0];
            double low, high;
            if (range.Length != 2 || !TryNumber(range[0], out low) || !TryNumber(range[1], out high))
            {
                return Refuse(args.Length > 0 ? args[0] : "");
            }
            var panel = new ChartPanel(low, high);
            // Declared as null first because the delegate uses container inside its own
            // initializer, which C# rejects for an unassigned local.
            ProchartOrderContainer container = null;
            container = new ProchartOrderContainer(panel, new Action<AbstractOrder, UpdateType>((order, type) =>
            {
                if (type == UpdateType.PRICE)
                {
                    order.ConfirmModify();
                }
                else if (type == UpdateType.CANCEL)
                {
                    container.RemoveOrder(order);
                }
                Console.WriteLine(type + " " + order.GetPrimaryRateLineLabelText());
            }));
            for (int i = 1; i < args.Length; i++)
            {
                AbstractOrder order = ReadOrder(container, args[i]);
                if (order == null)
                {
                    return Refuse(args[i]);
                }
                container.AddOrder(order);
            }
            var form = new Form { Text = "ProChart Orders", Width = 800, Height = 500 };
            panel.netControl.Dock = DockStyle.Fill;
            form.Controls.Add(panel.netControl);
            Application.Run(form);
            return 0;
        }

        // KIND:SIDE:PRICE[:LIMIT]:SIZE, or null where the text does not read so
        private static AbstractOrder ReadOrder(ProchartOrderContainer container, string text)
        {
            // Split always returns at least one part, so parts[0] exists; the checks run left to
            // right and stop at the first failure, so parts[1] onward are read only once the count
            // fits the kind (5 for stoplimit, 4 otherwise).
            string[] parts = text.Split(':');
            string kind = parts[0];
            bool isStopLimit = kind == "stoplimit";
            double price, limit = 0, size;
            if ((kind != "limit" && kind != "stop" && !isStopLimit) || parts.Length != (isStopLimit ? 5 : 4)
                || (parts[1] != "buy" && parts[1] != "sell") || !TryNumber(parts[2], out price)
                || (isStopLimit && !TryNumber(parts[3], out limit)) || !TryNumber(parts[parts.Length - 1], out size))
            {
                return null;
            }
            var bo = new BaseOrderType { Size = size };
            BuySell side = parts[1] == "buy" ? BuySell.BUY : BuySell.SELL;
            AbstractOrder order;
            if (kind == "limit")
            {
                bo.LimitPrice = price;
                order = new SimpleOrder(container, bo, price, side, 0);
            }
            else
            {
                bo.StopPrice = price;
                // For a plain stop, limit keeps its starting value of 0.
                bo.LimitPrice = limit;
                order = isStopLimit ? new StopLimitOrder(container, bo, price, side, 0) : new StopOrder(container, bo, price, side, 0);
            }
            int point = parts[2].IndexOf('.');
            // Digits after the point in the price as typed, e.g. 1.1050 gives 6 - 1 - 1 = 4, and
            // 100 gives 0.
            order.SignificantDigits = point < 0 ? 0 : parts[2].Length - point - 1;
            return order;
        }

        private static bool TryNumber(string text, out double value)
        {
            // Invariant culture keeps '.' as the decimal point on any locale; Float also accepts a
            // sign, surrounding spaces and an exponent.
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        private static int Refuse(string text)
        {
            // The nonzero result becomes Main's exit code.
            Console.Error.WriteLine("cannot read '" + text + "'; expected " + Format);
            return 1;
        }
    }
}
