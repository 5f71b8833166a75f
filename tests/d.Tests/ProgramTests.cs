/*
 * Runs the built program end to end and checks what a user would see. Run starts it under dotnet,
 * writes the whole input script to standard input, closes it, then collects every printed line and
 * the exit code. The tests check the help text, printed SCNF lines, the no-SCNF and no-variable
 * messages, the stop on an illogical formula and the end on an empty line.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace d.Tests
{
  // Each test runs the built program as a user does: input typed on standard input, output and exit code read.
  public class ProgramTests
  {
    public static (string output, int code) Run(string input)
    {
      ProcessStartInfo info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "d.dll"))
      {
        RedirectStandardInput = true,
        RedirectStandardOutput = true,
        StandardOutputEncoding = System.Text.Encoding.UTF8
      };
      using (Process p = Process.Start(info))
      {
        p.StandardInput.Write(input);
        // Closing input gives the program end of stream, which the runtime's reads turn into an
        // empty line instead of a wait.
        p.StandardInput.Close();
        // Output is read to the end before waiting, so a full output pipe cannot stall the child.
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        return (output, p.ExitCode);
      }
    }
    
    [Fact]
    public void HelpPrintsTheRulesAndAsksAgain()
    {
      var (output, code) = Run("HeLp\na\n\n");
      Assert.Contains(" + или ∨ или | =      дизъюнкция", output);
      Assert.Contains("    ! или ¬    =     отрицание", output);
      // Split gives one more piece than matches, so 2 means the prompt appeared exactly twice.
      Assert.Equal(2, output.Split("Введите ваш запрос:").Length - 1);
      Assert.Contains("Таким образом имеем для вас:\n(a)\n", output);
    }
    
    [Theory]
    [InlineData("a & b | c", "(a∨b∨c)∧(a∨!b∨c)∧(!a∨b∨c)")]
    [InlineData("x∧¬y→z", "(!x∨y∨z)")]
    [InlineData("a~b", "(a∨!b)∧(!a∨b)")]
    [InlineData("a⊕b", "(a∨b)∧(!a∨!b)")]
    [InlineData("¬(a>b)", "(a∨b)∧(a∨!b)∧(!a∨!b)")]
    [InlineData("!(b*a)+0", "(!b∨!a)")]
    public void PrintsTheScnf(string formula, string scnf)
    {
      var (output, code) = Run(formula + "\nagain\n");
      Assert.EndsWith("Таким образом имеем для вас:\n" + scnf + "\n", output);
      Assert.Equal(0, code);
    }
    
    [Fact]
    public void AlwaysTrueHasNoScnf()
    {
      var (output, code) = Run("a|!a\nagain\n");
      Assert.EndsWith("Таким образом имеем для вас:\nСкнф не существует\n", output);
    }
    
    [Fact]
    public void NoVariablesEndsTheProgram()
    {
      var (output, code) = Run("1&0\n");
      Assert.EndsWith("меня обманули - обиделся(грустный смайлик)\n", output);
      Assert.Equal(0, code);
    }
    
    [Theory]
    [InlineData("ab")]
    [InlineData("(a")]
    [InlineData("a))((")]
    public void IllogicalFormulaStops(string formula)
    {
      var (output, code) = Run(formula + "\nagain\n");
      // The error comes from a failed runtime Assert, which prints its message and exits with code
      // 1.
      Assert.EndsWith("Crringe\nОшибка компиляции - нелогичное выражение\n", output);
      Assert.Equal(1, code);
    }
    
    [Theory]
    [InlineData("a\n\n")]
    [InlineData("a\n")]
    public void EmptyLineAfterResultEndsTheProgram(string input)
    {
      var (output, code) = Run(input);
      Assert.EndsWith("(a)\nПрограмма закончилась\n", output);
      Assert.Equal(1, code);
    }
  }
}
