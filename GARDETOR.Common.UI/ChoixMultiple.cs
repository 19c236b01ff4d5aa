namespace GARDETOR.Common.UI
{
    /// <summary>
    /// Classe qui wrape l'object associé pour mise a en coche ...
    /// </summary>
    /// <typeparam name="TObjectAssocie">The type of the bject associe.</typeparam>
    public class ChoixMultiple<TObjectAssocie> : IChoixMultiple<TObjectAssocie> where TObjectAssocie : class
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChoixMultiple{TObjectAssocie}"/> class.
        /// </summary>
        /// <param name="objectAssocie">The object associe.</param>
        /// <param name="oldObjectAssocie">The old bject associe.</param>
        public ChoixMultiple(TObjectAssocie objectAssocie, TObjectAssocie oldObjectAssocie = null)
        {
            // Both references are stored as given. OldObjectAssocie is null unless a previous item
            // is passed. IsChecked starts false and is the only member settable after
            // construction.
            ObjectAssocie = objectAssocie;
            OldObjectAssocie = oldObjectAssocie;
        }

        /// <summary>
        /// Object associé --> le nouveau 
        /// ou ancien si pas de nouveaux 
        /// (suivant implémenation du constructeur)
        /// </summary>
        public TObjectAssocie ObjectAssocie { get; private set; }

        /// <summary>
        /// Ancien item
        /// </summary>
        public TObjectAssocie OldObjectAssocie { get; private set; }
    
        /// <summary>
        /// Mise en coche de l'item
        /// </summary>
        public bool IsChecked { get; set; }
    }
}
