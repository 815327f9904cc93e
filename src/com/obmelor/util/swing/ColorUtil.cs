/*
 * Darkens colors by scaling their RGB channels.
 */
using System;
using Utilities;
using Color = net.awt.Color;

namespace obmelor.util.swing
{
    public sealed class ColorUtil
    {
        /// <summary>
        /// Each channel is multiplied by 1 - factor, so red 200 with factor 0.25 becomes 150. A
        /// null color or a factor outside 0 to 1 throws.
        /// </summary>
        public static Color Darken(Color color, double factor)
        {
			if (color == null || factor < 0 || factor > 1) {
				throw new ArgumentException();
			}
			return new Color(
				Math.Max((int) (color.GetRed() * (1 - factor)), 0),
				Math.Max((int) (color.GetGreen() * (1 - factor)), 0),
				Math.Max((int)(color.GetBlue() * (1 - factor)), 0)
			);
		}

        private ColorUtil()
        {
		}

	}
}
