/*
 * Drives Page through the host with clicks and mouse leaves on tabs and pictures, and checks the
 * screen printed once the storyboards have finished. Each test builds its own host, so each begins
 * with picture 3 in front.
 */
using SilverlightHost;
using Xunit;

namespace SilverlightRotator.Tests
{
    public class PageTests
    {
        /// <summary>
        /// The line tail of a picture in front; it is the same tail as the starting item3 line
        /// checked in AppTests.
        /// </summary>
        private const string _atFront = " Canvas.Left=265 Canvas.Top=65 Canvas.ZIndex=11 Background=#FFFFFFFF Width=448 Height=318\n";

        /// <summary>
        /// The third argument is the expected line of another picture after the turn, at the small
        /// 180.6 by 126 size with ZIndex 0: item1 at 703 for tab 5, item4 at 102 for tab 0.
        /// </summary>
        [Theory]
        [InlineData("5", "视频", "\nitem1 Canvas.Left=703 Canvas.Top=164 Canvas.ZIndex=0 Background=#FFFFFFFF Width=180.6 Height=126\n")]
        [InlineData("0", "公司内部活动", "\nitem4 Canvas.Left=102 Canvas.Top=164 Canvas.ZIndex=0 Background=#FFFFFFFF Width=180.6 Height=126\n")]
        public void ClickingATabTurnsItsPictureToTheFront(string index, string title, string reenteredAtTheOtherEnd)
        {
            string screen = new Host("").Deliver("click:headGrid" + index);
            Assert.Contains("\nitem" + index + _atFront, screen);
            Assert.Contains("\nshowTitleTextBlock Canvas.Left=265 Canvas.Top=30 Text=" + title + "\n", screen);
            Assert.Contains("\nrefShowTitleTextBlock Canvas.Left=265 Canvas.Top=80 Text=" + title + "\n", screen);
            Assert.Contains("\nheadBorder" + index + " Background=#FF717171\n", screen);
            Assert.Contains("\nheadTextBlock" + index + " Text=" + title + " Foreground=#FF373737\n", screen);
            Assert.Contains("\nheadBorder3 Background=#FFDDDDDD\n", screen);
            Assert.Contains(reenteredAtTheOtherEnd, screen);
        }

        [Fact]
        public void ClicksDuringATurnAreTakenInOrder()
        {
            // Both clicks are raised before the clock runs, so the second arrives while the first
            // turn is still pending; the end state follows the later click, tab 1.
            string screen = new Host("").Deliver("click:headGrid5+click:headGrid1");
            Assert.Contains("\nitem1" + _atFront, screen);
            Assert.Contains("\nshowTitleTextBlock Canvas.Left=265 Canvas.Top=30 Text=对外宣传\n", screen);
            Assert.Contains("\nheadBorder5 Background=#FFDDDDDD\n", screen);
        }

        [Fact]
        public void LeavingTheFrontTabKeepsItHighlighted()
        {
            // Tab 3 is the front tab at start, so leaving it keeps the dark border and text
            // colour.
            string screen = new Host("").Deliver("leave:headGrid3");
            Assert.Contains("\nheadBorder3 Background=#FF717171\n", screen);
            Assert.Contains("\nheadTextBlock3 Text=图片资料库 Foreground=#FF373737\n", screen);
        }

        [Fact]
        public void ClickingAPictureTurnsItToTheFrontAndOnlyPicture3Navigates()
        {
            Host host = new Host("");
            // Only the navigation line is checked; Screen prints navigations first and then clears
            // them, so later screens show none.
            Assert.StartsWith("navigate: ../Platform/HomePage.aspx\n", host.Deliver("click:img3"));
            string screen = host.Deliver("click:img6");
            Assert.Contains("\nitem6" + _atFront, screen);
            // Clicking the front picture again, or its tab, leaves the screen unchanged and
            // navigates nowhere.
            Assert.Equal(screen, host.Deliver("click:img6"));
            Assert.Equal(screen, host.Deliver("click:headGrid6"));
        }
    }
}
