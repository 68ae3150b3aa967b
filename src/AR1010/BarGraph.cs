/*
 * Draws a horizontal bar meter into a new bitmap and swaps it into the embedded picture box.
 * Callers set the public fields, such as Value, FullScale and Peak, and then call ReDraw. Changing
 * a field repaints nothing by itself. The bar fills Value/FullScale of the width, tick lines mark
 * the quarters, and an optional three-pixel marker shows Peak.
 */
using System.Drawing;
using System.Windows.Forms;

namespace AR1010
{
    /// <summary>
    /// POWERメーター
    /// </summary>
    public partial class BarGraph : UserControl
    {
        /// <summary>
        /// フルスケール
        /// </summary>
        public double FullScale = 100.0;
        /// <summary>
        /// バーグラフの値
        /// </summary>
        public double Value;
        /// <summary>
        /// バーグラフの色
        /// </summary>
        public Color GraphColor = Color.Blue;
        /// <summary>
        /// ピークを表示する
        /// </summary>
        public bool Peak_Visible;
        /// <summary>
        /// ピーク
        /// </summary>
        public double Peak;
        /// <summary>
        /// ピークの色
        /// </summary>
        public Color PeakColor = Color.Red;
        /// <summary>
        /// ゲージ補助線の色
        /// </summary>
        public Color TickColor = Color.Gray;

        public BarGraph()
        {
            InitializeComponent();
            // Paints an empty meter at the designer size, so the picture box has an image before
            // any value is set.
            ReDraw();
        }

        /// <summary>
        /// バーグラフの描画
        /// </summary>
        public void ReDraw()
        {
            Bitmap bitmap = new Bitmap(Width, Height);
            Graphics graphics = Graphics.FromImage(bitmap);
            Brush brush = new SolidBrush(GraphColor);
            Pen pen = new Pen(TickColor,1.0f);

            //バーグラフを描く
            int Thermo_W = (int)(bitmap.Width * Value / FullScale);
            // Overrange fills the whole width: with width 200, Value 150 and FullScale 100, the
            // computed 300 is cut to 200.
            if(Thermo_W > bitmap.Width)
            {
                Thermo_W = bitmap.Width;
            }
            // The bar leaves a 2-pixel margin above and below, inside the frame.
            graphics.FillRectangle(brush, 0, 2, Thermo_W, bitmap.Height - 4);

            //ゲージを描く
            graphics.DrawRectangle(pen, 0, 0, bitmap.Width - 1, bitmap.Height - 1);

            // With width 200 the tick lines fall at x = 50, 100 and 150.
            int range4 = bitmap.Width / 4;
            int range2 = bitmap.Width / 2;
            int range34 = range4 + range2;
            graphics.DrawLine(pen, range4, 0, range4, bitmap.Height);
            graphics.DrawLine(pen, range2, 0, range2, bitmap.Height);
            graphics.DrawLine(pen, range34, 0, range34, bitmap.Height);

            //ピークを描く
            if(Peak_Visible && (Peak > 0.0))
            {
                Brush peakBrush = new SolidBrush(PeakColor);
                int Peak_W = (int)(bitmap.Width * Peak / FullScale);
                // The marker is clamped to width minus 3, so the 3-pixel marker stays inside the
                // bitmap at or above full scale.
                if(Peak_W > (bitmap.Width - 3))
                {
                    Peak_W = bitmap.Width - 3;
                }
                graphics.FillRectangle(peakBrush, Peak_W, 2, 3, bitmap.Height - 4);
                peakBrush.Dispose();
            }

            graphics.Dispose();
            brush.Dispose();
            pen.Dispose();

            SuspendLayout();
            // The old image is disposed only after the new one is assigned, so the picture box
            // never holds a disposed bitmap.
            Image oldImage = pictureBox1.Image;
            pictureBox1.Image = bitmap;
            oldImage?.Dispose();
            ResumeLayout();
        }
    }
}
