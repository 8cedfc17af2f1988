/*
 * Lays out eight images on a horizontal circle seen in perspective and animates the carousel so
 * that a chosen image swings to the front. Each image's position is an angle in _curAngle, and
 * setImageSizeLoc turns each angle into a size, a left offset and a stacking order. Hovering a
 * numbered TextBlock sets the signed angle to travel, splits it into frames and starts
 * StoryboardImageMove, whose Completed handler applies one frame and restarts it until the whole
 * angle is covered.
 */
using System; 
using System.Threading;
using System.Windows; 
using System.Windows.Browser; 
using System.Windows.Controls; 
using System.Windows.Input; 
using System.Windows.Media.Animation; 

namespace SilverlightRotator
{ 
    /// <summary>
    /// 实现图像水平滚动
    /// </summary>
    public partial class RotateTest : UserControl 
    { 
        // 使用数组保存8张图片的角度 
        double[] _curAngle;
        // 图像个数 
        private const int _totalImgs = 8;
        // 默认图像宽度 
        private const double _defaultWidth = 320; 
        private const double _defaultHeight = 240;

        /// <summary>
        /// The scale in setImageSizeLoc runs from (_z0 - _r)/(_z0 + _r) at the back to 1 at the
        /// front, which is 1/3 to 1 with these values.
        /// </summary>
        private const double _z0 = 400;   // 相机与水平面的距离（应大于0） 
        private double _zeroX = 400;   // 圆心的X坐标 
        private double _zeroY = 200;   // 圆心的Y坐标 
        private const double _r = 200;   // 圆的半径 

        private int _mSecPerMove = 300;    // 每次移动花费的时间 
        private int _framesPerMove = 6;    // 每次移动产生的帧数 

        private double _angleToMove = 0;    // 总共要移动的角度 
        private double _anglePerFrame = 0;    // 每帧要移动的角度 
        private double _angleMoved = 0;    // 已移动的角度 
        private double _angleMovedABS = 0;  // 已移动的绝对值角度 
        // 当前在选择位置的索引，默认是0 
        private int _activeIndex = 0;

        public RotateTest() 
        { 
            InitializeComponent();

            _curAngle = new double[_totalImgs]; 
            _zeroX = canvasRoot.Width / 2; 
            _zeroY = canvasRoot.Height / 2;

            init(); 
            setImageSizeLoc(); 
            // The storyboard serves only as a timer, and each run lasts 300 / 6 = 50 ms, one
            // animation frame.
            StoryboardImageMove.Duration = new Duration(new TimeSpan(0, 0, 0, 0, _mSecPerMove / _framesPerMove)); 
        }

        private Image getImage(int i) 
        { 
            Image img = this.canvasRoot.FindName("img" + i.ToString()) as Image; 
            return img; 
        }

        private int getTextBlockIndex(TextBlock txt) 
        { 
            try 
            { 
                // Takes the last character of the control name as the digit, so a name ending in 3
                // gives 3; a name without a trailing digit gives -1.
                return int.Parse(txt.Name.Substring(txt.Name.Length - 1, 1)); 
            } 
            catch (Exception ) 
            { 
                return -1; 
            } 
        }

        private void rotateAngle(int imgIndex, double angle) 
        { 
            // The remainder keeps angles within (-360, 360), and sin and cos treat both signed
            // forms the same.
            double curAngle = (_curAngle[imgIndex] + angle) % 360; 
            _curAngle[imgIndex] = curAngle; 
        }

        private int getRotateAngle(int dstIndex) 
        { 
            int indexAngle = -360 / _totalImgs;

            // 计算目标位置与当前位置的索引差距数 
            int indexGap = ((dstIndex - _activeIndex) + _totalImgs) % _totalImgs;

            // Picks the shorter way round: going from index 0 to 6, the gap 6 becomes -2, giving
            // +90 degrees instead of -270, while a gap of exactly 4 stays and gives -180.
            if (indexGap > _totalImgs / 2) indexGap -= _totalImgs;

            return indexGap * indexAngle; 
        }

        private void setImageSizeLoc() 
        {

            for (int i = 0; i < _totalImgs; i++) 
            { 
                Image img = getImage(i);

                // 计算角度所对应的坐标 
                double angle = _curAngle[i] / 180 * Math.PI; 
                // Angle -90 gives y1 = -200, so scale is 600/600 = 1 and z-index 600 (front, full
                // size), while angle 90 gives scale 1/3 and z-index 200.
                double x1 = Math.Cos(angle) * _r; 
                double y1 = Math.Sin(angle) * _r;

                // 根据与X-Y平面的距离计算比例 
                double scale = (_z0 - y1) / (_r + _z0);

                // 以可比在例调整图片大小 
                img.Width = _defaultWidth * scale; 
                img.Height = _defaultHeight * scale;

                // 根据图片的实际映射坐标的Z坐标调整图片的Z值（可以通过来设置，不过这样更方便）， 
                Canvas.SetZIndex(img, (int)(_r * 2 - y1));

                // 根据可映射的X, Z坐标决定图的位置 
                double x = x1 + _zeroX - img.Width / 2; 
                // Every image is centred vertically on _zeroY, and only its horizontal offset
                // follows the circle.
                Canvas.SetTop(img, _zeroY - img.Height / 2); 
                Canvas.SetLeft(img, x); 
            } 
        }

        /// <summary>
        /// Blocks the calling thread for about one second in five 200 ms pauses, each applying a
        /// fifth of the angle, and then updates _activeIndex.
        /// </summary>
        private void rotateTo(int index) 
        { 
            double angle = getRotateAngle(index);

            // 将整个旋转沿时间分为5段来执行 
            int splitNum = 5; 
            double angleOfSplit; 
            for (int i = 0; i < splitNum; i++) 
            { 
                angleOfSplit = angle / splitNum; 
                Thread.Sleep(1000 / splitNum); 
                rotateAngle(angleOfSplit); 
            }

            // 更新当前位置索引值 
            _activeIndex = index; 
        }

        // 所有图像旋转指定角度 
        private void rotateAngle(double angle) 
        { 
            for (int i = 0; i < _totalImgs; i++) 
            { 
                rotateAngle(i, angle); 
            }

            // 更新图像大小和位置 
            setImageSizeLoc(); 
        }

        private void init() 
        { 
            // Integer math gives 0, 45, ... 315, less 90, so image 0 starts at -90, the front
            // position.
            for (int i = 0; i < _totalImgs; i++) 
            { 
                // 初始角度均匀分布，偏移-90度使第0张图像位于最前方 
                _curAngle[i] = ((i * 360 / _totalImgs) - 90) % 360; 
            } 
        }

        // 鼠标放在不同的数字上面图像旋转到不同位置 
        private void TextBlock_MouseEnter(object sender, MouseEventArgs e) 
        { 
            TextBlock txt = (TextBlock)sender; 
            int dstIndex = getTextBlockIndex(txt);

            // _angleToMove为上次更改的位置，为避免转跳，新位置与原来的位置相接 
            _angleToMove = getRotateAngle(dstIndex) + _angleToMove - _angleMoved; 
            _anglePerFrame = _angleToMove / _framesPerMove;

            // 清空变更值 
            _angleMoved = 0; 
            _angleMovedABS = 0;

            // 更新当前位置索引 
            _activeIndex = dstIndex;

            StoryboardImageMove.Begin(); 
        }

        private void TextBlock_MouseLeave(object sender, MouseEventArgs e) 
        { 
        }           

        // 实现动画 
        private void StoryboardImageMove_Completed(object sender, EventArgs e) 
        { 
            // For 90 degrees in 15-degree frames, five frames reach 75; the test 75 + 15 < 90 then
            // fails, so the next branch applies the exact remaining 15, and the following run
            // matches neither branch and stops.
            if ((_angleMovedABS + Math.Abs(_anglePerFrame)) < Math.Abs(_angleToMove)) 
            { 
                rotateAngle(_anglePerFrame); 
                _angleMoved += _anglePerFrame;

                _angleMovedABS += Math.Abs(_anglePerFrame);

                StoryboardImageMove.Begin(); 
            } 
            else if (_angleMovedABS < Math.Abs(_angleToMove)) 
            { 
                rotateAngle(_angleToMove - _angleMoved); 
                _angleMoved = _angleToMove; 
                _angleMovedABS = Math.Abs(_angleToMove); 
                StoryboardImageMove.Begin(); 
            } 
            else 
            { 
                //do nothing 
            } 
        }

        // 点击图像打开超链接 
        private void Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e) 
        { 
            // Any image click sends the host browser window to the same fixed address.
            HtmlPage.Window.Navigate(new Uri("http://www.sina.com.cn")); 
        } 
     } 
} 
