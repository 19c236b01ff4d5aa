using GARDETOR.Common.Core.Media;
using GARDETOR.Common.Core;

namespace GARDETOR.Common.UI
{
  /// <summary>
  /// Button sets for a message box. The result comes back as DialogResultGI.
  /// </summary>
  public enum MessageBoxButtonsGI 
  {
    /// <summary>
    /// Die Nachrichtenanzeige enthält eine Schaltfläche "OK".
    /// </summary>
    OK,
    /// <summary>
    /// Die Nachrichtenanzeige enthält die Schaltflächen "OK" und "Abbrechen".
    /// </summary>
    OKCancel,
    /// <summary>
    /// Die Nachrichtenanzeige enthält die Schaltflächen "Abbrechen", "Wiederholen" und "Ignorieren".
    /// </summary>
    AbortRetryIgnore,
    /// <summary>
    /// Die Nachricht enthält die Schaltflächen "Ja", "Nein" und "Abbrechen".
    /// </summary>
    YesNoCancel,
    /// <summary>
    /// Die Nachrichtenanzeige enthält die Schaltflächen "Ja" und "Nein".
    /// </summary>
    YesNo,
    /// <summary>
    /// Die Nachrichtenanzeige enthält die Schaltflächen "Wiederholen" und "Abbrechen".
    /// </summary>
    RetryCancel,
    /// <summary>
    /// Die Nachrichtenanzeige enthält eine Schaltfläche "Nicht mehr fragen".
    /// </summary>
    NotAnswer,
    /// <summary>
    /// Die Nachrichtenanzeige enthält die Schaltflächen "OK" und "Anzeigen".
    /// </summary>
    OkVoir
  }

  /// <summary>
  /// Several names share one value. Hand and Stop equal Error (16), Warning equals Exclamation
  /// (48), and Information equals Asterisk (64). ToString may return either name of a pair, and a
  /// switch cannot list both names of a pair as separate cases.
  /// </summary>
  public enum MessageBoxIconGI
  {
    /// <summary>
    /// None (0) means no icon is shown. These values are not flags and must not be combined.
    /// </summary>
    None = 0,
    /// <summary>
    /// Die Nachrichtenanzeige enthält ein aus einem weißen X in einem eingekreisten roten Hintergrund bestehendes Symbol.
    /// </summary>
    Hand = Error,
    /// <summary>
    /// Die Nachrichtenanzeige enthält ein aus einem weißen X in einem eingekreisten roten Hintergrund bestehendes Symbol.
    /// </summary>
    Stop = Error,
    /// <summary>
    /// Die Nachrichtenanzeige enthält ein aus einem weißen X in einem eingekreisten roten Hintergrund bestehendes Symbol.
    /// </summary>
    Error = 0x10, // = 16
    /// <summary>
    /// Die Nachrichtenanzeige enthält ein aus einem Fragezeichen in einem eingekreisten Hintergrund bestehendes Symbol.
    /// </summary>
    Question = 0x20, // = 32
    /// <summary>
    /// Die Nachrichtenanzeige enthält ein aus einem Ausrufezeichen in einem gelben Dreieck bestehendes Symbol.
    /// </summary>
    Warning = Exclamation,
    /// <summary>
    /// Die Nachrichtenanzeige enthält ein aus einem Ausrufezeichen in einem gelben Dreieck bestehendes Symbol.
    /// </summary>
    Exclamation = 0x30, // = 48
    /// <summary>
    /// Die Nachrichtenanzeige enthält ein aus einem weißen kleinen 'i' in einem blauen, kreisförmigen Hintergrund bestehendes Symbol.
    /// </summary>
    Information = Asterisk,
    /// <summary>
    /// Die Nachrichtenanzeige enthält ein aus einem weißen kleinen 'i' in einem blauen, kreisförmigen Hintergrund bestehendes Symbol.
    /// </summary>
    Asterisk = 0x40  // = 64
  }
}
