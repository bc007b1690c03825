/*
 * Progress data for creation events: the current record position and the total, both fixed at
 * construction.
 */
using System;

namespace HIPAAUtilities.CreateFiles
{
  public class CreateEventArgs : EventArgs
  {
    public int CurrentRecord { get; private set; }
    public int RecordsCount { get; private set; }

    public CreateEventArgs(int currentRecord, int recordsCount)
    {
      RecordsCount = recordsCount;
      CurrentRecord = currentRecord;
    }
  }
}
