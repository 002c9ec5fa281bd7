/*
 * Measures the gray-value mean and deviation of an image inside a region, both taken from other
 * tools' outputs in the same job. The constructor binds itself to the shared UI_Intensity form,
 * sets the default image link and calls GetData. GetData resolves both links into the Image and
 * inputRegion fields. ExeModule refreshes them through GetData, runs the measurement, shows the
 * results on the form and publishes the run status.
 */
using Kintai.VisionCore.Core;
using HalconDotNet;
using QT.VisionWindow;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZenviNo
{
    [Serializable]
    [System.ComponentModel.Category("检测识别")]
    [System.ComponentModel.DisplayName("亮度检测")]
    public class Intensity : ToolBase
    {
        /// <summary>
        /// Not serialized; GetData looks the job up again whenever this is null.
        /// </summary>
        [NonSerialized]
        Cthread job;
        [NonSerialized]
        HImage Image = null;
        private double m_intensityMean = 0.0;
        private double m_intensityresult = 0.0;
        internal string Linkstring1 = string.Empty;
        internal string Linkstring2 = string.Empty;
        private object sender1 = new object();
        private object sender2 = new object();
        [NonSerialized] HRegion inputRegion = new HRegion();

        /// <summary>
        /// 构造函数
        /// </summary>
        public Intensity()
        {
            try
            {
                UI_Intensity.Instance.tool = this;
                // The image link defaults to what the job selected in the tree view returns from
                // GetoneImage, while the region link starts empty.
                Linkstring1 = Cthread.FindJobByName(UI_Tool.M_instance.jobView.SelectedNode.Text).GetoneImage();
                UI_Intensity.Instance.linkControls1.Text = Linkstring1;
                UI_Intensity.Instance.linkControls2.Text = Linkstring2;
                GetData();
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
            }
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        internal void GetData()
        {
            try
            {
                //获取当前子程序实例
                if (job == null)
                {
                    job = this.GetJoeName();
                }
                if (Linkstring1 != null)
                {
                    // Clearing before the lookup means a failed lookup or cast leaves Image null,
                    // which ExeModule then reports as missing input.
                    Image = null;
                    sender1 = job.GeOutPutParamByName(Linkstring1, UI_Intensity.Instance.linkControls1.DataType);
                    Image = (HImage)sender1;
                }
                if (Linkstring2 != null)
                {
                    inputRegion = null;
                    sender2 = job.GeOutPutParamByName(Linkstring2, UI_Intensity.Instance.linkControls2.DataType);
                    inputRegion = (HRegion)sender2;
                }
                if (Image != null)
                {
                    if (UI_Intensity.Instance.Visible)
                    {
                        // The image is displayed only when the form is visible and this tool's job
                        // is the one selected in the tree.
                        if (job.jobName == Cthread.FindJobByName(UI_Tool.M_instance.jobView.SelectedNode.Text).jobName)
                        {
                            UI_Intensity.Instance.hWindow_Final1.HobjectToHimage(Image);
                        }
                    }
                }
            }
            catch
            {
                // Any failure is reported in the output panel and swallowed, so the fields keep
                // whatever was set before the error.
                UI_Out.M_instance.Output("获取数据失败", Color.Red);
            }
        }

        public override bool ExeModule()
        {

            try
            {
                // When the module is disabled nothing is measured, yet the run status is still
                // published as true.
                if (ModuleParam.IsUse)
                {
                    GetData();
                    if (inputRegion == null)
                    {
                        UI_Out.M_instance.Output("未输入区域", Color.Red);
                        AddOutPutParam("模块运行状态", DataType.BOOL.ToString(), false);
                        return false;
                    }
                    if (Image == null)
                    {
                        UI_Out.M_instance.Output("未输入图像", Color.Red);
                        AddOutPutParam("模块运行状态", DataType.BOOL.ToString(), false);
                        return false;
                    }
                    // The region's Intensity call returns the mean and passes the deviation out;
                    // for example, a mean of 127.123456 is shown as "127.12346".
                    m_intensityMean = inputRegion.Intensity(Image, out m_intensityresult);
                    UI_Intensity.Instance.cTextBox1.TextStr = Math.Round(m_intensityresult, 5).ToString();
                    UI_Intensity.Instance.cTextBox2.TextStr = Math.Round(m_intensityMean, 5).ToString();
                }
                AddOutPutParam("模块运行状态", DataType.BOOL.ToString(), true);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from lookup, measurement or display ends the run with a false
                // status.
                AddOutPutParam("模块运行状态", DataType.BOOL.ToString(), false);
                Log.SaveError(ex);
                return false;
            }

        }
    }
}
