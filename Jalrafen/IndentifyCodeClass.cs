/*
 * Generates random verification-code text and renders given text into an Image as a noisy picture.
 * CreateIndentifyCode returns letters and digits with no character repeated back to back.
 * CreatImage draws six randomly coloured polylines beneath the characters, tilts each character
 * with a random projection, and captures the result in a WriteableBitmap.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Jalrafen
{
    public class IndentifyCodeClass
    {
        /// <summary>
        /// Seeded from the current millisecond and used by CreatImage for every random colour,
        /// point, font size and angle.
        /// </summary>
        Random rndNum;
        public IndentifyCodeClass()
        {
            rndNum = new Random(DateTime.Now.Millisecond);
        }

        /// <summary>
        /// Picks count characters from the 62 in strSource. Each pass after the first uses a new
        /// Random seeded from the index, the previous pick and the clock ticks. If a pick equals
        /// the previous one, the whole code is restarted by recursion, so no two neighbouring
        /// characters match.
        /// </summary>
        public string CreateIndentifyCode(int count)
        {
            string strSource = "0,1,2,3,4,5,6,7,8,9,a,b,c,d,e,f,g,h,i,j,k,l,m,n,o,p,q,r,s,t,u,v,w,x,y,z,A,B,C,D,E,F,G,H,I,J,K,L,M,N,O,P,Q,R,S,T,U,V,W,X,Y,Z";
            string[] cs = strSource.Split(',');
            string result = "";
            int lstrindex = -1;
            Random rindex = new Random();
            for (int i = 0; i < count; i++)
            {
                if (lstrindex != -1)
                {
                    rindex = new Random(i * lstrindex * (int)DateTime.Now.Ticks);
                }
                int strindex = rindex.Next(cs.Length);
                if (lstrindex == strindex)
                {
                    return CreateIndentifyCode(count);
                }
                lstrindex = strindex;
                result += cs[strindex];
            }
            return result;
        }
        /// <summary>
        /// //生成验证码图像
        /// </summary>
        /// <param name="Text">验证码的字符</param>
        /// <param name="imgsource">填充验证码图像的image控件</param>
        public void CreatImage(string Text, Image imgsource,int iw,int ih)
        {
           
            Grid gdMain = new Grid();
            Canvas gdline = new Canvas();
              for (int i = 0; i < 6; i++)
            {
                Polyline line = new Polyline();


                // The bound is drawn again on every pass, so the number of points per line varies.
                for (int j = 0; j < rndNum.Next(3, 6); j++)
                {
                    line.Points.Add(new Point(rndNum.NextDouble() * iw, rndNum.NextDouble() * ih));  // Random 类


                }


                byte[] bit = new byte[3];
                rndNum.NextBytes(bit);
                SolidColorBrush backBrush = new SolidColorBrush(Color.FromArgb(255, bit[0], bit[1], bit[2]));
                line.Stroke = backBrush;
                line.StrokeThickness = 0.5;
                gdline.Children.Add(line);
            }
            Canvas gdtxt = new Canvas();
            int dw = 0;
            //每个字母的宽度
            int ys = 6;
            // Slot width per character uses integer division: with iw 100 and four characters,
            // (100 - 6) / 4 = 23, so the characters start at 3, 26, 49 and 72. Text must be
            // non-empty because its length is the divisor.
            double p = ((iw - ys) / (Text.Length));
            int fh = ih;
            //生成字符图像
            foreach (char c in Text)
            {
                byte[] bit = new byte[3];
                rndNum.NextBytes(bit);
                SolidColorBrush backBrush = new SolidColorBrush(Color.FromArgb(255, bit[0], bit[1], bit[2]));
                TextBlock txt = new TextBlock();
                txt.TextAlignment = TextAlignment.Left;
                // The font size falls between ih - 3 and ih - 1.
                txt.FontSize = rndNum.Next(fh - 3, fh);
                txt.Foreground = backBrush;
                txt.Text = c.ToString();


                txt.Projection = new PlaneProjection
                {
                    // 绕 x 轴的转角 
                    RotationX = rndNum.Next(-30, 30),
                    // 绕 y 轴的转角 
                    RotationY = rndNum.Next(-30, 30),
                    // 绕 z 轴的转角 
                    RotationZ = rndNum.Next(-10, 10)
                };
                gdtxt.Children.Add(txt);
                Canvas.SetLeft(txt, (ys / 2) + dw * p);
                Canvas.SetTop(txt, 0);
                dw++;
            }
            gdMain.Children.Add(gdline);
            gdMain.Children.Add(gdtxt);
            // The grid is not in the visual tree, so it is measured and arranged at iw by ih
            // before being rendered into the bitmap.
            gdMain.Measure(new Size(iw, ih));
            gdMain.Arrange(new Rect(0, 0, iw, ih));
            WriteableBitmap bttu = new WriteableBitmap(gdMain, new TransformGroup());
            bttu.Render(gdMain, new TransformGroup());
            imgsource.Source = bttu;
        }


    }
}
