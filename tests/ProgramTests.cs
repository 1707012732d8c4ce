/*
 * Runs the TscPrinter entry point with a temporary file path as the printer port and checks either
 * the printer command lines written to that file or the console message.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace TscPrinter.Tests
{
  public class ProgramTests
  {
    static string Run(params string[] args)
    {
      var output = new StringWriter();
      Console.SetOut(output);
      // Main takes a string array, so the whole array is wrapped as the one invocation argument.
      Assembly.Load("TscPrinter").EntryPoint.Invoke(null, new object[] { args });
      return output.ToString();
    }

    [Fact]
    public void PrintsTheLabelThroughThePort()
    {
      string port = Path.GetTempFileName();
      // Success must print nothing to the console.
      Assert.Equal("", Run(port, "Arial", "ACME 牌", "X-200", "Series 7", "P-0042"));
      Assert.Equal(new[] {
        "SIZE 83.5 mm, 79.88 mm", "SPEED 3", "DENSITY 10", "GAP 3 mm, 0 mm", "CLS", "DIRECTION 0,0",
        "WINDOWSFONT 555,495,120,180,0,0,\"Arial\",\"ACME 牌\"",
        "WINDOWSFONT 550,345,100,180,0,0,\"Arial\",\"X-200\"",
        "WINDOWSFONT 550,220,120,180,0,0,\"Arial\",\"Series 7\"",
        "WINDOWSFONT 310,220,120,180,0,0,\"Arial\",\"P-0042\"",
        "PRINT 1,1" }, File.ReadAllLines(port));
      File.Delete(port);
    }

    [Fact]
    public void FewerThanSixArgumentsPrintTheMessageAndSendNothing()
    {
      // A fresh unique path guarantees the file cannot already exist, so the later check shows
      // nothing was sent.
      string port = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prn");
      Assert.Equal("Index was outside the bounds of the array." + Environment.NewLine, Run(port, "Arial", "ACME"));
      Assert.False(File.Exists(port));
    }
  }
}
