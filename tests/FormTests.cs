using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CustomerSupport.Tests
{
    /// <summary>
    /// The jobs through Form1 as the program opens it: buttons clicked, the status label read.
    /// Run with stubs/ on PATH; the shipped settings find the stand-in platform from the repo root.
    /// </summary>
    public class FormTests : IDisposable
    {
        private const string Logs = "stubs/platform/Logs/";
        private readonly Form1 form = new Form1();

        public FormTests()
        {
            // The runner starts in the test assembly's folder; the settings are relative to the repo root.
            Environment.CurrentDirectory = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        private T Get<T>(string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void StartLoadsTheTerms()
        {
            Assert.Contains("Client Services", Get<TextBox>("complianceText").Text);
        }
    }
}
