/*
 * Drives the intensity tool through its shared panel: each test gets a fresh job with a 5×1 image
 * and a region, a new tool and captured console output, then types output names into the link
 * boxes and runs the tool. Run also requires the job's status output to match the return value.
 */
using HalconDotNet;
using Kintai.VisionCore.Core;
using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;
using ZenviNo;

public class IntensityTests
{
    UI_Intensity panel = UI_Intensity.Instance;
    StringWriter output = new StringWriter();
    Cthread job = new Cthread(Guid.NewGuid().ToString());
    Intensity tool;

    // Red, the first channel, is the column squared; the region is columns 1 to 3.
    public IntensityTests()
    {
        var bitmap = new Bitmap(5, 1);
        for (int column = 0; column < 5; column++)
            bitmap.SetPixel(column, 0, Color.FromArgb(column * column, 0, 0));
        var file = Path.GetTempFileName();
        bitmap.Save(file);
        job.outputs["图像"] = new HImage(file);
        job.outputs["区域"] = new HRegion(0, 1, 0, 3);
        UI_Tool.M_instance.jobView.SelectedNode = UI_Tool.M_instance.jobView.Nodes.Add(job.jobName);
        Console.SetOut(output);
        // The tool is made before it joins the job, so while it is being constructed it can find
        // the job only through the node selected above.
        job.tools.Add(tool = new Intensity());
    }

    void Run(bool result)
    {
        Assert.Equal(result, tool.ExeModule());
        Assert.Equal(result, job.outputs["模块运行状态"]);
    }

    [Fact]
    public void AddingToolLinksTheJobsImage()
    {
        Assert.Equal("图像", panel.linkControls1.Text);
        Assert.Empty(output.ToString());
        UI_Tool.M_instance.jobView.SelectedNode = null;
        var error = new StringWriter();
        Console.SetError(error);
        new Intensity();
        Assert.NotEmpty(error.ToString());
    }

    [Fact]
    public void LinkingShowsTheImage()
    {
        panel.Show();
        panel.linkControls2.Text = "区域";
        panel.Hide();
        Assert.NotNull(panel.hWindow_Final1.BackgroundImage);
        Run(true);
    }

    [Fact]
    public void RunningMeasuresOrSaysWhatIsMissing()
    {
        Run(false);
        panel.linkControls2.Text = "区域";
        Run(true);
        // The region's reds are 1, 4 and 9, so the mean is 14/3 = 4.66667, shown second; the
        // squared gaps sum to 32.667, over 3 that is 10.889, and its root 3.29983 is shown first.
        Assert.Equal("3.29983", panel.cTextBox1.TextStr);
        Assert.Equal("4.66667", panel.cTextBox2.TextStr);
        panel.linkControls1.Text = "区域";
        Run(false);
        // The expected log is the missing region, two fetch failures, then the missing image once
        // the image link names the region.
        Assert.Matches("^未输入区域\\s+(获取数据失败\\s+){2}未输入图像\\s+$", output.ToString());
        tool.ModuleParam.IsUse = false;
        // A disabled tool reports success even with the bad image link.
        Run(true);
    }

    [Fact]
    public void ReloadedToolRunsAgain()
    {
        panel.linkControls2.Text = "区域";
        var stream = new MemoryStream();
        new BinaryFormatter().Serialize(stream, tool);
        stream.Position = 0;
        job.tools[0] = tool = (Intensity)new BinaryFormatter().Deserialize(stream);
        Run(true);
    }
}
