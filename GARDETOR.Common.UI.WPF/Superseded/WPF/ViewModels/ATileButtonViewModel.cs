/*
 * Tile button that adds a Headline text, set to the literal "Headline" at construction; changing
 * it later raises no change notification.
 */
using System.Windows;
using GARDETOR.Common.Core;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class ATileButtonViewModel : AButtonViewModel
    {
        public ATileButtonViewModel(IBasicFrame basicFrame) : base(basicFrame) { Headline = "Headline"; }
        public string Headline { get; set; }
    }
}
