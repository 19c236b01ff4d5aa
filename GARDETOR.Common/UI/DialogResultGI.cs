namespace GARDETOR.Common.UI
{
  /// <summary>
  /// <code>DialogResult</code> wird als Rückgabewert von Dialogablaufsteuerungen verwendet.
  /// </summary>
  public enum DialogResultGI
  {
    /// <summary>Ohne Bedeutung.</summary>
    None = 0,
    /// <summary>Rückgabewert ist OK (normalerweise von der OK-Schaltfläche gesendet).</summary>
    OK = 1,
    /// <summary>Rückgabewert ist Cancel (normalerweise von der Abbrechen-Schaltfläche gesendet).</summary>
    Cancel = 2,
    /// <summary>Rückgabewert ist Abort (normalerweise von der Abbrechen-Schaltfläche gesendet).</summary>
    Abort = 3,
    /// <summary>Rückgabewert ist Retry (normalerweise von der Wiederholen-Schaltfläche gesendet).</summary>
    Retry = 4,
    /// <summary>Rückgabewert ist Ignore (normalerweise von der Ignorieren-Schaltfläche gesendet).</summary>
    Ignore = 5,
    /// <summary>Rückgabewert ist Yes (normalerweise von der Ja-Schaltfläche gesendet).</summary>
    Yes = 6,
    /// <summary>Rückgabewert ist No (normalerweise von der Nein-Schaltfläche gesendet).</summary>
    No = 7
  }
}
