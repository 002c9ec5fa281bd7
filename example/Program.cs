// Does the host platform's part: makes Job1, adds the tool, runs it, shows its panel.
using HalconDotNet;
using Kintai.VisionCore.Core;
using System;
using System.Windows.Forms;
using ZenviNo;

static class Program
{
    static void Main(string[] args)
    {
        var job = new Cthread("Job1");
        job.outputs["图像"] = new HImage(args[0]);
        if (args.Length == 5) job.outputs["区域"] = new HRegion(double.Parse(args[1]), double.Parse(args[2]), double.Parse(args[3]), double.Parse(args[4]));
        // Selected before the tool is made, since a tool not yet in any job can find its job only
        // by the selected node's name.
        UI_Tool.M_instance.jobView.SelectedNode = UI_Tool.M_instance.jobView.Nodes.Add("Job1");
        var tool = new Intensity();
        job.tools.Add(tool);
        var panel = UI_Intensity.Instance;
        if (args.Length == 5) panel.linkControls2.Text = "区域";
        tool.ExeModule();
        // Prints the run status, then the two result boxes; with the test's data the first box
        // holds the deviation and the second the mean.
        Console.WriteLine("{0} {1} {2}", job.outputs["模块运行状态"], panel.cTextBox1.Text, panel.cTextBox2.Text);
        Application.Run(panel);
    }
}
