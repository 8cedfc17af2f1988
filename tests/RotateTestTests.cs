/*
 * Drives RotateTest through the host with mouse enters on the numbers and clicks on pictures,
 * checking which picture ends in front and where a click navigates.
 */
using SilverlightHost;
using Xunit;

namespace SilverlightRotator.Tests
{
    public class RotateTestTests
    {
        [Theory]
        [InlineData("enter:txt2", "2")]
        [InlineData("enter:txt7", "7")]
        [InlineData("enter:txt4", "4")]
        [InlineData("enter:txt2+enter:txt3", "3")]
        public void HoveringANumberTurnsItsPictureToTheFront(string inputs, string index)
        {
            Host host = new Host("page=RotateTest");
            string screen = host.Deliver(inputs);
            Assert.Contains("\nimg" + index + " Canvas.Left=240 Canvas.Top=80 Canvas.ZIndex=600 Width=320 Height=240\n", screen);
            // Entering the number already in front again changes nothing on the screen.
            Assert.Equal(screen, host.Deliver("enter:txt" + index));
        }

        [Fact]
        public void ClickingAPictureNavigates()
        {
            Assert.StartsWith("navigate: http://www.sina.com.cn/\n", new Host("page=RotateTest").Deliver("click:img5"));
        }
    }
}
