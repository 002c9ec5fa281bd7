// Stand-in for the HALCON image library, HalconDotNet.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace HalconDotNet
{
    [Serializable]
    public class HImage
    {
        public Bitmap Bitmap;

        public HImage(string fileName) => Bitmap = new Bitmap(fileName);
    }

    [Serializable]
    public class HRegion
    {
        Rectangle rectangle;

        public HRegion() { }

        public HRegion(double row1, double column1, double row2, double column2) => rectangle = Rectangle.FromLTRB((int)column1, (int)row1, (int)column2 + 1, (int)row2 + 1);

        public double Intensity(HImage image, out double deviation)
        {
            var inside = Rectangle.Intersect(rectangle, new Rectangle(Point.Empty, image.Bitmap.Size));
            var grays = new List<double>();
            for (int row = inside.Top; row < inside.Bottom; row++)
                for (int column = inside.Left; column < inside.Right; column++)
                    grays.Add(image.Bitmap.GetPixel(column, row).R);
            double mean = grays.DefaultIfEmpty().Average();
            deviation = Math.Sqrt(grays.DefaultIfEmpty().Average(gray => (gray - mean) * (gray - mean)));
            return mean;
        }
    }
}
