// Stand-in for the HALCON display control, QT.VisionWindow.
using HalconDotNet;
using System.Windows.Forms;

namespace QT.VisionWindow
{
    public class HWindow_Final : Control
    {
        public void HobjectToHimage(HImage image) => BackgroundImage = image.Bitmap;
    }
}
