namespace GARDETOR.Common.UI
{
    /// <summary>
    /// A row of GarvarexModale's multiple-choice dialog: the object a bulk change would apply to, its value before
    /// the change, and whether the user ticked it.
    /// </summary>
    /// <typeparam name="TObjectAssocie">The type of the associated object.</typeparam>
    public interface IChoixMultiple<TObjectAssocie> where TObjectAssocie : class
    {
        /// <summary>
        /// The associated object (the new one, or the old one when there is no new one).
        /// </summary>
        TObjectAssocie ObjectAssocie { get; }

        /// <summary>
        /// The associated object before the change.
        /// </summary>
        TObjectAssocie OldObjectAssocie { get; }

        /// <summary>
        /// True when the user ticked the row.
        /// </summary>
        bool IsChecked { get; set; }
    }
}
