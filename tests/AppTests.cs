/*
 * Checks the first screen the host prints for each start page, before any input: Page by default,
 * and RotateTest when the initParams name it.
 */
using SilverlightHost;
using Xunit;

// The app runs on one UI thread with one storyboard clock, as in the host.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SilverlightRotator.Tests
{
    public class AppTests
    {
        [Fact]
        public void StartsWithPage()
        {
            string screen = new Host("").Screen();
            // Each expected text begins with a line break, so a match covers a whole line from the
            // element name on.
            Assert.Contains("\nshowTitleTextBlock Canvas.Left=265 Canvas.Top=30 Text=图片资料库\n", screen);
            // Picture 3 starts in front, with the highest ZIndex and the full 448 by 318 size; its
            // tab border shows the dark colour while tab 2 shows the light one.
            Assert.Contains("\nitem3 Canvas.Left=265 Canvas.Top=65 Canvas.ZIndex=11 Background=#FFFFFFFF Width=448 Height=318\n", screen);
            Assert.Contains("\nitem0 Canvas.Left=102 Canvas.Top=164 ", screen);
            Assert.Contains("\nheadBorder3 Background=#FF717171\n", screen);
            Assert.Contains("\nheadBorder2 Background=#FFDDDDDD\n", screen);
        }

        [Fact]
        public void StartsWithRotateTestWhenInitParamsSaySo()
        {
            string screen = new Host("page=RotateTest").Screen();
            Assert.Contains("\nimg0 Canvas.Left=240 Canvas.Top=80 Canvas.ZIndex=600 Width=320 Height=240\n", screen);
            // img4 is a third of img0's size and centred on it: left 240 + 320/2 - 106.67/2 =
            // 346.67, top 80 + 240/2 - 80/2 = 160.
            Assert.Contains("\nimg4 Canvas.Left=346.67 Canvas.Top=160 Canvas.ZIndex=200 Width=106.67 Height=80\n", screen);
        }
    }
}
