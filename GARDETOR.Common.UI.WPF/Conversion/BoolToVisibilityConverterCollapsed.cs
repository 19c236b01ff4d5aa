/*
 * Variant of the bool converter that maps false and non-bool inputs to Collapsed instead of
 * Hidden.
 */
namespace GARDETOR.Common.UI.Conversion
{
   public class BoolToVisibilityConverterCollapsed : BoolToVisibilityConverter
   {
      public BoolToVisibilityConverterCollapsed()
         : base(useCollapsedAsFalseValue: true)
      { }
   }
}
