// Stand-in for DevExpress.XtraBars.ToastNotifications (Windows toast notifications through DevExpress): the manager keeps its
// notifications; showing one opens a small borderless window at the bottom right of the screen with its image, header and
// text, which closes itself after the notification's duration or when clicked.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars.ToastNotifications
{
    public enum ToastNotificationDuration { Default, Long }

    public enum ToastNotificationTemplate { Text01, ImageAndText02 }

    /// <summary>A notification: its id, image, header, texts, template and duration.</summary>
    public class ToastNotification
    {
        public ToastNotification(object id, Image image, string header, string body, string body2, ToastNotificationTemplate template)
        {
            ID = id;
            Image = image;
            Header = header;
            Body = body;
            Body2 = body2;
            Template = template;
        }

        public object ID { get; private set; }
        public Image Image { get; private set; }
        public string Header { get; private set; }
        public string Body { get; private set; }
        public string Body2 { get; private set; }
        public ToastNotificationTemplate Template { get; private set; }
        public ToastNotificationDuration Duration { get; set; }
    }

    /// <summary>The notifications of a manager.</summary>
    public class ToastNotificationCollection : Collection<ToastNotification>
    {
    }

    /// <summary>Keeps notifications and shows them by id, each in a window of its own.</summary>
    public class ToastNotificationsManager : Component
    {
        public ToastNotificationsManager()
        {
            Notifications = new ToastNotificationCollection();
        }

        public ToastNotificationCollection Notifications { get; private set; }

        /// <summary>Shows the notification of this id (none when no notification has it).</summary>
        public void ShowNotification(object notificationId)
        {
            ToastNotification notification = Notifications.FirstOrDefault(n => Equals(n.ID, notificationId));
            if (notification != null)
            {
                new ToastForm(notification).Show();
            }
        }

        /// <summary>The window of a notification: image (for the ImageAndText templates), bold header, texts.</summary>
        private class ToastForm : Form
        {
            private readonly Timer _timer;

            public ToastForm(ToastNotification notification)
            {
                Text = notification.Header;
                FormBorderStyle = FormBorderStyle.None;
                ShowInTaskbar = false;
                TopMost = true;
                StartPosition = FormStartPosition.Manual;
                BackColor = SystemColors.Info;
                Size = new Size(360, 100);
                Rectangle area = Screen.PrimaryScreen.WorkingArea;
                Location = new Point(area.Right - Width - 8, area.Bottom - Height - 8);
                int left = 8;
                if (notification.Template.ToString().StartsWith("ImageAndText") && notification.Image != null)
                {
                    Controls.Add(new PictureBox { Image = notification.Image, SizeMode = PictureBoxSizeMode.Zoom, Bounds = new Rectangle(8, 8, 84, 84) });
                    left = 100;
                }
                Label header = new Label { Text = notification.Header, Font = new Font(Font, FontStyle.Bold), AutoEllipsis = true, Bounds = new Rectangle(left, 8, Width - left - 8, 20) };
                string body = string.IsNullOrEmpty(notification.Body2) ? notification.Body : notification.Body + Environment.NewLine + notification.Body2;
                Label text = new Label { Text = body, AutoEllipsis = true, Bounds = new Rectangle(left, 30, Width - left - 8, Height - 38) };
                Controls.Add(header);
                Controls.Add(text);
                foreach (Control control in Controls)
                {
                    control.Click += (sender, e) => Close();
                }
                Click += (sender, e) => Close();
                _timer = new Timer { Interval = notification.Duration == ToastNotificationDuration.Long ? 25000 : 7000 };
                _timer.Tick += (sender, e) => Close();
                _timer.Start();
            }

            protected override void OnFormClosed(FormClosedEventArgs e)
            {
                _timer.Dispose();
                base.OnFormClosed(e);
                Dispose();
            }
        }
    }
}
