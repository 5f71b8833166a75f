namespace d
{
  // The program's record of one variable: its column of the truth table.
  public struct logvar
  {
    /// <summary>
    /// Null after Init, so it must be allocated before any row is written.
    /// </summary>
    public bool[] tbl;
    
    // The record's initializer: the column starts empty (nil).
    public void Init()
    {
      tbl = null;
    }
  }
}
