/*
 * Wraps a page name with three callbacks that create, refresh and clear a DevExpress navigation
 * page. Each method calls its callback only when one was given. Creer passes the stored Name to
 * the create callback and returns null when none was supplied.
 */
using DevExpress.XtraBars.Navigation;
using System;

namespace GARDETOR.Common.UI
{
    public class NavPage
    {
        private Func<string, NavigationPage> _createMethod = null;
        private Action _refreshMethod = null;
        private Action _clearMethod = null;

        public string Name { get; private set; }

        public NavPage(string name, Func<string, NavigationPage> createMethod, Action refreshMethod, Action clearMethod)
        {
            Name = name;
            _createMethod = createMethod;
            _refreshMethod = refreshMethod;
            _clearMethod = clearMethod;
        }

        public NavigationPage Creer()
        {
            return _createMethod?.Invoke(Name);
        }

        public void Actualiser()
        {
            _refreshMethod?.Invoke();
        }

        public void Vider()
        {
            _clearMethod?.Invoke();
        }
    }
}
