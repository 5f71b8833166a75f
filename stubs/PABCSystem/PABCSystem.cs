// Stand-in for the PascalABC.NET runtime (PABCSystem and its module hooks):
// only the members that src/d/program.cs calls, written from its calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace PABCSystem
{
  // A Pascal set: its elements, with no bounds of its own.
  public class TypedSet
  {
    public HashSet<object> elements = new HashSet<object>();
    
    public TypedSet(object low, object high)
    {
    }
    
    public TypedSet(TypedSet other)
    {
      AssignSetFrom(other);
    }
    
    public void AssignSetFrom(TypedSet other)
    {
      elements = new HashSet<object>(other.elements);
    }
  }
  
  public static class PABCSystem
  {
    public static bool IsConsoleApplication;
    
    public static Dictionary<string, object> __CONFIG__ = new Dictionary<string, object>();
    
    public static void Println()
    {
      Console.WriteLine();
    }
    
    public static void Println(string s)
    {
      Console.WriteLine(s);
    }
    
    public static string ReadString(string prompt)
    {
      Console.Write(prompt);
      return Console.ReadLine() ?? "";
    }
    
    public static void Read(ref string s)
    {
      s = Console.ReadLine() ?? "";
    }
    
    public static string StringOfChar(char c, int n)
    {
      return new string(c, n);
    }
    
    public static void Append(ref string s, string t)
    {
      s += t;
    }
    
    // Pascal's Insert: index 1 is the first character, Length + 1 appends.
    public static void Insert(string source, ref string s, int index)
    {
      s = s.Insert(index - 1, source);
    }
    
    // Pascal's Delete: an index outside 1..Length deletes nothing, a count past the end deletes to the end.
    public static void Delete(ref string s, int index, int count)
    {
      if (index < 1 || index > s.Length)
        return;
      s = s.Remove(index - 1, Math.Min(count, s.Length - index + 1));
    }
    
    public static bool @in(string part, string whole)
    {
      return whole.Contains(part);
    }
    
    public static int Floor(double x)
    {
      return (int)Math.Floor(x);
    }
    
    public static double Power(double x, double y)
    {
      return Math.Pow(x, y);
    }
    
    // A failed assertion cannot be caught: it prints its message and ends the program.
    public static void Assert(bool cond, string message)
    {
      if (cond)
        return;
      Console.WriteLine(message);
      Console.Out.Flush();
      Environment.Exit(1);
    }
    
    public static TypedSet CreateSet(params object[] elements)
    {
      TypedSet res = new TypedSet(null, null);
      res.elements.UnionWith(elements);
      return res;
    }
    
    public static TypedSet ClipSetFunc(TypedSet s, object low, object high)
    {
      TypedSet res = new TypedSet(null, null);
      res.elements.UnionWith(s.elements.Where(x => Comparer<object>.Default.Compare(x, low) >= 0 && Comparer<object>.Default.Compare(x, high) <= 0));
      return res;
    }
    
    public static bool InSet(object x, TypedSet s)
    {
      return s.elements.Contains(x);
    }
    
    public static TypedSet Union(TypedSet a, TypedSet b)
    {
      TypedSet res = new TypedSet(a);
      res.elements.UnionWith(b.elements);
      return res;
    }
  }
}

namespace PABCSystem_implementation
{
  public static class PABCSystem_implementation
  {
    // The runtime's start: the program reads and writes ∨ ∧ ¬ → ⊕ and Cyrillic.
    public static void InitModule()
    {
      Console.InputEncoding = System.Text.Encoding.UTF8;
      Console.OutputEncoding = System.Text.Encoding.UTF8;
    }
    
    // The runtime's end.
    public static void FinalizeModule()
    {
      Console.Out.Flush();
    }
  }
}

namespace PABCExtensions_implementation
{
  public static class PABCExtensions_implementation
  {
    // The extensions module's start: this program needs nothing from it.
    public static void InitModule()
    {
    }
  }
}

namespace __RedirectIOMode_implementation
{
  public static class __RedirectIOMode_implementation
  {
    // The redirected I/O module's start: this program needs nothing from it.
    public static void InitModule()
    {
    }
  }
}
