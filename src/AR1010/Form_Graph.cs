using System.Drawing;
using System.Windows.Forms;

namespace AR1010
{
    /// <summary>
    /// 波形表示
    /// </summary>
    public partial class Form_Graph : Form
    {
        public Form_Graph()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 波形の描画
        /// </summary>
        /// <param name="GraphPower">Per channel, 2048 samples in percent of the display scale</param>
        public void DrawGraph(double[,] GraphPower)
        {
            // A new bitmap at the picture box's current size is drawn on every call, as in
            // BarGraph.ReDraw.
            Bitmap bitmap = new Bitmap(pictureBox1.Width, pictureBox1.Height);
            Graphics graphics = Graphics.FromImage(bitmap);
            Pen pen = new Pen(Color.Gray, 1.0f);
            Pen[] GraphPens = new Pen[] { new Pen(Color.Blue, 1.0f), new Pen(Color.Red, 1.0f) };
            int Right = bitmap.Width - 1;
            int Bottom = bitmap.Height - 1;

            //ゲージを描く
            graphics.DrawRectangle(pen, 0, 0, Right, Bottom);
            for (int i = 1; i < 4; i++)
            {
                graphics.DrawLine(pen, Right * i / 4, 0, Right * i / 4, Bottom);
                graphics.DrawLine(pen, 0, Bottom * i / 4, Right, Bottom * i / 4);
            }

            //波形を描く
            int Length = GraphPower.GetLength(1);
            for (int ch = 0; ch < GraphPower.GetLength(0); ch++)
            {
                Point[] points = new Point[Length];
                for (int j = 0; j < Length; j++)
                {
                    // 0 % is the bottom row and 100 % the top; values past either end are held
                    // at the edge.
                    double percent = GraphPower[ch, j];
                    if (percent < 0.0)
                    {
                        percent = 0.0;
                    }
                    if (percent > 100.0)
                    {
                        percent = 100.0;
                    }
                    points[j] = new Point(Right * j / (Length - 1), (int)(Bottom * (100.0 - percent) / 100.0));
                }
                graphics.DrawLines(GraphPens[ch], points);
            }

            graphics.Dispose();
            pen.Dispose();
            GraphPens[0].Dispose();
            GraphPens[1].Dispose();

            SuspendLayout();
            Image oldImage = pictureBox1.Image;
            pictureBox1.Image = bitmap;
            oldImage?.Dispose();
            ResumeLayout();
        }
    }
}
