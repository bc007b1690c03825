using System;

namespace HIPAAUtilities {
  /// <summary>
  ///   The event args to pass to the status browser.
  /// </summary>
  public class UpdateStatusEventArgs : EventArgs {
    /// <summary>
    /// The setter is private, so the status cannot change after the event args are constructed.
    /// </summary>
    public string Status { get; private set; }

    /// <summary>
    ///   Constructor to create event args.
    /// </summary>
    /// <param name="status">The current status.</param>
    public UpdateStatusEventArgs(string status) {
      Status = status;
    }
  }
}
