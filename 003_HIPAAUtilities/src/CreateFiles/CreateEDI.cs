/*
 * Base class for EDI file creators. The constructor loads the four delimiters as strings and as
 * char copies. Three events report start, per-record progress and end, and each Invoke method does
 * nothing when there are no subscribers.
 */
using System;

namespace HIPAAUtilities.CreateFiles
{
  public abstract class CreateEDI
  {
    public string ES;
    public string SS;
    public string RS;
    public string ST;
    protected char ChES;
    protected char ChSS;
    protected char ChST;

    public event CreateEventHandler CreateStart;

    public void InvokeCreateStart(CreateEventArgs e)
    {
      CreateStart?.Invoke(this, e);
    }

    public event CreateEventHandler CreateProcess;
    public void InvokeCreateProcess(CreateEventArgs e)
    {
      CreateProcess?.Invoke(this, e);
    }

    public event EventHandler CreateEnd;
    public void InvokeCreateEnd(EventArgs e)
    {
      CreateEnd?.Invoke(this, e);
    }
    public delegate void CreateEventHandler(object sender, CreateEventArgs e);

    protected CreateEDI()
    {
      UpdateDelimiters();
    }

    protected void UpdateDelimiters()
    {
      FrmDelimiters.GetDelimiters(out ES, out SS, out RS, out ST);
      // Each delimiter must be exactly one character, because Convert.ToChar on a string throws
      // otherwise.
      ChES = Convert.ToChar(ES);
      ChSS = Convert.ToChar(SS);
      ChST = Convert.ToChar(ST);
    }

    /// <summary>
    /// Returns count element separators, so a count of 3 with "*" gives "***" and a count of zero
    /// gives an empty string.
    /// </summary>
    protected string MES(int count)
    {
      var builder = new char[count];
      for (var i = 0; i < count; i++)
      {
        builder[i] = ChES;
      }

      return new string(builder);
    }
  }
}
