/*
 * Reads a propositional formula from the console and prints its perfect conjunctive normal form.
 * Run drives the pipeline: pin reads the query and shows helper's rules on HELP, spacenormalise
 * strips spaces, and VarsName and getvarsname collect the distinct single-character variables and
 * flag syntax errors. polish then turns the infix text into postfix, and a stack of truth-table
 * columns evaluates it. Static fields shared by these steps hold the variable names, one column
 * per variable in lvar, and constant all-true and all-false columns, each sized 2^numofwars and
 * filled before evaluation. pcnf then turns every false row of the result into a clause.
 */
using PABCSystem;
using System;
using System.Collections.Generic;
using System.Numerics;
using System.Linq;
using System.IO;

namespace d
{
  public class Program
  {
    
    /// <summary>
    /// Builds the operator table by indexing alf, so the labels are right only while alf keeps its
    /// order: the two brackets, 1, 0, three disjunction signs, three conjunction signs, two
    /// implication signs, two negation signs, then ~ and ⊕.
    /// </summary>
    public static void helper()
    {
      PABCSystem.PABCSystem.Println();
      PABCSystem.PABCSystem.Println("В благородство играть не буду, будете соблюдать правила - получите свою формулу, нет - пиняйте на себя");
      PABCSystem.PABCSystem.Println(PABCSystem.PABCSystem.StringOfChar('-', 43));
      PABCSystem.PABCSystem.Println("Правила поведения на моей страничке:");
      PABCSystem.PABCSystem.Println("Переменными будут считаться все одиночные символы, кроме пробела и операторов. Кстати, вот они сверху вниз:");
      PABCSystem.PABCSystem.Println(string.Format("       {0}       =      открывающая скобка", alf[0]));
      PABCSystem.PABCSystem.Println(string.Format("       {0}       =      закрывающая скорбка", alf[1]));
      PABCSystem.PABCSystem.Println(string.Format("       {0}       =      тождественная истина", alf[2]));
      PABCSystem.PABCSystem.Println(string.Format("       {0}       =      тождественная ложь", alf[3]));
      PABCSystem.PABCSystem.Println(string.Format(" {0} или {1} или {2} =      дизъюнкция", alf[4], alf[5], alf[6]));
      PABCSystem.PABCSystem.Println(string.Format(" {0} или {1} или {2} =      конъюнкция", alf[7], alf[8], alf[9]));
      PABCSystem.PABCSystem.Println(string.Format("    {0} или {1}    =      импликация", alf[10], alf[11]));
      PABCSystem.PABCSystem.Println(string.Format("    {0} или {1}    =     отрицание", alf[12], alf[13]));
      PABCSystem.PABCSystem.Println(string.Format("       {0}       =      эквиваленция", alf[14]));
      PABCSystem.PABCSystem.Println(string.Format("       {0}      =       хрень какая-то, хз зачем нужна штука, равная отрицанию эквиваленции", alf[15]));
      PABCSystem.PABCSystem.Println(PABCSystem.PABCSystem.StringOfChar('-', 43));
      PABCSystem.PABCSystem.Println("Если теперь вы готовы ->");
      PABCSystem.PABCSystem.Println();
    }
    
    /// <summary>
    /// Recurses while the input is HELP in any letter case, printing the rules each time. The first
    /// other line stays in str.
    /// </summary>
    public static void pin(ref string str)
    {
      str = PABCSystem.PABCSystem.ReadString("Введите ваш запрос:");
      if (((str.ToUpper()) == "HELP"))
      {
        helper();
        pin(ref str);
      }
    }
    
    /// <summary>
    /// Wraps the text in one extra pair of brackets and deletes every space. PABCSystem positions
    /// are 1-based, so inserting at 1 prepends and inserting at Length+1 appends. For example, "a
    /// &amp; b" becomes "(a&amp;b)".
    /// </summary>
    public static void spacenormalise(ref string str)
    {
      PABCSystem.PABCSystem.Insert("(", ref str, 1);
      PABCSystem.PABCSystem.Insert(")", ref str, (str.Length + 1));
      int i = 1;
      do
      {
        // i advances only when nothing was deleted, so runs of spaces collapse fully. The last
        // character is never tested because it is the appended bracket.
        if (!(i < str.Length))
          break;
        if ((str[(i - 1)] == ' '))
          PABCSystem.PABCSystem.Delete(ref str, i, 1);
        else
          i += 1;
      }
      while (true);
    }
    
    /// <summary>
    /// Makes one pass that counts distinct variable characters into num and puts their set into
    /// Res. A variable is anything not in alf, so 1 and 0 are constants. Err gets 1 when two
    /// variables stand side by side, 2 when a closing bracket has no open one, and 3 when the
    /// bracket totals differ. A later code overwrites an earlier one, and on valid input Err is
    /// left as the caller set it.
    /// </summary>
    public static void VarsName(string Str, ref int num, ref PABCSystem.TypedSet Res, ref int Err)
    {
      int i;
      PABCSystem.TypedSet curset;
      i = 1;
      curset = new PABCSystem.TypedSet(PABCSystem.PABCSystem.ClipSetFunc(PABCSystem.PABCSystem.CreateSet(), char.MinValue, char.MaxValue));
      bool laslet = false;
      int letnum = 0;
      int lg = 0;
      int rg = 0;
      do
      {
        if (!(i <= Str.Length))
          break;
        if (!PABCSystem.PABCSystem.@in(char.ToString(Str[(i - 1)]), alf))
        {
          // Tested before the union, so a repeated letter such as the second a in "(a&a)" does not
          // raise letnum.
          if (!(PABCSystem.PABCSystem.InSet(Str[(i - 1)], curset)))
            letnum += 1;
          curset.AssignSetFrom((PABCSystem.PABCSystem.Union(curset, PABCSystem.PABCSystem.CreateSet(Str[(i - 1)]))));
          // laslet means the previous character was a variable, so "ab" is rejected because
          // operands must be separated by an operator.
          if (laslet)
            Err = 1;
          laslet = true;
          i = (i + 1);
        }
        else
        {
          if ((Str[(i - 1)] == '('))
            lg += 1;
          if ((Str[(i - 1)] == ')'))
            rg += 1;
          // Checked at every bracket, so ")a(" gives 2 even though the totals balance.
          if ((rg > lg))
            Err = 2;
          i = (i + 1);
          laslet = false;
        }
      }
      while (true);
      num = letnum;
      Res.AssignSetFrom(curset);
      if ((lg != rg))
        Err = 3;
    }
    
    /// <summary>
    /// Returns the distinct variable characters in order of first appearance; for example,
    /// "(b&amp;a|b)" gives [b, a]. num must equal the count from VarsName, because the array is
    /// filled to exactly that size. Contains searches the partly filled array, whose unused slots
    /// hold '\0'.
    /// </summary>
    public static char[] getvarsname(string str, int num, int err)
    {
      char[] temp = new char[num];
      int i = 1;
      bool laslet = false;
      int letnum = 0;
      do
      {
        if (!(i <= str.Length))
          break;
        if (!PABCSystem.PABCSystem.@in(char.ToString(str[(i - 1)]), alf))
        {
          if (!(temp.Contains(str[(i - 1)])))
          {
            temp[letnum] = str[(i - 1)];
            letnum += 1;
          }
          if (laslet)
            err = 1;
          laslet = true;
          i = (i + 1);
        }
        else
        {
          i = (i + 1);
          laslet = false;
        }
      }
      while (true);
      return temp;
    }
    
    /// <summary>
    /// Gives the binding strength for polish: negation 3, conjunction 2, disjunction 1, and
    /// implication, ~ and ⊕ 0. Brackets get -1, so the pop loop in polish stops at an open bracket.
    /// Any unlisted character also gets 0.
    /// </summary>
    public static int priority(char oper)
    {
      int result = 0;
      switch (oper)
      {
        case '!':
        case '¬':
          {
            result = 3;
            break;
          }
        case '&':
        case '*':
        case '∧':
          {
            result = 2;
            break;
          }
        case '|':
        case '+':
        case '∨':
          {
            result = 1;
            break;
          }
        case '>':
        case '~':
        case '→':
        case '⊕':
          {
            result = 0;
            break;
          }
        case '(':
        case ')':
          {
            result = -1;
            break;
          }
      }
      return result;
    }
    
    /// <summary>
    /// Converts infix to postfix, keeping the operator stack in string c and the output in p. The
    /// extra bracket pair keeps c from being empty when its top is read, and the closing one
    /// flushes what remains. Operands (variables, 1, 0) go straight to p. A binary operator pops
    /// while the top has equal or higher priority, which makes chains left-associative: "a&amp;b|c"
    /// gives "ab&amp;c|" and "a&gt;b&gt;c" gives "ab&gt;c&gt;".
    /// </summary>
    public static string polish(string Str)
    {
      string c = "";
      string p = "";
      int i = 1;
      bool inoper = true;
      PABCSystem.PABCSystem.Insert("(", ref Str, 1);
      PABCSystem.PABCSystem.Insert(")", ref Str, (Str.Length + 1));
      bool elcheck = false;
      while (i <= Str.Length)
      {
        if (!(PABCSystem.PABCSystem.@in(char.ToString(Str[(i - 1)]), opers)))
        {
          PABCSystem.PABCSystem.Append(ref p, char.ToString(Str[(i - 1)]));
        }
        else
        {
          switch (Str[(i - 1)])
          {
            case '(':
              {
                PABCSystem.PABCSystem.Append(ref c, char.ToString(Str[(i - 1)]));
                break;
              }
            case ')':
              {
                // Pops up to the matching open bracket and then drops it, so brackets never reach
                // the output.
                while (true)
                {
                  if ((c[(c.Length - 1)] == '('))
                    break;
                  PABCSystem.PABCSystem.Append(ref p, char.ToString(c[(c.Length - 1)]));
                  PABCSystem.PABCSystem.Delete(ref c, c.Length, 1);
                }
                PABCSystem.PABCSystem.Delete(ref c, c.Length, 1);
                break;
              }
            case '!':
            case '¬':
              {
                // Consumes the whole run of negation signs, leaving i on the character that
                // follows them.
                while ((Str[(i - 1)] == '!' || (Str[(i - 1)] == '¬')))
                {
                  PABCSystem.PABCSystem.Append(ref c, char.ToString(Str[(i - 1)]));
                  i = (i + 1);
                }
                // A bracketed operand leaves its negations on c below the bracket. They come out
                // after the group closes, when the next operator or closing bracket pops them,
                // since priority 3 outranks every operator.
                if ((Str[(i - 1)] == '('))
                {
                  PABCSystem.PABCSystem.Append(ref c, char.ToString(Str[(i - 1)]));
                  break;
                }
                // A single-character operand is written at once, followed by its negations, and
                // the i increment after the switch steps past it; "!!a" becomes "a!!".
                PABCSystem.PABCSystem.Append(ref p, char.ToString(Str[(i - 1)]));
                while ((c[(c.Length - 1)] == '!' || (c[(c.Length - 1)] == '¬')))
                {
                  PABCSystem.PABCSystem.Append(ref p, char.ToString(c[(c.Length - 1)]));
                  PABCSystem.PABCSystem.Delete(ref c, c.Length, 1);
                }
                break;
              }
            default:
              {
                // No empty check is needed, because the outer open bracket has priority -1 and
                // ends the loop.
                while (priority(c[(c.Length - 1)]) >= priority(Str[(i - 1)]))
                {
                  PABCSystem.PABCSystem.Append(ref p, char.ToString(c[(c.Length - 1)]));
                  PABCSystem.PABCSystem.Delete(ref c, c.Length, 1);
                }
                PABCSystem.PABCSystem.Append(ref c, char.ToString(Str[(i - 1)]));
                break;
              }
          }
        }
        i = (i + 1);
      }
      return p;
    }
    
    /// <summary>
    /// Each bin function combines truth-table columns entry by entry over 2^num rows into a new
    /// array and writes nothing to its inputs. This lets the shared constant and variable columns
    /// be pushed again and again.
    /// </summary>
    public static bool[] binor(bool[] tt1, bool[] tt2, int num)
    {
      bool[] tres1 = new bool[PABCSystem.PABCSystem.Floor(PABCSystem.PABCSystem.Power(2d, num))];
      for (int i = 0; i <= PABCSystem.PABCSystem.Floor(PABCSystem.PABCSystem.Power(2d, num)) - 1; i++)
        tres1[i] = tt1[i] || tt2[i];
      return tres1;
    }
    
    public static bool[] binand(bool[] tt1, bool[] tt2, int num)
    {
      bool[] tres2 = new bool[PABCSystem.PABCSystem.Floor(PABCSystem.PABCSystem.Power(2d, num))];
      for (int i = 0; i <= PABCSystem.PABCSystem.Floor(PABCSystem.PABCSystem.Power(2d, num)) - 1; i++)
        tres2[i] = tt1[i] && tt2[i];
      return tres2;
    }
    
    /// <summary>
    /// A row is false only where tt1 is true and tt2 is false. Run passes the left operand as tt1.
    /// </summary>
    public static bool[] binimp(bool[] tt1, bool[] tt2, int num)
    {
      bool[] tres3 = new bool[PABCSystem.PABCSystem.Floor(PABCSystem.PABCSystem.Power(2d, num))];
      for (int i = 0; i <= PABCSystem.PABCSystem.Floor(PABCSystem.PABCSystem.Power(2d, num)) - 1; i++)
        tres3[i] = !tt1[i] || tt2[i];
      return tres3;
    }
    
    /// <summary>
    /// True where the two columns differ; used for ⊕.
    /// </summary>
    public static bool[] binXOR(bool[] tt1, bool[] tt2, int num)
    {
      bool[] mtch = new bool[PABCSystem.PABCSystem.Floor(PABCSystem.PABCSystem.Power(2d, num))];
      for (int i = 0; i <= PABCSystem.PABCSystem.Floor(PABCSystem.PABCSystem.Power(2d, num)) - 1; i++)
        mtch[i] = ((!tt1[i] && tt2[i]) || ((tt1[i]) && (!tt2[i])));
      return mtch;
    }
    
    /// <summary>
    /// True where the two columns agree; used for ~.
    /// </summary>
    public static bool[] binXNOR(bool[] tt1, bool[] tt2, int num)
    {
      bool[] mtch = new bool[PABCSystem.PABCSystem.Floor(PABCSystem.PABCSystem.Power(2d, num))];
      for (int i = 0; i <= PABCSystem.PABCSystem.Floor(PABCSystem.PABCSystem.Power(2d, num)) - 1; i++)
        mtch[i] = ((tt1[i] && tt2[i]) || ((!tt1[i]) && (!tt2[i])));
      return mtch;
    }
    
    public static bool[] binnot(bool[] tt1, int num)
    {
      bool[] mtch = new bool[PABCSystem.PABCSystem.Floor(PABCSystem.PABCSystem.Power(2d, num))];
      for (int i = 0; i <= PABCSystem.PABCSystem.Floor(PABCSystem.PABCSystem.Power(2d, num)) - 1; i++)
        mtch[i] = !tt1[i];
      return mtch;
    }

    /// <summary>
    /// Builds one disjunctive clause for each false row of tt. Row bits encode the assignment with
    /// names[0] as the most significant bit, matching how Run fills lvar. The test reads bit n-1-j
    /// of i: a variable that is 0 in the row appears plain and one that is 1 appears negated, so
    /// the clause is false on exactly that row. With names [a, b], row 2 (a=1, b=0) gives "(!a∨b)".
    /// </summary>
    public static string pcnf(bool[] tt, char[] names)
    {
      string s = "";
      for (int i = 0; i <= tt.Length - 1; i++)
        if (!tt[i])
        {
          PABCSystem.PABCSystem.Append(ref s, "(");
          for (int j = 0; j <= names.Length - 1; j++)
          {
            if ((i % PABCSystem.PABCSystem.Floor(PABCSystem.PABCSystem.Power(2d, names.Length - j)) < PABCSystem.PABCSystem.Power(2d, names.Length - 1 - j)))
              PABCSystem.PABCSystem.Append(ref s, char.ToString(names[j]));
            else
            {
              PABCSystem.PABCSystem.Append(ref s, "!");
              PABCSystem.PABCSystem.Append(ref s, char.ToString(names[j]));
            }
            PABCSystem.PABCSystem.Append(ref s, "∨");
          }
          // Removes the trailing ∨ before closing the clause.
          PABCSystem.PABCSystem.Delete(ref s, s.Length, 1);
          PABCSystem.PABCSystem.Append(ref s, ")∧");
        }
      // Removes the final ∧. When every row is true no clause was written, and Run reports the
      // empty result as having no PCNF.
      PABCSystem.PABCSystem.Delete(ref s, s.Length, 1);
      return s;
    }
    
    /// <summary>
    /// Assert ends the program with its message when VarsName reported any error code.
    /// </summary>
    public static void Run()
    {
      string a = "";
      PABCSystem.PABCSystem.Println("Данная программа делает скнф/кнф; сднф/днф для дополнительной информации - наберите help");
      PABCSystem.PABCSystem.Println();
      pin(ref a);
      spacenormalise(ref a);
      numofwars = 0;
      PABCSystem.TypedSet curwarss = new PABCSystem.TypedSet(PABCSystem.PABCSystem.ClipSetFunc(PABCSystem.PABCSystem.CreateSet(), char.MinValue, char.MaxValue));
      int err = 0;
      VarsName(a, ref numofwars, ref curwarss, ref err);
      // Zero variables means the text held only constants and operators, so no table is built.
      if ((numofwars == 0))
        PABCSystem.PABCSystem.Println("меня обманули - обиделся(грустный смайлик)");
      else
      {
        warnames = getvarsname(a, numofwars, err);
        if ((err != 0))
          PABCSystem.PABCSystem.Println("Crringe");
        PABCSystem.PABCSystem.Assert(err == 0, "Ошибка компиляции - нелогичное выражение");
        lvar = new logvar[numofwars];
        for (int idx = 0; idx < numofwars; idx++)
          lvar[idx].Init();
        for (int i = 0; i <= numofwars - 1; i++)
          lvar[i].tbl = new bool[PABCSystem.PABCSystem.Floor(PABCSystem.PABCSystem.Power(2d, numofwars))];
        // Constant columns pushed for the literals 1 and 0.
        absolutefalse = new bool[PABCSystem.PABCSystem.Floor(PABCSystem.PABCSystem.Power(2d, numofwars))];
        absolutetruth = new bool[PABCSystem.PABCSystem.Floor(PABCSystem.PABCSystem.Power(2d, numofwars))];
        for (int i = 0; i <= PABCSystem.PABCSystem.Floor(PABCSystem.PABCSystem.Power(2d, numofwars)) - 1; i++)
        {
          absolutetruth[i] = true;
          absolutefalse[i] = false;
        }
        // Fills the truth table so that variable numofwars-1-i is true in row j when bit i of j is
        // set, making names[0] the most significant bit. With two variables, rows 0 to 3 give a =
        // F,F,T,T and b = F,T,F,T.
        for (int i = numofwars - 1; i >= 0; i--)
          for (int j = 0; j <= PABCSystem.PABCSystem.Floor(PABCSystem.PABCSystem.Power(2d, numofwars)) - 1; j++)
          {
            if ((j % PABCSystem.PABCSystem.Floor(PABCSystem.PABCSystem.Power(2d, i + 1)) < PABCSystem.PABCSystem.Floor(PABCSystem.PABCSystem.Power(2d, i))))
              lvar[numofwars - 1 - i].tbl[j] = false;
            else
              lvar[numofwars - 1 - i].tbl[j] = true;
          }
        PABCSystem.PABCSystem.Println("Таким образом имеем для вас:");
        string h = polish(a);
        if ((err != 0))
          PABCSystem.PABCSystem.Println("Crringe");
        PABCSystem.PABCSystem.Assert(err == 0, "Ошибка компиляции - нелогичное выражение");
        // Evaluates the postfix string h on a stack of columns. Each operator replaces its
        // operands with a newly computed column.
        Stack<bool[]> stk = new Stack<bool[]>();
        for (int i = 1; i <= h.Length; i++)
        {
          if (PABCSystem.PABCSystem.@in(char.ToString(h[(i - 1)]), opers))
          {
            if ((h[(i - 1)] == '!' || (h[(i - 1)] == '¬')))
            {
              bool[] t1 = stk.Pop();
              t1 = binnot(t1, numofwars);
              stk.Push(t1);
            }
            else
            {
              // The right operand is on top, so it is popped first into t2 and the left one into
              // t3. The order matters only for implication.
              bool[] t2 = stk.Pop();
              bool[] t3 = stk.Pop();
              switch (h[(i - 1)])
              {
                case '+':
                case '∨':
                case '|':
                  {
                    bool[] t = binor(t3, t2, numofwars);
                    stk.Push(t);
                    break;
                  }
                case '&':
                case '*':
                case '∧':
                  {
                    bool[] t = binand(t3, t2, numofwars);
                    stk.Push(t);
                    break;
                  }
                case '>':
                case '→':
                  {
                    bool[] t = binimp(t3, t2, numofwars);
                    stk.Push(t);
                    break;
                  }
                case '~':
                  {
                    bool[] t = binXNOR(t3, t2, numofwars);
                    stk.Push(t);
                    break;
                  }
                case '⊕':
                  {
                    bool[] t = binXOR(t3, t2, numofwars);
                    stk.Push(t);
                    break;
                  }
              }
            }
          }
          else
          if (h[(i - 1)] == '1')
            stk.Push(absolutetruth);
          else
          if (h[(i - 1)] == '0')
            stk.Push(absolutefalse);
          else
          {
            // Searches the first numofwars-1 names. When none matches, the loop ends at
            // numofwars-1, which selects the last name.
            int j = 0;
            for (j = 0; j < numofwars - 1; j++)
              if ((warnames[j] == h[(i - 1)]))
                break;
            stk.Push(lvar[j].tbl);
          }
        }
        // After a well-formed expression exactly one column remains, giving the formula's value in
        // every row.
        bool[] mat = stk.Pop();
        string scnf = pcnf(mat, warnames);
        if ((scnf == ""))
          PABCSystem.PABCSystem.Println("Скнф не существует");
        else
          PABCSystem.PABCSystem.Println(scnf);
        string yn = "";
        // Waits for one more input before the program ends.
        PABCSystem.PABCSystem.Read(ref yn);
        PABCSystem.PABCSystem.Assert(yn != "", "Программа закончилась");
      }
    }
    
    /// <summary>
    /// Initializes the runtime modules before Run uses the PABCSystem console routines, and
    /// finalizes them after Run returns.
    /// </summary>
    public static void Main()
    {
      InitModule();
      InitDependencies();
      Run();
      PABCSystem_implementation.PABCSystem_implementation.FinalizeModule();
    }
    
    public static void Initialize()
    {
    }
    
    public static void InitDependencies()
    {
    }
    
    /// <summary>
    /// alf lists every non-variable character, including the constants 1 and 0. opers leaves those
    /// two out, so polish treats them as operands. helper depends on the order of alf.
    /// </summary>
    public const string alf = "()10+∨|&∧*>→!¬~⊕";
    public const string opers = "()+∨|&∧*>→!¬~⊕";
    
    public static bool[] absolutetruth;
    
    public static bool[] absolutefalse;
    
    public static char[] warnames;
    
    /// <summary>
    /// One truth-table column per variable, in the order of warnames.
    /// </summary>
    public static logvar[] lvar;
    
    public static int numofwars;
    
    /// <summary>
    /// Guards InitModule so repeated calls do nothing.
    /// </summary>
    public static bool moduleinited;
    
    public static void InitModule()
    {
      if (moduleinited)
        return;
      moduleinited = true;
      PABCSystem.PABCSystem.IsConsoleApplication = true;
      // Sets the Russian locale entries in the runtime configuration before the runtime modules
      // initialize.
      PABCSystem.PABCSystem.__CONFIG__.Add("locale", "ru");
      PABCSystem.PABCSystem.__CONFIG__.Add("full_locale", "ru-RU");
      PABCSystem_implementation.PABCSystem_implementation.InitModule();
      PABCExtensions_implementation.PABCExtensions_implementation.InitModule();
      __RedirectIOMode_implementation.__RedirectIOMode_implementation.InitModule();
    }
  }
}
