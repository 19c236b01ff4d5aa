/*
 * Adds label text, starting empty, to the base view model. Setting it always raises
 * PropertyChanged, even when the value is unchanged.
 */
using GARDETOR.Common.Core;



namespace GARDETOR.Common.UI.ViewModels
{
   public class ALabelViewModel : AViewModel, ILabelViewModel
   {
      // Constructors - Public
      public ALabelViewModel(
         IBasicFrame basicFrame)
         : base(basicFrame)
      {
      }

      // Properties - Public
      public virtual string LabelText
      {
         get { return _labelText; }
         set
         {
            _labelText = value;

            FirePropertyChanged(nameof(LabelText));
         }
      }



      private string _labelText = "";
   }
}
