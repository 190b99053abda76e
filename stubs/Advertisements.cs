// Stand-in for Unity Ads (UnityEngine.Advertisements): an ad is always ready, showing one writes "(ad)"
// to the console, and it shows until the next frame. No ad service is reached.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static int shownFrame = -1;

        public static bool IsReady()
        {
            return true;
        }

        public static void Show()
        {
            Console.WriteLine("(ad)");
            shownFrame = FrameLoop.frame;
        }

        public static bool isShowing { get { return shownFrame == FrameLoop.frame; } }
    }
}
