/*
 * Turns a ControlSize into a grid column class of the form col-md-N. The three-argument overload
 * first enlarges the size when the control sits in a narrower panel, clamps it at XXL, and then
 * reuses the one-argument mapping.
 */
using System;

namespace CALVONOR.Shared.UI.Blazor
{
    public static class ControlUtils
    {
        public static string GetControlSizeClass(ControlSize controlSize)
        {
            return controlSize switch
            {
                ControlSize.XS => "col-md-1",
                ControlSize.S => "col-md-2",
                ControlSize.M => "col-md-4",
                ControlSize.L => "col-md-6",
                ControlSize.XL => "col-md-8",
                ControlSize.XXL => "col-md-12",
                _ => "col-md-4",
            };
        }

        public static string GetControlSizeClass(
            ControlSize controlSize,
            PanelSize? groupSize,
            PanelSize? parentSize)
        {
            if (parentSize == null) return ControlUtils.GetControlSizeClass(controlSize);
            int parentsPerRow = (int) PanelSize.XXL / (int)parentSize.Value;
            double groupWidth = (double) (groupSize.HasValue ? (int) groupSize.Value : (int) PanelSize.XXL) / parentsPerRow;
            // Rounds to the nearest even whole number, with halves going away from zero: a width
            // of 5 gives 2.5, which rounds to 3, so 6; a width of 4.8 gives 2.4, so 4. An even
            // width that is not a PanelSize member counts as XS and so gets the larger boost.
            int roundedHalfWidthDouble = (int) (Math.Round(groupWidth / 2.0, MidpointRounding.AwayFromZero) * 2.0);
            var roundedHalfWidthPanelSize = Enum.IsDefined(typeof (PanelSize), roundedHalfWidthDouble) ? (PanelSize) roundedHalfWidthDouble : PanelSize.XS;
            if (roundedHalfWidthPanelSize != PanelSize.XXL)
            {
                // Groups of M or narrower get a larger boost than wider ones. The addition works
                // on the underlying enum value.
                if (roundedHalfWidthPanelSize <= PanelSize.M)
                    controlSize += 3;
                else
                    controlSize += 1;

                if (controlSize > ControlSize.XXL) controlSize = ControlSize.XXL;

            }

            return ControlUtils.GetControlSizeClass(controlSize);
        }
    }
}
