/*
 * A single shared window for the intensity tool: two link boxes name the job outputs to use as
 * image and region, two text boxes show results, and a display control fills the rest. Editing
 * either link box stores the new name on whatever Intensity is held in tool at that moment and
 * makes it fetch its data at once, so tool must be set before any link text changes.
 */
using Kintai.VisionCore.Core;
using QT.VisionWindow;
using System.Windows.Forms;

namespace ZenviNo
{
    public class UI_Intensity : Form
    {
        /// <summary>
        /// Created once, on first use of the class; every caller and every test shares this panel
        /// and the text left in its boxes.
        /// </summary>
        public static UI_Intensity Instance = new UI_Intensity();
        public LinkControls linkControls1 = new LinkControls { DataType = DataType.HImage, Dock = DockStyle.Top };
        public LinkControls linkControls2 = new LinkControls { DataType = DataType.HRegion, Dock = DockStyle.Top };
        public CTextBox cTextBox1 = new CTextBox { Dock = DockStyle.Top };
        public CTextBox cTextBox2 = new CTextBox { Dock = DockStyle.Top };
        public HWindow_Final hWindow_Final1 = new HWindow_Final { Dock = DockStyle.Fill };
        internal Intensity tool;

        UI_Intensity()
        {
            Text = "亮度检测";
            // The last added docks first: the link boxes on top, the window below.
            Controls.AddRange(new Control[] { hWindow_Final1, cTextBox2, cTextBox1, linkControls2, linkControls1 });
            linkControls1.TextChanged += (s, e) => { tool.Linkstring1 = linkControls1.Text; tool.GetData(); };
            linkControls2.TextChanged += (s, e) => { tool.Linkstring2 = linkControls2.Text; tool.GetData(); };
        }
    }
}
