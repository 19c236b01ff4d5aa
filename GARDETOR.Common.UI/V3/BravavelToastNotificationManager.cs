/*
 * Wraps the DevExpress toast manager so that a caller shows a toast with one call. That call
 * builds the toast, registers it and displays it. The container overload lets an owning component
 * dispose the manager along with its other components.
 */
using DevExpress.XtraBars.ToastNotifications;
using System;
using System.Drawing;

namespace GARDETOR.Common.UI.V3
{
    public class BravavelToastNotificationManager : ToastNotificationsManager
    {
        #region Constructeur

        public BravavelToastNotificationManager()
        {
            InitializeComponent();
        }

        public BravavelToastNotificationManager(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        public void ShowNotification(string pTitre, string pText, Image pImage)
        {
            // The collection is cleared first, so only the toast about to be added stays
            // registered.
            Notifications.Clear();
            var myToast = new ToastNotification(Guid.NewGuid(), pImage, pTitre, pText, "",
                ToastNotificationTemplate.ImageAndText02)
            {
                Duration = ToastNotificationDuration.Default
            };

            Notifications.Add(myToast);
            // The toast is shown by the fresh GUID it was created with above.
            ShowNotification(myToast.ID);
        }

        #endregion

        #region ComponentDesigner

        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
