// Stand-in for the host vision platform, Kintai.VisionCore.Core.
using HalconDotNet;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Kintai.VisionCore.Core
{
    public enum DataType { BOOL, HImage, HRegion }

    [Serializable]
    public class ModuleParam
    {
        public bool IsUse = true;
    }

    [Serializable]
    public abstract class ToolBase
    {
        public ModuleParam ModuleParam = new ModuleParam();

        public abstract bool ExeModule();

        public Cthread GetJoeName() => Cthread.jobs.Find(job => job.tools.Contains(this)) ?? Cthread.FindJobByName(UI_Tool.M_instance.jobView.SelectedNode.Text);

        public void AddOutPutParam(string name, string type, object value) => GetJoeName().outputs[name] = value;
    }

    public class Cthread
    {
        public static List<Cthread> jobs = new List<Cthread>();
        public string jobName;
        public List<ToolBase> tools = new List<ToolBase>();
        public Dictionary<string, object> outputs = new Dictionary<string, object>();

        public Cthread(string name)
        {
            jobName = name;
            jobs.Add(this);
        }

        public static Cthread FindJobByName(string name) => jobs.Find(job => job.jobName == name);

        public object GeOutPutParamByName(string name, DataType type) => outputs.ContainsKey(name) ? outputs[name] : null;

        public string GetoneImage() => outputs.FirstOrDefault(output => output.Value is HImage).Key ?? "";
    }

    public static class Log
    {
        public static void SaveError(Exception ex) => Console.Error.WriteLine(ex);
    }

    public class UI_Tool
    {
        public static UI_Tool M_instance = new UI_Tool();
        public TreeView jobView = new TreeView();
    }

    public class UI_Out
    {
        public static UI_Out M_instance = new UI_Out();

        public void Output(string text, Color color) => Console.WriteLine(text);
    }

    public class LinkControls : TextBox
    {
        public DataType DataType;
    }

    public class CTextBox : TextBox
    {
        public string TextStr { get => Text; set => Text = value; }
    }
}
