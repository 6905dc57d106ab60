/*
 * Exposes two styles, each looked up by key through CommonHelper.GetResource and cast to Style
 * again on every read.
 */
using System.Windows;
using TimeMachine.Helpers;

namespace TimeMachineHelper
{
    public static class BusyStyles
    {
        public static Style BusyBarStyle
        {
            get
            {
                return (Style)CommonHelper.GetResource("BusyBarStyle");
            }
        }

        public static Style ProgressBarStyle
        {
            get
            {
                return (Style)CommonHelper.GetResource("ProgressBarStyle");
            }
        }
    }
}
