/*
 * Drives a seven-image carousel with mirrored reflections and a row of header tabs. The item whose
 * index is in _curActiveIndex sits in the large centre slot, and the others fill fixed slots to
 * either side. Clicking a tab or a side image queues a target index and starts
 * StoryboardImageMove, whose Completed event acts as a tick. Each tick calls moveRight or moveLeft
 * to shift every visible item a quarter of the way to a neighbouring slot. Once the incoming item
 * is tall enough, that step rotates _curActiveIndex, swaps the tab highlight and title, and puts
 * the hidden item back at the far end.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Browser;
using System.Collections.Generic;

namespace SilverlightRotator
{
    public partial class Page : UserControl
    {
        /// <summary>
        /// Left edge of each of the seven slots, indexed by slot (0 leftmost, 3 centre), not by
        /// item.
        /// </summary>
        private int[] _canvasLeft;
        private int[] _canvasTop;
        /// <summary>
        /// Image height per slot; the border adds 18, so a centred border is 318 high, just above
        /// the 315 rotation threshold in moveRight and moveLeft.
        /// </summary>
        private int[] _standardImgHeight;
        /// <summary>
        /// Distance from each slot to the next: each entry is _canvasLeft[k + 1] - _canvasLeft[k],
        /// e.g. 265 - 192 = 73, hence six entries.
        /// </summary>
        private int[] _spaces;
        /// <summary>
        /// Title per item index, shown for the centred item.
        /// </summary>
        private string[] _titleShowList;
        private const int _totalImgs =7;
        /// <summary>
        /// Clicked item indices, taken in arrival order by StoryboardImageMove_Completed.
        /// </summary>
        Queue<int> _selectedIndexQueue;

        /// <summary>
        /// Item index currently in the centre slot; it only changes when a step finishes bringing a
        /// neighbour to the centre.
        /// </summary>
        private int _curActiveIndex = 3;
        /// <summary>
        /// Item index the carousel is heading to; equal to _curActiveIndex when idle.
        /// </summary>
        private int _selectedActiveIndex = 3;
        /// <summary>
        /// Fraction of a slot distance covered per tick; at 0.25 an item needs four ticks per slot,
        /// and quarters of whole numbers are exact in floating point, so items land exactly on slot
        /// values.
        /// </summary>
        private double _stepRate = 0.25;


        public Page()
        {
            InitializeComponent();

            // The queue must exist before a click enqueues, and init must run first because
            // initCanvas reads its arrays.
            _selectedIndexQueue = new Queue<int>();
            //initialize initial positon data;
            init();
            //set the initial status of Canvas;
            initCanvas(_curActiveIndex);
            // The short duration turns the storyboard into a 60 ms timer, so one slot shift takes
            // four ticks, about 240 ms.
            StoryboardImageMove.Duration = new Duration(new TimeSpan(0, 0, 0, 0, 60));
       }

        private void init() {
            _canvasLeft = new int[]{102,138,192,265,453,596,703};
            _canvasTop = new int[]{164,136,100,65,100,136,164};
            _standardImgHeight = new int[]{108,158,220,300,220,158,108};
            _spaces = new int[] { 36, 54, 73, 188, 143, 107 };
            _titleShowList = new string[] { "公司内部活动", "对外宣传", "2008回顾", "图片资料库", "历史图片", "视频", "音乐" };
        }

        /// <summary>
        /// Puts each item, image and reflection at the standard place for its slot with curIndex in
        /// the centre, then highlights the active tab.
        /// </summary>
        private void initCanvas(int curIndex)
        {
            for (int i = 0; i < _totalImgs; i++)
            {
                // Adding _totalImgs keeps the sum non-negative before the modulo; with curIndex 3
                // slot i holds item i, with curIndex 0 slot 0 holds item 4.
                int index = (i + curIndex - 3 + _totalImgs) % _totalImgs;
                Image curImage = this.canvasRoot.FindName("img" + index) as Image;
                curImage.Height = _standardImgHeight[i];
                // Width is height times 43/30, so the centre image is 430 wide.
                curImage.Width = _standardImgHeight[i] * 1.4333333333333333;
                Border curImageBorder = this.canvasRoot.FindName("item" + index) as Border;
                curImageBorder.Height = curImage.Height + 18;
                curImageBorder.Width = curImage.Width + 18;
                Canvas.SetTop(curImageBorder, _canvasTop[i]);
                Canvas.SetLeft(curImageBorder, _canvasLeft[i]);
                // Items nearer the centre draw on top: slot 3 gets 11, the outer slots 8.
                Canvas.SetZIndex(curImageBorder, 11 - Math.Abs(i - _curActiveIndex));

                Border refImageBorder = this.canvasRoot.FindName("refItem" + i) as Border;
                refImageBorder.Width = curImageBorder.Width;
                refImageBorder.Height = curImageBorder.Height;
                // The reflection sits below its item, offset by twice the border height.
                Canvas.SetTop(refImageBorder, _canvasTop[i] + 2 * curImageBorder.Height);
                Canvas.SetLeft(refImageBorder, _canvasLeft[i]);
                Canvas.SetZIndex(refImageBorder, 11 - Math.Abs(i - _curActiveIndex));
            }
            enableActiveState(_curActiveIndex);
        }

        /// <summary>
        /// Shows the clicked tab as active at once, then queues its index and starts ticking toward
        /// it.
        /// </summary>
        private void Grid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Grid parentGrid = (Grid)sender;
            // The index is the last character of the grid name, so names must end in one digit
            // from 0 to 6.
            int index = int.Parse(parentGrid.Name.Substring(parentGrid.Name.Length-1,1));
            Border headBorder = (Border)parentGrid.FindName("headBorder"+index);
            Color color = Color.FromArgb(255,113,113,113);
            headBorder.Background = new SolidColorBrush(color);
            TextBlock headTextBlock = (TextBlock)parentGrid.FindName("headTextBlock"+index);
            Color color2 = Color.FromArgb(255, 55, 55, 55);
            headTextBlock.Foreground = new SolidColorBrush(color2);
            _selectedIndexQueue.Enqueue(index);
            StoryboardImageMove.Begin() ;
        }

        //change appearance to inactive state
        private void HeadGrid_MouseLeave(object sender, MouseEventArgs e)
        {
            Grid parentGrid = (Grid)sender;
            int index = int.Parse(parentGrid.Name.Substring(parentGrid.Name.Length - 1, 1));
            Border headBorder = (Border)parentGrid.FindName("headBorder"+index);
            Color color = Color.FromArgb(255, 221, 221, 221);
            headBorder.Background = new SolidColorBrush(color);
            TextBlock headTextBlock = (TextBlock)parentGrid.FindName("headTextBlock"+index);
            Color color2 = Color.FromArgb(255, 158, 158, 158);
            headTextBlock.Foreground = new SolidColorBrush(color2);
            // Repaints the centred item's tab, so leaving that tab does not leave it grey.
            enableActiveState(_curActiveIndex);
        }

        /// <summary>
        /// Each tick picks a target, takes one step and restarts the storyboard; once the target
        /// equals _curActiveIndex and the queue is empty, nothing restarts and the carousel stops.
        /// </summary>
        private void StoryboardImageMove_Completed(object sender, EventArgs e)
        {
            //when new items don't add continue to storyboard;
            if (_selectedActiveIndex == _curActiveIndex && _selectedIndexQueue.Count>0) {
                // A queued index is taken only after the previous target is reached, so clicks
                // during a move wait their turn.
                _selectedActiveIndex = _selectedIndexQueue.Dequeue();
            }
            //when new items come, continue display the new items;
            if (_selectedActiveIndex < _curActiveIndex)
            {
                // Direction comes from comparing item numbers: from item 3 to item 0 this runs
                // three slot shifts rightward, twelve ticks.
                moveRight();
                StoryboardImageMove.Begin();
            }
            else if (_selectedActiveIndex > _curActiveIndex)
            {
                moveLeft();
                StoryboardImageMove.Begin();
            }
            else { 
                //do nothing            ;
            }
        }

        /// <summary>
        /// One rightward tick: the item in slot 6 is hidden, as it has no slot to its right, and
        /// the rest move a quarter of the way toward the next slot.
        /// </summary>
        private void moveRight() {
            Border[] otherBorders = new Border[_totalImgs - 1];
            int count = 0;
            int j = 0;

            while (count < _totalImgs)
            {
                Border tempBorder = this.canvasRoot.FindName("item" + count) as Border;
                Border tempRefBorder = this.canvasRoot.FindName("refItem" + count) as Border;
                tempBorder.Visibility = Visibility.Visible;
                tempRefBorder.Visibility = Visibility.Visible;
                // count + 10 - _curActiveIndex is the item's slot plus 7, kept non-negative; with
                // _curActiveIndex 3, item 6 gives 13 % 7 = 6 and is hidden.
                if (((count + 10 - _curActiveIndex) % _totalImgs) == (_totalImgs - 1))
                {
                    tempBorder.Visibility = Visibility.Collapsed;
                    tempRefBorder.Visibility = Visibility.Collapsed;
                }
                else {
                    otherBorders[j] = tempBorder;
                    j++;
                }
                count++;
            }
            
            for (int i = 0; i < otherBorders.Length; i++)
            {
                Border curBorder = otherBorders[i];
                // Recovers the item index from the last digit of the border name.
                int curIndex = int.Parse(curBorder.Name.Substring(curBorder.Name.Length - 1, 1));
                Image image = this.canvasRoot.FindName("img" + curIndex) as Image;
                // The current slot, 0 to 5 here, so left_index + 1 stays inside the arrays.
                int left_index = ((curIndex + 10 - _curActiveIndex) % _totalImgs);
                double left = Canvas.GetLeft(curBorder);
                double top = Canvas.GetTop(curBorder);

                // The slot 2 item at 192 moves 0.25 * 73 = 18.25 per tick and reaches 265 after
                // four ticks.
                Canvas.SetLeft(curBorder, left + _stepRate * _spaces[left_index]);
                Canvas.SetTop(curBorder, top + _stepRate *(_canvasTop[left_index + 1] - _canvasTop[left_index]));

                // The slot 2 item's border grows 20 per tick: 238, 258, 278, 298, 318.
                curBorder.Height = curBorder.Height + _stepRate * (_standardImgHeight[left_index + 1] - _standardImgHeight[left_index]);
                // Width uses its own factor on the stepped height; the image is the border less 18
                // each way.
                curBorder.Width = 1.40880503144654 * curBorder.Height;
                image.Height = curBorder.Height - 18;
                image.Width = curBorder.Width - 18;

                int range = (left_index - 3);
                int absrange = Math.Abs(range);
                // Z order follows the current slot's distance from the centre; any image taller
                // than 260 is raised to 11 so an item at or near the centre covers its neighbours.
                Canvas.SetZIndex(curBorder, 10 - absrange);
                if (image.Height >260) {
                    Canvas.SetZIndex(curBorder,11);
                }
            

                // The reflection copies the updated size, position and z order.
                Border refBorder = this.canvasRoot.FindName("refItem" + curIndex) as Border;
                refBorder.Width = curBorder.Width;
                refBorder.Height = curBorder.Height;
                Canvas.SetTop(refBorder, Canvas.GetTop(curBorder) + 2 * curBorder.Height);
                Canvas.SetLeft(refBorder, Canvas.GetLeft(curBorder));
                Canvas.SetZIndex(refBorder, Canvas.GetZIndex(curBorder));
            }
            //adjust canvasRoot
            Border topBorder = this.canvasRoot.FindName("item" + ((_curActiveIndex + 6) % _totalImgs)) as Border;
            // The item one index lower began in slot 2; after four ticks its border is 318, so it
            // is centred and the active index drops by one (adding 6 mod 7).
            if (topBorder.Height > 315)
            {
                // Both calls write the title, so enabling last leaves the new centre's title
                // shown.
                disableActiveState(_curActiveIndex);
                _curActiveIndex = (_curActiveIndex + 6) % _totalImgs;
                enableActiveState(_curActiveIndex);
                // Item _curActiveIndex + 4 is the one hidden from slot 6; it returns at slot 0
                // with standard size, ready to move right.
                Border reenteringBorder = this.canvasRoot.FindName("item" + ((_curActiveIndex + 4) % _totalImgs)) as Border;
                reenteringBorder.Visibility = Visibility.Visible;
                Canvas.SetZIndex(reenteringBorder, 0);
                Canvas.SetLeft(reenteringBorder, _canvasLeft[0]);
                Canvas.SetTop(reenteringBorder, _canvasTop[0]);
                reenteringBorder.Height = _standardImgHeight[0] + 18;
                // Height is a double, so no integer truncation: 126 * 43 / 30 = 180.6.
                reenteringBorder.Width = reenteringBorder.Height * 43 / 30;

                Border refReenteringBorder = this.canvasRoot.FindName("refItem" + ((_curActiveIndex + 4) % _totalImgs)) as Border;
                refReenteringBorder.Visibility = Visibility.Visible;
                refReenteringBorder.Width = reenteringBorder.Width;
                refReenteringBorder.Height = reenteringBorder.Height;
                Canvas.SetTop(refReenteringBorder, Canvas.GetTop(reenteringBorder) + 2 * reenteringBorder.Height);
                Canvas.SetLeft(refReenteringBorder, Canvas.GetLeft(reenteringBorder));
                Canvas.SetZIndex(refReenteringBorder, Canvas.GetZIndex(reenteringBorder));
            }

        }

        /// <summary>
        /// Mirror of moveRight: the item in slot 0 is hidden and the rest move toward the slot on
        /// their left.
        /// </summary>
        private void moveLeft() {
            Border[] otherBorders = new Border[_totalImgs - 1];
            int count = 0;
            int j = 0;

            while (count < _totalImgs)
            {
                Border tempBorder = this.canvasRoot.FindName("item" + count) as Border;
                Border tempRefBorder = this.canvasRoot.FindName("refItem" + count) as Border;
                tempBorder.Visibility = Visibility.Visible;
                tempRefBorder.Visibility = Visibility.Visible;
                // count + 3 - _curActiveIndex is congruent to the slot and ranges from -3 to 9;
                // only 0 and 7 leave remainder 0, both meaning slot 0.
                if (((count + 3 - _curActiveIndex) % _totalImgs) == 0)
                {
                    tempBorder.Visibility = Visibility.Collapsed;
                    tempRefBorder.Visibility = Visibility.Collapsed;
                }
                else
                {
                    otherBorders[j] = tempBorder;
                    j++;
                }
                count++;
            }

            for (int i = 0; i < otherBorders.Length; i++)
            {
                Border curBorder = otherBorders[i];
                int curIndex = int.Parse(curBorder.Name.Substring(curBorder.Name.Length - 1, 1));
                Image image = this.canvasRoot.FindName("img" + curIndex) as Image;
                // Here left_index is the destination slot, one below the current one, so slots 1
                // to 6 map to 0 to 5 and the arrays are read in reverse.
                int left_index = ((curIndex + 10 - _curActiveIndex) % _totalImgs)-1;
                double left = Canvas.GetLeft(curBorder);
                double top = Canvas.GetTop(curBorder);

                // The slot 4 item at 453 moves 0.25 * 188 = 47 left per tick, reaching 265 after
                // four ticks.
                Canvas.SetLeft(curBorder, left - _stepRate * _spaces[left_index]);
                Canvas.SetTop(curBorder, top + _stepRate * (_canvasTop[left_index] - _canvasTop[left_index + 1]));

                curBorder.Height = curBorder.Height + _stepRate * (_standardImgHeight[left_index] - _standardImgHeight[left_index + 1]);
                curBorder.Width = 1.40880503144654 * curBorder.Height;
                image.Height = curBorder.Height - 18;
                image.Width = curBorder.Width - 18;

                int range = (left_index - 3);
                int absrange = Math.Abs(range);
                Canvas.SetZIndex(curBorder, 10 - absrange);
                if (image.Height > 260)
                {
                    Canvas.SetZIndex(curBorder, 11);
                }


                Border refBorder = this.canvasRoot.FindName("refItem" + curIndex) as Border;
                refBorder.Width = curBorder.Width;
                refBorder.Height = curBorder.Height;
                Canvas.SetTop(refBorder, Canvas.GetTop(curBorder) + 2 * curBorder.Height);
                Canvas.SetLeft(refBorder, Canvas.GetLeft(curBorder));
                Canvas.SetZIndex(refBorder, Canvas.GetZIndex(curBorder));
            }
            //adjust canvasRoot
            Border topBorder = this.canvasRoot.FindName("item" + ((_curActiveIndex + 1) % _totalImgs)) as Border;
            // The item one index higher began in slot 4 and is now centred, so the active index
            // rises by one.
            if (topBorder.Height > 315) {
                disableActiveState(_curActiveIndex);
                _curActiveIndex = (_curActiveIndex + 1) % _totalImgs;
                enableActiveState(_curActiveIndex);
                // Item _curActiveIndex + 3 is the one hidden from slot 0; it returns at slot 6.
                Border reenteringBorder = this.canvasRoot.FindName("item" + ((_curActiveIndex + 3) % _totalImgs)) as Border;
                reenteringBorder.Visibility = Visibility.Visible;
                Canvas.SetZIndex(reenteringBorder, 0);
                Canvas.SetLeft(reenteringBorder, _canvasLeft[6]);
                Canvas.SetTop(reenteringBorder, _canvasTop[6]);
                reenteringBorder.Height = _standardImgHeight[6] + 18;
                reenteringBorder.Width = reenteringBorder.Height * 43 / 30;

                Border refReenteringBorder = this.canvasRoot.FindName("refItem" + ((_curActiveIndex + 3) % _totalImgs)) as Border;
                refReenteringBorder.Visibility = Visibility.Visible;
                refReenteringBorder.Width = reenteringBorder.Width;
                refReenteringBorder.Height = reenteringBorder.Height;
                Canvas.SetTop(refReenteringBorder, Canvas.GetTop(reenteringBorder) + 2 * reenteringBorder.Height);
                Canvas.SetLeft(refReenteringBorder, Canvas.GetLeft(reenteringBorder));
                Canvas.SetZIndex(refReenteringBorder, Canvas.GetZIndex(reenteringBorder));
            }

        }

        /// <summary>
        /// Gives the tab dark colours and shows its title.
        /// </summary>
        private void enableActiveState(int index) {
            Border headBorder = (Border)this.canvasRoot.FindName("headBorder" + index);
            Color color = Color.FromArgb(255, 113, 113, 113);
            headBorder.Background = new SolidColorBrush(color);
            TextBlock headTextBlock = (TextBlock)this.canvasRoot.FindName("headTextBlock" + index);
            Color color2 = Color.FromArgb(255, 55, 55, 55);
            headTextBlock.Foreground = new SolidColorBrush(color2);

            updateShowTitleTextBlock(index);
        }

        /// <summary>
        /// Greys the tab but still writes its title, so callers enable the new centre afterwards
        /// for the title to match.
        /// </summary>
        private void disableActiveState(int index)
        {
            Border headBorder = (Border)this.canvasRoot.FindName("headBorder" + index);
            Color color = Color.FromArgb(255, 221, 221, 221);
            headBorder.Background = new SolidColorBrush(color);
            TextBlock headTextBlock = (TextBlock)this.canvasRoot.FindName("headTextBlock" + index);
            Color color2 = Color.FromArgb(255, 158, 158, 158);
            headTextBlock.Foreground = new SolidColorBrush(color2);
            updateShowTitleTextBlock(index);
        }

        /// <summary>
        /// index must be 0 to 6 to fall inside _titleShowList.
        /// </summary>
        private void updateShowTitleTextBlock(int index) {
            this.showTitleTextBlock.Text = _titleShowList[index];
            this.refShowTitleTextBlock.Text = _titleShowList[index];
        }

        /// <summary>
        /// A side image queues its index and starts ticking; the centred image navigates only when
        /// it is item 3.
        /// </summary>
        private void Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Image curImage = sender as Image;
            // Reads the one character after "img", so image names must be img plus one digit.
            int index = int.Parse(curImage.Name.Substring(3,1));
            if (index == _curActiveIndex) {
                if (index == 3)
                    HtmlPage.Window.Navigate(new Uri("../Platform/HomePage.aspx", UriKind.Relative));
            } else {
                _selectedIndexQueue.Enqueue(index);
                StoryboardImageMove.Begin();
            }
        }
    }
}
