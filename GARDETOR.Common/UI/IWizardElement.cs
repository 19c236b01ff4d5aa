namespace GARDETOR.Common.UI
{
  public delegate void WizardElementIsValidated();
  public delegate void WizardElementIsNotValidated();

  /// <summary>
  /// One page of a wizard. The wizard calls Selected when the page becomes active and Deselecting
  /// before it leaves.
  /// </summary>
  public interface IWizardElement
  {
    /// <summary>
    /// Validates the entered data
    /// </summary>
    /// <param name="quiet">Suppresses any messages</param>
    bool ValidateData(bool quiet);

    /// <summary>
    /// This element is now the active one
    /// </summary>
    /// <remarks>
    /// Make sure to enable a "Next" or "Finish" button etc. for the user
    /// </remarks>
    void Selected();

    /// <summary>
    /// This element will be deselected and another element will be chosen as active
    /// </summary>
    /// <remarks>
    /// Make sure to enable a "Back" button etc. for the user
    /// </remarks>
    bool Deselecting();

    /// <summary>
    /// Called when the user changes the status of the expert mode.
    /// If the element is selectable in expert mode only it is probably a good idea
    /// to deselect this element if <code>expertMode</code> is <code>false</code>.
    /// </summary>
    void ExpertModeChanged(bool expertMode);

    /// <summary>
    /// Called when the wizard is about to finish
    /// </summary>
    /// <returns> Return <code>true</code> if you want to finish the wizard. Return <code>false</code> if the wizard has to follow the next links and continue working.</returns>
    bool WizardFinishing();

    /// <summary>
    /// Called when the wizard had finished
    /// </summary>
    void WizardFinished();

    /// <summary>
    /// These let the page report a change in validity so the wizard can enable or disable its
    /// navigation.
    /// </summary>
    event WizardElementIsValidated    OnWizardElementIsValidated;
    event WizardElementIsNotValidated OnWizardElementIsNotValidated;
  }
}
